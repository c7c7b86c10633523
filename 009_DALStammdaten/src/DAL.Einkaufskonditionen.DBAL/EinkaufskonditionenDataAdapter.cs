/*
 * Sets up the adapter for one Einkaufskondition record and its related rows. The constructor reads
 * the fetch script from a fixed embedded resource, defines parameterized INSERT, UPDATE and DELETE
 * statements over the twenty-two condition columns, and maps the three result sets of the fetch
 * onto Einkaufskondition, Lieferant and Artikel. Two SetupFetch overloads fill the same six select
 * parameters: one for a direct lookup by ID, and one for navigating by supplier number and
 * direction with price list, Warengruppe and article filters. A caller picks an overload, then
 * fills; the constructor leaves the ID lookup set to the empty Guid.
 */
using System;
using System.Data;
using System.IO;
using System.Data.Common;
using System.Reflection;
using System.Text;
using DAL.Common.DBAL;
using DAL.Common;
using System.Data.SqlTypes;
using DBAL.SQL;
using DBAL.SQL.Client;

namespace DAL.Einkaufskonditionen.DBAL 
{

	public class EinkaufskonditionenDataAdapter : DataAdapterBase
	{
        #region  public EinkaufskonditionenDataAdapter(SqlConnection SqlConnection, Tabellennamen Tabellennamen)

