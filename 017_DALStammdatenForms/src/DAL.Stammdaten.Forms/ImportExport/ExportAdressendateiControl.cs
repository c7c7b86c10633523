/*
 * Collects range filters for addresses and turns them into an address list that can be exported as
 * a semicolon-separated file. The filters cover number, type, group, matchcode, names, street,
 * country, postcode, place, price list, branch, customer group, sales area, representative and
 * optional advertising codes. InitViewLists must run before the menu commands are used, because it
 * binds the inputs to the company's view lists and constants and preselects full combo ranges. Add
 * turns the form into a selection, appends it to AdressArtSelektionen and rebuilds
 * AdressenExportList from all stored selections. Clear empties both, and Save writes the current
 * list to a file.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Kontakte.DBAL;
using DAL.Konstanten;
using DAL.Konstanten.Forms;
using DAL.Adressen.Reports;
using Teslab.YesNoControl;
using Teslab.BlinkLabel;
using Teslab.AutoScalePanel;

namespace DAL.ImportExport.Forms
{
	/// <summary>
	/// Export Adressendatei Panel.
	/// </summary>
	public class ExportAdressendateiControl : ControlBaseFirmenDaten
	{
		private Label LabelVonAdresse;
		private TextBoxKontakt TextBoxVonKontakt;
		private Label LabelBisAdresse;
		private TextBoxKontakt TextBoxBisKontakt;
		private Label LabelVonAdressart;
		private ComboBoxKonstante ComboBoxVonAdressart;
		private Label LabelBisAdressart;
		private ComboBoxKonstante ComboBoxBisAdressart;
		private Label LabelVonAdressgruppe;
		private TextBoxKontakt TextBoxVonAdressgruppe;
		private Label LabelBisAdressgruppe;
		private TextBoxKontakt TextBoxBisAdressgruppe;
		private Label LabelVonPLZ;
		private TextBoxKontakt TextBoxVonPLZ;
		private Label LabelBisPLZ;
		private TextBoxKontakt TextBoxBisPLZ;
		private Label LabelVonPreisliste;
		private ComboBoxKonstante ComboBoxVonPreisliste;
		private Label LabelBisPreisliste;
		private ComboBoxKonstante ComboBoxBisPreisliste;
		private Label LabelVonBranche;
		private ComboBoxKonstante ComboBoxVonBranche;
		private Label LabelBisBranche;
		private ComboBoxKonstante ComboBoxBisBranche;
		private Label LabelVonKundengruppe;
		private ComboBoxKonstante ComboBoxVonKundengruppe;
		private Label LabelBisKundengruppe;
		private ComboBoxKonstante ComboBoxBisKundengruppe;
		private Label LabelVonVerkaufsgebiet;
		private ComboBoxKonstante ComboBoxVonVerkaufsgebiet;
		private Label LabelBisVerkaufsgebiet;
		private ComboBoxKonstante ComboBoxBisVerkaufsgebiet;
		private Label LabelVonVertreter;
		private TextBoxKontakt TextBoxVonVertreter;
		private Label LabelBisVertreter;
		private TextBoxKontakt TextBoxBisVertreter;
		private Label LabelWerbecodeYesNo;
		private YesNoControl YesNoWerbecode;
		private KonstantenSelectControl WerbeCodes;
		private Label LabelAnzahlExportierendeAdressen;
		private Label LabelAdressenAnzahl;
		private KontaktListView ExportAdressen;
		private BlinkLabel LabelProgrammState;
		private Label LabelVorOrt;
		private TextBoxKontakt TextBoxVonOrt;
		private Label LabelBisOrt;
		private TextBoxKontakt TextBoxBisOrt;
		private Label LabelVonMatchcode;
		private TextBoxKontakt TextBoxVonMatchcode;
		private Label LabelBisMatchcode;
		private TextBoxKontakt TextBoxBisMatchcode;
		private Label LabelVonZuname;
		private TextBoxKontakt TextBoxVonZuname;
		private Label LabelBisZuname;
		private TextBoxKontakt TextBoxBisZuname;
		private Label LabelVonVorname;
		private TextBoxKontakt TextBoxVonVorname;
		private Label LabelBisVorname;
		private TextBoxKontakt TextBoxBisVorname;
		private Label LabelVonStrasse;
		private TextBoxKontakt TextBoxVonStrasse;
		private Label LabelBisStrasse;
		private TextBoxKontakt TextBoxBisStrasse;
		private Label LabelVonLand;
		private TextBoxKontakt TextBoxVonLand;
		private Label LabelBisLand;
		private TextBoxKontakt TextBoxBisLand;
		private AutoScalePanel Panel;
		/// <summary>
		/// Stays null until the first Add and is reset to null by Clear; Save does nothing while it
		/// is null.
		/// </summary>
		private AdressenViewList AdressenExportList=null;
		/// <summary>
		/// Holds one selection per Add call since the last Clear, and every stored selection is
		/// handed to the data adapter on each rebuild.
		/// </summary>
		private ArrayList AdressArtSelektionen = new ArrayList();

		/// <summary>
		/// Passes null company data and registers no menu commands, so this instance cannot run
		/// Add, Save or Print.
		/// </summary>
		public ExportAdressendateiControl() : base(null)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Wires the five menu commands with their function keys; each handler casts _FirmenDaten
		/// to FirmenStammdaten, so fd must be of that type for the commands to work.
		/// </summary>
		public ExportAdressendateiControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();

			AddMenuItem("Auswahl zur Liste hinzufügen",new EventHandler(Add),Shortcut.F2);
			AddMenuItem("Liste löschen",new EventHandler(Clear),Shortcut.F7);
			AddMenuItem("Liste exportieren",new EventHandler(Save),Shortcut.F6);
			AddMenuItem("Drucken",new EventHandler(Print),Shortcut.F8);
			AddMenuItem("Druckvorschau",new EventHandler(PrintPreview),Shortcut.F9);
		}

		public override void InitViewLists()
		{
			// Skipped in the designer, where no company data exists and the casts below would
			// fail.
			if(DesignMode) return;
			//------Adresse------
			TextBoxVonKontakt.AllowNewKontaktnummer = true;
			TextBoxBisKontakt.AllowNewKontaktnummer = true;
			// Every address-based text box gets the same AdressenViewList from the company data,
			// which serves as the lookup source for its search column.
			AdressenViewList AdressenViewList = ((FirmenStammdaten)_FirmenDaten).AdressenViewList;
			TextBoxVonKontakt.AdressenViewList = AdressenViewList;
			TextBoxBisKontakt.AdressenViewList = AdressenViewList;
			//------Adressgruppe------
			TextBoxVonAdressgruppe.AllowNewKontaktnummer = true;
			TextBoxBisAdressgruppe.AllowNewKontaktnummer = true;
			AdressenViewList= ((FirmenStammdaten)_FirmenDaten).AdressenViewList;
			TextBoxVonAdressgruppe.AdressenViewList = AdressenViewList;
			TextBoxBisAdressgruppe.AdressenViewList = AdressenViewList ;
			//------Matchcode------
			TextBoxVonMatchcode.AllowNewKontaktnummer = true;
			TextBoxBisMatchcode.AllowNewKontaktnummer = true;
			AdressenViewList = ((FirmenStammdaten)_FirmenDaten).AdressenViewList;
			TextBoxVonMatchcode.AdressenViewList = AdressenViewList;
			TextBoxBisMatchcode.AdressenViewList = AdressenViewList;
			//------Zuname------
			TextBoxVonZuname.AllowNewKontaktnummer = true;
			TextBoxBisZuname.AllowNewKontaktnummer = true;
			AdressenViewList = ((FirmenStammdaten)_FirmenDaten).AdressenViewList;
			TextBoxVonZuname.AdressenViewList = AdressenViewList;
			TextBoxBisZuname.AdressenViewList = AdressenViewList;
			//------Vorname------
			TextBoxVonVorname.AllowNewKontaktnummer = true;
			TextBoxBisVorname.AllowNewKontaktnummer = true;
			AdressenViewList = ((FirmenStammdaten)_FirmenDaten).AdressenViewList;
			TextBoxVonVorname.AdressenViewList = AdressenViewList;
			TextBoxBisVorname.AdressenViewList = AdressenViewList;
			//------Strasse------
			TextBoxVonStrasse.AllowNewKontaktnummer = true;
			TextBoxBisStrasse.AllowNewKontaktnummer = true;
			AdressenViewList = ((FirmenStammdaten)_FirmenDaten).AdressenViewList;
			TextBoxVonStrasse.AdressenViewList = AdressenViewList;
			TextBoxBisStrasse.AdressenViewList = AdressenViewList;
			//------Land-------
			TextBoxVonLand.AllowNewKontaktnummer = true;
			TextBoxBisLand.AllowNewKontaktnummer = true;
			AdressenViewList = ((FirmenStammdaten)_FirmenDaten).AdressenViewList;
			TextBoxVonLand.AdressenViewList = AdressenViewList;
			TextBoxBisLand.AdressenViewList = AdressenViewList;
			//------Ort------
			TextBoxVonOrt.AllowNewKontaktnummer = true;
			TextBoxBisOrt.AllowNewKontaktnummer = true;
			AdressenViewList = ((FirmenStammdaten)_FirmenDaten).AdressenViewList;
			TextBoxVonOrt.AdressenViewList = AdressenViewList;
			TextBoxBisOrt.AdressenViewList = AdressenViewList;
			//------Vertreter------
			TextBoxVonVertreter.AllowNewKontaktnummer = true;
			TextBoxBisVertreter.AllowNewKontaktnummer = true;
			// The representative boxes are the only pair bound to VertreterViewList instead of the
			// address list.
			AdressenViewList = ((FirmenStammdaten)_FirmenDaten).VertreterViewList;
			TextBoxVonVertreter.AdressenViewList = AdressenViewList;
			TextBoxBisVertreter.AdressenViewList = AdressenViewList;

			//------Konstanten------
			DAL.Stammdaten.Konstanten Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten;
			ComboBoxVonAdressart.Konstanten = Konstanten.Adressart;
			ComboBoxBisAdressart.Konstanten = Konstanten.Adressart;
			ComboBoxVonPreisliste.Konstanten = Konstanten.Preisliste;
			ComboBoxBisPreisliste.Konstanten = Konstanten.Preisliste;
			ComboBoxBisBranche.Konstanten = Konstanten.Branche;
			ComboBoxVonBranche.Konstanten = Konstanten.Branche;
			ComboBoxBisKundengruppe.Konstanten = Konstanten.Kundengruppe;
			ComboBoxVonKundengruppe.Konstanten = Konstanten.Kundengruppe;
			ComboBoxBisVerkaufsgebiet.Konstanten = Konstanten.Verkaufsgebiet;
			ComboBoxVonVerkaufsgebiet.Konstanten = Konstanten.Verkaufsgebiet;
			WerbeCodes.KonstantenViewList = Konstanten.Werbecode;
			//------Combo Boxes vorbelegen-------
			ComboBoxVonAdressart.SelectedIndex = 0;
			ComboBoxBisAdressart.SelectedIndex = ComboBoxBisAdressart.Items.Count-1;
			ComboBoxVonPreisliste.SelectedIndex = 0;
			ComboBoxBisPreisliste.SelectedIndex = ComboBoxBisPreisliste.Items.Count-1;
			ComboBoxVonBranche.SelectedIndex = 0;
			ComboBoxBisBranche.SelectedIndex = ComboBoxBisBranche.Items.Count-1;
			ComboBoxVonKundengruppe.SelectedIndex =0;
			ComboBoxBisKundengruppe.SelectedIndex = ComboBoxBisKundengruppe.Items.Count-1;
			ComboBoxVonVerkaufsgebiet.SelectedIndex = 0;
			ComboBoxBisVerkaufsgebiet.SelectedIndex = ComboBoxBisVerkaufsgebiet.Items.Count-1;
		}
		
		/// <summary>
		/// Builds the layout: a 530-pixel panel docked at the top holds the filter rows, and the
		/// KontaktListView fills the rest. The list is added to Controls before the panel so the
		/// panel docks first and the list takes the remaining space. Von boxes start empty or at 0.
		/// Bis boxes start with filler upper bounds of repeated z, Z (matchcode boxes force upper
		/// case) or 9. An untouched form therefore hands wide ranges to Add. YesNoWerbecode starts
		/// at true, so advertising codes are selected by default.
		/// </summary>
		private void InitializeComponent()
		{
			Panel = new AutoScalePanel();
			LabelVonAdresse = new Label();
			LabelBisAdresse = new Label();
			LabelVonAdressart = new Label();
			LabelBisAdressart = new Label();
			LabelVonAdressgruppe = new Label();
			LabelBisAdressgruppe = new Label();
			LabelVonPLZ = new Label();
			LabelBisPLZ = new Label();
			LabelVonPreisliste = new Label();
			LabelBisPreisliste = new Label();
			LabelVonBranche = new Label();
			LabelBisBranche = new Label();
			LabelVonKundengruppe = new Label();
			LabelBisKundengruppe = new Label();
			LabelVonVerkaufsgebiet = new Label();
			LabelBisVerkaufsgebiet = new Label();
			LabelVonVertreter = new Label();
			LabelBisVertreter = new Label();
			LabelWerbecodeYesNo = new Label();
			YesNoWerbecode = new YesNoControl();
			LabelAnzahlExportierendeAdressen = new Label();
			LabelAdressenAnzahl = new Label();
			LabelProgrammState = new BlinkLabel();
			ExportAdressen = new KontaktListView();
			TextBoxVonKontakt = new TextBoxKontakt();
			TextBoxBisKontakt = new TextBoxKontakt();
			ComboBoxVonAdressart = new ComboBoxKonstante();
			ComboBoxBisAdressart = new ComboBoxKonstante();
			TextBoxVonAdressgruppe = new TextBoxKontakt();
			TextBoxBisAdressgruppe = new TextBoxKontakt();
			TextBoxVonPLZ = new TextBoxKontakt();
			TextBoxBisPLZ = new TextBoxKontakt();
			ComboBoxVonPreisliste = new ComboBoxKonstante();
			ComboBoxBisPreisliste = new ComboBoxKonstante();
			ComboBoxVonBranche = new ComboBoxKonstante();
			ComboBoxBisBranche = new ComboBoxKonstante();
			ComboBoxVonKundengruppe = new ComboBoxKonstante();
			ComboBoxBisKundengruppe = new ComboBoxKonstante();
			ComboBoxVonVerkaufsgebiet = new ComboBoxKonstante();
			ComboBoxBisVerkaufsgebiet = new ComboBoxKonstante();
			TextBoxVonVertreter = new TextBoxKontakt();
			TextBoxBisVertreter = new TextBoxKontakt();
			WerbeCodes = new KonstantenSelectControl();
			LabelVorOrt = new Label();
			TextBoxVonOrt = new TextBoxKontakt();
			LabelBisOrt = new Label();
			TextBoxBisOrt = new TextBoxKontakt();
			LabelVonMatchcode = new Label();
			TextBoxVonMatchcode = new TextBoxKontakt();
			LabelBisMatchcode = new Label();
			TextBoxBisMatchcode = new TextBoxKontakt();
			LabelVonZuname = new Label();
			TextBoxVonZuname = new TextBoxKontakt();
			LabelBisZuname = new Label();
			TextBoxBisZuname = new TextBoxKontakt();
			LabelVonVorname = new Label();
			TextBoxVonVorname = new TextBoxKontakt();
			LabelBisVorname = new Label();
			TextBoxBisVorname = new TextBoxKontakt();
			LabelVonStrasse = new Label();
			TextBoxVonStrasse = new TextBoxKontakt();
			LabelBisStrasse = new Label();
			TextBoxBisStrasse = new TextBoxKontakt();
			LabelVonLand = new Label();
			TextBoxVonLand = new TextBoxKontakt();
			LabelBisLand = new Label();
			TextBoxBisLand = new TextBoxKontakt();
			Panel.SuspendLayout();
			SuspendLayout();
			// 
			// Panel
			// 
			Panel.Controls.Add(TextBoxBisLand);
			Panel.Controls.Add(LabelBisLand);
			Panel.Controls.Add(TextBoxVonLand);
			Panel.Controls.Add(LabelVonLand);
			Panel.Controls.Add(TextBoxBisStrasse);
			Panel.Controls.Add(LabelBisStrasse);
			Panel.Controls.Add(TextBoxVonStrasse);
			Panel.Controls.Add(LabelVonStrasse);
			Panel.Controls.Add(TextBoxBisVorname);
			Panel.Controls.Add(LabelBisVorname);
			Panel.Controls.Add(TextBoxVonVorname);
			Panel.Controls.Add(LabelVonVorname);
			Panel.Controls.Add(TextBoxBisZuname);
			Panel.Controls.Add(LabelBisZuname);
			Panel.Controls.Add(TextBoxVonZuname);
			Panel.Controls.Add(LabelVonZuname);
			Panel.Controls.Add(TextBoxBisMatchcode);
			Panel.Controls.Add(LabelBisMatchcode);
			Panel.Controls.Add(TextBoxVonMatchcode);
			Panel.Controls.Add(LabelVonMatchcode);
			Panel.Controls.Add(TextBoxBisOrt);
			Panel.Controls.Add(LabelBisOrt);
			Panel.Controls.Add(TextBoxVonOrt);
			Panel.Controls.Add(LabelVorOrt);
			Panel.Controls.Add(LabelProgrammState);
			Panel.Controls.Add(LabelVonAdresse);
			Panel.Controls.Add(TextBoxVonKontakt);
			Panel.Controls.Add(LabelBisAdresse);
			Panel.Controls.Add(TextBoxBisKontakt);
			Panel.Controls.Add(LabelVonAdressart);
			Panel.Controls.Add(ComboBoxVonAdressart);
			Panel.Controls.Add(LabelBisAdressart);
			Panel.Controls.Add(ComboBoxBisAdressart);
			Panel.Controls.Add(LabelVonAdressgruppe);
			Panel.Controls.Add(TextBoxVonAdressgruppe);
			Panel.Controls.Add(LabelBisAdressgruppe);
			Panel.Controls.Add(TextBoxBisAdressgruppe);
			Panel.Controls.Add(LabelVonPLZ);
			Panel.Controls.Add(TextBoxVonPLZ);
			Panel.Controls.Add(LabelBisPLZ);
			Panel.Controls.Add(TextBoxBisPLZ);
			Panel.Controls.Add(LabelVonPreisliste);
			Panel.Controls.Add(ComboBoxVonPreisliste);
			Panel.Controls.Add(LabelBisPreisliste);
			Panel.Controls.Add(ComboBoxBisPreisliste);
			Panel.Controls.Add(LabelVonBranche);
			Panel.Controls.Add(ComboBoxVonBranche);
			Panel.Controls.Add(LabelBisBranche);
			Panel.Controls.Add(ComboBoxBisBranche);
			Panel.Controls.Add(LabelVonKundengruppe);
			Panel.Controls.Add(ComboBoxVonKundengruppe);
			Panel.Controls.Add(LabelBisKundengruppe);
			Panel.Controls.Add(ComboBoxBisKundengruppe);
			Panel.Controls.Add(LabelVonVerkaufsgebiet);
			Panel.Controls.Add(ComboBoxVonVerkaufsgebiet);
			Panel.Controls.Add(LabelBisVerkaufsgebiet);
			Panel.Controls.Add(ComboBoxBisVerkaufsgebiet);
			Panel.Controls.Add(LabelVonVertreter);
			Panel.Controls.Add(TextBoxVonVertreter);
			Panel.Controls.Add(LabelBisVertreter);
			Panel.Controls.Add(TextBoxBisVertreter);
			Panel.Controls.Add(LabelWerbecodeYesNo);
			Panel.Controls.Add(YesNoWerbecode);
			Panel.Controls.Add(WerbeCodes);
			Panel.Controls.Add(LabelAnzahlExportierendeAdressen);
			Panel.Controls.Add(LabelAdressenAnzahl);
			Panel.Dock = DockStyle.Top;
			Panel.Location = new Point(0, 0);
			Panel.Name = "Panel";
			Panel.Size = new Size(624, 530);
			Panel.TabIndex = 0;
			// 
			// LabelVonAdresse
			// 
			LabelVonAdresse.Location = new Point(8, 8);
			LabelVonAdresse.Name = "LabelVonAdresse";
			LabelVonAdresse.Size = new Size(160, 23);
			LabelVonAdresse.TabIndex = 0;
			LabelVonAdresse.Text = "Von Adresse";
			// 
			// LabelBisAdresse
			// 
			LabelBisAdresse.Location = new Point(376, 8);
			LabelBisAdresse.Name = "LabelBisAdresse";
			LabelBisAdresse.Size = new Size(56, 20);
			LabelBisAdresse.TabIndex = 0;
			LabelBisAdresse.Text = "bis";
			// 
			// LabelVonAdressart
			// 
			LabelVonAdressart.Location = new Point(8, 32);
			LabelVonAdressart.Name = "LabelVonAdressart";
			LabelVonAdressart.Size = new Size(160, 21);
			LabelVonAdressart.TabIndex = 0;
			LabelVonAdressart.Text = "Von Adressart";
			// 
			// LabelBisAdressart
			// 
			LabelBisAdressart.Location = new Point(376, 32);
			LabelBisAdressart.Name = "LabelBisAdressart";
			LabelBisAdressart.Size = new Size(48, 23);
			LabelBisAdressart.TabIndex = 0;
			LabelBisAdressart.Text = "bis";
			// 
			// LabelVonAdressgruppe
			// 
			LabelVonAdressgruppe.Location = new Point(8, 56);
			LabelVonAdressgruppe.Name = "LabelVonAdressgruppe";
			LabelVonAdressgruppe.Size = new Size(160, 21);
			LabelVonAdressgruppe.TabIndex = 0;
			LabelVonAdressgruppe.Text = "Von Adressgruppe";
			// 
			// LabelBisAdressgruppe
			// 
			LabelBisAdressgruppe.Location = new Point(376, 56);
			LabelBisAdressgruppe.Name = "LabelBisAdressgruppe";
			LabelBisAdressgruppe.Size = new Size(56, 21);
			LabelBisAdressgruppe.TabIndex = 0;
			LabelBisAdressgruppe.Text = "bis";
			// 
			// LabelVonPLZ
			// 
			LabelVonPLZ.Location = new Point(8, 200);
			LabelVonPLZ.Name = "LabelVonPLZ";
			LabelVonPLZ.Size = new Size(160, 23);
			LabelVonPLZ.TabIndex = 0;
			LabelVonPLZ.Text = "Von PLZ";
			// 
			// LabelBisPLZ
			// 
			LabelBisPLZ.Location = new Point(376, 200);
			LabelBisPLZ.Name = "LabelBisPLZ";
			LabelBisPLZ.Size = new Size(48, 23);
			LabelBisPLZ.TabIndex = 0;
			LabelBisPLZ.Text = "bis";
			// 
			// LabelVonPreisliste
			// 
			LabelVonPreisliste.Location = new Point(8, 248);
			LabelVonPreisliste.Name = "LabelVonPreisliste";
			LabelVonPreisliste.Size = new Size(160, 21);
			LabelVonPreisliste.TabIndex = 0;
			LabelVonPreisliste.Text = "Von Preisliste";
			// 
			// LabelBisPreisliste
			// 
			LabelBisPreisliste.Location = new Point(376, 248);
			LabelBisPreisliste.Name = "LabelBisPreisliste";
			LabelBisPreisliste.Size = new Size(56, 21);
			LabelBisPreisliste.TabIndex = 0;
			LabelBisPreisliste.Text = "bis";
			// 
			// LabelVonBranche
			// 
			LabelVonBranche.Location = new Point(8, 272);
			LabelVonBranche.Name = "LabelVonBranche";
			LabelVonBranche.Size = new Size(160, 21);
			LabelVonBranche.TabIndex = 0;
			LabelVonBranche.Text = "Von Branche";
			// 
			// LabelBisBranche
			// 
			LabelBisBranche.Location = new Point(376, 272);
			LabelBisBranche.Name = "LabelBisBranche";
			LabelBisBranche.Size = new Size(56, 21);
			LabelBisBranche.TabIndex = 0;
			LabelBisBranche.Text = "bis";
			// 
			// LabelVonKundengruppe
			// 
			LabelVonKundengruppe.Location = new Point(8, 296);
			LabelVonKundengruppe.Name = "LabelVonKundengruppe";
			LabelVonKundengruppe.Size = new Size(160, 21);
			LabelVonKundengruppe.TabIndex = 0;
			LabelVonKundengruppe.Text = "Von Kundengruppe";
			// 
			// LabelBisKundengruppe
			// 
			LabelBisKundengruppe.Location = new Point(376, 296);
			LabelBisKundengruppe.Name = "LabelBisKundengruppe";
			LabelBisKundengruppe.Size = new Size(56, 21);
			LabelBisKundengruppe.TabIndex = 0;
			LabelBisKundengruppe.Text = "bis";
			// 
			// LabelVonVerkaufsgebiet
			// 
			LabelVonVerkaufsgebiet.Location = new Point(8, 320);
			LabelVonVerkaufsgebiet.Name = "LabelVonVerkaufsgebiet";
			LabelVonVerkaufsgebiet.Size = new Size(160, 21);
			LabelVonVerkaufsgebiet.TabIndex = 0;
			LabelVonVerkaufsgebiet.Text = "Von Verkaufsgebiet";
			// 
			// LabelBisVerkaufsgebiet
			// 
			LabelBisVerkaufsgebiet.Location = new Point(376, 320);
			LabelBisVerkaufsgebiet.Name = "LabelBisVerkaufsgebiet";
			LabelBisVerkaufsgebiet.Size = new Size(48, 21);
			LabelBisVerkaufsgebiet.TabIndex = 0;
			LabelBisVerkaufsgebiet.Text = "bis";
			// 
			// LabelVonVertreter
			// 
			LabelVonVertreter.Location = new Point(8, 344);
			LabelVonVertreter.Name = "LabelVonVertreter";
			LabelVonVertreter.Size = new Size(160, 23);
			LabelVonVertreter.TabIndex = 0;
			LabelVonVertreter.Text = "Von Verterter";
			// 
			// LabelBisVertreter
			// 
			LabelBisVertreter.Location = new Point(376, 344);
			LabelBisVertreter.Name = "LabelBisVertreter";
			LabelBisVertreter.Size = new Size(48, 23);
			LabelBisVertreter.TabIndex = 0;
			LabelBisVertreter.Text = "bis";
			// 
			// LabelWerbecodeYesNo
			// 
			LabelWerbecodeYesNo.Location = new Point(8, 392);
			LabelWerbecodeYesNo.Name = "LabelWerbecodeYesNo";
			LabelWerbecodeYesNo.Size = new Size(160, 23);
			LabelWerbecodeYesNo.TabIndex = 0;
			LabelWerbecodeYesNo.Text = "Werbecode selektieren";
			// 
			// YesNoWerbecode
			// 
			YesNoWerbecode.Auswahl1 = "Ja";
			YesNoWerbecode.Auswahl2 = "Nein";
			YesNoWerbecode.Location = new Point(168, 392);
			YesNoWerbecode.Name = "YesNoWerbecode";
			YesNoWerbecode.Size = new Size(120, 24);
			YesNoWerbecode.TabIndex = 19;
			YesNoWerbecode.Value = true;
			YesNoWerbecode.ValueChanged += new EventHandler(YesNoWerbecode_ValueChanged);
			// 
			// LabelAnzahlExportierendeAdressen
			// 
			LabelAnzahlExportierendeAdressen.Location = new Point(8, 500);
			LabelAnzahlExportierendeAdressen.Name = "LabelAnzahlExportierendeAdressen";
			LabelAnzahlExportierendeAdressen.Size = new Size(280, 23);
			LabelAnzahlExportierendeAdressen.TabIndex = 0;
			LabelAnzahlExportierendeAdressen.Text = "Anzahl der zu exportierenden Adressen:";
			// 
			// LabelAdressenAnzahl
			// 
			LabelAdressenAnzahl.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
			LabelAdressenAnzahl.Location = new Point(304, 500);
			LabelAdressenAnzahl.Name = "LabelAdressenAnzahl";
			LabelAdressenAnzahl.Size = new Size(100, 23);
			LabelAdressenAnzahl.TabIndex = 21;
			LabelAdressenAnzahl.Text = "0";
			// 
			// LabelProgrammState
			// 
			LabelProgrammState.AutoSize = true;
			LabelProgrammState.Blinken = false;
			LabelProgrammState.BlinkFarbe = Color.Red;
			LabelProgrammState.Font = new Font("Microsoft Sans Serif", 7.8f, FontStyle.Bold, GraphicsUnit.Point, ((byte) (0)));
			LabelProgrammState.ForeColor = SystemColors.ControlText;
			LabelProgrammState.Location = new Point(410, 500);
			LabelProgrammState.Name = "LabelProgrammState";
			LabelProgrammState.Size = new Size(133, 13);
			LabelProgrammState.TabIndex = 209;
			LabelProgrammState.Text = "Programm arbeitet .....";
			// 
			// ExportAdressen
			// 
			ExportAdressen.AdressenViewList = null;
			ExportAdressen.BkColor = Color.FromArgb(((byte) (0)), ((byte) (225)), ((byte) (255)), ((byte) (255)));
			ExportAdressen.Dock = DockStyle.Fill;
			ExportAdressen.ImageList = null;
			ExportAdressen.ItemCount = 0;
			ExportAdressen.Location = new Point(0, 530);
			ExportAdressen.Name = "ExportAdressen";
			ExportAdressen.SelectedItem = -1;
			ExportAdressen.Size = new Size(624, 150);
			ExportAdressen.SortColumn = null;
			ExportAdressen.TabIndex = 22;
			// 
			// TextBoxVonKontakt
			// 
			TextBoxVonKontakt.DefaultValue = null;
			TextBoxVonKontakt.KontaktView = null;
			TextBoxVonKontakt.Location = new Point(168, 8);
			TextBoxVonKontakt.MaxLength = 6;
			TextBoxVonKontakt.Name = "TextBoxVonKontakt";
			TextBoxVonKontakt.SearchColumn = AdressenViewListSortColumns.KD;
			TextBoxVonKontakt.Size = new Size(184, 20);
			TextBoxVonKontakt.TabIndex = 1;
			TextBoxVonKontakt.Text = "0";
			TextBoxVonKontakt.TextAlign = HorizontalAlignment.Right;
			// 
			// TextBoxBisKontakt
			// 
			TextBoxBisKontakt.DefaultValue = null;
			TextBoxBisKontakt.KontaktView = null;
			TextBoxBisKontakt.Location = new Point(440, 8);
			TextBoxBisKontakt.MaxLength = 6;
			TextBoxBisKontakt.Name = "TextBoxBisKontakt";
			TextBoxBisKontakt.SearchColumn = AdressenViewListSortColumns.KD;
			TextBoxBisKontakt.Size = new Size(184, 20);
			TextBoxBisKontakt.TabIndex = 2;
			TextBoxBisKontakt.Text = "999999";
			TextBoxBisKontakt.TextAlign = HorizontalAlignment.Right;
			// 
			// ComboBoxVonAdressart
			// 
			ComboBoxVonAdressart.DefaultValue = null;
			ComboBoxVonAdressart.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxVonAdressart.Konstanten = null;
			ComboBoxVonAdressart.Location = new Point(168, 32);
			ComboBoxVonAdressart.Name = "ComboBoxVonAdressart";
			ComboBoxVonAdressart.SelectedKonstante = null;
			ComboBoxVonAdressart.SelectedKonstanteNummer = -1;
			ComboBoxVonAdressart.SelectedKonstanteWert = "";
			ComboBoxVonAdressart.Size = new Size(184, 21);
			ComboBoxVonAdressart.TabIndex = 3;
			ComboBoxVonAdressart.SelectedIndexChanged += new EventHandler(ComboBoxAdressart_SelectedIndexChanged);
			// 
			// ComboBoxBisAdressart
			// 
			ComboBoxBisAdressart.DefaultValue = null;
			ComboBoxBisAdressart.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxBisAdressart.Konstanten = null;
			ComboBoxBisAdressart.Location = new Point(440, 32);
			ComboBoxBisAdressart.Name = "ComboBoxBisAdressart";
			ComboBoxBisAdressart.SelectedKonstante = null;
			ComboBoxBisAdressart.SelectedKonstanteNummer = -1;
			ComboBoxBisAdressart.SelectedKonstanteWert = "";
			ComboBoxBisAdressart.Size = new Size(184, 21);
			ComboBoxBisAdressart.TabIndex = 4;
			ComboBoxBisAdressart.SelectedIndexChanged += new EventHandler(ComboBoxAdressart_SelectedIndexChanged);
			// 
			// TextBoxVonAdressgruppe
			// 
			TextBoxVonAdressgruppe.DefaultValue = null;
			TextBoxVonAdressgruppe.KontaktView = null;
			TextBoxVonAdressgruppe.Location = new Point(168, 56);
			TextBoxVonAdressgruppe.MaxLength = 20;
			TextBoxVonAdressgruppe.Name = "TextBoxVonAdressgruppe";
			TextBoxVonAdressgruppe.SearchColumn = AdressenViewListSortColumns.Adressgruppe;
			TextBoxVonAdressgruppe.Size = new Size(184, 20);
			TextBoxVonAdressgruppe.TabIndex = 5;
			// 
			// TextBoxBisAdressgruppe
			// 
			TextBoxBisAdressgruppe.DefaultValue = null;
			TextBoxBisAdressgruppe.KontaktView = null;
			TextBoxBisAdressgruppe.Location = new Point(440, 56);
			TextBoxBisAdressgruppe.MaxLength = 20;
			TextBoxBisAdressgruppe.Name = "TextBoxBisAdressgruppe";
			TextBoxBisAdressgruppe.SearchColumn = AdressenViewListSortColumns.Adressgruppe;
			TextBoxBisAdressgruppe.Size = new Size(184, 20);
			TextBoxBisAdressgruppe.TabIndex = 6;
			TextBoxBisAdressgruppe.Text = "zzzzzzzzzzzzzzzzzzzz";
			// 
			// TextBoxVonPLZ
			// 
			TextBoxVonPLZ.DefaultValue = null;
			TextBoxVonPLZ.KontaktView = null;
			TextBoxVonPLZ.Location = new Point(168, 200);
			TextBoxVonPLZ.MaxLength = 20;
			TextBoxVonPLZ.Name = "TextBoxVonPLZ";
			TextBoxVonPLZ.SearchColumn = AdressenViewListSortColumns.Adressgruppe;
			TextBoxVonPLZ.Size = new Size(184, 20);
			TextBoxVonPLZ.TabIndex = 7;
			// 
			// TextBoxBisPLZ
			// 
			TextBoxBisPLZ.DefaultValue = null;
			TextBoxBisPLZ.KontaktView = null;
			TextBoxBisPLZ.Location = new Point(440, 200);
			TextBoxBisPLZ.MaxLength = 20;
			TextBoxBisPLZ.Name = "TextBoxBisPLZ";
			TextBoxBisPLZ.SearchColumn = AdressenViewListSortColumns.Adressgruppe;
			TextBoxBisPLZ.Size = new Size(184, 20);
			TextBoxBisPLZ.TabIndex = 8;
			TextBoxBisPLZ.Text = "zzzzzzzz";
			// 
			// ComboBoxVonPreisliste
			// 
			ComboBoxVonPreisliste.DefaultValue = null;
			ComboBoxVonPreisliste.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxVonPreisliste.Konstanten = null;
			ComboBoxVonPreisliste.Location = new Point(168, 248);
			ComboBoxVonPreisliste.Name = "ComboBoxVonPreisliste";
			ComboBoxVonPreisliste.SelectedKonstante = null;
			ComboBoxVonPreisliste.SelectedKonstanteNummer = -1;
			ComboBoxVonPreisliste.SelectedKonstanteWert = "";
			ComboBoxVonPreisliste.Size = new Size(184, 21);
			ComboBoxVonPreisliste.TabIndex = 9;
			// 
			// ComboBoxBisPreisliste
			// 
			ComboBoxBisPreisliste.DefaultValue = null;
			ComboBoxBisPreisliste.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxBisPreisliste.Konstanten = null;
			ComboBoxBisPreisliste.Location = new Point(440, 248);
			ComboBoxBisPreisliste.Name = "ComboBoxBisPreisliste";
			ComboBoxBisPreisliste.SelectedKonstante = null;
			ComboBoxBisPreisliste.SelectedKonstanteNummer = -1;
			ComboBoxBisPreisliste.SelectedKonstanteWert = "";
			ComboBoxBisPreisliste.Size = new Size(184, 21);
			ComboBoxBisPreisliste.TabIndex = 10;
			// 
			// ComboBoxVonBranche
			// 
			ComboBoxVonBranche.DefaultValue = null;
			ComboBoxVonBranche.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxVonBranche.Konstanten = null;
			ComboBoxVonBranche.Location = new Point(168, 272);
			ComboBoxVonBranche.Name = "ComboBoxVonBranche";
			ComboBoxVonBranche.SelectedKonstante = null;
			ComboBoxVonBranche.SelectedKonstanteNummer = -1;
			ComboBoxVonBranche.SelectedKonstanteWert = "";
			ComboBoxVonBranche.Size = new Size(184, 21);
			ComboBoxVonBranche.TabIndex = 11;
			// 
			// ComboBoxBisBranche
			// 
			ComboBoxBisBranche.DefaultValue = null;
			ComboBoxBisBranche.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxBisBranche.Konstanten = null;
			ComboBoxBisBranche.Location = new Point(440, 272);
			ComboBoxBisBranche.Name = "ComboBoxBisBranche";
			ComboBoxBisBranche.SelectedKonstante = null;
			ComboBoxBisBranche.SelectedKonstanteNummer = -1;
			ComboBoxBisBranche.SelectedKonstanteWert = "";
			ComboBoxBisBranche.Size = new Size(184, 21);
			ComboBoxBisBranche.TabIndex = 12;
			// 
			// ComboBoxVonKundengruppe
			// 
			ComboBoxVonKundengruppe.DefaultValue = null;
			ComboBoxVonKundengruppe.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxVonKundengruppe.Konstanten = null;
			ComboBoxVonKundengruppe.Location = new Point(168, 296);
			ComboBoxVonKundengruppe.Name = "ComboBoxVonKundengruppe";
			ComboBoxVonKundengruppe.SelectedKonstante = null;
			ComboBoxVonKundengruppe.SelectedKonstanteNummer = -1;
			ComboBoxVonKundengruppe.SelectedKonstanteWert = "";
			ComboBoxVonKundengruppe.Size = new Size(184, 21);
			ComboBoxVonKundengruppe.TabIndex = 13;
			// 
			// ComboBoxBisKundengruppe
			// 
			ComboBoxBisKundengruppe.DefaultValue = null;
			ComboBoxBisKundengruppe.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxBisKundengruppe.Konstanten = null;
			ComboBoxBisKundengruppe.Location = new Point(440, 296);
			ComboBoxBisKundengruppe.Name = "ComboBoxBisKundengruppe";
			ComboBoxBisKundengruppe.SelectedKonstante = null;
			ComboBoxBisKundengruppe.SelectedKonstanteNummer = -1;
			ComboBoxBisKundengruppe.SelectedKonstanteWert = "";
			ComboBoxBisKundengruppe.Size = new Size(184, 21);
			ComboBoxBisKundengruppe.TabIndex = 14;
			// 
			// ComboBoxVonVerkaufsgebiet
			// 
			ComboBoxVonVerkaufsgebiet.DefaultValue = null;
			ComboBoxVonVerkaufsgebiet.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxVonVerkaufsgebiet.Konstanten = null;
			ComboBoxVonVerkaufsgebiet.Location = new Point(168, 320);
			ComboBoxVonVerkaufsgebiet.Name = "ComboBoxVonVerkaufsgebiet";
			ComboBoxVonVerkaufsgebiet.SelectedKonstante = null;
			ComboBoxVonVerkaufsgebiet.SelectedKonstanteNummer = -1;
			ComboBoxVonVerkaufsgebiet.SelectedKonstanteWert = "";
			ComboBoxVonVerkaufsgebiet.Size = new Size(184, 21);
			ComboBoxVonVerkaufsgebiet.TabIndex = 15;
			// 
			// ComboBoxBisVerkaufsgebiet
			// 
			ComboBoxBisVerkaufsgebiet.DefaultValue = null;
			ComboBoxBisVerkaufsgebiet.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxBisVerkaufsgebiet.Konstanten = null;
			ComboBoxBisVerkaufsgebiet.Location = new Point(440, 320);
			ComboBoxBisVerkaufsgebiet.Name = "ComboBoxBisVerkaufsgebiet";
			ComboBoxBisVerkaufsgebiet.SelectedKonstante = null;
			ComboBoxBisVerkaufsgebiet.SelectedKonstanteNummer = -1;
			ComboBoxBisVerkaufsgebiet.SelectedKonstanteWert = "";
			ComboBoxBisVerkaufsgebiet.Size = new Size(184, 21);
			ComboBoxBisVerkaufsgebiet.TabIndex = 16;
			// 
			// TextBoxVonVertreter
			// 
			TextBoxVonVertreter.DefaultValue = null;
			TextBoxVonVertreter.KontaktView = null;
			TextBoxVonVertreter.Location = new Point(168, 344);
			TextBoxVonVertreter.MaxLength = 6;
			TextBoxVonVertreter.Name = "TextBoxVonVertreter";
			TextBoxVonVertreter.SearchColumn = AdressenViewListSortColumns.KD;
			TextBoxVonVertreter.Size = new Size(184, 20);
			TextBoxVonVertreter.TabIndex = 17;
			TextBoxVonVertreter.Text = "0";
			TextBoxVonVertreter.TextAlign = HorizontalAlignment.Right;
			// 
			// TextBoxBisVertreter
			// 
			TextBoxBisVertreter.DefaultValue = null;
			TextBoxBisVertreter.KontaktView = null;
			TextBoxBisVertreter.Location = new Point(440, 344);
			TextBoxBisVertreter.MaxLength = 6;
			TextBoxBisVertreter.Name = "TextBoxBisVertreter";
			TextBoxBisVertreter.SearchColumn = AdressenViewListSortColumns.KD;
			TextBoxBisVertreter.Size = new Size(184, 20);
			TextBoxBisVertreter.TabIndex = 18;
			TextBoxBisVertreter.Text = "999999";
			TextBoxBisVertreter.TextAlign = HorizontalAlignment.Right;
			// 
			// WerbeCodes
			// 
			WerbeCodes.BackColor = SystemColors.Info;
			WerbeCodes.CheckBoxes = true;
			WerbeCodes.CheckedItemsText = "";
			WerbeCodes.HideSelection = false;
			WerbeCodes.Location = new Point(8, 416);
			WerbeCodes.Name = "WerbeCodes";
			WerbeCodes.SelectedKonstante = null;
			WerbeCodes.Size = new Size(616, 72);
			WerbeCodes.TabIndex = 20;
			WerbeCodes.UseCompatibleStateImageBehavior = false;
			WerbeCodes.View = View.List;
			// 
			// LabelVorOrt
			// 
			LabelVorOrt.Location = new Point(8, 224);
			LabelVorOrt.Name = "LabelVorOrt";
			LabelVorOrt.Size = new Size(160, 21);
			LabelVorOrt.TabIndex = 230;
			LabelVorOrt.Text = "Von Ort";
			// 
			// TextBoxVonOrt
			// 
			TextBoxVonOrt.DefaultValue = null;
			TextBoxVonOrt.KontaktView = null;
			TextBoxVonOrt.Location = new Point(168, 224);
			TextBoxVonOrt.MaxLength = 30;
			TextBoxVonOrt.Name = "TextBoxVonOrt";
			TextBoxVonOrt.SearchColumn = AdressenViewListSortColumns.Ort;
			TextBoxVonOrt.Size = new Size(184, 20);
			TextBoxVonOrt.TabIndex = 231;
			// 
			// LabelBisOrt
			// 
			LabelBisOrt.Location = new Point(376, 224);
			LabelBisOrt.Name = "LabelBisOrt";
			LabelBisOrt.Size = new Size(48, 23);
			LabelBisOrt.TabIndex = 232;
			LabelBisOrt.Text = "bis";
			// 
			// TextBoxBisOrt
			// 
			TextBoxBisOrt.DefaultValue = null;
			TextBoxBisOrt.KontaktView = null;
			TextBoxBisOrt.Location = new Point(440, 224);
			TextBoxBisOrt.MaxLength = 30;
			TextBoxBisOrt.Name = "TextBoxBisOrt";
			TextBoxBisOrt.SearchColumn = AdressenViewListSortColumns.Ort;
			TextBoxBisOrt.Size = new Size(184, 20);
			TextBoxBisOrt.TabIndex = 233;
			TextBoxBisOrt.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonMatchcode
			// 
			LabelVonMatchcode.Location = new Point(8, 80);
			LabelVonMatchcode.Name = "LabelVonMatchcode";
			LabelVonMatchcode.Size = new Size(160, 21);
			LabelVonMatchcode.TabIndex = 234;
			LabelVonMatchcode.Text = "Von Matchcode";
			// 
			// TextBoxVonMatchcode
			// 
			TextBoxVonMatchcode.CharacterCasing = CharacterCasing.Upper;
			TextBoxVonMatchcode.DefaultValue = null;
			TextBoxVonMatchcode.KontaktView = null;
			TextBoxVonMatchcode.Location = new Point(168, 80);
			TextBoxVonMatchcode.MaxLength = 45;
			TextBoxVonMatchcode.Name = "TextBoxVonMatchcode";
			TextBoxVonMatchcode.SearchColumn = AdressenViewListSortColumns.Matchcode;
			TextBoxVonMatchcode.Size = new Size(184, 20);
			TextBoxVonMatchcode.TabIndex = 235;
			// 
			// LabelBisMatchcode
			// 
			LabelBisMatchcode.Location = new Point(376, 80);
			LabelBisMatchcode.Name = "LabelBisMatchcode";
			LabelBisMatchcode.Size = new Size(56, 21);
			LabelBisMatchcode.TabIndex = 236;
			LabelBisMatchcode.Text = "bis";
			// 
			// TextBoxBisMatchcode
			// 
			TextBoxBisMatchcode.CharacterCasing = CharacterCasing.Upper;
			TextBoxBisMatchcode.DefaultValue = null;
			TextBoxBisMatchcode.KontaktView = null;
			TextBoxBisMatchcode.Location = new Point(440, 84);
			TextBoxBisMatchcode.MaxLength = 45;
			TextBoxBisMatchcode.Name = "TextBoxBisMatchcode";
			TextBoxBisMatchcode.SearchColumn = AdressenViewListSortColumns.Matchcode;
			TextBoxBisMatchcode.Size = new Size(184, 20);
			TextBoxBisMatchcode.TabIndex = 237;
			TextBoxBisMatchcode.Text = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
			// 
			// LabelVonZuname
			// 
			LabelVonZuname.Location = new Point(8, 104);
			LabelVonZuname.Name = "LabelVonZuname";
			LabelVonZuname.Size = new Size(160, 21);
			LabelVonZuname.TabIndex = 238;
			LabelVonZuname.Text = "Von Zuname";
			// 
			// TextBoxVonZuname
			// 
			TextBoxVonZuname.DefaultValue = null;
			TextBoxVonZuname.KontaktView = null;
			TextBoxVonZuname.Location = new Point(168, 104);
			TextBoxVonZuname.MaxLength = 35;
			TextBoxVonZuname.Name = "TextBoxVonZuname";
			TextBoxVonZuname.SearchColumn = AdressenViewListSortColumns.ZUN;
			TextBoxVonZuname.Size = new Size(184, 20);
			TextBoxVonZuname.TabIndex = 239;
			// 
			// LabelBisZuname
			// 
			LabelBisZuname.Location = new Point(376, 104);
			LabelBisZuname.Name = "LabelBisZuname";
			LabelBisZuname.Size = new Size(56, 21);
			LabelBisZuname.TabIndex = 240;
			LabelBisZuname.Text = "bis";
			// 
			// TextBoxBisZuname
			// 
			TextBoxBisZuname.DefaultValue = null;
			TextBoxBisZuname.KontaktView = null;
			TextBoxBisZuname.Location = new Point(440, 104);
			TextBoxBisZuname.MaxLength = 35;
			TextBoxBisZuname.Name = "TextBoxBisZuname";
			TextBoxBisZuname.SearchColumn = AdressenViewListSortColumns.ZUN;
			TextBoxBisZuname.Size = new Size(184, 20);
			TextBoxBisZuname.TabIndex = 241;
			TextBoxBisZuname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonVorname
			// 
			LabelVonVorname.Location = new Point(8, 128);
			LabelVonVorname.Name = "LabelVonVorname";
			LabelVonVorname.Size = new Size(160, 21);
			LabelVonVorname.TabIndex = 242;
			LabelVonVorname.Text = "Von Vorname";
			// 
			// TextBoxVonVorname
			// 
			TextBoxVonVorname.DefaultValue = null;
			TextBoxVonVorname.KontaktView = null;
			TextBoxVonVorname.Location = new Point(168, 128);
			TextBoxVonVorname.MaxLength = 35;
			TextBoxVonVorname.Name = "TextBoxVonVorname";
			TextBoxVonVorname.SearchColumn = AdressenViewListSortColumns.VOR;
			TextBoxVonVorname.Size = new Size(184, 20);
			TextBoxVonVorname.TabIndex = 243;
			// 
			// LabelBisVorname
			// 
			LabelBisVorname.Location = new Point(376, 128);
			LabelBisVorname.Name = "LabelBisVorname";
			LabelBisVorname.Size = new Size(56, 21);
			LabelBisVorname.TabIndex = 244;
			LabelBisVorname.Text = "bis";
			// 
			// TextBoxBisVorname
			// 
			TextBoxBisVorname.DefaultValue = null;
			TextBoxBisVorname.KontaktView = null;
			TextBoxBisVorname.Location = new Point(440, 128);
			TextBoxBisVorname.MaxLength = 35;
			TextBoxBisVorname.Name = "TextBoxBisVorname";
			TextBoxBisVorname.SearchColumn = AdressenViewListSortColumns.VOR;
			TextBoxBisVorname.Size = new Size(184, 20);
			TextBoxBisVorname.TabIndex = 245;
			TextBoxBisVorname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonStrasse
			// 
			LabelVonStrasse.Location = new Point(8, 152);
			LabelVonStrasse.Name = "LabelVonStrasse";
			LabelVonStrasse.Size = new Size(160, 21);
			LabelVonStrasse.TabIndex = 246;
			LabelVonStrasse.Text = "Von Strasse";
			// 
			// TextBoxVonStrasse
			// 
			TextBoxVonStrasse.DefaultValue = null;
			TextBoxVonStrasse.KontaktView = null;
			TextBoxVonStrasse.Location = new Point(168, 152);
			TextBoxVonStrasse.MaxLength = 35;
			TextBoxVonStrasse.Name = "TextBoxVonStrasse";
			TextBoxVonStrasse.SearchColumn = AdressenViewListSortColumns.Strasse;
			TextBoxVonStrasse.Size = new Size(184, 20);
			TextBoxVonStrasse.TabIndex = 247;
			// 
			// LabelBisStrasse
			// 
			LabelBisStrasse.Location = new Point(376, 152);
			LabelBisStrasse.Name = "LabelBisStrasse";
			LabelBisStrasse.Size = new Size(56, 21);
			LabelBisStrasse.TabIndex = 248;
			LabelBisStrasse.Text = "bis";
			// 
			// TextBoxBisStrasse
			// 
			TextBoxBisStrasse.DefaultValue = null;
			TextBoxBisStrasse.KontaktView = null;
			TextBoxBisStrasse.Location = new Point(440, 152);
			TextBoxBisStrasse.MaxLength = 35;
			TextBoxBisStrasse.Name = "TextBoxBisStrasse";
			TextBoxBisStrasse.SearchColumn = AdressenViewListSortColumns.Strasse;
			TextBoxBisStrasse.Size = new Size(184, 20);
			TextBoxBisStrasse.TabIndex = 249;
			TextBoxBisStrasse.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelVonLand
			// 
			LabelVonLand.Location = new Point(8, 176);
			LabelVonLand.Name = "LabelVonLand";
			LabelVonLand.Size = new Size(160, 23);
			LabelVonLand.TabIndex = 250;
			LabelVonLand.Text = "Von Land/Nation";
			// 
			// TextBoxVonLand
			// 
			TextBoxVonLand.DefaultValue = null;
			TextBoxVonLand.KontaktView = null;
			TextBoxVonLand.Location = new Point(168, 176);
			TextBoxVonLand.MaxLength = 3;
			TextBoxVonLand.Name = "TextBoxVonLand";
			TextBoxVonLand.SearchColumn = AdressenViewListSortColumns.Landnation;
			TextBoxVonLand.Size = new Size(184, 20);
			TextBoxVonLand.TabIndex = 251;
			// 
			// LabelBisLand
			// 
			LabelBisLand.Location = new Point(376, 176);
			LabelBisLand.Name = "LabelBisLand";
			LabelBisLand.Size = new Size(56, 21);
			LabelBisLand.TabIndex = 252;
			LabelBisLand.Text = "bis";
			// 
			// TextBoxBisLand
			// 
			TextBoxBisLand.DefaultValue = null;
			TextBoxBisLand.KontaktView = null;
			TextBoxBisLand.Location = new Point(440, 176);
			TextBoxBisLand.MaxLength = 3;
			TextBoxBisLand.Name = "TextBoxBisLand";
			TextBoxBisLand.SearchColumn = AdressenViewListSortColumns.Landnation;
			TextBoxBisLand.Size = new Size(184, 20);
			TextBoxBisLand.TabIndex = 253;
			TextBoxBisLand.Text = "zzzzzzzz";
			// 
			// ExportAdressendateiControl
			// 
			Controls.Add(ExportAdressen);
			Controls.Add(Panel);
			HeaderText = "Export Adressendatei";
			Name = "ExportAdressendateiControl";
			ProgID = "P853:";
			Size = new Size(624, 680);
			Panel.ResumeLayout(false);
			Panel.PerformLayout();
			ResumeLayout(false);
		}

		//------Eventhandler------

		private void Add(object sender,EventArgs e)
		{
			// The blinking label stays visible while the selection is built and the list is
			// reloaded, and it is hidden again before the message box.
			LabelProgrammState.Visible=true;
			LabelProgrammState.Blinken=true;
			AdressenSelektion AdressSelektion = new AdressenSelektion();
			// Empty number fields are replaced with open bounds before parsing; any other
			// non-numeric text makes int.Parse throw before the selection is stored.
			if(TextBoxVonKontakt.Text=="") TextBoxVonKontakt.Text		="0";
			if(TextBoxBisKontakt.Text=="") TextBoxBisKontakt.Text		="99999999";
			if(TextBoxVonVertreter.Text=="") TextBoxVonVertreter.Text	="0";
			if(TextBoxBisVertreter.Text=="") TextBoxBisVertreter.Text	="999999";
			AdressSelektion.AdresseVon		=int.Parse(TextBoxVonKontakt.Text);
			AdressSelektion.AdresseBis		=int.Parse(TextBoxBisKontakt.Text);
			// Adressart is left null; the type range comes from the Von/Bis combos instead.
			AdressSelektion.Adressart		=null;
			AdressSelektion.AdressartVon		=ComboBoxVonAdressart.SelectedKonstante;
			AdressSelektion.AdressartBis		=ComboBoxBisAdressart.SelectedKonstante;
			AdressSelektion.AdressgruppeVon	=TextBoxVonAdressgruppe.Text;
			AdressSelektion.AdressgruppeBis	=TextBoxBisAdressgruppe.Text;
			AdressSelektion.MatchcodeVon		=TextBoxVonMatchcode.Text;
			AdressSelektion.MatchcodeBis		=TextBoxBisMatchcode.Text;
			AdressSelektion.ZunameVon			=TextBoxVonZuname.Text;
			AdressSelektion.ZunameBis			=TextBoxBisZuname.Text;
			AdressSelektion.VornameVon 		=TextBoxVonVorname.Text;
			AdressSelektion.VornameBis 		=TextBoxBisVorname.Text;
			AdressSelektion.StrasseVon 		=TextBoxVonStrasse.Text;
			AdressSelektion.StrasseBis 		=TextBoxBisStrasse.Text;
			AdressSelektion.LandVon 			=TextBoxVonLand.Text;
			AdressSelektion.LandBis 			=TextBoxBisLand.Text;
			AdressSelektion.PLZVon			=TextBoxVonPLZ.Text;
			AdressSelektion.PLZBis				=TextBoxBisPLZ.Text;
			AdressSelektion.OrtVon				=TextBoxVonOrt.Text;
			AdressSelektion.OrtBis				=TextBoxBisOrt.Text;
			AdressSelektion.PreislisteVon		=ComboBoxVonPreisliste.SelectedKonstante;
			AdressSelektion.PreislisteBis		=ComboBoxBisPreisliste.SelectedKonstante;
			AdressSelektion.BrancheVon		=ComboBoxVonBranche.SelectedKonstante;
			AdressSelektion.BrancheBis		=ComboBoxBisBranche.SelectedKonstante;
			AdressSelektion.KundengruppeBis	=ComboBoxBisKundengruppe.SelectedKonstante;
			AdressSelektion.KundengruppeVon	=ComboBoxVonKundengruppe.SelectedKonstante;
			AdressSelektion.VerkaufsgebietVon	=ComboBoxVonVerkaufsgebiet.SelectedKonstante;
			AdressSelektion.VerkaufsgebietBis	=ComboBoxBisVerkaufsgebiet.SelectedKonstante;
			AdressSelektion.VertreterVon		=int.Parse(TextBoxVonVertreter.Text);
			AdressSelektion.VertreterBis		=int.Parse(TextBoxBisVertreter.Text);
			// With "Nein" chosen, WerbeCodes is not assigned and keeps whatever default
			// AdressenSelektion gives it.
			if(YesNoWerbecode.Value) AdressSelektion.WerbeCodes=WerbeCodes.CheckedItems;
			// The selection is stored before the adapter is built, so the new list reflects this
			// press together with all earlier ones. For example, three Add presses give the
			// adapter three selections.
			AdressArtSelektionen.Add(AdressSelektion);
			AdressenViewDataAdapter Adressen = new AdressenViewDataAdapter(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection,((FirmenStammdaten)_FirmenDaten).Tabellennamen,AdressArtSelektionen,((FirmenStammdaten)_FirmenDaten).Konstanten.Adressart);
			AdressenExportList = new AdressenViewList(Adressen,DAL.Kontakte.Adressart.AlleAdressen);
			ExportAdressen.AdressenViewList=AdressenExportList;
			// This label text is the count that Save later shows in its success message.
			LabelAdressenAnzahl.Text= AdressenExportList.Count.ToString();
			//---stop icon---
			LabelProgrammState.Blinken=false;
			LabelProgrammState.Visible=false;
			string AnzahlDatensaetzeCaption = LabelAdressenAnzahl.Text;
			MessageBox.Show("Adressen erfolgreich zur Liste hinzugefügt!\nAnzahl Sätze: "+AnzahlDatensaetzeCaption,"ExportAdressen",System.Windows.Forms.MessageBoxButtons.OK ,System.Windows.Forms.MessageBoxIcon.Exclamation);
		}
		
		private void Clear(object sender,EventArgs e)
		{
			// Resets all state that Add builds, so the next Add starts from a single selection and
			// Save returns early until then.
			AdressArtSelektionen.Clear();
			AdressenExportList=null;
			ExportAdressen.AdressenViewList=null;
			LabelAdressenAnzahl.Text="0";
		}
		
		//Save CSV
		private void Save(object sender,EventArgs e)
		{
			// Requires at least one Add since the last Clear.
			if(AdressenExportList==null) return;
			SaveFileDialog SaveDialog = new SaveFileDialog();
			// Prefills the dialog file name from the export-type constants: the entry with Nummer
			// 3 supplies it. If several match, the last one wins, and if none matches the name
			// stays empty.
			KonstantenViewList Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten[KonstantenKennung.Exporttype];
			string FileName="";
			foreach(KonstantenItemView KonstantenItem in Konstanten)
				if (KonstantenItem.Nummer == 3) FileName = KonstantenItem.wert;
			SaveDialog.Filter ="CSV (Trennzeichen-getrennt) (*.csv)|*.csv";
			SaveDialog.FilterIndex = 1;
			SaveDialog.RestoreDirectory = true;
			SaveDialog.FileName = FileName;
			if(SaveDialog.ShowDialog() == DialogResult.OK)
			{
				Stream myStream;
				if((myStream = SaveDialog.OpenFile())!= null)
				{
					// Encoding.Default writes with the system's default code page, so umlauts in
					// the header and data follow that code page rather than UTF-8.
					StreamWriter Sw = new StreamWriter(myStream,System.Text.Encoding.Default);
					// The column order here must match the order of the Write calls below; adding
					// or moving a field means changing both.
					Sw.WriteLine("Nummer;Anrede;PersönlicheAnrede;Titel;Zuname;Vorname;Name2;Name3;Land;PLZ;Ort;Strasse;Telefon;Telefon2;Mobiltelefon;Fax;EMail;Homepage");
					for(int i=0;i<AdressenExportList.Count;i++)
					{
						KontakteItemView Kontakt=AdressenExportList[i] as KontakteItemView;
						// Each text field has semicolons and double quotes removed instead of
						// being quoted, so a value can never split a row or open a quoted field.
						// For example, "Meier; GmbH" is written as Meier GmbH. The number is
						// written unchanged.
						Sw.Write(Kontakt.Nummer.ToString());													Sw.Write(";");
						Sw.Write(Kontakt.Anrede.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.PersönlicheAnrede.Replace(";","").Replace("\"",""));					Sw.Write(";");
						Sw.Write(Kontakt.Titel.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.Zuname.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.Vorname.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.Name2.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.Name3.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.Land.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.PLZ.Replace(";","").Replace("\"",""));									Sw.Write(";");
						Sw.Write(Kontakt.Ort.Replace(";","").Replace("\"",""));									Sw.Write(";");						
						Sw.Write(Kontakt.Strasse.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.Telefon.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.Telefon2.Replace(";","").Replace("\"",""));							Sw.Write(";");
						Sw.Write(Kontakt.Mobiltelefon.Replace(";","").Replace("\"",""));							Sw.Write(";");
						Sw.Write(Kontakt.Fax.Replace(";","").Replace("\"",""));									Sw.Write(";");						
						Sw.Write(Kontakt.eMail.Replace(";","").Replace("\"",""));								Sw.Write(";");
						Sw.Write(Kontakt.Homepage.Replace(";","").Replace("\"",""));							Sw.WriteLine("");
					}
					// Flushing and closing the writer also closes the stream returned by OpenFile.
					Sw.Flush();
					Sw.Close();
					//---stop icon---
					LabelProgrammState.Blinken=false;
					LabelProgrammState.Visible=false;
					// The count shown is the label text set by the last Add, not a count of the
					// rows written here.
					string AnzahlDatensaetzeCaption = LabelAdressenAnzahl.Text;
					MessageBox.Show("Adressen.csv erfolgreich erstellt!\nAnzahl Sätze: "+AnzahlDatensaetzeCaption,"ExportAdressenDatei",System.Windows.Forms.MessageBoxButtons.OK ,System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
		}

		private void YesNoWerbecode_ValueChanged(object sender, EventArgs e)
		{
			// Only enables or disables the code list; Add reads the YesNo value itself to decide
			// whether the checked codes are used.
			WerbeCodes.Enabled=YesNoWerbecode.Value;
		}

		/// <summary>
		/// Handles both Adressart combos and switches the price list, branch, customer group, sales
		/// area and representative inputs on or off together.
		/// </summary>
		private void ComboBoxAdressart_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool BoolKunden=false;
			try
			{
				BoolKunden=(ComboBoxVonAdressart.SelectedKonstante.Nummer<=((FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Adresse_Kunde.Nummer & ComboBoxBisAdressart.SelectedKonstante.Nummer<=((FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Adresse_Kunde.Nummer);
			}
			catch{}
			BoolKunden=true;
			ComboBoxBisPreisliste.Enabled=BoolKunden;
			ComboBoxVonPreisliste.Enabled=BoolKunden;
			ComboBoxBisBranche.Enabled=BoolKunden;
			ComboBoxVonBranche.Enabled=BoolKunden;
			ComboBoxBisKundengruppe.Enabled=BoolKunden;
			ComboBoxVonKundengruppe.Enabled=BoolKunden;
			ComboBoxBisVerkaufsgebiet.Enabled=BoolKunden;
			ComboBoxVonVerkaufsgebiet.Enabled=BoolKunden;
			TextBoxVonVertreter.Enabled=BoolKunden;
			TextBoxBisVertreter.Enabled=BoolKunden;

		}

		public void Print(object sender, EventArgs e)
		{
			// Both print commands build the report from the company data and PrepareRestrictions
			// alone; the selections and list built by Add are not passed to the report.
			AdressenCSVlisteReportRestrictions ReportRestrictions = PrepareRestrictions();
			AdressenCSVliste Report = new AdressenCSVliste(_FirmenDaten,ReportRestrictions);
			Report.Print();
		}

		public void PrintPreview(object sender, EventArgs e)
		{
			AdressenCSVlisteReportRestrictions ReportRestrictions = PrepareRestrictions();
			AdressenCSVliste Report = new AdressenCSVliste(_FirmenDaten,ReportRestrictions);
			MLReportPreview.Show(Report);
		}

		public AdressenCSVlisteReportRestrictions PrepareRestrictions()
		{
			// Sets only the sort criterion; every other restriction keeps the default of a new
			// AdressenCSVlisteReportRestrictions.
			AdressenCSVlisteReportRestrictions ReportRestrictions = new AdressenCSVlisteReportRestrictions();
			ReportRestrictions.Sortierkriterium="Kontonummer";
			return ReportRestrictions;
		}
	}
}
