/*
 * Prepares the write side of a data adapter for activities: INSERT, UPDATE and DELETE statements
 * on $AKTIVITAETEN$ with one parameter per column. It also maps the adapter's default result name
 * "Table" to the DataTable "Aktivität". No select statement is set here. When rows are written,
 * each parameter takes its value from the row column named in its last constructor argument.
 */
using System.Data;

namespace DAL.Aktivitäten
{
	/// <summary>
	/// Einfügen, Ändern und Löschen der Aktivitäten einer Adresse (Tabelle $AKTIVITAETEN$, DataTable "Aktivität").
	/// </summary>
	public class AktivitätenDataAdapter : DAL.Common.DBAL.DataAdapterBase
	{
		/// <summary>
		/// The statements are written with the $AKTIVITAETEN$ placeholder and passed through
		/// Tabellennamen.ReplaceTablenames only at the end, after all parameters are attached.
		/// </summary>
		public AktivitätenDataAdapter(System.Data.IDbConnection DbConnection, DAL.Common.Tabellennamen Tabellennamen)
		 : base(DbConnection)
		{
			#region Insert, Update, Delete
			// Insertbefehl erstellen
			this.InsertCommand.CommandText =
				"INSERT INTO $AKTIVITAETEN$(ID, ErfassungsDatum, Erfasser, Beschreibung, Termin, Verantwortlicher, Kontakt, Status, Bemerkung) " +
				"VALUES (@ID, @ErfassungsDatum, @Erfasser, @Beschreibung, @Termin, @Verantwortlicher, @Kontakt, @Status, @Bemerkung)";
			// The insert parameters follow the order of the INSERT column list. ID, Erfasser,
			// Verantwortlicher, Kontakt and Status are Guids; the other four are the two dates and
			// the two texts.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ErfassungsDatum", System.Data.SqlDbType.DateTime, 8, "ErfassungsDatum"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Erfasser", System.Data.SqlDbType.UniqueIdentifier, 16, "Erfasser"));
			// Beschreibung is declared with length 35 and Bemerkung with 3000. These sizes belong
			// to the parameters, so a change in the table's column widths has to be made in both
			// the insert set and the update set.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Beschreibung", System.Data.SqlDbType.NVarChar, 35, "Beschreibung"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Termin", System.Data.SqlDbType.DateTime, 8, "Termin"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Verantwortlicher", System.Data.SqlDbType.UniqueIdentifier, 16, "Verantwortlicher"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kontakt", System.Data.SqlDbType.UniqueIdentifier, 16, "Kontakt"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Status", System.Data.SqlDbType.UniqueIdentifier, 16, "Status"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bemerkung", System.Data.SqlDbType.NVarChar, 3000, "Bemerkung"));

			// Updatebefehl erstellen
			this.UpdateCommand.CommandText =
				"UPDATE $AKTIVITAETEN$ SET ID = @ID, ErfassungsDatum = @ErfassungsDatum, Erfasser = @Erfasser, Beschreibung = @Beschreibung, Termin = @Termin, Verantwortlicher = @Verantwortlicher, Kontakt = @Kontakt, Status = @Status, Bemerkung = @Bemerkung " +
				"WHERE (ID = @ID)";
			// The update writes every column, ID included, and finds the row by ID alone. It
			// therefore replaces whatever the stored row holds without comparing old values.
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ErfassungsDatum", System.Data.SqlDbType.DateTime, 8, "ErfassungsDatum"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Erfasser", System.Data.SqlDbType.UniqueIdentifier, 16, "Erfasser"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Beschreibung", System.Data.SqlDbType.NVarChar, 35, "Beschreibung"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Termin", System.Data.SqlDbType.DateTime, 8, "Termin"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Verantwortlicher", System.Data.SqlDbType.UniqueIdentifier, 16, "Verantwortlicher"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kontakt", System.Data.SqlDbType.UniqueIdentifier, 16, "Kontakt"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Status", System.Data.SqlDbType.UniqueIdentifier, 16, "Status"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bemerkung", System.Data.SqlDbType.NVarChar, 3000, "Bemerkung"));

			// Deletebefehl erstellen
			this.DeleteCommand.CommandText = "DELETE FROM $AKTIVITAETEN$ WHERE (ID = @ID)";
			// Deleting needs only the value of the row's ID column.
			this.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));

			// Replacing the placeholders changes only the statement text; the parameters added
			// above stay as they are.
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(this.InsertCommand.CommandText);
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(this.UpdateCommand.CommandText);
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(this.DeleteCommand.CommandText);
			#endregion

			#region TableMappings
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table", "Aktivität"));
			#endregion
		}
	}
}
