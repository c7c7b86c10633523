/*
 * Shows Beleg records in a list view with four fixed columns, plus a selection dialog that hosts
 * that view. The dialog passes the BelegListView type to its base, which creates the view. The
 * dialog's properties then cast back to that view to read and set the list and the selection.
 */
namespace DAL.Auftrag.Forms {
	using System.Windows.Forms;
	using DAL.Konstanten;

	public class BelegListView : DAL.Common.Forms.DALItemListView {
		/// <summary>
		/// Static, so the column definitions are built once and shared by every instance.
		/// </summary>
		static DAL.Common.Forms.DALItemListViewColumn[] BelegListViewColumns;

		static BelegListView () {
			BelegListViewColumns = new DAL.Common.Forms.DALItemListViewColumn[4];
			BelegListViewColumns[0] = new DAL.Common.Forms.DALItemListViewColumn("Verwaltungsnummer", 130, BelegViewListSortColumns.Verwaltungsnummer, HorizontalAlignment.Right, typeof(BelegItemView), "Verwaltungsnummer");
			BelegListViewColumns[1] = new DAL.Common.Forms.DALItemListViewColumn("Belegnummer", 100, BelegViewListSortColumns.Belegnummer, HorizontalAlignment.Right, typeof(BelegItemView), "Belegnummer"); 
			BelegListViewColumns[2] = new DAL.Common.Forms.DALItemListViewColumn("Belegdatum", 80, BelegViewListSortColumns.Belegdatum, HorizontalAlignment.Center, typeof(BelegItemView), "Belegdatum");
			BelegListViewColumns[3] = new DAL.Common.Forms.DALItemListViewColumn("Anschrift", 400, BelegViewListSortColumns.Verwaltungsnummer, typeof(BelegItemView), "Anschrift");
		}
		
		/// <summary>
		/// Every instance gets the same shared column array.
		/// </summary>
		public BelegListView() : base(BelegListViewColumns) {
		}

		public DAL.Auftrag.BelegViewList BelegViewList {
			get {
				// A hard cast, so the getter throws if the base holds a list of another type.
				return (DAL.Auftrag.BelegViewList) this.DALItemViewList;
			}
			set {
				this.DALItemViewList = value;
			}
		}
		public DAL.Auftrag.BelegItemView SelectedBelegView {
			get {
				// Uses as, so this yields null when the selection is not a BelegItemView.
				return this.SelectedDALItemView as DAL.Auftrag.BelegItemView;
			}
		}

	}

	public class BelegSelectDialog : DAL.Common.Forms.DALItemViewSelectDialog {
		public BelegSelectDialog() : base(typeof(BelegListView)) {
		}

		public DAL.Auftrag.BelegViewList BelegViewList {
			get {
				// The cast relies on the base having built a BelegListView from the type given to
				// the constructor.
				return ((BelegListView) this.DALItemListView).BelegViewList;
			}
			set {
				((BelegListView) this.DALItemListView).BelegViewList = value;
			}
		}
		public DAL.Auftrag.BelegItemView SelectedBelegView {
			get {
				return ((BelegListView) this.DALItemListView).SelectedBelegView;
			}
		}
			 
	}
}
