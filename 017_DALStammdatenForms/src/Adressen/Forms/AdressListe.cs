/*
 * A WinForms user control that collects from/to bounds for address fields, plus a sort order and
 * an address type, and turns them into AdresslisteReportRestrictions for the address list report.
 * When the control is built with company data, its constructor adds menu entries for Print (F8)
 * and PrintPreview (F9). Both handlers call PrepareRestrictions, which reads every box and both
 * combo boxes, then hand the result to a new report object to print or preview. InitViewLists
 * gives each text box pair the company's KundenViewList and selects the first combo entries, so it
 * has to run before either print path.
 */
using System;
using DAL.Common.Forms;
using DAL.Kontakte.Forms;
using DAL.Adressen.Reports;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DAL;
using DAL.Common;
using DAL.Kontakte;
using DAL.Firmendaten;


namespace DAL.Adressen.Forms
{
	/// <summary>
	/// UserControl Adressliste.
	/// </summary>
	public class Adressliste : DAL.Common.Forms.ControlBaseFirmenDaten
	{	
		#region Designervariablen
		/// <summary>
		/// Each Von/Bis pair of TextBoxKontakt bounds one address field. InitializeComponent leaves
		/// most Von boxes empty and fills most Bis boxes with runs of 'z' or with 999999, so a pair
		/// the user never touches still has both bounds.
		/// </summary>
		private System.Windows.Forms.Label LabelVonAdresse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonKontakt;
		private System.Windows.Forms.Label LabelBisAdresse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisKontakt;
		private System.Windows.Forms.Label LabelVonAdressgruppe;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonAdressgruppe;
		private System.Windows.Forms.Label LabelBisAdressgruppe;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisAdressgruppe;
		private System.Windows.Forms.Label LabelVonMatchcode;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonMatchcode;
		private System.Windows.Forms.Label LabelBisMatchcode;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisMatchcode;
		private System.Windows.Forms.Label LabelVonZuname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonZuname;
		private System.Windows.Forms.Label LabelBisZuname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisZuname;
		private System.Windows.Forms.Label LabelVonVorname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonVorname;
		private System.Windows.Forms.Label LabelBisVorname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisVorname;
		private System.Windows.Forms.Label LabelVonStrasse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonStrasse;
		private System.Windows.Forms.Label LabelBisStrasse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisStrasse;
		private System.Windows.Forms.Label LabelVonLand;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonLand;
		private System.Windows.Forms.Label LabelBisLand;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisLand;
		private System.Windows.Forms.Label LabelVonPLZ;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonPLZ;
		private System.Windows.Forms.Label LabelBisPLZ;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisPLZ;
		private System.Windows.Forms.Label LabelVonOrt;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonOrt;
		private System.Windows.Forms.Label LabelBisOrt;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisOrt;
		private System.Windows.Forms.Label LabelVonTelefon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonTelefon;
		private System.Windows.Forms.Label LabelBisTelefon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisTelefon;
		private System.Windows.Forms.Label LabelVonTelefon2;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonTelefon2;
		private System.Windows.Forms.Label LabelBisTelefon2;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisTelefon2;
		private System.Windows.Forms.Label LabelVonMobiltelefon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonMobiltelefon;
		private System.Windows.Forms.Label LabelBisMobiltelefon;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisMobiltelefon;
		private System.Windows.Forms.Label LabelVonEmail;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonEmail;
		private System.Windows.Forms.Label LabelBisEmail;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisEmail;
		/// <summary>
		/// The visible text of the selected item in each combo box is copied verbatim into the
		/// restrictions. Renaming an item changes the string the report receives.
		/// </summary>
		private System.Windows.Forms.Label LabelAdressarten;
		private System.Windows.Forms.ComboBox ComboBoxAdressartenDrucken;
		private System.Windows.Forms.Label LabelSortierung;
		private System.Windows.Forms.ComboBox ComboBoxSortierung;
        /// <summary>
        /// Holds every label, box and combo box and is docked to the top of the control.
        /// </summary>
        private Teslab.AutoScalePanel.AutoScalePanel Panel;
		#endregion
		#region Konstruktor/Destruktor
		/// <summary>
		/// Passes null company data and registers no menu entries, so Print and PrintPreview are
		/// not reachable from a menu on an instance built this way.
		/// </summary>
		public Adressliste() : base(null)
		{
			InitializeComponent();
		}
		/// <summary>
		/// Each menu entry carries its own shortcut: F8 for Print and F9 for PrintPreview.
		/// </summary>
		public Adressliste(FirmenDaten fd)
			: base(fd)
		{
			InitializeComponent();

            AddMenuItem("Drucken", new EventHandler(Print), Shortcut.F8);
            AddMenuItem("Druckvorschau", new EventHandler(PrintPreview), Shortcut.F9);
        }
		#endregion		

