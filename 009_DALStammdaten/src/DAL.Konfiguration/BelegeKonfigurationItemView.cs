using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die Konfiguration der Belege, die zu einer Auftragsart erstellt werden.
	/// </summary>
	public class BelegeKonfigurationItemView : KonfigurationItemView
	{
		public BelegeKonfigurationItemView(KonfigurationItemView Konfiguration) : base(Konfiguration)
		{
		}
	}
}
