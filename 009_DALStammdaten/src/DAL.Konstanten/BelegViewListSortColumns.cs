using System;

namespace DAL.Konstanten
{
	/// <summary>
	/// Sortier- und Suchspalten der Liste der gedruckten Belege (BelegViewList). Namen, die verschiedene
	/// Programmteile für dieselbe Spalte verwenden, haben denselben Wert.
	/// </summary>
	public enum BelegViewListSortColumns
	{
		/// <summary>
		/// Verwaltungsnummer des Auftrags (Spalte Auftragsnummer des Belegs)
		/// </summary>
		Verwaltungsnummer,

		Belegnummer,
		BelegNr = Belegnummer,

		Belegdatum
	}
}
