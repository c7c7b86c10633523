/*
 * A scrollable user control that paints the position lines of an order (Kopfzeile) as a table
 * under a fixed 20-pixel header, and lets the user add, edit, save and delete lines through one
 * embedded PanelPositionsZeile editor. Setting Auftrag loads the item views and measures each row;
 * OnResize sets the column widths and the scroll range; OnPaint, the mouse hit test and BeginEdit
 * all walk the rows from the scroll offset with the same arithmetic. ItemHeights must stay
 * parallel to _Positionszeilen index by index. Saving and deleting change the order's
 * PositionszeileList, call Update, rebuild the views and raise PositionChanged.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using DAL.Common.DBAL;
using DAL.Common.Forms;
using DAL.Textbausteine;
using DAL.Artikel;
using DAL.Firmendaten;
using DAL.Auftrag;
using DAL.Konstanten;
using DAL.Kontakte;


namespace DAL.Auftrag.Forms
{
	public class PositionszeilenOverviewEx : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.VScrollBar vScrollBar1;
		/// <summary>
		/// Seven columns: position, article number, description, quantity, unit, price and amount;
		/// OnResize fills them and they stay zero until the first resize.
		/// </summary>
		private int[] ColumnWidths = new int[7];
		private DAL.Firmendaten.FirmenDaten _Firmendaten;
		/// <summary>
		/// Pixel height per row, parallel to _Positionszeilen; rebuilt by CalculateItemHeights
		/// whenever the rows, the font or the width change.
		/// </summary>
		private float[] ItemHeights = null;
		private Kopfzeile _Auftrag = null;
		private PositionszeileItemView[] _Positionszeilen = null;
		/// <summary>
		/// -1 means no selection, which OnMouseDown sets when a click hits no row.
		/// </summary>
		private int _SelectedIndex = 0;
		private MenuItem MenuItemNew;
		private MenuItem MenuItemSave;
		private MenuItem MenuItemCancel;
		private System.Drawing.Font drawFont = new Font("Arial",8);
		private System.Drawing.Font drawFontBold = new Font("Arial",8,FontStyle.Bold);
		private StringFormat sfRight = new StringFormat();
		private bool _BigFont = false;
		/// <summary>
		/// One editor reused for new and existing lines; it is a child control only while editing
		/// and is removed on save, delete and EndEdit.
		/// </summary>
		private PanelPositionsZeile positionszeileEdit = new PanelPositionsZeile();
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PositionszeilenOverviewEx()
		{
			InitializeComponent();
			sfRight.Alignment = StringAlignment.Far;
			
			// Created once and shared; OnEnter adds them to a fresh context menu each time, with
			// F2, F6 and F7 as shortcuts.
			MenuItemNew = new MenuItem("Neue Positionszeile",new EventHandler(New_Position),Shortcut.F2);
			MenuItemSave = new MenuItem("Positionszeile speichern",new EventHandler(Save_Click),Shortcut.F6);
			MenuItemCancel = new MenuItem("Positionszeile löschen",new EventHandler(Delete_Click),Shortcut.F7);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vScrollBar1.Location = new System.Drawing.Point(487, 0);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 256);
			this.vScrollBar1.TabIndex = 0;
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
			// 
			// PositionszeilenOverviewEx
			// 
			this.BackColor = System.Drawing.SystemColors.Info;
			this.Controls.Add(this.vScrollBar1);
			this.Name = "PositionszeilenOverview";
			this.Size = new System.Drawing.Size(504, 256);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.vScrollBar1_MouseWheel);
			this.ResumeLayout(false);

		}
		#endregion

		public Kopfzeile Auftrag
		{
			set
			{
				// Scrolling resets only when a different order object is assigned, so reassigning
				// the same order keeps the scroll position.
				if ( _Auftrag != value ) vScrollBar1.Value = 0;
				_Auftrag = value;
				// An empty order is treated like null: no rows are loaded or drawn.
				if ( _Auftrag != null && ! _Auftrag.Empty )
				{
					_Positionszeilen = _Auftrag.PositionszeileItemViewList(false);					
				}
				else
					_Positionszeilen = null;
				CalculateItemHeights();
				this.Invalidate();
			}
		}

		public DAL.Firmendaten.FirmenDaten Firmendaten
		{
			set
			{
				_Firmendaten = value;
			}
		}

		public Color BkColor
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		public int SelectedIndex
		{
			get
			{
				return(_SelectedIndex);
			}
			set
			{
				// Repaints only on a real change.
				if ( _SelectedIndex == value ) return;
				_SelectedIndex   = value; 
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if ( _Positionszeilen != null )
			{
				// Rows start below the header, shifted by the scroll value; with a value of 30 the
				// first row starts at -10.
				float Y = 20 - vScrollBar1.Value;
				int n = 0;
				// Heights are remeasured when their count no longer matches the rows.
				if ( ItemHeights == null || _Positionszeilen.Length != ItemHeights.Length )
						CalculateItemHeights();
				// Stops at the first row that starts below the bottom edge; rows ending at or
				// above the top are skipped but still advance Y.
				while ( Y<Height && n<_Positionszeilen.Length )
				{
					if ( Y + ItemHeights[n] > 0 )
						DrawItem(n,Y,e.Graphics);
					Y +=ItemHeights[n];
					n ++;
				}
			}
			// The header is painted after the rows so it covers any row scrolled under it.
			DrawHeader(e.Graphics);
			base.OnPaint (e);
		}

			private void DrawHeader(Graphics g)
			{
				System.Drawing.Brush tB = this.Enabled ? Brushes.Black : Brushes.Gray;
				Rectangle rect = new Rectangle(0,0,this.Width,20);
				g.FillRectangle(SystemBrushes.Info,rect);
				// Uses the same column offsets as DrawItem, including the 5-pixel gap after the
				// article number, so headings line up with the values; the unit column has an
				// empty heading.
				RectangleF rectF = new RectangleF(0,0,ColumnWidths[0],16);
				g.DrawString("Pos.",drawFontBold,tB,rectF,sfRight);
				rectF.X += ColumnWidths[0];
				rectF.Width = ColumnWidths[1];
				g.DrawString("Art.Nr",drawFontBold,tB,rectF,sfRight);
				rectF.X += ColumnWidths[1] + 5;
				rectF.Width= ColumnWidths[2];
				g.DrawString("Artikelbezeichnung",drawFontBold,tB,rectF);
				rectF.X += ColumnWidths[2];
				rectF.Width= ColumnWidths[3];
				g.DrawString("Menge",drawFontBold,tB,rectF,sfRight);
				rectF.X += ColumnWidths[3];
				rectF.Width= ColumnWidths[4];
				g.DrawString("",drawFontBold,tB,rectF,sfRight);
				rectF.X += ColumnWidths[4];
				rectF.Width= ColumnWidths[5];
				g.DrawString("Preis",drawFontBold,tB,rectF,sfRight);
				rectF.X += ColumnWidths[5];
				rectF.Width= ColumnWidths[6];
				g.DrawString("Betrag",drawFontBold,tB,rectF,sfRight);
			}

		
		private void DrawItem(int index, float y, Graphics g)
		{
		
			System.Drawing.Brush tB = this.Enabled ? Brushes.Black : Brushes.Gray;
			PositionszeileItemView p;
			RectangleF rectF;
			// The selected row gets a highlight background over its full measured height and
			// switches to the highlight text brush.
			if ( index == SelectedIndex )
			{
				RectangleF rect = new RectangleF(0,y,Width,ItemHeights[index]);
				g.FillRectangle(SystemBrushes.Highlight,rect);
				tB = SystemBrushes.HighlightText;
			}
			p = _Positionszeilen[index];
			rectF = new RectangleF(0,y,ColumnWidths[0],16);
			g.DrawString(p.Positionsnummer.ToString(),this.Font,tB,rectF,sfRight);
			rectF.X += ColumnWidths[0];
			rectF.Width = ColumnWidths[1];
			g.DrawString(p.Artikelnummer,this.Font,tB,rectF,sfRight);
			rectF.X += ColumnWidths[1] + 5;
			rectF.Width= ColumnWidths[2];
			// The description gets the full row height so wrapped text fills it; the height goes
			// back to 16 for the single-line cells that follow.
			rectF.Height = ItemHeights[index];
			g.DrawString(p.Text,this.Font,tB,rectF);
			rectF.Height = 16;
			// The discount note is drawn in the row's last font height, the extra height
			// CalculateItemHeights adds for such rows; Y is restored afterwards for the remaining
			// columns.
			if ( p.Sonderrabatt != 0 || p.Konditionenrabatt != 0 )
			{
				rectF.Y += ItemHeights[index] - this.Font.Height;
				g.DrawString("(Konditionenrabatt: " + p.Konditionenrabatt + "% / Sonderrabatt " + p.Sonderrabatt +"%)",this.Font,tB,rectF);
				rectF.Y -= ItemHeights[index] - this.Font.Height;
			}
			rectF.X += ColumnWidths[2];
			rectF.Width= ColumnWidths[3];
			g.DrawString(p.Bestellmenge,this.Font,tB,rectF,sfRight);
			rectF.X += ColumnWidths[3];
			rectF.Width= ColumnWidths[4];
			g.DrawString((p.Mengeneinheit),this.Font,tB,rectF,sfRight);
			rectF.X += ColumnWidths[4];
			rectF.Width= ColumnWidths[5];
			g.DrawString(p.Preis,this.Font,tB,rectF,sfRight);
			rectF.X += ColumnWidths[5];
			rectF.Width= ColumnWidths[6];
			g.DrawString(p.Positionswert,this.Font,tB,rectF,sfRight);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			this.Invalidate();
			base.OnEnabledChanged (e);
		}

		public bool BigFont
		{
			get
			{
				return(_BigFont);
			}
			set
			{
				_BigFont = value;
				// Switches between 12 and 8 point Arial and reruns OnResize, because the column
				// widths and row heights both depend on the font.
				this.Font = new Font("Arial",_BigFont ? 12 : 8);
				this.OnResize(null);
				this.Invalidate();
			}
		}
		
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			// The description column takes the width left over. Example: width 504, scroll bar 17,
			// normal font gives 504 - 17 - 350 = 137, while the fixed columns plus the gap need
			// 345.
			int d = _BigFont ? 450 : 350;
			ColumnWidths[0] = 50 + (_BigFont ? 20 : 0);
			ColumnWidths[1] = 70;
			ColumnWidths[2]= this.Width - vScrollBar1.Width - d;
			
			ColumnWidths[3]= 50 + (_BigFont ? 20 : 0);
			ColumnWidths[4]= 50 + (_BigFont ? 20 : 0);
			ColumnWidths[5]= 50 + (_BigFont ? 20 : 0);
			ColumnWidths[6]= 70 + (_BigFont ? 20 : 0);
			// Heights must be remeasured after the widths change, since wrapped text height
			// depends on the description width.
			int maximum = CalculateItemHeights();
			vScrollBar1.Minimum = 0;
			// One page is the visible area below the header.
			vScrollBar1.LargeChange = Math.Max(0,this.Height-20);
			vScrollBar1.Maximum = maximum; 
			vScrollBar1.Value = 0;

			positionszeileEdit.Width = this.Width;
			// Passes the column widths so the editor's fields line up with the table columns.
			positionszeileEdit.ColumnsWidths = ColumnWidths;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// Walks the rows with the same offsets as OnPaint; a click outside every row yields -1
			// and clears the selection.
			float Y = 20 - vScrollBar1.Value;
			int selectedIndex = -1;
			int count = _Positionszeilen == null ? 0 : _Positionszeilen.Length;
			for ( int n=0; n<count; n++ )
			{
				if ( e.Y >= Y && e.Y <= Y + ItemHeights[n] )
				{
					selectedIndex = n;
					break;
				}
				Y += ItemHeights[n];
			}
			if ( selectedIndex != SelectedIndex )
			{
				SelectedIndex = selectedIndex;
				this.Invalidate();
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			// Double-click edits the selected line only when one is selected.
			if ( _SelectedIndex != -1 )
				BeginEdit(false);
			base.OnDoubleClick (e);
		}

		protected override void OnEnter(EventArgs e)
		{
			// Rebuilt on every enter from the three shared menu items.
			SortedContextMenu contextMenu = new SortedContextMenu(this.Parent);
			contextMenu.AddMenuItem(MenuItemNew);
			contextMenu.AddMenuItem(MenuItemSave);
			contextMenu.AddMenuItem(MenuItemCancel);
			this.ContextMenu = contextMenu.CreateContextMenu();
			base.OnEnter (e);
		}

		public void New_Position(object sender,EventArgs e)
		{
			BeginEdit(true);
		}

		public void Save_Click(object sender,EventArgs e)
		{
			PositionszeileItem p;
			KopfzeileItem k;
			DAL.Textbausteine.Textbausteine textbaustein;
			int positionsnummer;
			int i;

			// Checks run in order: a duplicate number (ignoring the line being edited), a missing
			// article on an article line, and a missing text block on a text block line; any
			// failure shows a message and leaves the editor open.
			positionsnummer = positionszeileEdit.Positionsnummer;
			foreach ( PositionszeileItem pp in _Auftrag.PositionszeileList )
			{
				if ( pp.Positionsnummer == positionsnummer && pp != positionszeileEdit.Positionszeile )
				{
					MessageBox.Show(this,"Es existiert bereits eine Positionszeile mit der Nummer " + positionsnummer + "!",
						"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Hand);
					return;
				}
			}
			if ( positionszeileEdit.Artikel == ArtikelItemView.KeinArtikel && positionszeileEdit.PositionsTyp == PositionszeilenTyp.Artikel )
			{
				MessageBox.Show(this,"Kein Artikel eingegeben!",
						"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				return;
			}
			if ( positionszeileEdit.TextbausteinView == null && positionszeileEdit.PositionsTyp == PositionszeilenTyp.Textbaustein )
			{
				MessageBox.Show(this,"Kein Textbaustein eingegeben!",
						"Fehler",MessageBoxButtons.OK,MessageBoxIcon.Hand);
				return;
			}
			// The order's customer is reloaded as a contact and passed to NewPosition.
			k = (KopfzeileItem)_Auftrag;
			DAL.Kontakte.Kontakt kontakt = new Kontakt(_Firmendaten);
			kontakt.Refresh(k.Kunde.Nummer,FetchDirection.ById);
			double neueMenge = positionszeileEdit.Menge;
			if ( positionszeileEdit.PositionsTyp != PositionszeilenTyp.Textbaustein )
			{
				if ( positionszeileEdit.Artikel == null )
					return;
				DAL.Artikel.Artikel a = new DAL.Artikel.Artikel(_Firmendaten);
				a.Refresh(positionszeileEdit.Artikel);
				// Even an edited line is rebuilt as a new position object, which later replaces
				// the old one in the list.
				p = _Auftrag.NewPosition(positionsnummer,kontakt,a,_Firmendaten,DateTime.Now,_Auftrag.KopfzeileItem.Preisliste);
				
				// With the FLIESEN switch, the quantity is rounded away from zero to whole
				// packaging units. Example: unit 1.44, entered 5 gives 3.47, so 4 × 1.44 = 5.76;
				// entered -5 gives -5.76. An exact multiple is only rounded to the line's decimal
				// places.
				if ((a!=null) && (_Firmendaten.Projektschalter(ProjektschalterID.PositionKopierenRotieren).IndexOf("FLIESEN")!=-1))
				{
					double vm = a.Verpackungsmenge;
					if ( vm != 0 && vm != 1 )
					{
						neueMenge /= vm;
						if ( neueMenge < 0 )
						{
							if ( Math.Round(neueMenge,p.Nachkommastellen) < Math.Truncate(neueMenge) )
							{
								neueMenge = Math.Truncate(neueMenge) - 1;
								neueMenge = Math.Round(neueMenge*vm,p.Nachkommastellen);
							}
							else
								neueMenge = Math.Round(positionszeileEdit.Menge,p.Nachkommastellen);
						}
						else
						{
							if ( Math.Round(neueMenge,p.Nachkommastellen) > Math.Truncate(neueMenge) )
							{
								neueMenge = Math.Truncate(neueMenge) + 1;
								neueMenge = Math.Round(neueMenge*vm,p.Nachkommastellen);
							}
							else
								neueMenge = Math.Round(positionszeileEdit.Menge,p.Nachkommastellen);
						}
					}
				}
			}
			else
			{
				textbaustein = new DAL.Textbausteine.Textbausteine(_Firmendaten);
				textbaustein.Refresh(positionszeileEdit.TextbausteinView.ID);
				p = _Auftrag.NewPosition(positionsnummer,kontakt,textbaustein,_Firmendaten,DateTime.Now);
			}
			// Editor values are copied; discounts come from the original line when editing and are
			// zero for a new line.
			p.Text = positionszeileEdit.Bezeichnung;
			p.Bestellmenge = neueMenge;
			p.VerrechnungsmengeEinheit = positionszeileEdit.Mengeneinheit;
			p.Preis = positionszeileEdit.Preis;
			if ( positionszeileEdit.Positionszeile != null )
			{
				p.Konditionenrabatt = positionszeileEdit.Positionszeile.Konditionenrabatt;
				p.Sonderrabatt = positionszeileEdit.Positionszeile.Sonderrabatt;
			}
			else
			{
				p.Konditionenrabatt = 0;
				p.Sonderrabatt = 0;
			}
			// An edited line replaces the original at its index; a new one is appended.
			if ( positionszeileEdit.Positionszeile != null )
			{
				i = _Auftrag.PositionszeileList.IndexOf(positionszeileEdit.Positionszeile);
				_Auftrag.PositionszeileList[i]=p;
			}
			else
				_Auftrag.PositionszeileList.Add(p);
			this.Controls.Remove(positionszeileEdit);
			// Sorting by position number comes before the views are rebuilt, so the views and the
			// list share one order.
			_Auftrag.PositionszeileList.Sort(new PositionszeilenSorter());
			_Positionszeilen = _Auftrag.PositionszeileItemViewList(false);
			_Auftrag.Update();
			CalculateItemHeights();
			// The selection follows the saved line to its sorted index.
			_SelectedIndex = _Auftrag.PositionszeileList.IndexOf(p);
			float pos = 0;
			for ( int n=0; n<_SelectedIndex; n++ )
			{
				pos += ItemHeights[n];
			}
			this.Invalidate();
			if ( PositionChanged != null ) PositionChanged(this,null);
			// After saving a new line the editor reopens for the next new line; after an edit it
			// stays closed.
			if ( positionszeileEdit.Positionszeile == null )
			BeginEdit(true);
			this.Focus();
		}

		public void Delete_Click(object sender,EventArgs e)
		{
			DialogResult Result;
			// Asks for confirmation, with No as the default button.
			Result=MessageBox.Show(null,"Position tatsächlich löschen?","Sicherheitsabfrage",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
			if (Result==DialogResult.No)
				return;
			// An open editor is closed first; if it held an unsaved new line, nothing else is
			// deleted.
			if ( this.Controls.Contains(positionszeileEdit) )
			{
				this.Controls.Remove(positionszeileEdit);
				if ( positionszeileEdit.Positionszeile == null ) 
					return;
			}
			if (_SelectedIndex==-1)
				return;

			_Auftrag.PositionszeileList.RemoveAt(_SelectedIndex);
			_Auftrag.Update();
			// After removing the last row, the selection moves to the new last row, or to -1 when
			// the list is empty.
			if (_Auftrag.PositionszeileList.Count<=_SelectedIndex)
				_SelectedIndex = _Auftrag.PositionszeileList.Count-1;
			_Positionszeilen = _Auftrag.PositionszeileItemViewList(false);
			CalculateItemHeights();
			this.Invalidate();
			if ( PositionChanged != null ) PositionChanged(this,null);
		}

		private void BeginEdit(bool newPositionszeile)
		{
			// The editor is placed over the selected row, or just below it for a new line; an
			// invalid selection is clamped to the last row.
			float Y = 20 - vScrollBar1.Value;
			if ( _SelectedIndex == -1 || _SelectedIndex >= ItemHeights.Length  )
				_SelectedIndex = ItemHeights.Length - 1;
			if ( _SelectedIndex != -1)
				if ( ItemHeights.Length != 0 )
				{
					for ( int n=0; n<_SelectedIndex; n++ )
						Y += ItemHeights[n];
					if ( newPositionszeile && _SelectedIndex < ItemHeights.Length )
						Y += ItemHeights[_SelectedIndex];
				}
			positionszeileEdit.Top = (int)Y;
			// A new line's editor is 50 pixels; an edited line uses its row height, clamped
			// between 50 and the visible area below the header.
			if ( newPositionszeile ) // Höhe Edit = 50 
				positionszeileEdit.Height = 50;
			else
			{
				if ( _SelectedIndex != -1 )
					positionszeileEdit.Height = (int)ItemHeights[_SelectedIndex];
				if ( positionszeileEdit.Height < 50 )
					positionszeileEdit.Height = 50;
				if ( positionszeileEdit.Height > this.Height - 20 )
					positionszeileEdit.Height = this.Height - 20;
			}
			// An editor that would extend past the bottom is pulled up to end at the bottom edge.
			if ( positionszeileEdit.Bottom > this.Height )
				positionszeileEdit.Top = this.Height - positionszeileEdit.Height;
			positionszeileEdit.Firmendaten = _Firmendaten;
			if ( newPositionszeile )
			{
				// When a new line's editor sits at the bottom, the scroll range grows by its
				// height and the value moves toward the end.
				if ( positionszeileEdit.Bottom ==  this.Height )
				{
					vScrollBar1.Maximum += positionszeileEdit.Height;
					vScrollBar1.Value = vScrollBar1.Maximum - this.Height + positionszeileEdit.Height;
				}
				positionszeileEdit.Positionszeile = null;

				// A new line gets the last line's number plus 10 (30 gives 40), or 10 for an empty
				// list; saving sorts the list, so after a save the last entry holds the highest
				// number.
				if ( _Auftrag.PositionszeileList.Count == 0 )
					positionszeileEdit.Positionsnummer = 10;
				else
					positionszeileEdit.Positionsnummer = ((PositionszeileItem)_Auftrag.PositionszeileList[_Auftrag.PositionszeileList.Count-1]).Positionsnummer + 10;
			}
			else
				positionszeileEdit.Positionszeile = ((PositionszeileItem)_Auftrag.PositionszeileList[_SelectedIndex]);
			// Adding the editor as a child shows it; Select gives it the focus.
			this.Controls.Add(positionszeileEdit);
			positionszeileEdit.Select();
		}

		public void EndEdit()
		{
			this.Controls.Remove(this.positionszeileEdit);
		}

		private int CalculateItemHeights()
		{
			float Summe=0;
			if ( _Positionszeilen == null )
			{
				return(0);
			}
			// Each row measures its description wrapped to the description width, plus one font
			// height if either discount is nonzero, with a minimum of 16; the sum becomes the
			// scroll bar Maximum.
			ItemHeights = new float[ _Positionszeilen.Length ];
			System.Drawing.Graphics g = this.CreateGraphics();
			for ( int n=0; n!=ItemHeights.Length; n++)
			{
				ItemHeights[n] = g.MeasureString(_Positionszeilen[n].Text,this.Font,this.ColumnWidths[2]).Height;
				if ( _Positionszeilen[n].Sonderrabatt != 0 || _Positionszeilen[n].Konditionenrabatt != 0 )
					ItemHeights[n] += this.Font.Height;
				if ( ItemHeights[n] < 16 )
					ItemHeights[n] = 16;
				Summe += ItemHeights[n];
			}
			vScrollBar1.Maximum = (int)Summe;
			vScrollBar1.SmallChange = Math.Max(16,this.Font.Height);
			return( (int)Summe);
		}

		private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if ( e.NewValue != e.OldValue )
				this.Invalidate();
		}

		public event EventHandler PositionChanged;

		private void vScrollBar1_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int diff = Math.Max(16,this.Font.Height);
			// One notch of 120 scrolls one step of at least 16 pixels; smaller deltas are dropped
			// by integer division. Example: delta -120 with font height 13 raises the value by 16,
			// clamped to the range.
			int delta = e.Delta/120 * diff;
			int newValue = Math.Max(vScrollBar1.Minimum,
				Math.Min(vScrollBar1.Maximum - vScrollBar1.Height + diff,vScrollBar1.Value - delta));
			if ( newValue != vScrollBar1.Value )
			{
				vScrollBar1.Value = newValue ;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Orders lines by Positionsnummer using the default comparer.
		/// </summary>
		private class PositionszeilenSorter : IComparer
		{
			public int Compare(object x,object y)
			{
				return(Comparer.Default.Compare(((PositionszeileItem)x).Positionsnummer,((PositionszeileItem)y).Positionsnummer));
			}
		}
	}
}
