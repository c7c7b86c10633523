/*
 * Wraps a DALItemViewSelectDialog around a KopfzeileListView and exposes that view's list, array
 * list and selection with Kopfzeile types. Each property casts the dialog's DALItemListView and
 * forwards to the matching list view property.
 */
using System.Collections;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Common;


namespace DAL.Auftrag.Forms
{
	public class KopfzeileSelectDialog : DALItemViewSelectDialog
	{
		public KopfzeileSelectDialog() : base(typeof(KopfzeileListView))
		{
		}
		
		public KopfzeileViewList KopfzeileViewList
		{
			get
			{
				// The cast throws InvalidCastException if DALItemListView holds another view type.
				return ((KopfzeileListView)this.DALItemListView).KopfzeileViewList;
			}
			set
			{
				((KopfzeileListView)this.DALItemListView).KopfzeileViewList = value;
			}
		}

		public ArrayList KopfzeileArrayList
		{
			get
			{
				return ((KopfzeileListView)this.DALItemListView).KopfzeileViewArrayList;
			}
			set
			{
				((KopfzeileListView)this.DALItemListView).KopfzeileViewArrayList = value;
			}
		}

		public KopfzeileItemView SelectedKopfzeileView 
		{
			get
			{
				return ((KopfzeileListView)this.DALItemListView).SelectedKopfzeileView;
			}
		}
	}
}
