/*
 * Builds the data adapter for the customer account listing. A static constructor fills two lookup
 * tables keyed by KundenKontoViewListSortColumns values. The instance constructor passes
 * SortColumns and the Kundenkonten table name to DALItemViewDataAdapter, then writes the SELECT
 * text into the inherited da adapter. The query contains $-delimited table placeholders, which are
 * resolved as the last step of construction.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Rechnungsjournal.DBAL
{
	/// <summary>
	/// DataAdapter für die KundenKontoView-Ansicht.
	/// </summary>
	public class KundenKontoViewDataAdapter : DALItemViewDataAdapter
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
		static KundenKontoViewDataAdapter()
		{
			// Runs once, before the class is first used. SortedList.Add throws ArgumentException
			// on a repeated key, so each enum value may appear only once per list.
			ColumnNames = new SortedList();
			SortColumns = new SortedList();

			// Each value must match a column or alias of the SELECT below; for example,
			// Auftragsart is the alias of aa.Wert and Währung that of w.Bezeichnung.
			ColumnNames.Add(KundenKontoViewListSortColumns.Konto, "Konto");
			ColumnNames.Add(KundenKontoViewListSortColumns.Belegdatum, "Beleg_Datum");
			ColumnNames.Add(KundenKontoViewListSortColumns.Belegnummer, "Beleg_Nummer");
			ColumnNames.Add(KundenKontoViewListSortColumns.Auftragsart, "Auftragsart");
			ColumnNames.Add(KundenKontoViewListSortColumns.Text, "Text");
			ColumnNames.Add(KundenKontoViewListSortColumns.Währung, "Währung");
			ColumnNames.Add(KundenKontoViewListSortColumns.Auftragswert, "Auftragswert");
			ColumnNames.Add(KundenKontoViewListSortColumns.Kurs, "Kurs");
			ColumnNames.Add(KundenKontoViewListSortColumns.Soll, "Soll");
			ColumnNames.Add(KundenKontoViewListSortColumns.Haben, "Haben");

			// The chosen column comes first and the ones after it break ties, so sorting by Konto
			// orders rows of the same account by document date, then by document number.
			SortColumns.Add(KundenKontoViewListSortColumns.Konto, "Konto, Beleg_Datum, Beleg_Nummer");
			SortColumns.Add(KundenKontoViewListSortColumns.Belegdatum, "Beleg_Datum, Beleg_Nummer, Konto");
			SortColumns.Add(KundenKontoViewListSortColumns.Belegnummer, "Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(KundenKontoViewListSortColumns.Auftragsart, "Auftragsart, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(KundenKontoViewListSortColumns.Text, "Text, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(KundenKontoViewListSortColumns.Währung, "Währung, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(KundenKontoViewListSortColumns.Auftragswert, "Auftragswert, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(KundenKontoViewListSortColumns.Kurs, "Kurs, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(KundenKontoViewListSortColumns.Soll, "Soll, Beleg_Nummer, Beleg_Datum, Konto");
			SortColumns.Add(KundenKontoViewListSortColumns.Haben, "Haben, Beleg_Nummer, Beleg_Datum, Konto");
		}
		#endregion

		#region Konstruktor
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="DbConnection">Datenbankverbindung.</param>
		/// <param name="Tabellennamen">Tabellennamen.</param>
		public KundenKontoViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen.Kundenkonten, SortColumns)
		{
			// $KONSTANTEN$ is joined twice, as aa for the order type and w for the currency. These
			// joins are written as WHERE conditions, so a row whose AuftragsartID or WährungID has
			// no matching entry is not returned.
			this.da.SelectCommand.CommandText =
				"SELECT kk.ID, kk.Konto, kk.Beleg_Nummer, kk.Beleg_Datum, aa.Wert as Auftragsart, kk.Text, w.Bezeichnung as Währung, kk.Auftragswert, kk.Kurs, kk.Soll, kk.Haben FROM $KUNDENKONTEN$ as kk, $KONSTANTEN$ as aa, $KONSTANTEN$ as w WHERE kk.AuftragsartID = aa.ID and w.ID = kk.WährungID";

			// Must come after the text is complete, so that every placeholder in it goes through
			// the replacement.
			this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
		}
		#endregion
	}
}
