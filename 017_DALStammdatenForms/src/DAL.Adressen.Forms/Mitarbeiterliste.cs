/*
 * A Windows Forms selection mask that gathers from/to range bounds for an employee list report and
 * then prints it or shows a preview. The constructor that takes company data adds Print (F8) and
 * PrintPreview (F9) to the menu. InitViewLists links every range text box to the company's
 * KundenViewList and selects the first sort entry. Both print handlers call PrepareRestrictions,
 * which copies the box texts into a MitarbeiterlisteReportRestrictions, fixes the address type to
 * "M" and passes the result to the report. The designer fills each "bis" box with a high default,
 * either a run of z characters or 999999 for the address number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Common.Reports;
using DAL.Common.Forms;
using DAL.Common.Data;
using DAL.Firmendaten;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Stammdaten;
using DAL.Adressen.Reports;

namespace DAL.Adressen.Forms

{
	/// <summary>
	/// Auswahlmaske für die Mitarbeiterliste.
	/// </summary>
	public class Mitarbeiterliste : ControlBaseFirmenDaten
	{
		/// <summary>
		/// Each criterion has a pair of TextBoxKontakt fields: the "Von" box sits at x=150 and the
		/// "bis" box at x=400. The SearchColumn set in InitializeComponent decides which list
		/// column each box looks up.
		/// </summary>
		private System.Windows.Forms.Label LabelVonAdresse;
		private TextBoxKontakt TextBoxVonKontakt;
		private System.Windows.Forms.Label LabelBisAdresse;
		private TextBoxKontakt TextBoxBisKontakt;
		private System.Windows.Forms.Label LabelVonAdressgruppe;
		private TextBoxKontakt TextBoxVonAdressgruppe;
		private System.Windows.Forms.Label LabelBisAdressgruppe;
		private TextBoxKontakt TextBoxBisAdressgruppe;
		/// <summary>
		/// The Matchcode boxes force upper case, so their "bis" default is upper-case Z's rather
		/// than the lower-case z's used in the other text ranges.
		/// </summary>
		private System.Windows.Forms.Label LabelVonMatchcode;
		private TextBoxKontakt TextBoxVonMatchcode;
		private System.Windows.Forms.Label LabelBisMatchcode;
		private TextBoxKontakt TextBoxBisMatchcode;
		private System.Windows.Forms.Label LabelVonZuname;
		private TextBoxKontakt TextBoxVonZuname;
		private System.Windows.Forms.Label LabelBisZuname;
		private TextBoxKontakt TextBoxBisZuname;
		private System.Windows.Forms.Label LabelVonVorname;
		private TextBoxKontakt TextBoxVonVorname;
		private System.Windows.Forms.Label LabelBisVorname;
		private TextBoxKontakt TextBoxBisVorname;
		private System.Windows.Forms.Label LabelVonStrasse;
		private TextBoxKontakt TextBoxVonStrasse;
		private System.Windows.Forms.Label LabelBisStrasse;
		private TextBoxKontakt TextBoxBisStrasse;
		/// <summary>
		/// The Land boxes accept at most three characters, and their "bis" default is "zzz".
		/// </summary>
		private System.Windows.Forms.Label LabelVonLand;
		private TextBoxKontakt TextBoxVonLand;
		private System.Windows.Forms.Label LabelBisLand;
		private TextBoxKontakt TextBoxBisLand;
		private System.Windows.Forms.Label LabelVonPLZ;
		private TextBoxKontakt TextBoxVonPLZ;
		private System.Windows.Forms.Label LabelBisPLZ;
		private TextBoxKontakt TextBoxBisPLZ;
		private System.Windows.Forms.Label LabelVonOrt;
		private TextBoxKontakt TextBoxVonOrt;
		private System.Windows.Forms.Label LabelBisOrt;
		private TextBoxKontakt TextBoxBisOrt;
		private System.Windows.Forms.Label LabelVonTelefon;
		private TextBoxKontakt TextBoxVonTelefon;
		private System.Windows.Forms.Label LabelBisTelefon;
		private TextBoxKontakt TextBoxBisTelefon;
		private System.Windows.Forms.Label LabelVonMobiltelefon;
		private TextBoxKontakt TextBoxVonMobiltelefon;
		private System.Windows.Forms.Label LabelBisMobiltelefon;
		private TextBoxKontakt TextBoxBisMobiltelefon;
		private System.Windows.Forms.Label LabelVonEmail;
		private TextBoxKontakt TextBoxVonEmail;
		private System.Windows.Forms.Label LabelBisEmail;
		private TextBoxKontakt TextBoxBisEmail;
        private System.Windows.Forms.Label LabelSortierung;
        private System.Windows.Forms.ComboBox ComboBoxSortierung;
        /// <summary>
        /// The Telefon2 pair uses the same TelefonCompare search column as the Telefon pair, but
        /// PrepareRestrictions writes it to Telefon2Von/Telefon2Bis.
        /// </summary>
        private TextBoxKontakt TextBoxBisTelefon2;
        private Label LabelBisTelefon2;
        private TextBoxKontakt TextBoxVonTelefon2;
        private Label LabelVonTelefon2;
        /// <summary>
        /// Holds every label, text box and the sort combo. It is docked to the top at 624x512, the
        /// same size as the control itself.
        /// </summary>
        private Teslab.AutoScalePanel.AutoScalePanel Panel;

	
		/// <summary>
		/// Passes null company data to the base and registers no print menu entries.
		/// </summary>
		public Mitarbeiterliste() : base(null)
		{
			InitializeComponent();
		}
	
		/// <summary>
		/// The menu entries are added after InitializeComponent, so the handlers can only fire once
		/// the boxes exist.
		/// </summary>
		public Mitarbeiterliste(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();

			AddMenuItem("Drucken", new EventHandler(Print), Shortcut.F8);
			AddMenuItem("Druckvorschau", new EventHandler(PrintPreview), Shortcut.F9);
		}
		/// <summary>
		/// InitViewLists(): initialisiert die ViewLists und ViewList-Abhängigen Felder auf dem Control
		/// </summary>
		
		public override void InitViewLists()
		{
			// In the designer no company data is present, so all wiring is skipped.
			if(this.DesignMode) return;

			#region Initialisieren der ValidationView-Listviews der TextBox-Felder
			// The same pattern repeats for every pair: new contact numbers are allowed, and both
			// boxes share the KundenViewList of the company data. Only the SearchColumn differs
			// between pairs.
			this.TextBoxVonKontakt.AllowNewKontaktnummer = true;
			this.TextBoxBisKontakt.AllowNewKontaktnummer = true;
			// The cast needs _FirmenDaten to be a FirmenStammdaten; any other type raises
			// InvalidCastException here.
			AdressenViewList adrViewVonBisKontakt = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonKontakt.AdressenViewList = adrViewVonBisKontakt;
			this.TextBoxBisKontakt.AdressenViewList = adrViewVonBisKontakt;
			this.TextBoxVonAdressgruppe.AllowNewKontaktnummer = true;
			this.TextBoxBisAdressgruppe.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisAdressgruppe = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonAdressgruppe.AdressenViewList = adrViewVonBisAdressgruppe;
			this.TextBoxBisAdressgruppe.AdressenViewList = adrViewVonBisAdressgruppe;
			this.TextBoxVonMatchcode.AllowNewKontaktnummer = true;
			this.TextBoxBisMatchcode.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisMatchcode = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonMatchcode.AdressenViewList = adrViewVonBisMatchcode;
			this.TextBoxBisMatchcode.AdressenViewList = adrViewVonBisMatchcode;
			this.TextBoxVonZuname.AllowNewKontaktnummer = true;
			this.TextBoxBisZuname.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisName = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonZuname.AdressenViewList = adrViewVonBisName;
			this.TextBoxBisZuname.AdressenViewList = adrViewVonBisName;
			this.TextBoxVonVorname.AllowNewKontaktnummer = true;
			this.TextBoxBisVorname.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisVorname = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonVorname.AdressenViewList = adrViewVonBisVorname;
			this.TextBoxBisVorname.AdressenViewList = adrViewVonBisVorname;
			this.TextBoxVonStrasse.AllowNewKontaktnummer = true;
			this.TextBoxBisStrasse.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisStrasse = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonStrasse.AdressenViewList = adrViewVonBisStrasse;
			this.TextBoxBisStrasse.AdressenViewList = adrViewVonBisStrasse;
			this.TextBoxVonLand.AllowNewKontaktnummer = true;
			this.TextBoxBisLand.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisNation = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonLand.AdressenViewList = adrViewVonBisNation;
			this.TextBoxBisLand.AdressenViewList = adrViewVonBisNation;
			this.TextBoxVonPLZ.AllowNewKontaktnummer = true;
			this.TextBoxBisPLZ.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisPLZ = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonPLZ.AdressenViewList = adrViewVonBisPLZ;
			this.TextBoxBisPLZ.AdressenViewList = adrViewVonBisPLZ;
			this.TextBoxVonOrt.AllowNewKontaktnummer = true;
			this.TextBoxBisOrt.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisOrt = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonOrt.AdressenViewList = adrViewVonBisOrt;
			this.TextBoxBisOrt.AdressenViewList = adrViewVonBisOrt;
			this.TextBoxVonTelefon.AllowNewKontaktnummer = true;
			this.TextBoxBisTelefon.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisTelefon = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonTelefon.AdressenViewList = adrViewVonBisTelefon;
			this.TextBoxBisTelefon.AdressenViewList = adrViewVonBisTelefon;
            this.TextBoxVonTelefon2.AllowNewKontaktnummer = true;
            this.TextBoxBisTelefon2.AllowNewKontaktnummer = true;
            AdressenViewList adrViewVonBisTelefon2 = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
            this.TextBoxVonTelefon2.AdressenViewList = adrViewVonBisTelefon2;
            this.TextBoxBisTelefon2.AdressenViewList = adrViewVonBisTelefon2;
			this.TextBoxVonMobiltelefon.AllowNewKontaktnummer = true;
			this.TextBoxBisMobiltelefon.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisMobil = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonMobiltelefon.AdressenViewList = adrViewVonBisMobil;
			this.TextBoxBisMobiltelefon.AdressenViewList = adrViewVonBisMobil;
			this.TextBoxVonEmail.AllowNewKontaktnummer = true;
			this.TextBoxBisEmail.AllowNewKontaktnummer = true;
			AdressenViewList adrViewVonBisEmail = ((FirmenStammdaten)this._FirmenDaten).KundenViewList;
			this.TextBoxVonEmail.AdressenViewList = adrViewVonBisEmail;
			this.TextBoxBisEmail.AdressenViewList = adrViewVonBisEmail;
			#endregion

			#region Initialisieren der Konstanten-Felder
			DAL.Stammdaten.Konstanten k = ((FirmenStammdaten)this._FirmenDaten).Konstanten;
			#endregion
			// Selects "Adressnummer". PrepareRestrictions calls SelectedItem.ToString(), which
			// needs an item to be selected.
			this.ComboBoxSortierung.SelectedIndex = 0;
		}
		#region Vom Windows Form Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            ComboBoxSortierung = new System.Windows.Forms.ComboBox();
            LabelSortierung = new System.Windows.Forms.Label();
            LabelVonMobiltelefon = new System.Windows.Forms.Label();
            LabelBisMobiltelefon = new System.Windows.Forms.Label();
            LabelVonEmail = new System.Windows.Forms.Label();
            LabelBisEmail = new System.Windows.Forms.Label();
            LabelVonTelefon = new System.Windows.Forms.Label();
            LabelBisTelefon = new System.Windows.Forms.Label();
            LabelVonOrt = new System.Windows.Forms.Label();
            LabelBisOrt = new System.Windows.Forms.Label();
            LabelVonLand = new System.Windows.Forms.Label();
            LabelBisLand = new System.Windows.Forms.Label();
            LabelVonStrasse = new System.Windows.Forms.Label();
            LabelBisStrasse = new System.Windows.Forms.Label();
            LabelVonZuname = new System.Windows.Forms.Label();
            LabelBisZuname = new System.Windows.Forms.Label();
            LabelVonVorname = new System.Windows.Forms.Label();
            LabelBisVorname = new System.Windows.Forms.Label();
            LabelVonAdresse = new System.Windows.Forms.Label();
            LabelBisAdresse = new System.Windows.Forms.Label();
            LabelVonAdressgruppe = new System.Windows.Forms.Label();
            LabelBisAdressgruppe = new System.Windows.Forms.Label();
            LabelVonMatchcode = new System.Windows.Forms.Label();
            LabelBisMatchcode = new System.Windows.Forms.Label();
            LabelVonPLZ = new System.Windows.Forms.Label();
            LabelBisPLZ = new System.Windows.Forms.Label();
            TextBoxVonMobiltelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisMobiltelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonEmail = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisEmail = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonTelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisTelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonLand = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisLand = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxVonMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
            TextBoxBisMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
            LabelVonTelefon2 = new System.Windows.Forms.Label();
            TextBoxVonTelefon2 = new DAL.Kontakte.Forms.TextBoxKontakt();
            LabelBisTelefon2 = new System.Windows.Forms.Label();
            TextBoxBisTelefon2 = new DAL.Kontakte.Forms.TextBoxKontakt();
            Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            Panel.Controls.Add(this.TextBoxBisTelefon2);
            Panel.Controls.Add(this.LabelBisTelefon2);
            Panel.Controls.Add(this.TextBoxVonTelefon2);
            Panel.Controls.Add(this.LabelVonTelefon2);
            Panel.Controls.Add(this.ComboBoxSortierung);
            Panel.Controls.Add(this.LabelSortierung);
            Panel.Controls.Add(this.LabelVonMobiltelefon);
            Panel.Controls.Add(this.TextBoxVonMobiltelefon);
            Panel.Controls.Add(this.LabelBisMobiltelefon);
            Panel.Controls.Add(this.TextBoxBisMobiltelefon);
            Panel.Controls.Add(this.LabelVonEmail);
            Panel.Controls.Add(this.TextBoxVonEmail);
            Panel.Controls.Add(this.LabelBisEmail);
            Panel.Controls.Add(this.TextBoxBisEmail);
            Panel.Controls.Add(this.LabelVonTelefon);
            Panel.Controls.Add(this.TextBoxVonTelefon);
            Panel.Controls.Add(this.LabelBisTelefon);
            Panel.Controls.Add(this.TextBoxBisTelefon);
            Panel.Controls.Add(this.LabelVonOrt);
            Panel.Controls.Add(this.TextBoxVonOrt);
            Panel.Controls.Add(this.LabelBisOrt);
            Panel.Controls.Add(this.TextBoxBisOrt);
            Panel.Controls.Add(this.LabelVonLand);
            Panel.Controls.Add(this.TextBoxVonLand);
            Panel.Controls.Add(this.LabelBisLand);
            Panel.Controls.Add(this.TextBoxBisLand);
            Panel.Controls.Add(this.LabelVonStrasse);
            Panel.Controls.Add(this.TextBoxVonStrasse);
            Panel.Controls.Add(this.LabelBisStrasse);
            Panel.Controls.Add(this.TextBoxBisStrasse);
            Panel.Controls.Add(this.LabelVonZuname);
            Panel.Controls.Add(this.TextBoxVonZuname);
            Panel.Controls.Add(this.LabelBisZuname);
            Panel.Controls.Add(this.TextBoxBisZuname);
            Panel.Controls.Add(this.LabelVonVorname);
            Panel.Controls.Add(this.TextBoxVonVorname);
            Panel.Controls.Add(this.LabelBisVorname);
            Panel.Controls.Add(this.TextBoxBisVorname);
            Panel.Controls.Add(this.TextBoxVonPLZ);
            Panel.Controls.Add(this.TextBoxBisPLZ);
            Panel.Controls.Add(this.LabelVonAdresse);
            Panel.Controls.Add(this.TextBoxVonKontakt);
            Panel.Controls.Add(this.LabelBisAdresse);
            Panel.Controls.Add(this.TextBoxBisKontakt);
            Panel.Controls.Add(this.LabelVonAdressgruppe);
            Panel.Controls.Add(this.TextBoxVonAdressgruppe);
            Panel.Controls.Add(this.LabelBisAdressgruppe);
            Panel.Controls.Add(this.TextBoxBisAdressgruppe);
            Panel.Controls.Add(this.LabelVonMatchcode);
            Panel.Controls.Add(this.TextBoxVonMatchcode);
            Panel.Controls.Add(this.LabelBisMatchcode);
            Panel.Controls.Add(this.TextBoxBisMatchcode);
            Panel.Controls.Add(this.LabelVonPLZ);
            Panel.Controls.Add(this.LabelBisPLZ);
            Panel.Dock = DockStyle.Top;
            Panel.Location = new System.Drawing.Point(0, 0);
            Panel.Name = "Panel";
            Panel.Size = new System.Drawing.Size(624, 512);
            Panel.TabIndex = 0;
            // 
            // ComboBoxSortierung
            // 
            ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ComboBoxSortierung.Items.AddRange(new object[] {
            "Adressnummer",
            "Adressgruppe/Adressnummer",
            "Matchcode/Adressnummer",
            "Name/Adressnummer",
            "Name/Kürzel/Adressnummer",
            "Vorname/Adressnummer",
            "Strasse/PLZ/Ort",
            "Land/PLZ/Ort",
            "PLZ/Ort/Adressnummer",
            "Ort/Adressnummer",
            "Telefon/Name/Adressnummer",
            "Mobiltelefon/Name/Adressnummer",
            "eMail/Name/Adressnummer",
            "Kürzel/Name/Adressnummer",
            "Geburtsdatum/Name/Adressnummer",
            "Eintrittsdatum/Name/Adressnummer",
            "Austrittsdatum/Name/Adressnummer",
            "Bemerkung1/Name/Adressnummer"});
            ComboBoxSortierung.Location = new System.Drawing.Point(150, 460);
            ComboBoxSortierung.Name = "ComboBoxSortierung";
            ComboBoxSortierung.Size = new System.Drawing.Size(184, 21);
            ComboBoxSortierung.TabIndex = 33;
            // 
            // LabelSortierung
            // 
            LabelSortierung.AutoSize = true;
            LabelSortierung.Location = new System.Drawing.Point(10, 460);
            LabelSortierung.Name = "LabelSortierung";
            LabelSortierung.Size = new System.Drawing.Size(55, 13);
            LabelSortierung.TabIndex = 56;
            LabelSortierung.Text = "Sortierung";
            // 
            // LabelVonMobiltelefon
            // 
            LabelVonMobiltelefon.Location = new System.Drawing.Point(10, 285);
            LabelVonMobiltelefon.Name = "LabelVonMobiltelefon";
            LabelVonMobiltelefon.Size = new System.Drawing.Size(140, 20);
            LabelVonMobiltelefon.TabIndex = 47;
            LabelVonMobiltelefon.Text = "Von Mobiltelefon";
            // 
            // LabelBisMobiltelefon
            // 
            LabelBisMobiltelefon.Location = new System.Drawing.Point(350, 285);
            LabelBisMobiltelefon.Name = "LabelBisMobiltelefon";
            LabelBisMobiltelefon.Size = new System.Drawing.Size(50, 20);
            LabelBisMobiltelefon.TabIndex = 55;
            LabelBisMobiltelefon.Text = "bis";
            // 
            // LabelVonEmail
            // 
            LabelVonEmail.Location = new System.Drawing.Point(10, 310);
            LabelVonEmail.Name = "LabelVonEmail";
            LabelVonEmail.Size = new System.Drawing.Size(140, 20);
            LabelVonEmail.TabIndex = 49;
            LabelVonEmail.Text = "Von eMail";
            // 
            // LabelBisEmail
            // 
            LabelBisEmail.Location = new System.Drawing.Point(350, 310);
            LabelBisEmail.Name = "LabelBisEmail";
            LabelBisEmail.Size = new System.Drawing.Size(50, 20);
            LabelBisEmail.TabIndex = 50;
            LabelBisEmail.Text = "bis";
            // 
            // LabelVonTelefon
            // 
            LabelVonTelefon.Location = new System.Drawing.Point(10, 235);
            LabelVonTelefon.Name = "LabelVonTelefon";
            LabelVonTelefon.Size = new System.Drawing.Size(140, 20);
            LabelVonTelefon.TabIndex = 45;
            LabelVonTelefon.Text = "Von Telefon";
            // 
            // LabelBisTelefon
            // 
            LabelBisTelefon.Location = new System.Drawing.Point(350, 235);
            LabelBisTelefon.Name = "LabelBisTelefon";
            LabelBisTelefon.Size = new System.Drawing.Size(50, 20);
            LabelBisTelefon.TabIndex = 46;
            LabelBisTelefon.Text = "bis";
            // 
            // LabelVonOrt
            // 
            LabelVonOrt.Location = new System.Drawing.Point(10, 210);
            LabelVonOrt.Name = "LabelVonOrt";
            LabelVonOrt.Size = new System.Drawing.Size(140, 20);
            LabelVonOrt.TabIndex = 41;
            LabelVonOrt.Text = "Von Ort";
            // 
            // LabelBisOrt
            // 
            LabelBisOrt.Location = new System.Drawing.Point(350, 210);
            LabelBisOrt.Name = "LabelBisOrt";
            LabelBisOrt.Size = new System.Drawing.Size(50, 20);
            LabelBisOrt.TabIndex = 44;
            LabelBisOrt.Text = "bis";
            // 
            // LabelVonLand
            // 
            LabelVonLand.Location = new System.Drawing.Point(10, 160);
            LabelVonLand.Name = "LabelVonLand";
            LabelVonLand.Size = new System.Drawing.Size(140, 20);
            LabelVonLand.TabIndex = 37;
            LabelVonLand.Text = "Von Land/Nation";
            // 
            // LabelBisLand
            // 
            LabelBisLand.Location = new System.Drawing.Point(350, 160);
            LabelBisLand.Name = "LabelBisLand";
            LabelBisLand.Size = new System.Drawing.Size(50, 20);
            LabelBisLand.TabIndex = 40;
            LabelBisLand.Text = "bis";
            // 
            // LabelVonStrasse
            // 
            LabelVonStrasse.Location = new System.Drawing.Point(10, 135);
            LabelVonStrasse.Name = "LabelVonStrasse";
            LabelVonStrasse.Size = new System.Drawing.Size(140, 20);
            LabelVonStrasse.TabIndex = 33;
            LabelVonStrasse.Text = "Von Strasse";
            // 
            // LabelBisStrasse
            // 
            LabelBisStrasse.Location = new System.Drawing.Point(350, 135);
            LabelBisStrasse.Name = "LabelBisStrasse";
            LabelBisStrasse.Size = new System.Drawing.Size(50, 20);
            LabelBisStrasse.TabIndex = 36;
            LabelBisStrasse.Text = "bis";
            // 
            // LabelVonZuname
            // 
            LabelVonZuname.Location = new System.Drawing.Point(10, 85);
            LabelVonZuname.Name = "LabelVonZuname";
            LabelVonZuname.Size = new System.Drawing.Size(140, 20);
            LabelVonZuname.TabIndex = 29;
            LabelVonZuname.Text = "Von Zuname";
            // 
            // LabelBisZuname
            // 
            LabelBisZuname.Location = new System.Drawing.Point(350, 85);
            LabelBisZuname.Name = "LabelBisZuname";
            LabelBisZuname.Size = new System.Drawing.Size(50, 20);
            LabelBisZuname.TabIndex = 32;
            LabelBisZuname.Text = "bis";
            // 
            // LabelVonVorname
            // 
            LabelVonVorname.Location = new System.Drawing.Point(10, 110);
            LabelVonVorname.Name = "LabelVonVorname";
            LabelVonVorname.Size = new System.Drawing.Size(140, 20);
            LabelVonVorname.TabIndex = 7;
            LabelVonVorname.Text = "Von Vorname";
            // 
            // LabelBisVorname
            // 
            LabelBisVorname.Location = new System.Drawing.Point(350, 110);
            LabelBisVorname.Name = "LabelBisVorname";
            LabelBisVorname.Size = new System.Drawing.Size(50, 20);
            LabelBisVorname.TabIndex = 28;
            LabelBisVorname.Text = "bis";
            // 
            // LabelVonAdresse
            // 
            LabelVonAdresse.Location = new System.Drawing.Point(10, 10);
            LabelVonAdresse.Name = "LabelVonAdresse";
            LabelVonAdresse.Size = new System.Drawing.Size(140, 20);
            LabelVonAdresse.TabIndex = 0;
            LabelVonAdresse.Text = "Von Adresse";
            // 
            // LabelBisAdresse
            // 
            LabelBisAdresse.Location = new System.Drawing.Point(350, 10);
            LabelBisAdresse.Name = "LabelBisAdresse";
            LabelBisAdresse.Size = new System.Drawing.Size(50, 20);
            LabelBisAdresse.TabIndex = 0;
            LabelBisAdresse.Text = "bis";
            // 
            // LabelVonAdressgruppe
            // 
            LabelVonAdressgruppe.Location = new System.Drawing.Point(10, 35);
            LabelVonAdressgruppe.Name = "LabelVonAdressgruppe";
            LabelVonAdressgruppe.Size = new System.Drawing.Size(140, 20);
            LabelVonAdressgruppe.TabIndex = 0;
            LabelVonAdressgruppe.Text = "Von Adressgruppe";
            // 
            // LabelBisAdressgruppe
            // 
            LabelBisAdressgruppe.Location = new System.Drawing.Point(350, 35);
            LabelBisAdressgruppe.Name = "LabelBisAdressgruppe";
            LabelBisAdressgruppe.Size = new System.Drawing.Size(50, 20);
            LabelBisAdressgruppe.TabIndex = 0;
            LabelBisAdressgruppe.Text = "bis";
            // 
            // LabelVonMatchcode
            // 
            LabelVonMatchcode.Location = new System.Drawing.Point(10, 60);
            LabelVonMatchcode.Name = "LabelVonMatchcode";
            LabelVonMatchcode.Size = new System.Drawing.Size(140, 20);
            LabelVonMatchcode.TabIndex = 22;
            LabelVonMatchcode.Text = "Von Matchcode";
            // 
            // LabelBisMatchcode
            // 
            LabelBisMatchcode.Location = new System.Drawing.Point(350, 60);
            LabelBisMatchcode.Name = "LabelBisMatchcode";
            LabelBisMatchcode.Size = new System.Drawing.Size(50, 20);
            LabelBisMatchcode.TabIndex = 24;
            LabelBisMatchcode.Text = "bis";
            // 
            // LabelVonPLZ
            // 
            LabelVonPLZ.Location = new System.Drawing.Point(10, 185);
            LabelVonPLZ.Name = "LabelVonPLZ";
            LabelVonPLZ.Size = new System.Drawing.Size(140, 20);
            LabelVonPLZ.TabIndex = 0;
            LabelVonPLZ.Text = "Von PLZ";
            // 
            // LabelBisPLZ
            // 
            LabelBisPLZ.Location = new System.Drawing.Point(350, 185);
            LabelBisPLZ.Name = "LabelBisPLZ";
            LabelBisPLZ.Size = new System.Drawing.Size(50, 20);
            LabelBisPLZ.TabIndex = 0;
            LabelBisPLZ.Text = "bis";
            // 
            // TextBoxVonMobiltelefon
            // 
            TextBoxVonMobiltelefon.DefaultValue = null;
            TextBoxVonMobiltelefon.KontaktView = null;
            TextBoxVonMobiltelefon.Location = new System.Drawing.Point(150, 285);
            TextBoxVonMobiltelefon.MaxLength = 35;
            TextBoxVonMobiltelefon.Name = "TextBoxVonMobiltelefon";
            TextBoxVonMobiltelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.MobiltelCompare;
            TextBoxVonMobiltelefon.Size = new System.Drawing.Size(184, 20);
            TextBoxVonMobiltelefon.TabIndex = 23;
            // 
            // TextBoxBisMobiltelefon
            // 
            TextBoxBisMobiltelefon.DefaultValue = null;
            TextBoxBisMobiltelefon.KontaktView = null;
            TextBoxBisMobiltelefon.Location = new System.Drawing.Point(400, 285);
            TextBoxBisMobiltelefon.MaxLength = 35;
            TextBoxBisMobiltelefon.Name = "TextBoxBisMobiltelefon";
            TextBoxBisMobiltelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.MobiltelCompare;
            TextBoxBisMobiltelefon.Size = new System.Drawing.Size(184, 20);
            TextBoxBisMobiltelefon.TabIndex = 24;
            TextBoxBisMobiltelefon.Text = "zzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonEmail
            // 
            TextBoxVonEmail.DefaultValue = null;
            TextBoxVonEmail.KontaktView = null;
            TextBoxVonEmail.Location = new System.Drawing.Point(150, 310);
            TextBoxVonEmail.MaxLength = 50;
            TextBoxVonEmail.Name = "TextBoxVonEmail";
            TextBoxVonEmail.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.EmailCompare;
            TextBoxVonEmail.Size = new System.Drawing.Size(184, 20);
            TextBoxVonEmail.TabIndex = 25;
            // 
            // TextBoxBisEmail
            // 
            TextBoxBisEmail.DefaultValue = null;
            TextBoxBisEmail.KontaktView = null;
            TextBoxBisEmail.Location = new System.Drawing.Point(400, 310);
            TextBoxBisEmail.MaxLength = 50;
            TextBoxBisEmail.Name = "TextBoxBisEmail";
            TextBoxBisEmail.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.EmailCompare;
            TextBoxBisEmail.Size = new System.Drawing.Size(184, 20);
            TextBoxBisEmail.TabIndex = 26;
            TextBoxBisEmail.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonTelefon
            // 
            TextBoxVonTelefon.DefaultValue = null;
            TextBoxVonTelefon.KontaktView = null;
            TextBoxVonTelefon.Location = new System.Drawing.Point(150, 235);
            TextBoxVonTelefon.MaxLength = 35;
            TextBoxVonTelefon.Name = "TextBoxVonTelefon";
            TextBoxVonTelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.TelefonCompare;
            TextBoxVonTelefon.Size = new System.Drawing.Size(184, 20);
            TextBoxVonTelefon.TabIndex = 19;
            // 
            // TextBoxBisTelefon
            // 
            TextBoxBisTelefon.DefaultValue = null;
            TextBoxBisTelefon.KontaktView = null;
            TextBoxBisTelefon.Location = new System.Drawing.Point(400, 235);
            TextBoxBisTelefon.MaxLength = 35;
            TextBoxBisTelefon.Name = "TextBoxBisTelefon";
            TextBoxBisTelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.TelefonCompare;
            TextBoxBisTelefon.Size = new System.Drawing.Size(184, 20);
            TextBoxBisTelefon.TabIndex = 20;
            TextBoxBisTelefon.Text = "zzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonOrt
            // 
            TextBoxVonOrt.DefaultValue = null;
            TextBoxVonOrt.KontaktView = null;
            TextBoxVonOrt.Location = new System.Drawing.Point(150, 210);
            TextBoxVonOrt.MaxLength = 30;
            TextBoxVonOrt.Name = "TextBoxVonOrt";
            TextBoxVonOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Ort;
            TextBoxVonOrt.Size = new System.Drawing.Size(184, 20);
            TextBoxVonOrt.TabIndex = 17;
            // 
            // TextBoxBisOrt
            // 
            TextBoxBisOrt.DefaultValue = null;
            TextBoxBisOrt.KontaktView = null;
            TextBoxBisOrt.Location = new System.Drawing.Point(400, 210);
            TextBoxBisOrt.MaxLength = 30;
            TextBoxBisOrt.Name = "TextBoxBisOrt";
            TextBoxBisOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Ort;
            TextBoxBisOrt.Size = new System.Drawing.Size(184, 20);
            TextBoxBisOrt.TabIndex = 18;
            TextBoxBisOrt.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonLand
            // 
            TextBoxVonLand.DefaultValue = null;
            TextBoxVonLand.KontaktView = null;
            TextBoxVonLand.Location = new System.Drawing.Point(150, 160);
            TextBoxVonLand.MaxLength = 3;
            TextBoxVonLand.Name = "TextBoxVonLand";
            TextBoxVonLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Land;
            TextBoxVonLand.Size = new System.Drawing.Size(184, 20);
            TextBoxVonLand.TabIndex = 13;
            // 
            // TextBoxBisLand
            // 
            TextBoxBisLand.DefaultValue = null;
            TextBoxBisLand.KontaktView = null;
            TextBoxBisLand.Location = new System.Drawing.Point(400, 160);
            TextBoxBisLand.MaxLength = 3;
            TextBoxBisLand.Name = "TextBoxBisLand";
            TextBoxBisLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Land;
            TextBoxBisLand.Size = new System.Drawing.Size(184, 20);
            TextBoxBisLand.TabIndex = 14;
            TextBoxBisLand.Text = "zzz";
            // 
            // TextBoxVonStrasse
            // 
            TextBoxVonStrasse.DefaultValue = null;
            TextBoxVonStrasse.KontaktView = null;
            TextBoxVonStrasse.Location = new System.Drawing.Point(150, 135);
            TextBoxVonStrasse.MaxLength = 35;
            TextBoxVonStrasse.Name = "TextBoxVonStrasse";
            TextBoxVonStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Strasse;
            TextBoxVonStrasse.Size = new System.Drawing.Size(184, 20);
            TextBoxVonStrasse.TabIndex = 11;
            // 
            // TextBoxBisStrasse
            // 
            TextBoxBisStrasse.DefaultValue = null;
            TextBoxBisStrasse.KontaktView = null;
            TextBoxBisStrasse.Location = new System.Drawing.Point(400, 135);
            TextBoxBisStrasse.MaxLength = 35;
            TextBoxBisStrasse.Name = "TextBoxBisStrasse";
            TextBoxBisStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Strasse;
            TextBoxBisStrasse.Size = new System.Drawing.Size(184, 20);
            TextBoxBisStrasse.TabIndex = 12;
            TextBoxBisStrasse.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonZuname
            // 
            TextBoxVonZuname.DefaultValue = null;
            TextBoxVonZuname.KontaktView = null;
            TextBoxVonZuname.Location = new System.Drawing.Point(150, 85);
            TextBoxVonZuname.MaxLength = 35;
            TextBoxVonZuname.Name = "TextBoxVonZuname";
            TextBoxVonZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
            TextBoxVonZuname.Size = new System.Drawing.Size(184, 20);
            TextBoxVonZuname.TabIndex = 7;
            // 
            // TextBoxBisZuname
            // 
            TextBoxBisZuname.DefaultValue = null;
            TextBoxBisZuname.KontaktView = null;
            TextBoxBisZuname.Location = new System.Drawing.Point(400, 85);
            TextBoxBisZuname.MaxLength = 35;
            TextBoxBisZuname.Name = "TextBoxBisZuname";
            TextBoxBisZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
            TextBoxBisZuname.Size = new System.Drawing.Size(184, 20);
            TextBoxBisZuname.TabIndex = 8;
            TextBoxBisZuname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonVorname
            // 
            TextBoxVonVorname.DefaultValue = null;
            TextBoxVonVorname.KontaktView = null;
            TextBoxVonVorname.Location = new System.Drawing.Point(150, 110);
            TextBoxVonVorname.MaxLength = 35;
            TextBoxVonVorname.Name = "TextBoxVonVorname";
            TextBoxVonVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Vorname;
            TextBoxVonVorname.Size = new System.Drawing.Size(184, 20);
            TextBoxVonVorname.TabIndex = 9;
            // 
            // TextBoxBisVorname
            // 
            TextBoxBisVorname.DefaultValue = null;
            TextBoxBisVorname.KontaktView = null;
            TextBoxBisVorname.Location = new System.Drawing.Point(400, 110);
            TextBoxBisVorname.MaxLength = 35;
            TextBoxBisVorname.Name = "TextBoxBisVorname";
            TextBoxBisVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Vorname;
            TextBoxBisVorname.Size = new System.Drawing.Size(184, 20);
            TextBoxBisVorname.TabIndex = 10;
            TextBoxBisVorname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonPLZ
            // 
            TextBoxVonPLZ.DefaultValue = null;
            TextBoxVonPLZ.KontaktView = null;
            TextBoxVonPLZ.Location = new System.Drawing.Point(150, 185);
            TextBoxVonPLZ.MaxLength = 8;
            TextBoxVonPLZ.Name = "TextBoxVonPLZ";
            TextBoxVonPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
            TextBoxVonPLZ.Size = new System.Drawing.Size(184, 20);
            TextBoxVonPLZ.TabIndex = 15;
            // 
            // TextBoxBisPLZ
            // 
            TextBoxBisPLZ.DefaultValue = null;
            TextBoxBisPLZ.KontaktView = null;
            TextBoxBisPLZ.Location = new System.Drawing.Point(400, 185);
            TextBoxBisPLZ.MaxLength = 8;
            TextBoxBisPLZ.Name = "TextBoxBisPLZ";
            TextBoxBisPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
            TextBoxBisPLZ.Size = new System.Drawing.Size(184, 20);
            TextBoxBisPLZ.TabIndex = 16;
            TextBoxBisPLZ.Text = "zzzzzzzz";
            // 
            // TextBoxVonKontakt
            // 
            TextBoxVonKontakt.DefaultValue = null;
            TextBoxVonKontakt.KontaktView = null;
            TextBoxVonKontakt.Location = new System.Drawing.Point(150, 10);
            TextBoxVonKontakt.MaxLength = 6;
            TextBoxVonKontakt.Name = "TextBoxVonKontakt";
            TextBoxVonKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontaktnummer;
            TextBoxVonKontakt.Size = new System.Drawing.Size(184, 20);
            TextBoxVonKontakt.TabIndex = 1;
            TextBoxVonKontakt.Text = "0";
            TextBoxVonKontakt.TextAlign = HorizontalAlignment.Right;
            // 
            // TextBoxBisKontakt
            // 
            TextBoxBisKontakt.DefaultValue = null;
            TextBoxBisKontakt.KontaktView = null;
            TextBoxBisKontakt.Location = new System.Drawing.Point(400, 10);
            TextBoxBisKontakt.MaxLength = 6;
            TextBoxBisKontakt.Name = "TextBoxBisKontakt";
            TextBoxBisKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontaktnummer;
            TextBoxBisKontakt.Size = new System.Drawing.Size(184, 20);
            TextBoxBisKontakt.TabIndex = 2;
            TextBoxBisKontakt.Text = "999999";
            TextBoxBisKontakt.TextAlign = HorizontalAlignment.Right;
            // 
            // TextBoxVonAdressgruppe
            // 
            TextBoxVonAdressgruppe.DefaultValue = null;
            TextBoxVonAdressgruppe.KontaktView = null;
            TextBoxVonAdressgruppe.Location = new System.Drawing.Point(150, 35);
            TextBoxVonAdressgruppe.MaxLength = 20;
            TextBoxVonAdressgruppe.Name = "TextBoxVonAdressgruppe";
            TextBoxVonAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KundengruppeCompare;
            TextBoxVonAdressgruppe.Size = new System.Drawing.Size(184, 20);
            TextBoxVonAdressgruppe.TabIndex = 3;
            // 
            // TextBoxBisAdressgruppe
            // 
            TextBoxBisAdressgruppe.DefaultValue = null;
            TextBoxBisAdressgruppe.KontaktView = null;
            TextBoxBisAdressgruppe.Location = new System.Drawing.Point(400, 35);
            TextBoxBisAdressgruppe.MaxLength = 20;
            TextBoxBisAdressgruppe.Name = "TextBoxBisAdressgruppe";
            TextBoxBisAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KundengruppeCompare;
            TextBoxBisAdressgruppe.Size = new System.Drawing.Size(184, 20);
            TextBoxBisAdressgruppe.TabIndex = 4;
            TextBoxBisAdressgruppe.Text = "zzzzzzzzzzzzzzzzzzzz";
            // 
            // TextBoxVonMatchcode
            // 
            TextBoxVonMatchcode.CharacterCasing = CharacterCasing.Upper;
            TextBoxVonMatchcode.DefaultValue = null;
            TextBoxVonMatchcode.KontaktView = null;
            TextBoxVonMatchcode.Location = new System.Drawing.Point(150, 60);
            TextBoxVonMatchcode.MaxLength = 45;
            TextBoxVonMatchcode.Name = "TextBoxVonMatchcode";
            TextBoxVonMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KurzCompare;
            TextBoxVonMatchcode.Size = new System.Drawing.Size(184, 20);
            TextBoxVonMatchcode.TabIndex = 5;
            // 
            // TextBoxBisMatchcode
            // 
            TextBoxBisMatchcode.CharacterCasing = CharacterCasing.Upper;
            TextBoxBisMatchcode.DefaultValue = null;
            TextBoxBisMatchcode.KontaktView = null;
            TextBoxBisMatchcode.Location = new System.Drawing.Point(400, 60);
            TextBoxBisMatchcode.MaxLength = 45;
            TextBoxBisMatchcode.Name = "TextBoxBisMatchcode";
            TextBoxBisMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KurzCompare;
            TextBoxBisMatchcode.Size = new System.Drawing.Size(184, 20);
            TextBoxBisMatchcode.TabIndex = 6;
            TextBoxBisMatchcode.Text = "ZZZZZZZZZZZZZZZZZZZZ";
            // 
            // LabelVonTelefon2
            // 
            LabelVonTelefon2.Location = new System.Drawing.Point(10, 260);
            LabelVonTelefon2.Name = "LabelVonTelefon2";
            LabelVonTelefon2.Size = new System.Drawing.Size(140, 20);
            LabelVonTelefon2.TabIndex = 57;
            LabelVonTelefon2.Text = "Von Telefon2";
            // 
            // TextBoxVonTelefon2
            // 
            TextBoxVonTelefon2.DefaultValue = null;
            TextBoxVonTelefon2.KontaktView = null;
            TextBoxVonTelefon2.Location = new System.Drawing.Point(150, 260);
            TextBoxVonTelefon2.MaxLength = 35;
            TextBoxVonTelefon2.Name = "TextBoxVonTelefon2";
            TextBoxVonTelefon2.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.TelefonCompare;
            TextBoxVonTelefon2.Size = new System.Drawing.Size(184, 20);
            TextBoxVonTelefon2.TabIndex = 21;
            // 
            // LabelBisTelefon2
            // 
            LabelBisTelefon2.Location = new System.Drawing.Point(350, 260);
            LabelBisTelefon2.Name = "LabelBisTelefon2";
            LabelBisTelefon2.Size = new System.Drawing.Size(50, 20);
            LabelBisTelefon2.TabIndex = 58;
            LabelBisTelefon2.Text = "bis";
            // 
            // TextBoxBisTelefon2
            // 
            TextBoxBisTelefon2.DefaultValue = null;
            TextBoxBisTelefon2.KontaktView = null;
            TextBoxBisTelefon2.Location = new System.Drawing.Point(400, 260);
            TextBoxBisTelefon2.MaxLength = 35;
            TextBoxBisTelefon2.Name = "TextBoxBisTelefon2";
            TextBoxBisTelefon2.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.TelefonCompare;
            TextBoxBisTelefon2.Size = new System.Drawing.Size(184, 20);
            TextBoxBisTelefon2.TabIndex = 22;
            TextBoxBisTelefon2.Text = "zzzzzzzzzzzzzzzzzzzz";
            // 
            // Mitarbeiterliste
            // 
            this.Controls.Add(Panel);
            this.HeaderText = "Mitarbeiterliste";
            this.Name = "Mitarbeiterliste";
            this.ProgID = "D013:";
            this.Size = new System.Drawing.Size(624, 512);
            Panel.ResumeLayout(false);
            Panel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

		// Drucken
		public void Print(object sender, EventArgs e)
		{
			// Builds the restrictions first, so a bad address number stops the print before any
			// report is created.
			MitarbeiterlisteReportRestrictions rr;
			// Int32.Parse in PrepareRestrictions throws FormatException for input such as "12a".
			// The user then sees a message and nothing is printed.
			try { rr = this.PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			// The report receives the company data and the finished restrictions. Any change to
			// the criteria has to go through PrepareRestrictions.
			DAL.Adressen.Reports.Mitarbeiterliste report = new DAL.Adressen.Reports.Mitarbeiterliste(this._FirmenDaten, rr);
			report.Print();
		}

		// Druckvorschau
		public void PrintPreview(object sender, EventArgs e)
		{
			MitarbeiterlisteReportRestrictions rr;
			try { rr = this.PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			DAL.Adressen.Reports.Mitarbeiterliste report = new DAL.Adressen.Reports.Mitarbeiterliste(this._FirmenDaten, rr);
			// Same path as Print, except the report is handed to the preview window instead of
			// being printed directly.
			MLReportPreview.Show(report);
		}

		/// <summary>
		/// Reads the current box values and, as a side effect, writes defaults back into empty
		/// address number boxes. It can be called on its own to get restrictions without printing.
		/// </summary>
		public MitarbeiterlisteReportRestrictions PrepareRestrictions() 
		{ 	
			MitarbeiterlisteReportRestrictions rr;
			rr = new MitarbeiterlisteReportRestrictions();

			// An empty "Von" box becomes "0" and an empty "bis" box becomes "99999999". Both are
			// written back so the user sees them. MaxLength only limits typing, so the 8-digit
			// default shows even though the box allows 6 typed digits.
			if(TextBoxVonKontakt.Text == "") TextBoxVonKontakt.Text = "0";
			if(TextBoxBisKontakt.Text == "") TextBoxBisKontakt.Text = "99999999";
			// Example: "0" and "999999" parse to 0 and 999999. A box holding "  " is not empty, so
			// it reaches Int32.Parse and throws FormatException.
			rr.AdresseVon = Int32.Parse(TextBoxVonKontakt.Text);
			rr.AdresseBis = Int32.Parse(TextBoxBisKontakt.Text);
            // Both bounds are "M", so the range covers exactly one address type whatever the user
            // enters.
            rr.AdressartVon = "M";
            rr.AdressartBis = "M";
			// The text criteria are copied unchanged, including empty strings and the z defaults.
			// How they are compared is left to the report.
			rr.AdressgruppeVon = TextBoxVonAdressgruppe.Text;
			rr.AdressgruppeBis = TextBoxBisAdressgruppe.Text;
			rr.MatchcodeVon = TextBoxVonMatchcode.Text;
			rr.MatchcodeBis = TextBoxBisMatchcode.Text;
			rr.ZunameVon = TextBoxVonZuname.Text;
			rr.ZunameBis = TextBoxBisZuname.Text;
			rr.VornameVon = TextBoxVonVorname.Text;
			rr.VornameBis = TextBoxBisVorname.Text;
			rr.StrasseVon = TextBoxVonStrasse.Text;
			rr.StrasseBis = TextBoxBisStrasse.Text;
			rr.LandVon = TextBoxVonLand.Text;
			rr.LandBis = TextBoxBisLand.Text;
			rr.PLZVon = TextBoxVonPLZ.Text;
			rr.PLZBis = TextBoxBisPLZ.Text;
			rr.OrtVon = TextBoxVonOrt.Text;
			rr.OrtBis = TextBoxBisOrt.Text;
			rr.TelefonVon = TextBoxVonTelefon.Text;
			rr.TelefonBis = TextBoxBisTelefon.Text;
            rr.Telefon2Von = TextBoxVonTelefon2.Text;
            rr.Telefon2Bis = TextBoxBisTelefon2.Text;
            rr.MobiltelefonVon = TextBoxVonMobiltelefon.Text;
			rr.MobiltelefonBis = TextBoxBisMobiltelefon.Text;
            rr.eMailVon = TextBoxVonEmail.Text;
            rr.eMailBis = TextBoxBisEmail.Text;
            // The report gets the displayed text of the selected entry as its sort criterion, so
            // renaming a combo item changes the value the report receives. The "Kundennummer"
            // fallback applies only to an item whose text is empty, and none of the designer's
            // items is.
            if (ComboBoxSortierung.SelectedItem.ToString() == "") rr.Sortierkriterium = "Kundennummer";
            else rr.Sortierkriterium = ComboBoxSortierung.SelectedItem.ToString();
			// The returned object is newly built on each call and is not kept by the control.
			return rr;
		}

	}
}
