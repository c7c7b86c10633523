/*
 * Connects the inventory view adapter to the generic item-view list, which builds InventurItemView
 * objects. It also defines the sort keys that InventurViewDataAdapter registers as column lists.
 */
using System;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Inventur
{
    public class InventurViewList : DAL.Common.DALItemViewList
    {
        #region Constructors

        /// <summary>
        /// Wraps the adapter in a DALItemViewReader and passes InventurItemView as the item type.
        /// The adapter's filters are fixed when it is constructed, so the list cannot change them.
        /// </summary>
        public InventurViewList(DBAL.InventurViewDataAdapter da)
            : base(new DALItemViewReader(da), typeof(InventurItemView))
        {
        }
        #endregion

    }

    #region Enum: InventurViewListSortColumns
    /// <summary>
    /// Members without explicit values are numbered 0 to 12 in order, so inserting one shifts every
    /// later value. For example, Lagernummer equals Lager (4) and finds the same SortColumns entry.
    /// </summary>
    public enum InventurViewListSortColumns : int
    {
        WGR_Artikelnummer,
        WGR_MatchCode,
        LP_Artikelnummer,
        LP_MatchCode,
        Lager,
        Warengruppe,
        Lagerplatz,
        ProduktionsID,
        Artikel,
        Bezeichnung,
        Inventurmenge,
        LagerplatzBezeichnung,
        LagerplatzBezeichnungdesc,

        // dieselben Sortierungen unter den Namen, mit denen die Aufrufer sie nennen
        Lagernummer = Lager,
        Artikelnummer = Artikel,
        Inventurbestand = Inventurmenge,
        WarengruppeArtikelnummer = WGR_Artikelnummer,
        WarengruppeMatchcode = WGR_MatchCode,
        LagerplatzArtikelnummer = LP_Artikelnummer,
        LagerplatzMatchcode = LP_MatchCode
    }
    #endregion

}
