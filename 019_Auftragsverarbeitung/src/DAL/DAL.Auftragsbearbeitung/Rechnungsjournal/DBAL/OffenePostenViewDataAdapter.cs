/*
 * Builds the data adapter for open items. It follows the same pattern: static ColumnNames and
 * SortColumns tables keyed by OffenePostenViewListSortColumns, and a constructor that passes
 * SortColumns and the OffenePosten table name to the base class. The SELECT text is built in
 * steps: the base query, an optional filter that keeps only unsettled items, an optional account
 * filter, a fixed ORDER BY, and finally the placeholder replacement. The two-argument constructor
 * delegates with AlleRechnungen false and Konto 0, which means open items of every account.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Rechnungsjournal.DBAL
{
	/// <summary>
	/// DataAdapter für die OffenePostenView-Ansicht.
	/// </summary>
	public class OffenePostenViewDataAdapter : DALItemViewDataAdapter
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
		static OffenePostenViewDataAdapter()
		{
			ColumnNames = new SortedList();
			SortColumns = new SortedList();

			// Offen is not a stored column; it is the alias of the computed difference
			// Auftragswert minus Zahlung in the query.
			ColumnNames.Add(OffenePostenViewListSortColumns.Konto, "Konto");
			ColumnNames.Add(OffenePostenViewListSortColumns.Belegnummer, "Beleg_Nummer");
			ColumnNames.Add(OffenePostenViewListSortColumns.Belegdatum, "Beleg_Datum");
			ColumnNames.Add(OffenePostenViewListSortColumns.Fällig, "Fällig");
			ColumnNames.Add(OffenePostenViewListSortColumns.Auftragsart, "Auftragsart");
			ColumnNames.Add(OffenePostenViewListSortColumns.Text, "Text");
			ColumnNames.Add(OffenePostenViewListSortColumns.Währung, "Währung");
			ColumnNames.Add(OffenePostenViewListSortColumns.Auftragswert, "Auftragswert");
			ColumnNames.Add(OffenePostenViewListSortColumns.Zahlung, "Zahlung");
			ColumnNames.Add(OffenePostenViewListSortColumns.Offen, "Offen");

			SortColumns.Add(OffenePostenViewListSortColumns.Konto, "Konto, Beleg_Nummer, Beleg_Datum");
			SortColumns.Add(OffenePostenViewListSortColumns.Belegnummer, "Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(OffenePostenViewListSortColumns.Belegdatum, "Beleg_Datum, Beleg_Nummer, Konto");
			SortColumns.Add(OffenePostenViewListSortColumns.Fällig, "Fällig, Beleg_Datum, Beleg_Nummer, Konto");
			SortColumns.Add(OffenePostenViewListSortColumns.Auftragsart, "Auftragsart, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(OffenePostenViewListSortColumns.Text, "Text, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(OffenePostenViewListSortColumns.Währung, "Währung, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(OffenePostenViewListSortColumns.Auftragswert, "Auftragswert, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(OffenePostenViewListSortColumns.Zahlung, "Zahlung, Beleg_Nummer, Beleg_Datum, Konto");
			// When sorting by Offen, the due date comes next, so items with equal open amounts are
			// listed by Fällig.
			SortColumns.Add(OffenePostenViewListSortColumns.Offen, "Offen, Fällig, Beleg_Nummer, Beleg_Datum, Konto");
		}
		#endregion

		#region Konstruktor
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="DbConnection">Datenbankverbindung.</param>
		/// <param name="Tabellennamen">Tabellennamen.</param>
		public OffenePostenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: this(DbConnection, Tabellennamen, false, 0)
		{
		}
		
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="DbConnection">Datenbankverbindung.</param>
		/// <param name="Tabellennamen">Tabellennamen.</param>
		/// <param name="AlleRechnungen">True, wenn alle Rechnungen herausgesucht werden sollen.</param>
		/// <param name="Konto">Kundenkonto.</param>
		public OffenePostenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, bool AlleRechnungen, int Konto)
			: base(DbConnection, Tabellennamen.OffenePosten, SortColumns)
		{
			// The base text ends inside a WHERE clause, so the following steps can append
			// conditions that start with AND.
			this.da.SelectCommand.CommandText =
				"SELECT op.ID, op.Konto, op.Beleg_Nummer, op.Beleg_Datum, aa.Wert as Auftragsart, op.Text, w.Bezeichnung as Währung, op.Auftragswert, op.Kurs, op.Soll, op.Haben, op.Bezahlt, op.Zahlung, op.Mahnzahl, op.Fällig, (op.Auftragswert - op.Zahlung) as Offen FROM $OFFENEPOSTEN$ as op, $KONSTANTEN$ as aa, $KONSTANTEN$ as w WHERE op.AuftragsartID = aa.ID and w.ID = op.WährungID";

			// Drops items whose payment matches the order value once the difference is rounded to
			// two places. With Auftragswert 100.00 and Zahlung 99.996, the difference is 0.004,
			// which rounds to 0.00, so the item is dropped; Zahlung 99.99 gives 0.01, so the item
			// stays.
			if (!AlleRechnungen)
				this.da.SelectCommand.CommandText += " AND ROUND(ABS(op.Zahlung - op.Auftragswert),2) > 0.001";

			// Zero means every account; Konto 4711 appends " AND Konto = 4711".
			if (Konto != 0)
				this.da.SelectCommand.CommandText += " AND Konto = " + Konto.ToString();

			// Added after all conditions, because ORDER BY has to follow the WHERE clause.
			this.da.SelectCommand.CommandText += " ORDER BY op.Beleg_Datum, op.Beleg_Nummer";

			// Runs last, so that placeholders in the complete text, including the appended
			// conditions, are replaced.
			this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
		}
		#endregion
	}
}
