/*
 * Builds a data adapter that lists the header rows of one document type, sortable by one of three
 * columns. The static constructor fills the column-name and sort tables once, and the base class
 * receives the sort table. The main constructor writes the SELECT with a placeholder and swaps in
 * the table for the document type; the range constructor chains to it and appends a filter.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Konstanten;

namespace DAL.Auftrag.DBAL
{
	/// <summary>
	/// DataAdapter zur Anzeige einer Liste von Auftragsdateien.
	/// </summary>
	public class BelegViewDataAdapter : DAL.Common.DBAL.DALItemViewDataAdapter
	{
		/// <summary>
		/// Gibt an, nach welcher Spalte die Ansicht sortiert ist.
		/// </summary>
		protected static readonly SortedList SortColumns;

		/// <summary>
		/// Die Namen der Spalten.
		/// </summary>
		public static readonly SortedList ColumnNames;

		/// <summary>
		/// Each sort key leads with its own column and uses the other two as tie-breakers, so
		/// Belegnummer sorts by Belegnummer, then Auftragsnummer, then Belegdatum.
		/// </summary>
		static BelegViewDataAdapter()
		{
			SortColumns = new SortedList();
			ColumnNames = new SortedList();

			ColumnNames[BelegViewListSortColumns.Verwaltungsnummer] = "Auftragsnummer";
			ColumnNames[BelegViewListSortColumns.Belegnummer] = "Belegnummer";
			ColumnNames[BelegViewListSortColumns.Belegdatum] = "Belegdatum";

			// Add throws on a duplicate key, unlike the indexer used for ColumnNames.
			SortColumns.Add(BelegViewListSortColumns.Verwaltungsnummer, "Auftragsnummer, Belegnummer, Belegdatum");
			SortColumns.Add(BelegViewListSortColumns.Belegnummer, "Belegnummer, Auftragsnummer, Belegdatum");
			SortColumns.Add(BelegViewListSortColumns.Belegdatum, "Belegdatum, Auftragsnummer, Belegnummer");
		}

		public BelegViewDataAdapter(IDbConnection DbConnection, DAL.Common.Tabellennamen Tabellennamen, DAL.Konfiguration.Belegart _Belegart) :
			base(DbConnection, Tabellennamen.Belege_AB, SortColumns)
		{
			da.SelectCommand.CommandText = "SELECT bk.ID, bk.Auftragsnummer, bk.Belegnummer, bk.Belegdatum, cast(bk.Anschrift as nvarchar(200)) as Anschrift"
				+ " FROM $BELEG_KOPFZEILEN$ as bk";

			// Gutschrift, Rechnungsliste, Abrechnungsliste and Rechnung all read from Belege_RE;
			// any type not listed leaves Tabellenname unchanged.
			switch (_Belegart)
			{
				case DAL.Konfiguration.Belegart.Bestellung:
					Tabellenname = Tabellennamen.Belege_BE;
					break;
				case DAL.Konfiguration.Belegart.Anfrage:
					Tabellenname = Tabellennamen.Belege_AN;
					break;
				case DAL.Konfiguration.Belegart.Gutschrift:
				case DAL.Konfiguration.Belegart.Rechnungsliste:
				case DAL.Konfiguration.Belegart.Abrechnungsliste:
				case DAL.Konfiguration.Belegart.Rechnung:
					Tabellenname = Tabellennamen.Belege_RE;
					break;
				case DAL.Konfiguration.Belegart.Lieferschein:
					Tabellenname = Tabellennamen.Belege_LI;
					break;
				case DAL.Konfiguration.Belegart.Auftrag:
					Tabellenname = Tabellennamen.Belege_AB;
					break;
			}
			da.SelectCommand.CommandText = da.SelectCommand.CommandText.Replace("$BELEG_KOPFZEILEN$", Tabellenname);

			// This runs after the placeholder swap, so any table names still left in the text are
			// resolved.
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames (da.SelectCommand.CommandText);
		}

		public BelegViewDataAdapter(IDbConnection DbConnection, DAL.Common.Tabellennamen Tabellennamen, DAL.Konfiguration.Belegart _Belegart,
			int VerwaltungsnummerVon, int VerwaltungsnummerBis, int BelegnummerVon, int BelegnummerBis) :
			this(DbConnection, Tabellennamen, _Belegart)
		{
			// Both bounds are inclusive, so 100, 200, 1, 50 keeps Auftragsnummer 100 to 200 and
			// Belegnummer 1 to 50. This relies on the chained SELECT having no WHERE yet.
			da.SelectCommand.CommandText += " WHERE " 
				+ "bk.Auftragsnummer >= " + VerwaltungsnummerVon.ToString() + " AND " 
				+ "bk.Auftragsnummer <= " + VerwaltungsnummerBis.ToString() + " AND "
				+ "bk.Belegnummer >= " + BelegnummerVon.ToString() + " AND "
				+ "bk.Belegnummer <= " + BelegnummerBis.ToString();
		}
}
}
