using System;

namespace DAL.Kontakte
{
	/// <summary>
	/// Auswahl der Adressen einer AdressenViewList nach der Adressart (Spalte Adressart: K, I, L, M, V, Kontaktperson).
	/// Die Namen der verschiedenen Programmteile für dieselbe Auswahl haben denselben Wert.
	/// </summary>
	public enum Adressart
	{
		Alle,
		AlleAdressen = Alle,

		Kunden,
		Kunde = Kunden,

		Interessent,
		Lieferanten,
		Mitarbeiter,
		Vertreter,
		Kontaktperson
	}
}
