using System;

namespace DAL.Einkaufskonditionen
{
	/// <summary>
	/// Sortier- und Suchspalten einer EinkaufskonditionenViewList (EinkaufskonditionenViewDataAdapter.ColumnNames, SortColumns).
	/// </summary>
	public enum EinkaufskonditionenViewListSortColumns
	{
		Preisliste,
		Warengruppe,
		Artikelnummer,
		Artikelbezeichnung,
		Artikelcode
	}
}
