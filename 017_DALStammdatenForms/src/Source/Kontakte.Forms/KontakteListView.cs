/*
 * Shows contacts in nine columns, each linking a header, width, sort key and KontakteItemView
 * property. The address list is stored in the base's DALItemViewList, and double-clicks are raised
 * again carrying the selected contact.
 */
using System;
using System.Windows.Forms;

using Teslab.Controls;

using DAL.Common.Forms;

using DAL.Kontakte;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Zusammenfassung für KontaktListView.
	/// </summary>
	public class KontaktListView : DAL.Common.Forms.DALItemListView
	{
		#region private data
		/// <summary>
		/// The table is static and shared by every instance. Only Nummer passes a
		/// HorizontalAlignment (Right); the other columns use the overload without one.
		/// </summary>
		private static DALItemListViewColumn[] KontaktListViewColumns =
			new DALItemListViewColumn[]
			{
				new DALItemListViewColumn("Adressart", 25, AdressenViewListSortColumns.AdressgruppenArtText, typeof(DAL.Kontakte.KontakteItemView), "Adressart"),
				new DALItemListViewColumn("Nummer", 75, AdressenViewListSortColumns.Nummer, HorizontalAlignment.Right, typeof(KontakteItemView), "Nummer"),
				new DALItemListViewColumn("MatchCode", 100, AdressenViewListSortColumns.MatchCode, typeof(KontakteItemView), "MatchCode"),
				new DALItemListViewColumn("Adressgruppe", 100, AdressenViewListSortColumns.AdressgruppenKurzText, typeof(KontakteItemView), "Adressgruppe"),
				new DALItemListViewColumn("Zuname", 100, AdressenViewListSortColumns.Zuname, typeof(KontakteItemView), "Zuname"),
				new DALItemListViewColumn("Vorname", 100, AdressenViewListSortColumns.Vorname, typeof(KontakteItemView), "Vorname"),
				new DALItemListViewColumn("Adresse", 150, AdressenViewListSortColumns.Adresse, typeof(KontakteItemView), "Adresse"),
				new DALItemListViewColumn("Telefon", 150, AdressenViewListSortColumns.Telefon, typeof(KontakteItemView), "Telefon"),
				new DALItemListViewColumn("EMail", 150, AdressenViewListSortColumns.eMail, typeof(DAL.Kontakte.KontakteItemView), "eMail")
			};
		#endregion
		#region constructor
		public KontaktListView() :
			base(KontaktListViewColumns)
		{}
		#endregion
		#region attributes
		public AdressenViewList AdressenViewList
		{
			get
			{
				// A direct cast, so a list of another type in DALItemViewList throws instead of
				// returning null.
				return (AdressenViewList)DALItemViewList;
			}
			set
			{
				DALItemViewList = value;
			}
		}
		#endregion
		public KontakteItemView SelectedKontaktView
		{
			get
			{
				// The as-cast yields null both when nothing is selected and when the selection is
				// not a KontakteItemView.
				return SelectedDALItemView as KontakteItemView;
			}
		}
		public override void FireDALItemDblClick(EventArgs e)
		{
			// The incoming e is dropped and replaced by KontaktChangedEventArgs, so handlers
			// receive the selected contact, which may be null.
			base.FireDALItemDblClick(new KontaktChangedEventArgs(SelectedKontaktView));
		}
	}
}
