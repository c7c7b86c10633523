using System;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Sortierspalten der Provisions-Ansicht.
	/// </summary>
	public enum ProvisionViewListSortColumns
	{
		Vertreter,
		Kunde,
		Rechnungsnummer,
		Rechnungsdatum,
		Provision,
		Positionswert,
		Währung
	}
}
