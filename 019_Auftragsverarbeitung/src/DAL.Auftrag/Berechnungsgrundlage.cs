using System;

namespace DAL.Auftrag
{
	/// <summary>
	/// Die Menge, nach der die Werte eines Belegs berechnet werden: Bestellmenge (0) oder Liefermenge;
	/// die übrigen Arten rechnen wie die Liefermenge.
	/// </summary>
	public enum Berechnungsgrundlage
	{
		Bestellmenge = 0,
		Liefermenge = 1,
		Keine = 2,
		Vorkalkulation = 3,
		NettoAusAuftragswertbasis = 4,
		USTAusAuftragswertbasis = 5
	}
}
