using System;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Sortierspalten der Kundenkonten-Ansicht. Namen, die verschiedene Programmteile für dieselbe
	/// Spalte verwenden, haben denselben Wert.
	/// </summary>
	public enum KundenKontoViewListSortColumns
	{
		Konto,

		Belegdatum,
		Beleg_Datum = Belegdatum,

		Belegnummer,
		Beleg_Nummer = Belegnummer,

		Auftragsart,
		Text,

		Währung,
		W_hrung = Währung,

		Auftragswert,
		Kurs,
		Soll,
		Haben
	}
}
