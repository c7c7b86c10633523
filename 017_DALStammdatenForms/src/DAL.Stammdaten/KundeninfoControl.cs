/*
 * Paints a scrollable list of customer info entries by hand, without child controls. UpdateView
 * loads the entries for the parent's current contact, measures each one with MeasureItem into
 * ItemHeights, and sizes the scrollbar to the sum of those heights. OnPaint walks the cached
 * heights, offset by the scrollbar value, and calls DrawItem for each visible entry. DrawItem puts
 * an invoice header wherever the invoice number changes, then a position row, the entry text and
 * its discount lines. Page and arrow keys, the mouse wheel and the scrollbar change
 * vScrollBar1.Value and repaint. OnResize measures again, because heights depend on the width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Auftragsbearbeitung;
using DAL.Konstanten;
using DAL.Stammdaten;

namespace DAL.Kontakte.Forms
{
	// Klasse KundeninfoControl   #############################################
	/// <summary>
	/// Steuerelement zur Anzeige der Auftragsbearbeitungdaten
	/// </summary>
	public class KundeninfoControl: ControlBase
	{
		#region öffentliche Ereignisse	
		#endregion öffentliche Ereignisse	

		#region private Variablen
		// private Designervariablen
		/// <summary>
		/// Designervariablen
		/// </summary>
		private System.Windows.Forms.VScrollBar vScrollBar1;
		/// <summary>
		/// Regular font for measuring and for body text. The bold font below is used for headers
		/// and the position row.
		/// </summary>
		private System.Drawing.Font drawFont = new System.Drawing.Font("Arial", 8);
		private System.Drawing.Font drawFontBold = new System.Drawing.Font("Arial", 8, System.Drawing.FontStyle.Bold);

		/// <summary>
		/// Stays null until the first UpdateView, and OnPaint draws nothing while it is null.
		/// </summary>
		private KundeninfoViewList KundenInfos = null;
		/// <summary>
		/// Runs parallel to KundenInfos, so ItemHeights[i] is the pixel height of entry i. Both are
		/// replaced in the same UpdateView call so that OnPaint's indexes match.
		/// </summary>
		private int[] ItemHeights = new Int32[0];

		/// <summary>
		/// Referenz auf das Parent-Steuerelement (Kontakte)
		/// </summary>
		private KontakteControl _KontakteControl = null;
		#endregion private Variablen

		#region public Konstruktoren/Methoden/Eigenschaften
		/// <summary>
		/// Konstruktor des KundeninfoControl.
		/// </summary>
		public KundeninfoControl():base()
		{
			// Dieser Aufruf ist für den Windows.Forms-Designer erforderlich.
			InitializeComponent();
			// The control paints everything itself in OnPaint into an off-screen buffer and skips
			// the separate background erase, which avoids flicker while scrolling.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// Konstruktor des KundeninfoControl.
		/// </summary>
		public KundeninfoControl(KontakteControl _KontakteControl):base()
		{
			// Supplies the company data and the current contact. Without it, OnResize returns
			// early.
			this._KontakteControl = _KontakteControl;
			
			// Dieser Aufruf ist für den Windows.Forms-Designer erforderlich.
			InitializeComponent();
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// alle TextBoxen aktualisieren
		/// </summary>
		public override void UpdateView()
		{
			KundenInfos = _KontakteControl._FirmenDaten.Kundeninformationen(new KontakteItemView(_KontakteControl._AktuellerKontakt));
			
			int totalHeight = 0;
			ItemHeights = new int[KundenInfos.Count];
			// A Graphics for the control's own device, so measured text sizes match painting. It
			// is disposed once the loop ends.
			Graphics g = CreateGraphics();
			for (int i = 0; i < KundenInfos.Count; i++)
			{
				// Heights are measured at the current Width. That is why OnResize calls this
				// method again.
				int h = MeasureItem(g, i);
				ItemHeights[i] = h;
				totalHeight += h;
			}
			g.Dispose();
			
			vScrollBar1.Minimum = 0;
			// One page step equals the visible height.
			vScrollBar1.LargeChange = Height;
			// The total content height. For example, entries of 80, 50 and 50 px give Maximum 180.
			vScrollBar1.Maximum = totalHeight;
			// Each update, resize included, scrolls back to the top.
			vScrollBar1.Value = 0;
		}
		#endregion private Methoden

		#region private Ereignisbehandlung
		/// <summary>
		/// Änderung der Fenstergröße
		/// </summary>
		protected override void OnResize(EventArgs e) 
		{
			base.OnResize(e);
			// With no parent, no contact or an empty contact there is nothing to load, and
			// UpdateView would dereference missing data.
			if (_KontakteControl == null) return;
			if (_KontakteControl._AktuellerKontakt == null) return;
			if (_KontakteControl._AktuellerKontakt.Empty) return;
			UpdateView();
			this.Invalidate();
		}

		/// <summary>
		/// zeichnen
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) 
		{
			base.OnPaint (e);
			if (KundenInfos == null) return;

			// Entry tops are kept in control coordinates. With Value 100 and heights 80 and 50,
			// entry 0 spans -100..-20 and is skipped because y + h ≤ 0; entry 1 starts at -20 and
			// is partly drawn.
			int y = -vScrollBar1.Value;
			for (int i = 0; i < KundenInfos.Count; i++){
				int h = ItemHeights[i];
				if (y + h > 0)
					DrawItem(e.Graphics, i, y);
				y += h;
				// Stops once the next entry would start below the bottom edge.
				if (y > Height) return;
			}
		}

		#region Vom Windows-Formular-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode kann mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.Location = new System.Drawing.Point(759, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 512);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // KundeninfoControl
            // 
            this.Controls.Add(this.vScrollBar1);
            this.Name = "KundeninfoControl";
            this.Size = new System.Drawing.Size(776, 512);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.KundeninfoControl_MouseWheel);
            this.ResumeLayout(false);

		}
		#endregion Vom Windows-Formular-Designer generierter Code
		#endregion private Ereignisbehandlung

		#region private Methoden
		/// <summary>
		/// Höhe eines Eintrags ermitteln
		/// </summary>
		/// <param name="g">Graphics zum Messen</param>
		/// <param name="index">Index des Eintrags</param>
		/// <returns>Höhe in Pixel</returns>
		private int MeasureItem(Graphics g, int index) 
		{
			KundeninfoItemView KundenInfoItem = KundenInfos[index] as KundeninfoItemView;
			// Entries that are not KundeninfoItemView get height 0. DrawItem skips them as well.
			if (KundenInfoItem == null) return 0;
			
			// For index 0 this is the entry itself, which is why the header test below also checks
			// index == 0.
			KundeninfoItemView KundenInfoItemPrevious = KundenInfos[index == 0 ? 0 : index - 1] as KundeninfoItemView;
			
			int w = Width-vScrollBar1.Width;
			
			string MessageText = KundenInfoItem.Bezeichnung;
			bool Cont = true;
			// Removes every trailing "\r\n" pair, so "abc\r\n\r\n" becomes "abc". Trailing blank
			// lines therefore add no height. DrawItem uses the same loop, so the measured and
			// drawn text match.
			while (Cont)
			{
				if (MessageText!="") 
				{
					if (MessageText.EndsWith("\r\n"))
					{
						MessageText = MessageText.Substring(0,MessageText.Length-2);
					}
					else
					{
						Cont = false;
					}
				}
				else Cont = false;
			}

			// The wrap width w-310 equals the text rectangle width in DrawItem, so line breaks
			// match when drawn.
			SizeF d = g.MeasureString(MessageText, drawFont, w-310);

			// One extra line for each non-zero discount, matching the discount sentences DrawItem
			// writes.
			if (KundenInfoItem.Konditionenrabatt!=0) d.Height += drawFont.Height;
			if (KundenInfoItem.Sonderrabatt!=0) d.Height += drawFont.Height;

			// At least two lines plus 2 px, which leaves room for the position row and one text
			// line.
			if (d.Height < 2*drawFont.Height + 2) d.Height = 2*drawFont.Height + 2;
				
			// 30 px for the invoice header band. DrawItem moves down 20 and gives up 30 of the
			// height when it draws the header.
			if (KundenInfoItemPrevious.Rechnungsnummer != KundenInfoItem.Rechnungsnummer || index==0) d.Height += 30;

			// Adds 20 px of spacing. If drawFont.Height were 14 and the text one line: max(14, 30)
			// = 30, plus 30 for a first entry, plus 20, gives 80.
			return (int)d.Height + 20;																						
		}

		/// <summary>
		/// Höhe eines Eintrags ermitteln
		/// </summary>
		/// <param name="g">Graphics zum Messen</param>
		/// <param name="KundenInfoItem">Eintrag</param>
		/// <param name="VorherigeRechnungsnummer">Rechnungsnummer des vorherigen Eintrags</param>
		/// <param name="Font">Schrift für die Rabattzeilen</param>
		/// <returns>Höhe in Pixel</returns>
		private int MeasureItem(Graphics g, KundeninfoItemView KundenInfoItem, int VorherigeRechnungsnummer, Font Font) 
		{
			if (KundenInfoItem == null) return 0;
			
			int w = Width-vScrollBar1.Width;
			
			string MessageText = KundenInfoItem.Bezeichnung;
			bool Cont = true;
			while (Cont)
			{
				if (MessageText!="") 
				{
					if (MessageText.EndsWith("\r\n"))
					{
						MessageText = MessageText.Substring(0,MessageText.Length-2);
					}
					else
					{
						Cont = false;
					}
				}
				else Cont = false;
			}

			SizeF d = g.MeasureString(MessageText, drawFont, w-310);

			if (KundenInfoItem.Konditionenrabatt!=0) d.Height += Font.Height;
			if (KundenInfoItem.Sonderrabatt!=0) d.Height += Font.Height;

			if (d.Height < 2*Font.Height + 2) d.Height = 2*Font.Height + 2;
				
			// Unlike the index-based overload, this one takes the previous number from the caller,
			// adds the header whenever the current number is 0, and uses the Font parameter for
			// the discount and minimum lines.
			if (VorherigeRechnungsnummer != KundenInfoItem.Rechnungsnummer || KundenInfoItem.Rechnungsnummer==0) d.Height += 30;

			return (int)d.Height + 20;																						
		}

		/// <summary>
		/// Draws entry index with its top at y. The rectangle height comes from MeasureItem, so it
		/// agrees with OnPaint's cached heights while the width is unchanged.
		/// </summary>
		private void DrawItem(Graphics g, int index, int y) 
		{
			KundeninfoItemView KundenInfoItem = null;
			KundeninfoItemView KundenInfoItemPrevious = null;
			if (KundenInfos.Count > 0) 
			{
				KundenInfoItem = KundenInfos[index] as KundeninfoItemView;
			}
			if (KundenInfoItem == null)
				return;

			KundenInfoItemPrevious = KundenInfos[index == 0 ? 0 : index - 1] as KundeninfoItemView;

			Rectangle rc = new Rectangle(0, y, Width-vScrollBar1.Width, MeasureItem(g, index));

			if (KundenInfoItemPrevious.Rechnungsnummer != KundenInfoItem.Rechnungsnummer || index==0) 
			{
				// A 3 px black bar separates one invoice from the next.
				RectangleF rectanglF = new RectangleF(rc.Left, rc.Top, rc.Width, 3);
				g.FillRectangle(Brushes.Black, rectanglF);

				string RechnungsDatumArtnummer =  KundenInfoItem.Rechnungsdatum.ToLongDateString() + ", BelegNr: " + KundenInfoItem.Rechnungsnummer;
				
				KonstantenViewList konstanten = _KontakteControl._FirmenDaten.Konstanten.Auftragsart;
				// Stays "Rechnung" unless an Auftragsart constant with the entry's number exists.
				// The first match supplies its Bezeichnung, except number 1, which stays
				// "Rechnung".
				string ArtText = "Rechnung";
				foreach(KonstantenItemView konstantenItemView in konstanten)
				{
					if (konstantenItemView.Nummer == KundenInfoItem.Auftragsart) 
					{
						ArtText = (konstantenItemView.Nummer == 1) ? "Rechnung" : konstantenItemView.Bezeichnung;
						break;
					}
				}

				RechnungsDatumArtnummer = RechnungsDatumArtnummer + ", " + ArtText;
				
				g.DrawString(RechnungsDatumArtnummer, drawFontBold, Brushes.Black, rc.Left, rc.Top+5);
				// The header takes 20 px. Together with the 10 px below, this uses up the 30 px
				// added in MeasureItem.
				rc.Y += 20;
				rc.Height -= 30;
			}

			string Positionsüberschrift;
			try 
			{
				// The result is discarded; parsing only tests for a numeric article number. Text,
				// or numbers too large for int such as "99999999999", throw and fall through to
				// the switch.
				int.Parse(KundenInfoItem.Artikelnummer);
				Positionsüberschrift = "Artikelnummer: " + KundenInfoItem.Artikelnummer;
				if (KundenInfoItem.ArtikelCode != "") Positionsüberschrift += " / Artikelcode: " + KundenInfoItem.ArtikelCode;;					
			}
			catch (Exception)
			{
				switch (KundenInfoItem.Artikelnummer) 
				{
					// "" shows "Individualtext" and "T" shows "Textbaustein". Anything else, e.g.
					// "A-12", is shown unchanged.
					case "":
						Positionsüberschrift = "Individualtext";
						break;
					case "T":
						Positionsüberschrift = "Textbaustein";
						break;
					default:
						Positionsüberschrift = KundenInfoItem.Artikelnummer;
						break;
				}
			}


			// Height of one bold line, used to place the entry text below the position row.
			float zeilenhöhe = g.MeasureString("X", drawFontBold, rc.Width).Height;

															// Zeile mit Positionsnr, Menge, Preise
			Rectangle rcText = new Rectangle(rc.Left, rc.Top, 60, rc.Height);
			g.DrawString(KundenInfoItem.Positionsnummer.ToString(), drawFontBold, Brushes.Black, rcText);

			rcText.X += rcText.Width+10;
			// With W = Width minus the scrollbar, the heading starts at x 70 and is W-350 wide.
			// The four 60 px columns then start at W-270, W-200, W-130 and W-60, ending at W.
			rcText.Width = Width-vScrollBar1.Width-350;
			g.DrawString(Positionsüberschrift, drawFontBold, Brushes.Black, rcText);

			StringFormat justRight = new StringFormat();
			justRight.Alignment = StringAlignment.Far;
			
			bool preisundmengedrucken = true;
			// When quantity and price are both 0, all four numeric columns stay blank.
			if (KundenInfoItem.Menge == 0 & KundenInfoItem.Preis == 0) preisundmengedrucken = false;

			rcText.X += rcText.Width+10;
			rcText.Width = 60;
			if (preisundmengedrucken) g.DrawString(KundenInfoItem.Menge.ToString(), drawFont, Brushes.Black, rcText, justRight);

			rcText.X += rcText.Width+10;
			rcText.Width = 60;
			if (preisundmengedrucken) g.DrawString(KundenInfoItem.Währung, drawFont, Brushes.Black, rcText, justRight);

			rcText.X += rcText.Width+10;
			rcText.Width = 60;
			if (preisundmengedrucken) 
			{
				// For Auftragsart above 10 the price is shown negated.
				if (KundenInfoItem.Auftragsart > 10) g.DrawString((KundenInfoItem.Preis*-1).ToString("#,##0.00"), drawFont, Brushes.Black, rcText, justRight);
				else g.DrawString(KundenInfoItem.Preis.ToString("#,##0.00"), drawFont, Brushes.Black, rcText, justRight);
			}

			rcText.X += rcText.Width+10;
			rcText.Width = 60;
			if (preisundmengedrucken) g.DrawString(KundenInfoItem.Positionswert.ToString("#,##0.00"), drawFont, Brushes.Black, rcText, justRight);

										// eigentlicher Positionstext

			rcText.Y += (int)zeilenhöhe;
			rcText.Height -= (int)zeilenhöhe;
			// Text is indented to the heading column, and its width W-310 equals MeasureItem's
			// wrap width.
			rcText.X = 70;
			rcText.Width = Width-vScrollBar1.Width-310;
			
			string MessageText = KundenInfoItem.Bezeichnung;
			bool Cont = true;
			while (Cont)
			{
				if (MessageText!="") 
				{
					if (MessageText.EndsWith("\r\n"))
					{
						MessageText = MessageText.Substring(0,MessageText.Length-2);
					}
					else
					{
						Cont = false;
					}
				}
				else Cont = false;
			}
			g.DrawString(MessageText, drawFont, Brushes.Black, rcText);
			// Advances by the measured text height so the discount lines come below it.
			rcText.Y += (int)g.MeasureString(MessageText, drawFont, rcText.Width).Height;
										// ggf. Kondirabatt Sonderrabatt
			
			if (KundenInfoItem.Konditionenrabatt!=0) 
			{
				g.DrawString("Bei dieser Position wurden " + KundenInfoItem.Konditionenrabatt.ToString() + "% Konditionenrabatt gewährt.", drawFont, Brushes.Black, rcText);
				rcText.Y += drawFont.Height;
			}
			
			if (KundenInfoItem.Sonderrabatt!=0) g.DrawString("Bei dieser Position wurden " + KundenInfoItem.Sonderrabatt.ToString() + "% Sonderrabatt gewährt.", drawFont, Brushes.Black, rcText);
			rcText.Y += drawFont.Height;
		}


		#endregion private Methoden

		private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			// Repaints only when the position actually changed.
			if (e.NewValue != e.OldValue) Invalidate();
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			switch (keyData) 
			{
				case Keys.Next:
					// Steps down unless the step would reach Maximum, otherwise it clamps to
					// Maximum-20. With Maximum 500, LargeChange 300 and Value 250, the sum 550 ≥
					// 500 gives Value 480. If Maximum is below 20 the value stays.
					if (vScrollBar1.Value + vScrollBar1.LargeChange < vScrollBar1.Maximum)
					{
						vScrollBar1.Value += vScrollBar1.LargeChange;
					}
					else
					{
						if (vScrollBar1.Maximum >=20) vScrollBar1.Value = vScrollBar1.Maximum-20;
					}
					Invalidate();
					return true;
				case Keys.Down:
					if (vScrollBar1.Value + vScrollBar1.SmallChange < vScrollBar1.Maximum)
					{
						vScrollBar1.Value += vScrollBar1.SmallChange;
					}
					else
					{
						if (vScrollBar1.Maximum >=20) vScrollBar1.Value = vScrollBar1.Maximum-20;
					}
					Invalidate();
					return true;
				case Keys.Prior:
					// Upward steps clamp at 0.
					if (vScrollBar1.Value - vScrollBar1.LargeChange > 0)
					{
						vScrollBar1.Value -= vScrollBar1.LargeChange;
					}
					else
					{
						vScrollBar1.Value = 0;
					}
					Invalidate();
					return true;
				case Keys.Up:
					if (vScrollBar1.Value - vScrollBar1.SmallChange > 0)
					{
						vScrollBar1.Value -= vScrollBar1.SmallChange;
					}
					else
					{
						vScrollBar1.Value = 0;
					}
					Invalidate();
					return true;
			}
			return false;
		}

		private void KundeninfoControl_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The wheel delta is used directly as pixels, so a standard 120 notch scrolls 120 px.
			// A negative delta scrolls down.
			int SmallChange = Math.Abs(e.Delta);
			
			if (e.Delta < 0) 
			{
				if (vScrollBar1.Value + SmallChange < vScrollBar1.Maximum)
				{
					vScrollBar1.Value += SmallChange;
				}
				else
				{
					if (vScrollBar1.Maximum >=20) vScrollBar1.Value = vScrollBar1.Maximum-20;
				}
				Invalidate();
			} 
			else 
			{
				if (vScrollBar1.Value - SmallChange > 0)
				{
					vScrollBar1.Value -= SmallChange;
				}
				else
				{
					vScrollBar1.Value = 0;
				}
				Invalidate();
			}
		}
	}
}
