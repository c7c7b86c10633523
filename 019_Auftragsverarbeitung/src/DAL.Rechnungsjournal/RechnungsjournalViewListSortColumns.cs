using System;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Sortierspalten der Rechnungsjournal-Ansicht. Namen, die verschiedene Programmteile für dieselbe
	/// Spalte verwenden, haben denselben Wert (die Journalliste sortiert z.B. die Spalte USTBetrag
	/// unter dem Namen Zahlung und die Spalte BezahltAm unter dem Namen Beleg_Datum).
	/// </summary>
	public enum RechnungsjournalViewListSortColumns
	{
		Rechnungsnummer,

		Rechnungsdatum,
		Datum = Rechnungsdatum,

		Kundennummer,
		Kontonummer = Kundennummer,

		Zuname,
		Vorname,
		Währung,

		Bruttowert,
		Auftragswert = Bruttowert,

		USTBetrag,
		Zahlung = USTBetrag,

		/// <summary>
		/// Die Spalte Rechnungsart des Journals enthält bei Sammelrechnungen die Auftragsart.
		/// </summary>
		Rechnungsart,
		Auftragsart = Rechnungsart,

		BezahltAm,
		Beleg_Datum = BezahltAm
	}
}
