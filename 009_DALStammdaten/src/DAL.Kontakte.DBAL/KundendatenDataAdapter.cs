/*
 * Builds the SQL commands that write a customer's additional data from the rows of a DataTable
 * named "Kundendaten" to the $KUNDENZUSATZDATEN$ table. The constructor gives the insert, update
 * and delete commands their statement text, which still carries the $KUNDENZUSATZDATEN$
 * placeholder. It binds one typed parameter for each column to the DataTable column of the same
 * name. It then has Tabellennamen replace the placeholder with the real table name. Insert and
 * update cover the same 34 columns, while delete and the WHERE clause of update find a row by its
 * ID alone. A final table mapping ties the source table "Table" to "Kundendaten".
 */
using System.Data;

namespace DAL.Kontakte.DBAL
{
	/// <summary>
	/// Einfügen, Ändern und Löschen der Kundendaten einer Adresse (Tabelle $KUNDENZUSATZDATEN$, DataTable "Kundendaten").
	/// </summary>
	public class KundendatenDataAdapter : DAL.Common.DBAL.DataAdapterBase
	{
		/// <summary>
		/// The constructor works in three steps that must run in this order: first the statement
		/// texts and their parameters, then the replacement of the placeholder in all three texts,
		/// then the table mapping. The statement texts must be complete before the replacement
		/// runs.
		/// </summary>
		public KundendatenDataAdapter(System.Data.IDbConnection DbConnection, DAL.Common.Tabellennamen Tabellennamen)
		 : base(DbConnection)
		{
			#region Insert, Update, Delete
			// Insertbefehl erstellen
			this.InsertCommand.CommandText =
				"INSERT INTO $KUNDENZUSATZDATEN$(" +
				"ID, KontaktID, Preisliste, Branche, Kundengruppe, Verkaufsgebiet, " +
				"Versandart, Lieferbedingung, Zahlungsbedingung, Währung, Anzahl_Rechnungen, Anzahl_Auftragsbest, " +
				"Anzahl_Lieferscheine, Anzahl_Angebote, Vertreter1ID, Vertreter2ID, VerrechnungskontoFIBU, Sprache, " +
				"UID_NR, Bankverbindungstext, BLZ, Konto, Kreditlimit, Rechnungsart, " +
				"Erlöskontogruppe, Umsatzsteuergruppe, Umsatzsteuerbefreiungstext, Pfandberechnen, HogastMNR, HogastGLN, " +
				"BN_Preis, FASteuernummer, Abgabenkonto, Vollmacht) " +
				"VALUES (" +
				"@ID, @KontaktID, @Preisliste, @Branche, @Kundengruppe, @Verkaufsgebiet, " +
				"@Versandart, @Lieferbedingung, @Zahlungsbedingung, @Währung, @Anzahl_Rechnungen, @Anzahl_Auftragsbest, " +
				"@Anzahl_Lieferscheine, @Anzahl_Angebote, @Vertreter1ID, @Vertreter2ID, @VerrechnungskontoFIBU, @Sprache, " +
				"@UID_NR, @Bankverbindungstext, @BLZ, @Konto, @Kreditlimit, @Rechnungsart, " +
				"@Erlöskontogruppe, @Umsatzsteuergruppe, @Umsatzsteuerbefreiungstext, @Pfandberechnen, @HogastMNR, @HogastGLN, " +
				"@BN_Preis, @FASteuernummer, @Abgabenkonto, @Vollmacht)";
			// Each parameter names its placeholder, its SQL type, its size and, last, the
			// DataTable column its value comes from. The parameters are added in the same order as
			// the placeholders in the VALUES list. A new column has to be added to the column
			// list, the VALUES list and this parameter list, and to the update command below in
			// the same way.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@KontaktID", System.Data.SqlDbType.UniqueIdentifier, 16, "KontaktID"));
			// Preisliste, Branche, Kundengruppe, Verkaufsgebiet, Versandart, Lieferbedingung,
			// Zahlungsbedingung, Währung, Sprache, Bankverbindungstext, Rechnungsart,
			// Erlöskontogruppe, Umsatzsteuergruppe and Umsatzsteuerbefreiungstext are
			// uniqueidentifier columns, each 16 bytes wide. So is each ID column, and the
			// DataTable must hold Guid values in them.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Preisliste", System.Data.SqlDbType.UniqueIdentifier, 16, "Preisliste"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Branche", System.Data.SqlDbType.UniqueIdentifier, 16, "Branche"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kundengruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Kundengruppe"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Verkaufsgebiet", System.Data.SqlDbType.UniqueIdentifier, 16, "Verkaufsgebiet"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Versandart", System.Data.SqlDbType.UniqueIdentifier, 16, "Versandart"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Lieferbedingung", System.Data.SqlDbType.UniqueIdentifier, 16, "Lieferbedingung"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Zahlungsbedingung", System.Data.SqlDbType.UniqueIdentifier, 16, "Zahlungsbedingung"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Währung", System.Data.SqlDbType.UniqueIdentifier, 16, "Währung"));
			// The four Anzahl_ columns are 32-bit ints, so the size is 4, the width in bytes.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anzahl_Rechnungen", System.Data.SqlDbType.Int, 4, "Anzahl_Rechnungen"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anzahl_Auftragsbest", System.Data.SqlDbType.Int, 4, "Anzahl_Auftragsbest"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anzahl_Lieferscheine", System.Data.SqlDbType.Int, 4, "Anzahl_Lieferscheine"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anzahl_Angebote", System.Data.SqlDbType.Int, 4, "Anzahl_Angebote"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Vertreter1ID", System.Data.SqlDbType.UniqueIdentifier, 16, "Vertreter1ID"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Vertreter2ID", System.Data.SqlDbType.UniqueIdentifier, 16, "Vertreter2ID"));
			// VerrechnungskontoFIBU is an int, while Konto further down is text.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@VerrechnungskontoFIBU", System.Data.SqlDbType.Int, 4, "VerrechnungskontoFIBU"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Sprache", System.Data.SqlDbType.UniqueIdentifier, 16, "Sprache"));
			// UID_NR is text with a declared length of 15 characters.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@UID_NR", System.Data.SqlDbType.NVarChar, 15, "UID_NR"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bankverbindungstext", System.Data.SqlDbType.UniqueIdentifier, 16, "Bankverbindungstext"));
			// BLZ and Kreditlimit are ints, and Konto is text of at most 12 characters, so the two
			// parts of a bank connection have different types.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@BLZ", System.Data.SqlDbType.Int, 4, "BLZ"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Konto", System.Data.SqlDbType.NVarChar, 12, "Konto"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kreditlimit", System.Data.SqlDbType.Int, 4, "Kreditlimit"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rechnungsart", System.Data.SqlDbType.UniqueIdentifier, 16, "Rechnungsart"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Erlöskontogruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Erlöskontogruppe"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Umsatzsteuergruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Umsatzsteuergruppe"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Umsatzsteuerbefreiungstext", System.Data.SqlDbType.UniqueIdentifier, 16, "Umsatzsteuerbefreiungstext"));
			// Pfandberechnen and BN_Preis are bit columns, which carry only a true or false value,
			// hence size 1.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Pfandberechnen", System.Data.SqlDbType.Bit, 1, "Pfandberechnen"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@HogastMNR", System.Data.SqlDbType.Int, 4, "HogastMNR"));
			// HogastMNR is an int, while HogastGLN is text of up to 20 characters.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@HogastGLN", System.Data.SqlDbType.NVarChar, 20, "HogastGLN"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@BN_Preis", System.Data.SqlDbType.Bit, 1, "BN_Preis"));
			// FASteuernummer, Abgabenkonto and Vollmacht share a declared length of 30 characters.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FASteuernummer", System.Data.SqlDbType.NVarChar, 30, "FASteuernummer"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Abgabenkonto", System.Data.SqlDbType.NVarChar, 30, "Abgabenkonto"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Vollmacht", System.Data.SqlDbType.NVarChar, 30, "Vollmacht"));

			// Updatebefehl erstellen
			this.UpdateCommand.CommandText =
				"UPDATE $KUNDENZUSATZDATEN$ SET " +
				"ID = @ID, KontaktID = @KontaktID, Preisliste = @Preisliste, Branche = @Branche, " +
				"Kundengruppe = @Kundengruppe, Verkaufsgebiet = @Verkaufsgebiet, Versandart = @Versandart, Lieferbedingung = @Lieferbedingung, " +
				"Zahlungsbedingung = @Zahlungsbedingung, Währung = @Währung, Anzahl_Rechnungen = @Anzahl_Rechnungen, Anzahl_Auftragsbest = @Anzahl_Auftragsbest, " +
				"Anzahl_Lieferscheine = @Anzahl_Lieferscheine, Anzahl_Angebote = @Anzahl_Angebote, Vertreter1ID = @Vertreter1ID, Vertreter2ID = @Vertreter2ID, " +
				"VerrechnungskontoFIBU = @VerrechnungskontoFIBU, Sprache = @Sprache, UID_NR = @UID_NR, Bankverbindungstext = @Bankverbindungstext, " +
				"BLZ = @BLZ, Konto = @Konto, Kreditlimit = @Kreditlimit, Rechnungsart = @Rechnungsart, " +
				"Erlöskontogruppe = @Erlöskontogruppe, Umsatzsteuergruppe = @Umsatzsteuergruppe, Umsatzsteuerbefreiungstext = @Umsatzsteuerbefreiungstext, Pfandberechnen = @Pfandberechnen, " +
				"HogastMNR = @HogastMNR, HogastGLN = @HogastGLN, BN_Preis = @BN_Preis, FASteuernummer = @FASteuernummer, " +
				"Abgabenkonto = @Abgabenkonto, Vollmacht = @Vollmacht " +
				"WHERE (ID = @ID)";
			// The update command uses the same 34 parameters with the same types, sizes and source
			// columns as the insert command. The single @ID parameter serves both the SET list and
			// the WHERE clause, so the row that is changed is the one whose ID equals the ID value
			// in the DataTable row. If no row has that ID, nothing is changed.
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@KontaktID", System.Data.SqlDbType.UniqueIdentifier, 16, "KontaktID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Preisliste", System.Data.SqlDbType.UniqueIdentifier, 16, "Preisliste"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Branche", System.Data.SqlDbType.UniqueIdentifier, 16, "Branche"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kundengruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Kundengruppe"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Verkaufsgebiet", System.Data.SqlDbType.UniqueIdentifier, 16, "Verkaufsgebiet"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Versandart", System.Data.SqlDbType.UniqueIdentifier, 16, "Versandart"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Lieferbedingung", System.Data.SqlDbType.UniqueIdentifier, 16, "Lieferbedingung"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Zahlungsbedingung", System.Data.SqlDbType.UniqueIdentifier, 16, "Zahlungsbedingung"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Währung", System.Data.SqlDbType.UniqueIdentifier, 16, "Währung"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anzahl_Rechnungen", System.Data.SqlDbType.Int, 4, "Anzahl_Rechnungen"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anzahl_Auftragsbest", System.Data.SqlDbType.Int, 4, "Anzahl_Auftragsbest"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anzahl_Lieferscheine", System.Data.SqlDbType.Int, 4, "Anzahl_Lieferscheine"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anzahl_Angebote", System.Data.SqlDbType.Int, 4, "Anzahl_Angebote"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Vertreter1ID", System.Data.SqlDbType.UniqueIdentifier, 16, "Vertreter1ID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Vertreter2ID", System.Data.SqlDbType.UniqueIdentifier, 16, "Vertreter2ID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@VerrechnungskontoFIBU", System.Data.SqlDbType.Int, 4, "VerrechnungskontoFIBU"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Sprache", System.Data.SqlDbType.UniqueIdentifier, 16, "Sprache"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@UID_NR", System.Data.SqlDbType.NVarChar, 15, "UID_NR"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bankverbindungstext", System.Data.SqlDbType.UniqueIdentifier, 16, "Bankverbindungstext"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@BLZ", System.Data.SqlDbType.Int, 4, "BLZ"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Konto", System.Data.SqlDbType.NVarChar, 12, "Konto"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kreditlimit", System.Data.SqlDbType.Int, 4, "Kreditlimit"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Rechnungsart", System.Data.SqlDbType.UniqueIdentifier, 16, "Rechnungsart"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Erlöskontogruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Erlöskontogruppe"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Umsatzsteuergruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Umsatzsteuergruppe"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Umsatzsteuerbefreiungstext", System.Data.SqlDbType.UniqueIdentifier, 16, "Umsatzsteuerbefreiungstext"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Pfandberechnen", System.Data.SqlDbType.Bit, 1, "Pfandberechnen"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@HogastMNR", System.Data.SqlDbType.Int, 4, "HogastMNR"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@HogastGLN", System.Data.SqlDbType.NVarChar, 20, "HogastGLN"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@BN_Preis", System.Data.SqlDbType.Bit, 1, "BN_Preis"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FASteuernummer", System.Data.SqlDbType.NVarChar, 30, "FASteuernummer"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Abgabenkonto", System.Data.SqlDbType.NVarChar, 30, "Abgabenkonto"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Vollmacht", System.Data.SqlDbType.NVarChar, 30, "Vollmacht"));

			// Deletebefehl erstellen
			this.DeleteCommand.CommandText = "DELETE FROM $KUNDENZUSATZDATEN$ WHERE (ID = @ID)";
			// Deleting needs only the ID, so this is the one parameter of the delete command.
			this.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));

			// The replacement runs after all three texts are complete, because each text still
			// names the table as $KUNDENZUSATZDATEN$. Setting a CommandText again after this point
			// would bring the placeholder back. The parameters are not affected, because they are
			// bound by name and column, not through the text.
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(this.InsertCommand.CommandText);
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(this.UpdateCommand.CommandText);
			// After the delete text, the adapter maps its default source table name "Table" to the
			// DataTable "Kundendaten". Through this mapping the commands work on the rows of that
			// DataTable.
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(this.DeleteCommand.CommandText);
			#endregion

			#region TableMappings
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table", "Kundendaten"));
			#endregion
		}
	}
}