		/// <summary>
		/// Returns early in design mode. Otherwise it casts _FirmenDaten to FirmenStammdaten, which
		/// throws InvalidCastException if the company data is another type.
		/// </summary>
		public override void InitViewLists()
		{
			if (this.DesignMode)
				return;
			TextBoxVonKontakt.AllowNewKontaktnummer = true;
			TextBoxBisKontakt.AllowNewKontaktnummer = true;
			DAL.Kontakte.AdressenViewList av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonKontakt.AdressenViewList = av;
			TextBoxBisKontakt.AdressenViewList = av;

            TextBoxVonAdressgruppe.AllowNewKontaktnummer = true;
			TextBoxBisAdressgruppe.AllowNewKontaktnummer = true;
			// The property is read again for each pair, so each pair gets whatever list the
			// property returns at that moment.
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonAdressgruppe.AdressenViewList = av;
			TextBoxBisAdressgruppe.AdressenViewList = av;

            TextBoxVonMatchcode.AllowNewKontaktnummer = true;
			TextBoxBisMatchcode.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonMatchcode.AdressenViewList = av;
			TextBoxBisMatchcode.AdressenViewList = av;

            TextBoxVonZuname.AllowNewKontaktnummer = true;
			TextBoxBisZuname.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonZuname.AdressenViewList = av;
			TextBoxBisZuname.AdressenViewList = av;

            TextBoxVonVorname.AllowNewKontaktnummer = true;
			TextBoxBisVorname.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonVorname.AdressenViewList = av;
			TextBoxBisVorname.AdressenViewList = av;

            TextBoxVonStrasse.AllowNewKontaktnummer = true;
			TextBoxBisStrasse.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonStrasse.AdressenViewList = av;
			TextBoxBisStrasse.AdressenViewList = av;

            TextBoxVonLand.AllowNewKontaktnummer = true;
			TextBoxBisLand.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonLand.AdressenViewList = av;
			TextBoxBisLand.AdressenViewList = av;

            TextBoxVonPLZ.AllowNewKontaktnummer = true;
			TextBoxBisPLZ.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonPLZ.AdressenViewList = av;
			TextBoxBisPLZ.AdressenViewList = av;

            TextBoxVonOrt.AllowNewKontaktnummer = true;
			TextBoxBisOrt.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonOrt.AdressenViewList = av;
			TextBoxBisOrt.AdressenViewList = av;

            TextBoxVonTelefon.AllowNewKontaktnummer = true;
			TextBoxBisTelefon.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonTelefon.AdressenViewList = av;
			TextBoxBisTelefon.AdressenViewList = av;

            TextBoxVonMobiltelefon.AllowNewKontaktnummer = true;
			TextBoxBisMobiltelefon.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonMobiltelefon.AdressenViewList = av;
			TextBoxBisMobiltelefon.AdressenViewList = av;

            TextBoxVonEmail.AllowNewKontaktnummer = true;
			TextBoxBisEmail.AllowNewKontaktnummer = true;
			av = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).KundenViewList;
			TextBoxVonEmail.AdressenViewList = av;
			TextBoxBisEmail.AdressenViewList = av;

