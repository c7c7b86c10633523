/*
 * A numeric text box for choosing an invoice-journal entry, either by typing its invoice number
 * and pressing Enter or by opening a search dialog (F10) over the assigned KopfzeileViewList. The
 * chosen entry is held in KopfzeileItemView, whose setter puts the invoice number into Text and
 * the entry's ToString into the tooltip, while DefaultValue fills in when no entry is set. Escape,
 * Enter and a confirmed dialog raise KopfzeileChanged with a
 * KopfzeileRechnungsJournalChangedEventArgs carrying the new entry. The dialog and list view
 * classes wrap the generic item dialog and list view, with eight fixed columns.
 */
namespace DAL.Auftrag.Forms {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class TextBoxRechnungsJournalKopfzeile : TextBox {
		public string Variante = "T";
		// für contextmenu
		MenuItem MenuItemSearch = null;
		System.Windows.Forms.ToolTip KopfzeileToolTip = new ToolTip();
		/// <summary>
		/// When true, Enter on a number not found in the list keeps the typed text and drops the
		/// selected entry instead of restoring the previous number.
		/// </summary>
		public bool AllowNewNumber = false;
		/// <summary>
		/// Fallback that the KopfzeileItemView getter returns while _KopfzeileItemView is null.
		/// </summary>
		DAL.Rechnungsjournal.RechnungsjournalItemView _DefaultValue = null;
		DAL.Rechnungsjournal.RechnungsjournalItemView _KopfzeileItemView = null;
		public DAL.Rechnungsjournal.RechnungsjournalViewList KopfzeileViewList = null;
		/// <summary>
		/// Sort column applied to KopfzeileViewList each time the search dialog opens.
		/// </summary>
		DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns _SearchColumn = DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns.Rechnungsnummer;
	
		public TextBoxRechnungsJournalKopfzeile() : base() {
			// MenuItems initialisieren
			MenuItemSearch = new System.Windows.Forms.MenuItem("Suchen", new System.EventHandler(this.SearchKopfzeile_Click),Shortcut.F10);
			// KopfzeileToolTips
			KopfzeileToolTip.AutoPopDelay = 5000;
			KopfzeileToolTip.InitialDelay = 500;
			KopfzeileToolTip.ReshowDelay = 500;
			KopfzeileToolTip.ShowAlways = true;
			
			// Runs the setter, so Text and tooltip start as empty strings.
			this.KopfzeileItemView = null;
			this.TextAlign = HorizontalAlignment.Right;
		}
		#region KopfzeileChanged event stuff
		public event EventHandler KopfzeileChanged;
		#endregion	

