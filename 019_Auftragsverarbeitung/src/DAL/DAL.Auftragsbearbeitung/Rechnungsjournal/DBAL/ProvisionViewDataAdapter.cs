/*
 * Builds the data adapter for the commission listing. It has static ColumnNames and SortColumns
 * tables keyed by ProvisionViewListSortColumns, and a constructor that passes SortColumns and the
 * Provisionen table name to the base class. The query turns the representative, customer and
 * currency references into readable values, and its $-delimited table placeholders are replaced
 * before the constructor returns.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Rechnungsjournal.DBAL
{
	/// <summary>
	/// DataAdapter für die ProvisionView-Ansicht.
	/// </summary>
	public class ProvisionViewDataAdapter : DALItemViewDataAdapter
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
		static ProvisionViewDataAdapter()
		{
			ColumnNames = new SortedList();
			SortColumns = new SortedList();

			// Vertreter and Kunde are aliases for the Nummer column of two different address rows,
			// not IDs stored in the commission table.
			ColumnNames.Add(ProvisionViewListSortColumns.Vertreter, "Vertreter");
			ColumnNames.Add(ProvisionViewListSortColumns.Kunde, "Kunde");
			ColumnNames.Add(ProvisionViewListSortColumns.Rechnungsnummer, "Rechnungsnummer");
			ColumnNames.Add(ProvisionViewListSortColumns.Rechnungsdatum, "Rechnungsdatum");
			ColumnNames.Add(ProvisionViewListSortColumns.Provision, "Provision");
			ColumnNames.Add(ProvisionViewListSortColumns.Positionswert, "Positionswert");
			ColumnNames.Add(ProvisionViewListSortColumns.Währung, "Währung");

			// Each list continues with the other six columns except Währung, so rows tie only when
			// all of those values are equal; Währung appears only as the first key of its own
			// list.
			SortColumns.Add(ProvisionViewListSortColumns.Vertreter, "Vertreter, Kunde, Rechnungsnummer, Rechnungsdatum, Provision, Positionswert");
			SortColumns.Add(ProvisionViewListSortColumns.Kunde, "Kunde, Vertreter, Rechnungsnummer, Rechnungsdatum, Provision, Positionswert");
			SortColumns.Add(ProvisionViewListSortColumns.Rechnungsnummer, "Rechnungsnummer, Rechnungsdatum, Vertreter, Kunde, Provision, Positionswert");
			SortColumns.Add(ProvisionViewListSortColumns.Rechnungsdatum, "Rechnungsdatum, Rechnungsnummer, Vertreter, Kunde, Provision, Positionswert");
			SortColumns.Add(ProvisionViewListSortColumns.Provision, "Provision, Positionswert, Vertreter, Kunde, Rechnungsnummer, Rechnungsdatum");
			SortColumns.Add(ProvisionViewListSortColumns.Positionswert, "Positionswert, Provision, Vertreter, Kunde, Rechnungsnummer, Rechnungsdatum");
			SortColumns.Add(ProvisionViewListSortColumns.Währung, "Währung, Vertreter, Kunde, Rechnungsnummer, Rechnungsdatum, Provision, Positionswert");
		}
		#endregion

		#region Konstruktor
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="DbConnection">Datenbankverbindung.</param>
		/// <param name="Tabellennamen">Tabellennamen.</param>
		public ProvisionViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen.Provisionen, SortColumns)
		{
			// $ADRESSEN$ is joined twice: as v through VertreterID and as k through KundenID. As
			// with the currency join, a commission row with no matching address or constant is not
			// returned.
			this.da.SelectCommand.CommandText =
				"SELECT p.ID, v.Nummer as Vertreter, k.Nummer as Kunde, p.Rechnungsnummer, p.Rechnungsdatum, p.Provision, p.Positionswert, w.Bezeichnung as Währung FROM $PROVISIONEN$ as p, $ADRESSEN$ as v, $ADRESSEN$ as k, $KONSTANTEN$ as w WHERE p.VertreterID = v.ID and p.KundenID = k.ID and p.WährungID = w.ID";

			// Turns the placeholders into table names; the constructor appends no further text
			// after this.
			this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
		}
		#endregion
	}
}