            DAL.Stammdaten.Konstanten k = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Konstanten;
            // Index 0 selects "Adressnummer" and "Alle Adressarten". Without this, SelectedItem
            // stays null and PrepareRestrictions fails when it calls ToString on it.
            ComboBoxSortierung.SelectedIndex = 0;
            ComboBoxAdressartenDrucken.SelectedIndex = 0;
		}
		/// <summary>
		/// Lays out a grid with rows 25 pixels apart starting at y=10. Labels sit at x=10, Von
		/// boxes at 150, "bis" labels at 350 and Bis boxes at 400. Tab indexes 1 to 28 step through
		/// each row's Von box, then its Bis box, then the two combo boxes.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelVonAdresse = new System.Windows.Forms.Label();
			this.TextBoxVonKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisPLZ = new System.Windows.Forms.Label();
			this.LabelVonPLZ = new System.Windows.Forms.Label();
			this.TextBoxBisMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisMatchcode = new System.Windows.Forms.Label();
			this.TextBoxVonMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonMatchcode = new System.Windows.Forms.Label();
			this.TextBoxBisAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisAdressgruppe = new System.Windows.Forms.Label();
			this.TextBoxVonAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonAdressgruppe = new System.Windows.Forms.Label();
			this.TextBoxBisKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisAdresse = new System.Windows.Forms.Label();
			this.TextBoxBisPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxVonPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxBisVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisVorname = new System.Windows.Forms.Label();
			this.TextBoxVonVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonVorname = new System.Windows.Forms.Label();
			this.TextBoxBisZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisZuname = new System.Windows.Forms.Label();
			this.TextBoxVonZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonZuname = new System.Windows.Forms.Label();
			this.TextBoxBisStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisStrasse = new System.Windows.Forms.Label();
			this.TextBoxVonStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonStrasse = new System.Windows.Forms.Label();
			this.TextBoxBisLand = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisLand = new System.Windows.Forms.Label();
			this.TextBoxVonLand = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonLand = new System.Windows.Forms.Label();
			this.TextBoxBisOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisOrt = new System.Windows.Forms.Label();
			this.TextBoxVonOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonOrt = new System.Windows.Forms.Label();
			this.TextBoxBisTelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisTelefon = new System.Windows.Forms.Label();
			this.TextBoxVonTelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonTelefon = new System.Windows.Forms.Label();
			this.TextBoxBisEmail = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisEmail = new System.Windows.Forms.Label();
			this.TextBoxVonEmail = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonEmail = new System.Windows.Forms.Label();
			this.TextBoxBisMobiltelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisMobiltelefon = new System.Windows.Forms.Label();
			this.TextBoxVonMobiltelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonMobiltelefon = new System.Windows.Forms.Label();
			this.LabelSortierung = new System.Windows.Forms.Label();
			this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
			this.LabelVonTelefon2 = new System.Windows.Forms.Label();
			this.TextBoxVonTelefon2 = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisTelefon2 = new System.Windows.Forms.Label();
			this.TextBoxBisTelefon2 = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.ComboBoxAdressartenDrucken = new System.Windows.Forms.ComboBox();
			this.LabelAdressarten = new System.Windows.Forms.Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			//
			// LabelBisPLZ
			//
			this.LabelBisPLZ.Location = new System.Drawing.Point(350, 185);
			this.LabelBisPLZ.Name = "LabelBisPLZ";
			this.LabelBisPLZ.Size = new System.Drawing.Size(50, 20);
			this.LabelBisPLZ.TabIndex = 0;
			this.LabelBisPLZ.Text = "bis";
			//
			// LabelVonPLZ
			//
			this.LabelVonPLZ.Location = new System.Drawing.Point(10, 185);
			this.LabelVonPLZ.Name = "LabelVonPLZ";
			this.LabelVonPLZ.Size = new System.Drawing.Size(140, 20);
			this.LabelVonPLZ.TabIndex = 0;
			this.LabelVonPLZ.Text = "Von PLZ";
			//
			// TextBoxBisMatchcode
			//
			this.TextBoxBisMatchcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxBisMatchcode.DefaultValue = null;
			this.TextBoxBisMatchcode.KontaktView = null;
			this.TextBoxBisMatchcode.Location = new System.Drawing.Point(400, 60);
			this.TextBoxBisMatchcode.MaxLength = 45;
			this.TextBoxBisMatchcode.Name = "TextBoxBisMatchcode";
			this.TextBoxBisMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Matchcode;
			this.TextBoxBisMatchcode.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisMatchcode.TabIndex = 6;
			this.TextBoxBisMatchcode.Text = "ZZZZZZZZZZZZZZZZZZZZ";
			//
			// LabelBisMatchcode
			//
			this.LabelBisMatchcode.Location = new System.Drawing.Point(350, 60);
			this.LabelBisMatchcode.Name = "LabelBisMatchcode";
			this.LabelBisMatchcode.Size = new System.Drawing.Size(50, 20);
			this.LabelBisMatchcode.TabIndex = 24;
			this.LabelBisMatchcode.Text = "bis";
			//
			// TextBoxVonMatchcode
			//
			this.TextBoxVonMatchcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxVonMatchcode.DefaultValue = null;
			this.TextBoxVonMatchcode.KontaktView = null;
			this.TextBoxVonMatchcode.Location = new System.Drawing.Point(150, 60);
			this.TextBoxVonMatchcode.MaxLength = 45;
			this.TextBoxVonMatchcode.Name = "TextBoxVonMatchcode";
			this.TextBoxVonMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Matchcode;
			this.TextBoxVonMatchcode.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonMatchcode.TabIndex = 5;
			//
			// LabelVonMatchcode
			//
			this.LabelVonMatchcode.Location = new System.Drawing.Point(10, 60);
			this.LabelVonMatchcode.Name = "LabelVonMatchcode";
			this.LabelVonMatchcode.Size = new System.Drawing.Size(140, 20);
			this.LabelVonMatchcode.TabIndex = 22;
			this.LabelVonMatchcode.Text = "Von Matchcode";
			//
			// TextBoxBisAdressgruppe
			//
			this.TextBoxBisAdressgruppe.DefaultValue = null;
			this.TextBoxBisAdressgruppe.KontaktView = null;
			this.TextBoxBisAdressgruppe.Location = new System.Drawing.Point(400, 35);
			this.TextBoxBisAdressgruppe.MaxLength = 20;
			this.TextBoxBisAdressgruppe.Name = "TextBoxBisAdressgruppe";
			this.TextBoxBisAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Adressgruppe;
			this.TextBoxBisAdressgruppe.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisAdressgruppe.TabIndex = 4;
			this.TextBoxBisAdressgruppe.Text = "zzzzzzzzzzzzzzzzzzzz";
			//
			// LabelBisAdressgruppe
			//
			this.LabelBisAdressgruppe.Location = new System.Drawing.Point(350, 35);
			this.LabelBisAdressgruppe.Name = "LabelBisAdressgruppe";
			this.LabelBisAdressgruppe.Size = new System.Drawing.Size(50, 20);
			this.LabelBisAdressgruppe.TabIndex = 0;
			this.LabelBisAdressgruppe.Text = "bis";
			//
			// TextBoxVonAdressgruppe
			//
			this.TextBoxVonAdressgruppe.DefaultValue = null;
			this.TextBoxVonAdressgruppe.KontaktView = null;
			this.TextBoxVonAdressgruppe.Location = new System.Drawing.Point(150, 35);
			this.TextBoxVonAdressgruppe.MaxLength = 20;
			this.TextBoxVonAdressgruppe.Name = "TextBoxVonAdressgruppe";
			this.TextBoxVonAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Adressgruppe;
			this.TextBoxVonAdressgruppe.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonAdressgruppe.TabIndex = 3;
			//
			// LabelVonAdressgruppe
			//
			this.LabelVonAdressgruppe.Location = new System.Drawing.Point(10, 35);
			this.LabelVonAdressgruppe.Name = "LabelVonAdressgruppe";
			this.LabelVonAdressgruppe.Size = new System.Drawing.Size(140, 20);
			this.LabelVonAdressgruppe.TabIndex = 0;
			this.LabelVonAdressgruppe.Text = "Von Adressgruppe";
			//
			// TextBoxBisKontakt
			//
			this.TextBoxBisKontakt.DefaultValue = null;
			this.TextBoxBisKontakt.KontaktView = null;
			this.TextBoxBisKontakt.Location = new System.Drawing.Point(400, 10);
			this.TextBoxBisKontakt.MaxLength = 6;
			this.TextBoxBisKontakt.Name = "TextBoxBisKontakt";
			this.TextBoxBisKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Adressnummer;
			this.TextBoxBisKontakt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisKontakt.TabIndex = 2;
			this.TextBoxBisKontakt.Text = "999999";
			this.TextBoxBisKontakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// LabelBisAdresse
			//
			this.LabelBisAdresse.Location = new System.Drawing.Point(350, 10);
			this.LabelBisAdresse.Name = "LabelBisAdresse";
			this.LabelBisAdresse.Size = new System.Drawing.Size(50, 20);
			this.LabelBisAdresse.TabIndex = 0;
			this.LabelBisAdresse.Text = "bis";
			//
			// TextBoxVonKontakt
			//
			this.TextBoxVonKontakt.DefaultValue = null;
			this.TextBoxVonKontakt.KontaktView = null;
			this.TextBoxVonKontakt.Location = new System.Drawing.Point(150, 10);
			this.TextBoxVonKontakt.MaxLength = 6;
			this.TextBoxVonKontakt.Name = "TextBoxVonKontakt";
			this.TextBoxVonKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Adressnummer;
			this.TextBoxVonKontakt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonKontakt.TabIndex = 1;
			this.TextBoxVonKontakt.Text = "0";
			this.TextBoxVonKontakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// LabelVonAdresse
			//
			this.LabelVonAdresse.Location = new System.Drawing.Point(10, 10);
			this.LabelVonAdresse.Name = "LabelVonAdresse";
			this.LabelVonAdresse.Size = new System.Drawing.Size(140, 20);
			this.LabelVonAdresse.TabIndex = 0;
			this.LabelVonAdresse.Text = "Von Adresse";
			//
			// TextBoxBisPLZ
			//
			this.TextBoxBisPLZ.DefaultValue = null;
			this.TextBoxBisPLZ.KontaktView = null;
			this.TextBoxBisPLZ.Location = new System.Drawing.Point(400, 185);
			this.TextBoxBisPLZ.MaxLength = 8;
			this.TextBoxBisPLZ.Name = "TextBoxBisPLZ";
			this.TextBoxBisPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
			this.TextBoxBisPLZ.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisPLZ.TabIndex = 16;
			this.TextBoxBisPLZ.Text = "zzzzzzzz";
			//
			// TextBoxVonPLZ
			//
			this.TextBoxVonPLZ.DefaultValue = null;
			this.TextBoxVonPLZ.KontaktView = null;
			this.TextBoxVonPLZ.Location = new System.Drawing.Point(150, 185);
			this.TextBoxVonPLZ.MaxLength = 8;
			this.TextBoxVonPLZ.Name = "TextBoxVonPLZ";
			this.TextBoxVonPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
			this.TextBoxVonPLZ.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonPLZ.TabIndex = 15;
			//
			// TextBoxBisVorname
			//
			this.TextBoxBisVorname.DefaultValue = null;
			this.TextBoxBisVorname.KontaktView = null;
			this.TextBoxBisVorname.Location = new System.Drawing.Point(400, 110);
			this.TextBoxBisVorname.MaxLength = 35;
			this.TextBoxBisVorname.Name = "TextBoxBisVorname";
			this.TextBoxBisVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Vorname;
			this.TextBoxBisVorname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisVorname.TabIndex = 10;
			this.TextBoxBisVorname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			//
			// LabelBisVorname
			//
			this.LabelBisVorname.Location = new System.Drawing.Point(350, 110);
			this.LabelBisVorname.Name = "LabelBisVorname";
			this.LabelBisVorname.Size = new System.Drawing.Size(50, 20);
			this.LabelBisVorname.TabIndex = 28;
			this.LabelBisVorname.Text = "bis";
			//
			// TextBoxVonVorname
			//
			this.TextBoxVonVorname.DefaultValue = null;
			this.TextBoxVonVorname.KontaktView = null;
			this.TextBoxVonVorname.Location = new System.Drawing.Point(150, 110);
			this.TextBoxVonVorname.MaxLength = 35;
			this.TextBoxVonVorname.Name = "TextBoxVonVorname";
			this.TextBoxVonVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Vorname;
			this.TextBoxVonVorname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonVorname.TabIndex = 9;
			//
			// LabelVonVorname
			//
			this.LabelVonVorname.Location = new System.Drawing.Point(10, 110);
			this.LabelVonVorname.Name = "LabelVonVorname";
			this.LabelVonVorname.Size = new System.Drawing.Size(140, 20);
			this.LabelVonVorname.TabIndex = 7;
			this.LabelVonVorname.Text = "Von Vorname";
			//
			// TextBoxBisZuname
			//
			this.TextBoxBisZuname.DefaultValue = null;
			this.TextBoxBisZuname.KontaktView = null;
			this.TextBoxBisZuname.Location = new System.Drawing.Point(400, 85);
			this.TextBoxBisZuname.MaxLength = 35;
			this.TextBoxBisZuname.Name = "TextBoxBisZuname";
			this.TextBoxBisZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
			this.TextBoxBisZuname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisZuname.TabIndex = 8;
			this.TextBoxBisZuname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			//
			// LabelBisZuname
			//
			this.LabelBisZuname.Location = new System.Drawing.Point(350, 85);
			this.LabelBisZuname.Name = "LabelBisZuname";
			this.LabelBisZuname.Size = new System.Drawing.Size(50, 20);
			this.LabelBisZuname.TabIndex = 32;
			this.LabelBisZuname.Text = "bis";
			//
			// TextBoxVonZuname
			//
			this.TextBoxVonZuname.DefaultValue = null;
			this.TextBoxVonZuname.KontaktView = null;
			this.TextBoxVonZuname.Location = new System.Drawing.Point(150, 85);
			this.TextBoxVonZuname.MaxLength = 35;
			this.TextBoxVonZuname.Name = "TextBoxVonZuname";
			this.TextBoxVonZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
			this.TextBoxVonZuname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonZuname.TabIndex = 7;
			//
			// LabelVonZuname
			//
			this.LabelVonZuname.Location = new System.Drawing.Point(10, 85);
			this.LabelVonZuname.Name = "LabelVonZuname";
			this.LabelVonZuname.Size = new System.Drawing.Size(140, 20);
			this.LabelVonZuname.TabIndex = 29;
			this.LabelVonZuname.Text = "Von Zuname";
			//
			// TextBoxBisStrasse
			//
			this.TextBoxBisStrasse.DefaultValue = null;
			this.TextBoxBisStrasse.KontaktView = null;
			this.TextBoxBisStrasse.Location = new System.Drawing.Point(400, 135);
			this.TextBoxBisStrasse.MaxLength = 35;
			this.TextBoxBisStrasse.Name = "TextBoxBisStrasse";
			this.TextBoxBisStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Strasse;
			this.TextBoxBisStrasse.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisStrasse.TabIndex = 12;
			this.TextBoxBisStrasse.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			//
			// LabelBisStrasse
			//
			this.LabelBisStrasse.Location = new System.Drawing.Point(350, 135);
			this.LabelBisStrasse.Name = "LabelBisStrasse";
			this.LabelBisStrasse.Size = new System.Drawing.Size(50, 20);
			this.LabelBisStrasse.TabIndex = 36;
			this.LabelBisStrasse.Text = "bis";
			//
			// TextBoxVonStrasse
			//
			this.TextBoxVonStrasse.DefaultValue = null;
			this.TextBoxVonStrasse.KontaktView = null;
			this.TextBoxVonStrasse.Location = new System.Drawing.Point(150, 135);
			this.TextBoxVonStrasse.MaxLength = 35;
			this.TextBoxVonStrasse.Name = "TextBoxVonStrasse";
			this.TextBoxVonStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Strasse;
			this.TextBoxVonStrasse.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonStrasse.TabIndex = 11;
			//
			// LabelVonStrasse
			//
			this.LabelVonStrasse.Location = new System.Drawing.Point(10, 135);
			this.LabelVonStrasse.Name = "LabelVonStrasse";
			this.LabelVonStrasse.Size = new System.Drawing.Size(140, 20);
			this.LabelVonStrasse.TabIndex = 33;
			this.LabelVonStrasse.Text = "Von Strasse";
			//
			// TextBoxBisLand
			//
			this.TextBoxBisLand.DefaultValue = null;
			this.TextBoxBisLand.KontaktView = null;
			this.TextBoxBisLand.Location = new System.Drawing.Point(400, 160);
			this.TextBoxBisLand.MaxLength = 3;
			this.TextBoxBisLand.Name = "TextBoxBisLand";
			this.TextBoxBisLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Land;
			this.TextBoxBisLand.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisLand.TabIndex = 14;
			this.TextBoxBisLand.Text = "zzz";
			//
			// LabelBisLand
			//
			this.LabelBisLand.Location = new System.Drawing.Point(350, 160);
			this.LabelBisLand.Name = "LabelBisLand";
			this.LabelBisLand.Size = new System.Drawing.Size(50, 20);
			this.LabelBisLand.TabIndex = 40;
			this.LabelBisLand.Text = "bis";
			//
			// TextBoxVonLand
			//
			this.TextBoxVonLand.DefaultValue = null;
			this.TextBoxVonLand.KontaktView = null;
			this.TextBoxVonLand.Location = new System.Drawing.Point(150, 160);
			this.TextBoxVonLand.MaxLength = 3;
			this.TextBoxVonLand.Name = "TextBoxVonLand";
			this.TextBoxVonLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Land;
			this.TextBoxVonLand.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonLand.TabIndex = 13;
			//
			// LabelVonLand
			//
			this.LabelVonLand.Location = new System.Drawing.Point(10, 160);
			this.LabelVonLand.Name = "LabelVonLand";
			this.LabelVonLand.Size = new System.Drawing.Size(140, 20);
			this.LabelVonLand.TabIndex = 37;
			this.LabelVonLand.Text = "Von Land/Nation";
			//
			// TextBoxBisOrt
			//
			this.TextBoxBisOrt.DefaultValue = null;
			this.TextBoxBisOrt.KontaktView = null;
			this.TextBoxBisOrt.Location = new System.Drawing.Point(400, 210);
			this.TextBoxBisOrt.MaxLength = 30;
			this.TextBoxBisOrt.Name = "TextBoxBisOrt";
			this.TextBoxBisOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Ort;
			this.TextBoxBisOrt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisOrt.TabIndex = 18;
			this.TextBoxBisOrt.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			//
			// LabelBisOrt
			//
			this.LabelBisOrt.Location = new System.Drawing.Point(350, 210);
			this.LabelBisOrt.Name = "LabelBisOrt";
			this.LabelBisOrt.Size = new System.Drawing.Size(50, 20);
			this.LabelBisOrt.TabIndex = 44;
			this.LabelBisOrt.Text = "bis";
			//
			// TextBoxVonOrt
			//
			this.TextBoxVonOrt.DefaultValue = null;
			this.TextBoxVonOrt.KontaktView = null;
			this.TextBoxVonOrt.Location = new System.Drawing.Point(150, 210);
			this.TextBoxVonOrt.MaxLength = 30;
			this.TextBoxVonOrt.Name = "TextBoxVonOrt";
			this.TextBoxVonOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Ort;
			this.TextBoxVonOrt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonOrt.TabIndex = 17;
			//
			// LabelVonOrt
			//
			this.LabelVonOrt.Location = new System.Drawing.Point(10, 210);
			this.LabelVonOrt.Name = "LabelVonOrt";
			this.LabelVonOrt.Size = new System.Drawing.Size(140, 20);
			this.LabelVonOrt.TabIndex = 41;
			this.LabelVonOrt.Text = "Von Ort";
			//
			// TextBoxBisTelefon
			//
			this.TextBoxBisTelefon.DefaultValue = null;
			this.TextBoxBisTelefon.KontaktView = null;
			this.TextBoxBisTelefon.Location = new System.Drawing.Point(400, 235);
			this.TextBoxBisTelefon.MaxLength = 35;
			this.TextBoxBisTelefon.Name = "TextBoxBisTelefon";
			this.TextBoxBisTelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Telefon;
			this.TextBoxBisTelefon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisTelefon.TabIndex = 20;
			this.TextBoxBisTelefon.Text = "zzzzzzzzzzzzzzzzzzzz";
			//
			// LabelBisTelefon
			//
			this.LabelBisTelefon.Location = new System.Drawing.Point(350, 235);
			this.LabelBisTelefon.Name = "LabelBisTelefon";
			this.LabelBisTelefon.Size = new System.Drawing.Size(50, 20);
			this.LabelBisTelefon.TabIndex = 46;
			this.LabelBisTelefon.Text = "bis";
			//
			// TextBoxVonTelefon
			//
			this.TextBoxVonTelefon.DefaultValue = null;
			this.TextBoxVonTelefon.KontaktView = null;
			this.TextBoxVonTelefon.Location = new System.Drawing.Point(150, 235);
			this.TextBoxVonTelefon.MaxLength = 35;
			this.TextBoxVonTelefon.Name = "TextBoxVonTelefon";
			this.TextBoxVonTelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Telefon;
			this.TextBoxVonTelefon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonTelefon.TabIndex = 19;
			//
			// LabelVonTelefon
			//
			this.LabelVonTelefon.Location = new System.Drawing.Point(10, 235);
			this.LabelVonTelefon.Name = "LabelVonTelefon";
			this.LabelVonTelefon.Size = new System.Drawing.Size(140, 20);
			this.LabelVonTelefon.TabIndex = 45;
			this.LabelVonTelefon.Text = "Von Telefon";
			//
			// TextBoxBisEmail
			//
			this.TextBoxBisEmail.DefaultValue = null;
			this.TextBoxBisEmail.KontaktView = null;
			this.TextBoxBisEmail.Location = new System.Drawing.Point(400, 310);
			this.TextBoxBisEmail.MaxLength = 50;
			this.TextBoxBisEmail.Name = "TextBoxBisEmail";
			this.TextBoxBisEmail.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.EMail;
			this.TextBoxBisEmail.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisEmail.TabIndex = 26;
			this.TextBoxBisEmail.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			//
			// LabelBisEmail
			//
			this.LabelBisEmail.Location = new System.Drawing.Point(350, 310);
			this.LabelBisEmail.Name = "LabelBisEmail";
			this.LabelBisEmail.Size = new System.Drawing.Size(50, 20);
			this.LabelBisEmail.TabIndex = 50;
			this.LabelBisEmail.Text = "bis";
			//
			// TextBoxVonEmail
			//
			this.TextBoxVonEmail.DefaultValue = null;
			this.TextBoxVonEmail.KontaktView = null;
			this.TextBoxVonEmail.Location = new System.Drawing.Point(150, 310);
			this.TextBoxVonEmail.MaxLength = 50;
			this.TextBoxVonEmail.Name = "TextBoxVonEmail";
			this.TextBoxVonEmail.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.EMail;
			this.TextBoxVonEmail.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonEmail.TabIndex = 25;
			//
			// LabelVonEmail
			//
			this.LabelVonEmail.Location = new System.Drawing.Point(10, 310);
			this.LabelVonEmail.Name = "LabelVonEmail";
			this.LabelVonEmail.Size = new System.Drawing.Size(140, 20);
			this.LabelVonEmail.TabIndex = 49;
			this.LabelVonEmail.Text = "Von eMail";
			//
			// TextBoxBisMobiltelefon
			//
			this.TextBoxBisMobiltelefon.DefaultValue = null;
			this.TextBoxBisMobiltelefon.KontaktView = null;
			this.TextBoxBisMobiltelefon.Location = new System.Drawing.Point(400, 285);
			this.TextBoxBisMobiltelefon.MaxLength = 35;
			this.TextBoxBisMobiltelefon.Name = "TextBoxBisMobiltelefon";
			this.TextBoxBisMobiltelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Mobiltelefon;
			this.TextBoxBisMobiltelefon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisMobiltelefon.TabIndex = 24;
			this.TextBoxBisMobiltelefon.Text = "zzzzzzzzzzzzzzzzzzzz";
			//
			// LabelBisMobiltelefon
			//
			this.LabelBisMobiltelefon.Location = new System.Drawing.Point(350, 285);
			this.LabelBisMobiltelefon.Name = "LabelBisMobiltelefon";
			this.LabelBisMobiltelefon.Size = new System.Drawing.Size(50, 20);
			this.LabelBisMobiltelefon.TabIndex = 55;
			this.LabelBisMobiltelefon.Text = "bis";
			//
			// TextBoxVonMobiltelefon
			//
			this.TextBoxVonMobiltelefon.DefaultValue = null;
			this.TextBoxVonMobiltelefon.KontaktView = null;
			this.TextBoxVonMobiltelefon.Location = new System.Drawing.Point(150, 285);
			this.TextBoxVonMobiltelefon.MaxLength = 35;
			this.TextBoxVonMobiltelefon.Name = "TextBoxVonMobiltelefon";
			this.TextBoxVonMobiltelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Mobiltelefon;
			this.TextBoxVonMobiltelefon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonMobiltelefon.TabIndex = 23;
			//
			// LabelVonMobiltelefon
			//
			this.LabelVonMobiltelefon.Location = new System.Drawing.Point(10, 285);
			this.LabelVonMobiltelefon.Name = "LabelVonMobiltelefon";
			this.LabelVonMobiltelefon.Size = new System.Drawing.Size(140, 20);
			this.LabelVonMobiltelefon.TabIndex = 47;
			this.LabelVonMobiltelefon.Text = "Von Mobiltelefon";
			//
			// LabelSortierung
			//
			this.LabelSortierung.AutoSize = true;
			this.LabelSortierung.Location = new System.Drawing.Point(10, 385);
			this.LabelSortierung.Name = "LabelSortierung";
			this.LabelSortierung.Size = new System.Drawing.Size(55, 13);
			this.LabelSortierung.TabIndex = 56;
			this.LabelSortierung.Text = "Sortierung";
			//
			// ComboBoxSortierung
			//
			this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxSortierung.Items.AddRange(new object[] {
                                                                    "Adressnummer",
                                                                    "Adressgruppe/Adressnummer",
                                                                    "Matchcode/Adressnummer",
                                                                    "Name/Adressnummer",
                                                                    "Vorname/Adressnummer",
                                                                    "Strasse/PLZ/Ort",
                                                                    "Land/PLZ/Ort",
                                                                    "PLZ/Ort/Adressnummer",
                                                                    "Ort/Adressnummer",
                                                                    "Telefon/Name/Adressnummer",
                                                                    "Telefon2/Name/Adressnummer",
                                                                    "FAX/Name/Adressnummer",
                                                                    "Mobiltelefon/Name/Adressnummer",
                                                                    "eMail/Name/Adressnummer",
                                                                    "Homepage/Name/Adressnummer"});
			this.ComboBoxSortierung.Location = new System.Drawing.Point(150, 385);
			this.ComboBoxSortierung.Name = "ComboBoxSortierung";
			this.ComboBoxSortierung.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxSortierung.TabIndex = 28;
			//
			// LabelVonTelefon2
			//
			this.LabelVonTelefon2.Location = new System.Drawing.Point(10, 260);
			this.LabelVonTelefon2.Name = "LabelVonTelefon2";
			this.LabelVonTelefon2.Size = new System.Drawing.Size(140, 20);
			this.LabelVonTelefon2.TabIndex = 57;
			this.LabelVonTelefon2.Text = "Von Telefon2";
			//
			// TextBoxVonTelefon2
			//
			this.TextBoxVonTelefon2.DefaultValue = null;
			this.TextBoxVonTelefon2.KontaktView = null;
			this.TextBoxVonTelefon2.Location = new System.Drawing.Point(150, 260);
			this.TextBoxVonTelefon2.MaxLength = 35;
			this.TextBoxVonTelefon2.Name = "TextBoxVonTelefon2";
			this.TextBoxVonTelefon2.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Telefon;
			this.TextBoxVonTelefon2.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonTelefon2.TabIndex = 21;
			//
			// LabelBisTelefon2
			//
			this.LabelBisTelefon2.Location = new System.Drawing.Point(350, 260);
			this.LabelBisTelefon2.Name = "LabelBisTelefon2";
			this.LabelBisTelefon2.Size = new System.Drawing.Size(50, 20);
			this.LabelBisTelefon2.TabIndex = 59;
			this.LabelBisTelefon2.Text = "bis";
			//
			// TextBoxBisTelefon2
			//
			this.TextBoxBisTelefon2.DefaultValue = null;
			this.TextBoxBisTelefon2.KontaktView = null;
			this.TextBoxBisTelefon2.Location = new System.Drawing.Point(400, 260);
			this.TextBoxBisTelefon2.MaxLength = 35;
			this.TextBoxBisTelefon2.Name = "TextBoxBisTelefon2";
			this.TextBoxBisTelefon2.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Telefon;
			this.TextBoxBisTelefon2.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisTelefon2.TabIndex = 22;
			this.TextBoxBisTelefon2.Text = "zzzzzzzzzzzzzzzzzzzz";
			//
			// Panel
			//
			this.Panel.Controls.Add(this.ComboBoxAdressartenDrucken);
			this.Panel.Controls.Add(this.LabelAdressarten);
			this.Panel.Controls.Add(this.TextBoxBisTelefon2);
			this.Panel.Controls.Add(this.LabelBisTelefon2);
			this.Panel.Controls.Add(this.TextBoxVonTelefon2);
			this.Panel.Controls.Add(this.LabelVonTelefon2);
			this.Panel.Controls.Add(this.ComboBoxSortierung);
			this.Panel.Controls.Add(this.LabelSortierung);
			this.Panel.Controls.Add(this.LabelVonMobiltelefon);
			this.Panel.Controls.Add(this.TextBoxVonMobiltelefon);
			this.Panel.Controls.Add(this.LabelBisMobiltelefon);
			this.Panel.Controls.Add(this.TextBoxBisMobiltelefon);
			this.Panel.Controls.Add(this.LabelVonEmail);
			this.Panel.Controls.Add(this.TextBoxVonEmail);
			this.Panel.Controls.Add(this.LabelBisEmail);
			this.Panel.Controls.Add(this.TextBoxBisEmail);
			this.Panel.Controls.Add(this.LabelVonTelefon);
			this.Panel.Controls.Add(this.TextBoxVonTelefon);
			this.Panel.Controls.Add(this.LabelBisTelefon);
			this.Panel.Controls.Add(this.TextBoxBisTelefon);
			this.Panel.Controls.Add(this.LabelVonOrt);
			this.Panel.Controls.Add(this.TextBoxVonOrt);
			this.Panel.Controls.Add(this.LabelBisOrt);
			this.Panel.Controls.Add(this.TextBoxBisOrt);
			this.Panel.Controls.Add(this.LabelVonLand);
			this.Panel.Controls.Add(this.TextBoxVonLand);
			this.Panel.Controls.Add(this.LabelBisLand);
			this.Panel.Controls.Add(this.TextBoxBisLand);
			this.Panel.Controls.Add(this.LabelVonStrasse);
			this.Panel.Controls.Add(this.TextBoxVonStrasse);
			this.Panel.Controls.Add(this.LabelBisStrasse);
			this.Panel.Controls.Add(this.TextBoxBisStrasse);
			this.Panel.Controls.Add(this.LabelVonZuname);
			this.Panel.Controls.Add(this.TextBoxVonZuname);
			this.Panel.Controls.Add(this.LabelBisZuname);
			this.Panel.Controls.Add(this.TextBoxBisZuname);
			this.Panel.Controls.Add(this.LabelVonVorname);
			this.Panel.Controls.Add(this.TextBoxVonVorname);
			this.Panel.Controls.Add(this.LabelBisVorname);
			this.Panel.Controls.Add(this.TextBoxBisVorname);
			this.Panel.Controls.Add(this.TextBoxVonPLZ);
			this.Panel.Controls.Add(this.TextBoxBisPLZ);
			this.Panel.Controls.Add(this.LabelVonAdresse);
			this.Panel.Controls.Add(this.TextBoxVonKontakt);
			this.Panel.Controls.Add(this.LabelBisAdresse);
			this.Panel.Controls.Add(this.TextBoxBisKontakt);
			this.Panel.Controls.Add(this.LabelVonAdressgruppe);
			this.Panel.Controls.Add(this.TextBoxVonAdressgruppe);
			this.Panel.Controls.Add(this.LabelBisAdressgruppe);
			this.Panel.Controls.Add(this.TextBoxBisAdressgruppe);
			this.Panel.Controls.Add(this.LabelVonMatchcode);
			this.Panel.Controls.Add(this.TextBoxVonMatchcode);
			this.Panel.Controls.Add(this.LabelBisMatchcode);
			this.Panel.Controls.Add(this.TextBoxBisMatchcode);
			this.Panel.Controls.Add(this.LabelVonPLZ);
			this.Panel.Controls.Add(this.LabelBisPLZ);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(624, 458);
			this.Panel.TabIndex = 0;
			//
			// ComboBoxAdressartenDrucken
			//
			this.ComboBoxAdressartenDrucken.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxAdressartenDrucken.Items.AddRange(new object[] {
                                                                            "Alle Adressarten",
                                                                            "Kunden",
                                                                            "Lieferanten",
                                                                            "Vertreter",
                                                                            "Mitarbeiter",
                                                                            "Interessenten",
                                                                            "Kontaktpersonen",
                                                                            "freie Adressen",
                                                                            "Kunden und Lieferanten"});
			this.ComboBoxAdressartenDrucken.Location = new System.Drawing.Point(150, 360);
			this.ComboBoxAdressartenDrucken.Name = "ComboBoxAdressartenDrucken";
			this.ComboBoxAdressartenDrucken.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxAdressartenDrucken.TabIndex = 27;
			//
			// LabelAdressarten
			//
			this.LabelAdressarten.AutoSize = true;
			this.LabelAdressarten.Location = new System.Drawing.Point(10, 360);
			this.LabelAdressarten.Name = "LabelAdressarten";
			this.LabelAdressarten.Size = new System.Drawing.Size(117, 13);
			this.LabelAdressarten.TabIndex = 65;
			this.LabelAdressarten.Text = "Adressarten auswählen";
			//
			// Adressliste
			//
			this.Controls.Add(this.Panel);
			this.HeaderText = "Adressliste gesamt";
			this.Name = "Adressliste";
			this.ProgID = "D010:";
			this.Size = new System.Drawing.Size(624, 512);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#region Drucken
		/// <summary>
		/// If an address number is not numeric, int.Parse inside PrepareRestrictions throws
		/// FormatException. The user then sees a message and no report is created.
		/// </summary>
		public void Print(object sender, EventArgs e)
		{
			AdresslisteReportRestrictions ar;
			try { ar = PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			DAL.Adressen.Reports.Adressliste rstfkliste = new DAL.Adressen.Reports.Adressliste(_FirmenDaten, ar);
			rstfkliste.Print();
		}

		/// <summary>
		/// Uses the same restriction handling as Print but opens the report in MLReportPreview
		/// instead of printing it.
		/// </summary>
		public void PrintPreview(object sender, EventArgs e)
		{
			AdresslisteReportRestrictions ar;
			try { ar = PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			DAL.Adressen.Reports.Adressliste rstfkliste = new DAL.Adressen.Reports.Adressliste(_FirmenDaten, ar);
			DAL.Common.Forms.MLReportPreview.Show(rstfkliste);
		}

		/// <summary>
		/// Converts the current control contents into one restrictions object; the control's own
		/// state changes only for empty address number boxes.
		/// </summary>
		public AdresslisteReportRestrictions PrepareRestrictions()
		{
			AdresslisteReportRestrictions ar;
			ar = new AdresslisteReportRestrictions();
			// Empty address number boxes are written back into the UI before parsing, so the user
			// sees the defaults afterwards. For example, an empty Von box becomes "0", giving
			// AdresseVon 0, while "12a" raises FormatException for the caller to handle.
			if (TextBoxVonKontakt.Text == "")
				TextBoxVonKontakt.Text = "0";
			if (TextBoxBisKontakt.Text == "")
				TextBoxBisKontakt.Text = "99999999";
			ar.AdresseVon = int.Parse(TextBoxVonKontakt.Text);
			ar.AdresseBis = int.Parse(TextBoxBisKontakt.Text);
            // The address type range is fixed here and never taken from the UI. The combo box
            // choice travels separately as AusgewaehlteAdressarten.
            ar.AdressartVon = " ";
            ar.AdressartBis = "Zzzzzzzzzzzzzzzzzzzzzzzzzz";
			// Text is copied as typed, including the prefilled upper bounds, with no trimming.
			// Matchcode entries arrive in upper case because those boxes use
			// CharacterCasing.Upper.
			ar.AdressgruppeVon = TextBoxVonAdressgruppe.Text;
			ar.AdressgruppeBis = TextBoxBisAdressgruppe.Text;
			ar.MatchcodeVon = TextBoxVonMatchcode.Text;
			ar.MatchcodeBis = TextBoxBisMatchcode.Text;
			ar.ZunameVon = TextBoxVonZuname.Text;
			ar.ZunameBis = TextBoxBisZuname.Text;
			ar.VornameVon = TextBoxVonVorname.Text;
			ar.VornameBis = TextBoxBisVorname.Text;
			ar.StrasseVon = TextBoxVonStrasse.Text;
			ar.StrasseBis = TextBoxBisStrasse.Text;
			ar.LandVon = TextBoxVonLand.Text;
			ar.LandBis = TextBoxBisLand.Text;
			ar.PLZVon = TextBoxVonPLZ.Text;
			ar.PLZBis = TextBoxBisPLZ.Text;
			ar.OrtVon = TextBoxVonOrt.Text;
			ar.OrtBis = TextBoxBisOrt.Text;
			ar.TelefonVon = TextBoxVonTelefon.Text;
			ar.TelefonBis = TextBoxBisTelefon.Text;
			ar.Telefon2Von = TextBoxVonTelefon2.Text;
			ar.Telefon2Bis = TextBoxBisTelefon2.Text;
			ar.MobiltelefonVon = TextBoxVonMobiltelefon.Text;
			ar.MobiltelefonBis = TextBoxBisMobiltelefon.Text;
			ar.eMailVon = TextBoxVonEmail.Text;
			ar.eMailBis = TextBoxBisEmail.Text;
			
			// Every item in the list is non-empty, so the "Adressnummer" fallback only applies if
			// an empty item is ever added.
			if (ComboBoxSortierung.SelectedItem.ToString() == "")
				ar.Sortierkriterium = "Adressnummer";
			else
				ar.Sortierkriterium = ComboBoxSortierung.SelectedItem.ToString();

			if (ComboBoxAdressartenDrucken.SelectedItem.ToString() == "")
				ar.AusgewaehlteAdressarten = "Alle Adressarten";
			else
				ar.AusgewaehlteAdressarten = ComboBoxAdressartenDrucken.SelectedItem.ToString();
			// Returns a new object on every call, so Print and PrintPreview never share
			// restrictions between runs.
			return ar;
		}
		#endregion
	}
}
