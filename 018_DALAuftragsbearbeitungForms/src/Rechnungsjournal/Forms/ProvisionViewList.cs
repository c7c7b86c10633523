/*
 * Shows provision items in a list view with seven columns, each bound to a ProvisionItemView
 * property and given a header, width and sort key. The column array is filled once in the static
 * constructor and handed to the base constructor, so every instance gets the same array. The typed
 * properties forward to the base list and selection.
 */
using System.Collections;
using System.Windows.Forms;
using DAL.Common;
using DAL.Rechnungsjournal;
namespace DAL.Rechnungsjournal.Forms
{
	public class ProvisionenItemListView : DAL.Common.Forms.DALItemListView
	{
		/// <summary>
		/// The length of 7 must match the slots filled below, because an unfilled slot stays null
		/// when the array is handed to the base.
		/// </summary>
		private static DAL.Common.Forms.DALItemListViewColumn[]
			ProvisionenItemListViewColumns =
			new DAL.Common.Forms.DALItemListViewColumn[7];
		/// <summary>
		/// The runtime runs this before the first instance constructor, so the array is filled
		/// before base(ProvisionenItemListViewColumns) receives it.
		/// </summary>
		static ProvisionenItemListView()
		{

			ProvisionenItemListViewColumns[0] =
				new DAL.Common.Forms.DALItemListViewColumn(
				"Vertreter",
				70,
				ProvisionViewListSortColumns.Vertreter, HorizontalAlignment.Right,
				typeof(ProvisionItemView), "Vertreter");

			ProvisionenItemListViewColumns[1] =
				new DAL.Common.Forms.DALItemListViewColumn(
				"Kunde",
				75,
				ProvisionViewListSortColumns.Kunde, HorizontalAlignment.Right,
				typeof(ProvisionItemView), "Kunde");

			ProvisionenItemListViewColumns[2] =
				new DAL.Common.Forms.DALItemListViewColumn(
				"Rechnungsnummer",
				100,
				ProvisionViewListSortColumns.Rechnungsnummer, HorizontalAlignment.Right,
				typeof(ProvisionItemView), "Rechnungsnummer");

			ProvisionenItemListViewColumns[3] =
				new DAL.Common.Forms.DALItemListViewColumn(
				"Rechnungsdatum",
				100,
				ProvisionViewListSortColumns.Rechnungsdatum, HorizontalAlignment.Right,
				typeof(ProvisionItemView), "Rechnungsdatum");

			ProvisionenItemListViewColumns[4] =
				new DAL.Common.Forms.DALItemListViewColumn(
				"Provision",
				100,
				ProvisionViewListSortColumns.Provision, HorizontalAlignment.Right,
				typeof(ProvisionItemView), "Provision");

			ProvisionenItemListViewColumns[5] =
				new DAL.Common.Forms.DALItemListViewColumn(
				"Positionswert",
				100,
				ProvisionViewListSortColumns.Positionswert, HorizontalAlignment.Right,
				typeof(ProvisionItemView), "Positionswert");

			// Unlike the other six columns, this one passes no HorizontalAlignment, so it uses a
			// different constructor overload.
			ProvisionenItemListViewColumns[6] =
				new DAL.Common.Forms.DALItemListViewColumn(
				"Währung",
				75,
				ProvisionViewListSortColumns.Währung, 
				typeof(ProvisionItemView), "Währung");
		}

		/// <summary>
		/// Create a new ProvisionenItemListView instance.
		/// </summary>
		public ProvisionenItemListView()
			: base(ProvisionenItemListViewColumns)
		{
		}
		
 
		/// <summary>
		/// Get/sets the provision view item list.
		/// </summary>
		public ProvisionViewList ProvisionViewList
		{
			// The direct cast throws if the base holds a list of another type, while null passes
			// through as null.
			get { return (ProvisionViewList) base.DALItemViewList; }
			set { base.DALItemViewList = value; }
		}

		/// <summary>
		/// Get/sets the array list of provision view items.
		/// </summary>
		public System.Collections.ArrayList ProvisionenItemViewArrayList
		{
			get { return base.DALItemViewArrayList; }
			set { base.DALItemViewArrayList = value; }
		}
		
		/// <summary>
		/// Gets the active ProvisionenItemView in the ProvisionenItemListView.
		/// </summary>
		public ProvisionItemView SelectedProvisionenItem
		{
			// The as-cast yields null when nothing is selected or the selection is not a
			// ProvisionItemView.
			get { return this.SelectedDALItemView as ProvisionItemView; }
		}
	}
}
