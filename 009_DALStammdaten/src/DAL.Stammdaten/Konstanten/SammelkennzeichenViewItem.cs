/*
 * Reads one entry out of the constant's slash-separated Wert. The key string is used as a 1-based
 * position, and the entry at that place is parsed as an int. A key of "0", a text that is not a
 * number, or a missing entry returns 0.
 */
using System;

using DAL.Common;

namespace DAL.Konstanten
{
	/// <summary>
	/// Validierung für Sammelkennzeichen-Row
	/// </summary>
	public class SammelkennzeichenView : KonstantenItemView
	{
		public SammelkennzeichenView(KonstantenItemView kiv) : base(kiv)
		{
		}

		public int this[string Erlöskontogruppe]
		{
			get
			{
				string[] Artikelgruppen = this.Wert.Split('/');
				int iNummer = 0;
				try {iNummer = int.Parse(Erlöskontogruppe);}
				catch (Exception) {}

				int iRueckgabe = 0;
				try {iRueckgabe = int.Parse(Artikelgruppen[iNummer-1]);}
				catch (Exception) {}

				return(iRueckgabe);
			}
		}
	}
}
