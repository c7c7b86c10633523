/*
 * Provides virtual list views that render DALItemView rows in columns, where each column reads one
 * field or property by reflection. Rows come from a DALItemViewList or, when set, from an
 * ArrayList, which takes precedence and has no sorting. The base control requests each row's cells
 * through GetItemText, which finds the row object through DALItemView(iItem). Clicking a column
 * sets SortColumn, which re-sorts the list and keeps the same object selected. Subclasses add a
 * per-row image showing membership in a selection list, or grey out rows for inactive articles.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.ComponentModel;

using Teslab.OwnerDataListView;
using Teslab.Controls;

using DAL.Master;
using DAL.Common;
using DAL.Artikel;

namespace DAL.Common.Forms
{
	public class DALItemListViewColumn
	{
		public String      Name;
		public int         Width;
		public Object      SortObject;
		public HorizontalAlignment Aligment;
		public FieldInfo   fi = null;
		public PropertyInfo pi = null;


		public DALItemListViewColumn( String Name, int Width, Object SortObject, Type DALItemViewType, String Membername)
			: this( Name, Width, SortObject, HorizontalAlignment.Left, DALItemViewType, Membername)
		{}

		public DALItemListViewColumn( String Name, int Width, Object SortObject, HorizontalAlignment Aligment, Type DALItemViewType, String Membername)
		{
			this.Name = Name;
			this.Width = Width;
			this.SortObject = SortObject;
			this.Aligment = Aligment;
			// Both a field and a property are looked up, and the field wins when it exists; if
			// neither exists, reading the cell throws and the cell shows the exception message
			// between asterisks.
			this.fi = DALItemViewType.GetField( Membername);
			this.pi = DALItemViewType.GetProperty( Membername);
		}
	}

	public class DALItemListView : OwnerDataListView
	{
		private DALItemViewList _DALItemViewList = null;
		private ArrayList _DALItemViewArrayList = null;

		public readonly DALItemListViewColumn[] Columns;

		/// <summary>
		/// Subclasses supply the fixed column set, and its order defines the column indexes used by
		/// CurrentColumn.
		/// </summary>
		protected DALItemListView( DALItemListViewColumn[] Columns)
		{
			this.Columns = Columns;
		}


		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Columns are added when the window handle is created, in array order, so
			// CurrentColumn maps directly onto Columns.
			foreach( DALItemListViewColumn col in Columns)
				base.AddColumn( col.Name, col.Width, col.Aligment);
		}

		protected override void OnGotFocus( EventArgs e)
		{
			// The menu is built from the existing context menu, or from the parent's when there is
			// none, and gains a Refresh entry that recounts rows.
			SortedContextMenu ctm = null;
			if (ContextMenu != null)
				ctm = new SortedContextMenu( ContextMenu);
			else
				ctm = new SortedContextMenu( Parent);
			ctm.AddMenuItem( new MenuItem( "Refresh", new EventHandler( OnRefresh)));
			ContextMenu = ctm.CreateContextMenu();
			base.OnGotFocus (e);
		}

		public string Description
		{
			get
			{
				if (_DALItemViewList != null)
					return _DALItemViewList.Description;
				else
					return "";
			}
		}

		protected DALItemViewList DALItemViewList
		{
			get { return _DALItemViewList; }
			set
			{
				_DALItemViewList = value;
				if( _DALItemViewList == null)
					base.ItemCount = 0;
				else
				{
					// The list is refreshed before its Count is read, so ItemCount matches the
					// loaded data, and the list's own sort column is shown in the view.
					_DALItemViewList.Refresh();
					base.ItemCount = _DALItemViewList.Count;
					this.SortColumn = _DALItemViewList.SortColumn;
				}
				Invalidate();
			}
		}

		public object SortColumn
		{
			get
			{
				// Sorting applies only to the DALItemViewList source, so an array source reports
				// no sort column and ignores assignments.
				if (_DALItemViewArrayList != null)
					return null;
				try
				{
					return _DALItemViewList.SortColumn;
				}
				catch( Exception)
				{}
				return null;
			}
			set
			{
				if (_DALItemViewArrayList != null)
					return;
				try
				{
					// The selected object is remembered before re-sorting and then found again, so
					// a row selected at index 0 that moves to index 5 becomes SelectedItem 5.
					DALItemView old = (SelectedItem != -1) ? _DALItemViewList[SelectedItem] as DALItemView : null;
					_DALItemViewList.SortColumn = value;
					if (old != null)
						SelectedItem = (int)_DALItemViewList.IndexOf( old);
					Invalidate( true);
				}
				catch(Exception)
				{}
				Invalidate();
			}
		}

		protected ArrayList DALItemViewArrayList
		{
			get { return _DALItemViewArrayList; }
			set
			{
				_DALItemViewArrayList = value;
				if( _DALItemViewArrayList == null)
					base.ItemCount = 0;
				else
					base.ItemCount = _DALItemViewArrayList.Count;
				base.Invalidate();
			}
		}

		protected DALItemView SelectedDALItemView
		{
			get
			{
				try
				{
					// The array source is checked first; an index of -1 or an out-of-range index
					// throws, and the exception is turned into null.
					if (_DALItemViewArrayList != null)
						return (DALItemView)_DALItemViewArrayList[SelectedItem];
					if (_DALItemViewList != null)
						return (DALItemView)(_DALItemViewList[SelectedItem]);
				}
				catch
				{}
				return null;
			}
			set
			{
				// Array rows are matched by ID and list rows by IndexOf on the object; any other
				// case clears the selection to -1.
				if( (_DALItemViewArrayList != null) && (value != null))
				{
					for( int i=0; i<_DALItemViewArrayList.Count; i++)
					{
						if (((DALItemView)_DALItemViewArrayList[i]).ID == value.ID)
						{
							SelectedItem = i;
							return;
						}
					}
				}
				if( (_DALItemViewArrayList == null) && (_DALItemViewList != null) && (value != null))
				{
					SelectedItem = (int)_DALItemViewList.IndexOf( value);
					return;
				}
				SelectedItem = -1;
			}
		}

		protected override void OnColumnClick()
		{
			SortColumn = Columns[CurrentColumn].SortObject;
			base.OnColumnClick ();
		}

		protected DALItemView DALItemView( uint iItem)
		{
			if ((_DALItemViewList == null) && (_DALItemViewArrayList == null))
				return null;
			try
			{
				if (_DALItemViewArrayList != null)
					return (DALItemView)_DALItemViewArrayList[ (int)iItem];
				return (DALItemView)(_DALItemViewList[ (int)iItem]);
			}
			catch( Exception)
			{
				return null;
			}
		}


		public override void GetItemText( uint iItem, out string[] Texts, out int Image)
		{
			bool TextEnabled = false;
			getItemText( iItem, out Texts, out Image, out TextEnabled);
		}
		public override void GetItemText( uint iItem, out string[] Texts, out int Image, out bool TextEnabled)
		{
			getItemText( iItem, out Texts, out Image, out TextEnabled);
		}
		private void getItemText( uint iItem, out string[] Texts, out int Image, out bool TextEnabled)
		{
			// These defaults apply when the row cannot be resolved: the row is enabled, has no
			// texts and uses image -1.
			TextEnabled = true;
			Texts = null;
			Image = -1;
			DALItemView di = DALItemView( iItem);
			if (di == null)
				return;
			Texts = new string[Columns.Length];
			for( int iCol=0; iCol<Columns.Length; iCol++)
			{
				try
				{
					object Value = null;
					if (Columns[iCol].fi != null)
						Value = Columns[iCol].fi.GetValue( di);
					else
						Value = Columns[iCol].pi.GetValue( di, null);
					// Dates show as short dates and doubles are rounded to two decimals with group
					// separators, so 1234.567 becomes "1,234.57" in an English culture. Other
					// values use ToString with line breaks replaced by spaces, keeping each cell
					// on one line.
					if (Value.GetType() == typeof( DateTime))
						Texts[iCol] = ((DateTime)Value).ToShortDateString();
					else
						if (Value.GetType() == typeof( double))
						Texts[iCol] = Math.Round( (double)Value, 2).ToString( "#,##0.00");
					else
						Texts[iCol] = Value.ToString().ToString().Replace( '\n', ' ').Replace( '\r', ' ');
				}
				catch( Exception e)
				{
					Texts[iCol] = "**" + e.Message + "**";
				}
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (this.DALItemViewList == null)
				return;
			// The typed text is searched in the current column's sort key, and the matching row
			// becomes the selection.
			SelectedItem = this.DALItemViewList.IndexOf( Columns[CurrentColumn].SortObject, this.Text, false);
			Invalidate( true);
			base.OnTextChanged (e);
		}

		protected override void OnLButtonDblClick()
		{
			// Passing null means handlers receive no event arguments.
			FireDALItemDblClick( null);
			base.OnLButtonDblClick ();
		}

		private void OnRefresh( object sender, EventArgs e)
		{
			if (_DALItemViewList != null)
			{
				base.ItemCount = _DALItemViewList.Count;
				Invalidate();
			}
		}

		public event System.EventHandler DALItemDblClick;
		public virtual void FireDALItemDblClick( EventArgs e)
		{
			if (DALItemDblClick != null)
				DALItemDblClick( this, e);
		}

		/// <summary>
		/// These match the EventHandler signature so they can be wired directly to buttons or menu
		/// items for stepping through rows.
		/// </summary>
		public void Forward( object sender, System.EventArgs e)
		{
			SelectedItem++;
		}
		public void Backward( object sender, System.EventArgs e)
		{
			SelectedItem--;
		}
	}

	public class SelectedDALItemListView : DALItemListView
	{
		/// <summary>
		/// This holds the items shown as selected; it is compared against each row when its cells
		/// are drawn.
		/// </summary>
		private ArrayList _SelectedDALItemViewArrayList = new ArrayList();

		protected SelectedDALItemListView( DALItemListViewColumn[] Columns) : base(Columns)
		{
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// The embedded bitmap strip is cut into 16x16 images, with white treated as
			// transparent; image 0 marks a row that is not in the selection list and image 1 marks
			// one that is.
			System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( "DAL.Common.Forms.DALItemViewImageList.bmp");
			System.Drawing.Image img = System.Drawing.Image.FromStream( stream);
			ImageList il = new ImageList();
			il.ImageSize = new Size( 16, 16);
			il.Images.AddStrip( img);
			il.TransparentColor = Color.White;
			ImageList = il;
		}

		public ArrayList SelectedDALItemViewArrayList
		{
			get { return _SelectedDALItemViewArrayList; }
			set
			{
				_SelectedDALItemViewArrayList = value;
				Invalidate();
			}
		}

		public override void GetItemText(uint iItem, out string[] Texts, out int Image, out bool TextEnabled)
		{
			base.GetItemText (iItem, out Texts, out Image, out TextEnabled);
			DALItemView di = DALItemView( iItem);
			if ((di != null) && (_SelectedDALItemViewArrayList != null))
				Image = (_SelectedDALItemViewArrayList.IndexOf( di) == -1) ? 0 : 1;
		}
	}

	public class ArtikelItemListView : DALItemListView
	{
		protected ArtikelItemListView( DALItemListViewColumn[] Columns) : base(Columns)
		{}

		public override void GetItemText(uint iItem, out string[] Texts, out int Image, out bool Enabled)
		{
			Enabled = true;
			// Cells are filled through the three-argument base overload, and the row is then cast
			// to ArtikelItemView, so every row must be an article view; rows whose Aktiv is false
			// are disabled.
			base.GetItemText (iItem, out Texts, out Image);
			ArtikelItemView avi = (ArtikelItemView)DALItemView( iItem);
			if ((avi != null) && !avi.Aktiv)
				Enabled = false;
		}
	}
}
