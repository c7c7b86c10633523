/*
 * Reads one tax rate from the constant's slash-separated Wert and divides it by 100. With Wert
 * "1900/700", the key "2" gives 7.0. An entry with a decimal point, a bad key or a missing
 * position gives 0.0.
 */
using System;

using DAL.Common;

namespace DAL.Konstanten
{
	/// <summary>
	/// Validierung für Umsatzsteuerschlüssel-Row
	/// </summary>
	public class UmsatzsteuerschlüsselView : KonstantenItemView
	{
		public UmsatzsteuerschlüsselView(KonstantenItemView kiv) : base(kiv)
		{
		}
		
		public double this[string Umsatzsteuergruppe]
		{
			get
			{
				string[] Umsatzsteuersaetze = this.Wert.Split('/');
				int iNummer = 0;
				try {iNummer = int.Parse(Umsatzsteuergruppe);}
				catch (Exception) {}
				
				int iRueckgabe = 0;
				// The entry is parsed as an int, so fractional rates must be stored scaled by 100.
				try {iRueckgabe = int.Parse(Umsatzsteuersaetze[iNummer-1]);}
				catch (Exception) {}
				
				return(((double)iRueckgabe) / 100);
			}
		}
	}
}
