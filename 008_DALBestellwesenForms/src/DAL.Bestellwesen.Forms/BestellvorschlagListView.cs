/*
 * Shows order-proposal items in a list view with six columns, each pairing a header and width with
 * a member of BestellvorschlagItemView. The columns are built once in the static constructor and
 * passed to the base class, and the properties cast the base list and selection to typed results.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;

namespace DAL.Bestellwesen.Forms
{
	/// <summary>
	/// List view showing the entries of a BestellvorschlagViewList.
	/// </summary>
	public class BestellvorschlagListView : SelectedDALItemListView
	{
		private static DALItemListViewColumn[] BestellvorschlagListViewColumns;
		static BestellvorschlagListView()
		{
			// The static constructor runs before any instance constructor, so this shared array is
			// ready when the base constructor receives it.
			BestellvorschlagListViewColumns = new  DALItemListViewColumn[]
			{
				new DALItemListViewColumn("Lfd.Nr.", 60, null, HorizontalAlignment.Right, typeof(BestellvorschlagItemView), "Nummer"),
				new DALItemListViewColumn("Artikelnummer", 100, null, HorizontalAlignment.Right, typeof(BestellvorschlagItemView), "Artikelnummer"),
				new DALItemListViewColumn("Lieferant", 200, null, HorizontalAlignment.Left, typeof(BestellvorschlagItemView), "Lieferant"),
				new DALItemListViewColumn("Bezeichnung", 200, null, HorizontalAlignment.Left, typeof(BestellvorschlagItemView), "Bezeichnung"),
				new DALItemListViewColumn("Menge", 100, null, HorizontalAlignment.Right, typeof(BestellvorschlagItemView), "VorschlagsmengeMitEinheit"),
				new DALItemListViewColumn("Einkaufspreis", 100, null, HorizontalAlignment.Right, typeof(BestellvorschlagItemView), "EinkaufspreisMitWährung")
			};
		}

		// Constructor
		public BestellvorschlagListView()
			:
		base(BestellvorschlagListViewColumns)
		{
		}

		public BestellvorschlagViewList BestellvorschlagViewList
		{
			get
			{
				// A direct cast: a null list passes through, but a list of another type throws
				// InvalidCastException.
				return (BestellvorschlagViewList)DALItemViewList;
			}
			set
			{
				DALItemViewList = value;
			}
		}

		public BestellvorschlagItemView SelectedBestellvorschlagItemView
		{
			get
			{
				// Using as yields null both when nothing is selected and when the selection is
				// another item type.
				return SelectedDALItemView as BestellvorschlagItemView;
			}
		}
	}
}
