using System;

namespace DAL.Lagerbuchhaltung
{
	/// <summary>
	/// Sortier- und Suchspalten der Lagermengen eines Artikels (Bestand je Lager und ProduktionsID).
	/// Namen, die verschiedene Programmteile für dieselbe Spalte verwenden, haben denselben Wert
	/// (die Inventur sucht die ProduktionsID unter dem Namen InventurstichtagId).
	/// </summary>
	public enum LagermengenViewListSortColumns
	{
		Lagernummer,

		ProduktionsID,
		InventurstichtagId = ProduktionsID,

		Bestand
	}
}
