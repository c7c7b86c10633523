/*
 * Sorts BelegInfo objects by REMatchCode using the culture-sensitive string.CompareTo; an argument
 * that is not a BelegInfo makes the cast throw.
 */
using System;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Zusammenfassung für BelegInfoREMatchCodeComparer.
	/// </summary>
	class BelegInfoREMatchCodeComparer : System.Collections.IComparer  
	{
		public int Compare( object x, object y )  
		{
			BelegInfo belegInfo1 = (BelegInfo)x;
			BelegInfo belegInfo2 = (BelegInfo)y;
			return belegInfo1.REMatchCode.CompareTo(belegInfo2.REMatchCode);
		}
	}
}
