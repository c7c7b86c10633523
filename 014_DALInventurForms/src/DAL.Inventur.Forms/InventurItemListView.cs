/*
 * Builds the list view for inventory items. A static constructor creates one seven-column layout
 * that every instance shares, and each instance hands that layout to DALItemListView. Two
 * properties give the base view list and the base selection back as inventory types.
 */
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;

namespace DAL.Inventur.Forms
{
  public class InventurItemListView : DALItemListView
  {
    private static DALItemListViewColumn[] InventurItemListViewColumns;
    public InventurItemListView() : base(InventurItemListViewColumns)
    {
    }

    /// <summary>
    /// This runs before the first instance constructor, so the array is already filled when
    /// base(InventurItemListViewColumns) receives it. Each entry gives a header, a width in pixels,
    /// a sort column, an optional alignment, the row type and a name string. The Lager,
    /// Warengruppe, Artikel and Inventurmenge columns are right-aligned.
    /// </summary>
    static InventurItemListView()
    {
      #region InventurItemListViewColumns
      InventurItemListViewColumns = new DALItemListViewColumn[7];
      InventurItemListViewColumns[0] = new DALItemListViewColumn("Lager", 50, InventurViewListSortColumns.Lagernummer, HorizontalAlignment.Right, typeof(InventurItemView), "Lager");
      InventurItemListViewColumns[1] = new DALItemListViewColumn("Warengruppe", 85, InventurViewListSortColumns.Warengruppe, HorizontalAlignment.Right, typeof(InventurItemView), "Warengruppe");
      InventurItemListViewColumns[2] = new DALItemListViewColumn("Lagerplatz", 70, InventurViewListSortColumns.Lagerplatz, typeof(InventurItemView), "Lagerplatz");
      InventurItemListViewColumns[3] = new DALItemListViewColumn("Produktions ID", 90, InventurViewListSortColumns.ProduktionsID, typeof(InventurItemView), "ProduktionsID");
      InventurItemListViewColumns[4] = new DALItemListViewColumn("Artikel", 75, InventurViewListSortColumns.Artikelnummer, HorizontalAlignment.Right, typeof(InventurItemView), "Artikelnummer");
      InventurItemListViewColumns[5] = new DALItemListViewColumn("Bezeichnung", 400, InventurViewListSortColumns.Bezeichnung, typeof(InventurItemView), "Bezeichnung");
      InventurItemListViewColumns[6] = new DALItemListViewColumn("Inventurmenge", 100, InventurViewListSortColumns.Inventurbestand, HorizontalAlignment.Right, typeof(InventurItemView), "Inventurbestand");
      #endregion InventurItemListViewColumns
    }
    public InventurViewList InventurViewList
    {
      // The cast is explicit, so it throws InvalidCastException if the base holds a list of
      // another type.
      get { return (InventurViewList)base.DALItemViewList; }
      set { base.DALItemViewList = value; }
    }

    public InventurItemView SelectedInventurItem
    {
      get
      {
        // The as operator gives null when nothing is selected or when the selection is not an
        // InventurItemView.
        return SelectedDALItemView as InventurItemView;
      }
    }

  }
}
