/*
 * A supplier list report is driven from this form. The user enters from/to ranges for address
 * number, text fields such as matchcode, name, street, postal code, phone and email, and price
 * list, branch and supplier group, then picks a sort order. InitViewLists must run before
 * printing: it binds each lookup text box to the company's supplier view list and fills the
 * constant combo boxes with their preset selections. Print and PrintPreview both turn the inputs
 * into a restrictions object through PrepareRestrictions and hand it, with the company data, to
 * the report.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Teslab.AutoScalePanel;


using DAL.Common;
using DAL.Common.Forms;

using DAL.Stammdaten;
using DAL.Kontakte;
using DAL.Konstanten;

using DAL.Firmendaten;

using DAL.Adressen.Reports;


namespace DAL.Adressen.Forms
{
	/// <summary>
	/// Each filter is a Von/Bis pair: the Von control gives the lower bound and the Bis control
	/// gives the upper bound of one restriction.
	/// </summary>
	public class Lieferantenliste : ControlBaseFirmenDaten
	{

		/// <summary>
		/// InitializeComponent presets the Bis address box to 999999 and the Von box to 0. Each Bis
		/// text box gets a run of 'z', written in capitals for the upper-cased matchcode. The other
		/// Von text boxes start empty.
		/// </summary>
		private Label LabelVonAdresse;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonKontakt;
		private Label LabelBisAdresse;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisKontakt;

		private Label LabelVonAdressgruppe;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonAdressgruppe;
		private Label LabelBisAdressgruppe;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisAdressgruppe;

		private Label LabelVonMatchcode;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonMatchcode;
		private Label LabelBisMatchcode;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisMatchcode;

		private Label LabelVonZuname;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonZuname;
		private Label LabelBisZuname;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisZuname;

		private Label LabelVonVorname;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonVorname;
		private Label LabelBisVorname;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisVorname;

		private Label LabelVonStrasse;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonStrasse;
		private Label LabelBisStrasse;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisStrasse;

		private Label LabelVonLand;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonLand;
		private Label LabelBisLand;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisLand;

		private Label LabelVonPLZ;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonPLZ;
		private Label LabelBisPLZ;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisPLZ;

		private Label LabelVonOrt;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonOrt;
		private Label LabelBisOrt;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisOrt;

		private Label LabelVonTelefon;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonTelefon;
		private Label LabelBisTelefon;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisTelefon;

		private Label LabelVonMobiltelefon;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonMobiltelefon;
		private Label LabelBisMobiltelefon;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisMobiltelefon;

		private Label LabelVonEmail;
		private Kontakte.Forms.TextBoxKontakt TextBoxVonEmail;
		private Label LabelBisEmail;
		private Kontakte.Forms.TextBoxKontakt TextBoxBisEmail;

		/// <summary>
		/// These combo boxes stay empty until InitViewLists assigns their constant lists.
		/// </summary>
		private Label LabelVonPreisliste;
		private Konstanten.Forms.ComboBoxKonstante ComboBoxVonPreisliste;
		private Label LabelBisPreisliste;
		private Konstanten.Forms.ComboBoxKonstante ComboBoxBisPreisliste;

		private Label LabelVonBranche;
		private Konstanten.Forms.ComboBoxKonstante ComboBoxVonBranche;
		private Label LabelBisBranche;
		private Konstanten.Forms.ComboBoxKonstante ComboBoxBisBranche;

		private Label LabelVonLieferantengruppe;
		private Konstanten.Forms.ComboBoxKonstante ComboBoxVonLieferantengruppe;
		private Label LabelBisLieferantengruppe;
		private Konstanten.Forms.ComboBoxKonstante ComboBoxBisLieferantengruppe;

		/// <summary>
		/// The displayed text of the chosen entry is sent to the report as the sort criterion, so
		/// renaming an item changes the value the report receives.
		/// </summary>
		private Label LabelSortierung;
		private ComboBox ComboBoxSortierung;

		/// <summary>
		/// Every input control is placed on this panel, which is docked to the top of the control.
		/// </summary>
		private Teslab.AutoScalePanel.AutoScalePanel Panel;

		/// <summary>
		/// Builds the controls with null company data and registers no print menu items.
		/// </summary>
		public Lieferantenliste() : base(null)
		{
			InitializeComponent();
		}


		/// <summary>
		/// Adds the Drucken (F8) and Druckvorschau (F9) menu entries. Only this constructor does
		/// so, so only forms built with company data can print.
		/// </summary>
		public Lieferantenliste(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();

			AddMenuItem("Drucken", new EventHandler(this.Print), Shortcut.F8);
			AddMenuItem("Druckvorschau", new EventHandler(this.PrintPreview), Shortcut.F9);
		}




		/// <summary>
		/// Returns at once in the designer, because every later step casts _FirmenDaten to
		/// FirmenStammdaten and reads from it. Every text box pair, whatever column it searches, is
		/// bound to the same LieferantenViewList.
		/// </summary>
		public override void InitViewLists()
		{
			if (DesignMode) return;

			TextBoxVonKontakt.AllowNewKontaktnummer = true;
			TextBoxBisKontakt.AllowNewKontaktnummer = true;
			AdressenViewList lv_kvl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonKontakt.AdressenViewList = lv_kvl;
			TextBoxBisKontakt.AdressenViewList = lv_kvl;

			TextBoxVonAdressgruppe.AllowNewKontaktnummer = true;
			TextBoxBisAdressgruppe.AllowNewKontaktnummer = true;
			AdressenViewList lv_akvl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonAdressgruppe.AdressenViewList = lv_akvl;
			TextBoxBisAdressgruppe.AdressenViewList = lv_akvl;

			TextBoxVonMatchcode.AllowNewKontaktnummer = true;
			TextBoxBisMatchcode.AllowNewKontaktnummer = true;
			AdressenViewList lv_mvl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonMatchcode.AdressenViewList = lv_mvl;
			TextBoxBisMatchcode.AdressenViewList = lv_mvl;

			TextBoxVonZuname.AllowNewKontaktnummer = true;
			TextBoxBisZuname.AllowNewKontaktnummer = true;
			AdressenViewList lv_zvl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonZuname.AdressenViewList = lv_zvl;
			TextBoxBisZuname.AdressenViewList = lv_zvl;

			TextBoxVonVorname.AllowNewKontaktnummer = true;
			TextBoxBisVorname.AllowNewKontaktnummer = true;
			AdressenViewList lv_vvl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonVorname.AdressenViewList = lv_vvl;
			TextBoxBisVorname.AdressenViewList = lv_vvl;

			TextBoxVonStrasse.AllowNewKontaktnummer = true;
			TextBoxBisStrasse.AllowNewKontaktnummer = true;
			AdressenViewList lv_svl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonStrasse.AdressenViewList = lv_svl;
			TextBoxBisStrasse.AdressenViewList = lv_svl;

			TextBoxVonLand.AllowNewKontaktnummer = true;
			TextBoxBisLand.AllowNewKontaktnummer = true;
			AdressenViewList lv_lvl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonLand.AdressenViewList = lv_lvl;
			TextBoxBisLand.AdressenViewList = lv_lvl;

			TextBoxVonPLZ.AllowNewKontaktnummer = true;
			TextBoxBisPLZ.AllowNewKontaktnummer = true;
			AdressenViewList lv_pvl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonPLZ.AdressenViewList = lv_pvl;
			TextBoxBisPLZ.AdressenViewList = lv_pvl;

			TextBoxVonOrt.AllowNewKontaktnummer = true;
			TextBoxBisOrt.AllowNewKontaktnummer = true;
			AdressenViewList lv_ovl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonOrt.AdressenViewList = lv_ovl;
			TextBoxBisOrt.AdressenViewList = lv_ovl;

			TextBoxVonTelefon.AllowNewKontaktnummer = true;
			TextBoxBisTelefon.AllowNewKontaktnummer = true;
			AdressenViewList lv_tvl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonTelefon.AdressenViewList = lv_tvl;
			TextBoxBisTelefon.AdressenViewList = lv_tvl;

			TextBoxVonMobiltelefon.AllowNewKontaktnummer = true;
			TextBoxBisMobiltelefon.AllowNewKontaktnummer = true;
			AdressenViewList lv_mtvl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonMobiltelefon.AdressenViewList = lv_mtvl;
			TextBoxBisMobiltelefon.AdressenViewList = lv_mtvl;

			TextBoxVonEmail.AllowNewKontaktnummer = true;
			TextBoxBisEmail.AllowNewKontaktnummer = true;
			AdressenViewList lv_evl = ((FirmenStammdaten)this._FirmenDaten).LieferantenViewList;
			TextBoxVonEmail.AdressenViewList = lv_evl;
			TextBoxBisEmail.AdressenViewList = lv_evl;

			// The three combo pairs draw on the Preisliste, Branche and Lieferantengruppe constant
			// lists of the same Konstanten object.
			DAL.Stammdaten.Konstanten lv_k = ((FirmenStammdaten)this._FirmenDaten).Konstanten;
			ComboBoxVonPreisliste.Konstanten = lv_k.Preisliste;
			ComboBoxBisPreisliste.Konstanten = lv_k.Preisliste;
			ComboBoxVonBranche.Konstanten = lv_k.Branche;
			ComboBoxBisBranche.Konstanten = lv_k.Branche;
			ComboBoxVonLieferantengruppe.Konstanten = lv_k.Lieferantengruppe;
			ComboBoxBisLieferantengruppe.Konstanten = lv_k.Lieferantengruppe;

			// Each Von box selects the first entry and each Bis box selects the last, so the
			// default range runs from the first constant to the last. Setting index 0 needs each
			// list to hold at least one entry.
			ComboBoxVonBranche.SelectedIndex = 0;
			ComboBoxVonPreisliste.SelectedIndex = 0;
			ComboBoxVonLieferantengruppe.SelectedIndex = 0;

			ComboBoxBisPreisliste.SelectedIndex = ComboBoxBisPreisliste.Items.Count - 1;
			ComboBoxBisBranche.SelectedIndex = ComboBoxBisBranche.Items.Count - 1;
			ComboBoxBisLieferantengruppe.SelectedIndex = ComboBoxBisLieferantengruppe.Items.Count - 1;

			// Index 0 is "Lieferantennummer", the first item added in InitializeComponent.
			ComboBoxSortierung.SelectedIndex = 0;
		}


		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
			this.LabelSortierung = new System.Windows.Forms.Label();
			this.LabelVonMobiltelefon = new System.Windows.Forms.Label();
			this.TextBoxVonMobiltelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisMobiltelefon = new System.Windows.Forms.Label();
			this.TextBoxBisMobiltelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonEmail = new System.Windows.Forms.Label();
			this.TextBoxVonEmail = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisEmail = new System.Windows.Forms.Label();
			this.TextBoxBisEmail = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonTelefon = new System.Windows.Forms.Label();
			this.TextBoxVonTelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisTelefon = new System.Windows.Forms.Label();
			this.TextBoxBisTelefon = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonOrt = new System.Windows.Forms.Label();
			this.TextBoxVonOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisOrt = new System.Windows.Forms.Label();
			this.TextBoxBisOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonLand = new System.Windows.Forms.Label();
			this.TextBoxVonLand = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisLand = new System.Windows.Forms.Label();
			this.TextBoxBisLand = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonStrasse = new System.Windows.Forms.Label();
			this.TextBoxVonStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisStrasse = new System.Windows.Forms.Label();
			this.TextBoxBisStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonZuname = new System.Windows.Forms.Label();
			this.TextBoxVonZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisZuname = new System.Windows.Forms.Label();
			this.TextBoxBisZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonVorname = new System.Windows.Forms.Label();
			this.TextBoxVonVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisVorname = new System.Windows.Forms.Label();
			this.TextBoxBisVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxVonPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxBisPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonAdresse = new System.Windows.Forms.Label();
			this.TextBoxVonKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisAdresse = new System.Windows.Forms.Label();
			this.TextBoxBisKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonAdressgruppe = new System.Windows.Forms.Label();
			this.TextBoxVonAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisAdressgruppe = new System.Windows.Forms.Label();
			this.TextBoxBisAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonMatchcode = new System.Windows.Forms.Label();
			this.TextBoxVonMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisMatchcode = new System.Windows.Forms.Label();
			this.TextBoxBisMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonPLZ = new System.Windows.Forms.Label();
			this.LabelBisPLZ = new System.Windows.Forms.Label();
			this.LabelVonPreisliste = new System.Windows.Forms.Label();
			this.ComboBoxVonPreisliste = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelBisPreisliste = new System.Windows.Forms.Label();
			this.ComboBoxBisPreisliste = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelVonBranche = new System.Windows.Forms.Label();
			this.ComboBoxVonBranche = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelBisBranche = new System.Windows.Forms.Label();
			this.ComboBoxBisBranche = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelVonLieferantengruppe = new System.Windows.Forms.Label();
			this.ComboBoxVonLieferantengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelBisLieferantengruppe = new System.Windows.Forms.Label();
			this.ComboBoxBisLieferantengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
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
			this.Panel.Controls.Add(this.LabelVonPreisliste);
			this.Panel.Controls.Add(this.ComboBoxVonPreisliste);
			this.Panel.Controls.Add(this.LabelBisPreisliste);
			this.Panel.Controls.Add(this.ComboBoxBisPreisliste);
			this.Panel.Controls.Add(this.LabelVonBranche);
			this.Panel.Controls.Add(this.ComboBoxVonBranche);
			this.Panel.Controls.Add(this.LabelBisBranche);
			this.Panel.Controls.Add(this.ComboBoxBisBranche);
			this.Panel.Controls.Add(this.LabelVonLieferantengruppe);
			this.Panel.Controls.Add(this.ComboBoxVonLieferantengruppe);
			this.Panel.Controls.Add(this.LabelBisLieferantengruppe);
			this.Panel.Controls.Add(this.ComboBoxBisLieferantengruppe);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(624, 512);
			this.Panel.TabIndex = 0;
			// 
			// ComboBoxSortierung
			// 
			this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxSortierung.Items.AddRange(new object[] {
																	"Lieferantennummer",
																	"Adressgruppe/Adressnummer",
																	"Matchcode/Adressnummer",
																	"Name/Adressnummer",
																	"Name/Preisliste/Adressnummer",
																	"Name/Branche/Adressnummer",
																	"Name/Lieferantengruppe/Adressnummer",
																	"Vorname/Adressnummer",
																	"Strasse/PLZ/Ort",
																	"Land/PLZ/Ort",
																	"PLZ/Ort/Adressnummer",
																	"Ort/Adressnummer",
																	"Telefon/Name/Adressnummer",
																	"Mobiltelefon/Name/Adressnummer",
																	"eMail/Name/Adressnummer",
																	"Preisliste/Name/Adressnummer",
																	"Branche/Name/Adressnummer",
																	"Lieferantengruppe/Name/Adressnummer"});
			this.ComboBoxSortierung.Location = new System.Drawing.Point(150, 410);
			this.ComboBoxSortierung.Name = "ComboBoxSortierung";
			this.ComboBoxSortierung.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxSortierung.TabIndex = 31;
			// 
			// LabelSortierung
			// 
			this.LabelSortierung.AutoSize = true;
			this.LabelSortierung.Location = new System.Drawing.Point(10, 410);
			this.LabelSortierung.Name = "LabelSortierung";
			this.LabelSortierung.Size = new System.Drawing.Size(55, 13);
			this.LabelSortierung.TabIndex = 56;
			this.LabelSortierung.Text = "Sortierung";
			// 
			// LabelVonMobiltelefon
			// 
			this.LabelVonMobiltelefon.Location = new System.Drawing.Point(10, 260);
			this.LabelVonMobiltelefon.Name = "LabelVonMobiltelefon";
			this.LabelVonMobiltelefon.Size = new System.Drawing.Size(140, 20);
			this.LabelVonMobiltelefon.TabIndex = 47;
			this.LabelVonMobiltelefon.Text = "Von Mobiltelefon";
			// 
			// TextBoxVonMobiltelefon
			// 
			this.TextBoxVonMobiltelefon.DefaultValue = null;
			this.TextBoxVonMobiltelefon.KontaktView = null;
			this.TextBoxVonMobiltelefon.Location = new System.Drawing.Point(150, 260);
			this.TextBoxVonMobiltelefon.MaxLength = 35;
			this.TextBoxVonMobiltelefon.Name = "TextBoxVonMobiltelefon";
			this.TextBoxVonMobiltelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thmobiltelefon;
			this.TextBoxVonMobiltelefon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonMobiltelefon.TabIndex = 21;
			// 
			// LabelBisMobiltelefon
			// 
			this.LabelBisMobiltelefon.Location = new System.Drawing.Point(350, 260);
			this.LabelBisMobiltelefon.Name = "LabelBisMobiltelefon";
			this.LabelBisMobiltelefon.Size = new System.Drawing.Size(50, 20);
			this.LabelBisMobiltelefon.TabIndex = 55;
			this.LabelBisMobiltelefon.Text = "bis";
			// 
			// TextBoxBisMobiltelefon
			// 
			this.TextBoxBisMobiltelefon.DefaultValue = null;
			this.TextBoxBisMobiltelefon.KontaktView = null;
			this.TextBoxBisMobiltelefon.Location = new System.Drawing.Point(400, 260);
			this.TextBoxBisMobiltelefon.MaxLength = 35;
			this.TextBoxBisMobiltelefon.Name = "TextBoxBisMobiltelefon";
			this.TextBoxBisMobiltelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thmobiltelefon;
			this.TextBoxBisMobiltelefon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisMobiltelefon.TabIndex = 22;
			this.TextBoxBisMobiltelefon.Text = "zzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonEmail
			// 
			this.LabelVonEmail.Location = new System.Drawing.Point(10, 285);
			this.LabelVonEmail.Name = "LabelVonEmail";
			this.LabelVonEmail.Size = new System.Drawing.Size(140, 20);
			this.LabelVonEmail.TabIndex = 49;
			this.LabelVonEmail.Text = "Von eMail";
			// 
			// TextBoxVonEmail
			// 
			this.TextBoxVonEmail.DefaultValue = null;
			this.TextBoxVonEmail.KontaktView = null;
			this.TextBoxVonEmail.Location = new System.Drawing.Point(150, 285);
			this.TextBoxVonEmail.MaxLength = 50;
			this.TextBoxVonEmail.Name = "TextBoxVonEmail";
			this.TextBoxVonEmail.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thmail;
			this.TextBoxVonEmail.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonEmail.TabIndex = 21;
			// 
			// LabelBisEmail
			// 
			this.LabelBisEmail.Location = new System.Drawing.Point(350, 285);
			this.LabelBisEmail.Name = "LabelBisEmail";
			this.LabelBisEmail.Size = new System.Drawing.Size(50, 20);
			this.LabelBisEmail.TabIndex = 50;
			this.LabelBisEmail.Text = "bis";
			// 
			// TextBoxBisEmail
			// 
			this.TextBoxBisEmail.DefaultValue = null;
			this.TextBoxBisEmail.KontaktView = null;
			this.TextBoxBisEmail.Location = new System.Drawing.Point(400, 285);
			this.TextBoxBisEmail.MaxLength = 50;
			this.TextBoxBisEmail.Name = "TextBoxBisEmail";
			this.TextBoxBisEmail.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thmail;
			this.TextBoxBisEmail.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisEmail.TabIndex = 22;
			this.TextBoxBisEmail.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonTelefon
			// 
			this.LabelVonTelefon.Location = new System.Drawing.Point(10, 235);
			this.LabelVonTelefon.Name = "LabelVonTelefon";
			this.LabelVonTelefon.Size = new System.Drawing.Size(140, 20);
			this.LabelVonTelefon.TabIndex = 45;
			this.LabelVonTelefon.Text = "Von Telefon";
			// 
			// TextBoxVonTelefon
			// 
			this.TextBoxVonTelefon.DefaultValue = null;
			this.TextBoxVonTelefon.KontaktView = null;
			this.TextBoxVonTelefon.Location = new System.Drawing.Point(150, 235);
			this.TextBoxVonTelefon.MaxLength = 35;
			this.TextBoxVonTelefon.Name = "TextBoxVonTelefon";
			this.TextBoxVonTelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thtelefon;
			this.TextBoxVonTelefon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonTelefon.TabIndex = 19;
			// 
			// LabelBisTelefon
			// 
			this.LabelBisTelefon.Location = new System.Drawing.Point(350, 235);
			this.LabelBisTelefon.Name = "LabelBisTelefon";
			this.LabelBisTelefon.Size = new System.Drawing.Size(50, 20);
			this.LabelBisTelefon.TabIndex = 46;
			this.LabelBisTelefon.Text = "bis";
			// 
			// TextBoxBisTelefon
			// 
			this.TextBoxBisTelefon.DefaultValue = null;
			this.TextBoxBisTelefon.KontaktView = null;
			this.TextBoxBisTelefon.Location = new System.Drawing.Point(400, 235);
			this.TextBoxBisTelefon.MaxLength = 35;
			this.TextBoxBisTelefon.Name = "TextBoxBisTelefon";
			this.TextBoxBisTelefon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thtelefon;
			this.TextBoxBisTelefon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisTelefon.TabIndex = 35;
			this.TextBoxBisTelefon.Text = "zzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonOrt
			// 
			this.LabelVonOrt.Location = new System.Drawing.Point(10, 210);
			this.LabelVonOrt.Name = "LabelVonOrt";
			this.LabelVonOrt.Size = new System.Drawing.Size(140, 20);
			this.LabelVonOrt.TabIndex = 41;
			this.LabelVonOrt.Text = "Von Ort";
			// 
			// TextBoxVonOrt
			// 
			this.TextBoxVonOrt.DefaultValue = null;
			this.TextBoxVonOrt.KontaktView = null;
			this.TextBoxVonOrt.Location = new System.Drawing.Point(150, 210);
			this.TextBoxVonOrt.MaxLength = 30;
			this.TextBoxVonOrt.Name = "TextBoxVonOrt";
			this.TextBoxVonOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thort;
			this.TextBoxVonOrt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonOrt.TabIndex = 17;
			// 
			// LabelBisOrt
			// 
			this.LabelBisOrt.Location = new System.Drawing.Point(350, 210);
			this.LabelBisOrt.Name = "LabelBisOrt";
			this.LabelBisOrt.Size = new System.Drawing.Size(50, 20);
			this.LabelBisOrt.TabIndex = 44;
			this.LabelBisOrt.Text = "bis";
			// 
			// TextBoxBisOrt
			// 
			this.TextBoxBisOrt.DefaultValue = null;
			this.TextBoxBisOrt.KontaktView = null;
			this.TextBoxBisOrt.Location = new System.Drawing.Point(400, 210);
			this.TextBoxBisOrt.MaxLength = 30;
			this.TextBoxBisOrt.Name = "TextBoxBisOrt";
			this.TextBoxBisOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thort;
			this.TextBoxBisOrt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisOrt.TabIndex = 18;
			this.TextBoxBisOrt.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonLand
			// 
			this.LabelVonLand.Location = new System.Drawing.Point(10, 160);
			this.LabelVonLand.Name = "LabelVonLand";
			this.LabelVonLand.Size = new System.Drawing.Size(140, 20);
			this.LabelVonLand.TabIndex = 37;
			this.LabelVonLand.Text = "Von Land/Nation";
			// 
			// TextBoxVonLand
			// 
			this.TextBoxVonLand.DefaultValue = null;
			this.TextBoxVonLand.KontaktView = null;
			this.TextBoxVonLand.Location = new System.Drawing.Point(150, 160);
			this.TextBoxVonLand.MaxLength = 3;
			this.TextBoxVonLand.Name = "TextBoxVonLand";
			this.TextBoxVonLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thland;
			this.TextBoxVonLand.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonLand.TabIndex = 13;
			// 
			// LabelBisLand
			// 
			this.LabelBisLand.Location = new System.Drawing.Point(350, 160);
			this.LabelBisLand.Name = "LabelBisLand";
			this.LabelBisLand.Size = new System.Drawing.Size(50, 20);
			this.LabelBisLand.TabIndex = 40;
			this.LabelBisLand.Text = "bis";
			// 
			// TextBoxBisLand
			// 
			this.TextBoxBisLand.DefaultValue = null;
			this.TextBoxBisLand.KontaktView = null;
			this.TextBoxBisLand.Location = new System.Drawing.Point(400, 160);
			this.TextBoxBisLand.MaxLength = 3;
			this.TextBoxBisLand.Name = "TextBoxBisLand";
			this.TextBoxBisLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thland;
			this.TextBoxBisLand.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisLand.TabIndex = 14;
			this.TextBoxBisLand.Text = "zzz";
			// 
			// LabelVonStrasse
			// 
			this.LabelVonStrasse.Location = new System.Drawing.Point(10, 135);
			this.LabelVonStrasse.Name = "LabelVonStrasse";
			this.LabelVonStrasse.Size = new System.Drawing.Size(140, 20);
			this.LabelVonStrasse.TabIndex = 33;
			this.LabelVonStrasse.Text = "Von Strasse";
			// 
			// TextBoxVonStrasse
			// 
			this.TextBoxVonStrasse.DefaultValue = null;
			this.TextBoxVonStrasse.KontaktView = null;
			this.TextBoxVonStrasse.Location = new System.Drawing.Point(150, 135);
			this.TextBoxVonStrasse.MaxLength = 35;
			this.TextBoxVonStrasse.Name = "TextBoxVonStrasse";
			this.TextBoxVonStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thstrasse;
			this.TextBoxVonStrasse.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonStrasse.TabIndex = 11;
			// 
			// LabelBisStrasse
			// 
			this.LabelBisStrasse.Location = new System.Drawing.Point(350, 135);
			this.LabelBisStrasse.Name = "LabelBisStrasse";
			this.LabelBisStrasse.Size = new System.Drawing.Size(50, 20);
			this.LabelBisStrasse.TabIndex = 36;
			this.LabelBisStrasse.Text = "bis";
			// 
			// TextBoxBisStrasse
			// 
			this.TextBoxBisStrasse.DefaultValue = null;
			this.TextBoxBisStrasse.KontaktView = null;
			this.TextBoxBisStrasse.Location = new System.Drawing.Point(400, 135);
			this.TextBoxBisStrasse.MaxLength = 35;
			this.TextBoxBisStrasse.Name = "TextBoxBisStrasse";
			this.TextBoxBisStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thstrasse;
			this.TextBoxBisStrasse.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisStrasse.TabIndex = 12;
			this.TextBoxBisStrasse.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonZuname
			// 
			this.LabelVonZuname.Location = new System.Drawing.Point(10, 85);
			this.LabelVonZuname.Name = "LabelVonZuname";
			this.LabelVonZuname.Size = new System.Drawing.Size(140, 20);
			this.LabelVonZuname.TabIndex = 29;
			this.LabelVonZuname.Text = "Von Zuname";
			// 
			// TextBoxVonZuname
			// 
			this.TextBoxVonZuname.DefaultValue = null;
			this.TextBoxVonZuname.KontaktView = null;
			this.TextBoxVonZuname.Location = new System.Drawing.Point(150, 85);
			this.TextBoxVonZuname.MaxLength = 35;
			this.TextBoxVonZuname.Name = "TextBoxVonZuname";
			this.TextBoxVonZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thname;
			this.TextBoxVonZuname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonZuname.TabIndex = 7;
			// 
			// LabelBisZuname
			// 
			this.LabelBisZuname.Location = new System.Drawing.Point(350, 85);
			this.LabelBisZuname.Name = "LabelBisZuname";
			this.LabelBisZuname.Size = new System.Drawing.Size(50, 20);
			this.LabelBisZuname.TabIndex = 32;
			this.LabelBisZuname.Text = "bis";
			// 
			// TextBoxBisZuname
			// 
			this.TextBoxBisZuname.DefaultValue = null;
			this.TextBoxBisZuname.KontaktView = null;
			this.TextBoxBisZuname.Location = new System.Drawing.Point(400, 85);
			this.TextBoxBisZuname.MaxLength = 35;
			this.TextBoxBisZuname.Name = "TextBoxBisZuname";
			this.TextBoxBisZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thname;
			this.TextBoxBisZuname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisZuname.TabIndex = 8;
			this.TextBoxBisZuname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonVorname
			// 
			this.LabelVonVorname.Location = new System.Drawing.Point(10, 110);
			this.LabelVonVorname.Name = "LabelVonVorname";
			this.LabelVonVorname.Size = new System.Drawing.Size(140, 20);
			this.LabelVonVorname.TabIndex = 7;
			this.LabelVonVorname.Text = "Von Vorname";
			// 
			// TextBoxVonVorname
			// 
			this.TextBoxVonVorname.DefaultValue = null;
			this.TextBoxVonVorname.KontaktView = null;
			this.TextBoxVonVorname.Location = new System.Drawing.Point(150, 110);
			this.TextBoxVonVorname.MaxLength = 35;
			this.TextBoxVonVorname.Name = "TextBoxVonVorname";
			this.TextBoxVonVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thvorname;
			this.TextBoxVonVorname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonVorname.TabIndex = 9;
			// 
			// LabelBisVorname
			// 
			this.LabelBisVorname.Location = new System.Drawing.Point(350, 110);
			this.LabelBisVorname.Name = "LabelBisVorname";
			this.LabelBisVorname.Size = new System.Drawing.Size(50, 20);
			this.LabelBisVorname.TabIndex = 28;
			this.LabelBisVorname.Text = "bis";
			// 
			// TextBoxBisVorname
			// 
			this.TextBoxBisVorname.DefaultValue = null;
			this.TextBoxBisVorname.KontaktView = null;
			this.TextBoxBisVorname.Location = new System.Drawing.Point(400, 110);
			this.TextBoxBisVorname.MaxLength = 35;
			this.TextBoxBisVorname.Name = "TextBoxBisVorname";
			this.TextBoxBisVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thvorname;
			this.TextBoxBisVorname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisVorname.TabIndex = 10;
			this.TextBoxBisVorname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// TextBoxVonPLZ
			// 
			this.TextBoxVonPLZ.DefaultValue = null;
			this.TextBoxVonPLZ.KontaktView = null;
			this.TextBoxVonPLZ.Location = new System.Drawing.Point(150, 185);
			this.TextBoxVonPLZ.MaxLength = 8;
			this.TextBoxVonPLZ.Name = "TextBoxVonPLZ";
			this.TextBoxVonPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thplz;
			this.TextBoxVonPLZ.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonPLZ.TabIndex = 15;
			// 
			// TextBoxBisPLZ
			// 
			this.TextBoxBisPLZ.DefaultValue = null;
			this.TextBoxBisPLZ.KontaktView = null;
			this.TextBoxBisPLZ.Location = new System.Drawing.Point(400, 185);
			this.TextBoxBisPLZ.MaxLength = 8;
			this.TextBoxBisPLZ.Name = "TextBoxBisPLZ";
			this.TextBoxBisPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thplz;
			this.TextBoxBisPLZ.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisPLZ.TabIndex = 16;
			this.TextBoxBisPLZ.Text = "zzzzzzzz";
			// 
			// LabelVonAdresse
			// 
			this.LabelVonAdresse.Location = new System.Drawing.Point(10, 10);
			this.LabelVonAdresse.Name = "LabelVonAdresse";
			this.LabelVonAdresse.Size = new System.Drawing.Size(140, 20);
			this.LabelVonAdresse.TabIndex = 0;
			this.LabelVonAdresse.Text = "Von Adresse";
			// 
			// TextBoxVonKontakt
			// 
			this.TextBoxVonKontakt.DefaultValue = null;
			this.TextBoxVonKontakt.KontaktView = null;
			this.TextBoxVonKontakt.Location = new System.Drawing.Point(150, 10);
			this.TextBoxVonKontakt.MaxLength = 6;
			this.TextBoxVonKontakt.Name = "TextBoxVonKontakt";
			this.TextBoxVonKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thnummer;
			this.TextBoxVonKontakt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonKontakt.TabIndex = 1;
			this.TextBoxVonKontakt.Text = "0";
			this.TextBoxVonKontakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelBisAdresse
			// 
			this.LabelBisAdresse.Location = new System.Drawing.Point(350, 10);
			this.LabelBisAdresse.Name = "LabelBisAdresse";
			this.LabelBisAdresse.Size = new System.Drawing.Size(50, 20);
			this.LabelBisAdresse.TabIndex = 0;
			this.LabelBisAdresse.Text = "bis";
			// 
			// TextBoxBisKontakt
			// 
			this.TextBoxBisKontakt.DefaultValue = null;
			this.TextBoxBisKontakt.KontaktView = null;
			this.TextBoxBisKontakt.Location = new System.Drawing.Point(400, 10);
			this.TextBoxBisKontakt.MaxLength = 6;
			this.TextBoxBisKontakt.Name = "TextBoxBisKontakt";
			this.TextBoxBisKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thnummer;
			this.TextBoxBisKontakt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisKontakt.TabIndex = 2;
			this.TextBoxBisKontakt.Text = "999999";
			this.TextBoxBisKontakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelVonAdressgruppe
			// 
			this.LabelVonAdressgruppe.Location = new System.Drawing.Point(10, 35);
			this.LabelVonAdressgruppe.Name = "LabelVonAdressgruppe";
			this.LabelVonAdressgruppe.Size = new System.Drawing.Size(140, 20);
			this.LabelVonAdressgruppe.TabIndex = 0;
			this.LabelVonAdressgruppe.Text = "Von Adressgruppe";
			// 
			// TextBoxVonAdressgruppe
			// 
			this.TextBoxVonAdressgruppe.DefaultValue = null;
			this.TextBoxVonAdressgruppe.KontaktView = null;
			this.TextBoxVonAdressgruppe.Location = new System.Drawing.Point(150, 35);
			this.TextBoxVonAdressgruppe.MaxLength = 20;
			this.TextBoxVonAdressgruppe.Name = "TextBoxVonAdressgruppe";
			this.TextBoxVonAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thadressgruppe;
			this.TextBoxVonAdressgruppe.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonAdressgruppe.TabIndex = 3;
			// 
			// LabelBisAdressgruppe
			// 
			this.LabelBisAdressgruppe.Location = new System.Drawing.Point(350, 35);
			this.LabelBisAdressgruppe.Name = "LabelBisAdressgruppe";
			this.LabelBisAdressgruppe.Size = new System.Drawing.Size(50, 20);
			this.LabelBisAdressgruppe.TabIndex = 0;
			this.LabelBisAdressgruppe.Text = "bis";
			// 
			// TextBoxBisAdressgruppe
			// 
			this.TextBoxBisAdressgruppe.DefaultValue = null;
			this.TextBoxBisAdressgruppe.KontaktView = null;
			this.TextBoxBisAdressgruppe.Location = new System.Drawing.Point(400, 35);
			this.TextBoxBisAdressgruppe.MaxLength = 20;
			this.TextBoxBisAdressgruppe.Name = "TextBoxBisAdressgruppe";
			this.TextBoxBisAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thadressgruppe;
			this.TextBoxBisAdressgruppe.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisAdressgruppe.TabIndex = 4;
			this.TextBoxBisAdressgruppe.Text = "zzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonMatchcode
			// 
			this.LabelVonMatchcode.Location = new System.Drawing.Point(10, 60);
			this.LabelVonMatchcode.Name = "LabelVonMatchcode";
			this.LabelVonMatchcode.Size = new System.Drawing.Size(140, 20);
			this.LabelVonMatchcode.TabIndex = 22;
			this.LabelVonMatchcode.Text = "Von Matchcode";
			// 
			// TextBoxVonMatchcode
			// 
			this.TextBoxVonMatchcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxVonMatchcode.DefaultValue = null;
			this.TextBoxVonMatchcode.KontaktView = null;
			this.TextBoxVonMatchcode.Location = new System.Drawing.Point(150, 60);
			this.TextBoxVonMatchcode.MaxLength = 45;
			this.TextBoxVonMatchcode.Name = "TextBoxVonMatchcode";
			this.TextBoxVonMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thmatchcode;
			this.TextBoxVonMatchcode.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonMatchcode.TabIndex = 5;
			// 
			// LabelBisMatchcode
			// 
			this.LabelBisMatchcode.Location = new System.Drawing.Point(350, 60);
			this.LabelBisMatchcode.Name = "LabelBisMatchcode";
			this.LabelBisMatchcode.Size = new System.Drawing.Size(50, 20);
			this.LabelBisMatchcode.TabIndex = 24;
			this.LabelBisMatchcode.Text = "bis";
			// 
			// TextBoxBisMatchcode
			// 
			this.TextBoxBisMatchcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxBisMatchcode.DefaultValue = null;
			this.TextBoxBisMatchcode.KontaktView = null;
			this.TextBoxBisMatchcode.Location = new System.Drawing.Point(400, 60);
			this.TextBoxBisMatchcode.MaxLength = 45;
			this.TextBoxBisMatchcode.Name = "TextBoxBisMatchcode";
			this.TextBoxBisMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.thmatchcode;
			this.TextBoxBisMatchcode.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisMatchcode.TabIndex = 6;
			this.TextBoxBisMatchcode.Text = "ZZZZZZZZZZZZZZZZZZZZ";
			// 
			// LabelVonPLZ
			// 
			this.LabelVonPLZ.Location = new System.Drawing.Point(10, 185);
			this.LabelVonPLZ.Name = "LabelVonPLZ";
			this.LabelVonPLZ.Size = new System.Drawing.Size(140, 20);
			this.LabelVonPLZ.TabIndex = 0;
			this.LabelVonPLZ.Text = "Von PLZ";
			// 
			// LabelBisPLZ
			// 
			this.LabelBisPLZ.Location = new System.Drawing.Point(350, 185);
			this.LabelBisPLZ.Name = "LabelBisPLZ";
			this.LabelBisPLZ.Size = new System.Drawing.Size(50, 20);
			this.LabelBisPLZ.TabIndex = 0;
			this.LabelBisPLZ.Text = "bis";
			// 
			// LabelVonPreisliste
			// 
			this.LabelVonPreisliste.Location = new System.Drawing.Point(10, 310);
			this.LabelVonPreisliste.Name = "LabelVonPreisliste";
			this.LabelVonPreisliste.Size = new System.Drawing.Size(140, 20);
			this.LabelVonPreisliste.TabIndex = 0;
			this.LabelVonPreisliste.Text = "Von Preisliste";
			// 
			// ComboBoxVonPreisliste
			// 
			this.ComboBoxVonPreisliste.DefaultValue = null;
			this.ComboBoxVonPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonPreisliste.Konstanten = null;
			this.ComboBoxVonPreisliste.Location = new System.Drawing.Point(150, 310);
			this.ComboBoxVonPreisliste.Name = "ComboBoxVonPreisliste";
			this.ComboBoxVonPreisliste.SelectedKonstante = null;
			this.ComboBoxVonPreisliste.SelectedKonstanteNummer = -1;
			this.ComboBoxVonPreisliste.SelectedKonstanteWert = "";
			this.ComboBoxVonPreisliste.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonPreisliste.TabIndex = 25;
			// 
			// LabelBisPreisliste
			// 
			this.LabelBisPreisliste.Location = new System.Drawing.Point(350, 310);
			this.LabelBisPreisliste.Name = "LabelBisPreisliste";
			this.LabelBisPreisliste.Size = new System.Drawing.Size(50, 20);
			this.LabelBisPreisliste.TabIndex = 0;
			this.LabelBisPreisliste.Text = "bis";
			// 
			// ComboBoxBisPreisliste
			// 
			this.ComboBoxBisPreisliste.DefaultValue = null;
			this.ComboBoxBisPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisPreisliste.Konstanten = null;
			this.ComboBoxBisPreisliste.Location = new System.Drawing.Point(400, 310);
			this.ComboBoxBisPreisliste.Name = "ComboBoxBisPreisliste";
			this.ComboBoxBisPreisliste.SelectedKonstante = null;
			this.ComboBoxBisPreisliste.SelectedKonstanteNummer = -1;
			this.ComboBoxBisPreisliste.SelectedKonstanteWert = "";
			this.ComboBoxBisPreisliste.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisPreisliste.TabIndex = 26;
			// 
			// LabelVonBranche
			// 
			this.LabelVonBranche.Location = new System.Drawing.Point(10, 335);
			this.LabelVonBranche.Name = "LabelVonBranche";
			this.LabelVonBranche.Size = new System.Drawing.Size(140, 20);
			this.LabelVonBranche.TabIndex = 0;
			this.LabelVonBranche.Text = "Von Branche";
			// 
			// ComboBoxVonBranche
			// 
			this.ComboBoxVonBranche.DefaultValue = null;
			this.ComboBoxVonBranche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonBranche.Konstanten = null;
			this.ComboBoxVonBranche.Location = new System.Drawing.Point(150, 335);
			this.ComboBoxVonBranche.Name = "ComboBoxVonBranche";
			this.ComboBoxVonBranche.SelectedKonstante = null;
			this.ComboBoxVonBranche.SelectedKonstanteNummer = -1;
			this.ComboBoxVonBranche.SelectedKonstanteWert = "";
			this.ComboBoxVonBranche.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonBranche.TabIndex = 27;
			// 
			// LabelBisBranche
			// 
			this.LabelBisBranche.Location = new System.Drawing.Point(350, 335);
			this.LabelBisBranche.Name = "LabelBisBranche";
			this.LabelBisBranche.Size = new System.Drawing.Size(50, 20);
			this.LabelBisBranche.TabIndex = 0;
			this.LabelBisBranche.Text = "bis";
			// 
			// ComboBoxBisBranche
			// 
			this.ComboBoxBisBranche.DefaultValue = null;
			this.ComboBoxBisBranche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisBranche.Konstanten = null;
			this.ComboBoxBisBranche.Location = new System.Drawing.Point(400, 335);
			this.ComboBoxBisBranche.Name = "ComboBoxBisBranche";
			this.ComboBoxBisBranche.SelectedKonstante = null;
			this.ComboBoxBisBranche.SelectedKonstanteNummer = -1;
			this.ComboBoxBisBranche.SelectedKonstanteWert = "";
			this.ComboBoxBisBranche.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisBranche.TabIndex = 28;
			// 
			// LabelVonLieferantengruppe
			// 
			this.LabelVonLieferantengruppe.Location = new System.Drawing.Point(10, 360);
			this.LabelVonLieferantengruppe.Name = "LabelVonLieferantengruppe";
			this.LabelVonLieferantengruppe.Size = new System.Drawing.Size(140, 20);
			this.LabelVonLieferantengruppe.TabIndex = 0;
			this.LabelVonLieferantengruppe.Text = "Von Lieferantengruppe";
			// 
			// ComboBoxVonLieferantengruppe
			// 
			this.ComboBoxVonLieferantengruppe.DefaultValue = null;
			this.ComboBoxVonLieferantengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonLieferantengruppe.Konstanten = null;
			this.ComboBoxVonLieferantengruppe.Location = new System.Drawing.Point(150, 360);
			this.ComboBoxVonLieferantengruppe.Name = "ComboBoxVonLieferantengruppe";
			this.ComboBoxVonLieferantengruppe.SelectedKonstante = null;
			this.ComboBoxVonLieferantengruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxVonLieferantengruppe.SelectedKonstanteWert = "";
			this.ComboBoxVonLieferantengruppe.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonLieferantengruppe.TabIndex = 29;
			// 
			// LabelBisLieferantengruppe
			// 
			this.LabelBisLieferantengruppe.Location = new System.Drawing.Point(350, 360);
			this.LabelBisLieferantengruppe.Name = "LabelBisLieferantengruppe";
			this.LabelBisLieferantengruppe.Size = new System.Drawing.Size(50, 20);
			this.LabelBisLieferantengruppe.TabIndex = 0;
			this.LabelBisLieferantengruppe.Text = "bis";
			// 
			// ComboBoxBisLieferantengruppe
			// 
			this.ComboBoxBisLieferantengruppe.DefaultValue = null;
			this.ComboBoxBisLieferantengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisLieferantengruppe.Konstanten = null;
			this.ComboBoxBisLieferantengruppe.Location = new System.Drawing.Point(400, 360);
			this.ComboBoxBisLieferantengruppe.Name = "ComboBoxBisLieferantengruppe";
			this.ComboBoxBisLieferantengruppe.SelectedKonstante = null;
			this.ComboBoxBisLieferantengruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxBisLieferantengruppe.SelectedKonstanteWert = "";
			this.ComboBoxBisLieferantengruppe.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisLieferantengruppe.TabIndex = 30;
			// 
			// Lieferantenliste
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Lieferantenliste  T E S T";
			this.Name = "Lieferantenliste";
			this.ProgID = "D012:";
			this.Size = new System.Drawing.Size(624, 512);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Sends the report built from the current inputs straight to the printer.
		/// </summary>
		public void Print(object sender, EventArgs e)
		{
			LieferantenlisteReportRestrictions lv_rr;
			// A non-numeric address number makes int.Parse throw FormatException. The handler
			// shows a message and returns before any report is created.
			try { lv_rr = this.PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			Reports.Lieferantenliste lv_rp = new Reports.Lieferantenliste(this._FirmenDaten, lv_rr);
			lv_rp.Print();
		}

		/// <summary>
		/// Follows the same path as Print, but opens the report in MLReportPreview instead of
		/// printing it.
		/// </summary>
		public void PrintPreview(object sender, EventArgs e)
		{
			LieferantenlisteReportRestrictions lv_rr;
			try { lv_rr = this.PrepareRestrictions(); }
			catch (FormatException) { MessageBox.Show("Bitte eine gültige Adressnummer eingeben."); return; }
			Reports.Lieferantenliste lv_rp = new Reports.Lieferantenliste(this._FirmenDaten, lv_rr);
			MLReportPreview.Show(lv_rp);
		}


		/// <summary>
		/// Copies every form input into a new restrictions object. Both address numbers are parsed
		/// as integers; the text ranges are passed as entered.
		/// </summary>
		public LieferantenlisteReportRestrictions PrepareRestrictions()
		{
			LieferantenlisteReportRestrictions lv_rr = new LieferantenlisteReportRestrictions();

			// A blank address box is rewritten on the form itself, so the user sees the default
			// afterwards. MaxLength limits only typing, so the 8-digit upper default is accepted.
			// For example, Von blank and Bis "120" gives the range 0 to 120.
			if (TextBoxVonKontakt.Text == "") TextBoxVonKontakt.Text = "0";
			if (TextBoxBisKontakt.Text == "") TextBoxBisKontakt.Text = "99999999";
			lv_rr.AdresseVon = int.Parse(TextBoxVonKontakt.Text);
			lv_rr.AdresseBis = int.Parse(TextBoxBisKontakt.Text);
			// Both ends of the address-type range are fixed to "L"; the form has no control for
			// this value.
			lv_rr.AdressartVon = "L";
			lv_rr.AdressartBis = "L";

			// Text bounds are copied unchanged. Unlike the address pair, a cleared Bis box is
			// passed on as an empty string and is not refilled.
			lv_rr.AdressgruppeVon = TextBoxVonAdressgruppe.Text;
			lv_rr.AdressgruppeBis = TextBoxBisAdressgruppe.Text;
			lv_rr.MatchcodeVon = TextBoxVonMatchcode.Text;
			lv_rr.MatchcodeBis = TextBoxBisMatchcode.Text;
			lv_rr.ZunameVon = TextBoxVonZuname.Text;
			lv_rr.ZunameBis = TextBoxBisZuname.Text;
			lv_rr.VornameVon = TextBoxVonVorname.Text;
			lv_rr.VornameBis = TextBoxBisVorname.Text;
			lv_rr.StrasseVon = TextBoxVonStrasse.Text;
			lv_rr.StrasseBis = TextBoxBisStrasse.Text;
			lv_rr.LandVon = TextBoxVonLand.Text;
			lv_rr.LandBis = TextBoxBisLand.Text;
			lv_rr.PLZVon = TextBoxVonPLZ.Text;
			lv_rr.PLZBis = TextBoxBisPLZ.Text;
			lv_rr.OrtVon = TextBoxVonOrt.Text;
			lv_rr.OrtBis = TextBoxBisOrt.Text;
			lv_rr.TelefonVon = TextBoxVonTelefon.Text;
			lv_rr.TelefonBis = TextBoxBisTelefon.Text;
			lv_rr.MobiltelefonVon = TextBoxVonMobiltelefon.Text;
			lv_rr.MobiltelefonBis = TextBoxBisMobiltelefon.Text;
			lv_rr.eMailVon = TextBoxVonEmail.Text;
			lv_rr.eMailBis = TextBoxBisEmail.Text;
			// This relies on the selections made in InitViewLists. The DropDownList style keeps
			// free text out, so each combo box yields one of its constants and its Nummer.
			lv_rr.PreislisteVon = ComboBoxVonPreisliste.SelectedKonstante.Nummer;
			lv_rr.PreislisteBis = ComboBoxBisPreisliste.SelectedKonstante.Nummer;
			lv_rr.BrancheVon = ComboBoxVonBranche.SelectedKonstante.Nummer;
			lv_rr.BrancheBis = ComboBoxBisBranche.SelectedKonstante.Nummer;
			lv_rr.LieferantengruppeVon = ComboBoxVonLieferantengruppe.SelectedKonstante.Nummer;
			lv_rr.LieferantengruppeBis = ComboBoxBisLieferantengruppe.SelectedKonstante.Nummer;

			// None of the sort items is empty, so the "Lieferantennummer" fallback applies only if
			// an empty entry is ever added to the list.
			if (ComboBoxSortierung.SelectedItem.ToString() == "") lv_rr.Sortierkriterium = "Lieferantennummer";
			else lv_rr.Sortierkriterium = ComboBoxSortierung.SelectedItem.ToString();

			return lv_rr;
		}

	}
}
