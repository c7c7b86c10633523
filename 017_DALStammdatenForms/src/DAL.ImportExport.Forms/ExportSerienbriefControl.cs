/*
 * Builds a filter screen for a company's address data, gathers the matching addresses into a list
 * and writes them to a semicolon-separated file for form letters. The filter fields come in
 * from/to pairs, and InitViewLists must run before use because it binds the lookup boxes to the
 * company's address and constant lists and preselects the widest ranges. Each Add turns the
 * current field values into one selection object, appends it to a shared list and rebuilds the
 * shown address view from every selection gathered so far. Save writes that view to a CSV file,
 * Clear drops the selections, and Print and PrintPreview run a separate report sorted by account
 * number.
 */
namespace DAL.ImportExport.Forms
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	using System.IO;
	using System.Text;

	using DAL.Common.Forms;
	using DAL.Common;
	using DAL.Firmendaten;
	using DAL.Stammdaten;
	using DAL.Konstanten;
	using DAL.Konstanten.Forms;
	using DAL.Kontakte;
	using DAL.Kontakte.Forms;
	using DAL.Kontakte.DBAL;

	using Teslab.AutoScalePanel;

	public class ExportSerienbriefControl : ControlBaseFirmenDaten
	{
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.Label LabelVonKontakt;
		private TextBoxKontakt TextBoxVonKontakt;
		private System.Windows.Forms.Label LabelVonAdressart;
		private System.Windows.Forms.Label LabelVonAdressgruppe;
		private System.Windows.Forms.Label LabelBisAdressgruppe;
		private System.Windows.Forms.Label LabelVonPreisliste;
		private System.Windows.Forms.Label LabelBisPreisliste;
		private ComboBoxKonstante ComboBoxVonPreisliste;
		private ComboBoxKonstante ComboBoxBisPreisliste;
		private ComboBoxKonstante ComboBoxVonBranche;
		private ComboBoxKonstante ComboBoxBisBranche;
		private System.Windows.Forms.Label LabelVonBranche;
		private System.Windows.Forms.Label LabelBisBranche;
		private ComboBoxKonstante ComboBoxBisKundengruppe;
		private ComboBoxKonstante ComboBoxVonKundengruppe;
		private System.Windows.Forms.Label LabelVonKundengruppe;
		private System.Windows.Forms.Label LabelBisKundengruppe;
		private System.Windows.Forms.Label LabelBisVerkaufsgebiet;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonVerkaufsgebiet;
		private System.Windows.Forms.Label LabelVonVerkaufsgebiet;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisVerkaufsgebiet;
		private System.Windows.Forms.Label LabelVonVertreternummer;
		private System.Windows.Forms.Label LabelBisVertreternummer;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonVertreternummer;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisVertreternummer;
		private System.Windows.Forms.Label LabelVonPLZ;
		private System.Windows.Forms.Label LabelBisPLZ;
		/// <summary>
		/// Yes/No switch that decides whether Add passes the checked advertising codes on to the
		/// selection; it starts at Yes.
		/// </summary>
		private Teslab.YesNoControl.YesNoControl YesNoWerbecode;
		private System.Windows.Forms.Label LabelWerbecode;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonAdressgruppe;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisAdressgruppe;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisKontakt;
		/// <summary>
		/// Grid docked below the filter panel that shows the address view built by the latest Add.
		/// </summary>
		private DAL.Kontakte.Forms.KontaktListView ExportAdressen;
		private System.Windows.Forms.Label LabelExportierendeAdressen;
		/// <summary>
		/// Shows the number of addresses in the current export view; Add and Save both reuse its
		/// text in their message boxes.
		/// </summary>
		private System.Windows.Forms.Label LabelKontaktanzahl;
		/// <summary>
		/// Checkbox list of advertising codes; its checked items become part of a selection only
		/// while YesNoWerbecode is Yes.
		/// </summary>
		private DAL.Konstanten.Forms.KonstantenSelectControl WerbeCodes;
		private ComboBoxKonstante ComboBoxVonAdressart;
		private ComboBoxKonstante ComboBoxBisAdressart;
		private System.Windows.Forms.Label LabelBisAdressart;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonPLZ;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisPLZ;
		/// <summary>
		/// Blinking status label that Add and Save show while they work and hide again when they
		/// finish.
		/// </summary>
		private Teslab.BlinkLabel.BlinkLabel LabelProgrammState;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonMatchcode;
		private System.Windows.Forms.Label LabelVonMatchcode;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisMatchcode;
		private System.Windows.Forms.Label LabelBisMatchcode;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonZuname;
		private System.Windows.Forms.Label LabelVonZuname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisZuname;
		private System.Windows.Forms.Label LabelBisZuname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonVorname;
		private System.Windows.Forms.Label LabelVonVorname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisVorname;
		private System.Windows.Forms.Label LabelBisVorname;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisStrasse;
		private System.Windows.Forms.Label LabelBisStrasse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonStrasse;
		private System.Windows.Forms.Label LabelVonStrasse;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisLand;
		private System.Windows.Forms.Label LabelBisLand;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonLand;
		private System.Windows.Forms.Label LabelVonLand;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxVonOrt;
		private System.Windows.Forms.Label LabelVorOrt;
		private DAL.Kontakte.Forms.TextBoxKontakt TextBoxBisOrt;
		private System.Windows.Forms.Label LabelBisOrt;
		private System.Windows.Forms.Label LabelBisKontakt;
		/// <summary>
		/// Address view built from all selections so far; it stays null until the first Add and
		/// after Clear, and Save does nothing while it is null.
		/// </summary>
		private AdressenViewList AdressenExportList = null;
		/// <summary>
		/// Every selection added since the last Clear, in order; the data adapter receives the
		/// whole list, so the export grows with each Add instead of replacing the previous result.
		/// </summary>
		private ArrayList AdressartSelektion = new ArrayList();

		/// <summary>
		/// Builds the control with a null company and without the menu commands, so it has no data
		/// to bind and no shortcuts.
		/// </summary>
		public ExportSerienbriefControl() : base ((FirmenDaten)null)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Registers the five menu commands with their function keys: F2 adds the current filter,
		/// F7 clears the list, F6 exports, F8 prints and F9 opens the preview.
		/// </summary>
		public ExportSerienbriefControl(FirmenDaten fd) : base (fd)
		{
			InitializeComponent();

			this.AddMenuItem("Auswahl zur Liste hinzufügen", new EventHandler(this.Add), Shortcut.F2);
			this.AddMenuItem("Liste löschen", new EventHandler(this.Clear), Shortcut.F7);
			this.AddMenuItem("Liste exportieren", new EventHandler(this.Save), Shortcut.F6);
			this.AddMenuItem("Drucken", new EventHandler(this.Print), Shortcut.F8);
			this.AddMenuItem("Druckvorschau", new EventHandler(this.PrintPreview), Shortcut.F9);
		}

		/// <summary>
		/// Binds the filter controls to the company's data; it casts the company object to
		/// FirmenStammdaten, so it needs the constructor that takes one.
		/// </summary>
		public override void InitViewLists()
		{
			// In design mode there is no company data to read, so binding is skipped.
			if(DesignMode) return;

			// Every address-type text box is allowed to take numbers not yet in the list, so a
			// range bound need not be an existing entry.
			this.TextBoxVonKontakt.AllowNewKontaktnummer = true;
			this.TextBoxBisKontakt.AllowNewKontaktnummer = true;
			// All lookup boxes except the representative pair use this same address view list,
			// each searching its own SearchColumn.
			Kontakte.AdressenViewList adrViewList = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).AdressenViewList;
			this.TextBoxVonKontakt.AdressenViewList = adrViewList;
			this.TextBoxBisKontakt.AdressenViewList = adrViewList;
			this.TextBoxVonAdressgruppe.AllowNewKontaktnummer = true;
			this.TextBoxBisAdressgruppe.AllowNewKontaktnummer = true;
			Kontakte.AdressenViewList adressgruppeAdrViewList = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).AdressenViewList;
			this.TextBoxVonAdressgruppe.AdressenViewList = adrViewList;
			this.TextBoxBisAdressgruppe.AdressenViewList = adrViewList;
			this.TextBoxVonMatchcode.AllowNewKontaktnummer = true;
			this.TextBoxBisMatchcode.AllowNewKontaktnummer = true;
			Kontakte.AdressenViewList matchcodeAdrViewList = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).AdressenViewList;
			this.TextBoxVonMatchcode.AdressenViewList = adrViewList;
			this.TextBoxBisMatchcode.AdressenViewList = adrViewList;
			this.TextBoxVonZuname.AllowNewKontaktnummer = true;
			this.TextBoxBisZuname.AllowNewKontaktnummer = true;
			Kontakte.AdressenViewList znAdrViewList = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).AdressenViewList;
			this.TextBoxVonZuname.AdressenViewList = adrViewList;
			this.TextBoxBisZuname.AdressenViewList = adrViewList;
			this.TextBoxVonVorname.AllowNewKontaktnummer = true;
			this.TextBoxBisVorname.AllowNewKontaktnummer = true;
			Kontakte.AdressenViewList vnAdrViewList = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).AdressenViewList;
			this.TextBoxVonVorname.AdressenViewList = adrViewList;
			this.TextBoxBisVorname.AdressenViewList = adrViewList;
			this.TextBoxVonStrasse.AllowNewKontaktnummer = true;
			this.TextBoxBisStrasse.AllowNewKontaktnummer = true;
			Kontakte.AdressenViewList strAdrViewList = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).AdressenViewList;
			this.TextBoxVonStrasse.AdressenViewList = adrViewList;
			this.TextBoxBisStrasse.AdressenViewList = adrViewList;
			this.TextBoxVonLand.AllowNewKontaktnummer = true;
			this.TextBoxBisLand.AllowNewKontaktnummer = true;
			Kontakte.AdressenViewList lndAdrViewList = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).AdressenViewList;
			this.TextBoxVonLand.AdressenViewList = adrViewList;
			this.TextBoxBisLand.AdressenViewList = adrViewList;
			this.TextBoxVonOrt.AllowNewKontaktnummer = true;
			this.TextBoxBisOrt.AllowNewKontaktnummer = true;
			Kontakte.AdressenViewList ortAdrViewList = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).AdressenViewList;
			this.TextBoxVonOrt.AdressenViewList = adrViewList;
			this.TextBoxBisOrt.AdressenViewList = adrViewList;
			this.TextBoxVonVertreternummer.AllowNewKontaktnummer = true;
			this.TextBoxBisVertreternummer.AllowNewKontaktnummer = true;
			// The representative range looks up entries in the separate representative list
			// instead of the general address list.
			Kontakte.AdressenViewList vertrViewList = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).VertreterViewList;
			this.TextBoxVonVertreternummer.AdressenViewList = vertrViewList;
			this.TextBoxBisVertreternummer.AdressenViewList = vertrViewList;

			// Each combo box pair shares one constant list, so both ends of a range pick from the
			// same values.
			DAL.Stammdaten.Konstanten konstanten = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).Konstanten;
			this.ComboBoxVonAdressart.Konstanten = konstanten.Adressart;
			this.ComboBoxBisAdressart.Konstanten = konstanten.Adressart;
			this.ComboBoxVonPreisliste.Konstanten = konstanten.Preisliste;
			this.ComboBoxBisPreisliste.Konstanten = konstanten.Preisliste;
			this.ComboBoxBisBranche.Konstanten = konstanten.Branche;
			this.ComboBoxVonBranche.Konstanten = konstanten.Branche;
			this.ComboBoxBisKundengruppe.Konstanten = konstanten.Kundengruppe;
			this.ComboBoxVonKundengruppe.Konstanten = konstanten.Kundengruppe;
			this.ComboBoxBisVerkaufsgebiet.Konstanten = konstanten.Verkaufsgebiet;
			this.ComboBoxVonVerkaufsgebiet.Konstanten = konstanten.Verkaufsgebiet;
			this.WerbeCodes.KonstantenViewList = konstanten.Werbecode;

			// Each from box starts on the first entry and each to box on the last, so the default
			// range covers every constant; setting the address-type indexes also raises
			// ComboBoxAdressart_SelectedIndexChanged.
			this.ComboBoxVonAdressart.SelectedIndex = 0;
			this.ComboBoxBisAdressart.SelectedIndex = this.ComboBoxBisAdressart.Items.Count - 1;
			this.ComboBoxVonPreisliste.SelectedIndex = 0;
			this.ComboBoxBisPreisliste.SelectedIndex = ComboBoxBisPreisliste.Items.Count - 1;
			this.ComboBoxVonBranche.SelectedIndex = 0;
			this.ComboBoxBisBranche.SelectedIndex = ComboBoxBisBranche.Items.Count - 1;
			this.ComboBoxVonKundengruppe.SelectedIndex = 0;
			this.ComboBoxBisKundengruppe.SelectedIndex = ComboBoxBisKundengruppe.Items.Count - 1;
			this.ComboBoxVonVerkaufsgebiet.SelectedIndex = 0;
			this.ComboBoxBisVerkaufsgebiet.SelectedIndex = ComboBoxBisVerkaufsgebiet.Items.Count - 1;
		}

		#region Vom Windows Form angelegt
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.TextBoxBisOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisOrt = new System.Windows.Forms.Label();
			this.TextBoxVonOrt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVorOrt = new System.Windows.Forms.Label();
			this.TextBoxBisLand = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisLand = new System.Windows.Forms.Label();
			this.TextBoxVonLand = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonLand = new System.Windows.Forms.Label();
			this.TextBoxBisStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisStrasse = new System.Windows.Forms.Label();
			this.TextBoxVonStrasse = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonStrasse = new System.Windows.Forms.Label();
			this.TextBoxBisVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisVorname = new System.Windows.Forms.Label();
			this.TextBoxVonVorname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonVorname = new System.Windows.Forms.Label();
			this.TextBoxBisZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisZuname = new System.Windows.Forms.Label();
			this.TextBoxVonZuname = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonZuname = new System.Windows.Forms.Label();
			this.TextBoxBisMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelBisMatchcode = new System.Windows.Forms.Label();
			this.TextBoxVonMatchcode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonMatchcode = new System.Windows.Forms.Label();
			this.LabelProgrammState = new Teslab.BlinkLabel.BlinkLabel();
			this.TextBoxBisPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxVonPLZ = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.ComboBoxBisAdressart = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.WerbeCodes = new DAL.Konstanten.Forms.KonstantenSelectControl();
			this.LabelKontaktanzahl = new System.Windows.Forms.Label();
			this.LabelExportierendeAdressen = new System.Windows.Forms.Label();
			this.TextBoxBisAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxVonAdressgruppe = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelWerbecode = new System.Windows.Forms.Label();
			this.YesNoWerbecode = new Teslab.YesNoControl.YesNoControl();
			this.LabelVonPLZ = new System.Windows.Forms.Label();
			this.LabelBisPLZ = new System.Windows.Forms.Label();
			this.LabelVonVertreternummer = new System.Windows.Forms.Label();
			this.LabelBisVertreternummer = new System.Windows.Forms.Label();
			this.TextBoxVonVertreternummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxBisVertreternummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.ComboBoxVonAdressart = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelVonAdressart = new System.Windows.Forms.Label();
			this.LabelVonKontakt = new System.Windows.Forms.Label();
			this.LabelBisKontakt = new System.Windows.Forms.Label();
			this.TextBoxVonKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.TextBoxBisKontakt = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelVonAdressgruppe = new System.Windows.Forms.Label();
			this.LabelBisAdressgruppe = new System.Windows.Forms.Label();
			this.LabelVonPreisliste = new System.Windows.Forms.Label();
			this.LabelBisPreisliste = new System.Windows.Forms.Label();
			this.ComboBoxVonPreisliste = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.ComboBoxBisPreisliste = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.ComboBoxVonBranche = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.ComboBoxBisBranche = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelVonBranche = new System.Windows.Forms.Label();
			this.LabelBisBranche = new System.Windows.Forms.Label();
			this.ComboBoxBisKundengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.ComboBoxVonKundengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelVonKundengruppe = new System.Windows.Forms.Label();
			this.LabelBisKundengruppe = new System.Windows.Forms.Label();
			this.LabelBisVerkaufsgebiet = new System.Windows.Forms.Label();
			this.ComboBoxVonVerkaufsgebiet = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelVonVerkaufsgebiet = new System.Windows.Forms.Label();
			this.ComboBoxBisVerkaufsgebiet = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelBisAdressart = new System.Windows.Forms.Label();
			this.ExportAdressen = new DAL.Kontakte.Forms.KontaktListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.TextBoxBisOrt);
			this.Panel.Controls.Add(this.LabelBisOrt);
			this.Panel.Controls.Add(this.TextBoxVonOrt);
			this.Panel.Controls.Add(this.LabelVorOrt);
			this.Panel.Controls.Add(this.TextBoxBisLand);
			this.Panel.Controls.Add(this.LabelBisLand);
			this.Panel.Controls.Add(this.TextBoxVonLand);
			this.Panel.Controls.Add(this.LabelVonLand);
			this.Panel.Controls.Add(this.TextBoxBisStrasse);
			this.Panel.Controls.Add(this.LabelBisStrasse);
			this.Panel.Controls.Add(this.TextBoxVonStrasse);
			this.Panel.Controls.Add(this.LabelVonStrasse);
			this.Panel.Controls.Add(this.TextBoxBisVorname);
			this.Panel.Controls.Add(this.LabelBisVorname);
			this.Panel.Controls.Add(this.TextBoxVonVorname);
			this.Panel.Controls.Add(this.LabelVonVorname);
			this.Panel.Controls.Add(this.TextBoxBisZuname);
			this.Panel.Controls.Add(this.LabelBisZuname);
			this.Panel.Controls.Add(this.TextBoxVonZuname);
			this.Panel.Controls.Add(this.LabelVonZuname);
			this.Panel.Controls.Add(this.TextBoxBisMatchcode);
			this.Panel.Controls.Add(this.LabelBisMatchcode);
			this.Panel.Controls.Add(this.TextBoxVonMatchcode);
			this.Panel.Controls.Add(this.LabelVonMatchcode);
			this.Panel.Controls.Add(this.LabelProgrammState);
			this.Panel.Controls.Add(this.TextBoxBisPLZ);
			this.Panel.Controls.Add(this.TextBoxVonPLZ);
			this.Panel.Controls.Add(this.ComboBoxBisAdressart);
			this.Panel.Controls.Add(this.WerbeCodes);
			this.Panel.Controls.Add(this.LabelKontaktanzahl);
			this.Panel.Controls.Add(this.LabelExportierendeAdressen);
			this.Panel.Controls.Add(this.TextBoxBisAdressgruppe);
			this.Panel.Controls.Add(this.TextBoxVonAdressgruppe);
			this.Panel.Controls.Add(this.LabelWerbecode);
			this.Panel.Controls.Add(this.YesNoWerbecode);
			this.Panel.Controls.Add(this.LabelVonPLZ);
			this.Panel.Controls.Add(this.LabelBisPLZ);
			this.Panel.Controls.Add(this.LabelVonVertreternummer);
			this.Panel.Controls.Add(this.LabelBisVertreternummer);
			this.Panel.Controls.Add(this.TextBoxVonVertreternummer);
			this.Panel.Controls.Add(this.TextBoxBisVertreternummer);
			this.Panel.Controls.Add(this.ComboBoxVonAdressart);
			this.Panel.Controls.Add(this.LabelVonAdressart);
			this.Panel.Controls.Add(this.LabelVonKontakt);
			this.Panel.Controls.Add(this.LabelBisKontakt);
			this.Panel.Controls.Add(this.TextBoxVonKontakt);
			this.Panel.Controls.Add(this.TextBoxBisKontakt);
			this.Panel.Controls.Add(this.LabelVonAdressgruppe);
			this.Panel.Controls.Add(this.LabelBisAdressgruppe);
			this.Panel.Controls.Add(this.LabelVonPreisliste);
			this.Panel.Controls.Add(this.LabelBisPreisliste);
			this.Panel.Controls.Add(this.ComboBoxVonPreisliste);
			this.Panel.Controls.Add(this.ComboBoxBisPreisliste);
			this.Panel.Controls.Add(this.ComboBoxVonBranche);
			this.Panel.Controls.Add(this.ComboBoxBisBranche);
			this.Panel.Controls.Add(this.LabelVonBranche);
			this.Panel.Controls.Add(this.LabelBisBranche);
			this.Panel.Controls.Add(this.ComboBoxBisKundengruppe);
			this.Panel.Controls.Add(this.ComboBoxVonKundengruppe);
			this.Panel.Controls.Add(this.LabelVonKundengruppe);
			this.Panel.Controls.Add(this.LabelBisKundengruppe);
			this.Panel.Controls.Add(this.LabelBisVerkaufsgebiet);
			this.Panel.Controls.Add(this.ComboBoxVonVerkaufsgebiet);
			this.Panel.Controls.Add(this.LabelVonVerkaufsgebiet);
			this.Panel.Controls.Add(this.ComboBoxBisVerkaufsgebiet);
			this.Panel.Controls.Add(this.LabelBisAdressart);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(624, 530);
			this.Panel.TabIndex = 0;
			// 
			// TextBoxBisOrt
			// 
			this.TextBoxBisOrt.DefaultValue = null;
			this.TextBoxBisOrt.KontaktView = null;
			this.TextBoxBisOrt.Location = new System.Drawing.Point(440, 224);
			this.TextBoxBisOrt.MaxLength = 30;
			this.TextBoxBisOrt.Name = "TextBoxBisOrt";
			this.TextBoxBisOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Ort;
			this.TextBoxBisOrt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisOrt.TabIndex = 20;
			this.TextBoxBisOrt.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelBisOrt
			// 
			this.LabelBisOrt.Location = new System.Drawing.Point(376, 224);
			this.LabelBisOrt.Name = "LabelBisOrt";
			this.LabelBisOrt.Size = new System.Drawing.Size(48, 23);
			this.LabelBisOrt.TabIndex = 231;
			this.LabelBisOrt.Text = "bis";
			// 
			// TextBoxVonOrt
			// 
			this.TextBoxVonOrt.DefaultValue = null;
			this.TextBoxVonOrt.KontaktView = null;
			this.TextBoxVonOrt.Location = new System.Drawing.Point(168, 224);
			this.TextBoxVonOrt.MaxLength = 30;
			this.TextBoxVonOrt.Name = "TextBoxVonOrt";
			this.TextBoxVonOrt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Ort;
			this.TextBoxVonOrt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonOrt.TabIndex = 19;
			// 
			// LabelVorOrt
			// 
			this.LabelVorOrt.Location = new System.Drawing.Point(8, 224);
			this.LabelVorOrt.Name = "LabelVorOrt";
			this.LabelVorOrt.Size = new System.Drawing.Size(160, 21);
			this.LabelVorOrt.TabIndex = 229;
			this.LabelVorOrt.Text = "Von Ort";
			// 
			// TextBoxBisLand
			// 
			this.TextBoxBisLand.DefaultValue = null;
			this.TextBoxBisLand.KontaktView = null;
			this.TextBoxBisLand.Location = new System.Drawing.Point(440, 176);
			this.TextBoxBisLand.MaxLength = 3;
			this.TextBoxBisLand.Name = "TextBoxBisLand";
			this.TextBoxBisLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Land;
			this.TextBoxBisLand.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisLand.TabIndex = 16;
			this.TextBoxBisLand.Text = "zzzzzzzz";
			// 
			// LabelBisLand
			// 
			this.LabelBisLand.Location = new System.Drawing.Point(376, 176);
			this.LabelBisLand.Name = "LabelBisLand";
			this.LabelBisLand.Size = new System.Drawing.Size(56, 21);
			this.LabelBisLand.TabIndex = 227;
			this.LabelBisLand.Text = "bis";
			// 
			// TextBoxVonLand
			// 
			this.TextBoxVonLand.DefaultValue = null;
			this.TextBoxVonLand.KontaktView = null;
			this.TextBoxVonLand.Location = new System.Drawing.Point(168, 176);
			this.TextBoxVonLand.MaxLength = 3;
			this.TextBoxVonLand.Name = "TextBoxVonLand";
			this.TextBoxVonLand.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Land;
			this.TextBoxVonLand.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonLand.TabIndex = 15;
			// 
			// LabelVonLand
			// 
			this.LabelVonLand.Location = new System.Drawing.Point(8, 176);
			this.LabelVonLand.Name = "LabelVonLand";
			this.LabelVonLand.Size = new System.Drawing.Size(160, 23);
			this.LabelVonLand.TabIndex = 225;
			this.LabelVonLand.Text = "Von Land/Nation";
			// 
			// TextBoxBisStrasse
			// 
			this.TextBoxBisStrasse.DefaultValue = null;
			this.TextBoxBisStrasse.KontaktView = null;
			this.TextBoxBisStrasse.Location = new System.Drawing.Point(440, 152);
			this.TextBoxBisStrasse.MaxLength = 35;
			this.TextBoxBisStrasse.Name = "TextBoxBisStrasse";
			this.TextBoxBisStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Strasse;
			this.TextBoxBisStrasse.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisStrasse.TabIndex = 14;
			this.TextBoxBisStrasse.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelBisStrasse
			// 
			this.LabelBisStrasse.Location = new System.Drawing.Point(376, 152);
			this.LabelBisStrasse.Name = "LabelBisStrasse";
			this.LabelBisStrasse.Size = new System.Drawing.Size(56, 21);
			this.LabelBisStrasse.TabIndex = 223;
			this.LabelBisStrasse.Text = "bis";
			// 
			// TextBoxVonStrasse
			// 
			this.TextBoxVonStrasse.DefaultValue = null;
			this.TextBoxVonStrasse.KontaktView = null;
			this.TextBoxVonStrasse.Location = new System.Drawing.Point(168, 152);
			this.TextBoxVonStrasse.MaxLength = 35;
			this.TextBoxVonStrasse.Name = "TextBoxVonStrasse";
			this.TextBoxVonStrasse.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Strasse;
			this.TextBoxVonStrasse.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonStrasse.TabIndex = 13;
			// 
			// LabelVonStrasse
			// 
			this.LabelVonStrasse.Location = new System.Drawing.Point(8, 152);
			this.LabelVonStrasse.Name = "LabelVonStrasse";
			this.LabelVonStrasse.Size = new System.Drawing.Size(160, 21);
			this.LabelVonStrasse.TabIndex = 221;
			this.LabelVonStrasse.Text = "Von Strasse";
			// 
			// TextBoxBisVorname
			// 
			this.TextBoxBisVorname.DefaultValue = null;
			this.TextBoxBisVorname.KontaktView = null;
			this.TextBoxBisVorname.Location = new System.Drawing.Point(440, 128);
			this.TextBoxBisVorname.MaxLength = 35;
			this.TextBoxBisVorname.Name = "TextBoxBisVorname";
			this.TextBoxBisVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Vorname;
			this.TextBoxBisVorname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisVorname.TabIndex = 12;
			this.TextBoxBisVorname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelBisVorname
			// 
			this.LabelBisVorname.Location = new System.Drawing.Point(376, 128);
			this.LabelBisVorname.Name = "LabelBisVorname";
			this.LabelBisVorname.Size = new System.Drawing.Size(56, 21);
			this.LabelBisVorname.TabIndex = 219;
			this.LabelBisVorname.Text = "bis";
			// 
			// TextBoxVonVorname
			// 
			this.TextBoxVonVorname.DefaultValue = null;
			this.TextBoxVonVorname.KontaktView = null;
			this.TextBoxVonVorname.Location = new System.Drawing.Point(168, 128);
			this.TextBoxVonVorname.MaxLength = 35;
			this.TextBoxVonVorname.Name = "TextBoxVonVorname";
			this.TextBoxVonVorname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Vorname;
			this.TextBoxVonVorname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonVorname.TabIndex = 11;
			// 
			// LabelVonVorname
			// 
			this.LabelVonVorname.Location = new System.Drawing.Point(8, 128);
			this.LabelVonVorname.Name = "LabelVonVorname";
			this.LabelVonVorname.Size = new System.Drawing.Size(160, 21);
			this.LabelVonVorname.TabIndex = 217;
			this.LabelVonVorname.Text = "Von Vorname";
			// 
			// TextBoxBisZuname
			// 
			this.TextBoxBisZuname.DefaultValue = null;
			this.TextBoxBisZuname.KontaktView = null;
			this.TextBoxBisZuname.Location = new System.Drawing.Point(440, 104);
			this.TextBoxBisZuname.MaxLength = 35;
			this.TextBoxBisZuname.Name = "TextBoxBisZuname";
			this.TextBoxBisZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
			this.TextBoxBisZuname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisZuname.TabIndex = 10;
			this.TextBoxBisZuname.Text = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
			// 
			// LabelBisZuname
			// 
			this.LabelBisZuname.Location = new System.Drawing.Point(376, 104);
			this.LabelBisZuname.Name = "LabelBisZuname";
			this.LabelBisZuname.Size = new System.Drawing.Size(56, 21);
			this.LabelBisZuname.TabIndex = 215;
			this.LabelBisZuname.Text = "bis";
			// 
			// TextBoxVonZuname
			// 
			this.TextBoxVonZuname.DefaultValue = null;
			this.TextBoxVonZuname.KontaktView = null;
			this.TextBoxVonZuname.Location = new System.Drawing.Point(168, 104);
			this.TextBoxVonZuname.MaxLength = 35;
			this.TextBoxVonZuname.Name = "TextBoxVonZuname";
			this.TextBoxVonZuname.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
			this.TextBoxVonZuname.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonZuname.TabIndex = 9;
			// 
			// LabelVonZuname
			// 
			this.LabelVonZuname.Location = new System.Drawing.Point(8, 104);
			this.LabelVonZuname.Name = "LabelVonZuname";
			this.LabelVonZuname.Size = new System.Drawing.Size(160, 21);
			this.LabelVonZuname.TabIndex = 213;
			this.LabelVonZuname.Text = "Von Zuname";
			// 
			// TextBoxBisMatchcode
			// 
			this.TextBoxBisMatchcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxBisMatchcode.DefaultValue = null;
			this.TextBoxBisMatchcode.KontaktView = null;
			this.TextBoxBisMatchcode.Location = new System.Drawing.Point(440, 84);
			this.TextBoxBisMatchcode.MaxLength = 45;
			this.TextBoxBisMatchcode.Name = "TextBoxBisMatchcode";
			this.TextBoxBisMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Matchcode;
			this.TextBoxBisMatchcode.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisMatchcode.TabIndex = 8;
			this.TextBoxBisMatchcode.Text = "ZZZZZZZZZZZZZZZZZZZZZZZZZZZZZZ";
			// 
			// LabelBisMatchcode
			// 
			this.LabelBisMatchcode.Location = new System.Drawing.Point(376, 80);
			this.LabelBisMatchcode.Name = "LabelBisMatchcode";
			this.LabelBisMatchcode.Size = new System.Drawing.Size(56, 21);
			this.LabelBisMatchcode.TabIndex = 211;
			this.LabelBisMatchcode.Text = "bis";
			// 
			// TextBoxVonMatchcode
			// 
			this.TextBoxVonMatchcode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxVonMatchcode.DefaultValue = null;
			this.TextBoxVonMatchcode.KontaktView = null;
			this.TextBoxVonMatchcode.Location = new System.Drawing.Point(168, 80);
			this.TextBoxVonMatchcode.MaxLength = 45;
			this.TextBoxVonMatchcode.Name = "TextBoxVonMatchcode";
			this.TextBoxVonMatchcode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Matchcode;
			this.TextBoxVonMatchcode.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonMatchcode.TabIndex = 7;
			// 
			// LabelVonMatchcode
			// 
			this.LabelVonMatchcode.Location = new System.Drawing.Point(8, 80);
			this.LabelVonMatchcode.Name = "LabelVonMatchcode";
			this.LabelVonMatchcode.Size = new System.Drawing.Size(160, 21);
			this.LabelVonMatchcode.TabIndex = 209;
			this.LabelVonMatchcode.Text = "Von Matchcode";
			// 
			// LabelProgrammState
			// 
			this.LabelProgrammState.AutoSize = true;
			this.LabelProgrammState.Blinken = false;
			this.LabelProgrammState.BlinkFarbe = System.Drawing.Color.Red;
			this.LabelProgrammState.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelProgrammState.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelProgrammState.Location = new System.Drawing.Point(437, 500);
			this.LabelProgrammState.Name = "LabelProgrammState";
			this.LabelProgrammState.Size = new System.Drawing.Size(133, 13);
			this.LabelProgrammState.TabIndex = 208;
			this.LabelProgrammState.Text = "Programm arbeitet .....";
			// 
			// TextBoxBisPLZ
			// 
			this.TextBoxBisPLZ.DefaultValue = null;
			this.TextBoxBisPLZ.KontaktView = null;
			this.TextBoxBisPLZ.Location = new System.Drawing.Point(440, 200);
			this.TextBoxBisPLZ.MaxLength = 8;
			this.TextBoxBisPLZ.Name = "TextBoxBisPLZ";
			this.TextBoxBisPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
			this.TextBoxBisPLZ.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisPLZ.TabIndex = 18;
			this.TextBoxBisPLZ.Text = "zzzzzzzz";
			// 
			// TextBoxVonPLZ
			// 
			this.TextBoxVonPLZ.DefaultValue = null;
			this.TextBoxVonPLZ.KontaktView = null;
			this.TextBoxVonPLZ.Location = new System.Drawing.Point(168, 200);
			this.TextBoxVonPLZ.MaxLength = 8;
			this.TextBoxVonPLZ.Name = "TextBoxVonPLZ";
			this.TextBoxVonPLZ.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.PLZ;
			this.TextBoxVonPLZ.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonPLZ.TabIndex = 17;
			// 
			// ComboBoxBisAdressart
			// 
			this.ComboBoxBisAdressart.DefaultValue = null;
			this.ComboBoxBisAdressart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisAdressart.Konstanten = null;
			this.ComboBoxBisAdressart.Location = new System.Drawing.Point(440, 32);
			this.ComboBoxBisAdressart.MaxLength = 20;
			this.ComboBoxBisAdressart.Name = "ComboBoxBisAdressart";
			this.ComboBoxBisAdressart.SelectedKonstante = null;
			this.ComboBoxBisAdressart.SelectedKonstanteNummer = -1;
			this.ComboBoxBisAdressart.SelectedKonstanteWert = "";
			this.ComboBoxBisAdressart.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisAdressart.TabIndex = 4;
			this.ComboBoxBisAdressart.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAdressart_SelectedIndexChanged);
			// 
			// WerbeCodes
			// 
			this.WerbeCodes.BackColor = System.Drawing.SystemColors.Info;
			this.WerbeCodes.CheckBoxes = true;
			this.WerbeCodes.CheckedItemsText = "";
			this.WerbeCodes.HideSelection = false;
			this.WerbeCodes.Location = new System.Drawing.Point(8, 416);
			this.WerbeCodes.Name = "WerbeCodes";
			this.WerbeCodes.SelectedKonstante = null;
			this.WerbeCodes.Size = new System.Drawing.Size(616, 72);
			this.WerbeCodes.TabIndex = 203;
			this.WerbeCodes.UseCompatibleStateImageBehavior = false;
			this.WerbeCodes.View = System.Windows.Forms.View.List;
			// 
			// LabelKontaktanzahl
			// 
			this.LabelKontaktanzahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelKontaktanzahl.Location = new System.Drawing.Point(304, 500);
			this.LabelKontaktanzahl.Name = "LabelKontaktanzahl";
			this.LabelKontaktanzahl.Size = new System.Drawing.Size(100, 23);
			this.LabelKontaktanzahl.TabIndex = 32;
			this.LabelKontaktanzahl.Text = "0";
			// 
			// LabelExportierendeAdressen
			// 
			this.LabelExportierendeAdressen.Location = new System.Drawing.Point(8, 500);
			this.LabelExportierendeAdressen.Name = "LabelExportierendeAdressen";
			this.LabelExportierendeAdressen.Size = new System.Drawing.Size(280, 23);
			this.LabelExportierendeAdressen.TabIndex = 201;
			this.LabelExportierendeAdressen.Text = "Anzahl der zu exportierenden Adressen:";
			// 
			// TextBoxBisAdressgruppe
			// 
			this.TextBoxBisAdressgruppe.DefaultValue = null;
			this.TextBoxBisAdressgruppe.KontaktView = null;
			this.TextBoxBisAdressgruppe.Location = new System.Drawing.Point(440, 56);
			this.TextBoxBisAdressgruppe.MaxLength = 20;
			this.TextBoxBisAdressgruppe.Name = "TextBoxBisAdressgruppe";
			this.TextBoxBisAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KontaktGruppe;
			this.TextBoxBisAdressgruppe.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisAdressgruppe.TabIndex = 6;
			this.TextBoxBisAdressgruppe.Text = "ZZZZZZZZZZZZZZZZZZZZ";
			// 
			// TextBoxVonAdressgruppe
			// 
			this.TextBoxVonAdressgruppe.DefaultValue = null;
			this.TextBoxVonAdressgruppe.KontaktView = null;
			this.TextBoxVonAdressgruppe.Location = new System.Drawing.Point(168, 56);
			this.TextBoxVonAdressgruppe.MaxLength = 20;
			this.TextBoxVonAdressgruppe.Name = "TextBoxVonAdressgruppe";
			this.TextBoxVonAdressgruppe.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.KontaktGruppe;
			this.TextBoxVonAdressgruppe.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonAdressgruppe.TabIndex = 5;
			// 
			// LabelWerbecode
			// 
			this.LabelWerbecode.Location = new System.Drawing.Point(8, 392);
			this.LabelWerbecode.Name = "LabelWerbecode";
			this.LabelWerbecode.Size = new System.Drawing.Size(160, 23);
			this.LabelWerbecode.TabIndex = 55;
			this.LabelWerbecode.Text = "Werbecode selektieren";
			// 
			// YesNoWerbecode
			// 
			this.YesNoWerbecode.Auswahl1 = "Ja";
			this.YesNoWerbecode.Auswahl2 = "Nein";
			this.YesNoWerbecode.Location = new System.Drawing.Point(168, 392);
			this.YesNoWerbecode.Name = "YesNoWerbecode";
			this.YesNoWerbecode.Size = new System.Drawing.Size(120, 24);
			this.YesNoWerbecode.TabIndex = 31;
			this.YesNoWerbecode.Value = true;
			this.YesNoWerbecode.ValueChanged += new System.EventHandler(this.YesNoWerbecode_ValueChanged);
			// 
			// LabelVonPLZ
			// 
			this.LabelVonPLZ.Location = new System.Drawing.Point(8, 200);
			this.LabelVonPLZ.Name = "LabelVonPLZ";
			this.LabelVonPLZ.Size = new System.Drawing.Size(160, 23);
			this.LabelVonPLZ.TabIndex = 51;
			this.LabelVonPLZ.Text = "Von PLZ";
			// 
			// LabelBisPLZ
			// 
			this.LabelBisPLZ.Location = new System.Drawing.Point(376, 200);
			this.LabelBisPLZ.Name = "LabelBisPLZ";
			this.LabelBisPLZ.Size = new System.Drawing.Size(48, 23);
			this.LabelBisPLZ.TabIndex = 50;
			this.LabelBisPLZ.Text = "bis";
			// 
			// LabelVonVertreternummer
			// 
			this.LabelVonVertreternummer.Location = new System.Drawing.Point(8, 344);
			this.LabelVonVertreternummer.Name = "LabelVonVertreternummer";
			this.LabelVonVertreternummer.Size = new System.Drawing.Size(160, 23);
			this.LabelVonVertreternummer.TabIndex = 46;
			this.LabelVonVertreternummer.Text = "Von Verterter";
			// 
			// LabelBisVertreternummer
			// 
			this.LabelBisVertreternummer.Location = new System.Drawing.Point(376, 344);
			this.LabelBisVertreternummer.Name = "LabelBisVertreternummer";
			this.LabelBisVertreternummer.Size = new System.Drawing.Size(48, 23);
			this.LabelBisVertreternummer.TabIndex = 45;
			this.LabelBisVertreternummer.Text = "bis";
			// 
			// TextBoxVonVertreternummer
			// 
			this.TextBoxVonVertreternummer.DefaultValue = null;
			this.TextBoxVonVertreternummer.KontaktView = null;
			this.TextBoxVonVertreternummer.Location = new System.Drawing.Point(168, 344);
			this.TextBoxVonVertreternummer.MaxLength = 6;
			this.TextBoxVonVertreternummer.Name = "TextBoxVonVertreternummer";
			this.TextBoxVonVertreternummer.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontonummer;
			this.TextBoxVonVertreternummer.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonVertreternummer.TabIndex = 29;
			this.TextBoxVonVertreternummer.Text = "0";
			this.TextBoxVonVertreternummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TextBoxBisVertreternummer
			// 
			this.TextBoxBisVertreternummer.DefaultValue = null;
			this.TextBoxBisVertreternummer.KontaktView = null;
			this.TextBoxBisVertreternummer.Location = new System.Drawing.Point(440, 344);
			this.TextBoxBisVertreternummer.MaxLength = 6;
			this.TextBoxBisVertreternummer.Name = "TextBoxBisVertreternummer";
			this.TextBoxBisVertreternummer.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontonummer;
			this.TextBoxBisVertreternummer.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisVertreternummer.TabIndex = 30;
			this.TextBoxBisVertreternummer.Text = "999999";
			this.TextBoxBisVertreternummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ComboBoxVonAdressart
			// 
			this.ComboBoxVonAdressart.DefaultValue = null;
			this.ComboBoxVonAdressart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonAdressart.Konstanten = null;
			this.ComboBoxVonAdressart.Location = new System.Drawing.Point(168, 32);
			this.ComboBoxVonAdressart.MaxLength = 20;
			this.ComboBoxVonAdressart.Name = "ComboBoxVonAdressart";
			this.ComboBoxVonAdressart.SelectedKonstante = null;
			this.ComboBoxVonAdressart.SelectedKonstanteNummer = -1;
			this.ComboBoxVonAdressart.SelectedKonstanteWert = "";
			this.ComboBoxVonAdressart.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonAdressart.TabIndex = 3;
			this.ComboBoxVonAdressart.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAdressart_SelectedIndexChanged);
			// 
			// LabelVonAdressart
			// 
			this.LabelVonAdressart.Location = new System.Drawing.Point(8, 32);
			this.LabelVonAdressart.Name = "LabelVonAdressart";
			this.LabelVonAdressart.Size = new System.Drawing.Size(160, 21);
			this.LabelVonAdressart.TabIndex = 41;
			this.LabelVonAdressart.Text = "Von Adressart";
			// 
			// LabelVonKontakt
			// 
			this.LabelVonKontakt.Location = new System.Drawing.Point(8, 8);
			this.LabelVonKontakt.Name = "LabelVonKontakt";
			this.LabelVonKontakt.Size = new System.Drawing.Size(160, 23);
			this.LabelVonKontakt.TabIndex = 0;
			this.LabelVonKontakt.Text = "Von Adresse";
			// 
			// LabelBisKontakt
			// 
			this.LabelBisKontakt.Location = new System.Drawing.Point(376, 8);
			this.LabelBisKontakt.Name = "LabelBisKontakt";
			this.LabelBisKontakt.Size = new System.Drawing.Size(48, 23);
			this.LabelBisKontakt.TabIndex = 0;
			this.LabelBisKontakt.Text = "bis";
			// 
			// TextBoxVonKontakt
			// 
			this.TextBoxVonKontakt.DefaultValue = null;
			this.TextBoxVonKontakt.KontaktView = null;
			this.TextBoxVonKontakt.Location = new System.Drawing.Point(168, 8);
			this.TextBoxVonKontakt.MaxLength = 6;
			this.TextBoxVonKontakt.Name = "TextBoxVonKontakt";
			this.TextBoxVonKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontonummer;
			this.TextBoxVonKontakt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxVonKontakt.TabIndex = 1;
			this.TextBoxVonKontakt.Text = "0";
			this.TextBoxVonKontakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TextBoxBisKontakt
			// 
			this.TextBoxBisKontakt.DefaultValue = null;
			this.TextBoxBisKontakt.KontaktView = null;
			this.TextBoxBisKontakt.Location = new System.Drawing.Point(440, 8);
			this.TextBoxBisKontakt.MaxLength = 6;
			this.TextBoxBisKontakt.Name = "TextBoxBisKontakt";
			this.TextBoxBisKontakt.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kontonummer;
			this.TextBoxBisKontakt.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBisKontakt.TabIndex = 2;
			this.TextBoxBisKontakt.Text = "999999";
			this.TextBoxBisKontakt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelVonAdressgruppe
			// 
			this.LabelVonAdressgruppe.Location = new System.Drawing.Point(8, 56);
			this.LabelVonAdressgruppe.Name = "LabelVonAdressgruppe";
			this.LabelVonAdressgruppe.Size = new System.Drawing.Size(160, 21);
			this.LabelVonAdressgruppe.TabIndex = 41;
			this.LabelVonAdressgruppe.Text = "Von Adressgruppe";
			// 
			// LabelBisAdressgruppe
			// 
			this.LabelBisAdressgruppe.Location = new System.Drawing.Point(376, 56);
			this.LabelBisAdressgruppe.Name = "LabelBisAdressgruppe";
			this.LabelBisAdressgruppe.Size = new System.Drawing.Size(56, 21);
			this.LabelBisAdressgruppe.TabIndex = 43;
			this.LabelBisAdressgruppe.Text = "bis";
			// 
			// LabelVonPreisliste
			// 
			this.LabelVonPreisliste.Location = new System.Drawing.Point(8, 248);
			this.LabelVonPreisliste.Name = "LabelVonPreisliste";
			this.LabelVonPreisliste.Size = new System.Drawing.Size(160, 21);
			this.LabelVonPreisliste.TabIndex = 41;
			this.LabelVonPreisliste.Text = "Von Preisliste";
			// 
			// LabelBisPreisliste
			// 
			this.LabelBisPreisliste.Location = new System.Drawing.Point(376, 248);
			this.LabelBisPreisliste.Name = "LabelBisPreisliste";
			this.LabelBisPreisliste.Size = new System.Drawing.Size(56, 21);
			this.LabelBisPreisliste.TabIndex = 43;
			this.LabelBisPreisliste.Text = "bis";
			// 
			// ComboBoxVonPreisliste
			// 
			this.ComboBoxVonPreisliste.DefaultValue = null;
			this.ComboBoxVonPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonPreisliste.Konstanten = null;
			this.ComboBoxVonPreisliste.Location = new System.Drawing.Point(168, 248);
			this.ComboBoxVonPreisliste.Name = "ComboBoxVonPreisliste";
			this.ComboBoxVonPreisliste.SelectedKonstante = null;
			this.ComboBoxVonPreisliste.SelectedKonstanteNummer = -1;
			this.ComboBoxVonPreisliste.SelectedKonstanteWert = "";
			this.ComboBoxVonPreisliste.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonPreisliste.TabIndex = 21;
			// 
			// ComboBoxBisPreisliste
			// 
			this.ComboBoxBisPreisliste.DefaultValue = null;
			this.ComboBoxBisPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisPreisliste.Konstanten = null;
			this.ComboBoxBisPreisliste.Location = new System.Drawing.Point(440, 248);
			this.ComboBoxBisPreisliste.Name = "ComboBoxBisPreisliste";
			this.ComboBoxBisPreisliste.SelectedKonstante = null;
			this.ComboBoxBisPreisliste.SelectedKonstanteNummer = -1;
			this.ComboBoxBisPreisliste.SelectedKonstanteWert = "";
			this.ComboBoxBisPreisliste.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisPreisliste.TabIndex = 22;
			// 
			// ComboBoxVonBranche
			// 
			this.ComboBoxVonBranche.DefaultValue = null;
			this.ComboBoxVonBranche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonBranche.Konstanten = null;
			this.ComboBoxVonBranche.Location = new System.Drawing.Point(168, 272);
			this.ComboBoxVonBranche.Name = "ComboBoxVonBranche";
			this.ComboBoxVonBranche.SelectedKonstante = null;
			this.ComboBoxVonBranche.SelectedKonstanteNummer = -1;
			this.ComboBoxVonBranche.SelectedKonstanteWert = "";
			this.ComboBoxVonBranche.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonBranche.TabIndex = 23;
			// 
			// ComboBoxBisBranche
			// 
			this.ComboBoxBisBranche.DefaultValue = null;
			this.ComboBoxBisBranche.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisBranche.Konstanten = null;
			this.ComboBoxBisBranche.Location = new System.Drawing.Point(440, 272);
			this.ComboBoxBisBranche.Name = "ComboBoxBisBranche";
			this.ComboBoxBisBranche.SelectedKonstante = null;
			this.ComboBoxBisBranche.SelectedKonstanteNummer = -1;
			this.ComboBoxBisBranche.SelectedKonstanteWert = "";
			this.ComboBoxBisBranche.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisBranche.TabIndex = 24;
			// 
			// LabelVonBranche
			// 
			this.LabelVonBranche.Location = new System.Drawing.Point(8, 272);
			this.LabelVonBranche.Name = "LabelVonBranche";
			this.LabelVonBranche.Size = new System.Drawing.Size(160, 21);
			this.LabelVonBranche.TabIndex = 41;
			this.LabelVonBranche.Text = "Von Branche";
			// 
			// LabelBisBranche
			// 
			this.LabelBisBranche.Location = new System.Drawing.Point(376, 272);
			this.LabelBisBranche.Name = "LabelBisBranche";
			this.LabelBisBranche.Size = new System.Drawing.Size(56, 21);
			this.LabelBisBranche.TabIndex = 43;
			this.LabelBisBranche.Text = "bis";
			// 
			// ComboBoxBisKundengruppe
			// 
			this.ComboBoxBisKundengruppe.DefaultValue = null;
			this.ComboBoxBisKundengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisKundengruppe.Konstanten = null;
			this.ComboBoxBisKundengruppe.Location = new System.Drawing.Point(440, 296);
			this.ComboBoxBisKundengruppe.Name = "ComboBoxBisKundengruppe";
			this.ComboBoxBisKundengruppe.SelectedKonstante = null;
			this.ComboBoxBisKundengruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxBisKundengruppe.SelectedKonstanteWert = "";
			this.ComboBoxBisKundengruppe.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisKundengruppe.TabIndex = 26;
			// 
			// ComboBoxVonKundengruppe
			// 
			this.ComboBoxVonKundengruppe.DefaultValue = null;
			this.ComboBoxVonKundengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonKundengruppe.Konstanten = null;
			this.ComboBoxVonKundengruppe.Location = new System.Drawing.Point(168, 296);
			this.ComboBoxVonKundengruppe.Name = "ComboBoxVonKundengruppe";
			this.ComboBoxVonKundengruppe.SelectedKonstante = null;
			this.ComboBoxVonKundengruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxVonKundengruppe.SelectedKonstanteWert = "";
			this.ComboBoxVonKundengruppe.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonKundengruppe.TabIndex = 25;
			// 
			// LabelVonKundengruppe
			// 
			this.LabelVonKundengruppe.Location = new System.Drawing.Point(8, 296);
			this.LabelVonKundengruppe.Name = "LabelVonKundengruppe";
			this.LabelVonKundengruppe.Size = new System.Drawing.Size(160, 21);
			this.LabelVonKundengruppe.TabIndex = 41;
			this.LabelVonKundengruppe.Text = "Von Kundengruppe";
			// 
			// LabelBisKundengruppe
			// 
			this.LabelBisKundengruppe.Location = new System.Drawing.Point(376, 296);
			this.LabelBisKundengruppe.Name = "LabelBisKundengruppe";
			this.LabelBisKundengruppe.Size = new System.Drawing.Size(56, 21);
			this.LabelBisKundengruppe.TabIndex = 43;
			this.LabelBisKundengruppe.Text = "bis";
			// 
			// LabelBisVerkaufsgebiet
			// 
			this.LabelBisVerkaufsgebiet.Location = new System.Drawing.Point(376, 320);
			this.LabelBisVerkaufsgebiet.Name = "LabelBisVerkaufsgebiet";
			this.LabelBisVerkaufsgebiet.Size = new System.Drawing.Size(56, 21);
			this.LabelBisVerkaufsgebiet.TabIndex = 43;
			this.LabelBisVerkaufsgebiet.Text = "bis";
			// 
			// ComboBoxVonVerkaufsgebiet
			// 
			this.ComboBoxVonVerkaufsgebiet.DefaultValue = null;
			this.ComboBoxVonVerkaufsgebiet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonVerkaufsgebiet.Konstanten = null;
			this.ComboBoxVonVerkaufsgebiet.Location = new System.Drawing.Point(168, 320);
			this.ComboBoxVonVerkaufsgebiet.Name = "ComboBoxVonVerkaufsgebiet";
			this.ComboBoxVonVerkaufsgebiet.SelectedKonstante = null;
			this.ComboBoxVonVerkaufsgebiet.SelectedKonstanteNummer = -1;
			this.ComboBoxVonVerkaufsgebiet.SelectedKonstanteWert = "";
			this.ComboBoxVonVerkaufsgebiet.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonVerkaufsgebiet.TabIndex = 27;
			// 
			// LabelVonVerkaufsgebiet
			// 
			this.LabelVonVerkaufsgebiet.Location = new System.Drawing.Point(8, 320);
			this.LabelVonVerkaufsgebiet.Name = "LabelVonVerkaufsgebiet";
			this.LabelVonVerkaufsgebiet.Size = new System.Drawing.Size(160, 21);
			this.LabelVonVerkaufsgebiet.TabIndex = 41;
			this.LabelVonVerkaufsgebiet.Text = "Von Verkaufsgebiet";
			// 
			// ComboBoxBisVerkaufsgebiet
			// 
			this.ComboBoxBisVerkaufsgebiet.DefaultValue = null;
			this.ComboBoxBisVerkaufsgebiet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisVerkaufsgebiet.Konstanten = null;
			this.ComboBoxBisVerkaufsgebiet.Location = new System.Drawing.Point(440, 320);
			this.ComboBoxBisVerkaufsgebiet.Name = "ComboBoxBisVerkaufsgebiet";
			this.ComboBoxBisVerkaufsgebiet.SelectedKonstante = null;
			this.ComboBoxBisVerkaufsgebiet.SelectedKonstanteNummer = -1;
			this.ComboBoxBisVerkaufsgebiet.SelectedKonstanteWert = "";
			this.ComboBoxBisVerkaufsgebiet.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisVerkaufsgebiet.TabIndex = 28;
			// 
			// LabelBisAdressart
			// 
			this.LabelBisAdressart.Location = new System.Drawing.Point(376, 32);
			this.LabelBisAdressart.Name = "LabelBisAdressart";
			this.LabelBisAdressart.Size = new System.Drawing.Size(48, 23);
			this.LabelBisAdressart.TabIndex = 205;
			this.LabelBisAdressart.Text = "bis";
			// 
			// ExportAdressen
			// 
			this.ExportAdressen.AdressenViewList = null;
			this.ExportAdressen.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.ExportAdressen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ExportAdressen.ImageList = null;
			this.ExportAdressen.ItemCount = 0;
			this.ExportAdressen.Location = new System.Drawing.Point(0, 530);
			this.ExportAdressen.Name = "ExportAdressen";
			this.ExportAdressen.SelectedItem = -1;
			this.ExportAdressen.Size = new System.Drawing.Size(624, 150);
			this.ExportAdressen.SortColumn = null;
			this.ExportAdressen.TabIndex = 27;
			// 
			// ExportSerienbriefControl
			// 
			this.Controls.Add(this.ExportAdressen);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Export Serienbriefdatei";
			this.Name = "ExportSerienbriefControl";
			this.ProgID = "P852:";
			this.Size = new System.Drawing.Size(624, 680);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		/// <summary>
		/// Appends one selection built from the current filter fields, then rebuilds the export
		/// view from all selections and shows the new total.
		/// </summary>
		private void Add(object sender, EventArgs e)
		{
			LabelProgrammState.Visible = true;
			LabelProgrammState.Blinken = true;

			AdressenSelektion s = new AdressenSelektion();

			// An empty bound is written back into the box as 0 or 999999, the same defaults the
			// designer uses, before it is parsed; text that is not a number makes Int32.Parse
			// throw a FormatException.
			if ( TextBoxVonKontakt.Text == "" ) TextBoxVonKontakt.Text = "0";
			if ( TextBoxBisKontakt.Text == "" ) TextBoxBisKontakt.Text = "999999";
			s.AdresseVon  = Int32.Parse(TextBoxVonKontakt.Text);
			s.AdresseBis  = Int32.Parse(TextBoxBisKontakt.Text);
			// Only the from/to address types are used here; the single address type is left null.
			s.Adressart   = null;
			s.AdressartVon  = this.ComboBoxVonAdressart.SelectedKonstante;
			s.AdressartBis  = this.ComboBoxBisAdressart.SelectedKonstante;
			// String bounds are taken as typed; the designer fills the to boxes with runs of z or
			// Z so that the default upper bound sorts after ordinary values.
			s.AdressgruppeVon  = this.TextBoxVonAdressgruppe.Text;
			s.AdressgruppeBis  = this.TextBoxBisAdressgruppe.Text;
			s.MatchcodeVon = this.TextBoxVonMatchcode.Text;
			s.MatchcodeBis = this.TextBoxBisMatchcode.Text;
			s.ZunameVon = this.TextBoxVonZuname.Text;
			s.ZunameBis = this.TextBoxBisZuname.Text;
			s.VornameVon = this.TextBoxVonVorname.Text;
			s.VornameBis = this.TextBoxBisVorname.Text;
			s.StrasseVon = this.TextBoxVonStrasse.Text;
			s.StrasseBis = this.TextBoxBisStrasse.Text;
			s.LandVon = this.TextBoxVonLand.Text;
			s.LandBis = this.TextBoxBisLand.Text;
			s.PLZVon = this.TextBoxVonPLZ.Text;
			s.PLZBis = this.TextBoxBisPLZ.Text;
			s.OrtVon = this.TextBoxVonOrt.Text;
			s.OrtBis = this.TextBoxBisOrt.Text;

			s.PreislisteVon = this.ComboBoxVonPreisliste.SelectedKonstante;
			s.PreislisteBis  = this.ComboBoxBisPreisliste.SelectedKonstante;
			s.BrancheVon = this.ComboBoxVonBranche.SelectedKonstante;
			s.BrancheBis = this.ComboBoxBisBranche.SelectedKonstante;
			s.KundengruppeBis = this.ComboBoxBisKundengruppe.SelectedKonstante;
			s.KundengruppeVon = this.ComboBoxVonKundengruppe.SelectedKonstante;
			s.VerkaufsgebietVon = this.ComboBoxVonVerkaufsgebiet.SelectedKonstante;
			s.VerkaufsgebietBis = this.ComboBoxBisVerkaufsgebiet.SelectedKonstante;
			if ( TextBoxVonVertreternummer.Text == "" ) TextBoxVonVertreternummer.Text = "0";
			if ( TextBoxBisVertreternummer.Text == "" ) TextBoxBisVertreternummer.Text = "999999";
			s.VertreterVon = Int32.Parse(this.TextBoxVonVertreternummer.Text);
			s.VertreterBis = Int32.Parse(this.TextBoxBisVertreternummer.Text);
			// With the switch on No, the selection keeps no advertising codes, whatever is checked
			// in the list.
			if(this.YesNoWerbecode.Value) s.WerbeCodes = this.WerbeCodes.CheckedItems;
			this.AdressartSelektion.Add( s );

			// The adapter gets the server connection, the table names, the full selection list and
			// the address-type constants, so every Add queries all accumulated selections again.
			AdressenViewDataAdapter ada = new AdressenViewDataAdapter(((Stammdaten.FirmenStammdaten)this._FirmenDaten).Database.ServerConnection,
				((Stammdaten.FirmenStammdaten)this._FirmenDaten).Tabellennamen,
				this.AdressartSelektion,
				((Stammdaten.FirmenStammdaten)this._FirmenDaten).Konstanten.Adressart);

			// A new view list replaces the previous one on each Add rather than being extended.
			this.AdressenExportList = new AdressenViewList(ada, Adressart.Kunde);
			this.ExportAdressen.AdressenViewList = this.AdressenExportList;

			// For example, after two Adds matching 40 and 25 addresses this shows the count of the
			// combined view built from both selections.
			this.LabelKontaktanzahl.Text = this.AdressenExportList.Count.ToString();

			LabelProgrammState.Blinken = false;
			LabelProgrammState.Visible = false;

			String Meldung = this.LabelKontaktanzahl.Text;
			MessageBox.Show("Adressen erfolgreich zur Liste hinzugefügt!\nAnzahl Sätze: " + Meldung,"ExportSerienbriefdatei",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Forgets all selections and the export view and resets the counter; the filter fields
		/// keep their values.
		/// </summary>
		private void Clear(object sender, EventArgs e)
		{
			this.AdressartSelektion.Clear();
			this.AdressenExportList = null;
			this.ExportAdressen.AdressenViewList = null;
			this.LabelKontaktanzahl.Text = "0";
		}

		/// <summary>
		/// Asks for a file name and writes one CSV line per address in the current export view,
		/// preceded by a header line of 15 column names.
		/// </summary>
		private void Save(object sender, EventArgs e)
		{
			LabelProgrammState.Visible = true;
			LabelProgrammState.Blinken = true;

			// Without a previous Add there is nothing to write, so no dialog is shown.
			if(this.AdressenExportList == null) return;

			this.ExportAdressen.AdressenViewList = this.AdressenExportList;

			SaveFileDialog SF = new SaveFileDialog();
			// The suggested file name is the value of the user-filter constant numbered 2; if
			// several entries carry that number the last one wins, and with none the name stays
			// empty.
			DAL.Konstanten.KonstantenViewList kvl = ((Stammdaten.FirmenStammdaten)this._FirmenDaten).Konstanten[KonstantenKennung.Benutzerfilter];
			String DateiNamePrg = "";
			foreach(KonstantenItemView kiv in kvl)
			{
				if(kiv.Nummer == 2) DateiNamePrg = kiv.wert;
			}
			SF.Filter = "CSV (Trennzeichen-getrennt) (*.csv)|*.csv";
			SF.FilterIndex = 1;
			SF.RestoreDirectory = true;
			SF.FileName = DateiNamePrg;

			// Cancelling the dialog leaves the file system untouched.
			if(SF.ShowDialog() == DialogResult.OK)
			{
				Stream myStream;
				if((myStream = SF.OpenFile()) != null)
				{
					// Encoding.Default writes the text in the system's ANSI code page rather than
					// UTF-8.
					StreamWriter sw = new StreamWriter(myStream, Encoding.Default);
					sw.WriteLine("Nummer;Anrede;PersönlicheAnrede;Titel;Zuname;Vorname;Name2;Name3;Strasse;Land;PLZ;Ort;Telefon;Fax;EMail");

					// Rows follow the order of the view list; each has the same 15 fields as the
					// header.
					for(int i=0; i<this.AdressenExportList.Count; i++)
					{
						KontakteItemView kiv = this.AdressenExportList[i] as KontakteItemView;
						// The number is written as is; only the text fields below are cleaned.
						sw.Write(kiv.Nummer);
						sw.Write(";");
						// Semicolons and double quotes are removed from each text field so a value
						// can neither split the row into extra columns nor open a quoted field;
						// for example "Müller; Sohn" becomes "Müller Sohn".
						sw.Write(kiv.Anrede.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.PersönlicheAnrede.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Titel.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Zuname.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Vorname.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Name2.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Name3.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Strasse.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Land.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.PLZ.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Ort.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Telefon.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.Fax.Replace(";","").Replace("\"",""));
						sw.Write(";");
						sw.Write(kiv.eMail.Replace(";","").Replace("\"",""));
						sw.WriteLine("");
					}
					// Closing the writer also closes the stream from SF.OpenFile.
					sw.Flush();
					sw.Close();

					LabelProgrammState.Blinken = false;
					LabelProgrammState.Visible = false;

					String Meldung = this.LabelKontaktanzahl.Text;
					MessageBox.Show("Serienbriefdatei erfolgreich erstellt!\nAnzahl Sätze: " + Meldung,"ExportSerienbriefdatei",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				}
			}
		}

		/// <summary>
		/// Keeps the advertising-code list in step with the switch, enabling it only while the
		/// switch is Yes.
		/// </summary>
		private void YesNoWerbecode_ValueChanged(object sender, System.EventArgs e)
		{
			this.WerbeCodes.Enabled = this.YesNoWerbecode.Value;
		}

		/// <summary>
		/// Handles a change in either address-type combo box by setting the enabled state of the
		/// price list, industry, customer group, sales area and representative filters.
		/// </summary>
		private void ComboBoxAdressart_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool b = false;
			try
			{
				// The comparison uses the constant numbers of both selected address types against
				// the customer address constant; a missing selection throws inside the try and
				// leaves b as it was.
				b = ((this.ComboBoxVonAdressart.SelectedKonstante.Nummer <= ((Stammdaten.FirmenStammdaten)this._FirmenDaten).Programmsteuerkonstanten.Adresse_Kunde.Nummer) &
					(this.ComboBoxBisAdressart.SelectedKonstante.Nummer <=((Stammdaten.FirmenStammdaten)this._FirmenDaten).Programmsteuerkonstanten.Adresse_Kunde.Nummer));
			}
			catch
			{}
			b=true;
			// The single flag b is applied to all ten controls, so they are always enabled or
			// disabled together.
			ComboBoxBisPreisliste.Enabled= b;
			ComboBoxVonPreisliste.Enabled= b;
			ComboBoxBisBranche.Enabled= b;
			ComboBoxVonBranche.Enabled= b;
			ComboBoxBisKundengruppe.Enabled= b;
			ComboBoxVonKundengruppe.Enabled= b;
			ComboBoxBisVerkaufsgebiet.Enabled= b;
			ComboBoxVonVerkaufsgebiet.Enabled= b;
			TextBoxVonVertreternummer.Enabled= b;
			TextBoxBisVertreternummer.Enabled= b;
		}
		#endregion

		#region Public Functions
		/// <summary>
		/// Sends the form-letter list report straight to the printer, using the restrictions from
		/// PrepareRestrictions.
		/// </summary>
		public void Print(object sender, EventArgs e)
		{
			DAL.Adressen.Reports.SerienbrieflisteReportRestrictions rst = this.PrepareRestrictions();

			DAL.Adressen.Reports.Serienbriefliste Rep =	new DAL.Adressen.Reports.Serienbriefliste(
				this._FirmenDaten
				,rst); 

			Rep.Print();
		}

		/// <summary>
		/// Builds the same report as Print and opens it in the report preview window instead of
		/// printing it.
		/// </summary>
		public void PrintPreview(object sender, EventArgs e)
		{
			DAL.Adressen.Reports.SerienbrieflisteReportRestrictions rst = this.PrepareRestrictions();

			DAL.Adressen.Reports.Serienbriefliste Rep =	new DAL.Adressen.Reports.Serienbriefliste(
				this._FirmenDaten
				,rst); 

			DAL.Common.Forms.MLReportPreview.Show(Rep);
		}

		/// <summary>
		/// Builds the report restrictions; only the sort order is set, so the on-screen filters and
		/// the collected selections are not passed to the report.
		/// </summary>
		public DAL.Adressen.Reports.SerienbrieflisteReportRestrictions PrepareRestrictions()
		{
			DAL.Adressen.Reports.SerienbrieflisteReportRestrictions rst = new DAL.Adressen.Reports.SerienbrieflisteReportRestrictions();
			rst.Sortierkriterium = "Kontonummer";

			return rst;
		}
		#endregion
	}
}
