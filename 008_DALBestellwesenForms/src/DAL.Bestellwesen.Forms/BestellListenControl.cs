/*
 * A WinForms filter panel for the open-deliveries report, with ranges for supplier number,
 * delivery date and order number plus a sort choice. InitViewLists sets the default ranges and
 * binds the lookup lists from the company data. Print and PrintPreview both build a restriction
 * object through PrepareRestrictions, load the matching open deliveries and pass them to the
 * report, sent either to the printer or to a preview window. If a number field does not parse, the
 * action stops with a message before any report is built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL;
using DAL.Bestellwesen.Reports;
using DAL.Common;
using Teslab.AutoScalePanel;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Kontakte.Forms;
using DAL.Stammdaten;
using DAL.Auftrag.Forms;

namespace DAL.Bestellwesen.Forms
{
	public class BestellListenControl: ControlBaseFirmenDaten, Common.Forms.ControlPrint
	{
		private System.Windows.Forms.Label LabelLieferantennummerBis;
		private System.Windows.Forms.Label LabelLieferantennummerVon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxLieferantBis;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxLieferantVon;
		private System.Windows.Forms.Label LabelLieferdatumBis;
		private System.Windows.Forms.Label LabelLieferdatumVon;
		private System.Windows.Forms.DateTimePicker DateTimeLieferdatumBis;
		private System.Windows.Forms.DateTimePicker DateTimeLieferdatumVon;
		protected DAL.Auftrag.Forms.TextBoxKopfzeile TextBoxBestellauftragBis;
		protected DAL.Auftrag.Forms.TextBoxKopfzeile TextBoxBestellauftragVon;
		private System.Windows.Forms.Label LabelAuftragsnummerBis;
		private System.Windows.Forms.Label LabelAuftragsnummerVon;
		private System.Windows.Forms.ComboBox ComboBoxSortierung;
		private System.Windows.Forms.Label LabelSortierung;
		private AutoScalePanel Panel;

		/// <summary>
		/// Passes null company data and registers no menu entries, so only the FirmenDaten
		/// constructor offers the print shortcuts.
		/// </summary>
		public BestellListenControl() : base(null) 
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
	
		public BestellListenControl(FirmenDaten fd) : base(fd)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// F8 prints directly and F9 opens a preview; both build their filter through
			// PrepareRestrictions.
			this.AddMenuItem("Drucken", new System.EventHandler(this.Print), Shortcut.F8);
			this.AddMenuItem("Druckvorschau", new System.EventHandler(this.PrintPreview), Shortcut.F9);
		}

		private void InitializeComponent()
		{
			Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelSortierung = new System.Windows.Forms.Label();
			this.LabelAuftragsnummerBis = new System.Windows.Forms.Label();
			this.LabelAuftragsnummerVon = new System.Windows.Forms.Label();
			this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
			this.TextBoxBestellauftragBis = new DAL.Auftrag.Forms.TextBoxKopfzeile();
			this.TextBoxBestellauftragVon = new DAL.Auftrag.Forms.TextBoxKopfzeile();
			this.LabelLieferdatumBis = new System.Windows.Forms.Label();
			this.LabelLieferdatumVon = new System.Windows.Forms.Label();
			this.DateTimeLieferdatumBis = new System.Windows.Forms.DateTimePicker();
			this.DateTimeLieferdatumVon = new System.Windows.Forms.DateTimePicker();
			this.LabelLieferantennummerBis = new System.Windows.Forms.Label();
			this.LabelLieferantennummerVon = new System.Windows.Forms.Label();
			this.TextBoxLieferantBis = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxLieferantVon = new DAL.Kontakte.Forms.TextBoxKontakt();
			Panel.SuspendLayout();
			SuspendLayout();

			Panel.Controls.Add(this.LabelSortierung);
			Panel.Controls.Add(this.LabelAuftragsnummerBis);
			Panel.Controls.Add(this.LabelAuftragsnummerVon);
			Panel.Controls.Add(this.ComboBoxSortierung);
			Panel.Controls.Add(this.TextBoxBestellauftragBis);
			Panel.Controls.Add(this.TextBoxBestellauftragVon);
			Panel.Controls.Add(this.LabelLieferdatumBis);
			Panel.Controls.Add(this.LabelLieferdatumVon);
			Panel.Controls.Add(this.DateTimeLieferdatumBis);
			Panel.Controls.Add(this.DateTimeLieferdatumVon);
			Panel.Controls.Add(this.LabelLieferantennummerBis);
			Panel.Controls.Add(this.LabelLieferantennummerVon);
			Panel.Controls.Add(this.TextBoxLieferantBis);
			Panel.Controls.Add(this.TextBoxLieferantVon);
			Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			Panel.Location = new Point(0, 0);
			Panel.Name = "Panel";
			Panel.Size = new Size(615, 119);
			Panel.TabIndex = 0;
		
			this.LabelSortierung.AutoSize = true;
			this.LabelSortierung.Location = new Point(11, 86);
			this.LabelSortierung.Name = "LabelSortierung";
			this.LabelSortierung.Size = new Size(55, 13);
			this.LabelSortierung.TabIndex = 231;
			this.LabelSortierung.Text = "Sortierung";
			this.LabelAuftragsnummerBis.AutoSize = true;
			this.LabelAuftragsnummerBis.Location = new Point(381, 60);
			this.LabelAuftragsnummerBis.Name = "LabelAuftragsnummerBis";
			this.LabelAuftragsnummerBis.Size = new Size(20, 13);
			this.LabelAuftragsnummerBis.TabIndex = 230;
			this.LabelAuftragsnummerBis.Text = "bis";
			this.LabelAuftragsnummerVon.AutoSize = true;
			this.LabelAuftragsnummerVon.Location = new Point(11, 60);
			this.LabelAuftragsnummerVon.Name = "LabelAuftragsnummerVon";
			this.LabelAuftragsnummerVon.Size = new Size(104, 13);
			this.LabelAuftragsnummerVon.TabIndex = 229;
			this.LabelAuftragsnummerVon.Text = "Auftragsnummer von";
			this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxSortierung.Items.AddRange(new object[] {
	"Lieferantennummer",
	"Lieferdatum"});
			this.ComboBoxSortierung.Location = new Point(150, 86);
			this.ComboBoxSortierung.Name = "ComboBoxSortierung";
			this.ComboBoxSortierung.Size = new Size(184, 21);
			this.ComboBoxSortierung.TabIndex = 228;
			this.TextBoxBestellauftragBis.DefaultValue = null;
			this.TextBoxBestellauftragBis.KopfzeileItemView = null;
			this.TextBoxBestellauftragBis.Location = new Point(416, 60);
			this.TextBoxBestellauftragBis.MaxLength = 8;
			this.TextBoxBestellauftragBis.Name = "TextBoxBestellauftragBis";
			this.TextBoxBestellauftragBis.SearchColumn = DAL.Auftrag.KopfzeileViewListSortColumns.Verwaltungsnummer;
			this.TextBoxBestellauftragBis.Size = new Size(184, 20);
			this.TextBoxBestellauftragBis.TabIndex = 62;
			this.TextBoxBestellauftragBis.Text = "-1";
			this.TextBoxBestellauftragBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBestellauftragBis.Verwaltungsnummer = -1;
			this.TextBoxBestellauftragVon.DefaultValue = null;
			this.TextBoxBestellauftragVon.KopfzeileItemView = null;
			this.TextBoxBestellauftragVon.Location = new Point(150, 60);
			this.TextBoxBestellauftragVon.MaxLength = 8;
			this.TextBoxBestellauftragVon.Name = "TextBoxBestellauftragVon";
			this.TextBoxBestellauftragVon.SearchColumn = DAL.Auftrag.KopfzeileViewListSortColumns.Verwaltungsnummer;
			this.TextBoxBestellauftragVon.Size = new Size(184, 20);
			this.TextBoxBestellauftragVon.TabIndex = 61;
			this.TextBoxBestellauftragVon.Text = "-1";
			this.TextBoxBestellauftragVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxBestellauftragVon.Verwaltungsnummer = -1;
			this.LabelLieferdatumBis.AutoSize = true;
			this.LabelLieferdatumBis.Location = new Point(381, 34);
			this.LabelLieferdatumBis.Name = "LabelLieferdatumBis";
			this.LabelLieferdatumBis.Size = new Size(20, 13);
			this.LabelLieferdatumBis.TabIndex = 48;
			this.LabelLieferdatumBis.Text = "bis";
			this.LabelLieferdatumVon.AutoSize = true;
			this.LabelLieferdatumVon.Location = new Point(11, 34);
			this.LabelLieferdatumVon.Name = "LabelLieferdatumVon";
			this.LabelLieferdatumVon.Size = new Size(83, 13);
			this.LabelLieferdatumVon.TabIndex = 47;
			this.LabelLieferdatumVon.Text = "Lieferdatum von";
			this.DateTimeLieferdatumBis.Location = new Point(416, 34);
			this.DateTimeLieferdatumBis.Name = "DateTimeLieferdatumBis";
			this.DateTimeLieferdatumBis.Size = new Size(184, 20);
			this.DateTimeLieferdatumBis.TabIndex = 46;
			this.DateTimeLieferdatumVon.Location = new Point(150, 34);
			this.DateTimeLieferdatumVon.Name = "DateTimeLieferdatumVon";
			this.DateTimeLieferdatumVon.Size = new Size(184, 20);
			this.DateTimeLieferdatumVon.TabIndex = 45;
			this.LabelLieferantennummerBis.AutoSize = true;
			this.LabelLieferantennummerBis.Location = new Point(381, 8);
			this.LabelLieferantennummerBis.Name = "LabelLieferantennummerBis";
			this.LabelLieferantennummerBis.Size = new Size(20, 13);
			this.LabelLieferantennummerBis.TabIndex = 44;
			this.LabelLieferantennummerBis.Text = "bis";
			this.LabelLieferantennummerVon.AutoSize = true;
			this.LabelLieferantennummerVon.Location = new Point(11, 8);
			this.LabelLieferantennummerVon.Name = "LabelLieferantennummerVon";
			this.LabelLieferantennummerVon.Size = new Size(118, 13);
			this.LabelLieferantennummerVon.TabIndex = 43;
			this.LabelLieferantennummerVon.Text = "Lieferantennummer von";
			this.TextBoxLieferantBis.DefaultValue = null;
			this.TextBoxLieferantBis.KontaktView = null;
			this.TextBoxLieferantBis.Location = new Point(416, 8);
			this.TextBoxLieferantBis.MaxLength = 6;
			this.TextBoxLieferantBis.Name = "TextBoxLieferantBis";
			this.TextBoxLieferantBis.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontaktnummer;
			this.TextBoxLieferantBis.Size = new Size(184, 20);
			this.TextBoxLieferantBis.TabIndex = 42;
			this.TextBoxLieferantBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxLieferantVon.DefaultValue = null;
			this.TextBoxLieferantVon.KontaktView = null;
			this.TextBoxLieferantVon.Location = new Point(150, 8);
			this.TextBoxLieferantVon.MaxLength = 6;
			this.TextBoxLieferantVon.Name = "TextBoxLieferantVon";
			this.TextBoxLieferantVon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontaktnummer;
			this.TextBoxLieferantVon.Size = new Size(184, 20);
			this.TextBoxLieferantVon.TabIndex = 41;
			this.TextBoxLieferantVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.Controls.Add(Panel);
			this.HeaderText = "offene Bestellungen";
			this.Name = "BestellListenControl";
			this.ProgID = "D510:";
			this.Size = new Size(615, 119);
			Panel.ResumeLayout(false);
			Panel.PerformLayout();
			ResumeLayout(false);
		}

		#region "Statements"
		/// <summary>
		/// Returns early in the designer, where no company data exists for the lookups below. The
		/// defaults 0 to 999999 cover every supplier number that fits the six-character MaxLength.
		/// </summary>
		public override void InitViewLists()
		{
			if(DesignMode) return;

			TextBoxLieferantVon.Text = "0";
			// The cast requires _FirmenDaten to be a FirmenStammdaten; any other type throws
			// InvalidCastException here.
			TextBoxLieferantVon.AdressenViewList = ((FirmenStammdaten)_FirmenDaten).LieferantenViewList;
			TextBoxLieferantVon.AllowNewKontaktnummer = true;
			TextBoxLieferantBis.Text = "999999";
			TextBoxLieferantBis.AdressenViewList = ((FirmenStammdaten)_FirmenDaten).LieferantenViewList;
			TextBoxLieferantBis.AllowNewKontaktnummer = true;

			TextBoxBestellauftragVon.Text  = "0";
			TextBoxBestellauftragVon.KopfzeileViewList = _FirmenDaten.KopfzeileViewList(DAL.Common.Kopfzeilenart.Bestellung);
			TextBoxBestellauftragBis.Text  = "999999";
			TextBoxBestellauftragBis.KopfzeileViewList = _FirmenDaten.KopfzeileViewList(DAL.Common.Kopfzeilenart.Bestellung);

			// Day and month are both 01, so the culture's day/month order does not change the
			// parsed date.
			DateTimeLieferdatumVon.Value = DateTime.Parse("01.01.2000");
			DateTimeLieferdatumBis.Value = DateTime.Now.Date;

			// Index 0 is "Lieferantennummer", the first item added in InitializeComponent.
			ComboBoxSortierung.SelectedIndex = 0;
		}

		#endregion
	
		#region "Drucken"
		#region "Interface ControlPrint"
		public void Print(object sender, System.EventArgs e)
		{
			OffeneLieferungRestrictions res;
			// Int32.Parse throws FormatException for non-numeric text in any of the four number
			// fields, though the message names only the address number.
			try { res = this.PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			OffeneLieferungenReport rep = new OffeneLieferungenReport(_FirmenDaten, OffeneLieferungen.GetOffeneLieferungen(_FirmenDaten, res), res);
			// Prints a single copy.
			rep.PrintToPrinter(1);
		}

		public void PrintPreview(object sender, System.EventArgs e)
		{
			OffeneLieferungRestrictions res;
			try { res = this.PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			OffeneLieferungenReport rep = new OffeneLieferungenReport(_FirmenDaten, OffeneLieferungen.GetOffeneLieferungen(_FirmenDaten, res), res);
			DAL.Common.Forms.MLReportPreview.Show(rep);
		}


		public OffeneLieferungRestrictions PrepareRestrictions()
		{
			OffeneLieferungRestrictions res;

			res = new OffeneLieferungRestrictions();
        
			// Empty fields are written back with the full-range defaults, so the dialog shows the
			// values that were used.
			if(TextBoxLieferantVon.Text == "") TextBoxLieferantVon.Text = "0";
			if(TextBoxLieferantBis.Text == "") TextBoxLieferantBis.Text = "999999";

			if(TextBoxBestellauftragVon.Text == "") TextBoxBestellauftragVon.Text = "0";
			if(TextBoxBestellauftragBis.Text == "") TextBoxBestellauftragBis.Text = "999999";

			res.LieferantVon = Int32.Parse(TextBoxLieferantVon.Text);
			res.LieferantBis = Int32.Parse(TextBoxLieferantBis.Text);
			res.AuftragVon = Int32.Parse(TextBoxBestellauftragVon.Text);
			res.AuftragBis = Int32.Parse(TextBoxBestellauftragBis.Text);
			res.DatumVon = DateTimeLieferdatumVon.Value;
			res.DatumBis = DateTimeLieferdatumBis.Value;
        
			// Widens the range to whole days. For example, an end value of 5 March 14:20 becomes 5
			// March 23:59:59, so deliveries later that day are still included.
			res.DatumVon = new DateTime(res.DatumVon.Year,res.DatumVon.Month,res.DatumVon.Day,0,0,0);
			res.DatumBis = new DateTime(res.DatumBis.Year,res.DatumBis.Month,res.DatumBis.Day,23,59,59);
        
			// The item text itself is passed on as the sort criterion; empty text falls back to
			// sorting by supplier number.
			if(ComboBoxSortierung.SelectedItem.ToString() == "") 
				res.Sortierkriterium = "Lieferantennummer";
			else
				res.Sortierkriterium = ComboBoxSortierung.SelectedItem.ToString();

			return res;
		}
		#endregion
		
		#endregion
	}
}
