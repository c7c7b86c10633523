/*
 * Builds a data adapter that reads the Kundeninfo rows of one customer, each joined with its
 * order-type constant, invoice-type constant and article code. The static constructor fills two
 * lookups keyed by KundeninfoViewListSortColumns: ColumnNames gives one plain column per key, and
 * SortColumns gives an ordering list that is passed to the base constructor. The instance
 * constructor then sets the select text, writes the customer ID into it, replaces the table
 * placeholders and adds the date parameter, in that order.
 */
using System;
using System.Collections;
using System.Data;

using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;

namespace DAL.Kontakte.DBAL
{
	/// <summary>
	/// Zusammenfassende Beschreibung von KundeninfoViewDataAdapater.
	/// </summary>
	public class KundeninfoViewDataAdapter : DALItemViewDataAdapter
	{
		#region SortColumns
		/// <summary>
		/// All entries except Bezeichnung end with Lieferscheinnummer and Positionsnummer, so rows
		/// that tie on the chosen column still come back in a fixed order.
		/// </summary>
		protected static readonly SortedList SortColumns;

		/// <summary>
		/// Uses the same keys as SortColumns, but each maps to a single column name; the Preis key
		/// maps to the column Einzelpreis.
		/// </summary>
		public static readonly SortedList ColumnNames;
		static KundeninfoViewDataAdapter()
		{
			SortColumns = new SortedList();

			ColumnNames = new SortedList();
			ColumnNames[KundeninfoViewListSortColumns.Bezeichnung] = "Bezeichnung";
			ColumnNames[KundeninfoViewListSortColumns.Menge] = "Menge";
			ColumnNames[KundeninfoViewListSortColumns.Positionswert] = "Positionswert";
			ColumnNames[KundeninfoViewListSortColumns.Preis] = "Einzelpreis";
			ColumnNames[KundeninfoViewListSortColumns.Rechnungsdatum] = "Rechnungsdatum";
			ColumnNames[KundeninfoViewListSortColumns.Rechnungsnummer] = "Rechnungsnummer";
			ColumnNames[KundeninfoViewListSortColumns.Währung] = "Währung";

			SortColumns[KundeninfoViewListSortColumns.Bezeichnung] = "Bezeichnung";
			SortColumns[KundeninfoViewListSortColumns.Menge] = "Menge, Rechnungsnummer, Lieferscheinnummer, Positionsnummer";
			SortColumns[KundeninfoViewListSortColumns.Positionswert] = "Positionswert, Rechnungsnummer, Lieferscheinnummer, Positionsnummer";
			SortColumns[KundeninfoViewListSortColumns.Preis] = "Einzelpreis, Rechnungsnummer, Lieferscheinnummer, Positionsnummer";
			// The date sort puts the newest rows first and sorts invoice numbers descending within
			// a day, while delivery note and position stay ascending.
			SortColumns[KundeninfoViewListSortColumns.Rechnungsdatum] = "Rechnungsdatum DESC, Rechnungsnummer DESC, Lieferscheinnummer, Positionsnummer";
			SortColumns[KundeninfoViewListSortColumns.Rechnungsnummer] = "Rechnungsnummer, Lieferscheinnummer, Positionsnummer";
			SortColumns[KundeninfoViewListSortColumns.Währung] = "Währung, Rechnungsnummer, Lieferscheinnummer, Positionsnummer";
		}
		#endregion

		public KundeninfoViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, System.Guid KundeID)
			: base(DbConnection, Tabellennamen.Kundeninfo, SortColumns)
		{
			// The LEFT OUTER JOINs keep a Kundeninfo row even when no matching constant or
			// non-deleted article exists; the joined columns are then null.
			da.SelectCommand.CommandText = "SELECT kdinfo.*, aufart.Nummer as aufartNummer, aufart.Wert as Auftragsbezeichnung,rechart.Nummer as RechnungsartNummer, rechart.Bezeichnung as Rechnungsartbezeichnung, artik.Artikelcode as Artikelcode FROM $KUNDENINFO$ kdinfo LEFT OUTER JOIN $KONSTANTEN$ aufart ON aufart.Kennung = 'AUFTRAGART' AND kdinfo.Auftragsart = aufart.ID LEFT OUTER JOIN $KONSTANTEN$ rechart ON rechart.Kennung = 'RECH_ART' AND kdinfo.Rechnungsart = rechart.ID LEFT OUTER JOIN $ARTIKEL$ artik ON kdinfo.artikelnummer = artik.artikelnummer and artik.gelöscht = 0 WHERE KundenID = '$KUNDENID$' AND kdinfo.Rechnungsdatum >= @AbDatum";
			// The customer Guid goes into the text between the quotes in its default hyphenated
			// form, not as a parameter.
			da.SelectCommand.CommandText = da.SelectCommand.CommandText.Replace("$KUNDENID$", KundeID.ToString());
			// Resolves the $KUNDENINFO$, $KONSTANTEN$ and $ARTIKEL$ placeholders still left in the
			// text.
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
			// Only rows whose Rechnungsdatum is on or after DatenEinlesenBegrenzung.Datum.Ab are
			// read; the value is read when the adapter is built.
			da.SelectCommand.Parameters.Add(new SqlParameter("@AbDatum", DAL.Stammdaten.DatenEinlesenBegrenzung.Datum.Ab));
		}
	}
}
