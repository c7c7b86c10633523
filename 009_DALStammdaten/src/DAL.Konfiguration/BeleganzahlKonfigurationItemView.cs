using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die Konfiguration der Anzahl der zu druckenden Exemplare.
	/// </summary>
	public class BeleganzahlKonfigurationItemView : KonfigurationItemView
	{
		public BeleganzahlKonfigurationItemView(KonfigurationItemView Konfiguration) : base(Konfiguration)
		{
		}
	}
}
