/*
 * Reads one account number out of the constant's Wert, which holds slash-separated entries. The
 * indexer treats its argument as a 1-based position. For example, with Wert "4000/4100", the key
 * "2" gives 4100, while "0", a text that is not a number, or a missing entry gives 0.
 */
using System;

using DAL.Common;

namespace DAL.Konstanten
{
	/// <summary>
	/// Validierung für die Erlöskonto-Row
	/// </summary>
	public class ErlöskontoView : KonstantenItemView
	{
		public ErlöskontoView(KonstantenItemView kiv) : base(kiv)
		{
		}
		
		public int this[string Erlöskontogruppe]
		{
			get
			{
				string[] Erlöskonten = this.Wert.Split('/');
				int iNummer = 0;
				try {iNummer = int.Parse(Erlöskontogruppe);}
				catch (Exception) {}
				
				int iRueckgabe = 0;
				try {iRueckgabe = int.Parse(Erlöskonten[iNummer-1]);}
				catch (Exception) {}
				
				return(iRueckgabe);
			}
		}

	}
}