		protected override void OnGotFocus(EventArgs e) {
			// The context menu is rebuilt on every focus, adding the search item to a
			// SortedContextMenu created for the parent control.
			DAL.Common.Forms.SortedContextMenu sortedMenu = new DAL.Common.Forms.SortedContextMenu(this.Parent);
			sortedMenu.AddMenuItem(this.MenuItemSearch); 
			this.ContextMenu = sortedMenu.CreateContextMenu();
			base.OnGotFocus (e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e) {
			base.OnKeyPress (e);
			// Typed letters, punctuation (including '-') and separators such as space are
			// swallowed, so digits and control keys like Backspace get through; symbols such as
			// '+' are not caught by this test.
			if (char.IsLetter(e.KeyChar) || char.IsPunctuation(e.KeyChar) || char.IsSeparator(e.KeyChar)) e.Handled = true;
			else e.Handled = false;
		}

		public DAL.Rechnungsjournal.RechnungsjournalItemView KopfzeileItemView {
			get {
				if (this._KopfzeileItemView != null) return this._KopfzeileItemView;
				else return this._DefaultValue;
			}
			set {
				this._KopfzeileItemView = value;
				// The value is stored as given, so setting null empties the text even though the
				// getter then returns DefaultValue.
				this.Text = this._KopfzeileItemView == null ? "" : this._KopfzeileItemView.Rechnungsnummer.ToString();
				this.KopfzeileToolTip.SetToolTip(this, this._KopfzeileItemView == null ? "" : this._KopfzeileItemView.ToString());
			}
		}
		public DAL.Rechnungsjournal.RechnungsjournalItemView DefaultValue {
			get {
				return this._DefaultValue;
			}
			set {
				this._DefaultValue = value;
				// A new default is shown at once only while no explicit entry is set.
				if (this._KopfzeileItemView == null) this.KopfzeileItemView = this._DefaultValue;
			}
		}

		void SearchKopfzeile_Click(object sender, EventArgs e) {
			if(this.KopfzeileViewList == null) return;
			this.KopfzeileViewList.SortColumn = this._SearchColumn;
			KopfzeileRechnungsJournalSelectDialog dlg = new KopfzeileRechnungsJournalSelectDialog();
			dlg.KopfzeileViewList = this.KopfzeileViewList;
			int currVal = 0;
			try {
				// Text that is not a number leaves currVal at 0.
				currVal = Convert.ToInt32(this.Text);
			} catch(Exception) {
			}
			// The list's IndexOf result for the typed number picks the row the dialog starts on.
			dlg.SelectedRow = this.KopfzeileViewList.IndexOf(currVal);
			if(dlg.ShowDialog() != DialogResult.OK) return;
			this.KopfzeileItemView = dlg.SelectedKopfzeileView;
			// Only a confirmed dialog reaches this point, so cancelling changes neither the text
			// nor the entry.
			if(this.KopfzeileChanged != null) this.KopfzeileChanged(this, new KopfzeileRechnungsJournalChangedEventArgs(dlg.SelectedKopfzeileView));
		}

		void FireKopfzeileChanged(KopfzeileRechnungsJournalChangedEventArgs e) {
			if(this.KopfzeileChanged != null) this.KopfzeileChanged(this, e);
		}

		public DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns SearchColumn {
			get {
				return this._SearchColumn;
			}
			set {
				this._SearchColumn = value;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData) {
			if(keyData == Keys.Escape) {
				// Escape resets to DefaultValue, or else to the first list entry, and then falls
				// through to the base handling.
				this.KopfzeileItemView = this.DefaultValue != null ? this.DefaultValue : (DAL.Rechnungsjournal.RechnungsjournalItemView) this.KopfzeileViewList[0];
				this.FireKopfzeileChanged(new KopfzeileRechnungsJournalChangedEventArgs(this.KopfzeileItemView));
			} else if(keyData == Keys.Return) {
				int key = 0;
				try {
					// Empty or non-numeric text leaves key at 0.
					key = Convert.ToInt32(this.Text);
				} catch(Exception) {
				}
				// Enter on the unchanged number raises no event and passes the key on.
				if(this.KopfzeileItemView != null) if(key == this.KopfzeileItemView.Rechnungsnummer) return base.ProcessDialogKey(keyData);
				// An empty or invalid entry (key 0) returns to the default when one exists.
				if(key == 0 && this.DefaultValue != null) {
					this.KopfzeileItemView = this.DefaultValue;
					this.FireKopfzeileChanged(new KopfzeileRechnungsJournalChangedEventArgs(this.KopfzeileItemView));
					return base.ProcessDialogKey(keyData);
				}
				// Example: the text is "1005", the current entry is 1004 and the list holds 1005,
				// so entry 1005 is selected, the event is raised and Enter is consumed by
				// returning true.
				int foundIndex = this.KopfzeileViewList.IndexOf(key);
				if(foundIndex != -1) {
					this.KopfzeileItemView = (DAL.Rechnungsjournal.RechnungsjournalItemView) this.KopfzeileViewList[foundIndex];
					this.FireKopfzeileChanged(new KopfzeileRechnungsJournalChangedEventArgs(this.KopfzeileItemView));
				} else {
					if(this.AllowNewNumber) {
						// Only the backing field is cleared, not the property, so the typed number
						// stays in Text; no event is raised, and Rechnungsnummer then parses the
						// text.
						this._KopfzeileItemView = null;
						return base.ProcessDialogKey(keyData);
					}
					// An unknown number is replaced by the previous entry's number, or "0" when
					// there is none, and is selected so it can be typed over.
					this.Text = (this.KopfzeileItemView != null) ? this.KopfzeileItemView.Rechnungsnummer.ToString() : "0";
					this.SelectAll();
				}
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
		/// <summary>
		/// Gives the selected entry's number, otherwise the parsed text, and -1 when the text does
		/// not parse (for example empty). DefaultValue is not consulted here. The setter changes
		/// only Text, so while an entry is set the getter still returns that entry's number.
		/// </summary>
		public int Rechnungsnummer {
			get {
				int result;
				if(this._KopfzeileItemView != null) result = this._KopfzeileItemView.Rechnungsnummer;
				else {
					try {
						result = int.Parse(this.Text);
					} catch(Exception) {
						result = -1;
					}
				}
				return result;
			}
			set {
				this.Text = value.ToString();
			}
		}
	}

	/// <summary>
	/// Carries the entry chosen in the text box or list view, which can be null.
	/// </summary>
	public class KopfzeileRechnungsJournalChangedEventArgs : EventArgs {
		public readonly DAL.Rechnungsjournal.RechnungsjournalItemView KopfzeileItemView;
		public KopfzeileRechnungsJournalChangedEventArgs(DAL.Rechnungsjournal.RechnungsjournalItemView KopfzeileItemView) : base() {
			this.KopfzeileItemView = KopfzeileItemView;
		}
	}

	public class KopfzeileRechnungsJournalSelectDialog : DAL.Common.Forms.DALItemViewSelectDialog {
		/// <summary>
		/// The base dialog builds its list from this type, and every property below casts
		/// DALItemListView back to it.
		/// </summary>
		public KopfzeileRechnungsJournalSelectDialog() : base(typeof(KopfzeileRechnungsJournalListView)) {
		}

		public DAL.Rechnungsjournal.RechnungsjournalViewList KopfzeileViewList {
			get {
				return ((KopfzeileRechnungsJournalListView) this.DALItemListView).KopfzeileViewList;
			}
			set {
				((KopfzeileRechnungsJournalListView) this.DALItemListView).KopfzeileViewList = value;
			}
		}
		 
		public ArrayList KopfzeileArrayList {
			get {
				return ((KopfzeileRechnungsJournalListView) this.DALItemListView).KopfzeileViewArrayList;
			}
			set {
				((KopfzeileRechnungsJournalListView) this.DALItemListView).KopfzeileViewArrayList = value;
			}
		}

		public DAL.Rechnungsjournal.RechnungsjournalItemView SelectedKopfzeileView {
			get {
				return ((KopfzeileRechnungsJournalListView) this.DALItemListView).SelectedKopfzeileView;
			}
		}
	}

	public class KopfzeileRechnungsJournalListView : DAL.Common.Forms.DALItemListView {
		static DAL.Common.Forms.DALItemListViewColumn[] KopfzeileListViewColumns;

		static KopfzeileRechnungsJournalListView () {

			// Built once per type and shared by every list view instance.
			KopfzeileListViewColumns = new DAL.Common.Forms.DALItemListViewColumn[8];
			KopfzeileListViewColumns[0] = new DAL.Common.Forms.DALItemListViewColumn("RE-Nummer", 75, DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns.Rechnungsnummer, HorizontalAlignment.Right, typeof(DAL.Rechnungsjournal.RechnungsjournalItemView), "Rechnungsnummer");
			KopfzeileListViewColumns[1] = new DAL.Common.Forms.DALItemListViewColumn("RE-Datum", 75, DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns.Rechnungsdatum, typeof(DAL.Rechnungsjournal.RechnungsjournalItemView), "Rechnungsdatum"); 
			KopfzeileListViewColumns[2] = new DAL.Common.Forms.DALItemListViewColumn("Kundennummer", 75, DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns.Kundennummer, HorizontalAlignment.Right, typeof(DAL.Rechnungsjournal.RechnungsjournalItemView), "Kundennummer");
			KopfzeileListViewColumns[3] = new DAL.Common.Forms.DALItemListViewColumn("Zuname",150, DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns.Kundennummer, typeof(DAL.Rechnungsjournal.RechnungsjournalItemView), "Zuname");
			KopfzeileListViewColumns[4] = new DAL.Common.Forms.DALItemListViewColumn("Vorname",100, DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns.Kundennummer, typeof(DAL.Rechnungsjournal.RechnungsjournalItemView), "Vorname");
			KopfzeileListViewColumns[5] = new DAL.Common.Forms.DALItemListViewColumn("Währung",50, DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns.Kundennummer, typeof(DAL.Rechnungsjournal.RechnungsjournalItemView), "Währung");
			KopfzeileListViewColumns[6] = new DAL.Common.Forms.DALItemListViewColumn("Bruttowert", 100, DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns.Kundennummer, HorizontalAlignment.Right, typeof(DAL.Rechnungsjournal.RechnungsjournalItemView), "Bruttowert"); 	
			KopfzeileListViewColumns[7] = new DAL.Common.Forms.DALItemListViewColumn("USTBetrag", 100, DAL.Rechnungsjournal.RechnungsjournalViewListSortColumns.Kundennummer, HorizontalAlignment.Right, typeof(DAL.Rechnungsjournal.RechnungsjournalItemView), "USTBetrag");
		}
		
		public KopfzeileRechnungsJournalListView() : base(KopfzeileListViewColumns) {
		}

		public DAL.Rechnungsjournal.RechnungsjournalViewList KopfzeileViewList {
			get {
				return (DAL.Rechnungsjournal.RechnungsjournalViewList) this.DALItemViewList;
			}
			set {
				this.DALItemViewList = value;
			}
		}
		 
		public ArrayList KopfzeileViewArrayList {
			get {
				return this.DALItemViewArrayList;
			}
			set {
				this.DALItemViewArrayList = value;
			}
		}

		public DAL.Rechnungsjournal.RechnungsjournalItemView SelectedKopfzeileView {
			get {
				// Yields null when no row is selected or the selected item is not an
				// invoice-journal view.
				return this.SelectedDALItemView as DAL.Rechnungsjournal.RechnungsjournalItemView;
			}
		}

		public override void FireDALItemDblClick(EventArgs e) {
			// The given arguments are replaced with ones carrying the selected entry, so
			// double-click handlers receive it.
			base.FireDALItemDblClick (new KopfzeileRechnungsJournalChangedEventArgs(this.SelectedKopfzeileView));
		}

	}
}
