/*
 * Sorts header rows by the address an invoice is sent to, so rows billed to the same address end
 * up next to each other.
 */
using System;
using System.Collections;

namespace DAL.Auftrag
{
    public class KopfzeileRechnungsempfaengernIDComparer : IComparer
    {
        #region Member IComparer
        public int Compare(object x, object y)
        {
            KopfzeileItem ox = (AuftragKopfzeile)x;
            KopfzeileItem oy = (AuftragKopfzeile)y;

            // Kostenträgerrechnung Rechnungsanschrift abweichend vom Rechnungsempfänger
            Guid ix;
            // The fallback order is: a separate billing address set on the header, then the
            // invoice recipient's address, then the customer ID. A customer ID is used only when
            // neither address is set.
            if (ox.RechnungsanschriftID != Guid.Empty)
                ix = ox.RechnungsanschriftID;
            else if (ox.Rechnungsempfänger.AnschriftID != Guid.Empty)
                ix = ox.Rechnungsempfänger.AnschriftID;
            else
                ix = ox.Kunde.ID;

            Guid iy;
            if (oy.RechnungsanschriftID != Guid.Empty)
                iy = oy.RechnungsanschriftID;
            else if (oy.Rechnungsempfänger.AnschriftID != Guid.Empty)
                iy = oy.Rechnungsempfänger.AnschriftID;
            else
                iy = oy.Kunde.ID;


            // Guid comparison gives a consistent order that groups equal keys together, not a
            // meaningful ranking.
            return ix.CompareTo(iy);
        }
        #endregion
    }
}
