using System;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Sortierspalten der Offene-Posten-Ansicht. Namen, die verschiedene Programmteile für dieselbe
	/// Spalte verwenden, haben denselben Wert.
	/// </summary>
	public enum OffenePostenViewListSortColumns
	{
		Konto,
		Kontonummer = Konto,

		Belegnummer,
		Beleg_Nummer = Belegnummer,

		Belegdatum,
		Beleg_Datum = Belegdatum,

		Fällig,
		F_llig = Fällig,

		Auftragsart,
		Text,

		Währung,
		W_hrung = Währung,

		Auftragswert,

		/// <summary>
		/// bisher bezahlter Betrag
		/// </summary>
		Zahlung,
		Einnahme_Kennzeichen1 = Zahlung,

		/// <summary>
		/// offener Betrag (Auftragswert - Zahlung)
		/// </summary>
		Offen,
		Einnahme_Kennzeichen2 = Offen
	}
}
