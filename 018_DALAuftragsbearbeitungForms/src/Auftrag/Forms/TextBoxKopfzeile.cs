/*
 * Right-aligned text box for picking an order header by its Verwaltungsnummer. It keeps a selected
 * header view with a default as fallback, shows the number as text and the header's string as a
 * tooltip. On Enter it resolves the typed number against KopfzeileViewList. A context-menu search
 * (F10) opens a selection dialog, Escape falls back to the default or the list's first entry, and
 * selections are reported through KopfzeileChanged.
 */
using System;
using System.Windows.Forms;
using DAL.Common;
using DAL.Stammdaten;
using System.Drawing.Printing;

using DAL.Common.Forms;
namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Summary description for TextBoxKopfzeile.
	/// </summary>
	public class TextBoxKopfzeile : TextBox
	{
		private MenuItem MenuItemSearch = null;
		private ToolTip KopfzeileToolTip = new ToolTip();
		public bool AllowNewNumber = false;
		
		private KopfzeileItemView _DefaultValue = null;
		private KopfzeileItemView _KopfzeileItemView = null;
		public KopfzeileViewList KopfzeileViewList = null;
		private KopfzeileViewListSortColumns _SearchColumn = KopfzeileViewListSortColumns.Verwaltungsnummer;

		public TextBoxKopfzeile()
		{
			// The menu item is built once and attached to a newly built context menu each time the
			// box gets focus.
			MenuItemSearch = new MenuItem("Suchen", new EventHandler(this.SearchKopfzeile_Click), Shortcut.F10);
			KopfzeileToolTip.AutoPopDelay = 5000;
			KopfzeileToolTip.InitialDelay = 500;
			KopfzeileToolTip.ReshowDelay = 500;
			KopfzeileToolTip.ShowAlways = true;
			KopfzeileItemView = null;
			this.TextAlign = HorizontalAlignment.Right;
		}

		public event EventHandler KopfzeileChanged;

		protected override void OnGotFocus(EventArgs e)
		{
			SortedContextMenu scMenu = new SortedContextMenu(this.Parent);
			scMenu.AddMenuItem(MenuItemSearch);
			this.ContextMenu = scMenu.CreateContextMenu();
			base.OnGotFocus (e);
		}

		/// <summary>
		/// Blocks letters, punctuation (including '-') and separators. Digits, control keys and
		/// symbol characters still get through.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
			if ( char.IsLetter( e.KeyChar ) ||
				char.IsPunctuation( e.KeyChar ) || char.IsSeparator( e.KeyChar ) )
				e.Handled = true;
			else
				e.Handled = false;
		}

		/// <summary>
		/// The getter falls back to the default when nothing is selected. The setter refreshes text
		/// and tooltip, and null gives empty text even though the getter then returns the default.
		/// </summary>
		public KopfzeileItemView KopfzeileItemView
		{
			get
			{
				if (_KopfzeileItemView != null)
					return _KopfzeileItemView;
				else
					return _DefaultValue;
				
			}
			set
			{
				_KopfzeileItemView = value;
				Text = (_KopfzeileItemView == null ? "" : _KopfzeileItemView.Verwaltungsnummer.ToString());
				string txt = (_KopfzeileItemView == null ? "" : _KopfzeileItemView.ToString());
				KopfzeileToolTip.SetToolTip(this, txt);
			}
		}

		public KopfzeileItemView DefaultValue
		{
			get
			{
				return  _DefaultValue;
			}
			set
			{
				// The default is shown only while no explicit header is selected.
				_DefaultValue = value;
				if (_KopfzeileItemView == null)
					KopfzeileItemView = _DefaultValue;
			}
		}

		/// <summary>
		/// Does nothing without a list. It sorts the list by the search column and preselects the
		/// typed number's row, or row 0 when the text is not numeric or not found.
		/// </summary>
		private void SearchKopfzeile_Click(object sender, EventArgs e)
		{
			if (KopfzeileViewList == null)
				return;
			KopfzeileViewList.SortColumn = _SearchColumn;
			KopfzeileSelectDialog d;
			d = new KopfzeileSelectDialog();
			d.KopfzeileViewList = KopfzeileViewList;
			int nr = 0;
			try 
			{
				nr = Convert.ToInt32(this.Text);
			}
			catch (Exception)
			{}
			d.SelectedRow = KopfzeileViewList.IndexOf(nr);
			if (d.SelectedRow < 0)
				d.SelectedRow = 0;
			if (d.ShowDialog() != DialogResult.OK)
				return;


			KopfzeileItemView = d.SelectedKopfzeileView;
			if (KopfzeileChanged != null)
				KopfzeileChanged(this, new KopfzeileChangedEventArgs(d.SelectedKopfzeileView));
		}

		private void FireKopfzeileChanged(KopfzeileChangedEventArgs e)
		{
			if (KopfzeileChanged != null)
				KopfzeileChanged(this, e);
		}

		public KopfzeileViewListSortColumns SearchColumn
		{
			get
			{
				return _SearchColumn;
			}
			set
			{
				_SearchColumn = value;
			}
		}


		/// <summary>
		/// Processes a dialog key.  This method is called during message pre-processing to handle dialog characters,
		/// such as TAB, RETURN, ESCAPE, and arrow keys.  This method is called only if the IsInputKey method indicates
		/// that the control isn't interested in the key.
		/// </summary>
		/// <param name="keyData">One of the Keys values that represents the key to process.</param>
		/// <returns>true if the key was processed; otherwise, false.</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Without a default this reads entry 0 of the list. Escape then falls through to base
			// handling because it is not Return.
			if (keyData == Keys.Escape)
			{
				KopfzeileItemView = (DefaultValue != null ? DefaultValue : KopfzeileViewList[0]);
				FireKopfzeileChanged(new KopfzeileChangedEventArgs(KopfzeileItemView));
			}

			if (keyData != Keys.Return) 
				return base.ProcessDialogKey( keyData );
			else
			{
				// Non-numeric text leaves nr at 0, so Enter on "abc" with a default set selects
				// the default.
				int nr = 0;
				try 
				{
					nr = Convert.ToInt32(this.Text);
				}
				catch (Exception)
				{}
				// Re-entering the current number changes nothing and raises no event.
				if (KopfzeileItemView != null)
					if (nr == KopfzeileItemView.Verwaltungsnummer)
						return base.ProcessDialogKey( keyData );
				if (nr == 0 && DefaultValue != null)
				{
					KopfzeileItemView = DefaultValue;
					FireKopfzeileChanged(new KopfzeileChangedEventArgs(KopfzeileItemView));
					return base.ProcessDialogKey( keyData );
				}
				int index = KopfzeileViewList.IndexOf(nr);
				if (index != -1)
				{
					KopfzeileItemView = KopfzeileViewList[index];
					FireKopfzeileChanged(new KopfzeileChangedEventArgs(KopfzeileItemView));
				}
				else
				{
					// An unknown number is handled in order: text "0" with a subscriber raises
					// EnterPressedEvent, AllowNewNumber keeps the typed text, and otherwise the
					// text reverts to the current number (or "0") and is selected.
					if (this.EnterPressedEvent != null && this.Text == "0")
					{
						this.EnterPressedEvent(this,this.Text);
					}
					else
					{
						if (AllowNewNumber)
							return base.ProcessDialogKey( keyData );
						Text =  (KopfzeileItemView == null ? "0" : KopfzeileItemView.Verwaltungsnummer.ToString());
						SelectAll();
					}
				}
				// Enter is reported as handled here, so base dialog handling does not see it.
				return true; //need to handle key
			}
		}


		/// <summary>
		/// Returns the selected header's number, otherwise the parsed text, otherwise -1. The
		/// setter changes only the text, not the selected header.
		/// </summary>
		public int Verwaltungsnummer
		{
			get
			{
				if (KopfzeileItemView != null)
					return KopfzeileItemView.Verwaltungsnummer;
				try
				{
					return int.Parse(this.Text);
				}
				catch (Exception)
				{
					return -1;}
			}
			set
			{
				this.Text = value.ToString();
			}
		}
		public event EnterPressedEventHandler EnterPressedEvent;

	}

	public class KopfzeileChangedEventArgs : EventArgs
	{
		public readonly  KopfzeileItemView KopfzeileItemView;
		public KopfzeileChangedEventArgs(KopfzeileItemView KopfzeileItemView)
		{
			this.KopfzeileItemView = KopfzeileItemView;
		}
	}
}
