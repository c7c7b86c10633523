using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die Schalter der Belegkonfiguration: der Wert ist die Stelle des Schalters ('J' oder 'N') im Wert
	/// der Konfiguration. Namen, die verschiedene Programmteile für denselben Schalter verwenden, haben denselben Wert.
	/// </summary>
	public enum BelegKonfigId
	{
		Firmenlogo = 0,
		FirmenlogoAndrucken = Firmenlogo,
		OrginalKontrollexemplarAndrucken = 1,
		Kopie_andrucken = 2,
		Zahlungsbedingung = 3,
		Lieferbedingung = 4,
		Versandart = 5,
		Bankverbindung = 6,
		VerwaltungsID = 7,
		Auftragsnummer = 8,
		Auftragsdatum = 9,
		Lieferdatum = 10,
		Lieferdatum_NichtLKWDATUM = 11,
		KW = 12,
		TelefonVertreter = 13,
		TelefonErsetztVertreter = 14,
		PosRechTextDrucken = 15
	}
}