        public EinkaufskonditionenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base (DbConnection)
        {
            {
                // Unlike in the Berechtigungen adapter, the resource name is a fixed string rather
                // than derived from the assembly name. The script must therefore be embedded
                // exactly under this name in the executing assembly. A missing resource yields a
                // null stream, and the StreamReader constructor then throws; the text is decoded
                // with Encoding.Default.
                this.SelectCommand.CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Stammdaten.SqlScripts.Einkaufskondition.Fetch.sql"), Encoding.Default).ReadToEnd();
                // Sets the select parameters for an ID lookup with the empty Guid, so the command
                // already holds all six parameters before a caller picks a real fetch.
                this.SetupFetch(Guid.Empty);

                // The column list and the VALUES list run in the same order, and the parameters
                // below are added in that order too. Their last argument names the DataRow column
                // each value is read from. A new column therefore needs an entry in both SQL texts
                // and a parameter for each of insert and update.
                this.InsertCommand.CommandText = "INSERT INTO $EINKAUFSKONDITIONEN$(ID, LieferantID, PreislisteID, WarengruppeID, ArtikelID, GültigVon, GültigBis, Bis_Menge_1, Bis_Menge_2, Bis_Menge_3, Bis_Menge_4, Bis_Menge_5, Rabatt_1, Rabatt_2, Rabatt_3, Rabatt_4, Rabatt_5, Einkaufspreis_1, Einkaufspreis_2, Einkaufspreis_3, Einkaufspreis_4, Einkaufspreis_5) VALUES (@ID, @LieferantID, @PreislisteID, @WarengruppeID, @ArtikelID, @GültigVon, @GültigBis, @Bis_Menge_1, @Bis_Menge_2, @Bis_Menge_3, @Bis_Menge_4, @Bis_Menge_5, @Rabatt_1, @Rabatt_2, @Rabatt_3, @Rabatt_4, @Rabatt_5, @Einkaufspreis_1, @Einkaufspreis_2, @Einkaufspreis_3, @Einkaufspreis_4, @Einkaufspreis_5)";
                // Five GUID keys of 16 bytes each: the record's own ID and the references to
                // supplier, price list, Warengruppe and article.
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LieferantID", SqlDbType.UniqueIdentifier, 16, "LieferantID"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@PreislisteID", SqlDbType.UniqueIdentifier, 16, "PreislisteID"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeID", SqlDbType.UniqueIdentifier, 16, "WarengruppeID"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelID", SqlDbType.UniqueIdentifier, 16, "ArtikelID"));
                // The two validity dates are sent as DateTime with size 8.
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@GültigVon", SqlDbType.DateTime, 8, "GültigVon"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@GültigBis", SqlDbType.DateTime, 8, "GültigBis"));
                // The three numbered groups Bis_Menge, Rabatt and Einkaufspreis each have five
                // slots, _1 to _5. All fifteen are sent as Float, an 8-byte double.
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_1", SqlDbType.Float, 8, "Bis_Menge_1"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_2", SqlDbType.Float, 8, "Bis_Menge_2"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_3", SqlDbType.Float, 8, "Bis_Menge_3"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_4", SqlDbType.Float, 8, "Bis_Menge_4"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_5", SqlDbType.Float, 8, "Bis_Menge_5"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_1", SqlDbType.Float, 8, "Rabatt_1"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_2", SqlDbType.Float, 8, "Rabatt_2"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_3", SqlDbType.Float, 8, "Rabatt_3"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_4", SqlDbType.Float, 8, "Rabatt_4"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_5", SqlDbType.Float, 8, "Rabatt_5"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_1", SqlDbType.Float, 8, "Einkaufspreis_1"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_2", SqlDbType.Float, 8, "Einkaufspreis_2"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_3", SqlDbType.Float, 8, "Einkaufspreis_3"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_4", SqlDbType.Float, 8, "Einkaufspreis_4"));
                this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_5", SqlDbType.Float, 8, "Einkaufspreis_5"));
                // UPDATE uses the same twenty-two parameters as INSERT. @ID serves both as a SET
                // value and as the WHERE key, so the database row is located through the value in
                // the DataRow's ID column.
                this.UpdateCommand.CommandText = "UPDATE $EINKAUFSKONDITIONEN$ SET ID = @ID, LieferantID = @LieferantID, PreislisteID = @PreislisteID, WarengruppeID = @WarengruppeID, ArtikelID = @ArtikelID, GültigVon = @GültigVon, GültigBis = @GültigBis, Bis_Menge_1 = @Bis_Menge_1, Bis_Menge_2 = @Bis_Menge_2, Bis_Menge_3 = @Bis_Menge_3, Bis_Menge_4 = @Bis_Menge_4, Bis_Menge_5 = @Bis_Menge_5, Rabatt_1 = @Rabatt_1, Rabatt_2 = @Rabatt_2, Rabatt_3 = @Rabatt_3, Rabatt_4 = @Rabatt_4, Rabatt_5 = @Rabatt_5, Einkaufspreis_1 = @Einkaufspreis_1, Einkaufspreis_2 = @Einkaufspreis_2, Einkaufspreis_3 = @Einkaufspreis_3, Einkaufspreis_4 = @Einkaufspreis_4, Einkaufspreis_5 = @Einkaufspreis_5 WHERE (ID = @ID)";
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LieferantID", SqlDbType.UniqueIdentifier, 16, "LieferantID"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@PreislisteID", SqlDbType.UniqueIdentifier, 16, "PreislisteID"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeID", SqlDbType.UniqueIdentifier, 16, "WarengruppeID"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelID", SqlDbType.UniqueIdentifier, 16, "ArtikelID"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@GültigVon", SqlDbType.DateTime, 8, "GültigVon"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@GültigBis", SqlDbType.DateTime, 8, "GültigBis"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_1", SqlDbType.Float, 8, "Bis_Menge_1"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_2", SqlDbType.Float, 8, "Bis_Menge_2"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_3", SqlDbType.Float, 8, "Bis_Menge_3"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_4", SqlDbType.Float, 8, "Bis_Menge_4"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis_Menge_5", SqlDbType.Float, 8, "Bis_Menge_5"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_1", SqlDbType.Float, 8, "Rabatt_1"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_2", SqlDbType.Float, 8, "Rabatt_2"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_3", SqlDbType.Float, 8, "Rabatt_3"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_4", SqlDbType.Float, 8, "Rabatt_4"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rabatt_5", SqlDbType.Float, 8, "Rabatt_5"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_1", SqlDbType.Float, 8, "Einkaufspreis_1"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_2", SqlDbType.Float, 8, "Einkaufspreis_2"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_3", SqlDbType.Float, 8, "Einkaufspreis_3"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_4", SqlDbType.Float, 8, "Einkaufspreis_4"));
                this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Einkaufspreis_5", SqlDbType.Float, 8, "Einkaufspreis_5"));
                // Delete needs only the key parameter.
                this.DeleteCommand.CommandText = "DELETE FROM $EINKAUFSKONDITIONEN$ WHERE (ID = @ID)";
                this.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));

                // Placeholders are replaced only after all four texts are set. The embedded select
                // script goes through the same table-name replacement as the three statements
                // built here.
                this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.SelectCommand.CommandText);
                this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(this.InsertCommand.CommandText);
                this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(this.UpdateCommand.CommandText);
                this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(this.DeleteCommand.CommandText);

                // The fetch returns its result sets in order, and ADO.NET names them Table, Table1
                // and Table2. They land in Einkaufskondition, Lieferant and Artikel, so a change
                // in the script's result order would put rows into the wrong tables.
                this._DbDataAdapter.TableMappings.Add(new DataTableMapping("Table", "Einkaufskondition"));
                this._DbDataAdapter.TableMappings.Add(new DataTableMapping("Table1", "Lieferant"));
                this._DbDataAdapter.TableMappings.Add(new DataTableMapping("Table2", "Artikel"));
            }

        }
        #endregion
        /// <summary>
        /// Navigation fetch: the ID parameter stays empty, while the supplier number, direction and
        /// three filter GUIDs tell the script which record to return.
        /// </summary>
        public void SetupFetch(int LieferantenKontaktnummer, FetchDirection FetchDirection, Guid PreislisteID, Guid WarengruppeID, Guid ArtikelID)
        {
            // Clearing first keeps the parameter list at exactly six entries, however often either
            // overload is called in turn.
            this.SelectCommand.Parameters.Clear();
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@EinkaufskonditionID", Guid.Empty));
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kontaktnummer", LieferantenKontaktnummer));
            // The direction is sent as the full enum name from ToString. It isn't shortened to
            // four lower-case letters, as EinkaufskonditionenViewDataAdapter does for its command
            // text.
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FetchDirection", FetchDirection.ToString()));
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@PreislisteID", PreislisteID));
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeID", WarengruppeID));
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelID", ArtikelID));
        }
        /// <summary>
        /// Direct lookup by ID. The five navigation parameters get neutral values (0, an empty
        /// string and empty Guids), so the script always receives the same six names whichever
        /// overload ran.
        /// </summary>
        public void SetupFetch(Guid EinkaufskonditionID)
        {
            this.SelectCommand.Parameters.Clear();
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@EinkaufskonditionID", EinkaufskonditionID));
            // The zero is passed through an Int32 variable, so the constructor receives a boxed
            // Int32. A bare literal 0 also converts implicitly to any enum type and could select
            // an enum-typed overload if one exists.
            Int32 z = 0;
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kontaktnummer", z));
            // An empty string can never equal an enum name, so it matches no direction value the
            // other overload sends.
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FetchDirection", ""));
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@PreislisteID", Guid.Empty));
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeID", Guid.Empty));
            this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelID", Guid.Empty));
        }
	}

}
