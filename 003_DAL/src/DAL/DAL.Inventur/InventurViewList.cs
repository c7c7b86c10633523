using System;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Inventur
{
    public class InventurViewList : DAL.Common.DALItemViewList
    {
        #region Constructors

        public InventurViewList(DBAL.InventurViewDataAdapter da)
            : base(new DALItemViewReader(da), typeof(InventurItemView))
        {
        }
        #endregion

    }

    #region Enum: InventurViewListSortColumns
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
        Inventurmenge
    }
    #endregion

}
