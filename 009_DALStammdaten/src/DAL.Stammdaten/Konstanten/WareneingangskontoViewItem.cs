/*
 * Looks up an account in the slash-separated Wert, taking the 1-based position from the Wert of
 * another constant. A null argument, a text that is not a number or a missing entry returns 0,
 * because all of them throw inside the try.
 */
using System;

using DAL.Common;

namespace DAL.Konstanten
{
	/// <summary>
	/// Validierung für Wareneingangskonto-Row
	/// </summary>
	public class WareneingangskontoView : KonstantenItemView
	{
		public WareneingangskontoView(KonstantenItemView kiv) : base(kiv)
		{
		}

		public int this[KonstantenItemView Wareneingangskontogruppe]
		{
			get
			{
				string[] Wareneingangskontos = this.Wert.Split('/');
				
				int iRueckgabe = 0;
				try {iRueckgabe = int.Parse(Wareneingangskontos[int.Parse(Wareneingangskontogruppe.Wert) - 1]);}
				catch (Exception) {}
				
				return(iRueckgabe);
			}
		}
	}
}
