/*
 * Decodes payment terms that are stored as ten digits in Wert, in pairs of Tage1, Prozent1, Tage2,
 * Prozent2 and Tage3, and turns them into text. A Wert that does not start with a digit, or fails
 * to parse, leaves all fields at 0 and is shown as it stands.
 */
using System;

using DAL.Common;

namespace DAL.Konstanten
{
	/// <summary>
	/// Validierung der Wert-Row.
	/// </summary>
	public class ZahlungsbedingungenItemView : KonstantenItemView
	{
		public readonly int Tage1;
		public readonly int Tage2;
		public readonly int Tage3;
		public readonly int Prozent1;
		public readonly int Prozent2;

		/// <summary>
		/// This flag is true only if all five pairs parsed; ToStringSprache checks it.
		/// </summary>
		private bool bCodierteZahlungsbedingung = false;

		public ZahlungsbedingungenItemView(KonstantenItemView kiv) : base(kiv)
		{
			this.Tage1 = 0;
			this.Tage2 = 0;
			this.Tage3 = 0;
			this.Prozent1 = 0;
			this.Prozent2 = 0;
			this.bCodierteZahlungsbedingung = false;

			// For example, "1403300060" gives Tage1 14, Prozent1 3, Tage2 30, Prozent2 0 and Tage3
			// 60. A value shorter than ten characters makes Substring throw, and the catch then
			// resets the fields.
			if (kiv.Wert.Length > 0 && Char.IsDigit(kiv.Wert[0]))
			{
				try
				{
					this.Tage1 = Convert.ToInt32(kiv.Wert.Substring(0, 2));
					this.Prozent1 = Convert.ToInt32(kiv.Wert.Substring(2, 2));
					this.Tage2 = Convert.ToInt32(kiv.Wert.Substring(4, 2));
					this.Prozent2 = Convert.ToInt32(kiv.Wert.Substring(6, 2));
					this.Tage3 = Convert.ToInt32(kiv.Wert.Substring(8, 2));
					this.bCodierteZahlungsbedingung = true;
				}
				catch
				{
					this.Tage1 = 0;
					this.Tage2 = 0;
					this.Tage3 = 0;
					this.Prozent1 = 0;
					this.Prozent2 = 0;
				}
			}
		}
		
		/// <summary>
		/// Each period with a day count of 0 is skipped. The example above gives "14 Tage 3%, 30
		/// Tage 0%, 60 Tage netto" when called with "Tage" and "netto".
		/// </summary>
		public string ToStringSprache(string cTage, string cNetto)
		{
			if (!bCodierteZahlungsbedingung) return (Wert);
			else
			{
				string cRueckgabe = "";
				if (Tage1 > 0) cRueckgabe += Tage1.ToString() + " " + cTage.Trim() + " " + Prozent1.ToString() + "%,";
				if (Tage2 > 0) cRueckgabe += " " + Tage2.ToString() + " " + cTage.Trim() + " " + Prozent2.ToString() + "%,";
				if (Tage3 > 0) cRueckgabe += " " + Tage3.ToString() + " " + cTage.Trim() + " " + cNetto.Trim();
				return (cRueckgabe);
			}
		}
		
		/// <summary>
		/// Uses German words by default; callers with other words call ToStringSprache directly.
		/// </summary>
		public override string ToString()
		{
			return(ToStringSprache("Tage", "netto"));
		}
	}
}
