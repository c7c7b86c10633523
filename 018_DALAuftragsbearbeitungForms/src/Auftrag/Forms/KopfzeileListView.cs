/*
 * Supplies the columns and Kopfzeile-typed accessors for a list view built on DALItemListView. A
 * static constructor fills one shared array of 13 column definitions, and every instance passes
 * that array to the base constructor. The properties cast the base list, array list and selection
 * to Kopfzeile types. A double click is re-raised with the selected row wrapped in a
 * KopfzeileChangedEventArgs.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Common;

namespace DAL.Auftrag.Forms
{
	public class KopfzeileListView : DALItemListView
	{
		/// <summary>
		/// Each entry gives header text, width, sort column, an optional Right alignment for the
		/// numeric columns, the item view type and a trailing string. That string often differs
		/// from the header: for example, "Art" pairs with "Auftragsart". Changing a header
		/// therefore leaves the string unchanged.
		/// </summary>
		static KopfzeileListView()
		{
			// The size must be one more than the highest index used below (12).
			KopfzeileListViewColumns = new DALItemListViewColumn[13];
			KopfzeileListViewColumns[0] = new DALItemListViewColumn("Verwaltungsnummer", 75,   KopfzeileViewListSortColumns.Verwaltungsnummer, HorizontalAlignment.Right, typeof(KopfzeileItemView), "Verwaltungsnummer");
			KopfzeileListViewColumns[1] = new DALItemListViewColumn("Kundennummer", 75,       KopfzeileViewListSortColumns.Kundennummer, HorizontalAlignment.Right, typeof(KopfzeileItemView), "Kundennummer");
			KopfzeileListViewColumns[2] = new DALItemListViewColumn("Zuname", 100,   KopfzeileViewListSortColumns.Zuname, typeof(KopfzeileItemView), "Zuname");
			KopfzeileListViewColumns[3] = new DALItemListViewColumn("Vorname", 100,   KopfzeileViewListSortColumns.Vorname, typeof(KopfzeileItemView), "Vorname");
			KopfzeileListViewColumns[4] = new DALItemListViewColumn("Art", 100,   KopfzeileViewListSortColumns.Art, typeof(KopfzeileItemView), "Auftragsart");
			KopfzeileListViewColumns[5] = new DALItemListViewColumn("Auf-Datum", 75,    KopfzeileViewListSortColumns.AufDatum, typeof(KopfzeileItemView), "Auftragsdatum");
			KopfzeileListViewColumns[6] = new DALItemListViewColumn("Auftragswert", 75,   KopfzeileViewListSortColumns.Warenwert, HorizontalAlignment.Right, typeof(KopfzeileItemView), "NettoAuftragswert");
			KopfzeileListViewColumns[7] = new DALItemListViewColumn("AB-Nr.", 75, KopfzeileViewListSortColumns.ABNr, HorizontalAlignment.Right, typeof(KopfzeileItemView), "Auftragsbestätigungsnummer");
			KopfzeileListViewColumns[8] = new DALItemListViewColumn("LSNr.", 75,  KopfzeileViewListSortColumns.LSNr, HorizontalAlignment.Right, typeof(KopfzeileItemView), "Lieferscheinnummer");
			KopfzeileListViewColumns[9] = new DALItemListViewColumn("Lief-Datum", 75,  KopfzeileViewListSortColumns.LieferDatum, typeof(KopfzeileItemView), "Lieferdatum");
			KopfzeileListViewColumns[10] = new DALItemListViewColumn("ReNr.", 75,  KopfzeileViewListSortColumns.ReNr, HorizontalAlignment.Right, typeof(KopfzeileItemView), "Rechnungsnummer");
			KopfzeileListViewColumns[11] = new DALItemListViewColumn("Status", 150,    KopfzeileViewListSortColumns.Status, typeof(KopfzeileItemView), "Status");
			KopfzeileListViewColumns[12] = new DALItemListViewColumn("Bezeichnung", 300,   KopfzeileViewListSortColumns.Bezeichnung, typeof(KopfzeileItemView), "Bezeichnung");
		}

		/// <summary>
		/// Each instance hands the base class a reference to the same static array.
		/// </summary>
		public KopfzeileListView() : base(KopfzeileListViewColumns)
		{
			
		}

		public KopfzeileViewList KopfzeileViewList
		{
			get
			{
				// An explicit cast: a list of another type in the base property makes this throw
				// InvalidCastException, while null comes back as null.
				return (KopfzeileViewList)base.DALItemViewList;
			}
			set
			{
				base.DALItemViewList = value;
			}
		}

		public ArrayList KopfzeileViewArrayList
		{
			get
			{
				return base.DALItemViewArrayList;
			}
			set
			{
				base.DALItemViewArrayList = value;
			}
		}
		
		public KopfzeileItemView SelectedKopfzeileView
		{
			get
			{
				// Using "as" gives null when the base selection is null or is not a
				// KopfzeileItemView.
				return base.SelectedDALItemView as KopfzeileItemView;
			}
		}

		private static DALItemListViewColumn[] KopfzeileListViewColumns;

		/// <summary>
		/// Gets called when the DALItem is double clicked.
		/// </summary>
		public override void FireDALItemDblClick(EventArgs e)
		{
			// The incoming e is ignored, and the new args may carry a null selection.
			base.FireDALItemDblClick(new KopfzeileChangedEventArgs(this.SelectedKopfzeileView));	
		}
	}
}
