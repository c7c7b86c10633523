/*
 * Shows the position lines of an offer as a scrollable, owner-drawn table under a 20-pixel header,
 * and edits those lines through one embedded edit panel. Setting Angebot loads display rows from
 * the offer. CalculateItemHeights measures each row's wrapped text, and OnPaint, OnMouseDown and
 * BeginEdit all walk those heights from y = 20 minus the scroll value to map rows to pixels.
 * OnResize sets the column widths that drawing, measuring and the edit panel share. Save_Click and
 * Delete_Click change the offer's PositionszeileList, then rebuild the rows, update the offer,
 * recompute heights and raise PositionChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DAL.Artikel;
using DAL.Auftrag;
using DAL.Firmendaten;
using DAL.Kontakte;
using DAL.Textbausteine;
using DAL.Konstanten;
using DAL.Common.Forms;
using DAL.Stammdaten;

namespace DAL.Auftrag.Forms
{
    /// <summary>
    /// Keeps ItemHeights parallel to _Positionszeilen, and treats row indices as the same positions
    /// in the offer's PositionszeileList.
    /// </summary>
    public class PositionszeilenOverviewEx_Angebot : UserControl
    {
        private VScrollBar vScrollBar1;
        private FirmenDaten _Firmendaten;
        private MenuItem MenuItemNew;
        private MenuItem MenuItemSave;
        private MenuItem MenuItemCancel;
        // Required designer variable.
        private System.ComponentModel.Container components = null;

        public PositionszeilenOverviewEx_Angebot()
        {
            InitializeComponent();
            sfRight.Alignment = StringAlignment.Far;
            // The three menu items are created once here and reused whenever OnEnter builds a
            // context menu. F2, F6 and F7 call the public handlers below.
            MenuItemNew = new MenuItem("Neue Positionszeile", new EventHandler(New_Position), Shortcut.F2);
            MenuItemSave = new MenuItem("Positionszeile speichern", new EventHandler(Save_Click), Shortcut.F6);
            MenuItemCancel = new MenuItem("Positionszeile löschen", new EventHandler(Delete_Click), Shortcut.F7);
        }

        // This event is raised, if the Position has been changed.
        public event EventHandler PositionChanged;

        #region Private member variables

        // Member variablen, die die Spaltenbreiten und Zeilenhöhen festlegen
        private int[] ColumnWidths = new int[7];
        // Member variablen, die die Spaltenbreiten und Zeilenhöhen festlegen
        private float[] ItemHeights = null;

        /// <summary>
        /// Null until the Angebot property is set. The edit handlers dereference it without a
        /// check, so they need an offer first.
        /// </summary>
        private AngebotKopfzeile _Angebot = null;
        /// <summary>
        /// Rebuilt from _Angebot after every save or delete. It is null when there is no offer or
        /// the offer is empty.
        /// </summary>
        private PositionszeileItemView[] _Positionszeilen = null;
        /// <summary>
        /// A value of -1 means nothing is selected. OnMouseDown sets it when a click misses every
        /// row, and Delete_Click sets it when the list becomes empty.
        /// </summary>
        private int _SelectedIndex = 0;
        private System.Drawing.Font drawFont = new System.Drawing.Font("Arial", 8);
        private System.Drawing.Font drawFontBold = new System.Drawing.Font("Arial", 8, FontStyle.Bold);
        /// <summary>
        /// Gets Far alignment in the constructor, so numeric columns and their headers are
        /// right-aligned.
        /// </summary>
        private StringFormat sfRight = new StringFormat();
        private bool _BigFont = false;
        /// <summary>
        /// One edit panel reused for every edit. It is active while it sits in Controls. A null
        /// Positionszeile on it marks a new line, and a set one marks an existing line being
        /// changed.
        /// </summary>
        private PanelPositionsZeileAngebot positionszeileEdit = new PanelPositionsZeileAngebot();
        #endregion

        #region Class Sorter
        private class PositionszeilenSorter : System.Collections.IComparer
        {
            public int Compare(object x, object y)
            {
                // Orders by Positionsnummer with the default comparer. Both items must be
                // PositionszeileItem, or the casts throw.
                return System.Collections.Comparer.Default.Compare(((PositionszeileItem)x).Positionsnummer, ((PositionszeileItem)y).Positionsnummer);
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
            // PositionszeilenOverview
            // 
            this.BackColor = System.Drawing.SystemColors.Info;
            this.Controls.Add(this.vScrollBar1);
            this.Name = "PositionszeilenOverview";
            this.Size = new System.Drawing.Size(504, 256);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.vScrollBar1_MouseWheel);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion

        #region Properties

        public AngebotKopfzeile Angebot
        {
            set
            {
                // Scrolls back to the top only when a different offer is assigned, so reassigning
                // the same offer keeps the scroll position.
                if (_Angebot != value)
                    vScrollBar1.Value = 0;
                this._Angebot = value;
                if (_Angebot != null && !_Angebot.Empty)
                {
                    // Empty or null offers leave _Positionszeilen null. CalculateItemHeights then
                    // yields no rows, and only the header is painted.
                    this._Positionszeilen = _Angebot.PositionszeileItemViewList(false);
                }
                else
                    _Positionszeilen = null;
                CalculateItemHeights();
                Invalidate();
            }
        }

        public FirmenDaten Firmendaten
        {
            set
            {
                _Firmendaten = value;
            }
        }

        // Gets or sets the selected index.
        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                // An unchanged index skips the repaint.
                if (_SelectedIndex == value)
                    return;
                _SelectedIndex = value;
                this.Invalidate();
            }
        }
    #endregion

        #region Methods
        /// <summary>
        /// Paints the rows first and the header last. Rows scrolled up under the top strip are then
        /// covered by the header's filled background.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_Positionszeilen != null)
            {
                // Rows start below the 20-pixel header and shift up by the scroll value. For
                // example, a scroll value of 40 puts the first row at y = -20.
                float y = 20 - vScrollBar1.Value;
                int i = 0;
                // Recomputes the heights if they no longer match the rows, since the loop indexes
                // both arrays together.
                if (ItemHeights == null || _Positionszeilen.Length != ItemHeights.Length)
                    CalculateItemHeights();
                while (y < Height && i < _Positionszeilen.Length)
                {
                    // Rows ending above the top are skipped but still advance y. For example, y =
                    // -20 with height 16 ends at -4 and is not drawn. The loop stops once y
                    // reaches the control height.
                    if (y + ItemHeights[i] > 0)
                        DrawItem(i, y, e.Graphics);
                    y += ItemHeights[i];
                    i++;
                }
            }
            DrawHeader(e.Graphics);
            base.OnPaint(e);
        }

        private void DrawHeader(Graphics g)
        {
            Brush fgColor = Enabled ? Brushes.Black : Brushes.Gray;
            Rectangle rect = new Rectangle(0, 0, Width, 20);
            g.FillRectangle(SystemBrushes.Info, rect);
            // Uses the same widths and the same 5-pixel gap after column 1 as DrawItem, so the
            // titles line up with the row cells.
            RectangleF rect2 = new RectangleF(0, 0, ColumnWidths[0], 16);
            g.DrawString("Pos.", drawFontBold, fgColor, rect2, sfRight);
            rect2.X += ColumnWidths[0];
            rect2.Width = ColumnWidths[1];
            g.DrawString("Art.Nr", drawFontBold, fgColor, rect2, sfRight);
            rect2.X += ColumnWidths[1] + 5;
            rect2.Width = ColumnWidths[2];
            g.DrawString("Artikelbezeichnung", drawFontBold, fgColor, rect2);
            rect2.X += ColumnWidths[2];
            rect2.Width = ColumnWidths[3];
            g.DrawString("Menge", drawFontBold, fgColor, rect2, sfRight);
            rect2.X += ColumnWidths[3];
            rect2.Width = ColumnWidths[4];
            // Column 4 holds the unit of measure and has no title.
            g.DrawString("", drawFontBold, fgColor, rect2, sfRight);
            rect2.X += ColumnWidths[4];
            rect2.Width = ColumnWidths[5];
            g.DrawString("Preis", drawFontBold, fgColor, rect2, sfRight);
            rect2.X += ColumnWidths[5];
            rect2.Width = ColumnWidths[6];
            g.DrawString("Betrag", drawFontBold, fgColor, rect2, sfRight);
        }

        /// <summary>
        /// Draws one row at y. It fills the full measured height when selected, and uses highlight
        /// text colour on that fill.
        /// </summary>
        private void DrawItem(int index, float y, Graphics g)
        {
            Brush fgColor = Enabled ? Brushes.Black : Brushes.Gray;
            // Wenn diese Position ausgewählt ist, den Hintergrund ausfüllen
            if (index == SelectedIndex)
            {
                RectangleF selectedRect = new RectangleF(0 , y, Width, ItemHeights[index]);
                g.FillRectangle(SystemBrushes.Highlight, selectedRect);
                fgColor = SystemBrushes.HighlightText;
            }
            PositionszeileItemView posItem = _Positionszeilen[index];
            RectangleF rect = new RectangleF(0, y, ColumnWidths[0], 16);
            g.DrawString(posItem.Positionsnummer.ToString(), Font, fgColor, rect, sfRight);
            rect.X += ColumnWidths[0];
            rect.Width = ColumnWidths[1];
            g.DrawString(posItem.Artikelnummer, Font, fgColor, rect, sfRight);
            rect.X += ColumnWidths[1] + 5;
            rect.Width = ColumnWidths[2];
            // The text column gets the whole row height so wrapped text can use the extra lines
            // CalculateItemHeights measured. It is set back to 16 for the single-line columns that
            // follow.
            rect.Height = ItemHeights[index];
            g.DrawString(posItem.Text, Font, fgColor, rect);
            rect.Height = 16;
            if (posItem.Sonderrabatt != 0.0 || posItem.Konditionenrabatt != 0.0)
            {
                // The discount note goes on the row's last line, one font height above its bottom.
                // That is the line CalculateItemHeights added for discounted rows. The next step
                // restores Y for the remaining columns.
                rect.Y += ItemHeights[index] - Font.Height;
                g.DrawString("(Konditionenrabatt: " + posItem.Konditionenrabatt.ToString() + "% / Sonderrabatt " + 
                    posItem.Sonderrabatt.ToString() + "%)", Font, fgColor, rect);
                rect.Y -= ItemHeights[index] - Font.Height;
            }
            rect.X += ColumnWidths[2];
            rect.Width = ColumnWidths[3];
            g.DrawString(posItem.Bestellmenge, Font, fgColor, rect, sfRight);
            rect.X += ColumnWidths[3];
            rect.Width = ColumnWidths[4];
            g.DrawString(posItem.Mengeneinheit, Font, fgColor, rect, sfRight);
            rect.X += ColumnWidths[4];
            rect.Width = ColumnWidths[5];
            g.DrawString(posItem.Preis, Font, fgColor, rect, sfRight);
            rect.X += ColumnWidths[5];
            rect.Width = ColumnWidths[6];
            g.DrawString(posItem.Positionswert, Font, fgColor, rect, sfRight);
        }

        /// <summary>
        /// Repaints so text switches between black and gray with the enabled state.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            this.Invalidate();

            base.OnEnabledChanged(e);
        }

        // BigFont wurde eingeführt für Kunden mit uralten Monitoren oder Projektoren,
        // die gedacht sind, dass man sie aus grosser Entfernung gut lesen kann, wobei die
        // Bildschirmauflösung aber auch zu gering ist, um bei kleiner Schrift auch nur
        // irgendwas zu erkennen.
        public bool BigFont
        {
            get
            {
                return _BigFont;
            }
            set
            {
                _BigFont = value;
                // Switches between 12 and 8 point. OnResize is called directly so the column
                // widths, row heights and scroll range follow the new font before repainting.
                Font = new Font("Arial", value?12:8);
                OnResize(null);
                Invalidate();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            const int baseWidth = 350;
            // The fixed columns plus the 5-pixel gap take 345 pixels, or 445 with BigFont, and the
            // reserve is 350 or 450. For example, Width 504 minus a 17-pixel scrollbar minus 350
            // leaves 137 for the text column. Narrow controls can make that width negative.
            int spaceSize = _BigFont? 450:baseWidth;
            ColumnWidths[0] = 50 + (_BigFont ? 20:0);
            ColumnWidths[1] = 70;
            ColumnWidths[2] = Width - vScrollBar1.Width - spaceSize;
            ColumnWidths[3] = 50 + (_BigFont ? 20 : 0);
            ColumnWidths[4] = 50 + (_BigFont ? 20 : 0);
            ColumnWidths[5] = 50 + (_BigFont ? 20 : 0);
            ColumnWidths[6] = 70 + (_BigFont ? 20 : 0);
            // Must follow the width assignments, because row heights are measured at
            // ColumnWidths[2].
            int height = CalculateItemHeights();

            // Einstellen der Scrollbar
            vScrollBar1.Minimum = 0;
            // One page is the visible area below the header. The Math.Max call keeps it from going
            // negative on very short controls.
            vScrollBar1.LargeChange = Math.Max(0, Height - 20);
            vScrollBar1.Maximum = height;
            // Any resize scrolls back to the top.
            vScrollBar1.Value = 0;
            // Breitenanpassen für editierbare Liste
            positionszeileEdit.Width = Width;
            // Gives the edit panel the same widths so its fields line up with the table columns.
            positionszeileEdit.ColumnsWidths = ColumnWidths;
        }

        #region Selection
        /// <summary>
        /// Hit-tests with the same layout walk as OnPaint. A click in the header or below the last
        /// row leaves index at -1, which clears the selection. A y exactly on a shared border
        /// selects the upper row, because of &lt;= and the break.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            int index = -1;
            float y = 20 - vScrollBar1.Value;
            for (int i = 0; _Positionszeilen != null && i < _Positionszeilen.Length; i++)
            {
                if (e.Y >= y && e.Y <= y + ItemHeights[i])
                {
                    index = i;
                    break;
                }
                y += ItemHeights[i];
            }
            if (index != SelectedIndex)
            {
                SelectedIndex = index;
                this.Invalidate();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // With no selection a double-click does nothing. Otherwise it opens the selected line
            // for editing.
            if (_SelectedIndex != -1)
                BeginEdit(false);
            base.OnDoubleClick(e);
        }
        #endregion

        #region ContextMenu
        protected override void OnEnter(EventArgs e)
        {
            // Builds a fresh context menu from the three shared items each time the control is
            // entered.
            SortedContextMenu contextMenu = new SortedContextMenu(Parent);
            contextMenu.AddMenuItem(MenuItemNew);
            contextMenu.AddMenuItem(MenuItemSave);
            contextMenu.AddMenuItem(MenuItemCancel);
            ContextMenu = contextMenu.CreateContextMenu();
            base.OnEnter(e);
        }
        #endregion
        #endregion

        #region Edit-Part

        #region Event-Handlers
        // Add new Position:
        public void New_Position(object sender, System.EventArgs e)
        {
            BeginEdit(true);
        }

        // Save the current Position:
        public void Save_Click(object sender, System.EventArgs e)
        {
            // A duplicate number is an error unless it belongs to the very line being edited. That
            // line is compared by reference, so an existing line can be saved under its own
            // number.
            int positionsnummer = positionszeileEdit.Positionsnummer;
            foreach (PositionszeileItem posItem in _Angebot.PositionszeileList)
            {
                if(posItem.Positionsnummer == positionsnummer && posItem != positionszeileEdit.Positionszeile)
                {
                    MessageBox.Show(this, "Es existiert bereits eine Positionszeile mit der Nummer " + positionsnummer.ToString() + "!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // An article line needs an article, and a text-block line needs a text block.
            // Otherwise the save stops with a message and the panel stays open.
            if (positionszeileEdit.Artikel == ArtikelItemView.KeinArtikel && positionszeileEdit.PositionsTyp == PositionszeilenTyp.Artikelposition)
            {
                MessageBox.Show(this, "Kein Artikel eingegeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (positionszeileEdit.TextbausteinView == null && positionszeileEdit.PositionsTyp == PositionszeilenTyp.Textbaustein)
            {
                MessageBox.Show(this, "Kein Textbaustein eingegeben!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            double menge;
            KopfzeileItem kopfzeileItem = (KopfzeileItem)_Angebot;
            Kontakt kunde = new Kontakt(_Firmendaten);
            // Reloads the customer from the offer header's customer number, for pricing the new
            // item.
            kunde.Refresh(kopfzeileItem.Kunde.Nummer, Common.DBAL.FetchDirection.Following);
            PositionszeileItem p_new;

            menge = positionszeileEdit.Menge;
            if (positionszeileEdit.PositionsTyp == PositionszeilenTyp.Textbaustein)
            {
                DAL.Textbausteine.Textbausteine textb = new DAL.Textbausteine.Textbausteine(_Firmendaten);
                textb.Refresh(positionszeileEdit.TextbausteinView.ID);
                // A new item is created even when an existing line is edited. It replaces the old
                // one further down.
                p_new = _Angebot.NewPosition(positionsnummer, kunde, textb,
                    _Firmendaten, DateTime.Now);
            }
            else
            {
                if (positionszeileEdit.Artikel == null)
                    return;
                DAL.Artikel.Artikel artikel = new DAL.Artikel.Artikel(_Firmendaten);
                artikel.Refresh(positionszeileEdit.Artikel);
                p_new = _Angebot.NewPosition(positionsnummer, kunde, artikel,
                    _Firmendaten, DateTime.Now, _Angebot.KopfzeileItem.Preisliste);
                // When the article ID prefix setting contains FLIESEN, quantities are rounded away
                // from zero to whole packages. For example, packages of 1.5 and quantity 4 give
                // 2.67, which becomes 3 packages and quantity 4.5. A quantity of -4 gives -4.5.
                // Quantity 3 gives exactly 2 and is kept. A quotient whose fraction rounds away at
                // Nachkommastellen also counts as whole and keeps the entered quantity.
                if (artikel != null && _Firmendaten.Projektschalter(ProjektschalterID.PrefixArtikelIDs).Contains("FLIESEN"))
                {
                    // FÜR FLIESEN DÜRFEN KEINE VIELFACHEN SANS PAKET-MENGEN EINGEGEBEN WERDEN!
                    double gebinde = artikel.Verpackungsmenge;
                    if ((gebinde != 0.0) && (gebinde != 1.0))
                    {
                        menge /= gebinde;
                        if (menge < 0) // NEGATIV...
                        {
                            if (Math.Round(menge, p_new.Nachkommastellen) < Math.Truncate(menge))
                            {
                                menge = Math.Truncate(menge) - 1.0;
                                menge = Math.Round(menge * gebinde, p_new.Nachkommastellen);
                            }
                            else
                                menge = Math.Round(positionszeileEdit.Menge, p_new.Nachkommastellen);
                        }
                        else
                        {
                            if (Math.Round(menge, p_new.Nachkommastellen) > Math.Truncate(menge))
                            {
                                menge = Math.Truncate(menge) + 1.0;
                                menge = Math.Round(menge * gebinde, p_new.Nachkommastellen);
                            }
                            else
                                menge = Math.Round(positionszeileEdit.Menge, p_new.Nachkommastellen);
                        }
                    }
                }
            }
            // Text, quantity, unit and price come from the panel, overriding what NewPosition
            // derived.
            p_new.Text = positionszeileEdit.Bezeichnung;
            p_new.Bestellmenge = menge;
            p_new.VerrechnungsmengeEinheit = positionszeileEdit.Mengeneinheit;
            p_new.Preis = positionszeileEdit.Preis;
            // An edited line keeps its discounts, while a new line starts with none.
            if (positionszeileEdit.Positionszeile != null)
            {
                p_new.Konditionenrabatt = positionszeileEdit.Positionszeile.Konditionenrabatt;
                p_new.Sonderrabatt = positionszeileEdit.Positionszeile.Sonderrabatt;
            }
            else
            {
                p_new.Konditionenrabatt = 0.0;
                p_new.Sonderrabatt = 0.0;
            }
            // Ersetzen der alten Position durch die neu eingegebene:
            if (positionszeileEdit.Positionszeile != null)
            {
                // Finds the edited line by reference and replaces it in place, before the list is
                // sorted.
                int index = _Angebot.PositionszeileList.IndexOf(positionszeileEdit.Positionszeile);
                _Angebot.PositionszeileList[index] = p_new;
            }
            else
                _Angebot.PositionszeileList.Add(p_new);
            Controls.Remove(positionszeileEdit);
            // Sorts by Positionsnummer and rebuilds the rows, so a changed number moves the line
            // to its place.
            _Angebot.PositionszeileList.Sort(new PositionszeilenSorter());
            _Positionszeilen = _Angebot.PositionszeileItemViewList(false);
            _Angebot.Update();
            CalculateItemHeights();
            // The selection follows the saved line to its sorted position.
            _SelectedIndex = _Angebot.PositionszeileList.IndexOf(p_new);
            float pos = 0;
            for (int i = 0; i < _SelectedIndex; i++)
            {
                pos += ItemHeights[i];
            }
            Invalidate();
            if (PositionChanged != null)
                PositionChanged(this, null);
            // After saving a new line, a further new-line edit opens right away for fast entry. An
            // edited line just closes the panel.
            if (positionszeileEdit.Positionszeile == null)
                BeginEdit(true);
            Focus();
        }

        // LÖschen der aktuellen Position:
        public void Delete_Click(object sender, EventArgs e)
        {
            DialogResult userResponse;
            // No is the default button, so pressing Enter does not delete.
            userResponse = MessageBox.Show(null, "Position tatsächlich löschen?",
                "Sicherheitsabfrage", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (userResponse == DialogResult.No)
                return;
            // An open edit is closed first. If it was a new line not yet saved, nothing is in the
            // list to delete, so the method stops there.
            if (positionszeileEdit.Parent == this)
            {
                Controls.Remove(positionszeileEdit);
                if (positionszeileEdit.Positionszeile == null)
                    return;		// Wenn gerade eine neue Position eingegeben wurde
            }
            if (_SelectedIndex == -1)
                return;
            _Angebot.PositionszeileList.RemoveAt(_SelectedIndex);
            _Angebot.Update();
            // Moves the selection to the new last row when the deleted row was last. It becomes -1
            // when the list is now empty.
            if (_Angebot.PositionszeileList.Count <= _SelectedIndex)
                _SelectedIndex = _Angebot.PositionszeileList.Count - 1;
            _Positionszeilen = _Angebot.PositionszeileItemViewList(false);
            CalculateItemHeights();
            Invalidate();
            if (PositionChanged != null)
                PositionChanged(this, null);
        }
        #endregion

        public void EndEdit()
        {
            Controls.Remove(positionszeileEdit);
        }
        /// <summary>
        /// Places the edit panel over the selected row, or directly below it for a new line. The
        /// panel is clamped to stay inside the control.
        /// </summary>
        private void BeginEdit(bool newPositionszeile)
        {
            float y = 20 - vScrollBar1.Value;
            // An invalid selection falls back to the last row. With no rows it becomes -1, and the
            // panel opens just under the header.
            if (_SelectedIndex == -1 || _SelectedIndex >= ItemHeights.Length)
                _SelectedIndex = ItemHeights.Length - 1;
            // Wenn überhaupt etwas gefunden wurde, auch wenn es real nicht sichtbar ist.
            if (_SelectedIndex != -1)
            {
                if (ItemHeights.Length != 0)
                {
                    for (int i = 0; i < _SelectedIndex; i++)
                        y += ItemHeights[i];
                    if(newPositionszeile && _SelectedIndex<ItemHeights.Length)
                        y += ItemHeights[_SelectedIndex];
                }
            }
            // For example, with no scroll and rows of 16 and 32, editing row 1 puts the top at 36,
            // and a new line after it goes at 68.
            positionszeileEdit.Top = (int)y;
            if (newPositionszeile)
                positionszeileEdit.Height = 50;
            else
            {
                if (_SelectedIndex != -1)
                    positionszeileEdit.Height = (int)ItemHeights[_SelectedIndex];
                // An existing row's panel is at least 50 pixels high and at most the area below
                // the header.
                if (positionszeileEdit.Height < 50)
                    positionszeileEdit.Height = 50;
                if (positionszeileEdit.Height > Height - 20)
                    positionszeileEdit.Height = Height - 20;
            }
            // Shifts the panel up so its bottom stays inside the control.
            if (positionszeileEdit.Bottom > Height)
                positionszeileEdit.Top = Height - positionszeileEdit.Height;
            positionszeileEdit.Firmendaten = _Firmendaten;
            if (newPositionszeile)
            {
                // When a new-line panel sits at the bottom edge, the scroll range grows by the
                // panel height.
                if (positionszeileEdit.Bottom == Height)
                {
                    vScrollBar1.Maximum += positionszeileEdit.Height;
                    vScrollBar1.Value = vScrollBar1.Maximum - Height + positionszeileEdit.Height;
                }
                positionszeileEdit.Positionszeile = null;
                // The first line gets number 10. Later ones get the last line's number plus 10,
                // which after the sort in Save_Click is the highest. For example, 30 gives 40.
                if (_Angebot.PositionszeileList.Count == 0)
                {
                    positionszeileEdit.Positionsnummer = 10;
                }
                else
                    positionszeileEdit.Positionsnummer =
                        ((PositionszeileItem)_Angebot.PositionszeileList[_Angebot.PositionszeileList.Count - 1]).Positionsnummer + 10;
            }
            else
                positionszeileEdit.Positionszeile = (PositionszeileItem)
                    _Angebot.PositionszeileList[_SelectedIndex];
            // Adding the panel starts the edit. Save_Click, Delete_Click and EndEdit end it by
            // removing the panel again.
            Controls.Add(positionszeileEdit);
            positionszeileEdit.Select();
        }
        #endregion
        // Berechnet die ungefähren Höhen der einzelnen Zeilen und liefert die Gesamthöhe zurück
        private int CalculateItemHeights()
        {
            // With no rows the height array is emptied, so OnPaint and BeginEdit see zero rows.
            if (_Positionszeilen == null)
            {
                ItemHeights = new float[0];
                return 0;
            }
            ItemHeights = new float[_Positionszeilen.Length];
            Graphics g = this.CreateGraphics();
            float height = 0;
            // Positionszeilen durchmustern
            for (int i = 0; i < _Positionszeilen.Length; i++)
            {
                // Each row is measured with its text wrapped at the text-column width. A discount
                // adds one font height for the discount note, and every row is at least 16 pixels
                // high.
                ItemHeights[i] = g.MeasureString(_Positionszeilen[i].Text, Font, ColumnWidths[2]).Height;
                if (_Positionszeilen[i].Sonderrabatt != 0.0 || _Positionszeilen[i].Konditionenrabatt != 0.0)
                    ItemHeights[i] += Font.Height;
                if (ItemHeights[i] < 16)
                    ItemHeights[i] = 16;
                height += ItemHeights[i];
            }
            // The scroll range covers all rows, and one small step is one text line of at least 16
            // pixels.
            vScrollBar1.Maximum = (int)height;
            vScrollBar1.SmallChange = Math.Max(16, Font.Height);
            return (int)height;
        }

        #region Scrolling
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // Repaints only when the position actually changed.
            if (e.NewValue != e.OldValue)
                this.Invalidate();
        }

        private void vScrollBar1_MouseWheel(object sender, MouseEventArgs e)
        {
            int newValue;
            int SmallChange = Math.Max(16, Font.Height);
            // Integer division counts whole wheel notches. For example, Delta 120 with a 13-pixel
            // font scrolls up 16 pixels, -240 scrolls down 32, and a partial delta of 60 does
            // nothing.
            int change = e.Delta / 120 * SmallChange;
            // Clamps between the minimum and the maximum minus the scrollbar height plus one step.
            // Only a real change triggers a repaint.
            newValue = Math.Max(vScrollBar1.Minimum, Math.Min(vScrollBar1.Maximum - vScrollBar1.Height + SmallChange, (vScrollBar1.Value - change)));
            if (newValue != vScrollBar1.Value)
            {
                vScrollBar1.Value = newValue;
                this.Invalidate();
            }
        }
        #endregion
    }
}
