/*
 * Reads and writes the master database's tables through SQL commands and data adapters.
 * TabellenversionCommand looks up one table's version number by name. MasterdatenDataAdapter loads
 * five master tables in one batched query and maps each result set to a named DataTable.
 * FirmenDataAdapter adds insert, update and delete statements for master_firmen, so rows changed
 * in a DataSet can be written back. MasterDaten builds these with the server connection and calls
 * Fill, Update or GetVersion on them.
 */
using System;
using System.Data;
using DAL.Common.DBAL;

namespace DAL.Masterdaten.DBAL
{
    using DBAL = global::DBAL.SQL.Client;

    public class TabellenversionCommand : DBAL.SqlCommand
    {
        /// <summary>
        /// The query text is fixed once here. The parameter is added anew on each GetVersion call,
        /// so one instance can be reused for many lookups.
        /// </summary>
        public TabellenversionCommand(IDbConnection DbConnection)
        {
            this.Connection = DbConnection;
            this.CommandText = "SELECT Version FROM master_tabellenversionen WHERE Tabellenname = @Tabellenname";
        }

        public int GetVersion(string Tabellenname)
        {
            this.Parameters.Clear();
            this.Parameters.Add(new DBAL.SqlParameter("@Tabellenname", Tabellenname));
            object res = this.ExecuteScalar();
            // ExecuteScalar gives null when no row matches and DBNull.Value when the row exists
            // but Version is NULL. Both cases yield -1, which callers can tell apart from a stored
            // 0.
            if ((res == null) || (res == DBNull.Value))
                return -1;
            else
                return (int)res;
        }
    }
    #region DataAdapter
    /// <summary>
    /// DataAdapter für die Masterdatenbank
    /// </summary>
    public class MasterdatenDataAdapter : DataAdapterBase
    {
        /// <summary>
        /// The five SELECTs go to the server as one batch, and their result sets arrive named
        /// Table, Table1 … Table4 in order. The mappings below rename them, so the order of the
        /// SELECT lines and of the mappings must match, and a sixth query needs a Table5 mapping.
        /// </summary>
        public MasterdatenDataAdapter(IDbConnection DbConnection) : base(DbConnection)
        {
            this.SelectCommand.CommandText = "SELECT * FROM master_firmen\n";
            this.SelectCommand.CommandText += "SELECT * FROM master_benutzer ORDER BY Benutzername\n";
            this.SelectCommand.CommandText += "SELECT * FROM master_version ORDER BY Version DESC\n";
            this.SelectCommand.CommandText += "SELECT * FROM master_tabellen ORDER BY Name\n";
            this.SelectCommand.CommandText += "SELECT * FROM master_pfade";
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table", "master_firmen"));
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table1", "master_benutzer"));
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table2", "master_version"));
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table3", "master_tabellen"));
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table4", "master_pfade"));
        }
    }

    /// <summary>
    /// DataAdapter für die Tabelle Firmen
    /// </summary>
    public class FirmenDataAdapter : DataAdapterBase
    {
        public FirmenDataAdapter(IDbConnection DbConnection) : base(DbConnection)
        {
            // Each parameter's last argument is the DataRow column it reads during Update. Every
            // text column is sized 50 except Lizenz, which is sized 1000 to hold the encrypted
            // key.
            this.SelectCommand.CommandText = "SELECT * FROM master_firmen";
            this.InsertCommand.CommandText = "INSERT INTO master_firmen(ID, Firmenbezeichnung, Adressen, Konstanten, Textbausteine, TabellenPräfix, Lizenz, Artikel, LetzterZugriff) VALUES (@ID, @Firmenbezeichnung, @Adressen, @Konstanten, @Textbausteine, @TabellenPräfix, @Lizenz, @Artikel, @LetzterZugriff)";
            this.InsertCommand.Parameters.Add(new DBAL.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
            this.InsertCommand.Parameters.Add(new DBAL.SqlParameter("@Firmenbezeichnung", SqlDbType.NVarChar, 50, "Firmenbezeichnung"));
            this.InsertCommand.Parameters.Add(new DBAL.SqlParameter("@Adressen", SqlDbType.NVarChar, 50, "Adressen"));
            this.InsertCommand.Parameters.Add(new DBAL.SqlParameter("@Konstanten", SqlDbType.NVarChar, 50, "Konstanten"));
            this.InsertCommand.Parameters.Add(new DBAL.SqlParameter("@Textbausteine", SqlDbType.NVarChar, 50, "Textbausteine"));
            this.InsertCommand.Parameters.Add(new DBAL.SqlParameter("@TabellenPräfix", SqlDbType.NVarChar, 50, "TabellenPräfix"));
            this.InsertCommand.Parameters.Add(new DBAL.SqlParameter("@Lizenz", SqlDbType.NVarChar, 1000, "Lizenz"));
            this.InsertCommand.Parameters.Add(new DBAL.SqlParameter("@Artikel", SqlDbType.NVarChar, 50, "Artikel"));
            this.InsertCommand.Parameters.Add(new DBAL.SqlParameter("@LetzterZugriff", SqlDbType.DateTime, 8, "LetzterZugriff"));
            // SET and WHERE both use the row's current ID, so rows are found by that value and the
            // ID of a loaded row must stay unchanged.
            this.UpdateCommand.CommandText = "UPDATE master_firmen SET ID = @ID, Firmenbezeichnung = @Firmenbezeichnung, Adressen = @Adressen, Konstanten = @Konstanten, Textbausteine = @Textbausteine, TabellenPräfix = @TabellenPräfix, Lizenz = @Lizenz, Artikel =@Artikel, LetzterZugriff = @LetzterZugriff WHERE (ID = @ID)";
            this.UpdateCommand.Parameters.Add(new DBAL.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
            this.UpdateCommand.Parameters.Add(new DBAL.SqlParameter("@Firmenbezeichnung", SqlDbType.NVarChar, 50, "Firmenbezeichnung"));
            this.UpdateCommand.Parameters.Add(new DBAL.SqlParameter("@Adressen", SqlDbType.NVarChar, 50, "Adressen"));
            this.UpdateCommand.Parameters.Add(new DBAL.SqlParameter("@Konstanten", SqlDbType.NVarChar, 50, "Konstanten"));
            this.UpdateCommand.Parameters.Add(new DBAL.SqlParameter("@Textbausteine", SqlDbType.NVarChar, 50, "Textbausteine"));
            this.UpdateCommand.Parameters.Add(new DBAL.SqlParameter("@TabellenPräfix", SqlDbType.NVarChar, 50, "TabellenPräfix"));
            this.UpdateCommand.Parameters.Add(new DBAL.SqlParameter("@Lizenz", SqlDbType.NVarChar, 1000, "Lizenz"));
            this.UpdateCommand.Parameters.Add(new DBAL.SqlParameter("@Artikel", SqlDbType.NVarChar, 50, "Artikel"));
            this.UpdateCommand.Parameters.Add(new DBAL.SqlParameter("@LetzterZugriff", SqlDbType.DateTime, 8, "LetzterZugriff"));
            this.DeleteCommand.CommandText = "DELETE FROM master_firmen WHERE (ID = @ID)";
            this.DeleteCommand.Parameters.Add(new DBAL.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
            // Maps the default result name to master_firmen, so updating with the shared master
            // DataSet writes the changes from its master_firmen table.
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table", "master_firmen"));
        }
    }
    #endregion


}
