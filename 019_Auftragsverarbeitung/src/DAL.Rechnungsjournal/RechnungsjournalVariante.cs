using System;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Auswahl der Journaleinträge nach ihrem Status (' ' = noch nicht abgelegt, 'A' = abgelegt/gelöscht).
	/// Namen, die verschiedene Programmteile für dieselbe Auswahl verwenden, haben denselben Wert.
	/// </summary>
	public enum RechnungsjournalVariante
	{
		Täglich,
		nur_nicht_abgelegte_Posten = Täglich,

		Alle,
		alle_Posten = Alle,

		Löschen,
		gelöschte_Posten = Löschen
	}
}
