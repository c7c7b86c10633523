using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Eine Konfiguration mit dem Wert 'J' (ja) oder 'N' (nein).
	/// </summary>
	public class JaNeinKonfigurationItemView : KonfigurationItemView
	{
		public JaNeinKonfigurationItemView(KonfigurationItemView Konfiguration) : base(Konfiguration)
		{
		}

		/// <summary>
		/// true, wenn der Wert mit 'J' (oder 'Y', '1') beginnt
		/// </summary>
		public bool Value
		{
			get { return IstJa(this.Wert, 0); }
		}

		/// <summary>
		/// true, wenn das Zeichen an der Stelle 'J' (oder 'Y', '1') ist
		/// </summary>
		internal static bool IstJa(string Wert, int Stelle)
		{
			string s = (Wert == null) ? "" : Wert.TrimStart();
			if (Stelle >= s.Length) return false;
			switch (Char.ToUpper(s[Stelle]))
			{
				case 'J':
				case 'Y':
				case '1':
					return true;
				default:
					return false;
			}
		}
	}
}
