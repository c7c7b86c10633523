/*
 * Collects range filters for articles, customers, representatives, branch, customer group, sales
 * area, postcode and date, then exports the matching sales rows as a semicolon-separated CSV file.
 * The constructor that takes firm data registers the F6 menu entry that calls Save. InitViewLists
 * binds the lookup lists from _FirmenDaten and fills in default ranges. Save calls
 * PrepareRestrictions, passes the result to a CocaCola object, and writes one line per entry of
 * its Data. PrepareRestrictions reads SelectedKonstante.Nummer from every constant combo box, so
 * it relies on the selections that InitViewLists sets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Teslab.Controls;
using DAL.Firmendaten;
using DAL.Common;
using DAL.Auftragsbearbeitung.Auftragsdatei;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Stammdaten;
using DAL.Stammdaten.Forms;
using DAL.Statistik.CocaCola;
using DAL.Konstanten;
using DAL.Konstanten.Forms;
using DAL.Common.Forms;


namespace DAL.Statistik.Forms
{
	/// <summary>
	/// Filter panel for the statistics export; all state lives in its controls and is read fresh on
	/// each export.
	/// </summary>
	public class CocaColaStatistik : ControlBaseFirmenDaten
	{
		#region Klassen-Variablen

		private ComboBoxKonstante ComboBoxWarengruppeBis;
		private ComboBoxKonstante ComboBoxWarengruppeVon;
		private TextBoxArtikel TextBoxArtikelnummerVon;
		private TextBoxArtikel TextBoxArtikelnummerBis;
		private System.Windows.Forms.Label LabelZeitraumVon;
		private ComboBoxKonstante ComboBoxVerkaufsgebietBis;
		private System.Windows.Forms.Label LabelVerkaufsgebietBis;
		private ComboBoxKonstante ComboBoxVerkaufsgebietVon;
		private System.Windows.Forms.Label LabelVerkaufsgebietVon;
		private ComboBoxKonstante ComboBoxKundengruppeBis;
		private System.Windows.Forms.Label LabelKundengruppeBis;
		private ComboBoxKonstante ComboBoxKundengruppeVon;
		private System.Windows.Forms.Label LabelKundengruppeVon;
		private ComboBoxKonstante ComboBoxBrancheBis;
		private ComboBoxKonstante ComboBoxBrancheVon;
		private System.Windows.Forms.Label LabelBrancheBis;
		private System.Windows.Forms.Label LabelBrancheVon;
		private TextBoxKontakt TextBoxVertreterBis;
		private TextBoxKontakt TextBoxVertreterVon;
		private System.Windows.Forms.Label LabelVertreterBis;
		private System.Windows.Forms.Label LabelVertreterVon;
		private TextBoxKontakt TextBoxKundennummerBis;
		private System.Windows.Forms.Label LabelKundennummerBis;
		private System.Windows.Forms.Label LabelKundennummerVON;
		private System.Windows.Forms.Label LabelWarengruppeBis;
		private System.Windows.Forms.DateTimePicker DateTimePickerZeitraumBis;
		private System.Windows.Forms.DateTimePicker DateTimePickerZeitraumVon;
		private System.Windows.Forms.Label LabelZeitraumBis;
		private System.Windows.Forms.Label LabelArtikelnummerBis;
		private System.Windows.Forms.Label LabelArtikelnummerVon;
		private System.Windows.Forms.Label LabelSortierung;
		private System.Windows.Forms.Label LabelWarengruppeVon;
		private TextBoxKontakt TextBoxKundennummerVon;
		private System.Windows.Forms.ComboBox ComboBoxSortierung;
		private TextBoxKontakt TextBoxPLZBis;
		private TextBoxKontakt TextBoxPLZVon;
		private System.Windows.Forms.Label LabelPLZVon;
		private System.Windows.Forms.Label LabelPLZBis;
		/// <summary>
		/// Free list of article numbers. KeyPress limits what can be typed, and PrepareRestrictions
		/// parses and normalizes it.
		/// </summary>
		private System.Windows.Forms.TextBox TextBoxArtikelnummerListe;
		private System.Windows.Forms.Label label1;

		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton RadioButtonRechnungsempfänger;
		private System.Windows.Forms.RadioButton RadioButtonWarenempfänger;
        private System.Windows.Forms.Label LabelAktuelleAuftraege;
        protected Teslab.YesNoControl.YesNoControl JaNeinAktuelleAuftraege;

		#endregion


		/// <summary>
		/// Passes null firm data and registers no export menu entry, so this instance offers no F6
		/// export.
		/// </summary>
		public CocaColaStatistik() : base(null)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Binds F6 and the menu text "Liste exportieren" to Save.
		/// </summary>
		public CocaColaStatistik(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			AddMenuItem("Liste exportieren", new EventHandler(Save), Shortcut.F6);
		}

		#region Initialisierung

		public override void InitViewLists()
		{			
			// Does nothing at design time, so the _FirmenDaten lookups below only run in a live
			// control.
			if (DesignMode) return;
			
			TextBoxArtikelnummerVon.AllowNewArtikelnummer = true;
			TextBoxArtikelnummerBis.AllowNewArtikelnummer = true;
			// The default range 0 to 999999999 spans every value that fits the box's MaxLength of
			// 9.
			TextBoxArtikelnummerVon.Text = "0";
			TextBoxArtikelnummerBis.Text = "999999999";
			TextBoxArtikelnummerVon.ArtikelViewList = _FirmenDaten.ArtikelViewList();
			TextBoxArtikelnummerBis.ArtikelViewList = _FirmenDaten.ArtikelViewList();

			TextBoxKundennummerVon.AllowNewKontaktnummer = true;
            TextBoxKundennummerBis.AllowNewKontaktnummer = true;
			TextBoxKundennummerVon.Text = "0";
			TextBoxKundennummerBis.Text = "999999";
			TextBoxKundennummerVon.AdressenViewList = _FirmenDaten.AdressenViewList;
			TextBoxKundennummerBis.AdressenViewList = _FirmenDaten.AdressenViewList;

			TextBoxVertreterVon.AllowNewKontaktnummer = true;
            TextBoxVertreterBis.AllowNewKontaktnummer = true;
			TextBoxVertreterVon.Text = "0";
			TextBoxVertreterBis.Text = "999999";
			TextBoxVertreterVon.AdressenViewList = _FirmenDaten.VertreterViewList;
			TextBoxVertreterBis.AdressenViewList = _FirmenDaten.VertreterViewList;

			TextBoxPLZVon.AllowNewKontaktnummer = true;
            TextBoxPLZBis.AllowNewKontaktnummer = true;
			// Wide string bounds for the postcode; the upper one fills the MaxLength of 8.
			TextBoxPLZVon.Text = " ";
			TextBoxPLZBis.Text = "zzzzzzzz";
			TextBoxPLZVon.AdressenViewList = _FirmenDaten.AdressenViewList;
			TextBoxPLZBis.AdressenViewList = _FirmenDaten.AdressenViewList;


			ComboBoxWarengruppeVon.Konstanten = _FirmenDaten.Konstanten.Warengruppen;
			ComboBoxWarengruppeBis.Konstanten = _FirmenDaten.Konstanten.Warengruppen;
			ComboBoxBrancheBis.Konstanten = _FirmenDaten.Konstanten.Branche;
			ComboBoxBrancheVon.Konstanten = _FirmenDaten.Konstanten.Branche;
			ComboBoxKundengruppeVon.Konstanten = _FirmenDaten.Konstanten.Kundengruppe;
			ComboBoxKundengruppeBis.Konstanten = _FirmenDaten.Konstanten.Kundengruppe;
			ComboBoxVerkaufsgebietVon.Konstanten = _FirmenDaten.Konstanten.Verkaufsgebiet;
			ComboBoxVerkaufsgebietBis.Konstanten = _FirmenDaten.Konstanten.Verkaufsgebiet;

			// Selects the first item for each "von" box and the last for each "bis" box, so the
			// default range includes every constant.
			ComboBoxWarengruppeVon.SelectedIndex = 0;
			ComboBoxWarengruppeBis.SelectedIndex = ComboBoxWarengruppeBis.Items.Count - 1;
			ComboBoxBrancheVon.SelectedIndex = 0;
			ComboBoxBrancheBis.SelectedIndex = ComboBoxBrancheBis.Items.Count - 1;
			ComboBoxKundengruppeVon.SelectedIndex = 0;
			ComboBoxKundengruppeBis.SelectedIndex = ComboBoxKundengruppeBis.Items.Count - 1;
			ComboBoxVerkaufsgebietVon.SelectedIndex = 0;
			ComboBoxVerkaufsgebietBis.SelectedIndex = ComboBoxVerkaufsgebietBis.Items.Count - 1;

			// Index 1 is "Kunde" in the Items list of ComboBoxSortierung.
			ComboBoxSortierung.SelectedIndex = 1;

			// Sets the current month from its first to its last day; for a 30-day month, Bis is
			// the 1st plus 29 days, which is the 30th.
			DateTimePickerZeitraumVon.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			DateTimePickerZeitraumBis.Value = DateTimePickerZeitraumVon.Value.AddDays(DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month) - 1);
		
			// Only RadioButtonRechnungsempfänger is read later; this one being checked yields
			// WarenEmpfaenger = true.
			RadioButtonRechnungsempfänger.Checked = false;
			RadioButtonWarenempfänger.Checked = true;
		}

		#endregion


		#region Designer generated code

		#region Initialize Component

		private void InitializeComponent()
		{
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.RadioButtonRechnungsempfänger = new System.Windows.Forms.RadioButton();
            this.RadioButtonWarenempfänger = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.TextBoxArtikelnummerListe = new System.Windows.Forms.TextBox();
            this.LabelPLZVon = new System.Windows.Forms.Label();
            this.LabelPLZBis = new System.Windows.Forms.Label();
            this.TextBoxPLZBis = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxPLZVon = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxArtikelnummerVon = new DAL.Artikel.Forms.TextBoxArtikel();
            this.TextBoxArtikelnummerBis = new DAL.Artikel.Forms.TextBoxArtikel();
            this.LabelArtikelnummerBis = new System.Windows.Forms.Label();
            this.LabelArtikelnummerVon = new System.Windows.Forms.Label();
            this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
            this.LabelSortierung = new System.Windows.Forms.Label();
            this.DateTimePickerZeitraumBis = new System.Windows.Forms.DateTimePicker();
            this.DateTimePickerZeitraumVon = new System.Windows.Forms.DateTimePicker();
            this.LabelZeitraumBis = new System.Windows.Forms.Label();
            this.LabelZeitraumVon = new System.Windows.Forms.Label();
            this.ComboBoxVerkaufsgebietBis = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.LabelVerkaufsgebietBis = new System.Windows.Forms.Label();
            this.ComboBoxVerkaufsgebietVon = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.LabelVerkaufsgebietVon = new System.Windows.Forms.Label();
            this.ComboBoxKundengruppeBis = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.LabelKundengruppeBis = new System.Windows.Forms.Label();
            this.ComboBoxKundengruppeVon = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.LabelKundengruppeVon = new System.Windows.Forms.Label();
            this.ComboBoxBrancheBis = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.ComboBoxBrancheVon = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.LabelBrancheBis = new System.Windows.Forms.Label();
            this.LabelBrancheVon = new System.Windows.Forms.Label();
            this.TextBoxVertreterBis = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxVertreterVon = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.LabelVertreterBis = new System.Windows.Forms.Label();
            this.LabelVertreterVon = new System.Windows.Forms.Label();
            this.TextBoxKundennummerBis = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxKundennummerVon = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.LabelKundennummerBis = new System.Windows.Forms.Label();
            this.LabelKundennummerVON = new System.Windows.Forms.Label();
            this.ComboBoxWarengruppeBis = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.ComboBoxWarengruppeVon = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.LabelWarengruppeBis = new System.Windows.Forms.Label();
            this.LabelWarengruppeVon = new System.Windows.Forms.Label();
            this.LabelAktuelleAuftraege = new System.Windows.Forms.Label();
            this.JaNeinAktuelleAuftraege = new Teslab.YesNoControl.YesNoControl();
            this.Panel.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.LabelAktuelleAuftraege);
            this.Panel.Controls.Add(this.JaNeinAktuelleAuftraege);
            this.Panel.Controls.Add(this.groupBox2);
            this.Panel.Controls.Add(this.label1);
            this.Panel.Controls.Add(this.TextBoxArtikelnummerListe);
            this.Panel.Controls.Add(this.LabelPLZVon);
            this.Panel.Controls.Add(this.LabelPLZBis);
            this.Panel.Controls.Add(this.TextBoxPLZBis);
            this.Panel.Controls.Add(this.TextBoxPLZVon);
            this.Panel.Controls.Add(this.TextBoxArtikelnummerVon);
            this.Panel.Controls.Add(this.TextBoxArtikelnummerBis);
            this.Panel.Controls.Add(this.LabelArtikelnummerBis);
            this.Panel.Controls.Add(this.LabelArtikelnummerVon);
            this.Panel.Controls.Add(this.ComboBoxSortierung);
            this.Panel.Controls.Add(this.LabelSortierung);
            this.Panel.Controls.Add(this.DateTimePickerZeitraumBis);
            this.Panel.Controls.Add(this.DateTimePickerZeitraumVon);
            this.Panel.Controls.Add(this.LabelZeitraumBis);
            this.Panel.Controls.Add(this.LabelZeitraumVon);
            this.Panel.Controls.Add(this.ComboBoxVerkaufsgebietBis);
            this.Panel.Controls.Add(this.LabelVerkaufsgebietBis);
            this.Panel.Controls.Add(this.ComboBoxVerkaufsgebietVon);
            this.Panel.Controls.Add(this.LabelVerkaufsgebietVon);
            this.Panel.Controls.Add(this.ComboBoxKundengruppeBis);
            this.Panel.Controls.Add(this.LabelKundengruppeBis);
            this.Panel.Controls.Add(this.ComboBoxKundengruppeVon);
            this.Panel.Controls.Add(this.LabelKundengruppeVon);
            this.Panel.Controls.Add(this.ComboBoxBrancheBis);
            this.Panel.Controls.Add(this.ComboBoxBrancheVon);
            this.Panel.Controls.Add(this.LabelBrancheBis);
            this.Panel.Controls.Add(this.LabelBrancheVon);
            this.Panel.Controls.Add(this.TextBoxVertreterBis);
            this.Panel.Controls.Add(this.TextBoxVertreterVon);
            this.Panel.Controls.Add(this.LabelVertreterBis);
            this.Panel.Controls.Add(this.LabelVertreterVon);
            this.Panel.Controls.Add(this.TextBoxKundennummerBis);
            this.Panel.Controls.Add(this.TextBoxKundennummerVon);
            this.Panel.Controls.Add(this.LabelKundennummerBis);
            this.Panel.Controls.Add(this.LabelKundennummerVON);
            this.Panel.Controls.Add(this.ComboBoxWarengruppeBis);
            this.Panel.Controls.Add(this.ComboBoxWarengruppeVon);
            this.Panel.Controls.Add(this.LabelWarengruppeBis);
            this.Panel.Controls.Add(this.LabelWarengruppeVon);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(728, 415);
            this.Panel.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.RadioButtonRechnungsempfänger);
            this.groupBox2.Controls.Add(this.RadioButtonWarenempfänger);
            this.groupBox2.Location = new System.Drawing.Point(191, 332);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(231, 76);
            this.groupBox2.TabIndex = 253;
            this.groupBox2.TabStop = false;
            // 
            // RadioButtonRechnungsempfänger
            // 
            this.RadioButtonRechnungsempfänger.Location = new System.Drawing.Point(9, 16);
            this.RadioButtonRechnungsempfänger.Name = "RadioButtonRechnungsempfänger";
            this.RadioButtonRechnungsempfänger.Size = new System.Drawing.Size(200, 21);
            this.RadioButtonRechnungsempfänger.TabIndex = 20;
            this.RadioButtonRechnungsempfänger.Text = "nach Rechnungsempfänger";
            // 
            // RadioButtonWarenempfänger
            // 
            this.RadioButtonWarenempfänger.Location = new System.Drawing.Point(9, 43);
            this.RadioButtonWarenempfänger.Name = "RadioButtonWarenempfänger";
            this.RadioButtonWarenempfänger.Size = new System.Drawing.Size(200, 21);
            this.RadioButtonWarenempfänger.TabIndex = 21;
            this.RadioButtonWarenempfänger.Text = "nach Warenempfänger";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 20);
            this.label1.TabIndex = 247;
            this.label1.Text = "Artikelnummer Liste (durch , getrennt)";
            // 
            // TextBoxArtikelnummerListe
            // 
            this.TextBoxArtikelnummerListe.Location = new System.Drawing.Point(200, 32);
            this.TextBoxArtikelnummerListe.Multiline = true;
            this.TextBoxArtikelnummerListe.Name = "TextBoxArtikelnummerListe";
            this.TextBoxArtikelnummerListe.Size = new System.Drawing.Size(344, 46);
            this.TextBoxArtikelnummerListe.TabIndex = 246;
            this.TextBoxArtikelnummerListe.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxArtikelnummerListe_KeyPress);
            // 
            // LabelPLZVon
            // 
            this.LabelPLZVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPLZVon.Location = new System.Drawing.Point(8, 226);
            this.LabelPLZVon.Name = "LabelPLZVon";
            this.LabelPLZVon.Size = new System.Drawing.Size(184, 21);
            this.LabelPLZVon.TabIndex = 245;
            this.LabelPLZVon.Text = "Postleitzahl von";
            // 
            // LabelPLZBis
            // 
            this.LabelPLZBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelPLZBis.Location = new System.Drawing.Point(392, 226);
            this.LabelPLZBis.Name = "LabelPLZBis";
            this.LabelPLZBis.Size = new System.Drawing.Size(48, 21);
            this.LabelPLZBis.TabIndex = 244;
            this.LabelPLZBis.Text = "bis";
            // 
            // TextBoxPLZBis
            // 
            this.TextBoxPLZBis.DefaultValue = null;
            this.TextBoxPLZBis.KontaktView = null;
            this.TextBoxPLZBis.Location = new System.Drawing.Point(440, 226);
            this.TextBoxPLZBis.MaxLength = 8;
            this.TextBoxPLZBis.Name = "TextBoxPLZBis";
            this.TextBoxPLZBis.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
            this.TextBoxPLZBis.Size = new System.Drawing.Size(100, 20);
            this.TextBoxPLZBis.TabIndex = 243;
            this.TextBoxPLZBis.Text = "zzzzzzzz";
            this.TextBoxPLZBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxPLZVon
            // 
            this.TextBoxPLZVon.DefaultValue = null;
            this.TextBoxPLZVon.KontaktView = null;
            this.TextBoxPLZVon.Location = new System.Drawing.Point(200, 226);
            this.TextBoxPLZVon.MaxLength = 8;
            this.TextBoxPLZVon.Name = "TextBoxPLZVon";
            this.TextBoxPLZVon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
            this.TextBoxPLZVon.Size = new System.Drawing.Size(100, 20);
            this.TextBoxPLZVon.TabIndex = 242;
            this.TextBoxPLZVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxArtikelnummerVon
            // 
            this.TextBoxArtikelnummerVon.ArtikelItemView = null;
            this.TextBoxArtikelnummerVon.DefaultValue = null;
            this.TextBoxArtikelnummerVon.Location = new System.Drawing.Point(200, 8);
            this.TextBoxArtikelnummerVon.MaxLength = 9;
            this.TextBoxArtikelnummerVon.Name = "TextBoxArtikelnummerVon";
            this.TextBoxArtikelnummerVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
            this.TextBoxArtikelnummerVon.Size = new System.Drawing.Size(104, 20);
            this.TextBoxArtikelnummerVon.TabIndex = 1;
            this.TextBoxArtikelnummerVon.Text = "0";
            this.TextBoxArtikelnummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxArtikelnummerBis
            // 
            this.TextBoxArtikelnummerBis.ArtikelItemView = null;
            this.TextBoxArtikelnummerBis.DefaultValue = null;
            this.TextBoxArtikelnummerBis.Location = new System.Drawing.Point(440, 8);
            this.TextBoxArtikelnummerBis.MaxLength = 9;
            this.TextBoxArtikelnummerBis.Name = "TextBoxArtikelnummerBis";
            this.TextBoxArtikelnummerBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
            this.TextBoxArtikelnummerBis.Size = new System.Drawing.Size(104, 20);
            this.TextBoxArtikelnummerBis.TabIndex = 2;
            this.TextBoxArtikelnummerBis.Text = "999999999";
            this.TextBoxArtikelnummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LabelArtikelnummerBis
            // 
            this.LabelArtikelnummerBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelArtikelnummerBis.Location = new System.Drawing.Point(392, 8);
            this.LabelArtikelnummerBis.Name = "LabelArtikelnummerBis";
            this.LabelArtikelnummerBis.Size = new System.Drawing.Size(48, 20);
            this.LabelArtikelnummerBis.TabIndex = 241;
            this.LabelArtikelnummerBis.Text = "bis";
            // 
            // LabelArtikelnummerVon
            // 
            this.LabelArtikelnummerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelArtikelnummerVon.Location = new System.Drawing.Point(8, 8);
            this.LabelArtikelnummerVon.Name = "LabelArtikelnummerVon";
            this.LabelArtikelnummerVon.Size = new System.Drawing.Size(184, 20);
            this.LabelArtikelnummerVon.TabIndex = 240;
            this.LabelArtikelnummerVon.Text = "Artikelnummer von";
            // 
            // ComboBoxSortierung
            // 
            this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxSortierung.Items.AddRange(new object[] {
            "Artikelnummer",
            "Kunde",
            "Vertreter",
            "Branche",
            "Kundengruppe",
            "Verkaufsgebiet",
            "Postleitzahl"});
            this.ComboBoxSortierung.Location = new System.Drawing.Point(200, 274);
            this.ComboBoxSortierung.Name = "ComboBoxSortierung";
            this.ComboBoxSortierung.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxSortierung.TabIndex = 17;
            // 
            // LabelSortierung
            // 
            this.LabelSortierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelSortierung.Location = new System.Drawing.Point(8, 274);
            this.LabelSortierung.Name = "LabelSortierung";
            this.LabelSortierung.Size = new System.Drawing.Size(184, 21);
            this.LabelSortierung.TabIndex = 236;
            this.LabelSortierung.Text = "Sortierung";
            // 
            // DateTimePickerZeitraumBis
            // 
            this.DateTimePickerZeitraumBis.CustomFormat = "dd.MMMM.yyyy";
            this.DateTimePickerZeitraumBis.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerZeitraumBis.Location = new System.Drawing.Point(440, 250);
            this.DateTimePickerZeitraumBis.Name = "DateTimePickerZeitraumBis";
            this.DateTimePickerZeitraumBis.Size = new System.Drawing.Size(184, 20);
            this.DateTimePickerZeitraumBis.TabIndex = 16;
            this.DateTimePickerZeitraumBis.Value = new System.DateTime(2016, 12, 31, 0, 0, 0, 0);
            // 
            // DateTimePickerZeitraumVon
            // 
            this.DateTimePickerZeitraumVon.CustomFormat = "dd.MMMM.yyyy";
            this.DateTimePickerZeitraumVon.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DateTimePickerZeitraumVon.Location = new System.Drawing.Point(200, 250);
            this.DateTimePickerZeitraumVon.Name = "DateTimePickerZeitraumVon";
            this.DateTimePickerZeitraumVon.Size = new System.Drawing.Size(184, 20);
            this.DateTimePickerZeitraumVon.TabIndex = 15;
            this.DateTimePickerZeitraumVon.Value = new System.DateTime(2016, 1, 1, 0, 0, 0, 0);
            // 
            // LabelZeitraumBis
            // 
            this.LabelZeitraumBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelZeitraumBis.Location = new System.Drawing.Point(392, 250);
            this.LabelZeitraumBis.Name = "LabelZeitraumBis";
            this.LabelZeitraumBis.Size = new System.Drawing.Size(48, 20);
            this.LabelZeitraumBis.TabIndex = 227;
            this.LabelZeitraumBis.Text = "bis";
            // 
            // LabelZeitraumVon
            // 
            this.LabelZeitraumVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelZeitraumVon.Location = new System.Drawing.Point(8, 250);
            this.LabelZeitraumVon.Name = "LabelZeitraumVon";
            this.LabelZeitraumVon.Size = new System.Drawing.Size(184, 20);
            this.LabelZeitraumVon.TabIndex = 226;
            this.LabelZeitraumVon.Text = "Zeitraum von";
            // 
            // ComboBoxVerkaufsgebietBis
            // 
            this.ComboBoxVerkaufsgebietBis.DefaultValue = ((DAL.Common.DALItemView)(null));
            this.ComboBoxVerkaufsgebietBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVerkaufsgebietBis.Konstanten = null;
            this.ComboBoxVerkaufsgebietBis.Location = new System.Drawing.Point(440, 202);
            this.ComboBoxVerkaufsgebietBis.Name = "ComboBoxVerkaufsgebietBis";
            this.ComboBoxVerkaufsgebietBis.SelectedKonstante = null;
            this.ComboBoxVerkaufsgebietBis.SelectedKonstanteNummer = -1;
            this.ComboBoxVerkaufsgebietBis.SelectedKonstanteWert = "";
            this.ComboBoxVerkaufsgebietBis.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxVerkaufsgebietBis.TabIndex = 14;
            // 
            // LabelVerkaufsgebietBis
            // 
            this.LabelVerkaufsgebietBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelVerkaufsgebietBis.Location = new System.Drawing.Point(392, 202);
            this.LabelVerkaufsgebietBis.Name = "LabelVerkaufsgebietBis";
            this.LabelVerkaufsgebietBis.Size = new System.Drawing.Size(48, 21);
            this.LabelVerkaufsgebietBis.TabIndex = 223;
            this.LabelVerkaufsgebietBis.Text = "bis";
            // 
            // ComboBoxVerkaufsgebietVon
            // 
            this.ComboBoxVerkaufsgebietVon.DefaultValue = ((DAL.Common.DALItemView)(null));
            this.ComboBoxVerkaufsgebietVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVerkaufsgebietVon.Konstanten = null;
            this.ComboBoxVerkaufsgebietVon.Location = new System.Drawing.Point(200, 202);
            this.ComboBoxVerkaufsgebietVon.Name = "ComboBoxVerkaufsgebietVon";
            this.ComboBoxVerkaufsgebietVon.SelectedKonstante = null;
            this.ComboBoxVerkaufsgebietVon.SelectedKonstanteNummer = -1;
            this.ComboBoxVerkaufsgebietVon.SelectedKonstanteWert = "";
            this.ComboBoxVerkaufsgebietVon.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxVerkaufsgebietVon.TabIndex = 13;
            // 
            // LabelVerkaufsgebietVon
            // 
            this.LabelVerkaufsgebietVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelVerkaufsgebietVon.Location = new System.Drawing.Point(8, 202);
            this.LabelVerkaufsgebietVon.Name = "LabelVerkaufsgebietVon";
            this.LabelVerkaufsgebietVon.Size = new System.Drawing.Size(184, 21);
            this.LabelVerkaufsgebietVon.TabIndex = 221;
            this.LabelVerkaufsgebietVon.Text = "Verkaufsgebiet von";
            // 
            // ComboBoxKundengruppeBis
            // 
            this.ComboBoxKundengruppeBis.DefaultValue = ((DAL.Common.DALItemView)(null));
            this.ComboBoxKundengruppeBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxKundengruppeBis.Konstanten = null;
            this.ComboBoxKundengruppeBis.Location = new System.Drawing.Point(440, 178);
            this.ComboBoxKundengruppeBis.Name = "ComboBoxKundengruppeBis";
            this.ComboBoxKundengruppeBis.SelectedKonstante = null;
            this.ComboBoxKundengruppeBis.SelectedKonstanteNummer = -1;
            this.ComboBoxKundengruppeBis.SelectedKonstanteWert = "";
            this.ComboBoxKundengruppeBis.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxKundengruppeBis.TabIndex = 12;
            // 
            // LabelKundengruppeBis
            // 
            this.LabelKundengruppeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelKundengruppeBis.Location = new System.Drawing.Point(392, 178);
            this.LabelKundengruppeBis.Name = "LabelKundengruppeBis";
            this.LabelKundengruppeBis.Size = new System.Drawing.Size(48, 21);
            this.LabelKundengruppeBis.TabIndex = 219;
            this.LabelKundengruppeBis.Text = "bis";
            // 
            // ComboBoxKundengruppeVon
            // 
            this.ComboBoxKundengruppeVon.DefaultValue = ((DAL.Common.DALItemView)(null));
            this.ComboBoxKundengruppeVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxKundengruppeVon.Konstanten = null;
            this.ComboBoxKundengruppeVon.Location = new System.Drawing.Point(200, 178);
            this.ComboBoxKundengruppeVon.Name = "ComboBoxKundengruppeVon";
            this.ComboBoxKundengruppeVon.SelectedKonstante = null;
            this.ComboBoxKundengruppeVon.SelectedKonstanteNummer = -1;
            this.ComboBoxKundengruppeVon.SelectedKonstanteWert = "";
            this.ComboBoxKundengruppeVon.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxKundengruppeVon.TabIndex = 11;
            // 
            // LabelKundengruppeVon
            // 
            this.LabelKundengruppeVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelKundengruppeVon.Location = new System.Drawing.Point(8, 178);
            this.LabelKundengruppeVon.Name = "LabelKundengruppeVon";
            this.LabelKundengruppeVon.Size = new System.Drawing.Size(184, 21);
            this.LabelKundengruppeVon.TabIndex = 217;
            this.LabelKundengruppeVon.Text = "Kundengruppe von";
            // 
            // ComboBoxBrancheBis
            // 
            this.ComboBoxBrancheBis.DefaultValue = ((DAL.Common.DALItemView)(null));
            this.ComboBoxBrancheBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBrancheBis.Konstanten = null;
            this.ComboBoxBrancheBis.Location = new System.Drawing.Point(440, 154);
            this.ComboBoxBrancheBis.Name = "ComboBoxBrancheBis";
            this.ComboBoxBrancheBis.SelectedKonstante = null;
            this.ComboBoxBrancheBis.SelectedKonstanteNummer = -1;
            this.ComboBoxBrancheBis.SelectedKonstanteWert = "";
            this.ComboBoxBrancheBis.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxBrancheBis.TabIndex = 10;
            // 
            // ComboBoxBrancheVon
            // 
            this.ComboBoxBrancheVon.DefaultValue = ((DAL.Common.DALItemView)(null));
            this.ComboBoxBrancheVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBrancheVon.Konstanten = null;
            this.ComboBoxBrancheVon.Location = new System.Drawing.Point(200, 154);
            this.ComboBoxBrancheVon.Name = "ComboBoxBrancheVon";
            this.ComboBoxBrancheVon.SelectedKonstante = null;
            this.ComboBoxBrancheVon.SelectedKonstanteNummer = -1;
            this.ComboBoxBrancheVon.SelectedKonstanteWert = "";
            this.ComboBoxBrancheVon.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxBrancheVon.TabIndex = 9;
            // 
            // LabelBrancheBis
            // 
            this.LabelBrancheBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBrancheBis.Location = new System.Drawing.Point(392, 154);
            this.LabelBrancheBis.Name = "LabelBrancheBis";
            this.LabelBrancheBis.Size = new System.Drawing.Size(48, 21);
            this.LabelBrancheBis.TabIndex = 215;
            this.LabelBrancheBis.Text = "bis";
            // 
            // LabelBrancheVon
            // 
            this.LabelBrancheVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBrancheVon.Location = new System.Drawing.Point(8, 154);
            this.LabelBrancheVon.Name = "LabelBrancheVon";
            this.LabelBrancheVon.Size = new System.Drawing.Size(184, 21);
            this.LabelBrancheVon.TabIndex = 214;
            this.LabelBrancheVon.Text = "Branche von";
            // 
            // TextBoxVertreterBis
            // 
            this.TextBoxVertreterBis.DefaultValue = null;
            this.TextBoxVertreterBis.KontaktView = null;
            this.TextBoxVertreterBis.Location = new System.Drawing.Point(440, 130);
            this.TextBoxVertreterBis.MaxLength = 6;
            this.TextBoxVertreterBis.Name = "TextBoxVertreterBis";
            this.TextBoxVertreterBis.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KundenID;
            this.TextBoxVertreterBis.Size = new System.Drawing.Size(100, 20);
            this.TextBoxVertreterBis.TabIndex = 8;
            this.TextBoxVertreterBis.Text = "999999";
            this.TextBoxVertreterBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxVertreterVon
            // 
            this.TextBoxVertreterVon.DefaultValue = null;
            this.TextBoxVertreterVon.KontaktView = null;
            this.TextBoxVertreterVon.Location = new System.Drawing.Point(200, 130);
            this.TextBoxVertreterVon.MaxLength = 6;
            this.TextBoxVertreterVon.Name = "TextBoxVertreterVon";
            this.TextBoxVertreterVon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KundenID;
            this.TextBoxVertreterVon.Size = new System.Drawing.Size(100, 20);
            this.TextBoxVertreterVon.TabIndex = 7;
            this.TextBoxVertreterVon.Text = "0";
            this.TextBoxVertreterVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LabelVertreterBis
            // 
            this.LabelVertreterBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelVertreterBis.Location = new System.Drawing.Point(392, 130);
            this.LabelVertreterBis.Name = "LabelVertreterBis";
            this.LabelVertreterBis.Size = new System.Drawing.Size(48, 20);
            this.LabelVertreterBis.TabIndex = 210;
            this.LabelVertreterBis.Text = "bis";
            // 
            // LabelVertreterVon
            // 
            this.LabelVertreterVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelVertreterVon.Location = new System.Drawing.Point(8, 130);
            this.LabelVertreterVon.Name = "LabelVertreterVon";
            this.LabelVertreterVon.Size = new System.Drawing.Size(184, 20);
            this.LabelVertreterVon.TabIndex = 209;
            this.LabelVertreterVon.Text = "Vertreter von";
            // 
            // TextBoxKundennummerBis
            // 
            this.TextBoxKundennummerBis.DefaultValue = null;
            this.TextBoxKundennummerBis.KontaktView = null;
            this.TextBoxKundennummerBis.Location = new System.Drawing.Point(440, 106);
            this.TextBoxKundennummerBis.MaxLength = 6;
            this.TextBoxKundennummerBis.Name = "TextBoxKundennummerBis";
            this.TextBoxKundennummerBis.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KundenID;
            this.TextBoxKundennummerBis.Size = new System.Drawing.Size(100, 20);
            this.TextBoxKundennummerBis.TabIndex = 6;
            this.TextBoxKundennummerBis.Text = "999999";
            this.TextBoxKundennummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxKundennummerVon
            // 
            this.TextBoxKundennummerVon.DefaultValue = null;
            this.TextBoxKundennummerVon.KontaktView = null;
            this.TextBoxKundennummerVon.Location = new System.Drawing.Point(200, 106);
            this.TextBoxKundennummerVon.MaxLength = 6;
            this.TextBoxKundennummerVon.Name = "TextBoxKundennummerVon";
            this.TextBoxKundennummerVon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KundenID;
            this.TextBoxKundennummerVon.Size = new System.Drawing.Size(100, 20);
            this.TextBoxKundennummerVon.TabIndex = 5;
            this.TextBoxKundennummerVon.Text = "0";
            this.TextBoxKundennummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LabelKundennummerBis
            // 
            this.LabelKundennummerBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelKundennummerBis.Location = new System.Drawing.Point(392, 106);
            this.LabelKundennummerBis.Name = "LabelKundennummerBis";
            this.LabelKundennummerBis.Size = new System.Drawing.Size(48, 20);
            this.LabelKundennummerBis.TabIndex = 208;
            this.LabelKundennummerBis.Text = "bis";
            // 
            // LabelKundennummerVON
            // 
            this.LabelKundennummerVON.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelKundennummerVON.Location = new System.Drawing.Point(8, 106);
            this.LabelKundennummerVON.Name = "LabelKundennummerVON";
            this.LabelKundennummerVON.Size = new System.Drawing.Size(184, 20);
            this.LabelKundennummerVON.TabIndex = 207;
            this.LabelKundennummerVON.Text = "Kundennummer von";
            // 
            // ComboBoxWarengruppeBis
            // 
            this.ComboBoxWarengruppeBis.DefaultValue = ((DAL.Common.DALItemView)(null));
            this.ComboBoxWarengruppeBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxWarengruppeBis.Konstanten = null;
            this.ComboBoxWarengruppeBis.Location = new System.Drawing.Point(440, 82);
            this.ComboBoxWarengruppeBis.Name = "ComboBoxWarengruppeBis";
            this.ComboBoxWarengruppeBis.SelectedKonstante = null;
            this.ComboBoxWarengruppeBis.SelectedKonstanteNummer = -1;
            this.ComboBoxWarengruppeBis.SelectedKonstanteWert = "";
            this.ComboBoxWarengruppeBis.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxWarengruppeBis.TabIndex = 4;
            // 
            // ComboBoxWarengruppeVon
            // 
            this.ComboBoxWarengruppeVon.DefaultValue = ((DAL.Common.DALItemView)(null));
            this.ComboBoxWarengruppeVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxWarengruppeVon.Konstanten = null;
            this.ComboBoxWarengruppeVon.Location = new System.Drawing.Point(200, 82);
            this.ComboBoxWarengruppeVon.Name = "ComboBoxWarengruppeVon";
            this.ComboBoxWarengruppeVon.SelectedKonstante = null;
            this.ComboBoxWarengruppeVon.SelectedKonstanteNummer = -1;
            this.ComboBoxWarengruppeVon.SelectedKonstanteWert = "";
            this.ComboBoxWarengruppeVon.Size = new System.Drawing.Size(184, 21);
            this.ComboBoxWarengruppeVon.TabIndex = 3;
            // 
            // LabelWarengruppeBis
            // 
            this.LabelWarengruppeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelWarengruppeBis.Location = new System.Drawing.Point(392, 82);
            this.LabelWarengruppeBis.Name = "LabelWarengruppeBis";
            this.LabelWarengruppeBis.Size = new System.Drawing.Size(48, 21);
            this.LabelWarengruppeBis.TabIndex = 215;
            this.LabelWarengruppeBis.Text = "bis";
            // 
            // LabelWarengruppeVon
            // 
            this.LabelWarengruppeVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelWarengruppeVon.Location = new System.Drawing.Point(8, 82);
            this.LabelWarengruppeVon.Name = "LabelWarengruppeVon";
            this.LabelWarengruppeVon.Size = new System.Drawing.Size(184, 21);
            this.LabelWarengruppeVon.TabIndex = 214;
            this.LabelWarengruppeVon.Text = "Warengruppe von";
            // 
            // LabelAktuelleAuftraege
            // 
            this.LabelAktuelleAuftraege.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAktuelleAuftraege.Location = new System.Drawing.Point(8, 305);
            this.LabelAktuelleAuftraege.Name = "LabelAktuelleAuftraege";
            this.LabelAktuelleAuftraege.Size = new System.Drawing.Size(184, 21);
            this.LabelAktuelleAuftraege.TabIndex = 255;
            this.LabelAktuelleAuftraege.Text = "inkl. aktuelle Auftragsdatei";
            // 
            // JaNeinAktuelleAuftraege
            // 
            this.JaNeinAktuelleAuftraege.Auswahl1 = "&Ja";
            this.JaNeinAktuelleAuftraege.Auswahl2 = "&Nein";
            this.JaNeinAktuelleAuftraege.Location = new System.Drawing.Point(200, 305);
            this.JaNeinAktuelleAuftraege.Name = "JaNeinAktuelleAuftraege";
            this.JaNeinAktuelleAuftraege.Size = new System.Drawing.Size(120, 21);
            this.JaNeinAktuelleAuftraege.TabIndex = 254;
            this.JaNeinAktuelleAuftraege.Value = false;
            // 
            // CocaColaStatistik
            // 
            this.Controls.Add(this.Panel);
            this.HeaderText = "Coca Cola Statistik";
            this.Name = "CocaColaStatistik";
            this.ProgID = "P855:";
            this.Size = new System.Drawing.Size(728, 413);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}

			
		#endregion

		#endregion

		#region Auswertungslogik
		
		public void Save(object sender, EventArgs e)
		{
			// Reads every filter control and writes normalized text back into several boxes before
			// querying.
			CocaColaStatistikRestrictions ccsr = PrepareRestrictions();

			CocaCola cc = new CocaCola(_FirmenDaten, ccsr);

			// Covers both a missing Data list and an empty one; either case shows a message and
			// opens no file dialog.
			if (!(cc != null && cc.Data != null) || cc.Data.Count == 0)
			{
				MessageBox.Show("Es konnten keine Daten gefunden werden", "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{		
				SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
				
				SaveFileDialog1.Filter = "CSV (Trennzeichen-getrennt) (*.csv)|*.csv";
				SaveFileDialog1.FilterIndex = 1;
				SaveFileDialog1.RestoreDirectory = true;

				// Month and year come only from the start date and are written into every row,
				// even when the range spans several months.
				string monat = ccsr.DatumVon.Month.ToString();
				string jahr = ccsr.DatumVon.Year.ToString();

				if(SaveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					Stream myStream;

					if((myStream = SaveFileDialog1.OpenFile()) != null)
					{
						// Uses the system's default encoding rather than UTF-8.
						StreamWriter swrite = new StreamWriter(myStream, Encoding.Default);
						swrite.WriteLine("Outletnummer;Outletname;PLZ;Ort;Adresse;Channel;Artikel Nummer;Artikelbezeichnung;EAN Code;Absatzvolumen / Kisten;Absatzvolument /lt.;Einheit;Packungsart;Monat;Jahr");
						foreach (CocaColaStatistikData row in cc.Data)
						{
							// Text fields are written unquoted, so semicolons and double quotes
							// are stripped from each value; a stray semicolon would shift every
							// following column.
							swrite.Write(row.Kundennummer.ToString());swrite.Write(";");
							swrite.Write(row.Name.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(row.PLZBezeichnung.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(row.Ort.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(row.Adresse.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(row.Branchebezeichnung.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(row.Artikelnummer.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(row.Artikelbezeichnung.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(row.EAN.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(row.laufenderMonatMenge.ToString()); swrite.Write(";");
							// The litre volume is the quantity times LiterMenge, for example 4 ×
							// 1.5 = 6. Both numbers are formatted with the current culture.
							swrite.Write((row.laufenderMonatMenge * row.LiterMenge).ToString()); swrite.Write(";");
							swrite.Write(row.Einheit.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(row.Packungsart.Replace(";", "").Replace("\"", "")); swrite.Write(";");
							swrite.Write(monat); swrite.Write(";");
							swrite.Write(jahr);
							swrite.WriteLine("");
						}
						swrite.Flush();
						// Closing the writer also closes the stream from OpenFile.
						swrite.Close();
					}
				}
			}
		}

		#endregion


		/// <summary>
		/// Builds the restriction object that CocaCola queries with, and writes defaults and the
		/// cleaned article list back into the text boxes.
		/// </summary>
		public CocaColaStatistikRestrictions PrepareRestrictions()
		{
			CocaColaStatistikRestrictions ccsr = new CocaColaStatistikRestrictions();

			try
			{
				// Takes the ID of the second Statistik constant; any failure, such as fewer than
				// two entries, falls back to Guid.Empty.
				ccsr.Statistik = _FirmenDaten.Konstanten.Statistik[1].ID;			
			}
			catch
			{
				ccsr.Statistik = System.Guid.Empty;	
			}

			// Empty number boxes get the full default range back so that the int.Parse calls below
			// receive digits.
			if (TextBoxKundennummerVon.Text == "") TextBoxKundennummerVon.Text = "0";
			if (TextBoxKundennummerBis.Text == "") TextBoxKundennummerBis.Text = "999999";
            
			if (TextBoxVertreterVon.Text == "") TextBoxVertreterVon.Text = "0";
			if (TextBoxVertreterBis.Text == "") TextBoxVertreterBis.Text = "999999";
	
			ccsr.ArtikelVon = ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerVon.Text);
			ccsr.ArtikelBis = ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerBis.Text);
		
			ccsr.Artikelnummerliste				= this.TextBoxArtikelnummerListe.Text.Trim();

			string warengruppenLI = "";
			string artikelnummernListeDBTemp = "";
			// Commas, periods and semicolons become spaces. Split() with no arguments then splits
			// on whitespace, and the empty tokens left by repeated separators are skipped below.
			string [] splits = ccsr.Artikelnummerliste.Replace(",", " ").Replace(".", " ").Replace(";", " ").Split();
			foreach (string split in splits)
			{
				if (split.Trim() != "")
				{
					try
					{
						// Keeps only tokens that parse to a positive int; the empty catch silently
						// drops text or overflow. Example: "12, abc;0 7" keeps 12 and 7.
						if (int.Parse(split.Trim()) > 0)
						{
							warengruppenLI = warengruppenLI + ", " + split.Trim();
							// Builds a list of quoted, converted values for the database side
							// alongside the display list.
							artikelnummernListeDBTemp = artikelnummernListeDBTemp + ",'" + ArtikelnummerConverter.ToDBValue(split.Trim()) + "'";
						}
					}
					catch {}
				}
									   
			}


			if (warengruppenLI.Length > 0) 
			{
				// Substring(2) removes the leading ", " and Substring(1) removes the leading
				// comma. For the example above, the display list becomes "12, 7".
				ccsr.Artikelnummerliste	= warengruppenLI.Substring(2);
				ccsr.ArtikelnummerlisteDB = artikelnummernListeDBTemp.Substring(1);
			}
			else 
			{
				ccsr.Artikelnummerliste = "";
				ccsr.ArtikelnummerlisteDB				= "";
			}

			// Shows the user the cleaned list that was actually used, with rejected tokens gone.
			TextBoxArtikelnummerListe.Text = ccsr.Artikelnummerliste;
			TextBoxArtikelnummerListe.Refresh();





			// Each combo box needs a selected constant here, which InitViewLists provides by
			// default.
			ccsr.WarengruppeVon					= this.ComboBoxWarengruppeVon.SelectedKonstante.Nummer;
			ccsr.WarengruppeBis					= this.ComboBoxWarengruppeBis.SelectedKonstante.Nummer;

			ccsr.KundeVon = int.Parse(TextBoxKundennummerVon.Text);
			ccsr.KundeBis = int.Parse(TextBoxKundennummerBis.Text);

			ccsr.VertreterVon = int.Parse(TextBoxVertreterVon.Text);
			ccsr.VertreterBis = int.Parse(TextBoxVertreterBis.Text);

			ccsr.BrancheVon						= this.ComboBoxBrancheVon.SelectedKonstante.Nummer;
			ccsr.BrancheBis						= this.ComboBoxBrancheBis.SelectedKonstante.Nummer;

			ccsr.KundengruppeVon				= this.ComboBoxKundengruppeVon.SelectedKonstante.Nummer;
			ccsr.KundengruppeBis				= this.ComboBoxKundengruppeBis.SelectedKonstante.Nummer;

			ccsr.VerkaufsgebietVon				= this.ComboBoxVerkaufsgebietVon.SelectedKonstante.Nummer;
			ccsr.VerkaufsgebietBis				= this.ComboBoxVerkaufsgebietBis.SelectedKonstante.Nummer;

			ccsr.PLZVon							= this.TextBoxPLZVon.Text;
			ccsr.PLZBis							= this.TextBoxPLZBis.Text;

			ccsr.DatumVon = DateTimePickerZeitraumVon.Value;
			ccsr.DatumBis = DateTimePickerZeitraumBis.Value;
			// Widens the dates to 00:00:00 and 23:59:59 so that bookings on the whole last day
			// fall inside the range.
			ccsr.DatumVon = new DateTime(ccsr.DatumVon.Year, ccsr.DatumVon.Month, ccsr.DatumVon.Day, 0, 0, 0);
			ccsr.DatumBis = new DateTime(ccsr.DatumBis.Year, ccsr.DatumBis.Month, ccsr.DatumBis.Day, 23, 59, 59);

			// The sort criterion is the visible item text, for example "Kunde".
			if (ComboBoxSortierung.SelectedItem.ToString() == "")
				ccsr.Sortierkriterium = "Artikelnummer";
			else
				ccsr.Sortierkriterium = ComboBoxSortierung.SelectedItem.ToString();

			// WarenEmpfaenger is true unless Rechnungsempfänger is checked.
			ccsr.WarenEmpfaenger = !RadioButtonRechnungsempfänger.Checked;

            ccsr.InklAktuelleAuftraege = JaNeinAktuelleAuftraege.Value;

			return ccsr;
		}

		/// <summary>
		/// Lets through digits, space, comma and backspace (char 8) and swallows every other key.
		/// char.IsNumber also accepts non-ASCII numeric characters, which later fail int.Parse and
		/// are dropped.
		/// </summary>
		private void TextBoxArtikelnummerListe_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsNumber(e.KeyChar) == true || e.KeyChar == ' ' ||  e.KeyChar == ',' || e.KeyChar == 8)
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}
	} // CocaColaStatistik
}
