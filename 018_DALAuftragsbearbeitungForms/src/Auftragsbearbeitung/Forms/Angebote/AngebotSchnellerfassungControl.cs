/*
 * Lets a user pick a customer, browse that customer's quotes by administrative number, and create,
 * save, delete or immediately print them. OnCreateControl builds one shared header object and the
 * joined customer text boxes, then loads a first quote through SwitchToAngebot. SwitchToAngebot
 * unbinds, refetches the header, rebinds and calls UpdateView, which copies the header into the
 * labels, combos and position grid. Menu handlers, customer changes and number entry all go
 * through that same path, so _AktuelleKopfzeile and _AktuellerKunde are the state every method
 * reads and changes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using PrintDocument = System.Drawing.Printing.PrintDocument;

using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Common.DBAL;
using DAL.Common;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Konfiguration;
using DAL.Auftrag.Reports;
using DAL.Kontakte.Forms;

using Teslab.YesNoControl;
using Teslab.BlinkLabel;


namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Summary description for AngebotSchnellerfassungControl.
	/// </summary>
	public class AngebotSchnellerfassungControl : ControlBaseFirmenDaten
	{
		protected System.Windows.Forms.Label LabelKundeninfo;
		protected System.Windows.Forms.Label LabelAuftragswert;
		protected System.Windows.Forms.Label LabelAuftragswertWährung;
		protected System.Windows.Forms.Label LabelUSTBetragWährung;
		/// <summary>
		/// Grid of the quote's position lines; its PositionChanged event calls UpdateView so the
		/// totals in the footer follow each edit.
		/// </summary>
		private DAL.Auftrag.Forms.PositionszeilenOverviewEx_Angebot positionszeilenOverview1;
		protected System.Windows.Forms.ComboBox ComboBoxDrucker;
		protected System.Windows.Forms.Label LabelSofortdruck;
		protected Teslab.YesNoControl.YesNoControl YesNoSofortdruck;
		protected System.Windows.Forms.Label LabelDrucker;
		private System.Windows.Forms.Panel panel2;
		protected DAL.Kontakte.Forms.TextBoxKontakt TextBoxKundennummer;
		protected System.Windows.Forms.Label LabelMatchcode;
		protected DAL.Kontakte.Forms.TextBoxKontakt TextBoxKundenMatchCode;
		protected System.Windows.Forms.Label LabelLabelKundennummer;
		protected TextBoxKopfzeile TextBoxAuftragsnummer;
		protected System.Windows.Forms.Label LabelAuftragsnummer;
		protected System.Windows.Forms.Label LabelUSTBetrag;
		private System.Windows.Forms.Panel panel1;
		protected Teslab.BlinkLabel.BlinkLabel LabelWarnIfPrinted;
		protected DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVersandart;
		protected System.Windows.Forms.Label LabelKundenVersandart;
		protected DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxZahlungsbedingung;
		protected System.Windows.Forms.Label LabelKundenZahlungsbedingung;
		protected DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxLieferbedingung;
		protected System.Windows.Forms.Label LabelKundenLieferbedingung;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Label LabelBrutto;
		protected System.Windows.Forms.TextBox TxtBezeichnung;
		protected System.Windows.Forms.Label LblBezeichnung;
		/// <summary>
		/// Starts as the KeineAdresse sentinel; New_Click refuses to create a quote while it still
		/// holds that value, and UpdateView's empty branch reads its name, address and phone.
		/// </summary>
		private DAL.Kontakte.KontakteItemView _AktuellerKunde = KontakteItemView.KeineAdresse;
		/// <summary>
		/// Created in OnCreateControl, so it is null until the control has been created.
		/// </summary>
		protected DAL.Kontakte.Forms.JoinedKontaktTextBoxes KundenTextBoxes;

		/// <summary>
		/// One header object is kept for the control's lifetime; Refresh, New, Delete and Clear
		/// change its contents instead of replacing it, which keeps the reference in
		/// _AktuellesDALStateItem valid.
		/// </summary>
		private AngebotKopfzeile _AktuelleKopfzeile = null;

		/// <summary>
		/// Parameterless form used by the designer: passes null firm data and registers no menu
		/// commands.
		/// </summary>
		public AngebotSchnellerfassungControl() : base((FirmenDaten)null)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Registers the menu commands with their shortcuts (F2 to F7, Ctrl+F) and hooks the grid's
		/// change event so totals refresh.
		/// </summary>
		public AngebotSchnellerfassungControl(FirmenDaten fd) : base(fd)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			AddMenuItem("Neues Angebot", new System.EventHandler(this.New_Click), Shortcut.F2);
			AddMenuItem("Vorheriges Angebot", new System.EventHandler(this.Backward_Click), Shortcut.F3);
			AddMenuItem("Nächstes Angebot", new System.EventHandler(this.Forward_Click), Shortcut.F4);
			AddMenuItem("Angebot Speichern", new System.EventHandler(this.Save_Click), Shortcut.F6);
			AddMenuItem("Angebot Löschen", new System.EventHandler(this.Delete_Click), Shortcut.F7);
			AddMenuItem("Schriftgröße Ändern", new System.EventHandler(this.Change_FontSize), Shortcut.CtrlF);

			this.positionszeilenOverview1.PositionChanged += new System.EventHandler(this.PositionChanged);
		}

		/// <summary>
		/// Hands the firm's lists and constant tables to the child controls and fills the printer
		/// choice.
		/// </summary>
		public override void InitViewLists()
		{
			// In the designer the firm data is not set, so nothing is wired.
			if (this.DesignMode == true) return;

			this.positionszeilenOverview1.Firmendaten = this._FirmenDaten;
			this.KundenTextBoxes.AdressenViewList     = this._FirmenDaten.KundenViewList;
			this.ComboBoxVersandart.Konstanten      = this._FirmenDaten.Konstanten.Versandart;
			this.ComboBoxLieferbedingung.Konstanten = this._FirmenDaten.Konstanten.Lieferbedingung;
			this.ComboBoxZahlungsbedingung.Konstanten = this._FirmenDaten.Konstanten.Zahlungsbedingung;

			// Cleared first so a repeated call does not add the entries twice. Order matters to
			// Print: index 0 is the default printer, index 1 is screen preview only, and index 2
			// onward are installed printer names.
			this.ComboBoxDrucker.Items.Clear();
			this.ComboBoxDrucker.Items.Add("Standarddrucker");
			this.ComboBoxDrucker.Items.Add("Nur am Bildschirm anzeigen");
			foreach (String s in System.Drawing.Printing.PrinterSettings.InstalledPrinters) { this.ComboBoxDrucker.Items.Add(s); }
			this.ComboBoxDrucker.SelectedIndex = 0;

			base.InitViewLists();
		}

		protected override void OnCreateControl()
		{
			if (this.DesignMode == true) return;

			// die Kopfzeile erst, wenn die Seite gezeigt wird (sie braucht die Lager der Firma)
			this._AktuelleKopfzeile = new AngebotKopfzeile(this._FirmenDaten, false);
			// The same header is also given to the base class as its current state item.
			this._AktuellesDALStateItem = this._AktuelleKopfzeile;
			this.KundenTextBoxes = new JoinedKontaktTextBoxes(this.TextBoxKundennummer, this.TextBoxKundenMatchCode);
			this.KundenTextBoxes.DefaultValue = KontakteItemView.KeineAdresse;
			// Any customer chosen in either joined box (number or match code) arrives in
			// KundeChanged.
			this.KundenTextBoxes.KontaktChanged += new EventHandler(this.KundeChanged);

			base.OnCreateControl();
			// Initial load with no customer filter; with FetchDirection.Current, SwitchToAngebot
			// makes no wrap-around retry.
			this.SwitchToAngebot(null, Int32.MaxValue, FetchDirection.Current);
		}

		/// <summary>
		/// Follows a customer change. For a real customer it loads that customer's quote searching
		/// backwards from Int32.MaxValue; for KeineAdresse it drops the edit and clears the header.
		/// In both cases the number lookup is then limited to this customer.
		/// </summary>
		private void KundeChanged(object sender, System.EventArgs e)
		{
			this._AktuellerKunde = ((KontaktChangedEventArgs)e).KontaktView;
			System.Diagnostics.Debug.Assert(this._AktuellerKunde != null);

			if (this._AktuellerKunde != KontakteItemView.KeineAdresse)
				this.SwitchToAngebot(this._AktuellerKunde, Int32.MaxValue, FetchDirection.Previous);
			else
			{
				this.CancelCurrentEdit();
				this.ClearDataBindings();
				this._AktuelleKopfzeile.Clear();
			}

			this.TextBoxAuftragsnummer.KopfzeileViewList = this._FirmenDaten.AngebotViewList(this._AktuellerKunde, false);

			this.UpdateView();
		}

		/// <summary>
		/// Loads the quote next to VerwaltungsNummer in direction dir, limited to Kunde unless
		/// Kunde is null or KeineAdresse. The edit is cancelled and bindings removed first so bound
		/// controls do not write into the header while it is reloaded.
		/// </summary>
		private void SwitchToAngebot(KontakteItemView Kunde,Int32 VerwaltungsNummer, FetchDirection dir)
		{
			this.CancelCurrentEdit();
			this.ClearDataBindings();
			if (Kunde != null && Kunde != KontakteItemView.KeineAdresse)
				this._AktuelleKopfzeile.Refresh(Kunde, VerwaltungsNummer, dir, _FirmenDaten.Konstanten);
			else
				this._AktuelleKopfzeile.Refresh(VerwaltungsNummer, dir, _FirmenDaten.Konstanten);

			// The customer boxes follow the customer of the loaded quote, which matters when
			// browsing without a customer filter.
			if (this._AktuelleKopfzeile.Empty == false)
			{
				KopfzeileItem Angebotkopfzeile = this._AktuelleKopfzeile;
				this.KundenTextBoxes.KontaktView = Angebotkopfzeile.Kunde;
			}

			// Wrap-around: if nothing lies after the current number, the search restarts after -1.
			// For example, at the highest quote 120, Next finds nothing and the retry returns the
			// lowest quote.
			if (this._AktuelleKopfzeile.Empty == true && dir == FetchDirection.Next)
			{
				if (Kunde != null && Kunde != KontakteItemView.KeineAdresse)
					this._AktuelleKopfzeile.Refresh(Kunde, -1, FetchDirection.Next, _FirmenDaten.Konstanten);
				else
					this._AktuelleKopfzeile.Refresh(-1, FetchDirection.Next, _FirmenDaten.Konstanten);
			}

			// Mirror case: nothing before the current number, so the search restarts below
			// Int32.MaxValue and returns the highest quote. FindNumber and Current get no retry.
			if (this._AktuelleKopfzeile.Empty == true && dir == FetchDirection.Previous)
			{
				if (Kunde != null && Kunde != KontakteItemView.KeineAdresse)
					this._AktuelleKopfzeile.Refresh(Kunde, Int32.MaxValue, FetchDirection.Previous, _FirmenDaten.Konstanten);
				else
					this._AktuelleKopfzeile.Refresh(Int32.MaxValue, FetchDirection.Previous, _FirmenDaten.Konstanten);
			}
			this.SetupDataBindings();
			this.UpdateView();
			// Focus moves to the grid only when there are lines to work on.
			if (this._AktuelleKopfzeile.PositionszeileList.Count > 0) this.positionszeilenOverview1.Select();
		}

		#region Windows.Forms Designer

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelKundeninfo = new System.Windows.Forms.Label();
			this.ComboBoxDrucker = new System.Windows.Forms.ComboBox();
			this.LabelSofortdruck = new System.Windows.Forms.Label();
			this.YesNoSofortdruck = new Teslab.YesNoControl.YesNoControl();
			this.LabelDrucker = new System.Windows.Forms.Label();
			this.LabelAuftragswert = new System.Windows.Forms.Label();
			this.LabelAuftragswertWährung = new System.Windows.Forms.Label();
			this.LabelUSTBetragWährung = new System.Windows.Forms.Label();
			this.LabelUSTBetrag = new System.Windows.Forms.Label();
			this.positionszeilenOverview1 = new DAL.Auftrag.Forms.PositionszeilenOverviewEx_Angebot();
			this.panel2 = new System.Windows.Forms.Panel();
			this.TxtBezeichnung = new System.Windows.Forms.TextBox();
			this.LblBezeichnung = new System.Windows.Forms.Label();
			this.TextBoxAuftragsnummer = new TextBoxKopfzeile();
			this.LabelAuftragsnummer = new System.Windows.Forms.Label();
			this.TextBoxKundennummer = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelMatchcode = new System.Windows.Forms.Label();
			this.TextBoxKundenMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
			this.LabelLabelKundennummer = new System.Windows.Forms.Label();
			this.LabelWarnIfPrinted = new Teslab.BlinkLabel.BlinkLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.LabelBrutto = new System.Windows.Forms.Label();
			this.ComboBoxVersandart = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelKundenVersandart = new System.Windows.Forms.Label();
			this.ComboBoxZahlungsbedingung = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelKundenZahlungsbedingung = new System.Windows.Forms.Label();
			this.ComboBoxLieferbedingung = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelKundenLieferbedingung = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelKundeninfo
			// 
			this.LabelKundeninfo.Location = new System.Drawing.Point(344, 8);
			this.LabelKundeninfo.Name = "LabelKundeninfo";
			this.LabelKundeninfo.Size = new System.Drawing.Size(368, 56);
			this.LabelKundeninfo.TabIndex = 0;
			this.LabelKundeninfo.Text = "Kundeninfo";
			// 
			// ComboBoxDrucker
			// 
			this.ComboBoxDrucker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxDrucker.Location = new System.Drawing.Point(664, 32);
			this.ComboBoxDrucker.Name = "ComboBoxDrucker";
			this.ComboBoxDrucker.Size = new System.Drawing.Size(168, 21);
			this.ComboBoxDrucker.TabIndex = 112;
			// 
			// LabelSofortdruck
			// 
			this.LabelSofortdruck.Location = new System.Drawing.Point(576, 8);
			this.LabelSofortdruck.Name = "LabelSofortdruck";
			this.LabelSofortdruck.Size = new System.Drawing.Size(88, 21);
			this.LabelSofortdruck.TabIndex = 111;
			this.LabelSofortdruck.Text = "Sofortdruck";
			// 
			// YesNoSofortdruck
			// 
			this.YesNoSofortdruck.Auswahl1 = "&Ja";
			this.YesNoSofortdruck.Auswahl2 = "&Nein";
			this.YesNoSofortdruck.Location = new System.Drawing.Point(664, 8);
			this.YesNoSofortdruck.Name = "YesNoSofortdruck";
			this.YesNoSofortdruck.Size = new System.Drawing.Size(136, 24);
			this.YesNoSofortdruck.Value = false;
			this.YesNoSofortdruck.TabIndex = 110;
			// 
			// LabelDrucker
			// 
			this.LabelDrucker.Location = new System.Drawing.Point(576, 32);
			this.LabelDrucker.Name = "LabelDrucker";
			this.LabelDrucker.Size = new System.Drawing.Size(88, 21);
			this.LabelDrucker.TabIndex = 109;
			this.LabelDrucker.Text = "Drucker";
			// 
			// LabelAuftragswert
			// 
			this.LabelAuftragswert.Location = new System.Drawing.Point(8, 8);
			this.LabelAuftragswert.Name = "LabelAuftragswert";
			this.LabelAuftragswert.Size = new System.Drawing.Size(152, 21);
			this.LabelAuftragswert.TabIndex = 3;
			this.LabelAuftragswert.Text = "Auftragswert (Netto)";
			// 
			// LabelAuftragswertWährung
			// 
			this.LabelAuftragswertWährung.Location = new System.Drawing.Point(160, 8);
			this.LabelAuftragswertWährung.Name = "LabelAuftragswertWährung";
			this.LabelAuftragswertWährung.Size = new System.Drawing.Size(104, 21);
			this.LabelAuftragswertWährung.TabIndex = 4;
			this.LabelAuftragswertWährung.Text = "Auftragswert";
			// 
			// LabelUSTBetragWährung
			// 
			this.LabelUSTBetragWährung.Location = new System.Drawing.Point(160, 32);
			this.LabelUSTBetragWährung.Name = "LabelUSTBetragWährung";
			this.LabelUSTBetragWährung.Size = new System.Drawing.Size(104, 21);
			this.LabelUSTBetragWährung.TabIndex = 1;
			this.LabelUSTBetragWährung.Text = "USTBetrag";
			// 
			// LabelUSTBetrag
			// 
			this.LabelUSTBetrag.Location = new System.Drawing.Point(8, 32);
			this.LabelUSTBetrag.Name = "LabelUSTBetrag";
			this.LabelUSTBetrag.Size = new System.Drawing.Size(152, 21);
			this.LabelUSTBetrag.TabIndex = 2;
			this.LabelUSTBetrag.Text = "UST - Betrag";
			// 
			// positionszeilenOverview1
			// 
			this.positionszeilenOverview1.BackColor = System.Drawing.SystemColors.Info;
			this.positionszeilenOverview1.BigFont = false;
			this.positionszeilenOverview1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.positionszeilenOverview1.Font = new System.Drawing.Font("Arial", 8F);
			this.positionszeilenOverview1.Location = new System.Drawing.Point(0, 104);
			this.positionszeilenOverview1.Name = "positionszeilenOverview1";
			this.positionszeilenOverview1.SelectedIndex = 0;
			this.positionszeilenOverview1.Size = new System.Drawing.Size(840, 368);
			this.positionszeilenOverview1.TabIndex = 602;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.TxtBezeichnung);
			this.panel2.Controls.Add(this.LblBezeichnung);
			this.panel2.Controls.Add(this.TextBoxAuftragsnummer);
			this.panel2.Controls.Add(this.LabelAuftragsnummer);
			this.panel2.Controls.Add(this.TextBoxKundennummer);
			this.panel2.Controls.Add(this.LabelMatchcode);
			this.panel2.Controls.Add(this.TextBoxKundenMatchCode);
			this.panel2.Controls.Add(this.LabelLabelKundennummer);
			this.panel2.Controls.Add(this.LabelKundeninfo);
			this.panel2.Controls.Add(this.LabelWarnIfPrinted);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(840, 104);
			this.panel2.TabIndex = 603;
			// 
			// TxtBezeichnung
			// 
			this.TxtBezeichnung.Location = new System.Drawing.Point(136, 80);
			this.TxtBezeichnung.MaxLength = 50;
			this.TxtBezeichnung.Name = "TxtBezeichnung";
			this.TxtBezeichnung.Size = new System.Drawing.Size(240, 20);
			this.TxtBezeichnung.TabIndex = 609;
			this.TxtBezeichnung.Visible = false;
			// 
			// LblBezeichnung
			// 
			this.LblBezeichnung.Location = new System.Drawing.Point(8, 80);
			this.LblBezeichnung.Name = "LblBezeichnung";
			this.LblBezeichnung.Size = new System.Drawing.Size(112, 21);
			this.LblBezeichnung.TabIndex = 608;
			this.LblBezeichnung.Text = "Bezeichnung";
			this.LblBezeichnung.Visible = false;
			// 
			// TextBoxAuftragsnummer
			// 
			this.TextBoxAuftragsnummer.DefaultValue = null;
			this.TextBoxAuftragsnummer.KopfzeileItemView = null;
			this.TextBoxAuftragsnummer.Location = new System.Drawing.Point(136, 56);
			this.TextBoxAuftragsnummer.MaxLength = 8;
			this.TextBoxAuftragsnummer.Name = "TextBoxAuftragsnummer";
			this.TextBoxAuftragsnummer.SearchColumn = KopfzeileViewListSortColumns.Verwaltungsnummer;
			this.TextBoxAuftragsnummer.Size = new System.Drawing.Size(112, 20);
			this.TextBoxAuftragsnummer.TabIndex = 42;
			this.TextBoxAuftragsnummer.Text = "-1";
			this.TextBoxAuftragsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAuftragsnummer.Verwaltungsnummer = -1;
			this.TextBoxAuftragsnummer.KopfzeileChanged += new System.EventHandler(this.TextBoxAuftragsnummer_KopfzeileChanged);
			// 
			// LabelAuftragsnummer
			// 
			this.LabelAuftragsnummer.Location = new System.Drawing.Point(8, 56);
			this.LabelAuftragsnummer.Name = "LabelAuftragsnummer";
			this.LabelAuftragsnummer.Size = new System.Drawing.Size(112, 21);
			this.LabelAuftragsnummer.TabIndex = 41;
			this.LabelAuftragsnummer.Text = "Auftragsnummer";
			// 
			// TextBoxKundennummer
			// 
			this.TextBoxKundennummer.DefaultValue = null;
			this.TextBoxKundennummer.KontaktView = null;
			this.TextBoxKundennummer.Location = new System.Drawing.Point(136, 8);
			this.TextBoxKundennummer.MaxLength = 6;
			this.TextBoxKundennummer.Name = "TextBoxKundennummer";
			this.TextBoxKundennummer.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Nummer;
			this.TextBoxKundennummer.Size = new System.Drawing.Size(192, 20);
			this.TextBoxKundennummer.TabIndex = 33;
			this.TextBoxKundennummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelMatchcode
			// 
			this.LabelMatchcode.Location = new System.Drawing.Point(8, 32);
			this.LabelMatchcode.Name = "LabelMatchcode";
			this.LabelMatchcode.Size = new System.Drawing.Size(112, 21);
			this.LabelMatchcode.TabIndex = 32;
			this.LabelMatchcode.Text = "MatchCode";
			// 
			// TextBoxKundenMatchCode
			// 
			this.TextBoxKundenMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxKundenMatchCode.DefaultValue = null;
			this.TextBoxKundenMatchCode.KontaktView = null;
			this.TextBoxKundenMatchCode.Location = new System.Drawing.Point(136, 32);
			this.TextBoxKundenMatchCode.MaxLength = 45;
			this.TextBoxKundenMatchCode.Name = "TextBoxKundenMatchCode";
			this.TextBoxKundenMatchCode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.MatchCode;
			this.TextBoxKundenMatchCode.Size = new System.Drawing.Size(152, 20);
			this.TextBoxKundenMatchCode.TabIndex = 34;
			// 
			// LabelLabelKundennummer
			// 
			this.LabelLabelKundennummer.Location = new System.Drawing.Point(8, 8);
			this.LabelLabelKundennummer.Name = "LabelLabelKundennummer";
			this.LabelLabelKundennummer.Size = new System.Drawing.Size(108, 21);
			this.LabelLabelKundennummer.TabIndex = 31;
			this.LabelLabelKundennummer.Text = "Kundennummer";
			// 
			// LabelWarnIfPrinted
			// 
			this.LabelWarnIfPrinted.Blinken = true;
			this.LabelWarnIfPrinted.BlinkFarbe = System.Drawing.Color.Red;
			this.LabelWarnIfPrinted.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelWarnIfPrinted.ForeColor = System.Drawing.Color.Red;
			this.LabelWarnIfPrinted.Location = new System.Drawing.Point(384, 80);
			this.LabelWarnIfPrinted.Name = "LabelWarnIfPrinted";
			this.LabelWarnIfPrinted.Size = new System.Drawing.Size(328, 21);
			this.LabelWarnIfPrinted.TabIndex = 605;
			this.LabelWarnIfPrinted.Text = "Achtung: Rechnung wurde bereits gedruckt!";
			this.LabelWarnIfPrinted.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.LabelBrutto);
			this.panel1.Controls.Add(this.ComboBoxVersandart);
			this.panel1.Controls.Add(this.LabelKundenVersandart);
			this.panel1.Controls.Add(this.ComboBoxZahlungsbedingung);
			this.panel1.Controls.Add(this.LabelKundenZahlungsbedingung);
			this.panel1.Controls.Add(this.ComboBoxLieferbedingung);
			this.panel1.Controls.Add(this.LabelKundenLieferbedingung);
			this.panel1.Controls.Add(this.ComboBoxDrucker);
			this.panel1.Controls.Add(this.LabelSofortdruck);
			this.panel1.Controls.Add(this.YesNoSofortdruck);
			this.panel1.Controls.Add(this.LabelDrucker);
			this.panel1.Controls.Add(this.LabelAuftragswert);
			this.panel1.Controls.Add(this.LabelAuftragswertWährung);
			this.panel1.Controls.Add(this.LabelUSTBetragWährung);
			this.panel1.Controls.Add(this.LabelUSTBetrag);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 472);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(840, 80);
			this.panel1.TabIndex = 604;
			// 
			// LabelBrutto
			// 
			this.LabelBrutto.Location = new System.Drawing.Point(160, 56);
			this.LabelBrutto.Name = "LabelBrutto";
			this.LabelBrutto.Size = new System.Drawing.Size(104, 21);
			this.LabelBrutto.TabIndex = 197;
			this.LabelBrutto.Text = "Brutto Betrag";
			// 
			// ComboBoxVersandart
			// 
			this.ComboBoxVersandart.DefaultValue = null;
			this.ComboBoxVersandart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVersandart.Konstanten = null;
			this.ComboBoxVersandart.Location = new System.Drawing.Point(376, 8);
			this.ComboBoxVersandart.Name = "ComboBoxVersandart";
			this.ComboBoxVersandart.SelectedKonstante = null;
			this.ComboBoxVersandart.SelectedKonstanteNummer = -1;
			this.ComboBoxVersandart.SelectedKonstanteWert = "";
			this.ComboBoxVersandart.Size = new System.Drawing.Size(192, 21);
			this.ComboBoxVersandart.TabIndex = 194;
			// 
			// LabelKundenVersandart
			// 
			this.LabelKundenVersandart.Location = new System.Drawing.Point(264, 8);
			this.LabelKundenVersandart.Name = "LabelKundenVersandart";
			this.LabelKundenVersandart.Size = new System.Drawing.Size(112, 21);
			this.LabelKundenVersandart.TabIndex = 192;
			this.LabelKundenVersandart.Text = "Versandart";
			// 
			// ComboBoxZahlungsbedingung
			// 
			this.ComboBoxZahlungsbedingung.DefaultValue = null;
			this.ComboBoxZahlungsbedingung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxZahlungsbedingung.Konstanten = null;
			this.ComboBoxZahlungsbedingung.Location = new System.Drawing.Point(376, 56);
			this.ComboBoxZahlungsbedingung.Name = "ComboBoxZahlungsbedingung";
			this.ComboBoxZahlungsbedingung.SelectedKonstante = null;
			this.ComboBoxZahlungsbedingung.SelectedKonstanteNummer = -1;
			this.ComboBoxZahlungsbedingung.SelectedKonstanteWert = "";
			this.ComboBoxZahlungsbedingung.Size = new System.Drawing.Size(192, 21);
			this.ComboBoxZahlungsbedingung.TabIndex = 196;
			// 
			// LabelKundenZahlungsbedingung
			// 
			this.LabelKundenZahlungsbedingung.Location = new System.Drawing.Point(264, 56);
			this.LabelKundenZahlungsbedingung.Name = "LabelKundenZahlungsbedingung";
			this.LabelKundenZahlungsbedingung.Size = new System.Drawing.Size(112, 21);
			this.LabelKundenZahlungsbedingung.TabIndex = 193;
			this.LabelKundenZahlungsbedingung.Text = "Zahlungsbedingung";
			// 
			// ComboBoxLieferbedingung
			// 
			this.ComboBoxLieferbedingung.DefaultValue = null;
			this.ComboBoxLieferbedingung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxLieferbedingung.Konstanten = null;
			this.ComboBoxLieferbedingung.Location = new System.Drawing.Point(376, 32);
			this.ComboBoxLieferbedingung.Name = "ComboBoxLieferbedingung";
			this.ComboBoxLieferbedingung.SelectedKonstante = null;
			this.ComboBoxLieferbedingung.SelectedKonstanteNummer = -1;
			this.ComboBoxLieferbedingung.SelectedKonstanteWert = "";
			this.ComboBoxLieferbedingung.Size = new System.Drawing.Size(192, 21);
			this.ComboBoxLieferbedingung.TabIndex = 195;
			// 
			// LabelKundenLieferbedingung
			// 
			this.LabelKundenLieferbedingung.Location = new System.Drawing.Point(264, 32);
			this.LabelKundenLieferbedingung.Name = "LabelKundenLieferbedingung";
			this.LabelKundenLieferbedingung.Size = new System.Drawing.Size(112, 21);
			this.LabelKundenLieferbedingung.TabIndex = 191;
			this.LabelKundenLieferbedingung.Text = "Lieferbedingung";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 21);
			this.label1.TabIndex = 3;
			this.label1.Text = "Gesamtwert (Brutto)";
			// 
			// AngebotSchnellerfassungControl
			// 
			this.Controls.Add(this.positionszeilenOverview1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.HeaderText = "Schnellerfassung Angebote";
			this.Name = "AngebotSchnellerfassungControl";
			this.ProgID = "P120:";
			this.Size = new System.Drawing.Size(840, 552);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reports success without binding anything here; the bindings are set and removed through
		/// SetupDataBindings and ClearDataBindings.
		/// </summary>
		public override bool BindToData()
		{
			return true;
		}

		/// <summary>
		/// Has two branches: a loaded quote fills every field from the header, while an empty
		/// header shows only the current customer's details and disables editing.
		/// </summary>
		public override void UpdateView()
		{
			if (this._AktuelleKopfzeile.Empty == false)
			{
				KopfzeileItem Angebotkopfzeile = this._AktuelleKopfzeile;
				// A quote that is new and not yet saved locks the number box, so the user cannot
				// jump away by number.
				this.TextBoxAuftragsnummer.Enabled = (Angebotkopfzeile.ItemState != DALItemState.New);
				this.KundenTextBoxes.KontaktView = Angebotkopfzeile.Kunde;
				// Read back from the boxes so the field matches what they hold after the
				// assignment.
				this._AktuellerKunde = this.KundenTextBoxes.KontaktView;
				this.positionszeilenOverview1.Angebot = this._AktuelleKopfzeile;
				String Kundentext = this._AktuelleKopfzeile.Kundenname;
				String Telefon    = Angebotkopfzeile.Kunde.Telefon;
				if (Telefon.Length>0)
					Kundentext += "\nTel: " + Telefon;
				LabelKundeninfo.Text = Angebotkopfzeile.Kunde.Nummer.ToString()+"\n"+Kundentext;

				this.TextBoxAuftragsnummer.KopfzeileItemView = new KopfzeileItemView(this._AktuelleKopfzeile);

				// Amounts use the Vorkalkulation basis and the pattern ###,###,##0.00. For
				// example, 1234.5 becomes 1,234.50 where the culture uses a comma group separator,
				// followed by the currency name.
				this.LabelAuftragswertWährung.Text       = _AktuelleKopfzeile.NettoAuftragswert(Berechnungsgrundlage.Vorkalkulation).ToString("###,###,##0.00")+" "+Angebotkopfzeile.Währung.Bezeichnung;
				this.LabelUSTBetragWährung.Text          = _AktuelleKopfzeile.USTBetrag(Berechnungsgrundlage.Vorkalkulation).ToString("###,###,##0.00")+" "+Angebotkopfzeile.Währung.Bezeichnung;
				this.LabelBrutto.Text					 = _AktuelleKopfzeile.BruttoAuftragswert(Berechnungsgrundlage.Vorkalkulation).ToString("###,###,##0.00")+" "+Angebotkopfzeile.Währung.Bezeichnung;

				this.positionszeilenOverview1.Enabled = true;
				this.panel1.Enabled = true;
				KopfzeileItem Angebot = this._AktuelleKopfzeile;
				this.ComboBoxLieferbedingung.SelectedDALItemView = Angebot.Lieferbedingung;
				this.ComboBoxVersandart.SelectedDALItemView = Angebot.Versandart;
				this.ComboBoxZahlungsbedingung.SelectedDALItemView = Angebot.Zahlungsbedingung;
				this.TxtBezeichnung.Text = Angebot.Bezeichnung;
			}
			else
			{
				// Footer panel and grid are disabled so no positions or conditions can be entered
				// without a quote. The customer text joins the name parts and trims them, so
				// missing parts leave no leading or trailing blanks.
				this.LabelWarnIfPrinted.Visible = false;
				this.TextBoxAuftragsnummer.Enabled = true;
				this.positionszeilenOverview1.Angebot = null;
				String Kundentext = (_AktuellerKunde.Name +" "+_AktuellerKunde.Zuname+" "+_AktuellerKunde.Name2+" "+_AktuellerKunde.Name3).Trim();
				Kundentext += "\n" + _AktuellerKunde.Adresse;
				String Telefon = _AktuellerKunde.Telefon;
				if (Telefon.Length>0)
					Kundentext += "\nTel:" + Telefon;
				LabelKundeninfo.Text = Kundentext;
				this.TextBoxAuftragsnummer.KopfzeileItemView = KopfzeileItemView.LeereKopfzeile;
				this.positionszeilenOverview1.Enabled = false;
				this.panel1.Enabled = false;
				LabelAuftragswertWährung.Text   = "";
				LabelUSTBetragWährung.Text      = "";
				this.LabelBrutto.Text = "";
				this.TxtBezeichnung.Text = "";
			}

			// The number lookup is refreshed on every view update whenever a customer is set.
			if (this._AktuellerKunde != null)
				this.TextBoxAuftragsnummer.KopfzeileViewList = this._FirmenDaten.AngebotViewList(this._AktuellerKunde, false);

			// The Bezeichnung field and its label are shown only when the project switch text
			// contains one of the two marker substrings tested.
			bool bAnzeigen = false;
			if (this._FirmenDaten.Projektschalter(ProjektschalterID.Auf_hinweis_bei_Garantie).IndexOf("RIST") > -1) bAnzeigen = true;
			else if (this._FirmenDaten.Projektschalter(ProjektschalterID.Auf_hinweis_bei_Garantie).IndexOf("MIBEDOR") > -1) bAnzeigen = true;
			LblBezeichnung.Visible = bAnzeigen;
			this.TxtBezeichnung.Visible = bAnzeigen;
		}

		/// <summary>
		/// Creates a quote for the customer whose number is in the box. A parse or lookup failure
		/// is swallowed, which leaves the contact empty, and the method then returns without
		/// change.
		/// </summary>
		protected void New_Click(object sender, System.EventArgs e)
		{
			if (this._AktuellerKunde == KontakteItemView.KeineAdresse) return;

			Int32 KundenNummer = 0;
			Kontakt KundenKontakt = new Kontakt(this._FirmenDaten);
			try
			{
				KundenNummer = Int32.Parse(this.TextBoxKundennummer.Text);
				KundenKontakt.Refresh(KundenNummer,FetchDirection.Current);
			}
				catch{}
			if (KundenKontakt.Empty == true) return;

			this.CancelCurrentEdit();
			this.ClearDataBindings();
			// The new header takes the firm's default execution type for quotes and no separate
			// invoice address.
			this._AktuelleKopfzeile.New(_FirmenDaten.Standardwerte[Konstanten.KonstantenKennung.Durchführungsart_Angebot], KundenKontakt,Standardwerte.KeineRechnungsanschrift, _FirmenDaten);
			// Saved right away, before any position exists; the grid then opens the first new
			// position.
			this._AktuelleKopfzeile.Update();
			this.SetupDataBindings();

			this.UpdateView();
			this.positionszeilenOverview1.Select();

			this.positionszeilenOverview1.New_Position(this, System.EventArgs.Empty);
		}
	
		/// <summary>
		/// Passes no customer, so browsing runs across all customers' quotes and the customer boxes
		/// follow each loaded quote.
		/// </summary>
		protected void Backward_Click(object sender, System.EventArgs e)
		{
			if (this._AktuelleKopfzeile.Empty == true) return;
			KopfzeileItem Angebot = this._AktuelleKopfzeile;
			Int32 VZBNummer = (Angebot==null?Int32.MaxValue:Angebot.Verwaltungsnummer);
			this.SwitchToAngebot(null,VZBNummer,FetchDirection.Previous);

		}
		
		/// <summary>
		/// Same as Backward_Click in the other direction; past the last quote SwitchToAngebot wraps
		/// to the first.
		/// </summary>
		protected void Forward_Click(object sender, System.EventArgs e)
		{
			if (this._AktuelleKopfzeile.Empty == true) return;
			KopfzeileItem Angebot = this._AktuelleKopfzeile;
			Int32 VZBNummer = (Angebot==null?-1:Angebot.Verwaltungsnummer);

			this.SwitchToAngebot(null,VZBNummer,FetchDirection.Next);
		}

		protected void Delete_Click(object sender, System.EventArgs e)
		{
			if (this._AktuelleKopfzeile.Empty == true) return;

			// Only a stored quote asks for confirmation, and No is the default button.
			if (this._AktuelleKopfzeile.ItemState != DALItemState.New)
			{
				DialogResult result = MessageBox.Show(null,"Soll das aktuelle Angebot tatsächlich gelöscht werden?" ,"Sicherheitsabfrage",MessageBoxButtons.YesNo,MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.No) return;
			}

			this.CancelCurrentEdit();
			this.ClearDataBindings();
			KopfzeileItem Angebot = this._AktuelleKopfzeile;
			// Number captured before Delete, so the move afterwards goes to the quote just below
			// it for the same customer, wrapping to the highest if none is below.
			Int32 VZBNummer = (Angebot==null?Int32.MaxValue:Angebot.Verwaltungsnummer);
			this._AktuelleKopfzeile.Delete();
			this.SwitchToAngebot(this._AktuellerKunde,VZBNummer,FetchDirection.Previous);
		}

		/// <summary>
		/// Commits the edit, copies the three condition combos and the Bezeichnung into the header,
		/// marks it as captured and flags it for printing. It saves in the finally block on every
		/// path that passes the empty check.
		/// </summary>
		protected void Save_Click(object sender, System.EventArgs e)
		{
			this.EndCurrentEdit();
			this.ClearDataBindings();

			if (this._AktuelleKopfzeile.Empty == true) return;

			KonstantenItemView AngebotErfasst = _FirmenDaten.Programmsteuerkonstanten.Angebot_erfasst;

			KopfzeileItem Angebot = this._AktuelleKopfzeile;
			
			Angebot.Versandart           = ((ComboBoxVersandart).SelectedKonstante as KonstantenItemView);
			Angebot.Lieferbedingung      = ((ComboBoxLieferbedingung).SelectedKonstante as KonstantenItemView);
			Angebot.Zahlungsbedingung    = ((ComboBoxZahlungsbedingung).SelectedKonstante as KonstantenItemView);
			Angebot.Bezeichnung			 = TxtBezeichnung.Text;

			Angebot.Status = AngebotErfasst;
			
			if (Angebot.Status == AngebotErfasst)
				Angebot.RE_Drucken         = true;

			try
			{
				// Returning here still runs the finally block, so the quote is saved, but
				// UpdateView is skipped.
				if (YesNoSofortdruck.Value == false) return;
				Programmsteuerkonstanten Steuerkonstanten = this._FirmenDaten.Programmsteuerkonstanten;
				// Prints only while the status number is below the printed status. It creates the
				// document record, loads its data set, builds the report and prints
				// Anzahl_Angebote copies.
				if (Angebot.Status.Nummer < Steuerkonstanten.Angebot_gedruckt.Nummer)
				{
					Guid kzBelegGuid       = this._AktuelleKopfzeile.AngebotErstellen(Angebot.ANPreisJN,Angebot.ANSummeJN);
					DataSet data           = Kopfzeile.Beleg(this._FirmenDaten.Database.ServerConnection,this._FirmenDaten.Tabellennamen, kzBelegGuid, Belegart.Angebot);
					MLReport doc           = DAL.Auftrag.Reports.ABRELI.Create(this._FirmenDaten, data, Belegart.Angebot, DAL.Common.Reports.Drucker.Standarddrucker, _FirmenDaten.Projektschalter(DAL.Konstanten.ProjektschalterID.Auf_hinweis_bei_Garantie), false);
					this.Print(doc,Angebot.Anzahl_Angebote,true);
					return;
				}
			}
			catch(Exception exc)
			{
				// A failure is shown as a warning; execution then continues to the save in finally
				// and to UpdateView.
				MessageBox.Show(exc.Message,exc.GetType().ToString(),MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally
			{
				// A header already deleted is not written back.
				if (_AktuelleKopfzeile.ItemState != DALItemState.AlreadyDeleted)
					this._AktuelleKopfzeile.Update();
				this.positionszeilenOverview1.EndEdit();
			}
			this.UpdateView();
		}

		protected void Print(MLReport doc, Int32 Count, bool PrintCopy)
		{
			// A copy count of zero or less prints nothing and shows no preview.
			if (Count <= 0) return;
			// Indexes follow InitViewLists. For example, index 3 sets the printer name to the
			// entry at position 3, index 1 opens the preview, and index 0 keeps the report's
			// default printer.
			if (this.ComboBoxDrucker.SelectedIndex > 1)
				((PrintDocument)doc).PrinterSettings.PrinterName = this.ComboBoxDrucker.SelectedItem as String;
			if (this.ComboBoxDrucker.SelectedIndex != 1)
				doc.PrintToPrinter(Count,PrintCopy);
			else
			{
				MLReportPreview.Show(doc);
			}
		}


		protected void Change_FontSize(object sender, System.EventArgs e)
		{
			// Toggles between the normal and large grid font on each Ctrl+F.
			positionszeilenOverview1.BigFont = !positionszeilenOverview1.BigFont;
		}


		private void PositionChanged(object sender, EventArgs e)
		{
			this.UpdateView();
		}

		/// <summary>
		/// Looks up the typed number exactly, limited to the customer in the number box; when the
		/// number is not found there is no wrap-around.
		/// </summary>
		private void TextBoxAuftragsnummer_KopfzeileChanged(object sender, System.EventArgs e)
		{
			this.SwitchToAngebot(this.TextBoxKundennummer.KontaktView,this.TextBoxAuftragsnummer.KopfzeileItemView.Verwaltungsnummer,FetchDirection.FindNumber);
		}
	}
}
