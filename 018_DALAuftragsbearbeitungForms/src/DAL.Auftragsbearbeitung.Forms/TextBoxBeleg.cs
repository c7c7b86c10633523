/*
 * Shows a right-aligned Beleg number and lets the user pick a Beleg from a selection dialog. On
 * each focus gain a context menu with the F10 Suchen entry is rebuilt. That entry sorts and clears
 * the assigned BelegViewList, opens the dialog, and on OK stores the chosen view. The BelegView
 * setter refreshes Text.
 */
using System;
using System.Windows.Forms;
using DAL.Konstanten;
using DAL.Konfiguration;
using DAL.Auftrag;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Stammdaten;
using DAL.Stammdaten.Forms;
using DAL.Firmendaten;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Zusammenfassung für TextBoxBeleg.
	/// </summary>
	public class TextBoxBeleg : System.Windows.Forms.TextBox
	{
		public MenuItem MenuItemSearch=null;
		BelegItemView _BelegView=null;
		/// <summary>
		/// Picks both the field shown in Text and the column the dialog sorts and searches by.
		/// </summary>
		BelegViewListSortColumns _SearchColumn=BelegViewListSortColumns.BelegNr;

		public TextBoxBeleg()
		{
			MenuItemSearch=new MenuItem("Suchen",new EventHandler(SearchBeleg_Click),Shortcut.F10);
			BelegView=null;
			SearchColumn=BelegViewListSortColumns.BelegNr;
			TextAlign=System.Windows.Forms.HorizontalAlignment.Right;
		}

		public BelegViewList BelegViewList=null;

		public BelegViewListSortColumns SearchColumn
		{
			get
			{
				return _SearchColumn;
			}
			set
			{
				_SearchColumn=value;
			}
		}

		public event System.EventHandler BelegChanged;

		/// <summary>
		/// The menu is rebuilt from the parent on every focus gain, so MenuItemSearch is added
		/// again each time.
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			SortedContextMenu ctxMenu=new SortedContextMenu(this.Parent);
	        ctxMenu.AddMenuItem(MenuItemSearch) ;
	        this.ContextMenu=ctxMenu.CreateContextMenu() ;
			base.OnGotFocus (e);
		}

		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
			// Swallowing letters, punctuation and separators lets digits and control keys such as
			// Backspace through.
			if(Char.IsLetter(e.KeyChar) ||
				Char.IsPunctuation(e.KeyChar) ||
				Char.IsSeparator(e.KeyChar) )
				e.Handled=true;
			else
				e.Handled=false;
		}

		string GetTextValue()
		{
			if(BelegView==null)
				return "";
			switch(_SearchColumn)
			{
				case BelegViewListSortColumns.Verwaltungsnummer:
					return BelegView.Verwaltungsnummer.ToString();
				case BelegViewListSortColumns.BelegNr:
					return BelegView.Belegnummer.ToString();
			}
			// Any other SearchColumn value yields an empty text.
			return "";
		}
		public BelegItemView BelegView
		{
			get
			{
				return _BelegView;
			}
			set
			{
				_BelegView=value;
				this.Text=GetTextValue();
			}
		}
		void SearchBeleg_Click(object sender, System.EventArgs e)
		{
			if(this.BelegViewList==null)
				return;
			BelegViewList.SortColumn=_SearchColumn;
			BelegViewList.Clear();
			BelegSelectDialog BelegSelectDialog1=new BelegSelectDialog();
			BelegSelectDialog1.BelegViewList=BelegViewList;
			// The text is parsed as an integer and looked up in SearchColumn to preselect a dialog
			// row; an empty box skips this.
			if(this.Text.Length>0)
				BelegSelectDialog1.SelectedRow=BelegViewList.IndexOf(_SearchColumn,int.Parse(this.Text),false);
			if(BelegSelectDialog1.ShowDialog()!=DialogResult.OK)
				return;
			// A null selection clears the view and the text, but BelegChanged is then not raised.
			BelegView=BelegSelectDialog1.SelectedBelegView;
			if(BelegChanged!=null && BelegSelectDialog1.SelectedBelegView!=null) BelegChanged(this,null);
		}
		void FireBelegChanged()
		{
			if(BelegChanged!=null) BelegChanged(this,null);
		}
	}
}
