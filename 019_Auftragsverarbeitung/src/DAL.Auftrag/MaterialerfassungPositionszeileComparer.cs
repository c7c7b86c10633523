/*
 * Orders position lines by article number, then by position number; non-article lines and objects
 * of other types get an empty article number, so they come first.
 */
using System;
using System.Collections;

namespace DAL.Auftrag
{
	/// <summary>
	/// Sortiert Positionszeilen (PositionszeileItem oder PositionszeileItemView) nach der Artikelnummer,
	/// bei gleicher Artikelnummer nach der Positionsnummer.
	/// </summary>
	public class MaterialerfassungPositionszeileComparer : IComparer
	{
		#region Member IComparer
		public int Compare(object x, object y)
		{
			// An ordinal compare goes by character codes, so "A10" sorts before "A9".
			int c = string.Compare(Artikelnummer(x), Artikelnummer(y), StringComparison.Ordinal);
			if (c != 0) return c;
			return Positionsnummer(x).CompareTo(Positionsnummer(y));
		}
		#endregion

		private static string Artikelnummer(object o)
		{
			PositionszeileItem pzi = o as PositionszeileItem;
			if (pzi != null)
				return pzi.Typ == PositionszeilenTyp.Artikelposition && pzi.Artikel != null ? pzi.Artikel.ArtikelnummerDB : "";
			PositionszeileItemView pziv = o as PositionszeileItemView;
			return pziv != null ? pziv.ArtikelnummerDB : "";
		}

		private static int Positionsnummer(object o)
		{
			PositionszeileItem pzi = o as PositionszeileItem;
			if (pzi != null)
				return pzi.Positionsnummer;
			PositionszeileItemView pziv = o as PositionszeileItemView;
			int n;
			// The view keeps the number as text; parsing it makes "9" sort before "10", and a
			// missing or unreadable number counts as 0.
			if (pziv != null && pziv.Positionsnummer != null && int.TryParse(pziv.Positionsnummer, out n))
				return n;
			return 0;
		}
	}
}
