/*
 * Builds one parameterized query that lists the document heads of one head type with customer
 * number, order type text and status text, filtered by customer, invoice type and a range of
 * status numbers. The static constructor fills the column tables once; each instance picks its
 * table through Tabellennamen, passes the sort columns to the base class and then sets the select
 * text and parameters. The five-argument constructor ends in the seven-argument one, so both build
 * the same query.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using SqlParameter = global::DBAL.SQL.Client.SqlParameter;

namespace DAL.Auftrag.DBAL
{
	/// <summary>
	/// Liest die Belegköpfe einer Kopfzeilenart für die Belegliste: alle oder die eines Kunden, einer Rechnungsart
	/// und eines Bereichs von Status-Nummern (Leitkennziffern). Die Konstanten kommen als Text wie in
	/// KonstantenItemView.Bezeichnung.
	/// </summary>
	public class KopfzeileViewDataAdapter : DALItemViewDataAdapter
	{
		#region Spalten
		public static readonly SortedList ColumnNames;
		/// <summary>
		/// Same keys as ColumnNames, but every column except Verwaltungsnummer gets
		/// Verwaltungsnummer as a second sort key, e.g. Zuname becomes "Zuname, Verwaltungsnummer",
		/// so rows with equal names keep a fixed order.
		/// </summary>
		private static readonly SortedList _SortColumns;

		static KopfzeileViewDataAdapter()
		{
			ColumnNames = new SortedList();
			ColumnNames[KopfzeileViewListSortColumns.Verwaltungsnummer] = "Verwaltungsnummer";
			ColumnNames[KopfzeileViewListSortColumns.Kundennummer] = "Kundennummer";
			ColumnNames[KopfzeileViewListSortColumns.Zuname] = "Zuname";
			ColumnNames[KopfzeileViewListSortColumns.Vorname] = "Vorname";
			ColumnNames[KopfzeileViewListSortColumns.Auftragsart] = "Auftragsart";
			ColumnNames[KopfzeileViewListSortColumns.Auftragsdatum] = "Auftragsdatum";
			ColumnNames[KopfzeileViewListSortColumns.NettoAuftragswert] = "NettoAuftragswert";
			ColumnNames[KopfzeileViewListSortColumns.Auftragsbestätigungsnummer] = "Auftragsbestätigungsnummer";
			ColumnNames[KopfzeileViewListSortColumns.Lieferscheinnummer] = "Lieferscheinnummer";
			ColumnNames[KopfzeileViewListSortColumns.Lieferdatum] = "Lieferdatum";
			ColumnNames[KopfzeileViewListSortColumns.Rechnungsnummer] = "Rechnungsnummer";
			ColumnNames[KopfzeileViewListSortColumns.Status] = "Status";
			ColumnNames[KopfzeileViewListSortColumns.Bezeichnung] = "Bezeichnung";

			_SortColumns = new SortedList();
			foreach (DictionaryEntry de in ColumnNames)
				_SortColumns[de.Key] = (string)de.Value == "Verwaltungsnummer" ? "Verwaltungsnummer" : (string)de.Value + ", Verwaltungsnummer";
		}
		#endregion

		#region Konstruktoren
		/// <summary>
		/// die Belege des Kunden (alle für Guid.Empty) der Rechnungsart (alle für Guid.Empty)
		/// </summary>
		public KopfzeileViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, Kopfzeilenart Art, Guid KundeID, Guid Rechnungsart)
			: this(DbConnection, Tabellennamen, Art, KundeID, Rechnungsart, int.MinValue, int.MaxValue)
		{
		}

		/// <summary>
		/// die Belege des Kunden und der Rechnungsart, deren Status eine Nummer von VonStatus bis BisStatus hat
		/// </summary>
		public KopfzeileViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, Kopfzeilenart Art, Guid KundeID, Guid Rechnungsart, int VonStatus, int BisStatus)
			: base(DbConnection, Tabellenname(Tabellennamen, Art), _SortColumns)
		{
			// NULL values become 0 or '' except for k.ID, the dates and Preisliste; the LEFT JOINs
			// keep documents whose customer, order type or status row is missing, and such a
			// missing status counts as number 0 in the BETWEEN test.
			string sql =
				"SELECT k.ID, ISNULL(k.Verwaltungsnummer, 0) AS Verwaltungsnummer, ISNULL(a.Nummer, 0) AS Kundennummer, " +
				"ISNULL(k.Zuname, '') AS Zuname, ISNULL(k.Vorname, '') AS Vorname, ISNULL(aa.Wert, '') AS Auftragsart, " +
				"k.Auftragsdatum, ISNULL(k.Auftragswert, 0) AS NettoAuftragswert, " +
				"ISNULL(k.[Auftragsbestätigungsnummer], 0) AS [Auftragsbestätigungsnummer], ISNULL(k.Lieferscheinnummer, 0) AS Lieferscheinnummer, " +
				"k.Lieferdatum, ISNULL(k.Rechnungsnummer, 0) AS Rechnungsnummer, k.Rechnungsdatum, " +
				"ISNULL(st.Wert, '') AS Status, ISNULL(k.Bezeichnung, '') AS Bezeichnung, k.Preisliste, ISNULL(k.[Währungskurs], '') AS [Währungskurs] " +
				"FROM $AUFTRÄGE$ k " +
				"LEFT JOIN $ADRESSEN$ a ON a.ID = k.KundenID " +
				"LEFT JOIN $KONSTANTEN$ aa ON aa.ID = k.Auftragsart " +
				"LEFT JOIN $KONSTANTEN$ st ON st.ID = k.[Status] " +
				"WHERE (@KundeID = @Leer OR k.KundenID = @KundeID) " +
				"AND (@Rechnungsart = @Leer OR k.Rechnungsart = @Rechnungsart) " +
				"AND ISNULL(st.Nummer, 0) BETWEEN @VonStatus AND @BisStatus " +
				"ORDER BY k.Verwaltungsnummer";
			// Uses the same Art as Tabellenname, so the query reads the table the base class was
			// given.
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(sql, Art);
			da.SelectCommand.Parameters.Add(new SqlParameter("@KundeID", KundeID));
			da.SelectCommand.Parameters.Add(new SqlParameter("@Rechnungsart", Rechnungsart));
			// @Leer carries Guid.Empty, so an empty customer or invoice type switches its filter
			// off; KundeID = Guid.Empty returns the documents of every customer.
			da.SelectCommand.Parameters.Add(new SqlParameter("@Leer", Guid.Empty));
			// The five-argument constructor passes int.MinValue and int.MaxValue here, a range
			// that admits every status number, 0 included.
			da.SelectCommand.Parameters.Add(new SqlParameter("@VonStatus", VonStatus));
			da.SelectCommand.Parameters.Add(new SqlParameter("@BisStatus", BisStatus));
		}

		/// <summary>
		/// Static because it is called inside the base(...) initializer, where no instance members
		/// may be used.
		/// </summary>
		private static string Tabellenname(Tabellennamen Tabellennamen, Kopfzeilenart Art)
		{
			return Tabellennamen.ReplaceTablenames("$AUFTRÄGE$", Art);
		}
		#endregion
	}
}
