/*
 * Shows and saves the second header mask of an order: it extends Kopfzeile2Control with an invoice
 * date picker and a hint label that replaces the order discount box. UpdateView and the combo box
 * handler switch controls on and off from the current header held in
 * _AuftragControl._AktuelleKopfzeile, which every method here reads. BindToData binds the invoice
 * date only while this mask is the active one. Save_Click writes discount, stock and status back
 * to that header. It then prints at most one document: an order confirmation, a delivery note or
 * an invoice. Its finally block saves the header, books stock when a document requires it, and
 * returns to Maske1.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using DAL.Konfiguration;
using DAL.Konstanten;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Stammdaten;
using DAL.Lagerbuchhaltung;
using DAL.Firmendaten;
using DAL.Auftrag.Reports;


namespace DAL.Auftrag.Forms
{
    public class AuftragKopfzeile2Control : Kopfzeile2Control
    {
        private System.Windows.Forms.Label LabelRechnungsdatum;
		private System.Windows.Forms.Label LabelNoAbsolutRabatt;


        public override void UpdateView()
        {
            base.UpdateView();

			KopfzeileItem kopf = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;

			// falls die Sammelrechnungswährung der default-Währung entspricht,
			// darf Sammelrechnung anzeigt werden
			bool bufSammelrechnungMöglich = 
				_AuftragControl._AktuelleSammelrechnungWährungID == Guid.Empty || 
				_AuftragControl._AktuelleSammelrechnungWährungID == kopf.Währung.ID;

			
			// Index 0 of the discount type combo is the absolute amount, so with mixed VAT rates
			// the amount box is hidden and the hint is shown. This is the same rule as
			// ComboBoxAuftragsrabattArt_SelectedIndexChanged, but without the message box.
			if (_AuftragControl._AktuelleKopfzeile.VerschiedeneUSTSätze() && ComboBoxAuftragsrabattArt.SelectedIndex == 0)
			{
				TextBoxAuftragsrabatt.Visible = false;
				LabelNoAbsolutRabatt.Visible = true;
			}

			else
			{
				TextBoxAuftragsrabatt.Visible = true;
				LabelNoAbsolutRabatt.Visible = false;
			}

			// The label and the combo box are mutually exclusive. Guid.Empty means no collective
			// invoice currency is set yet, so invoice types stay selectable.
			LabelKeineSammelrechnung.Visible = !bufSammelrechnungMöglich;
			ComboBoxRechnungsart.Visible = bufSammelrechnungMöglich;

			// Bei 0% USt die Möglichkeit eines USt freien Textbausteins anzeigen
			bool ustBefreit1 = ( _AuftragControl._AktuelleKopfzeile.USTBetrag(Berechnungsgrundlage.USTAusAuftragswertbasis)==0 && _AuftragControl._AktuelleKopfzeile.NettoAuftragswert(Berechnungsgrundlage.NettoAusAuftragswertbasis)!=0);
			
			// The non-zero net value keeps the exemption text hidden for an empty order. For
			// example, net 100 with VAT 0 shows it, while net 0 with VAT 0 hides it.
			LabelUSTBefreiungstext.Visible									= ustBefreit1;
			ComboBoxUSTBefreiungstext.Visible								= ustBefreit1;

			// Das Rechnungsdatum ist beim Sofortdruck eingeschaltet
			LabelRechnungsdatum.Enabled										= YesNoSofortdruck.Value; 
			DateTimeRechnungsdatum.Enabled									= YesNoSofortdruck.Value;

			// Der Vertreter wird nur dann angezeigt wenn er in der Konfiguration auf dem Beleg angedruckt werden darf
			YesNoVertreterAndrucken.Visible									= _AuftragControl._FirmenDaten.Konfigurationen.VertreterAndrucken(kopf.Auftragsart).Value;
			LabelVertreterAndrucken.Visible									= _AuftragControl._FirmenDaten.Konfigurationen.VertreterAndrucken(kopf.Auftragsart).Value;
		}

		
		public AuftragKopfzeile2Control()
		{
			// InitializeComponent must run first, because the Sofortdruck handler uses
			// LabelRechnungsdatum and DateTimeRechnungsdatum, which are created there.
			InitializeComponent();

			// Eventhandler registrieren
			YesNoSofortdruck.ValueChanged									+= new EventHandler(YesNoSofortdruck_ValueChanged);
			YesNoAuftragsbestätigung.ValueChanged							+= new EventHandler(YesNoAuftragsbestätigung_ValueChanged);
			YesNoLieferschein.ValueChanged									+= new EventHandler(YesNoLieferschein_ValueChanged);
		}


		/// <summary>
		/// Keeps the invoice date editable only while immediate print is on. The date is reset to
		/// today only while the header has no invoice number (0). Any exception from this is
		/// swallowed, and the date keeps its value.
		/// </summary>
		private void YesNoSofortdruck_ValueChanged(object sender, EventArgs e)
		{
			LabelRechnungsdatum.Enabled										= YesNoSofortdruck.Value;
			DateTimeRechnungsdatum.Enabled									= YesNoSofortdruck.Value;

			// ohne Rechnungsnummer wird das Rechnungsdatum auf heute gesetzt
			KopfzeileItem kopf = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;

			try
			{
				if( kopf.Rechnungsnummer == 0)
				{
					DateTimeRechnungsdatum.Value = DateTime.Today.Date;
				}
			}
			catch{}
		}


		/// <summary>
		/// Both print switches route to setYesNoFirmenLogo, so the logo flag follows whichever
		/// document currently has priority.
		/// </summary>
		private void YesNoAuftragsbestätigung_ValueChanged(object sender, EventArgs e)
		{
			setYesNoFirmenLogo();
		}

		private void YesNoLieferschein_ValueChanged(object sender, EventArgs e)
		{
			setYesNoFirmenLogo();
		}

		#region InitializeComponent
		/// <summary>
		/// Adds the three new controls to panel1 and brings every child to index 0 in turn, so the
		/// last call leaves LabelRechnungsdatum in front. The discount type handler is also hooked
		/// up here.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelNoAbsolutRabatt = new System.Windows.Forms.Label();
			this.DateTimeRechnungsdatum = new System.Windows.Forms.DateTimePicker();
			this.LabelRechnungsdatum = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// DateTimeLieferdatum
			// 
			this.DateTimeLieferdatum.Size = new System.Drawing.Size(299, 20);
			this.DateTimeLieferdatum.Value = new System.DateTime(2009, 2, 5, 18, 7, 14, 154);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.LabelRechnungsdatum);
			this.panel1.Controls.Add(this.DateTimeRechnungsdatum);
			this.panel1.Controls.Add(this.LabelNoAbsolutRabatt);
			this.panel1.Controls.SetChildIndex(this.YesNoVertreterAndrucken, 0);
			this.panel1.Controls.SetChildIndex(this.LabelVertreterAndrucken, 0);
			this.panel1.Controls.SetChildIndex(this.ComboBoxBankverbindungstext, 0);
			this.panel1.Controls.SetChildIndex(this.LabelBankverbindungstext, 0);
			this.panel1.Controls.SetChildIndex(this.ComboBoxLager, 0);
			this.panel1.Controls.SetChildIndex(this.LabelLager, 0);
			this.panel1.Controls.SetChildIndex(this.label1, 0);
			this.panel1.Controls.SetChildIndex(this.YesNoFirmenLogo, 0);
			this.panel1.Controls.SetChildIndex(this.LabelDrucker, 0);
			this.panel1.Controls.SetChildIndex(this.LabelUSTBetrag, 0);
			this.panel1.Controls.SetChildIndex(this.LabelUSTBetragWährung, 0);
			this.panel1.Controls.SetChildIndex(this.LabelUSTBefreiungstext, 0);
			this.panel1.Controls.SetChildIndex(this.ComboBoxUSTBefreiungstext, 0);
			this.panel1.Controls.SetChildIndex(this.LabelAngebotsdatum, 0);
			this.panel1.Controls.SetChildIndex(this.YesNoValutadatum, 0);
			this.panel1.Controls.SetChildIndex(this.LabelKeineSammelrechnung, 0);
			this.panel1.Controls.SetChildIndex(this.TextBoxAuftragsrabatt, 0);
			this.panel1.Controls.SetChildIndex(this.LabelAuftragsbestätigung, 0);
			this.panel1.Controls.SetChildIndex(this.TextBoxLieferscheinnummer, 0);
			this.panel1.Controls.SetChildIndex(this.LabelAuftragswertWährung, 0);
			this.panel1.Controls.SetChildIndex(this.DateTimeValutadatum, 0);
			this.panel1.Controls.SetChildIndex(this.LabelKundeninfo, 0);
			this.panel1.Controls.SetChildIndex(this.DateTimeLieferdatum, 0);
			this.panel1.Controls.SetChildIndex(this.YesNoSofortdruck, 0);
			this.panel1.Controls.SetChildIndex(this.LabelAnzahlAusdrucke, 0);
			this.panel1.Controls.SetChildIndex(this.LabelKundenRechnungsart, 0);
			this.panel1.Controls.SetChildIndex(this.TextBoxKundenAnzahlRechnungen, 0);
			this.panel1.Controls.SetChildIndex(this.LabelLieferscheinnummer, 0);
			this.panel1.Controls.SetChildIndex(this.LabelLieferscheinMitPreis, 0);
			this.panel1.Controls.SetChildIndex(this.YesNoAuftragsbestätigungMitPreis, 0);
			this.panel1.Controls.SetChildIndex(this.DateTimeAuftragsdatum, 0);
			this.panel1.Controls.SetChildIndex(this.LabelAuftragsbestätigungMitPreis, 0);
			this.panel1.Controls.SetChildIndex(this.YesNoLieferschein, 0);
			this.panel1.Controls.SetChildIndex(this.ComboBoxRechnungsart, 0);
			this.panel1.Controls.SetChildIndex(this.LabelAuftragswert, 0);
			this.panel1.Controls.SetChildIndex(this.LabelKundenVersandart, 0);
			this.panel1.Controls.SetChildIndex(this.LabelLieferschein, 0);
			this.panel1.Controls.SetChildIndex(this.LabelLieferdatum, 0);
			this.panel1.Controls.SetChildIndex(this.TextBoxKundenAnzahlLieferscheine, 0);
			this.panel1.Controls.SetChildIndex(this.ComboBoxZahlungsbedingung, 0);
			this.panel1.Controls.SetChildIndex(this.ComboBoxVersandart, 0);
			this.panel1.Controls.SetChildIndex(this.LabelAuftragsrabatt, 0);
			this.panel1.Controls.SetChildIndex(this.LabelSofortdruck, 0);
			this.panel1.Controls.SetChildIndex(this.YesNoLieferscheinMitPreis, 0);
			this.panel1.Controls.SetChildIndex(this.ComboBoxLieferbedingung, 0);
			this.panel1.Controls.SetChildIndex(this.ZahlungsbedingungKunden, 0);
			this.panel1.Controls.SetChildIndex(this.LabelAuftragsdatum, 0);
			this.panel1.Controls.SetChildIndex(this.LabelKundenZahlungsbedingung, 0);
			this.panel1.Controls.SetChildIndex(this.LabelKundenLieferbedingung, 0);
			this.panel1.Controls.SetChildIndex(this.LabelValutadatum, 0);
			this.panel1.Controls.SetChildIndex(this.TextBoxKundenAnzahlAuftragsbestätigungen, 0);
			this.panel1.Controls.SetChildIndex(this.LabelWarnInvalidUID, 0);
			this.panel1.Controls.SetChildIndex(this.YesNoAuftragsbestätigung, 0);
			this.panel1.Controls.SetChildIndex(this.ComboBoxDrucker, 0);
			this.panel1.Controls.SetChildIndex(this.ComboBoxAuftragsrabattArt, 0);
			this.panel1.Controls.SetChildIndex(this.DateTimeAngebotsdatum, 0);
			this.panel1.Controls.SetChildIndex(this.LabelNoAbsolutRabatt, 0);
			this.panel1.Controls.SetChildIndex(this.DateTimeRechnungsdatum, 0);
			this.panel1.Controls.SetChildIndex(this.LabelRechnungsdatum, 0);
			// 
			// LabelAngebotsdatum
			// 
			this.LabelAngebotsdatum.Visible = false;
			// 
			// DateTimeAngebotsdatum
			// 
			this.DateTimeAngebotsdatum.Visible = false;
			// 
			// ComboBoxAuftragsrabattArt
			// 
			this.ComboBoxAuftragsrabattArt.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAuftragsrabattArt_SelectedIndexChanged);
			// 
			// ComboBoxBankverbindungstext
			// 
			this.ComboBoxBankverbindungstext.TabIndex = 9;
			// 
			// LabelNoAbsolutRabatt
			// 
			this.LabelNoAbsolutRabatt.Location = new System.Drawing.Point(160, 149);
			this.LabelNoAbsolutRabatt.Name = "LabelNoAbsolutRabatt";
			this.LabelNoAbsolutRabatt.Size = new System.Drawing.Size(251, 32);
			this.LabelNoAbsolutRabatt.TabIndex = 115;
			this.LabelNoAbsolutRabatt.Text = "Positionen mit unterschiedlichen UST Sätzen (Auftragsrabatt nur in % angegeben wer" +
				"den)";
			// 
			// DateTimeRechnungsdatum
			// 
			this.DateTimeRechnungsdatum.Location = new System.Drawing.Point(406, 522);
			this.DateTimeRechnungsdatum.Name = "DateTimeRechnungsdatum";
			this.DateTimeRechnungsdatum.Size = new System.Drawing.Size(200, 20);
			this.DateTimeRechnungsdatum.TabIndex = 112;
			// 
			// LabelRechnungsdatum
			// 
			this.LabelRechnungsdatum.AutoSize = true;
			this.LabelRechnungsdatum.Location = new System.Drawing.Point(302, 526);
			this.LabelRechnungsdatum.Name = "LabelRechnungsdatum";
			this.LabelRechnungsdatum.Size = new System.Drawing.Size(91, 13);
			this.LabelRechnungsdatum.TabIndex = 114;
			this.LabelRechnungsdatum.Text = "Rechnungsdatum";
			// 
			// AuftragKopfzeile2Control
			// 
			this.Name = "AuftragKopfzeile2Control";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Returns false without binding when this mask is not the active one or the header is
		/// empty. Otherwise it returns the result of base.BindToData.
		/// </summary>
		public override bool BindToData()
		{
			if(	_AuftragControl == null || _AuftragControl.CurrentMaskeControl != this)
				return false;

			if(_AuftragControl._AktuelleKopfzeile.Empty == true)
				return false;
  
			KopfzeileItem kopf = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;

			// The bindings are cleared before adding, because Windows Forms refuses a second
			// binding to the same Value property. While there is no invoice number, the bound date
			// is overwritten with today.
			try
			{
				// Bindings löschen
				DateTimeRechnungsdatum.DataBindings.Clear();
				// Bindings setzen
				DateTimeRechnungsdatum.DataBindings.Add("Value", kopf,		"Rechnungsdatum");

				if(kopf.Rechnungsnummer == 0)
				{
					DateTimeRechnungsdatum.Value = DateTime.Today.Date;
				}
			}
			catch{}

			setYesNoFirmenLogo();

			return base.BindToData();
		}

		
		
		#region Save_Click
		/// <summary>
		/// Pending edits are committed and the bindings dropped before the controls are read. If
		/// the header is not an AuftragKopfzeile, the method returns before the finally block, so
		/// the mask does not switch.
		/// </summary>
		protected override void Save_Click(object sender, System.EventArgs e) 
		{
			EndCurrentEdit();
			ClearDataBindings();

			// falls ein anderer Auftragstype vorliegt: raus
			AuftragKopfzeile akopf = _AuftragControl._AktuelleKopfzeile as AuftragKopfzeile;
			if( akopf == null ) 
				return;


			_AuftragControl._AktuelleKopfzeile.Lager = ComboBoxLager.SelectedKonstante;

			bool bufLagerabbuchungBeiLSDruck = _AuftragControl._FirmenDaten.Konfigurationen.LagerabbuchungBeiLSDruck.Value;
			LagerbewegungVerbuchen bufLBV = new LagerbewegungVerbuchen(_AuftragControl._FirmenDaten);
			bool isLB = false;


			// Auftragsrabatt vom Typ Double -> weniger Round Fehler
			double auftragsrabatt;
			// A blank box gives 0, and unparsable text keeps the stored discount. The sign encodes
			// the mode: in percent mode "5" is stored as -5, in absolute mode as 5.
			if( TextBoxAuftragsrabatt.Text.Trim().Length == 0)
				auftragsrabatt = 0;
			else if( !double.TryParse(TextBoxAuftragsrabatt.Text, out auftragsrabatt))
				auftragsrabatt = ((KopfzeileItem)(Kopfzeile)akopf).Auftragsrabatt;
			bool isAuftragsrabattInProzent =  (ComboBoxAuftragsrabattArt.SelectedIndex == 1);
			auftragsrabatt = (isAuftragsrabattInProzent) ? -System.Math.Abs(auftragsrabatt) : System.Math.Abs(auftragsrabatt);

			// beim Wechsel von % auf Absolut den Auftragsrabatt auf 0 setzen
			KopfzeileItem kopf = (KopfzeileItem)(Kopfzeile)akopf;
			// A stored negative value means the discount was in percent before. If absolute mode
			// is now chosen, the discount becomes 0 instead of reusing the number; for example,
			// stored -5 with text "5" gives 0.
			if( ! isAuftragsrabattInProzent && kopf.Auftragsrabatt < 0)
				auftragsrabatt = 0;

			if( kopf.Auftragsrabatt != auftragsrabatt)
				kopf.Auftragsrabatt = auftragsrabatt;

			// Status anpassen
			KonstantenItemView prgStatus = _AuftragControl._FirmenDaten.Programmsteuerkonstanten.Auftrag_erfasst;

			// Existing headers are reset to the captured status, while new ones keep theirs. The
			// invoice print flag is set whenever the status ends up captured.
			if( akopf.ItemState != DALItemState.New)
			{
				kopf.Status = prgStatus;
			}

			if( kopf.Status == prgStatus)
				kopf.RE_Drucken = true;

			bool isAnfrage = false;

			// Order types 3 and 4 set the flag the code names isAnfrage, which forces the print
			// path even without immediate print.
			isAnfrage = ((((KopfzeileItem)(Kopfzeile)akopf).Auftragsart.Nummer == 4) ||((KopfzeileItem)(Kopfzeile)akopf).Auftragsart.Nummer == 3);

			try
			{
				// Returning here still runs the finally block, so the header is saved and the mask
				// switches back.
				if (!(YesNoSofortdruck.Value || isAnfrage) )
					return;

				// Kundendaten
				_AuftragControl._AktuelleKopfzeile.Update();

				Programmsteuerkonstanten prgSteuerKonst = _AuftragControl._FirmenDaten.Programmsteuerkonstanten  ;

				// The branches are tried in order and each one returns, so a save creates at most
				// one document: the confirmation first, then the delivery note, then the invoice.
				// Each is only created while the status number is below its printed level.
				if (YesNoAuftragsbestätigung.Value && kopf.Status.Nummer < prgSteuerKonst.Auftragsbestätigung_gedruckt.Nummer ){
					//Verbuchung: OffeneKundenbestellungen / OffeneInvestorenbestellungen -> 
					Guid abid = akopf.AuftragsbestätigungErstellen(YesNoAuftragsbestätigungMitPreis.Value, YesNoAuftragsbestätigungMitPreis.Value);
					DataSet ds = Kopfzeile.Beleg(_AuftragControl._FirmenDaten.Database.ServerConnection, _AuftragControl._FirmenDaten.Tabellennamen, abid, Belegart.Auftragsbestätigung);
					MLReport ML = ABRELI.Create(_AuftragControl._FirmenDaten, ds, Belegart.Auftragsbestätigung, Drucker.Drucker_Druck, _AuftragControl._FirmenDaten.Projektschalter(ProjektschalterID.AnzeigeMitFM), YesNoFirmenLogo.Value);
					Print(ML,kopf.Anzahl_Auftragsbest, true, isAnfrage);
					return; 
				}

				if (YesNoLieferschein.Value && kopf.Status.Nummer < prgSteuerKonst.Lieferschein_gedruckt.Nummer ){
					//Verbuchung: Kunde(Lieferschein: Materialaufwand an OffeneKundenbestellung) oder Investor
					Guid lsid = akopf.LieferscheinErstellen(YesNoLieferscheinMitPreis.Value, YesNoLieferscheinMitPreis.Value);
					// Stock is booked after a delivery note only when the configuration books
					// stock on delivery note print. Every invoice path books it unconditionally.
					if (bufLagerabbuchungBeiLSDruck)
						isLB = true;
					DataSet ds = Kopfzeile.Beleg(_AuftragControl._FirmenDaten.Database.ServerConnection, _AuftragControl._FirmenDaten.Tabellennamen, lsid, Belegart.Lieferschein);
					MLReport ML = ABRELI.Create(_AuftragControl._FirmenDaten, ds, Belegart.Lieferschein, Drucker.Drucker_Lieferschein, _AuftragControl._FirmenDaten.Projektschalter(ProjektschalterID.AnzeigeMitFM), YesNoFirmenLogo.Value);
					Konfiguration.BelegKonfigurationItemView konfLS = _AuftragControl._FirmenDaten.Konfigurationen.Lieferschein(_AuftragControl._AktuelleKopfzeile.Auftragsart);
					int anzLS = _AuftragControl._AktuelleKopfzeile.Anzahl_Lieferscheine;
					// With the control copy option on and 3 copies, 2 are printed as they are and
					// 1 is printed with the heading text "LIEFERSCHEIN" replaced by "GEGENSCHEIN".
					// With 1 copy, or the option off, all copies are printed unchanged.
					if( !konfLS[BelegKonfigId.OrginalKontrollexemplarAndrucken] || anzLS == 1)
                        Print(ML,anzLS, true, isAnfrage);
					else
					{
						Print(ML, anzLS-1, true, isAnfrage);
						ML.Überschrift = ML.Überschrift.Replace("LIEFERSCHEIN", "GEGENSCHEIN");
						Print(ML, 1, true, isAnfrage);
					}
					return; 
				}
				// No invoice is created for order type 5, or once the status has reached the
				// invoice-printed level.
				if (kopf.Status.Nummer < prgSteuerKonst.Rechnung_gedruckt.Nummer && !(kopf.Auftragsart.Nummer == 5)){
					//Verbuchung: Materialaufwand / Kunde(bzw. Auftragsbestand, OffeneKundenbestellung) oder Investor
					if( kopf.Rechnungsart.Nummer > 0) // wenn es eine Sammelrechnung ist
					{
						ArrayList RechnungsKopfzeilen = new ArrayList();
						// If an invoice number already exists, all order headers carrying that
						// number are loaded as fresh AuftragKopfzeile objects. Otherwise only the
						// current header goes into the invoice.
						if( kopf.Rechnungsnummer > 0)
						{
							KopfzeileViewList KZVL = _AuftragControl._FirmenDaten.KopfzeileViewList (Kopfzeilenart.Auftrag);
							foreach(KopfzeileItemView KIV in KZVL)
							{
								if( KIV.Rechnungsnummer == kopf.Rechnungsnummer)
								{
									AuftragKopfzeile ak = new AuftragKopfzeile(_AuftragControl._FirmenDaten, false);
									ak.Refresh(KIV, _AuftragControl._FirmenDaten.Konstanten);
									RechnungsKopfzeilen.Add(ak);
								}
							}
						}
						else
						{
							RechnungsKopfzeilen.Add(_AuftragControl._AktuelleKopfzeile);
						}
						Guid sbid = Guid.Empty;
                        string refernz = "";
                        int cntr = 0;

						// Invoice type 1 creates a collective invoice, and any other positive type
						// creates a monthly invoice.
						if( kopf.Rechnungsart.Nummer == 1)
							sbid = AuftragKopfzeile.SammelrechnungErstellen(_AuftragControl._FirmenDaten, DateTimeRechnungsdatum.Value, RechnungsKopfzeilen, kopf.Rechnungsart.Nummer, out refernz, out cntr);
						else
							sbid = AuftragKopfzeile.MonatsrechnungErstellen(_AuftragControl._FirmenDaten, DateTimeRechnungsdatum.Value, RechnungsKopfzeilen, kopf.Rechnungsart.Nummer, out refernz, out cntr);
						isLB = true;
						// The header is reloaded by its Verwaltungsnummer. From here on, akopf and
						// kopf refer to the reloaded data, which the copy count and the finally
						// block's stock booking use.
						_AuftragControl._AktuelleKopfzeile.Refresh(kopf.Verwaltungsnummer, _AuftragControl._FirmenDaten.Konstanten);
						akopf = _AuftragControl._AktuelleKopfzeile as AuftragKopfzeile;
						kopf = (KopfzeileItem)(Kopfzeile)akopf;
						DataSet ds = new DataSet();
						ds = Kopfzeile.SammelBeleg(_AuftragControl._FirmenDaten.Database.ServerConnection, _AuftragControl._FirmenDaten.Tabellennamen, sbid, Belegart.Rechnung);
						MLReport ML = ABRELI.Create(_AuftragControl._FirmenDaten, ds, Belegart.Rechnung, Drucker.Eingabeliste, _AuftragControl._FirmenDaten.Projektschalter(ProjektschalterID.AnzeigeMitFM), YesNoFirmenLogo.Value);
						Konfiguration.BelegKonfigurationItemView konfRE = _AuftragControl._FirmenDaten.Konfigurationen.Rechnung(_AuftragControl._AktuelleKopfzeile.Auftragsart);
						// Invoices take the position text flag from the invoice configuration,
						// while the confirmation and delivery note always pass true.
						Print(ML,kopf.Anzahl_Rechnungen, konfRE[ BelegKonfigId.PosRechTextDrucken ], isAnfrage);
						return; 
					}
					else
					{
						Guid reid = akopf.EinzelRechnungErstellen(DateTimeRechnungsdatum.Value);
						isLB = true;
						DataSet ds = Kopfzeile.Beleg(_AuftragControl._FirmenDaten.Database.ServerConnection, _AuftragControl._FirmenDaten.Tabellennamen, reid, Belegart.Rechnung);
						MLReport ML = ABRELI.Create(_AuftragControl._FirmenDaten, ds, Belegart.Rechnung, Drucker.Eingabeliste, _AuftragControl._FirmenDaten.Projektschalter(ProjektschalterID.AnzeigeMitFM), YesNoFirmenLogo.Value);
						Konfiguration.BelegKonfigurationItemView konfRE = _AuftragControl._FirmenDaten.Konfigurationen.Rechnung(_AuftragControl._AktuelleKopfzeile.Auftragsart);
						Print(ML,kopf.Anzahl_Rechnungen, konfRE[ BelegKonfigId.PosRechTextDrucken ], isAnfrage);		
						return; 
					}
				}
			}
			catch (Exception ex) 
			{
				// Errors are shown as a warning, and the finally block still saves and switches
				// the mask.
				MessageBox.Show(ex.Message, ex.GetType().ToString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// Unless delivery note printing is set, immediate print falls back to the
				// configured default for the order type. It is forced off for any collective or
				// monthly invoice type.
				if( !kopf.LS_Drucken)
				{
					_AuftragControl._AktuelleKopfzeile.KopfzeileItem.Sofortdruck = _AuftragControl._FirmenDaten.Konfigurationen.Sofortdruck(kopf.Auftragsart).Value;
					if( _AuftragControl._AktuelleKopfzeile.KopfzeileItem.Rechnungsart.Nummer != 0)
					{
						_AuftragControl._AktuelleKopfzeile.KopfzeileItem.Sofortdruck = false;
					}
				}

				_AuftragControl._AktuelleKopfzeile.Update();
				if(isLB)
				{
					bufLBV.AuftragVerbuchen(akopf,bufLagerabbuchungBeiLSDruck);
				}
				_AuftragControl.SwitchTo(AuftragMaske.Maske1);
			}
		}
		#endregion



		/// <summary>
		/// Uses the same guards as BindToData. The logo setting comes from the confirmation if it
		/// is selected, otherwise from the delivery note, otherwise from the invoice. For order
		/// type 5 with neither switch on, the current value is left unchanged.
		/// </summary>
		private void setYesNoFirmenLogo()
		{
			if(_AuftragControl == null || _AuftragControl.CurrentMaskeControl != this)
				return;

			if(_AuftragControl._AktuelleKopfzeile.Empty == true)
				return;

			KopfzeileItem kopf = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;

			if(YesNoAuftragsbestätigung.Value == true)
				YesNoFirmenLogo.Value				= _AuftragControl._FirmenDaten.Konfigurationen.Auftragsbestätigung(kopf.Auftragsart)[BelegKonfigId.FirmenlogoAndrucken];
			else if(YesNoLieferschein.Value == true)
				YesNoFirmenLogo.Value				= _AuftragControl._FirmenDaten.Konfigurationen.Lieferschein(kopf.Auftragsart)[BelegKonfigId.FirmenlogoAndrucken];
			else if(kopf.Auftragsart.Nummer != 5)
				YesNoFirmenLogo.Value				= _AuftragControl._FirmenDaten.Konfigurationen.Rechnung(kopf.Auftragsart)[BelegKonfigId.FirmenlogoAndrucken];
		}

		/// <summary>
		/// Also checks the current header for null, unlike UpdateView, and tells the user why an
		/// absolute discount is refused.
		/// </summary>
		private void ComboBoxAuftragsrabattArt_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(	_AuftragControl != null && _AuftragControl._AktuelleKopfzeile != null && 
				_AuftragControl._AktuelleKopfzeile.Empty == false)
			{
				if (_AuftragControl._AktuelleKopfzeile.VerschiedeneUSTSätze() && ComboBoxAuftragsrabattArt.SelectedIndex == 0)
				{
				
					TextBoxAuftragsrabatt.Visible = false;
					LabelNoAbsolutRabatt.Visible = true;
					MessageBox.Show("Bei Positionen mit unterschiedlichen UST-Sätzen\n" + 
						"darf der Auftragsrabatt nur in % angegeben werden.", "Hinweis: Auftragsrabatt falsch", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					TextBoxAuftragsrabatt.Visible = true;
					LabelNoAbsolutRabatt.Visible = false;
				}
			}

		}
	}
}
