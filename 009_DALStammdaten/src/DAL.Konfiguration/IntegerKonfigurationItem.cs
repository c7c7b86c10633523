using System;
using System.Globalization;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Eine Konfiguration, deren Wert eine ganze Zahl ist (z.B. der Zähler der Belegnummern einer Belegart).
	/// </summary>
	public class IntegerKonfigurationItem
	{
		private readonly KonfigurationItem _Item;

		public IntegerKonfigurationItem(Konfiguration Konfiguration)
		{
			this._Item = (KonfigurationItem)Konfiguration;
		}

		/// <summary>
		/// der Wert als Zahl (0, wenn er keine ist)
		/// </summary>
		public int Value
		{
			get
			{
				int i;
				return int.TryParse(this._Item.Wert.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
			}
			set { this._Item.Wert = value.ToString(CultureInfo.InvariantCulture); }
		}
	}
}
