using System;

namespace DAL.Kontakte
{
	/// <summary>
	/// Sortierspalten einer KundeninfoViewList (KundeninfoViewDataAdapter.ColumnNames, SortColumns).
	/// </summary>
	public enum KundeninfoViewListSortColumns
	{
		/// <summary>
		/// Values count from 0 in this order, from Bezeichnung 0 through Anfangsbuchstabe 7.
		/// </summary>
		Bezeichnung,
		Menge,
		Positionswert,
		Preis,
		Rechnungsdatum,
		Rechnungsnummer,
		Währung,
		Anfangsbuchstabe
	}
}
