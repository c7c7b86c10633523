/*
 * Builds the data adapter behind one Berechtigung record. The constructor loads the fetch script
 * from an embedded resource, defines parameterized INSERT, UPDATE and DELETE statements over the
 * Berechtigungen table, and maps the two result sets the fetch returns onto the Berechtigung and
 * Kontakt tables. SetupFetch replaces the single select parameter, so a caller sets the ID with it
 * before each fill; Berechtigungen.Refresh does this. All four command texts carry $…$ table
 * placeholders and are passed through Tabellennamen.ReplaceTablenames before use.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Text;

using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL;
using DBAL.SQL.Client;

namespace DAL.Berechtigungen.DBAL 
{

	public class BerechtigungenDataAdapter : DataAdapterBase
	{

		#region BerechtigungenDataAdapter(SqlConnection SqlConnection, Tabellennamen Tabellennamen)

		/// <summary>
		/// The resource name is built from the running assembly's name plus
		/// ".SqlScripts.Berechtigung.Fetch.sql", so the script must be embedded under that path in
		/// this same assembly. For a name that isn't there, GetManifestResourceStream returns null
		/// and the StreamReader constructor throws.
		/// </summary>
		public BerechtigungenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base (DbConnection)
		{
            System.Reflection.Assembly thisExe;
            thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            string file = thisExe.GetName().Name + ".SqlScripts.Berechtigung.Fetch.sql";

            this.SelectCommand.CommandText = new StreamReader(thisExe.GetManifestResourceStream(file), Encoding.Default).ReadToEnd();
            this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.SelectCommand.CommandText);
            // Registers @BerechtigungID with the empty Guid, so the select command is complete
            // before any caller asks for a specific record.
            this.SetupFetch(Guid.Empty);

            this.InsertCommand.CommandText = "INSERT INTO $BERECHTIGUNGEN$(ID, Benutzername, Benutzerrolle, Kontakt) VALUES (@ID, @Benutzername, @Benutzerrolle, @Kontakt)";
            // The last argument of each parameter names the DataRow column the value is taken
            // from. Sizes are 16 bytes for the GUID columns and 35 characters for the two name
            // columns.
            this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
            this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Benutzername", SqlDbType.NVarChar, 35, "Benutzername"));
            this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Benutzerrolle", SqlDbType.NVarChar, 35, "Benutzerrolle"));
            this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kontakt", SqlDbType.UniqueIdentifier, 16, "Kontakt"));
            this.UpdateCommand.CommandText = "UPDATE $BERECHTIGUNGEN$ SET ID = @ID, Benutzername = @Benutzername, Benutzerrolle = @Benutzerrolle, Kontakt = @Kontakt WHERE (ID = @ID)";
            this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
            this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Benutzername", SqlDbType.NVarChar, 35, "Benutzername"));
            this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Benutzerrolle", SqlDbType.NVarChar, 35, "Benutzerrolle"));
            this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kontakt", SqlDbType.UniqueIdentifier, 16, "Kontakt"));
            this.DeleteCommand.CommandText = "DELETE FROM $BERECHTIGUNGEN$ WHERE (ID = @ID)";
            this.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));

            this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(this.InsertCommand.CommandText);
            this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(this.UpdateCommand.CommandText);
            this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(this.DeleteCommand.CommandText);

            // ADO.NET names the result sets of one fill Table, Table1 and so on. These mappings
            // route the fetch script's first result set into Berechtigung and its second into
            // Kontakt, which is where Refresh looks for the contact row.
            this._DbDataAdapter.TableMappings.Add(new DataTableMapping("Table", "Berechtigung"));
            this._DbDataAdapter.TableMappings.Add(new DataTableMapping("Table1", "Kontakt"));

		}
            

		#endregion

		#region SetupFetch(Guid BerechtigungID)

		public void SetupFetch(Guid BerechtigungID)
		{
			// Clearing first keeps repeated calls from piling up duplicate @BerechtigungID
			// parameters.
			this.SelectCommand.Parameters.Clear();
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@BerechtigungID", BerechtigungID));
		}
		#endregion
	}

}
