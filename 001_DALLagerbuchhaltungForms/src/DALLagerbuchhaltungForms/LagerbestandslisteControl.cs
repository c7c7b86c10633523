/*
 * Collects range filters for the stock list report: warehouse, product group, article number and
 * storage location, each as a from/to pair, plus a with-price flag. The constructor that takes
 * company data registers Drucken (F8) and Druckvorschau (F9) menu entries. InitViewLists fills the
 * pickers from that company data and sets every range to its widest span. Both menu handlers call
 * PrepareRestrictions to turn the current inputs into a restrictions object, then build the report
 * from it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstanten.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;


namespace DAL.Lagerbuchhaltung.Forms
{
	public class LagerbestandslisteControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		private System.Windows.Forms.Label LabelVonLager;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonLager;
		private System.Windows.Forms.Label LabelBisLager;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisLager;
		private System.Windows.Forms.Label LabelVonWarengruppe;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonWarengruppe;
		private System.Windows.Forms.Label LabelBisWarengruppe;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisWarengruppe;
		private System.Windows.Forms.Label LabelVonArtikel;
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxVonArtikelnummer;
		private System.Windows.Forms.Label LabelBisArtikel;
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxBisArtikelnummer;
		private System.Windows.Forms.Label LabelVonLagerplatz;
		private System.Windows.Forms.TextBox TextBoxVonLagerplatz;
		private System.Windows.Forms.Label LabelBisLagerplatz;
		private System.Windows.Forms.TextBox TextBoxBisLagerplatz;
		private System.Windows.Forms.Label LabelMitPreis;
		private Teslab.YesNoControl.YesNoControl YesNoControlMitPreis;
		private Teslab.AutoScalePanel.AutoScalePanel Panel;

		/// <summary>
		/// Passes null company data and registers no menu entries, so Print and PrintPreview cannot
		/// be reached through this control's menu.
		/// </summary>
		public LagerbestandslisteControl() 
			: base((DAL.Firmendaten.FirmenDaten)null)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public LagerbestandslisteControl(DAL.Firmendaten.FirmenDaten fd) 
			: base(fd)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			AddMenuItem("Drucken", new EventHandler(Print), Shortcut.F8);
			AddMenuItem("Druckvorschau", new EventHandler(PrintPreview), Shortcut.F9);
		}
		protected override void OnCreateControl()
		{
			TextBoxVonArtikelnummer.AllowNewArtikelnummer = true;
			TextBoxBisArtikelnummer.AllowNewArtikelnummer = true;
			base.OnCreateControl();
		}

		/// <summary>
		/// Both warehouse combos share one constant list, and both product-group combos share
		/// another. The From and To article boxes share a single article view list. Each list must
		/// have at least one entry, because index 0 and Count - 1 are selected right after binding.
		/// </summary>
		public override void InitViewLists()
		{
			// The cast requires the company data to be a FirmenStammdaten.
			DAL.Stammdaten.Konstanten k = ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Konstanten;
			ComboBoxVonLager.Konstanten = k.Lagernummer;
			ComboBoxBisLager.Konstanten = k.Lagernummer;
			ComboBoxVonWarengruppe.Konstanten = k.Warengruppen;			
			ComboBoxBisWarengruppe.Konstanten = k.Warengruppen;			

			ArtikelViewList av = ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			TextBoxVonArtikelnummer.ArtikelViewList = av;
			TextBoxBisArtikelnummer.ArtikelViewList = av;

			ComboBoxVonLager.SelectedIndex = 0;
			// Selecting the last entry makes the default range run from the first constant to the
			// last one, so nothing is filtered out.
			ComboBoxBisLager.SelectedIndex = ComboBoxBisLager.Konstanten.Count -1;
			ComboBoxVonWarengruppe.SelectedIndex = 0;
			// The count is taken from the From combo, but both combos are bound to k.Warengruppen,
			// so the last index is the same.
			ComboBoxBisWarengruppe.SelectedIndex = ComboBoxVonWarengruppe.Konstanten.Count - 1;
			TextBoxVonArtikelnummer.Text = _FirmenDaten.Helpers.InitArtikelVon;
			TextBoxBisArtikelnummer.Text = _FirmenDaten.Helpers.InitArtikelBis;
			// Overrides the designer's default of true, so each initialised view starts without
			// prices.
			YesNoControlMitPreis.Value = false;
		}
		private void InitializeComponent() {
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelVonLager = new System.Windows.Forms.Label();
			this.ComboBoxVonLager = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelBisLager = new System.Windows.Forms.Label();
			this.ComboBoxBisLager = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelVonWarengruppe = new System.Windows.Forms.Label();
			this.ComboBoxVonWarengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelBisWarengruppe = new System.Windows.Forms.Label();
			this.ComboBoxBisWarengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelVonArtikel = new System.Windows.Forms.Label();
			this.TextBoxVonArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.LabelBisArtikel = new System.Windows.Forms.Label();
			this.TextBoxBisArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.LabelVonLagerplatz = new System.Windows.Forms.Label();
			this.TextBoxVonLagerplatz = new System.Windows.Forms.TextBox();
			this.LabelBisLagerplatz = new System.Windows.Forms.Label();
			this.TextBoxBisLagerplatz = new System.Windows.Forms.TextBox();
			this.LabelMitPreis = new System.Windows.Forms.Label();
			this.YesNoControlMitPreis = new Teslab.YesNoControl.YesNoControl();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LabelVonLager);
			this.Panel.Controls.Add(this.ComboBoxVonLager);
			this.Panel.Controls.Add(this.LabelBisLager);
			this.Panel.Controls.Add(this.ComboBoxBisLager);
			this.Panel.Controls.Add(this.LabelVonWarengruppe);
			this.Panel.Controls.Add(this.ComboBoxVonWarengruppe);
			this.Panel.Controls.Add(this.LabelBisWarengruppe);
			this.Panel.Controls.Add(this.ComboBoxBisWarengruppe);
			this.Panel.Controls.Add(this.LabelVonArtikel);
			this.Panel.Controls.Add(this.TextBoxVonArtikelnummer);
			this.Panel.Controls.Add(this.LabelBisArtikel);
			this.Panel.Controls.Add(this.TextBoxBisArtikelnummer);
			this.Panel.Controls.Add(this.LabelVonLagerplatz);
			this.Panel.Controls.Add(this.TextBoxVonLagerplatz);
			this.Panel.Controls.Add(this.LabelBisLagerplatz);
			this.Panel.Controls.Add(this.TextBoxBisLagerplatz);
			this.Panel.Controls.Add(this.LabelMitPreis);
			this.Panel.Controls.Add(this.YesNoControlMitPreis);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(704, 150);
			this.Panel.TabIndex = 5;
			// 
			// LabelVonLager
			// 
			this.LabelVonLager.Location = new System.Drawing.Point(16, 8);
			this.LabelVonLager.Name = "LabelVonLager";
			this.LabelVonLager.Size = new System.Drawing.Size(135, 20);
			this.LabelVonLager.TabIndex = 54;
			this.LabelVonLager.Text = "Von Lager";
			// 
			// ComboBoxVonLager
			// 
			this.ComboBoxVonLager.DefaultValue = null;
			this.ComboBoxVonLager.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonLager.Konstanten = null;
			this.ComboBoxVonLager.Location = new System.Drawing.Point(173, 8);
			this.ComboBoxVonLager.Name = "ComboBoxVonLager";
			this.ComboBoxVonLager.SelectedKonstante = null;
			this.ComboBoxVonLager.SelectedKonstanteNummer = -1;
			this.ComboBoxVonLager.SelectedKonstanteWert = "";
			this.ComboBoxVonLager.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonLager.TabIndex = 10;
			// 
			// LabelBisLager
			// 
			this.LabelBisLager.Location = new System.Drawing.Point(380, 8);
			this.LabelBisLager.Name = "LabelBisLager";
			this.LabelBisLager.Size = new System.Drawing.Size(33, 20);
			this.LabelBisLager.TabIndex = 55;
			this.LabelBisLager.Text = "bis";
			// 
			// ComboBoxBisLager
			// 
			this.ComboBoxBisLager.DefaultValue = null;
			this.ComboBoxBisLager.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisLager.Konstanten = null;
			this.ComboBoxBisLager.Location = new System.Drawing.Point(420, 8);
			this.ComboBoxBisLager.Name = "ComboBoxBisLager";
			this.ComboBoxBisLager.SelectedKonstante = null;
			this.ComboBoxBisLager.SelectedKonstanteNummer = -1;
			this.ComboBoxBisLager.SelectedKonstanteWert = "";
			this.ComboBoxBisLager.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisLager.TabIndex = 20;
			// 
			// LabelVonWarengruppe
			// 
			this.LabelVonWarengruppe.Location = new System.Drawing.Point(16, 32);
			this.LabelVonWarengruppe.Name = "LabelVonWarengruppe";
			this.LabelVonWarengruppe.Size = new System.Drawing.Size(135, 20);
			this.LabelVonWarengruppe.TabIndex = 29;
			this.LabelVonWarengruppe.Text = "Von Warengruppe";
			// 
			// ComboBoxVonWarengruppe
			// 
			this.ComboBoxVonWarengruppe.DefaultValue = null;
			this.ComboBoxVonWarengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonWarengruppe.Konstanten = null;
			this.ComboBoxVonWarengruppe.Location = new System.Drawing.Point(173, 32);
			this.ComboBoxVonWarengruppe.Name = "ComboBoxVonWarengruppe";
			this.ComboBoxVonWarengruppe.SelectedKonstante = null;
			this.ComboBoxVonWarengruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxVonWarengruppe.SelectedKonstanteWert = "";
			this.ComboBoxVonWarengruppe.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonWarengruppe.TabIndex = 30;
			// 
			// LabelBisWarengruppe
			// 
			this.LabelBisWarengruppe.Location = new System.Drawing.Point(380, 32);
			this.LabelBisWarengruppe.Name = "LabelBisWarengruppe";
			this.LabelBisWarengruppe.Size = new System.Drawing.Size(33, 20);
			this.LabelBisWarengruppe.TabIndex = 31;
			this.LabelBisWarengruppe.Text = "bis";
			// 
			// ComboBoxBisWarengruppe
			// 
			this.ComboBoxBisWarengruppe.DefaultValue = null;
			this.ComboBoxBisWarengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisWarengruppe.Konstanten = null;
			this.ComboBoxBisWarengruppe.Location = new System.Drawing.Point(420, 32);
			this.ComboBoxBisWarengruppe.Name = "ComboBoxBisWarengruppe";
			this.ComboBoxBisWarengruppe.SelectedKonstante = null;
			this.ComboBoxBisWarengruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxBisWarengruppe.SelectedKonstanteWert = "";
			this.ComboBoxBisWarengruppe.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisWarengruppe.TabIndex = 40;
			// 
			// LabelVonArtikel
			// 
			this.LabelVonArtikel.Location = new System.Drawing.Point(16, 56);
			this.LabelVonArtikel.Name = "LabelVonArtikel";
			this.LabelVonArtikel.Size = new System.Drawing.Size(135, 20);
			this.LabelVonArtikel.TabIndex = 29;
			this.LabelVonArtikel.Text = "Von Artikel";
			// 
			// TextBoxVonArtikelnummer
			// 
			this.TextBoxVonArtikelnummer.ArtikelItemView = null;
			this.TextBoxVonArtikelnummer.DefaultValue = null;
			this.TextBoxVonArtikelnummer.Location = new System.Drawing.Point(173, 56);
			this.TextBoxVonArtikelnummer.MaxLength = 9;
			this.TextBoxVonArtikelnummer.Name = "TextBoxVonArtikelnummer";
			this.TextBoxVonArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
			this.TextBoxVonArtikelnummer.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonArtikelnummer.TabIndex = 50;
			this.TextBoxVonArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelBisArtikel
			// 
			this.LabelBisArtikel.Location = new System.Drawing.Point(380, 56);
			this.LabelBisArtikel.Name = "LabelBisArtikel";
			this.LabelBisArtikel.Size = new System.Drawing.Size(33, 20);
			this.LabelBisArtikel.TabIndex = 31;
			this.LabelBisArtikel.Text = "bis";
			// 
			// TextBoxBisArtikelnummer
			// 
			this.TextBoxBisArtikelnummer.ArtikelItemView = null;
			this.TextBoxBisArtikelnummer.DefaultValue = null;
			this.TextBoxBisArtikelnummer.Location = new System.Drawing.Point(420, 56);
			this.TextBoxBisArtikelnummer.MaxLength = 9;
			this.TextBoxBisArtikelnummer.Name = "TextBoxBisArtikelnummer";
			this.TextBoxBisArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
			this.TextBoxBisArtikelnummer.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisArtikelnummer.TabIndex = 60;
			this.TextBoxBisArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelVonLagerplatz
			// 
			this.LabelVonLagerplatz.Location = new System.Drawing.Point(16, 80);
			this.LabelVonLagerplatz.Name = "LabelVonLagerplatz";
			this.LabelVonLagerplatz.Size = new System.Drawing.Size(135, 20);
			this.LabelVonLagerplatz.TabIndex = 29;
			this.LabelVonLagerplatz.Text = "Von Lagerplatz";
			// 
			// TextBoxVonLagerplatz
			// 
			this.TextBoxVonLagerplatz.Location = new System.Drawing.Point(173, 80);
			this.TextBoxVonLagerplatz.MaxLength = 6;
			this.TextBoxVonLagerplatz.Name = "TextBoxVonLagerplatz";
			this.TextBoxVonLagerplatz.Size = new System.Drawing.Size(183, 20);
			this.TextBoxVonLagerplatz.TabIndex = 70;
			this.TextBoxVonLagerplatz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelBisLagerplatz
			// 
			this.LabelBisLagerplatz.Location = new System.Drawing.Point(380, 80);
			this.LabelBisLagerplatz.Name = "LabelBisLagerplatz";
			this.LabelBisLagerplatz.Size = new System.Drawing.Size(33, 20);
			this.LabelBisLagerplatz.TabIndex = 31;
			this.LabelBisLagerplatz.Text = "bis";
			// 
			// TextBoxBisLagerplatz
			// 
			this.TextBoxBisLagerplatz.Location = new System.Drawing.Point(420, 80);
			this.TextBoxBisLagerplatz.MaxLength = 6;
			this.TextBoxBisLagerplatz.Name = "TextBoxBisLagerplatz";
			this.TextBoxBisLagerplatz.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisLagerplatz.TabIndex = 80;
			this.TextBoxBisLagerplatz.Text = "zzzzzz";
			this.TextBoxBisLagerplatz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelMitPreis
			// 
			this.LabelMitPreis.Location = new System.Drawing.Point(16, 104);
			this.LabelMitPreis.Name = "LabelMitPreis";
			this.LabelMitPreis.Size = new System.Drawing.Size(135, 20);
			this.LabelMitPreis.TabIndex = 82;
			this.LabelMitPreis.Text = "Mit Preis";
			// 
			// YesNoControlMitPreis
			// 
			this.YesNoControlMitPreis.Auswahl1 = "&Ja";
			this.YesNoControlMitPreis.Auswahl2 = "&Nein";
			this.YesNoControlMitPreis.Location = new System.Drawing.Point(173, 104);
			this.YesNoControlMitPreis.Name = "YesNoControlMitPreis";
			this.YesNoControlMitPreis.Size = new System.Drawing.Size(183, 25);
			this.YesNoControlMitPreis.TabIndex = 81;
			this.YesNoControlMitPreis.Value = true;
			// 
			// LagerbestandslisteControl
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Lagerbestandsliste";
			this.Name = "LagerbestandslisteControl";
			this.ProgID = "P330:";
			this.Size = new System.Drawing.Size(704, 184);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Restrictions are rebuilt on every call, so each print reflects the inputs at the moment
		/// the menu entry is chosen.
		/// </summary>
		public void Print(object sender, EventArgs e)
		{ 
			DAL.Lagerbuchhaltung.Reports.LagerbestandslisteRestrictions r = PrepareRestrictions();
			DAL.Lagerbuchhaltung.Reports.Lagerbestandsliste rpt = 
				new DAL.Lagerbuchhaltung.Reports.Lagerbestandsliste(_FirmenDaten, r);
			rpt.Print();
		}

		public void PrintPreview(object sender, EventArgs e)
		{ 
			DAL.Lagerbuchhaltung.Reports.LagerbestandslisteRestrictions r = PrepareRestrictions();
			DAL.Lagerbuchhaltung.Reports.Lagerbestandsliste rpt = 
				new DAL.Lagerbuchhaltung.Reports.Lagerbestandsliste(_FirmenDaten, r);
			DAL.Common.Forms.MLReportPreview.Show(rpt);
		}

		/// <summary>
		/// Blank bounds are written back into the text boxes, so the user sees the substituted
		/// values. For example, an empty From article becomes "0", and an empty To article becomes
		/// "999999999", which fills the nine-character MaxLength.
		/// </summary>
		public DAL.Lagerbuchhaltung.Reports.LagerbestandslisteRestrictions PrepareRestrictions()
		{ 
			DAL.Lagerbuchhaltung.Reports.LagerbestandslisteRestrictions r = new DAL.Lagerbuchhaltung.Reports.LagerbestandslisteRestrictions();
			if (TextBoxVonArtikelnummer.Text == "") TextBoxVonArtikelnummer.Text = "0";
			if (TextBoxBisArtikelnummer.Text == "") TextBoxBisArtikelnummer.Text = "999999999";
			if (TextBoxVonLagerplatz.Text == "") TextBoxVonLagerplatz.Text = "";
			if (TextBoxBisLagerplatz.Text == "") TextBoxBisLagerplatz.Text = "zzzzzz";
			// Each combo must have a selected constant; with no selection, SelectedKonstante is
			// dereferenced as null.
			r.LagerVon = ComboBoxVonLager.SelectedKonstante.Nummer;
			r.LagerBis = ComboBoxBisLager.SelectedKonstante.Nummer;
			r.LagerplatzVon = TextBoxVonLagerplatz.Text;
			r.LagerplatzBis = TextBoxBisLagerplatz.Text;
			r.WarengruppeVon = ComboBoxVonWarengruppe.SelectedKonstante.Nummer;
			r.WarengruppeBis = ComboBoxBisWarengruppe.SelectedKonstante.Nummer;
			// Article numbers are passed through ArtikelnummerConverter.ToDBValue instead of being
			// stored as raw text.
			r.ArtikelVon = DAL.Artikel.ArtikelnummerConverter.ToDBValue(TextBoxVonArtikelnummer.Text);
			r.ArtikelBis = DAL.Artikel.ArtikelnummerConverter.ToDBValue(TextBoxBisArtikelnummer.Text);
			r.MitPreis = YesNoControlMitPreis.Value;
			return r;
		}
	}
}
