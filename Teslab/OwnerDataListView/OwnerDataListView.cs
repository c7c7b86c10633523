/*
 * Wraps a ListView in virtual mode that fills the control, so rows are built only when the list
 * asks for them, through the overridable GetItemText; a derived class adds columns with AddColumn
 * and sets the row count through ItemCount. Column clicks and double clicks go to the overridable
 * OnColumnClick and OnLButtonDblClick hooks, and selection changes go out as SelectedIndexChanged.
 * Typed non-control characters become the control's Text through a TypeAhead that starts a new
 * search text after a one-second pause.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.OwnerDataListView
{
	/// <summary>
	/// Virtuelle Liste (Details-Ansicht): die Zeilentexte liefert die abgeleitete Klasse über GetItemText,
	/// erst wenn eine Zeile angezeigt wird. Getippte Zeichen werden zum Text des Steuerelements (Suche).
	/// </summary>
	public class OwnerDataListView : UserControl
	{
		private ListView _ListView = new ListView();
		private int _CurrentColumn = 0;
		/// <summary>
		/// A new search text starts when more than 1000 ms pass between two keys.
		/// </summary>
		private Teslab.Controls.TypeAhead _TypeAhead = new Teslab.Controls.TypeAhead(1000);

		public OwnerDataListView()
		{
			_ListView.View = View.Details;
			_ListView.FullRowSelect = true;
			_ListView.HideSelection = false;
			_ListView.MultiSelect = false;
			_ListView.VirtualMode = true;
			_ListView.Dock = DockStyle.Fill;
			_ListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(OnRetrieveVirtualItem);
			_ListView.ColumnClick += new ColumnClickEventHandler(OnListViewColumnClick);
			_ListView.DoubleClick += new EventHandler(OnListViewDoubleClick);
			_ListView.KeyPress += new KeyPressEventHandler(OnListViewKeyPress);
			_ListView.SelectedIndexChanged += new EventHandler(OnListViewSelectedIndexChanged);
			this.Controls.Add(_ListView);
			this.Invalidated += new InvalidateEventHandler(OnInvalidated);
			this.ContextMenuChanged += new EventHandler(OnContextMenuChanged);
		}

		public event EventHandler SelectedIndexChanged;

		protected void AddColumn(string Name, int Width, HorizontalAlignment Align)
		{
			_ListView.Columns.Add(Name, Width, Align);
		}

		public int ItemCount
		{
			get { return _ListView.VirtualListSize; }
			set
			{
				// The selection is cleared first when it would fall past the new end, e.g.
				// shrinking from 10 rows to 5 with row 7 selected leaves nothing selected.
				if (SelectedItem >= value) SelectedItem = -1;
				_ListView.VirtualListSize = value;
				_ListView.Invalidate();
			}
		}

		public int SelectedItem
		{
			get { return _ListView.SelectedIndices.Count > 0 ? _ListView.SelectedIndices[0] : -1; }
			set
			{
				_ListView.SelectedIndices.Clear();
				// Out-of-range values, -1 included, leave nothing selected, since the selection
				// was already cleared above.
				if (value >= 0 && value < _ListView.VirtualListSize)
				{
					_ListView.SelectedIndices.Add(value);
					_ListView.EnsureVisible(value);
				}
			}
		}

		public int CurrentColumn
		{
			get { return _CurrentColumn; }
		}

		/// <summary>
		/// Hintergrundfarbe der Liste (nur Rot, Grün und Blau zählen, wie bei einer COLORREF)
		/// </summary>
		public Color BkColor
		{
			get { return _ListView.BackColor; }
			// Alpha is dropped, so a half-transparent color is stored as opaque.
			set { _ListView.BackColor = Color.FromArgb(value.R, value.G, value.B); }
		}

		public ImageList ImageList
		{
			get { return _ListView.SmallImageList; }
			set { _ListView.SmallImageList = value; }
		}

		public virtual void GetItemText(uint iItem, out string[] Texts, out int Image)
		{
			Texts = null;
			Image = -1;
		}

		/// <summary>
		/// The list calls this four-argument form; by default it marks every row enabled and defers
		/// to the three-argument form, so a derived class may override either one.
		/// </summary>
		public virtual void GetItemText(uint iItem, out string[] Texts, out int Image, out bool TextEnabled)
		{
			TextEnabled = true;
			GetItemText(iItem, out Texts, out Image);
		}

		protected virtual void OnColumnClick()
		{
		}

		protected virtual void OnLButtonDblClick()
		{
		}

		private void OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
		{
			string[] Texts;
			int Image;
			bool Enabled;
			GetItemText((uint)e.ItemIndex, out Texts, out Image, out Enabled);
			// A null Texts gives an array of null strings, one per column, so a row the derived
			// class doesn't fill still gets a cell for each column.
			ListViewItem item = new ListViewItem(Texts ?? new string[_ListView.Columns.Count]);
			item.ImageIndex = Image;
			// Only the color changes for a disabled row; nothing here stops it from being
			// selected.
			if (!Enabled) item.ForeColor = SystemColors.GrayText;
			e.Item = item;
		}

		private void OnListViewColumnClick(object sender, ColumnClickEventArgs e)
		{
			// The column is stored before the hook runs, so an override of OnColumnClick can read
			// it through CurrentColumn.
			_CurrentColumn = e.Column;
			OnColumnClick();
		}

		private void OnListViewDoubleClick(object sender, EventArgs e)
		{
			OnLButtonDblClick();
		}

		private void OnListViewKeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsControl(e.KeyChar)) return;
			// Each key extends the search text, e.g. "a" then "b" within a second gives "ab";
			// setting Handled keeps the ListView from processing the character itself.
			this.Text = _TypeAhead.Add(e.KeyChar);
			e.Handled = true;
		}

		private void OnListViewSelectedIndexChanged(object sender, EventArgs e)
		{
			if (SelectedIndexChanged != null) SelectedIndexChanged(this, e);
		}

		private void OnInvalidated(object sender, InvalidateEventArgs e)
		{
			// Invalidating this control also repaints the inner list, which covers all of it.
			_ListView.Invalidate();
		}

		private void OnContextMenuChanged(object sender, EventArgs e)
		{
			// A context menu set on this control is handed on to the inner list, which gets the
			// mouse clicks.
			_ListView.ContextMenu = this.ContextMenu;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// Focus moves on to the inner list so key presses reach it and its KeyPress handler.
			_ListView.Focus();
		}
	}
}
