/*
 * Second mask of a header (Kopfzeile) shown inside an AuftragControl. OnCreateControl finds that
 * AuftragControl as the parent, and InitViewLists and BindToData do nothing until it is set.
 * InitViewLists fills the constant combo boxes from the company constants and the printer list.
 * BindToData binds most controls to the current KopfzeileItem, while Lager and Auftragsrabatt are
 * copied by hand and written back in Save_Click. UpdateView shows customer, net value, tax and a
 * UID warning, and Print sends a report to the chosen output.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Konstanten;
using DAL.Konstanten.Forms;
using Teslab.YesNoControl;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Maske 2 eines Belegkopfs (Auftrag, Materialschein): Daten, Lager, Rabatt, Konditionen und die Schalter für den
	/// Druck. Speichern (F6) schreibt die Kopfzeile mit ihren Positionen und kehrt zur Maske 1 zurück; Positionen (F5)
	/// zeigt die Positionen. Print druckt einen Beleg auf dem gewählten Drucker oder zeigt ihn am Bildschirm.
	/// DateTimeRechnungsdatum legen die abgeleiteten Masken an, die ein Rechnungsdatum haben.
	/// </summary>
	public class Kopfzeile2Control : ControlBaseFirmenDaten
	{
		#region Steuerelemente
		/// <summary>
		/// Null in design mode or when the parent is not an AuftragControl; every command and
		/// binding method reaches the header through it.
		/// </summary>
		protected AuftragControl _AuftragControl = null;
		protected Panel panel1;
		protected DateTimePicker DateTimeRechnungsdatum;
		protected ComboBox ComboBoxAuftragsrabattArt;
		protected ComboBox ComboBoxDrucker;
		protected ZahlungsbedingungControl ZahlungsbedingungKunden;
		protected Label LabelAuftragsdatum;
		protected Label LabelLieferdatum;
		protected Label LabelAngebotsdatum;
		protected Label LabelValutadatum;
		protected Label LabelLager;
		protected Label LabelAuftragsrabatt;
		protected Label LabelKundenZahlungsbedingung;
		protected Label LabelKundenLieferbedingung;
		protected Label LabelKundenVersandart;
		protected Label LabelBankverbindungstext;
		protected Label LabelKundenRechnungsart;
		protected Label LabelUSTBefreiungstext;
		protected Label LabelAuftragswert;
		protected Label LabelUSTBetrag;
		protected Label LabelAnzahlAusdrucke;
		protected Label LabelSofortdruck;
		protected Label LabelAuftragsbestätigung;
		protected Label LabelAuftragsbestätigungMitPreis;
		protected Label LabelLieferschein;
		protected Label LabelLieferscheinMitPreis;
		protected Label label1;
		protected Label LabelVertreterAndrucken;
		protected Label LabelLieferscheinnummer;
		protected Label LabelDrucker;
		protected Label LabelKundeninfo;
		protected Label LabelKeineSammelrechnung;
		protected Label LabelAuftragswertWährung;
		protected Label LabelUSTBetragWährung;
		protected Label LabelWarnInvalidUID;
		protected YesNoControl YesNoValutadatum;
		protected YesNoControl YesNoSofortdruck;
		protected YesNoControl YesNoAuftragsbestätigung;
		protected YesNoControl YesNoAuftragsbestätigungMitPreis;
		protected YesNoControl YesNoLieferschein;
		protected YesNoControl YesNoLieferscheinMitPreis;
		protected YesNoControl YesNoFirmenLogo;
		protected YesNoControl YesNoVertreterAndrucken;
		protected DateTimePicker DateTimeAuftragsdatum;
		protected DateTimePicker DateTimeLieferdatum;
		protected DateTimePicker DateTimeAngebotsdatum;
		protected DateTimePicker DateTimeValutadatum;
		protected ComboBoxKonstante ComboBoxLager;
		protected ComboBoxKonstante ComboBoxZahlungsbedingung;
		protected ComboBoxKonstante ComboBoxLieferbedingung;
		protected ComboBoxKonstante ComboBoxVersandart;
		protected ComboBoxKonstante ComboBoxBankverbindungstext;
		protected ComboBoxKonstante ComboBoxRechnungsart;
		protected ComboBoxKonstante ComboBoxUSTBefreiungstext;
		protected TextBox TextBoxAuftragsrabatt;
		protected TextBox TextBoxKundenAnzahlAuftragsbestätigungen;
		protected TextBox TextBoxKundenAnzahlLieferscheine;
		protected TextBox TextBoxKundenAnzahlRechnungen;
		protected TextBox TextBoxLieferscheinnummer;
		#endregion

		#region Konstruktion
		/// <summary>
		/// No company data is passed to the base; the mask reads it through
		/// _AuftragControl._FirmenDaten.
		/// </summary>
		public Kopfzeile2Control() : base(null)
		{
			InitializeComponent();
			AddMenuItem("Positionen", new EventHandler(Positionen_Click), Shortcut.F5);
			AddMenuItem("Speichern", new EventHandler(Save_Click), Shortcut.F6);
		}

		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.ComboBoxAuftragsrabattArt = new ComboBox();
			this.ComboBoxDrucker = new ComboBox();
			this.ZahlungsbedingungKunden = new ZahlungsbedingungControl();
			this.LabelAuftragsdatum = new Label();
			this.LabelLieferdatum = new Label();
			this.LabelAngebotsdatum = new Label();
			this.LabelValutadatum = new Label();
			this.LabelLager = new Label();
			this.LabelAuftragsrabatt = new Label();
			this.LabelKundenZahlungsbedingung = new Label();
			this.LabelKundenLieferbedingung = new Label();
			this.LabelKundenVersandart = new Label();
			this.LabelBankverbindungstext = new Label();
			this.LabelKundenRechnungsart = new Label();
			this.LabelUSTBefreiungstext = new Label();
			this.LabelAuftragswert = new Label();
			this.LabelUSTBetrag = new Label();
			this.LabelAnzahlAusdrucke = new Label();
			this.LabelSofortdruck = new Label();
			this.LabelAuftragsbestätigung = new Label();
			this.LabelAuftragsbestätigungMitPreis = new Label();
			this.LabelLieferschein = new Label();
			this.LabelLieferscheinMitPreis = new Label();
			this.label1 = new Label();
			this.LabelVertreterAndrucken = new Label();
			this.LabelLieferscheinnummer = new Label();
			this.LabelDrucker = new Label();
			this.LabelKundeninfo = new Label();
			this.LabelKeineSammelrechnung = new Label();
			this.LabelAuftragswertWährung = new Label();
			this.LabelUSTBetragWährung = new Label();
			this.LabelWarnInvalidUID = new Label();
			this.YesNoValutadatum = new YesNoControl();
			this.YesNoSofortdruck = new YesNoControl();
			this.YesNoAuftragsbestätigung = new YesNoControl();
			this.YesNoAuftragsbestätigungMitPreis = new YesNoControl();
			this.YesNoLieferschein = new YesNoControl();
			this.YesNoLieferscheinMitPreis = new YesNoControl();
			this.YesNoFirmenLogo = new YesNoControl();
			this.YesNoVertreterAndrucken = new YesNoControl();
			this.DateTimeAuftragsdatum = new DateTimePicker();
			this.DateTimeLieferdatum = new DateTimePicker();
			this.DateTimeAngebotsdatum = new DateTimePicker();
			this.DateTimeValutadatum = new DateTimePicker();
			this.ComboBoxLager = new ComboBoxKonstante();
			this.ComboBoxZahlungsbedingung = new ComboBoxKonstante();
			this.ComboBoxLieferbedingung = new ComboBoxKonstante();
			this.ComboBoxVersandart = new ComboBoxKonstante();
			this.ComboBoxBankverbindungstext = new ComboBoxKonstante();
			this.ComboBoxRechnungsart = new ComboBoxKonstante();
			this.ComboBoxUSTBefreiungstext = new ComboBoxKonstante();
			this.TextBoxAuftragsrabatt = new TextBox();
			this.TextBoxKundenAnzahlAuftragsbestätigungen = new TextBox();
			this.TextBoxKundenAnzahlLieferscheine = new TextBox();
			this.TextBoxKundenAnzahlRechnungen = new TextBox();
			this.TextBoxLieferscheinnummer = new TextBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();

			Neu(this.LabelAuftragsdatum, "LabelAuftragsdatum", 8, 8, 140);
			this.LabelAuftragsdatum.Text = "Auftragsdatum";
			Neu(this.LabelLieferdatum, "LabelLieferdatum", 8, 32, 140);
			this.LabelLieferdatum.Text = "Lieferdatum";
			Neu(this.LabelAngebotsdatum, "LabelAngebotsdatum", 8, 56, 140);
			this.LabelAngebotsdatum.Text = "Angebotsdatum";
			Neu(this.LabelValutadatum, "LabelValutadatum", 8, 80, 140);
			this.LabelValutadatum.Text = "Valutadatum";
			Neu(this.LabelLager, "LabelLager", 8, 104, 140);
			this.LabelLager.Text = "Lager";
			Neu(this.LabelAuftragsrabatt, "LabelAuftragsrabatt", 8, 128, 140);
			this.LabelAuftragsrabatt.Text = "Auftragsrabatt";
			Neu(this.LabelKundenZahlungsbedingung, "LabelKundenZahlungsbedingung", 8, 184, 140);
			this.LabelKundenZahlungsbedingung.Text = "Zahlungsbedingung";
			Neu(this.LabelKundenLieferbedingung, "LabelKundenLieferbedingung", 8, 232, 140);
			this.LabelKundenLieferbedingung.Text = "Lieferbedingung";
			Neu(this.LabelKundenVersandart, "LabelKundenVersandart", 8, 256, 140);
			this.LabelKundenVersandart.Text = "Versandart";
			Neu(this.LabelBankverbindungstext, "LabelBankverbindungstext", 8, 280, 140);
			this.LabelBankverbindungstext.Text = "Bankverbindungstext";
			Neu(this.LabelKundenRechnungsart, "LabelKundenRechnungsart", 8, 304, 140);
			this.LabelKundenRechnungsart.Text = "Rechnungsart";
			Neu(this.LabelUSTBefreiungstext, "LabelUSTBefreiungstext", 8, 328, 140);
			this.LabelUSTBefreiungstext.Text = "USt-Befreiungstext";
			Neu(this.LabelAuftragswert, "LabelAuftragswert", 8, 352, 140);
			this.LabelAuftragswert.Text = "Auftragswert netto";
			Neu(this.LabelUSTBetrag, "LabelUSTBetrag", 8, 376, 140);
			this.LabelUSTBetrag.Text = "USt-Betrag";
			Neu(this.LabelAnzahlAusdrucke, "LabelAnzahlAusdrucke", 420, 8, 140);
			this.LabelAnzahlAusdrucke.Text = "Anzahl Ausdrucke";
			Neu(this.LabelSofortdruck, "LabelSofortdruck", 420, 32, 140);
			this.LabelSofortdruck.Text = "Sofortdruck";
			Neu(this.LabelAuftragsbestätigung, "LabelAuftragsbestätigung", 420, 56, 140);
			this.LabelAuftragsbestätigung.Text = "Auftragsbestätigung";
			Neu(this.LabelAuftragsbestätigungMitPreis, "LabelAuftragsbestätigungMitPreis", 420, 80, 140);
			this.LabelAuftragsbestätigungMitPreis.Text = "AB mit Preis";
			Neu(this.LabelLieferschein, "LabelLieferschein", 420, 104, 140);
			this.LabelLieferschein.Text = "Lieferschein";
			Neu(this.LabelLieferscheinMitPreis, "LabelLieferscheinMitPreis", 420, 128, 140);
			this.LabelLieferscheinMitPreis.Text = "Lieferschein mit Preis";
			Neu(this.label1, "label1", 420, 152, 140);
			this.label1.Text = "Firmenlogo";
			Neu(this.LabelVertreterAndrucken, "LabelVertreterAndrucken", 420, 176, 140);
			this.LabelVertreterAndrucken.Text = "Vertreter andrucken";
			Neu(this.LabelLieferscheinnummer, "LabelLieferscheinnummer", 420, 200, 140);
			this.LabelLieferscheinnummer.Text = "Lieferscheinnummer";
			Neu(this.LabelDrucker, "LabelDrucker", 420, 224, 140);
			this.LabelDrucker.Text = "Drucker";
			Neu(this.LabelKundeninfo, "LabelKundeninfo", 420, 400, 400);
			Neu(this.LabelKeineSammelrechnung, "LabelKeineSammelrechnung", 160, 304, 240);
			this.LabelKeineSammelrechnung.Text = "keine Sammelrechnung (andere Währung)";
			Neu(this.LabelAuftragswertWährung, "LabelAuftragswertWährung", 160, 352, 140);
			Neu(this.LabelUSTBetragWährung, "LabelUSTBetragWährung", 160, 376, 140);
			Neu(this.LabelWarnInvalidUID, "LabelWarnInvalidUID", 420, 424, 400);
			Neu(this.YesNoValutadatum, "YesNoValutadatum", 160, 80, 110);
			Neu(this.YesNoSofortdruck, "YesNoSofortdruck", 560, 32, 130);
			Neu(this.YesNoAuftragsbestätigung, "YesNoAuftragsbestätigung", 560, 56, 130);
			Neu(this.YesNoAuftragsbestätigungMitPreis, "YesNoAuftragsbestätigungMitPreis", 560, 80, 130);
			Neu(this.YesNoLieferschein, "YesNoLieferschein", 560, 104, 130);
			Neu(this.YesNoLieferscheinMitPreis, "YesNoLieferscheinMitPreis", 560, 128, 130);
			Neu(this.YesNoFirmenLogo, "YesNoFirmenLogo", 560, 152, 130);
			Neu(this.YesNoVertreterAndrucken, "YesNoVertreterAndrucken", 560, 176, 130);
			Neu(this.DateTimeAuftragsdatum, "DateTimeAuftragsdatum", 160, 8, 240);
			Neu(this.DateTimeLieferdatum, "DateTimeLieferdatum", 160, 32, 240);
			Neu(this.DateTimeAngebotsdatum, "DateTimeAngebotsdatum", 160, 56, 240);
			Neu(this.DateTimeValutadatum, "DateTimeValutadatum", 280, 80, 130);
			Neu(this.ComboBoxLager, "ComboBoxLager", 160, 104, 240);
			this.ComboBoxLager.DropDownStyle = ComboBoxStyle.DropDownList;
			Neu(this.ComboBoxZahlungsbedingung, "ComboBoxZahlungsbedingung", 160, 184, 240);
			this.ComboBoxZahlungsbedingung.DropDownStyle = ComboBoxStyle.DropDownList;
			Neu(this.ComboBoxLieferbedingung, "ComboBoxLieferbedingung", 160, 232, 240);
			this.ComboBoxLieferbedingung.DropDownStyle = ComboBoxStyle.DropDownList;
			Neu(this.ComboBoxVersandart, "ComboBoxVersandart", 160, 256, 240);
			this.ComboBoxVersandart.DropDownStyle = ComboBoxStyle.DropDownList;
			Neu(this.ComboBoxBankverbindungstext, "ComboBoxBankverbindungstext", 160, 280, 240);
			this.ComboBoxBankverbindungstext.DropDownStyle = ComboBoxStyle.DropDownList;
			Neu(this.ComboBoxRechnungsart, "ComboBoxRechnungsart", 160, 304, 240);
			this.ComboBoxRechnungsart.DropDownStyle = ComboBoxStyle.DropDownList;
			Neu(this.ComboBoxUSTBefreiungstext, "ComboBoxUSTBefreiungstext", 160, 328, 240);
			this.ComboBoxUSTBefreiungstext.DropDownStyle = ComboBoxStyle.DropDownList;
			Neu(this.TextBoxAuftragsrabatt, "TextBoxAuftragsrabatt", 260, 128, 80);
			Neu(this.TextBoxKundenAnzahlAuftragsbestätigungen, "TextBoxKundenAnzahlAuftragsbestätigungen", 700, 56, 40);
			Neu(this.TextBoxKundenAnzahlLieferscheine, "TextBoxKundenAnzahlLieferscheine", 700, 104, 40);
			Neu(this.TextBoxKundenAnzahlRechnungen, "TextBoxKundenAnzahlRechnungen", 700, 8, 40);
			Neu(this.TextBoxLieferscheinnummer, "TextBoxLieferscheinnummer", 560, 200, 100);
			Neu(this.ComboBoxAuftragsrabattArt, "ComboBoxAuftragsrabattArt", 160, 128, 90);
			this.ComboBoxAuftragsrabattArt.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxAuftragsrabattArt.Items.AddRange(new object[] { "Betrag", "Prozent" });
			Neu(this.ComboBoxDrucker, "ComboBoxDrucker", 560, 224, 240);
			this.ComboBoxDrucker.DropDownStyle = ComboBoxStyle.DropDownList;
			Neu(this.ZahlungsbedingungKunden, "ZahlungsbedingungKunden", 160, 208, 240);
			this.ZahlungsbedingungKunden.Enabled = false;
			this.TextBoxLieferscheinnummer.ReadOnly = true;
			this.TextBoxAuftragsrabatt.Text = "0";
			this.TextBoxAuftragsrabatt.TextAlign = HorizontalAlignment.Right;
			this.LabelKeineSammelrechnung.Visible = false;
			this.LabelWarnInvalidUID.ForeColor = Color.Red;
			this.LabelWarnInvalidUID.Text = "Die UID-Nummer des Rechnungsempfängers ist ungültig!";
			this.LabelWarnInvalidUID.Visible = false;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Name = "panel1";
			// 
			// Kopfzeile2Control
			// 
			this.Controls.Add(this.panel1);
			this.Name = "Kopfzeile2Control";
			this.Size = new Size(820, 460);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// legt ein Steuerelement der Maske in panel1 an
		/// </summary>
		private void Neu(Control c, string Name, int x, int y, int Breite)
		{
			c.Name = Name;
			c.Location = new Point(x, y);
			// Labels get a fixed height of 20; other controls keep their own default height.
			c.Size = new Size(Breite, c is Label ? 20 : c.Height);
			// TabIndex is the number of controls already in panel1, so tab order follows the order
			// of the Neu calls: the first control gets 0, the next 1, and labels count too.
			c.TabIndex = this.panel1.Controls.Count;
			this.panel1.Controls.Add(c);
		}
		#endregion

		#region Steuerelement zur Laufzeit
		protected override void OnCreateControl()
		{
			if (!DesignMode)
				this._AuftragControl = Parent as AuftragControl;
			base.OnCreateControl();
		}

		public override void InitViewLists()
		{
			if (DesignMode || this._AuftragControl == null)
				return;
			// Lager comes from the Lagernummer property; all other lists are looked up by
			// KonstantenKennung.
			Stammdaten.Konstanten k = this._AuftragControl._FirmenDaten.Konstanten;
			ComboBoxLager.Konstanten = k.Lagernummer;
			ComboBoxZahlungsbedingung.Konstanten = k[KonstantenKennung.Zahlungsbedingung];
			ComboBoxLieferbedingung.Konstanten = k[KonstantenKennung.Lieferbedingung];
			ComboBoxVersandart.Konstanten = k[KonstantenKennung.Versandart];
			ComboBoxBankverbindungstext.Konstanten = k[KonstantenKennung.Bankverbindungstext];
			ComboBoxRechnungsart.Konstanten = k[KonstantenKennung.Rechnungsart];
			ComboBoxUSTBefreiungstext.Konstanten = k[KonstantenKennung.Umsatzsteuerbefreiungstext];
			// Changing the payment condition also updates the read-only ZahlungsbedingungKunden
			// display.
			ComboBoxZahlungsbedingung.SelectedIndexChanged += new EventHandler(ZahlungsbedingungKunden.ZahlungsbedingungChanged);

			// The order is fixed and Print relies on it: index 0 is the default printer, 1 is
			// screen only, and 2 and up are installed printer names.
			ComboBoxDrucker.Items.Clear();
			ComboBoxDrucker.Items.Add("Standarddrucker");
			ComboBoxDrucker.Items.Add("Nur am Bildschirm anzeigen");
			foreach (string s in PrinterSettings.InstalledPrinters)
				ComboBoxDrucker.Items.Add(s);
			ComboBoxDrucker.SelectedIndex = 0;
		}
		#endregion

		#region Datenanbindung
		public override bool BindToData()
		{
			// Only the mask currently shown binds; AuftragControl.SwitchTo sets
			// CurrentMaskeControl before it asks the mask to bind. An empty header yields false
			// and no bindings.
			if (this._AuftragControl == null || this._AuftragControl.CurrentMaskeControl != this)
				return false;
			if (this._AuftragControl._AktuelleKopfzeile.Empty)
				return false;

			KopfzeileItem kopf = (KopfzeileItem)this._AuftragControl._AktuelleKopfzeile;
			DateTimeAuftragsdatum.DataBindings.Add("Value", kopf, "Auftragsdatum");
			DateTimeLieferdatum.DataBindings.Add("Value", kopf, "Lieferdatum");
			DateTimeAngebotsdatum.DataBindings.Add("Value", kopf, "Angebotsdatum");
			DateTimeValutadatum.DataBindings.Add("Value", kopf, "Valutadatum");
			YesNoValutadatum.DataBindings.Add("Value", kopf, "ValutadatumJN");
			YesNoSofortdruck.DataBindings.Add("Value", kopf, "Sofortdruck");
			YesNoAuftragsbestätigung.DataBindings.Add("Value", kopf, "AB_Drucken");
			YesNoLieferschein.DataBindings.Add("Value", kopf, "LS_Drucken");
			YesNoVertreterAndrucken.DataBindings.Add("Value", kopf, "VertreterAndruckenJN");
			ComboBoxZahlungsbedingung.DataBindings.Add("SelectedKonstante", kopf, "Zahlungsbedingung");
			ComboBoxLieferbedingung.DataBindings.Add("SelectedKonstante", kopf, "Lieferbedingung");
			ComboBoxVersandart.DataBindings.Add("SelectedKonstante", kopf, "Versandart");
			ComboBoxBankverbindungstext.DataBindings.Add("SelectedKonstante", kopf, "Bankverbindungstext");
			ComboBoxRechnungsart.DataBindings.Add("SelectedKonstante", kopf, "Rechnungsart");
			ComboBoxUSTBefreiungstext.DataBindings.Add("SelectedKonstante", kopf, "Umsatzsteuerbefreiungstext");
			TextBoxKundenAnzahlAuftragsbestätigungen.DataBindings.Add("Text", kopf, "Anzahl_Auftragsbest");
			TextBoxKundenAnzahlLieferscheine.DataBindings.Add("Text", kopf, "Anzahl_Lieferscheine");
			TextBoxKundenAnzahlRechnungen.DataBindings.Add("Text", kopf, "Anzahl_Rechnungen");
			// Never writes back, so the delivery note number is display-only.
			TextBoxLieferscheinnummer.DataBindings.Add("Text", kopf, "Lieferscheinnummer", false, DataSourceUpdateMode.Never);

			// Lager and Auftragsrabatt are not bound; Save_Click reads them back from these
			// controls.
			ComboBoxLager.SelectedKonstante = this._AuftragControl._AktuelleKopfzeile.Lager;
			// The sign stores the kind: -5 selects "Prozent" and shows "5", while 12.5 selects
			// "Betrag" and shows "12.5".
			ComboBoxAuftragsrabattArt.SelectedIndex = kopf.Auftragsrabatt < 0 ? 1 : 0;
			TextBoxAuftragsrabatt.Text = Math.Abs(kopf.Auftragsrabatt).ToString();
			// Sets the starting value directly; later changes arrive through the
			// SelectedIndexChanged handler.
			ZahlungsbedingungKunden.Zahlungsbedingung = kopf.Zahlungsbedingung;
			return true;
		}

		public override void UpdateView()
		{
			if (this._AuftragControl == null || this._AuftragControl.CurrentMaskeControl != this)
				return;
			Kopfzeile kz = this._AuftragControl._AktuelleKopfzeile;
			if (kz.Empty)
			{
				LabelKundeninfo.Text = "";
				LabelAuftragswertWährung.Text = "";
				LabelUSTBetragWährung.Text = "";
				return;
			}
			KopfzeileItem kopf = (KopfzeileItem)kz;
			string währung = " " + kopf.Währung.Bezeichnung;
			LabelKundeninfo.Text = kopf.Kunde.Nummer.ToString() + " " + kz.Kundenname;
			// The pattern groups digits and keeps two decimals, so 1234567.5 becomes 1,234,567.50
			// in the current culture's separators, followed by a space and the currency name.
			LabelAuftragswertWährung.Text = kz.NettoAuftragswert(Berechnungsgrundlage.Bestellmenge).ToString("###,###,##0.00") + währung;
			LabelUSTBetragWährung.Text = kz.USTBetrag(Berechnungsgrundlage.Bestellmenge).ToString("###,###,##0.00") + währung;
			// The warning appears only for a non-empty UID that fails UID.Check; an empty UID
			// never warns.
			LabelWarnInvalidUID.Visible = kopf.UID_Nr != "" && !UID.Check(kopf.UID_Nr);
		}
		#endregion

		#region Befehle
		/// <summary>
		/// schreibt die Kopfzeile mit Lager und Rabatt und kehrt zur Maske 1 zurück
		/// </summary>
		protected virtual void Save_Click(object sender, EventArgs e)
		{
			// Pending control values are committed to the header first, then the bindings are
			// removed before Lager and Rabatt are written.
			EndCurrentEdit();
			ClearDataBindings();
			// For an empty header the mask stays; nothing is saved and there is no switch.
			if (this._AuftragControl._AktuelleKopfzeile.Empty)
				return;
			try
			{
				KopfzeileItem kopf = (KopfzeileItem)this._AuftragControl._AktuelleKopfzeile;
				this._AuftragControl._AktuelleKopfzeile.Lager = ComboBoxLager.SelectedKonstante;
				// double.Parse throws on empty or non-numeric text, so Update is skipped and the
				// message box shows the error. The sign then follows the kind: "5" with Prozent is
				// stored as -5.
				double rabatt = Math.Abs(double.Parse(TextBoxAuftragsrabatt.Text));
				kopf.Auftragsrabatt = ComboBoxAuftragsrabattArt.SelectedIndex == 1 ? -rabatt : rabatt;
				this._AuftragControl._AktuelleKopfzeile.Update();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// Reached after both a successful save and a shown error.
			this._AuftragControl.SwitchTo(AuftragMaske.Maske1);
		}

		/// <summary>
		/// zeigt die Positionen der Kopfzeile
		/// </summary>
		protected void Positionen_Click(object sender, EventArgs e)
		{
			EndCurrentEdit();
			// An empty header has no positions, so the mask stays; SwitchTo clears this mask's
			// bindings.
			if (!this._AuftragControl._AktuelleKopfzeile.Empty)
				this._AuftragControl.SwitchTo(AuftragMaske.Maske3);
		}

		/// <summary>
		/// druckt den Beleg Anzahl mal auf dem gewählten Drucker (mit KopieAndrucken alle außer dem ersten als "Kopie")
		/// oder zeigt ihn nur am Bildschirm; eine Anfrage wird mindestens einmal ausgegeben
		/// </summary>
		protected void Print(MLReport Report, int Anzahl, bool KopieAndrucken, bool IsAnfrage)
		{
			// A request is raised to one copy; any other report with a count below 1 is not output
			// at all.
			if (IsAnfrage && Anzahl < 1)
				Anzahl = 1;
			if (Anzahl < 1)
				return;
			// Only an installed printer (index 2 and up) sets PrinterName; with index 0 the report
			// keeps its own printer settings.
			if (ComboBoxDrucker.SelectedIndex > 1)
				((PrintDocument)Report).PrinterSettings.PrinterName = ComboBoxDrucker.SelectedItem as string;
			// In the screen-only case the preview ignores Anzahl and KopieAndrucken.
			if (ComboBoxDrucker.SelectedIndex != 1)
				Report.PrintToPrinter(Anzahl, KopieAndrucken);
			else
				MLReportPreview.Show(Report);
		}
		#endregion
	}
}
