/*
 * Builds the adapter that writes employee extra-data rows, tied to a contact by KontaktID, into
 * the table behind $MITARBEITERZUSATZDATEN$. Insert, update and delete texts are written inline,
 * and their table tokens are rewritten through Tabellennamen.ReplaceTablenames once all three
 * exist. The single mapping sends the adapter's work on "Table" to the DataTable Mitarbeiterdaten,
 * the same name the contact fetch gives its seventh result set.
 */
using System.Data;
using System.Reflection;


namespace DAL.Kontakte.DBAL
{
	public class MitarbeiterdatenDataAdapter : DAL.Common.DBAL.DataAdapterBase
	{
		public MitarbeiterdatenDataAdapter(System.Data.IDbConnection DbConnection, DAL.Common.Tabellennamen Tabellennamen)
		 : base(DbConnection)
		{
			//#Region "Insert, Update, Delete, Fetch"
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

			// Insertbefehl erstellen
			this.InsertCommand.CommandText =
				"INSERT INTO $MITARBEITERZUSATZDATEN$(ID, KontaktID, Kürzel, Geburtsdatum, Eintrittsdatum, Austrittsdatum, " +
				"Bemerkung1) " +
				"VALUES (@ID, @KontaktID, @Kürzel, @Geburtsdatum, @Eintrittsdatum, @Austrittsdatum, @Bemerkung1)";
			// Geburtsdatum, Eintrittsdatum and Austrittsdatum are bound as NVarChar of 20
			// characters, so they are sent as text rather than as date values. Kürzel allows 10
			// characters and Bemerkung1 allows 50.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@KontaktID", System.Data.SqlDbType.UniqueIdentifier, 16, "KontaktID"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kürzel", System.Data.SqlDbType.NVarChar, 10, "Kürzel"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Geburtsdatum", System.Data.SqlDbType.NVarChar, 20, "Geburtsdatum"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Eintrittsdatum", System.Data.SqlDbType.NVarChar, 20, "Eintrittsdatum"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Austrittsdatum", System.Data.SqlDbType.NVarChar, 20, "Austrittsdatum"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bemerkung1", System.Data.SqlDbType.NVarChar, 50, "Bemerkung1"));

			// Updatebefehl erstellen
			this.UpdateCommand.CommandText =
				"UPDATE $MITARBEITERZUSATZDATEN$ SET ID = @ID, KontaktID = @KontaktID, Kürzel = @Kürzel, Geburtsdatum = @Geburtsdatum, " +
				"Eintrittsdatum = @Eintrittsdatum, Austrittsdatum = @Austrittsdatum, Bemerkung1 = @Bemerkung1 WHERE (ID = @ID)";
			// Same seven parameters as the insert, in the same order. The one @ID serves both SET
			// and WHERE, so the row's ID is never changed by an update.
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@KontaktID", System.Data.SqlDbType.UniqueIdentifier, 16, "KontaktID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kürzel", System.Data.SqlDbType.NVarChar, 10, "Kürzel"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Geburtsdatum", System.Data.SqlDbType.NVarChar, 20, "Geburtsdatum"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Eintrittsdatum", System.Data.SqlDbType.NVarChar, 20, "Eintrittsdatum"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Austrittsdatum", System.Data.SqlDbType.NVarChar, 20, "Austrittsdatum"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bemerkung1", System.Data.SqlDbType.NVarChar, 50, "Bemerkung1"));

			// Deletebefehl erstellen
			this.DeleteCommand.CommandText = "DELETE FROM $MITARBEITERZUSATZDATEN$ WHERE (ID = @ID)";
			// Deletes a single row by its own ID; the contact adapter's delete batch is what
			// removes every row for a KontaktID.
			this.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));


			// Rewritten after all three texts are built, so each command gets its final table name
			// before the adapter first runs it.
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(this.InsertCommand.CommandText);
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(this.UpdateCommand.CommandText);
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(this.DeleteCommand.CommandText);
			//#End Region

			//#Region "TableMappings"
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table", "Mitarbeiterdaten"));
			//#End Region
		}
	}
}
