/*
 * Builds the data adapter for the invoice journal, with static ColumnNames and SortColumns tables
 * keyed by RechnungsjournalViewListSortColumns. The two-argument constructor sets up the full
 * query and replaces its table placeholders. The five-argument constructor chains to it and then
 * narrows the result to a range of invoice numbers and, depending on the variant, to a status. The
 * customer's name is taken from archived orders first, then from current orders, and only then
 * from the address record.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Rechnungsjournal.DBAL
{
	/// <summary>
	/// DataAdapter für die RechnungsjournalView-Ansicht.
	/// </summary>
	public class RechnungsjournalViewDataAdapter : DALItemViewDataAdapter
	{
		#region Spaltenkonstanten
		/// <summary>
		/// SortedList, die von Kurz- zu Langnamen für die Anzeigespalten erledigt.
		/// </summary>
		public static readonly SortedList ColumnNames;

		/// <summary>
		/// SortedList, die von Kurz- zu Langnamen für die Sortierspalten erledigt.
		/// </summary>
		public static readonly SortedList SortColumns;

		/// <summary>
		/// Statischer Konstruktor.
		/// </summary>
		static RechnungsjournalViewDataAdapter()
		{
			ColumnNames = new SortedList();
			SortColumns = new SortedList();

			// Zahlung and RechnungsartID are selected by the query but have no entry in either
			// list, so they are not among these sort keys.
			ColumnNames.Add(RechnungsjournalViewListSortColumns.Rechnungsnummer, "Rechnungsnummer");
			ColumnNames.Add(RechnungsjournalViewListSortColumns.Rechnungsdatum, "Rechnungsdatum");
			ColumnNames.Add(RechnungsjournalViewListSortColumns.Kundennummer, "Kundennummer");
			ColumnNames.Add(RechnungsjournalViewListSortColumns.Zuname, "Zuname");
			ColumnNames.Add(RechnungsjournalViewListSortColumns.Vorname, "Vorname");
			ColumnNames.Add(RechnungsjournalViewListSortColumns.Währung, "Währung");
			ColumnNames.Add(RechnungsjournalViewListSortColumns.Bruttowert, "Bruttowert");
			ColumnNames.Add(RechnungsjournalViewListSortColumns.USTBetrag, "USTBetrag");
			ColumnNames.Add(RechnungsjournalViewListSortColumns.Rechnungsart, "Rechnungsart");
			ColumnNames.Add(RechnungsjournalViewListSortColumns.BezahltAm, "BezahltAm");

			// When values in the chosen column are equal, rows fall back to invoice number, date
			// and customer number, in the order given.
			SortColumns.Add(RechnungsjournalViewListSortColumns.Rechnungsnummer, "Rechnungsnummer, Rechnungsdatum, Kundennummer");
			SortColumns.Add(RechnungsjournalViewListSortColumns.Rechnungsdatum, "Rechnungsdatum, Rechnungsnummer, Kundennummer");
			SortColumns.Add(RechnungsjournalViewListSortColumns.Kundennummer, "Kundennummer, Rechnungsnummer, Rechnungsdatum");
			SortColumns.Add(RechnungsjournalViewListSortColumns.Zuname, "Zuname, Rechnungsnummer, Rechnungsdatum, Kundennummer");
			SortColumns.Add(RechnungsjournalViewListSortColumns.Vorname, "Vorname, Rechnungsnummer, Rechnungsdatum, Kundennummer");
			SortColumns.Add(RechnungsjournalViewListSortColumns.Währung, "Währung, Rechnungsnummer, Rechnungsdatum, Kundennummer");
			SortColumns.Add(RechnungsjournalViewListSortColumns.Bruttowert, "Bruttowert, Rechnungsnummer, Rechnungsdatum, Kundennummer");
			SortColumns.Add(RechnungsjournalViewListSortColumns.USTBetrag, "USTBetrag, Rechnungsnummer, Rechnungsdatum, Kundennummer");
			SortColumns.Add(RechnungsjournalViewListSortColumns.Rechnungsart, "Rechnungsart, Rechnungsnummer, Rechnungsdatum, Kundennummer");
			SortColumns.Add(RechnungsjournalViewListSortColumns.BezahltAm, "BezahltAm, Rechnungsnummer, Rechnungsdatum, Kundennummer");
		}
		#endregion

		#region Konstruktor
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="DbConnection">Datenbankverbindung.</param>
		/// <param name="Tabellennamen">Tabellennamen.</param>
		public RechnungsjournalViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen.Rechnungsjournal, SortColumns)
		{
			// For each invoice, if $ARCHIVAUFTRÄGE$ has a row with its number, Zuname comes from
			// there; if not, but $AUFTRÄGE$ has one, it comes from there; if neither does,
			// a.zuname from the customer address is used. Vorname follows the same steps. The
			// joins are inner joins, so invoices without a matching address, currency or invoice
			// type entry are not returned. This text has no WHERE clause.
			this.da.SelectCommand.CommandText =
				"SELECT distinct rj.ID, rj.Status, rj.Rechnungsnummer, " +
				"a.Nummer as Kundennummer, rj.Rechnungsdatum, " +
				"case when (select count(*) from $ARCHIVAUFTRÄGE$ where $ARCHIVAUFTRÄGE$.Rechnungsnummer = rj.rechnungsnummer) = 0 then " +
				"case when (select count(*) from $AUFTRÄGE$ where Rechnungsnummer = rj.rechnungsnummer) = 0 " +
				"then a.zuname else (select top 1 zuname from $AUFTRÄGE$ where Rechnungsnummer = rj.rechnungsnummer) end " +
				"else (select top 1 zuname from $ARCHIVAUFTRÄGE$ where Rechnungsnummer = rj.rechnungsnummer) end as Zuname, " +
				"case when (select count(*) from $ARCHIVAUFTRÄGE$ where Rechnungsnummer = rj.rechnungsnummer) = 0 then " +
				"case when (select count(*) from $AUFTRÄGE$ where Rechnungsnummer = rj.rechnungsnummer) = 0 " +
				"then a.vorname else (select top 1 vorname from $AUFTRÄGE$ where Rechnungsnummer = rj.rechnungsnummer) end " +
				"else (select top 1 vorname from $ARCHIVAUFTRÄGE$ where Rechnungsnummer = rj.rechnungsnummer) end as Vorname, " +
				"k1.Bezeichnung as Währung, rj.Bruttowert, rj.USTBetrag, k2.Wert as Rechnungsart, rj.BezahltAm, rj.Zahlung, rj.Rechnungsart as RechnungsartID\n" +
				"FROM $RECHNUNGSJOURNAL$ as rj\n" +
				"JOIN $ADRESSEN$ as a ON rj.KundenID = a.ID\n" +
				"JOIN $KONSTANTEN$ as k1 ON rj.Währung = k1.ID\n" +
				"JOIN $KONSTANTEN$ as k2 ON rj.Rechnungsart = k2.ID";

			// Placeholders are replaced here, so text appended afterwards by the other constructor
			// must not contain any.
			this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
		}

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="DbConnection">Datenbankverbindung.</param>
		/// <param name="Tabellennamen">Tabellennamen.</param>
		/// <param name="RechnungsnummerVon">Beginn des Nummernkreises.</param>
		/// <param name="RechnungsnummerBis">Ende des Nummernkreises.</param>
		/// <param name="Variante">Variante.</param>
		public RechnungsjournalViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, int RechnungsnummerVon, int RechnungsnummerBis, RechnungsjournalVariante Variante)
			: this(DbConnection, Tabellennamen)
		{
			// Both bounds are inclusive: 1000 to 1005 selects six numbers, and a start above the
			// end returns no rows. Because the base text has no WHERE, these AND terms extend the
			// ON condition of the last inner join, which filters rows in the same way.
			string WhereBedingung = " AND rj.Rechnungsnummer >= " + RechnungsnummerVon.ToString() + " AND rj.Rechnungsnummer <= " + RechnungsnummerBis.ToString();

			// Täglich keeps rows whose Status is a single blank, Alle keeps all other statuses,
			// and Löschen keeps Status 'A'; any other variant adds no status condition.
			if (Variante == RechnungsjournalVariante.Täglich)
				WhereBedingung += " AND rj.Status = ' '";
			else if (Variante == RechnungsjournalVariante.Alle)
				WhereBedingung += " AND rj.Status <> ' '";
			else if (Variante == RechnungsjournalVariante.Löschen)
				WhereBedingung += " AND rj.Status = 'A'";

			// Appended after the chained constructor has already replaced the placeholders; this
			// filter uses only the alias rj, so it needs no replacement.
			this.da.SelectCommand.CommandText += WhereBedingung;
		}
		#endregion
	}
}
