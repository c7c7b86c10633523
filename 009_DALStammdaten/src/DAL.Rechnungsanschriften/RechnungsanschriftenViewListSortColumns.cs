using System;

namespace DAL.Rechnungsanschriften
{
	/// <summary>
	/// Sortier- und Suchspalten einer RechnungsanschriftenViewList (RechnungsanschriftenViewDataAdapter.ColumnNames, SortColumns).
	/// </summary>
	public enum RechnungsanschriftenViewListSortColumns
	{
		Kontaktnummer,
		Anschriftnummer,
		Zuname,
		Vorname,
		Strasse,
		Land,
		PLZ,
		Ort
	}
}
