/*
 * Sorts BelegInfo objects by ascending BelegNr for non-generic sorting; an argument that is not a
 * BelegInfo makes the cast throw.
 */
using System;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Zusammenfassung für BelegInfoBelegNrComparer.
	/// </summary>
	class BelegInfoBelegNrComparer : System.Collections.IComparer  
	{
		public int Compare( object x, object y )  
		{
			BelegInfo belegInfo1 = (BelegInfo)x;
			BelegInfo belegInfo2 = (BelegInfo)y;
			return belegInfo1.BelegNr.CompareTo(belegInfo2.BelegNr);
		}
	}
}
