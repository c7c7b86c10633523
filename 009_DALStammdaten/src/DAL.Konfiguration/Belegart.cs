using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die Arten der Belege. Der Zahlenwert ist die Nummer des Belegnummernzählers und des Formulartextes
	/// der Belegart (Formulartext Sprache * 1000 + Belegart); die Nummern der übrigen Formulartexte beginnen bei 100.
	/// Namen, die verschiedene Programmteile für dieselbe Belegart verwenden, haben denselben Wert.
	/// </summary>
	public enum Belegart
	{
		Angebot = 1,
		AN = Angebot,
		Anfrage = Angebot,

		Auftragsbestätigung = 2,
		AB = Auftragsbestätigung,
		BA = Auftragsbestätigung,
		Auftragsquittung = Auftragsbestätigung,

		Lieferschein = 3,
		LI = Lieferschein,
		LS = Lieferschein,

		Rechnung = 4,
		RE = Rechnung,

		Bestellung = 5,
		BE = Bestellung,

		Auftrag = 6,
		AU = Auftrag,

		Materialerfassungsbeleg = 7,
		RP = Materialerfassungsbeleg,

		Gutschrift = 8,
		Rechnungsliste = 9,
		Abrechnungsliste = 10
	}
}
