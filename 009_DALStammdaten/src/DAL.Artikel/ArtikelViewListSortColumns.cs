using System;

namespace DAL.Artikel
{
	/// <summary>
	/// Sortier- und Suchspalten einer Artikelliste; die verschiedenen Schreibweisen der Programmteile
	/// für dieselbe Spalte haben denselben Wert.
	/// </summary>
	public enum ArtikelViewListSortColumns
	{
		Artikelnummer,
		ArtikelNummer = Artikelnummer,
		ArtikelNr = Artikelnummer,
		Nummer = Artikelnummer,
		MatchCode,
		ArtikelMatchcode = MatchCode,
		Matchcode = MatchCode,
		Bezeichnung,
		Artikelcode
	}
}
