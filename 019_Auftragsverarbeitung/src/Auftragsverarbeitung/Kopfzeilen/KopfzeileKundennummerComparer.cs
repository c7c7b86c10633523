/*
 * Sorts header rows in ascending order of their customer's number, for non-generic IComparer
 * sorts.
 */
using System;
using System.Collections;

namespace DAL.Auftrag
{
    public class KopfzeileKundennummerComparer : IComparer
    {
        #region Member IComparer
        public int Compare(object x, object y)
        {
            // An element that is not an AuftragKopfzeile makes the cast throw
            // InvalidCastException.
            KopfzeileItem ox = (AuftragKopfzeile)x;
            KopfzeileItem oy = (AuftragKopfzeile)y;

            int ix = ox.Kunde.Nummer;
            int iy = oy.Kunde.Nummer;

            return ix.CompareTo(iy);
        }
        #endregion
    }
}
