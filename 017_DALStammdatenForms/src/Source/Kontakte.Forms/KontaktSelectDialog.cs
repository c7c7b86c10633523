/*
 * Wraps a KontaktListView in a selection dialog. Both properties cast the base's DALItemListView
 * to KontaktListView: one passes the address list in, the other reads the selected contact out.
 */
using System.Windows.Forms;

using Teslab.Controls;


using DAL.Common.Forms;

using DAL.Kontakte;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Zusammenfassung für KontaktSelectDialog.
	/// </summary>
	public class KontaktSelectDialog : DALItemViewSelectDialog
	{
		#region Dialog Initialization
		/// <summary>
		/// The base constructor receives the list view type, and the casts below depend on
		/// DALItemListView holding a KontaktListView; otherwise they throw InvalidCastException.
		/// </summary>
		public KontaktSelectDialog() : base (typeof(KontaktListView))
		{}
		#endregion
		public AdressenViewList AdressenViewList
		{
			get
			{
				return ((KontaktListView)DALItemListView).AdressenViewList;
			}
			set
			{
				((KontaktListView)DALItemListView).AdressenViewList = value;
			}
		}
		public KontakteItemView SelectedKontaktView
		{
			get
			{
				return ((KontaktListView)DALItemListView).SelectedKontaktView;
			}
		}
	}
}
