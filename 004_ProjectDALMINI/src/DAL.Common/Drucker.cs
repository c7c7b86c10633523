using System;

namespace DAL.Common.Reports
{
	/// <summary>
	/// Verwendungszweck eines Druckers; der Name ist Teil des Schlüssels der Druckereinstellungen.
	/// </summary>
	public enum Drucker
	{
		StandardDrucker,
		Standarddrucker = StandardDrucker,
		Drucker_Druck,
		Drucker_Lieferschein,
		Eingabeliste,
		AB,
		LI,
		RE,
		GU,
		SA,
		Papyrus
	}
}
