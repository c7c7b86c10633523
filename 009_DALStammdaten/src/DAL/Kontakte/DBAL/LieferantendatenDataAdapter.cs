/*
 * Builds the adapter that writes supplier extra-data rows, each tied to a contact through
 * KontaktID, into the table behind the $LIEFERANTENZUSATZDATEN$ token. Only insert, update and
 * delete are configured here. Each text is written inline, bound to DataRow columns through
 * source-column parameters, and only then rewritten by Tabellennamen.ReplaceTablenames. The single
 * mapping points this adapter at a DataTable named Lieferantendaten, the same name the contact
 * adapter gives the sixth result set of its fetch.
 */
using System.Data;


namespace DAL.Kontakte.DBAL
{
	/// <summary>
	/// Adds no members of its own; the commands and the wrapped _DbDataAdapter it configures come
	/// from DataAdapterBase.
	/// </summary>
	public class LieferantendatenDataAdapter : DAL.Common.DBAL.DataAdapterBase
	{
		/// <summary>
		/// The constructor only sets text and parameters, so it executes nothing against the
		/// connection.
		/// </summary>
		public LieferantendatenDataAdapter(System.Data.IDbConnection DbConnection, DAL.Common.Tabellennamen Tabellennamen)
		 : base(DbConnection)
		{
			//#Region "Insert, Update, Delete, Fetch"

			// Insertbefehl erstellen
			this.InsertCommand.CommandText =
				"INSERT INTO $LIEFERANTENZUSATZDATEN$(ID, KontaktID, Preisliste, Branche, " +
				"Lieferantengruppe, Versandart, Lieferbedingung, Zahlungsbedingung, Währung, " +
				"VerrechnungskontoFIBU, Sprache, AnzahlBestellformulare, Umsatzsteuergruppe, " +
				"Kundennummer, Erlöskontogruppe) " +
				"VALUES (@ID, @KontaktID, @Preisliste, @Branche, @Lieferantengruppe, @Versandart, " +
				"@Lieferbedingung, @Zahlungsbedingung, @Währung, @VerrechnungskontoFIBU, @Sprache, " +
				"@AnzahlBestellformulare, @Umsatzsteuergruppe, @Kundennummer, @Erlöskontogruppe)";
			// Of the 15 parameters, 12 are UniqueIdentifier of 16 bytes, two are Int and one is
			// VarChar. Names and order have to match the column and VALUES lists above, and each
			// source column names the DataRow column the value is read from.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@KontaktID", System.Data.SqlDbType.UniqueIdentifier, 16, "KontaktID"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Preisliste", System.Data.SqlDbType.UniqueIdentifier, 16, "Preisliste"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Branche", System.Data.SqlDbType.UniqueIdentifier, 16, "Branche"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Lieferantengruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Lieferantengruppe"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Versandart", System.Data.SqlDbType.UniqueIdentifier, 16, "Versandart"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Lieferbedingung", System.Data.SqlDbType.UniqueIdentifier, 16, "Lieferbedingung"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Zahlungsbedingung", System.Data.SqlDbType.UniqueIdentifier, 16, "Zahlungsbedingung"));

			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Währung", System.Data.SqlDbType.UniqueIdentifier, 16, "Währung"));
			// VerrechnungskontoFIBU and AnzahlBestellformulare are the only Int columns here, each
			// sent as 4 bytes.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@VerrechnungskontoFIBU", System.Data.SqlDbType.Int, 4, "VerrechnungskontoFIBU"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Sprache", System.Data.SqlDbType.UniqueIdentifier, 16, "Sprache"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@AnzahlBestellformulare", System.Data.SqlDbType.Int, 4, "AnzahlBestellformulare"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Umsatzsteuergruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Umsatzsteuergruppe"));
			// Kundennummer is VarChar rather than NVarChar, so it is sent as non-Unicode text of
			// at most 10 characters.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kundennummer", System.Data.SqlDbType.VarChar, 10, "Kundennummer"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Erlöskontogruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Erlöskontogruppe"));



			// Updatebefehl erstellen
			this.UpdateCommand.CommandText =
				"UPDATE $LIEFERANTENZUSATZDATEN$ SET ID = @ID, KontaktID = @KontaktID, " +
				"Preisliste = @Preisliste, Branche = @Branche, Lieferantengruppe = @Lieferantengruppe, " +
				"Versandart = @Versandart, Lieferbedingung = @Lieferbedingung, " +
				"Zahlungsbedingung = @Zahlungsbedingung, Währung = @Währung, VerrechnungskontoFIBU = @VerrechnungskontoFIBU, " +
				"Sprache = @Sprache, AnzahlBestellformulare = @AnzahlBestellformulare, " +
				"Umsatzsteuergruppe = @Umsatzsteuergruppe, Kundennummer = @Kundennummer, Erlöskontogruppe = @Erlöskontogruppe " +
				"WHERE (ID = @ID)";
			// Sets all 15 columns and finds the row by ID. The same @ID fills both SET and WHERE,
			// so the ID written always equals the ID matched and the key cannot change here. The
			// list mirrors the insert parameters exactly, so column changes go into both.
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@KontaktID", System.Data.SqlDbType.UniqueIdentifier, 16, "KontaktID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Preisliste", System.Data.SqlDbType.UniqueIdentifier, 16, "Preisliste"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Branche", System.Data.SqlDbType.UniqueIdentifier, 16, "Branche"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Lieferantengruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Lieferantengruppe"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Versandart", System.Data.SqlDbType.UniqueIdentifier, 16, "Versandart"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Lieferbedingung", System.Data.SqlDbType.UniqueIdentifier, 16, "Lieferbedingung"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Zahlungsbedingung", System.Data.SqlDbType.UniqueIdentifier, 16, "Zahlungsbedingung"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Währung", System.Data.SqlDbType.UniqueIdentifier, 16, "Währung"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@VerrechnungskontoFIBU", System.Data.SqlDbType.Int, 4, "VerrechnungskontoFIBU"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Sprache", System.Data.SqlDbType.UniqueIdentifier, 16, "Sprache"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@AnzahlBestellformulare", System.Data.SqlDbType.Int, 4, "AnzahlBestellformulare"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Umsatzsteuergruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Umsatzsteuergruppe"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kundennummer", System.Data.SqlDbType.VarChar, 10, "Kundennummer"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Erlöskontogruppe", System.Data.SqlDbType.UniqueIdentifier, 16, "Erlöskontogruppe"));

			// Deletebefehl erstellen
			this.DeleteCommand.CommandText = "DELETE FROM $LIEFERANTENZUSATZDATEN$ WHERE (ID = @ID)";
			// Removes one extra-data row by its own ID, not by KontaktID. Removing all of a
			// contact's supplier rows at once happens in the contact adapter's delete batch.
			this.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));

			// Placeholders are replaced only after all three texts exist; the parameters already
			// added are untouched because only CommandText is reassigned.
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(this.InsertCommand.CommandText);
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(this.UpdateCommand.CommandText);
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(this.DeleteCommand.CommandText);
			//#End Region

			//#Region "TableMappings"
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table", "Lieferantendaten"));
			//#End Region
		}
	}
}
