/*
 * Header mask of an order editor: it shows and edits the customer, address, terms and invoice
 * recipient of the current header held by the parent AuftragControl, which owns the shared current
 * customer, current header and company data. On creation it links the customer and recipient
 * text-box pairs and loads a first header through SwitchToAuftrag. Every switch cancels pending
 * edits, clears bindings, refreshes the header, reloads customer-dependent lists, then rebinds and
 * refreshes the view. BindToData attaches WinForms data bindings to the header item, and
 * UpdateView enables or clears fields depending on whether a header is loaded and may still be
 * changed. Choosing another invoice recipient copies that contact's billing data into the header.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace DAL.Auftrag.Forms
{
  using DAL.Common;
  using DAL.Common.DBAL;
  using DAL.Common.Forms;
  using DAL.Firmendaten;
  using DAL.Konstanten;
  using DAL.Konstanten.Forms;
  using DAL.Kontakte;
  using DAL.Kontakte.Forms;
  using DAL.Rechnungsanschriften;
  using DAL.Rechnungsanschriften.Forms;
  using DAL.Stammdaten;
  using Teslab.AutoScalePanel;
  using Teslab.DoubleTextBox;
  using Teslab.BlinkLabel;


	/// <summary>
	/// The header kind given to the constructor decides which list feeds the order-number box and
	/// whether invoice-recipient handling is active. Bestelldaten headers get no recipient binding
	/// and no recipient list.
	/// </summary>
	public class Kopfzeile1Control : ControlBaseFirmenDaten
	{
		protected Label LabelMatchcode;
		protected Label LabelLabelKundennummer;
    protected TextBoxKontakt TextBoxKundennummer;
    protected TextBoxKontakt TextBoxKundenMatchCode;
		protected TextBox TextBoxZuname;
		protected Label LabelAnrede;
		protected Label LabelName3;
		protected Label LabelStrasse;
		protected TextBox TextBoxStrasse;
		protected Label LabelAdresse;
		protected TextBox TextBoxVorname;
    protected ComboBoxKontaktOrt ComboBoxOrt;
		protected TextBox TextBoxLand;
		protected Label LabelName2;
		protected TextBox TextBoxAnrede;
		protected DoubleTextBox TextBoxPLZ;
		protected TextBox TextBoxName2;
		protected TextBox TextBoxName3;
		protected Label LabelAuftragsart;
    protected Label LabelAuftragsnummer;
		protected Label LabelKundenPreisliste;
    protected ComboBoxKonstante ComboBoxPreisliste;
		protected Label LabelKundenLieferbedingung;
    protected ComboBoxKonstante ComboBoxVersandart;
		protected Label LabelKundenVersandart;
		protected ZahlungsbedingungControl ZahlungsbedingungKunden;
    protected ComboBoxKonstante ComboBoxZahlungsbedingung;
		protected Label LabelKundenZahlungsbedingung;
    protected ComboBoxKonstante ComboBoxLieferbedingung;
		protected Label LabelKundenWährung;
		protected TextBoxKopfzeile TextBoxAuftragsnummer;
    protected ComboBoxKonstante ComboBoxAuftragsart;
    protected ComboBoxKonstante ComboBoxUmsatzsteuergruppe;
		protected Label LabelKundenUmsatzsteuergruppe;
    protected ComboBoxKonstante ComboBoxErlöskontogruppe;
		protected Label LabelKundenErlöskontogruppe;
    protected Label LabelRechnungsempfänger;
    protected ComboBoxRechnungsanschrift ComboBoxRechnungsempfänger;
    protected Label LabelStatus1;
		protected Label LabelStatus;
		protected AutoScalePanel Panel1;
		protected Label LabelAktuelleWährung;
    protected BlinkLabel LabelWarnIfPrinted;
		protected TextBox TextBoxUID;
		protected Label LabelUID;
		protected ComboBoxKonstante ComboBoxUmsatzsteuerbefreiungstext;
		protected Label LabelUmsatzsteuerbefreiungstext;
		protected BlinkLabel LabelUngültigeUIDNummer;
		/// <summary>
		/// Built in OnCreateControl, not in InitializeComponent. It joins the customer number and
		/// match-code boxes, and its KontaktChanged event is wired to KundeChanged.
		/// </summary>
		protected JoinedKontaktTextBoxes KundenTextBoxes;
		protected Label LabelZuname;
		protected Label LabelVorname;
    protected BlinkLabel BlinkLabelBemerkungLesen;
    private ToolTip BemerkungToolTip;
    private IContainer components;

    protected System.Windows.Forms.Label LblBezeichnung;
    protected System.Windows.Forms.TextBox TxtBezeichnung;

		protected System.Windows.Forms.Label LabelAuftragswert;
		protected System.Windows.Forms.Label LabelAuftragswertWährung;
		protected System.Windows.Forms.TextBox TextBoxBearbeiter;
		protected System.Windows.Forms.Label LabelBearbeiter;
		protected System.Windows.Forms.Label LabelAnschriftMatchcode;
		protected System.Windows.Forms.Label LabelAnschriftKundennummer;
		protected System.Windows.Forms.Label LabelAnschriftAdresse;
		protected TextBoxKontakt TextBoxAnschriftnummer;
		protected TextBoxKontakt TextBoxAnschriftMatchCode;
		/// <summary>
		/// Built in OnCreateControl for the recipient number and match-code boxes. Its
		/// KontaktChanged handler (AnschriftChanged) is detached and reattached around every rebind
		/// so that loading a header does not rewrite the header's billing fields.
		/// </summary>
		protected JoinedKontaktTextBoxes AnschriftTextBoxes;

		/// <summary>
		/// Stays at the enum's default when the parameterless constructor is used. BindToData,
		/// New_Click, UpdateKundendaten and UpdateKopfzeilenÜbersicht branch on it.
		/// </summary>
		private Kopfzeilenart _Kopfzeilenart;


		/// <summary>
		/// Taken from Parent in OnCreateControl and null before that. Only BindToData and
		/// UpdateView test it for null; the other methods need the control to have been created
		/// inside an AuftragControl.
		/// </summary>
		protected AuftragControl _AuftragControl = null;

    #region  Konstruktion
      /// <summary>
      /// Designer constructor. It leaves _Kopfzeilenart at its default value.
      /// </summary>
      public Kopfzeile1Control( ) : base(null)
      {
        //
        // Erforderlich für die Unterstützung des Windows Form-Designers
        //
        InitializeComponent();
      }

      public Kopfzeile1Control( Kopfzeilenart Kopfzeilenart ) : base(null)
      {
        // Stored before the controls are built so every later method sees the right header kind.
        _Kopfzeilenart = Kopfzeilenart;
        InitializeComponent();
      }

    #endregion

    #region Steuerelement im Designmodus und zur Laufzeit

      protected override void OnCreateControl()
      {
        // Skipped in the designer because everything below needs the parent AuftragControl and its
        // company data.
        if( DesignMode )
          return;

        // The as-cast gives null for any other parent, and the next statement would then fail on
        // it.
        _AuftragControl = Parent as AuftragControl;

        // Kundentextboxen
        _AuftragControl._AktuellerKunde = new Kontakt( _AuftragControl._FirmenDaten );
        KundenTextBoxes = new JoinedKontaktTextBoxes( TextBoxKundennummer, TextBoxKundenMatchCode );
        // KeineAdresse is the value the pair falls back to; KundeChanged treats it as "no
        // customer" and clears the header.
        KundenTextBoxes.DefaultValue = KontakteItemView.KeineAdresse;
        KundenTextBoxes.KontaktChanged += new EventHandler( KundeChanged );

				// Anschrifttextboxen
	      AnschriftTextBoxes = new JoinedKontaktTextBoxes( TextBoxAnschriftnummer, TextBoxAnschriftMatchCode );
	      AnschriftTextBoxes.DefaultValue = KontakteItemView.KeineAdresse;


	      // The base call runs before the first load. int.MaxValue with FetchDirection.Current is
	      // also the request SwitchToAuftrag itself falls back to when nothing is found.
	      base.OnCreateControl ();
        SwitchToAuftrag( null, int.MaxValue, FetchDirection.Current );
      }

      /// <summary>
      /// Gives each combo box its list of constants from the company data, then fills the
      /// order-number box's header list for the current customer.
      /// </summary>
      public override void InitViewLists()
      {
        if( DesignMode )
          return;

        Stammdaten.Konstanten Konstanten = _AuftragControl._FirmenDaten.Konstanten;

        ComboBoxOrt.Postleitzahlen = _AuftragControl._FirmenDaten.Postleitzahlen;
        ComboBoxPreisliste.Konstanten = Konstanten.Preisliste;
        ComboBoxVersandart.Konstanten = Konstanten.Versandart;
        ComboBoxLieferbedingung.Konstanten = Konstanten.Lieferbedingung;
        ComboBoxZahlungsbedingung.Konstanten = Konstanten.Zahlungsbedingung;
        ComboBoxUmsatzsteuergruppe.Konstanten = Konstanten.Umsatzsteuergruppe;
        ComboBoxUmsatzsteuerbefreiungstext.Konstanten = Konstanten.Umsatzsteuerbefreiungstext;

        // ZahlungsbedingungKunden follows the payment-term selection through this handler. The
        // handler is added on each call and is not removed anywhere in this class.
        ComboBoxZahlungsbedingung.SelectedIndexChanged +=new EventHandler(ZahlungsbedingungKunden.ZahlungsbedingungChanged);

        // Kopfzeilenview updaten
        this.UpdateKopfzeilenÜbersicht();
      }
    #endregion

    #region Designer generated code

      /// <summary>
      /// Designer-built layout: every field sits inside Panel1, which fills the control. The event
      /// hookups for postal code, UID and order number are made here. The two joined text-box pairs
      /// are made later, in OnCreateControl.
      /// </summary>
      private void InitializeComponent()
      {
        this.components = new System.ComponentModel.Container();
        this.LabelLabelKundennummer = new System.Windows.Forms.Label();
        this.LabelMatchcode = new System.Windows.Forms.Label();
        this.TextBoxZuname = new System.Windows.Forms.TextBox();
        this.LabelAnrede = new System.Windows.Forms.Label();
        this.LabelName3 = new System.Windows.Forms.Label();
        this.LabelStrasse = new System.Windows.Forms.Label();
        this.TextBoxStrasse = new System.Windows.Forms.TextBox();
        this.LabelAdresse = new System.Windows.Forms.Label();
        this.TextBoxVorname = new System.Windows.Forms.TextBox();
        this.TextBoxLand = new System.Windows.Forms.TextBox();
        this.LabelName2 = new System.Windows.Forms.Label();
        this.TextBoxAnrede = new System.Windows.Forms.TextBox();
        this.TextBoxPLZ = new Teslab.DoubleTextBox.DoubleTextBox();
        this.TextBoxName2 = new System.Windows.Forms.TextBox();
        this.LabelZuname = new System.Windows.Forms.Label();
        this.TextBoxName3 = new System.Windows.Forms.TextBox();
        this.LabelAuftragsart = new System.Windows.Forms.Label();
        this.LabelAuftragsnummer = new System.Windows.Forms.Label();
        this.LabelKundenPreisliste = new System.Windows.Forms.Label();
        this.LabelKundenLieferbedingung = new System.Windows.Forms.Label();
        this.LabelKundenVersandart = new System.Windows.Forms.Label();
        this.LabelKundenZahlungsbedingung = new System.Windows.Forms.Label();
        this.LabelKundenWährung = new System.Windows.Forms.Label();
        this.LabelKundenUmsatzsteuergruppe = new System.Windows.Forms.Label();
        this.LabelKundenErlöskontogruppe = new System.Windows.Forms.Label();
        this.LabelRechnungsempfänger = new System.Windows.Forms.Label();
        this.LabelStatus1 = new System.Windows.Forms.Label();
        this.LabelStatus = new System.Windows.Forms.Label();
        this.Panel1 = new Teslab.AutoScalePanel.AutoScalePanel();
        this.TextBoxBearbeiter = new System.Windows.Forms.TextBox();
        this.LabelBearbeiter = new System.Windows.Forms.Label();
        this.LabelAuftragswert = new System.Windows.Forms.Label();
        this.LabelAuftragswertWährung = new System.Windows.Forms.Label();
        this.LabelUngültigeUIDNummer = new Teslab.BlinkLabel.BlinkLabel();
        this.ComboBoxUmsatzsteuerbefreiungstext = new DAL.Konstanten.Forms.ComboBoxKonstante();
        this.LabelUmsatzsteuerbefreiungstext = new System.Windows.Forms.Label();
        this.TextBoxUID = new System.Windows.Forms.TextBox();
        this.LabelUID = new System.Windows.Forms.Label();
        this.LabelWarnIfPrinted = new Teslab.BlinkLabel.BlinkLabel();
        this.TextBoxKundennummer = new DAL.Kontakte.Forms.TextBoxKontakt();
        this.TextBoxKundenMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
        this.TextBoxAuftragsnummer = new DAL.Auftrag.Forms.TextBoxKopfzeile();
        this.ComboBoxAuftragsart = new DAL.Konstanten.Forms.ComboBoxKonstante();
        this.ComboBoxPreisliste = new DAL.Konstanten.Forms.ComboBoxKonstante();
        this.ComboBoxRechnungsempfänger = new DAL.Rechnungsanschriften.Forms.ComboBoxRechnungsanschrift();
        this.ComboBoxVersandart = new DAL.Konstanten.Forms.ComboBoxKonstante();
        this.ComboBoxZahlungsbedingung = new DAL.Konstanten.Forms.ComboBoxKonstante();
        this.ComboBoxLieferbedingung = new DAL.Konstanten.Forms.ComboBoxKonstante();
        this.ComboBoxUmsatzsteuergruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
        this.ZahlungsbedingungKunden = new DAL.Konstanten.Forms.ZahlungsbedingungControl();
        this.ComboBoxErlöskontogruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
        this.ComboBoxOrt = new DAL.Kontakte.Forms.ComboBoxKontaktOrt();
        this.LabelAktuelleWährung = new System.Windows.Forms.Label();
        this.LabelVorname = new System.Windows.Forms.Label();
        this.BlinkLabelBemerkungLesen = new Teslab.BlinkLabel.BlinkLabel();
        this.LblBezeichnung = new System.Windows.Forms.Label();
        this.TxtBezeichnung = new System.Windows.Forms.TextBox();
        this.TextBoxAnschriftnummer = new DAL.Kontakte.Forms.TextBoxKontakt();
        this.TextBoxAnschriftMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
        this.LabelAnschriftKundennummer = new System.Windows.Forms.Label();
        this.LabelAnschriftAdresse = new System.Windows.Forms.Label();
        this.LabelAnschriftMatchcode = new System.Windows.Forms.Label();
        this.BemerkungToolTip = new System.Windows.Forms.ToolTip(this.components);
        this.Panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // LabelLabelKundennummer
        // 
        this.LabelLabelKundennummer.Location = new System.Drawing.Point(8, 32);
        this.LabelLabelKundennummer.Name = "LabelLabelKundennummer";
        this.LabelLabelKundennummer.Size = new System.Drawing.Size(152, 21);
        this.LabelLabelKundennummer.TabIndex = 0;
        this.LabelLabelKundennummer.Text = "Kundennummer";
        // 
        // LabelMatchcode
        // 
        this.LabelMatchcode.Location = new System.Drawing.Point(424, 32);
        this.LabelMatchcode.Name = "LabelMatchcode";
        this.LabelMatchcode.Size = new System.Drawing.Size(112, 21);
        this.LabelMatchcode.TabIndex = 0;
        this.LabelMatchcode.Text = "MatchCode";
        // 
        // TextBoxZuname
        // 
        this.TextBoxZuname.Location = new System.Drawing.Point(160, 128);
        this.TextBoxZuname.MaxLength = 35;
        this.TextBoxZuname.Name = "TextBoxZuname";
        this.TextBoxZuname.Size = new System.Drawing.Size(240, 20);
        this.TextBoxZuname.TabIndex = 60;
        // 
        // LabelAnrede
        // 
        this.LabelAnrede.Location = new System.Drawing.Point(8, 104);
        this.LabelAnrede.Name = "LabelAnrede";
        this.LabelAnrede.Size = new System.Drawing.Size(152, 23);
        this.LabelAnrede.TabIndex = 83;
        this.LabelAnrede.Text = "Anrede";
        // 
        // LabelName3
        // 
        this.LabelName3.Location = new System.Drawing.Point(8, 200);
        this.LabelName3.Name = "LabelName3";
        this.LabelName3.Size = new System.Drawing.Size(152, 23);
        this.LabelName3.TabIndex = 85;
        this.LabelName3.Text = "Name 3";
        // 
        // LabelStrasse
        // 
        this.LabelStrasse.Location = new System.Drawing.Point(8, 224);
        this.LabelStrasse.Name = "LabelStrasse";
        this.LabelStrasse.Size = new System.Drawing.Size(152, 23);
        this.LabelStrasse.TabIndex = 88;
        this.LabelStrasse.Text = "Strasse";
        // 
        // TextBoxStrasse
        // 
        this.TextBoxStrasse.Location = new System.Drawing.Point(160, 224);
        this.TextBoxStrasse.MaxLength = 35;
        this.TextBoxStrasse.Name = "TextBoxStrasse";
        this.TextBoxStrasse.Size = new System.Drawing.Size(240, 20);
        this.TextBoxStrasse.TabIndex = 100;
        // 
        // LabelAdresse
        // 
        this.LabelAdresse.Location = new System.Drawing.Point(8, 248);
        this.LabelAdresse.Name = "LabelAdresse";
        this.LabelAdresse.Size = new System.Drawing.Size(152, 23);
        this.LabelAdresse.TabIndex = 87;
        this.LabelAdresse.Text = "Land / PLZ / Ort";
        // 
        // TextBoxVorname
        // 
        this.TextBoxVorname.Location = new System.Drawing.Point(160, 152);
        this.TextBoxVorname.MaxLength = 35;
        this.TextBoxVorname.Name = "TextBoxVorname";
        this.TextBoxVorname.Size = new System.Drawing.Size(240, 20);
        this.TextBoxVorname.TabIndex = 70;
        // 
        // TextBoxLand
        // 
        this.TextBoxLand.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.TextBoxLand.Location = new System.Drawing.Point(160, 248);
        this.TextBoxLand.MaxLength = 3;
        this.TextBoxLand.Name = "TextBoxLand";
        this.TextBoxLand.Size = new System.Drawing.Size(32, 20);
        this.TextBoxLand.TabIndex = 110;
        // 
        // LabelName2
        // 
        this.LabelName2.Location = new System.Drawing.Point(8, 176);
        this.LabelName2.Name = "LabelName2";
        this.LabelName2.Size = new System.Drawing.Size(152, 23);
        this.LabelName2.TabIndex = 86;
        this.LabelName2.Text = "Name 2";
        // 
        // TextBoxAnrede
        // 
        this.TextBoxAnrede.Location = new System.Drawing.Point(160, 104);
        this.TextBoxAnrede.MaxLength = 6;
        this.TextBoxAnrede.Name = "TextBoxAnrede";
        this.TextBoxAnrede.Size = new System.Drawing.Size(240, 20);
        this.TextBoxAnrede.TabIndex = 50;
        // 
        // TextBoxPLZ
        // 
        this.TextBoxPLZ.AllowNegativeNumbers = false;
        this.TextBoxPLZ.Decimal = 0;
        this.TextBoxPLZ.Location = new System.Drawing.Point(200, 248);
        this.TextBoxPLZ.MaxLength = 8;
        this.TextBoxPLZ.Name = "TextBoxPLZ";
        this.TextBoxPLZ.Size = new System.Drawing.Size(48, 20);
        this.TextBoxPLZ.TabIndex = 120;
        this.TextBoxPLZ.Text = "0";
        this.TextBoxPLZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.TextBoxPLZ.Value = 0;
        this.TextBoxPLZ.Leave += new System.EventHandler(this.TextBoxPLZLeaveHandler);
        // 
        // TextBoxName2
        // 
        this.TextBoxName2.Location = new System.Drawing.Point(160, 176);
        this.TextBoxName2.MaxLength = 35;
        this.TextBoxName2.Name = "TextBoxName2";
        this.TextBoxName2.Size = new System.Drawing.Size(240, 20);
        this.TextBoxName2.TabIndex = 80;
        // 
        // LabelZuname
        // 
        this.LabelZuname.Location = new System.Drawing.Point(8, 128);
        this.LabelZuname.Name = "LabelZuname";
        this.LabelZuname.Size = new System.Drawing.Size(152, 21);
        this.LabelZuname.TabIndex = 82;
        this.LabelZuname.Text = "Zuname";
        // 
        // TextBoxName3
        // 
        this.TextBoxName3.Location = new System.Drawing.Point(160, 200);
        this.TextBoxName3.MaxLength = 35;
        this.TextBoxName3.Name = "TextBoxName3";
        this.TextBoxName3.Size = new System.Drawing.Size(240, 20);
        this.TextBoxName3.TabIndex = 90;
        // 
        // LabelAuftragsart
        // 
        this.LabelAuftragsart.Location = new System.Drawing.Point(8, 8);
        this.LabelAuftragsart.Name = "LabelAuftragsart";
        this.LabelAuftragsart.Size = new System.Drawing.Size(152, 21);
        this.LabelAuftragsart.TabIndex = 0;
        this.LabelAuftragsart.Text = "Auftragsart";
        // 
        // LabelAuftragsnummer
        // 
        this.LabelAuftragsnummer.Location = new System.Drawing.Point(8, 80);
        this.LabelAuftragsnummer.Name = "LabelAuftragsnummer";
        this.LabelAuftragsnummer.Size = new System.Drawing.Size(152, 21);
        this.LabelAuftragsnummer.TabIndex = 0;
        this.LabelAuftragsnummer.Text = "Auftragsnummer";
        // 
        // LabelKundenPreisliste
        // 
        this.LabelKundenPreisliste.Location = new System.Drawing.Point(8, 272);
        this.LabelKundenPreisliste.Name = "LabelKundenPreisliste";
        this.LabelKundenPreisliste.Size = new System.Drawing.Size(152, 21);
        this.LabelKundenPreisliste.TabIndex = 90;
        this.LabelKundenPreisliste.Text = "Preisliste";
        // 
        // LabelKundenLieferbedingung
        // 
        this.LabelKundenLieferbedingung.Location = new System.Drawing.Point(8, 440);
        this.LabelKundenLieferbedingung.Name = "LabelKundenLieferbedingung";
        this.LabelKundenLieferbedingung.Size = new System.Drawing.Size(152, 21);
        this.LabelKundenLieferbedingung.TabIndex = 91;
        this.LabelKundenLieferbedingung.Text = "Lieferbedingung";
        // 
        // LabelKundenVersandart
        // 
        this.LabelKundenVersandart.Location = new System.Drawing.Point(8, 416);
        this.LabelKundenVersandart.Name = "LabelKundenVersandart";
        this.LabelKundenVersandart.Size = new System.Drawing.Size(152, 21);
        this.LabelKundenVersandart.TabIndex = 92;
        this.LabelKundenVersandart.Text = "Versandart";
        // 
        // LabelKundenZahlungsbedingung
        // 
        this.LabelKundenZahlungsbedingung.Location = new System.Drawing.Point(8, 464);
        this.LabelKundenZahlungsbedingung.Name = "LabelKundenZahlungsbedingung";
        this.LabelKundenZahlungsbedingung.Size = new System.Drawing.Size(152, 21);
        this.LabelKundenZahlungsbedingung.TabIndex = 94;
        this.LabelKundenZahlungsbedingung.Text = "Zahlungsbedingung";
        // 
        // LabelKundenWährung
        // 
        this.LabelKundenWährung.Location = new System.Drawing.Point(8, 296);
        this.LabelKundenWährung.Name = "LabelKundenWährung";
        this.LabelKundenWährung.Size = new System.Drawing.Size(152, 21);
        this.LabelKundenWährung.TabIndex = 99;
        this.LabelKundenWährung.Text = "Währung";
        // 
        // LabelKundenUmsatzsteuergruppe
        // 
        this.LabelKundenUmsatzsteuergruppe.Location = new System.Drawing.Point(8, 368);
        this.LabelKundenUmsatzsteuergruppe.Name = "LabelKundenUmsatzsteuergruppe";
        this.LabelKundenUmsatzsteuergruppe.Size = new System.Drawing.Size(152, 21);
        this.LabelKundenUmsatzsteuergruppe.TabIndex = 101;
        this.LabelKundenUmsatzsteuergruppe.Text = "Umsatzsteuergruppe";
        // 
        // LabelKundenErlöskontogruppe
        // 
        this.LabelKundenErlöskontogruppe.Location = new System.Drawing.Point(8, 392);
        this.LabelKundenErlöskontogruppe.Name = "LabelKundenErlöskontogruppe";
        this.LabelKundenErlöskontogruppe.Size = new System.Drawing.Size(152, 21);
        this.LabelKundenErlöskontogruppe.TabIndex = 103;
        this.LabelKundenErlöskontogruppe.Text = "Erlöskontogruppe";
        // 
        // LabelRechnungsempfänger
        // 
        this.LabelRechnungsempfänger.Location = new System.Drawing.Point(8, 512);
        this.LabelRechnungsempfänger.Name = "LabelRechnungsempfänger";
        this.LabelRechnungsempfänger.Size = new System.Drawing.Size(152, 21);
        this.LabelRechnungsempfänger.TabIndex = 0;
        this.LabelRechnungsempfänger.Text = "Rechnungsempfänger";
        // 
        // LabelStatus1
        // 
        this.LabelStatus1.Location = new System.Drawing.Point(424, 80);
        this.LabelStatus1.Name = "LabelStatus1";
        this.LabelStatus1.Size = new System.Drawing.Size(112, 21);
        this.LabelStatus1.TabIndex = 0;
        this.LabelStatus1.Text = "Status";
        // 
        // LabelStatus
        // 
        this.LabelStatus.Location = new System.Drawing.Point(544, 80);
        this.LabelStatus.Name = "LabelStatus";
        this.LabelStatus.Size = new System.Drawing.Size(184, 24);
        this.LabelStatus.TabIndex = 0;
        this.LabelStatus.Text = "Status";
        // 
        // Panel1
        // 
        this.Panel1.Controls.Add(this.TextBoxBearbeiter);
        this.Panel1.Controls.Add(this.LabelBearbeiter);
        this.Panel1.Controls.Add(this.LabelAuftragswert);
        this.Panel1.Controls.Add(this.LabelAuftragswertWährung);
        this.Panel1.Controls.Add(this.LabelUngültigeUIDNummer);
        this.Panel1.Controls.Add(this.ComboBoxUmsatzsteuerbefreiungstext);
        this.Panel1.Controls.Add(this.LabelUmsatzsteuerbefreiungstext);
        this.Panel1.Controls.Add(this.TextBoxUID);
        this.Panel1.Controls.Add(this.LabelUID);
        this.Panel1.Controls.Add(this.LabelWarnIfPrinted);
        this.Panel1.Controls.Add(this.TextBoxKundennummer);
        this.Panel1.Controls.Add(this.LabelStatus);
        this.Panel1.Controls.Add(this.LabelMatchcode);
        this.Panel1.Controls.Add(this.TextBoxKundenMatchCode);
        this.Panel1.Controls.Add(this.TextBoxAuftragsnummer);
        this.Panel1.Controls.Add(this.ComboBoxAuftragsart);
        this.Panel1.Controls.Add(this.LabelAuftragsnummer);
        this.Panel1.Controls.Add(this.LabelLabelKundennummer);
        this.Panel1.Controls.Add(this.LabelStatus1);
        this.Panel1.Controls.Add(this.LabelAuftragsart);
        this.Panel1.Controls.Add(this.LabelName3);
        this.Panel1.Controls.Add(this.LabelRechnungsempfänger);
        this.Panel1.Controls.Add(this.ComboBoxPreisliste);
        this.Panel1.Controls.Add(this.LabelKundenPreisliste);
        this.Panel1.Controls.Add(this.ComboBoxRechnungsempfänger);
        this.Panel1.Controls.Add(this.TextBoxZuname);
        this.Panel1.Controls.Add(this.ComboBoxVersandart);
        this.Panel1.Controls.Add(this.LabelKundenVersandart);
        this.Panel1.Controls.Add(this.ComboBoxZahlungsbedingung);
        this.Panel1.Controls.Add(this.LabelZuname);
        this.Panel1.Controls.Add(this.LabelAnrede);
        this.Panel1.Controls.Add(this.TextBoxLand);
        this.Panel1.Controls.Add(this.TextBoxName3);
        this.Panel1.Controls.Add(this.TextBoxName2);
        this.Panel1.Controls.Add(this.LabelKundenZahlungsbedingung);
        this.Panel1.Controls.Add(this.LabelStrasse);
        this.Panel1.Controls.Add(this.ComboBoxLieferbedingung);
        this.Panel1.Controls.Add(this.ComboBoxUmsatzsteuergruppe);
        this.Panel1.Controls.Add(this.LabelKundenErlöskontogruppe);
        this.Panel1.Controls.Add(this.ZahlungsbedingungKunden);
        this.Panel1.Controls.Add(this.LabelKundenWährung);
        this.Panel1.Controls.Add(this.LabelAdresse);
        this.Panel1.Controls.Add(this.ComboBoxErlöskontogruppe);
        this.Panel1.Controls.Add(this.TextBoxVorname);
        this.Panel1.Controls.Add(this.LabelName2);
        this.Panel1.Controls.Add(this.ComboBoxOrt);
        this.Panel1.Controls.Add(this.TextBoxPLZ);
        this.Panel1.Controls.Add(this.TextBoxAnrede);
        this.Panel1.Controls.Add(this.LabelKundenUmsatzsteuergruppe);
        this.Panel1.Controls.Add(this.LabelKundenLieferbedingung);
        this.Panel1.Controls.Add(this.TextBoxStrasse);
        this.Panel1.Controls.Add(this.LabelAktuelleWährung);
        this.Panel1.Controls.Add(this.LabelVorname);
        this.Panel1.Controls.Add(this.BlinkLabelBemerkungLesen);
        this.Panel1.Controls.Add(this.LblBezeichnung);
        this.Panel1.Controls.Add(this.TxtBezeichnung);
        this.Panel1.Controls.Add(this.TextBoxAnschriftnummer);
        this.Panel1.Controls.Add(this.TextBoxAnschriftMatchCode);
        this.Panel1.Controls.Add(this.LabelAnschriftKundennummer);
        this.Panel1.Controls.Add(this.LabelAnschriftAdresse);
        this.Panel1.Controls.Add(this.LabelAnschriftMatchcode);
        this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Panel1.Location = new System.Drawing.Point(0, 0);
        this.Panel1.Name = "Panel1";
        this.Panel1.Size = new System.Drawing.Size(736, 609);
        this.Panel1.TabIndex = 106;
        // 
        // TextBoxBearbeiter
        // 
        this.TextBoxBearbeiter.Location = new System.Drawing.Point(160, 584);
        this.TextBoxBearbeiter.MaxLength = 20;
        this.TextBoxBearbeiter.Name = "TextBoxBearbeiter";
        this.TextBoxBearbeiter.Size = new System.Drawing.Size(240, 20);
        this.TextBoxBearbeiter.TabIndex = 216;
        // 
        // LabelBearbeiter
        // 
        this.LabelBearbeiter.Location = new System.Drawing.Point(8, 584);
        this.LabelBearbeiter.Name = "LabelBearbeiter";
        this.LabelBearbeiter.Size = new System.Drawing.Size(152, 21);
        this.LabelBearbeiter.TabIndex = 213;
        this.LabelBearbeiter.Text = "Bearbeiter";
        // 
        // LabelAuftragswert
        // 
        this.LabelAuftragswert.Location = new System.Drawing.Point(424, 104);
        this.LabelAuftragswert.Name = "LabelAuftragswert";
        this.LabelAuftragswert.Size = new System.Drawing.Size(120, 21);
        this.LabelAuftragswert.TabIndex = 212;
        this.LabelAuftragswert.Text = "Auftragswert (Netto)";
        // 
        // LabelAuftragswertWährung
        // 
        this.LabelAuftragswertWährung.Location = new System.Drawing.Point(544, 104);
        this.LabelAuftragswertWährung.Name = "LabelAuftragswertWährung";
        this.LabelAuftragswertWährung.Size = new System.Drawing.Size(184, 21);
        this.LabelAuftragswertWährung.TabIndex = 211;
        this.LabelAuftragswertWährung.Text = "Auftragswert";
        // 
        // LabelUngültigeUIDNummer
        // 
        this.LabelUngültigeUIDNummer.Blinken = true;
        this.LabelUngültigeUIDNummer.BlinkFarbe = System.Drawing.Color.Red;
        this.LabelUngültigeUIDNummer.ForeColor = System.Drawing.Color.Red;
        this.LabelUngültigeUIDNummer.Location = new System.Drawing.Point(408, 320);
        this.LabelUngültigeUIDNummer.Name = "LabelUngültigeUIDNummer";
        this.LabelUngültigeUIDNummer.Size = new System.Drawing.Size(272, 21);
        this.LabelUngültigeUIDNummer.TabIndex = 109;
        this.LabelUngültigeUIDNummer.Text = "Die eingegebene UID Nr. ist ungültig!";
        this.LabelUngültigeUIDNummer.Visible = false;
        // 
        // ComboBoxUmsatzsteuerbefreiungstext
        // 
        this.ComboBoxUmsatzsteuerbefreiungstext.DefaultValue = null;
        this.ComboBoxUmsatzsteuerbefreiungstext.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxUmsatzsteuerbefreiungstext.Konstanten = null;
        this.ComboBoxUmsatzsteuerbefreiungstext.Location = new System.Drawing.Point(160, 344);
        this.ComboBoxUmsatzsteuerbefreiungstext.Name = "ComboBoxUmsatzsteuerbefreiungstext";
        this.ComboBoxUmsatzsteuerbefreiungstext.SelectedKonstante = null;
        this.ComboBoxUmsatzsteuerbefreiungstext.SelectedKonstanteNummer = -1;
        this.ComboBoxUmsatzsteuerbefreiungstext.SelectedKonstanteWert = "";
        this.ComboBoxUmsatzsteuerbefreiungstext.Size = new System.Drawing.Size(240, 21);
        this.ComboBoxUmsatzsteuerbefreiungstext.TabIndex = 146;
        // 
        // LabelUmsatzsteuerbefreiungstext
        // 
        this.LabelUmsatzsteuerbefreiungstext.Location = new System.Drawing.Point(8, 344);
        this.LabelUmsatzsteuerbefreiungstext.Name = "LabelUmsatzsteuerbefreiungstext";
        this.LabelUmsatzsteuerbefreiungstext.Size = new System.Drawing.Size(168, 21);
        this.LabelUmsatzsteuerbefreiungstext.TabIndex = 108;
        this.LabelUmsatzsteuerbefreiungstext.Text = "UST - Befreiungstext";
        // 
        // TextBoxUID
        // 
        this.TextBoxUID.Location = new System.Drawing.Point(160, 320);
        this.TextBoxUID.Name = "TextBoxUID";
        this.TextBoxUID.Size = new System.Drawing.Size(240, 20);
        this.TextBoxUID.TabIndex = 145;
        this.TextBoxUID.TextChanged += new System.EventHandler(this.TextBoxUID_TextChanged);
        // 
        // LabelUID
        // 
        this.LabelUID.Location = new System.Drawing.Point(8, 320);
        this.LabelUID.Name = "LabelUID";
        this.LabelUID.Size = new System.Drawing.Size(168, 21);
        this.LabelUID.TabIndex = 106;
        this.LabelUID.Text = "UID - Nummer";
        // 
        // LabelWarnIfPrinted
        // 
        this.LabelWarnIfPrinted.Blinken = true;
        this.LabelWarnIfPrinted.BlinkFarbe = System.Drawing.Color.Red;
        this.LabelWarnIfPrinted.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.LabelWarnIfPrinted.ForeColor = System.Drawing.Color.Red;
        this.LabelWarnIfPrinted.Location = new System.Drawing.Point(424, 8);
        this.LabelWarnIfPrinted.Name = "LabelWarnIfPrinted";
        this.LabelWarnIfPrinted.Size = new System.Drawing.Size(328, 21);
        this.LabelWarnIfPrinted.TabIndex = 104;
        this.LabelWarnIfPrinted.Text = "Achtung: Rechnung wurde bereits gedruckt!";
        this.LabelWarnIfPrinted.Visible = false;
        // 
        // TextBoxKundennummer
        // 
        this.TextBoxKundennummer.DefaultValue = null;
        this.TextBoxKundennummer.KontaktView = null;
        this.TextBoxKundennummer.Location = new System.Drawing.Point(160, 32);
        this.TextBoxKundennummer.MaxLength = 6;
        this.TextBoxKundennummer.Name = "TextBoxKundennummer";
        this.TextBoxKundennummer.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Nummer;
        this.TextBoxKundennummer.Size = new System.Drawing.Size(192, 20);
        this.TextBoxKundennummer.TabIndex = 20;
        this.TextBoxKundennummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // TextBoxKundenMatchCode
        // 
        this.TextBoxKundenMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.TextBoxKundenMatchCode.DefaultValue = null;
        this.TextBoxKundenMatchCode.KontaktView = null;
        this.TextBoxKundenMatchCode.Location = new System.Drawing.Point(560, 32);
        this.TextBoxKundenMatchCode.MaxLength = 45;
        this.TextBoxKundenMatchCode.Name = "TextBoxKundenMatchCode";
        this.TextBoxKundenMatchCode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.MatchCode;
        this.TextBoxKundenMatchCode.Size = new System.Drawing.Size(152, 20);
        this.TextBoxKundenMatchCode.TabIndex = 30;
        // 
        // TextBoxAuftragsnummer
        // 
        this.TextBoxAuftragsnummer.DefaultValue = null;
        this.TextBoxAuftragsnummer.KopfzeileItemView = null;
        this.TextBoxAuftragsnummer.Location = new System.Drawing.Point(160, 80);
        this.TextBoxAuftragsnummer.MaxLength = 8;
        this.TextBoxAuftragsnummer.Name = "TextBoxAuftragsnummer";
        this.TextBoxAuftragsnummer.SearchColumn = DAL.Auftrag.KopfzeileViewListSortColumns.Nummer;
        this.TextBoxAuftragsnummer.Size = new System.Drawing.Size(112, 20);
        this.TextBoxAuftragsnummer.TabIndex = 40;
        this.TextBoxAuftragsnummer.Text = "-1";
        this.TextBoxAuftragsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.TextBoxAuftragsnummer.Verwaltungsnummer = -1;
        this.TextBoxAuftragsnummer.EnterPressedEvent += new DAL.Common.Forms.EnterPressedEventHandler(this.TextBoxAuftragsnummer_EnterPressedEvent);
        this.TextBoxAuftragsnummer.KopfzeileChanged += new System.EventHandler(this.TextBoxAuftragsnummer_KopfzeileChanged);
        // 
        // ComboBoxAuftragsart
        // 
        this.ComboBoxAuftragsart.DefaultValue = null;
        this.ComboBoxAuftragsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxAuftragsart.Konstanten = null;
        this.ComboBoxAuftragsart.Location = new System.Drawing.Point(160, 8);
        this.ComboBoxAuftragsart.Name = "ComboBoxAuftragsart";
        this.ComboBoxAuftragsart.SelectedKonstante = null;
        this.ComboBoxAuftragsart.SelectedKonstanteNummer = -1;
        this.ComboBoxAuftragsart.SelectedKonstanteWert = "";
        this.ComboBoxAuftragsart.Size = new System.Drawing.Size(192, 21);
        this.ComboBoxAuftragsart.TabIndex = 10;
        // 
        // ComboBoxPreisliste
        // 
        this.ComboBoxPreisliste.DefaultValue = null;
        this.ComboBoxPreisliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxPreisliste.Konstanten = null;
        this.ComboBoxPreisliste.Location = new System.Drawing.Point(160, 272);
        this.ComboBoxPreisliste.Name = "ComboBoxPreisliste";
        this.ComboBoxPreisliste.SelectedKonstante = null;
        this.ComboBoxPreisliste.SelectedKonstanteNummer = -1;
        this.ComboBoxPreisliste.SelectedKonstanteWert = "";
        this.ComboBoxPreisliste.Size = new System.Drawing.Size(240, 21);
        this.ComboBoxPreisliste.TabIndex = 140;
        // 
        // ComboBoxRechnungsempfänger
        // 
        this.ComboBoxRechnungsempfänger.DefaultValue = null;
        this.ComboBoxRechnungsempfänger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxRechnungsempfänger.Location = new System.Drawing.Point(160, 512);
        this.ComboBoxRechnungsempfänger.Name = "ComboBoxRechnungsempfänger";
        this.ComboBoxRechnungsempfänger.RechnungsanschriftenViewList = null;
        this.ComboBoxRechnungsempfänger.SelectedRechnungsanschrift = null;
        this.ComboBoxRechnungsempfänger.Size = new System.Drawing.Size(552, 21);
        this.ComboBoxRechnungsempfänger.TabIndex = 210;
        // 
        // ComboBoxVersandart
        // 
        this.ComboBoxVersandart.DefaultValue = null;
        this.ComboBoxVersandart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxVersandart.Konstanten = null;
        this.ComboBoxVersandart.Location = new System.Drawing.Point(160, 416);
        this.ComboBoxVersandart.Name = "ComboBoxVersandart";
        this.ComboBoxVersandart.SelectedKonstante = null;
        this.ComboBoxVersandart.SelectedKonstanteNummer = -1;
        this.ComboBoxVersandart.SelectedKonstanteWert = "";
        this.ComboBoxVersandart.Size = new System.Drawing.Size(240, 21);
        this.ComboBoxVersandart.TabIndex = 170;
        // 
        // ComboBoxZahlungsbedingung
        // 
        this.ComboBoxZahlungsbedingung.DefaultValue = null;
        this.ComboBoxZahlungsbedingung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxZahlungsbedingung.Konstanten = null;
        this.ComboBoxZahlungsbedingung.Location = new System.Drawing.Point(160, 464);
        this.ComboBoxZahlungsbedingung.Name = "ComboBoxZahlungsbedingung";
        this.ComboBoxZahlungsbedingung.SelectedKonstante = null;
        this.ComboBoxZahlungsbedingung.SelectedKonstanteNummer = -1;
        this.ComboBoxZahlungsbedingung.SelectedKonstanteWert = "";
        this.ComboBoxZahlungsbedingung.Size = new System.Drawing.Size(240, 21);
        this.ComboBoxZahlungsbedingung.TabIndex = 190;
        // 
        // ComboBoxLieferbedingung
        // 
        this.ComboBoxLieferbedingung.DefaultValue = null;
        this.ComboBoxLieferbedingung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxLieferbedingung.Konstanten = null;
        this.ComboBoxLieferbedingung.Location = new System.Drawing.Point(160, 440);
        this.ComboBoxLieferbedingung.Name = "ComboBoxLieferbedingung";
        this.ComboBoxLieferbedingung.SelectedKonstante = null;
        this.ComboBoxLieferbedingung.SelectedKonstanteNummer = -1;
        this.ComboBoxLieferbedingung.SelectedKonstanteWert = "";
        this.ComboBoxLieferbedingung.Size = new System.Drawing.Size(240, 21);
        this.ComboBoxLieferbedingung.TabIndex = 180;
        // 
        // ComboBoxUmsatzsteuergruppe
        // 
        this.ComboBoxUmsatzsteuergruppe.DefaultValue = null;
        this.ComboBoxUmsatzsteuergruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxUmsatzsteuergruppe.Konstanten = null;
        this.ComboBoxUmsatzsteuergruppe.Location = new System.Drawing.Point(160, 368);
        this.ComboBoxUmsatzsteuergruppe.Name = "ComboBoxUmsatzsteuergruppe";
        this.ComboBoxUmsatzsteuergruppe.SelectedKonstante = null;
        this.ComboBoxUmsatzsteuergruppe.SelectedKonstanteNummer = -1;
        this.ComboBoxUmsatzsteuergruppe.SelectedKonstanteWert = "";
        this.ComboBoxUmsatzsteuergruppe.Size = new System.Drawing.Size(240, 21);
        this.ComboBoxUmsatzsteuergruppe.TabIndex = 150;
        // 
        // ZahlungsbedingungKunden
        // 
        this.ZahlungsbedingungKunden.Enabled = false;
        this.ZahlungsbedingungKunden.Location = new System.Drawing.Point(160, 488);
        this.ZahlungsbedingungKunden.Name = "ZahlungsbedingungKunden";
        this.ZahlungsbedingungKunden.Size = new System.Drawing.Size(240, 24);
        this.ZahlungsbedingungKunden.TabIndex = 97;
        this.ZahlungsbedingungKunden.Text = "keine Angabe";
        this.ZahlungsbedingungKunden.Zahlungsbedingung = null;
        // 
        // ComboBoxErlöskontogruppe
        // 
        this.ComboBoxErlöskontogruppe.DefaultValue = null;
        this.ComboBoxErlöskontogruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.ComboBoxErlöskontogruppe.Konstanten = null;
        this.ComboBoxErlöskontogruppe.Location = new System.Drawing.Point(160, 392);
        this.ComboBoxErlöskontogruppe.Name = "ComboBoxErlöskontogruppe";
        this.ComboBoxErlöskontogruppe.SelectedKonstante = null;
        this.ComboBoxErlöskontogruppe.SelectedKonstanteNummer = -1;
        this.ComboBoxErlöskontogruppe.SelectedKonstanteWert = "";
        this.ComboBoxErlöskontogruppe.Size = new System.Drawing.Size(240, 21);
        this.ComboBoxErlöskontogruppe.TabIndex = 160;
        // 
        // ComboBoxOrt
        // 
        this.ComboBoxOrt.KontaktView = null;
        this.ComboBoxOrt.Location = new System.Drawing.Point(256, 248);
        this.ComboBoxOrt.MaxLength = 35;
        this.ComboBoxOrt.Name = "ComboBoxOrt";
        this.ComboBoxOrt.Size = new System.Drawing.Size(144, 21);
        this.ComboBoxOrt.Sorted = true;
        this.ComboBoxOrt.TabIndex = 130;
        // 
        // LabelAktuelleWährung
        // 
        this.LabelAktuelleWährung.Location = new System.Drawing.Point(160, 296);
        this.LabelAktuelleWährung.Name = "LabelAktuelleWährung";
        this.LabelAktuelleWährung.Size = new System.Drawing.Size(240, 21);
        this.LabelAktuelleWährung.TabIndex = 99;
        this.LabelAktuelleWährung.Text = "Währung";
        // 
        // LabelVorname
        // 
        this.LabelVorname.Location = new System.Drawing.Point(8, 152);
        this.LabelVorname.Name = "LabelVorname";
        this.LabelVorname.Size = new System.Drawing.Size(152, 21);
        this.LabelVorname.TabIndex = 82;
        this.LabelVorname.Text = "Vorname";
        // 
        // BlinkLabelBemerkungLesen
        // 
        this.BlinkLabelBemerkungLesen.Blinken = true;
        this.BlinkLabelBemerkungLesen.BlinkFarbe = System.Drawing.Color.Red;
        this.BlinkLabelBemerkungLesen.ForeColor = System.Drawing.Color.Red;
        this.BlinkLabelBemerkungLesen.Location = new System.Drawing.Point(424, 56);
        this.BlinkLabelBemerkungLesen.Name = "BlinkLabelBemerkungLesen";
        this.BlinkLabelBemerkungLesen.Size = new System.Drawing.Size(192, 21);
        this.BlinkLabelBemerkungLesen.TabIndex = 109;
        this.BlinkLabelBemerkungLesen.Text = "Bemerkung lesen...";
        this.BlinkLabelBemerkungLesen.Visible = false;
        // 
        // LblBezeichnung
        // 
        this.LblBezeichnung.Location = new System.Drawing.Point(8, 56);
        this.LblBezeichnung.Name = "LblBezeichnung";
        this.LblBezeichnung.Size = new System.Drawing.Size(152, 23);
        this.LblBezeichnung.TabIndex = 83;
        this.LblBezeichnung.Text = "Bezeichnung";
        this.LblBezeichnung.Visible = false;
        // 
        // TxtBezeichnung
        // 
        this.TxtBezeichnung.Location = new System.Drawing.Point(160, 56);
        this.TxtBezeichnung.MaxLength = 50;
        this.TxtBezeichnung.Name = "TxtBezeichnung";
        this.TxtBezeichnung.Size = new System.Drawing.Size(240, 20);
        this.TxtBezeichnung.TabIndex = 60;
        this.TxtBezeichnung.Visible = false;
        // 
        // TextBoxAnschriftnummer
        // 
        this.TextBoxAnschriftnummer.DefaultValue = null;
        this.TextBoxAnschriftnummer.KontaktView = null;
        this.TextBoxAnschriftnummer.Location = new System.Drawing.Point(160, 536);
        this.TextBoxAnschriftnummer.MaxLength = 6;
        this.TextBoxAnschriftnummer.Name = "TextBoxAnschriftnummer";
        this.TextBoxAnschriftnummer.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Nummer;
        this.TextBoxAnschriftnummer.Size = new System.Drawing.Size(192, 20);
        this.TextBoxAnschriftnummer.TabIndex = 214;
        this.TextBoxAnschriftnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // TextBoxAnschriftMatchCode
        // 
        this.TextBoxAnschriftMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
        this.TextBoxAnschriftMatchCode.DefaultValue = null;
        this.TextBoxAnschriftMatchCode.KontaktView = null;
        this.TextBoxAnschriftMatchCode.Location = new System.Drawing.Point(560, 536);
        this.TextBoxAnschriftMatchCode.MaxLength = 45;
        this.TextBoxAnschriftMatchCode.Name = "TextBoxAnschriftMatchCode";
        this.TextBoxAnschriftMatchCode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.MatchCode;
        this.TextBoxAnschriftMatchCode.Size = new System.Drawing.Size(152, 20);
        this.TextBoxAnschriftMatchCode.TabIndex = 215;
        // 
        // LabelAnschriftKundennummer
        // 
        this.LabelAnschriftKundennummer.Location = new System.Drawing.Point(8, 536);
        this.LabelAnschriftKundennummer.Name = "LabelAnschriftKundennummer";
        this.LabelAnschriftKundennummer.Size = new System.Drawing.Size(152, 21);
        this.LabelAnschriftKundennummer.TabIndex = 0;
        this.LabelAnschriftKundennummer.Text = "RE-Empf.Kundennummer";
        // 
        // LabelAnschriftAdresse
        // 
        this.LabelAnschriftAdresse.Location = new System.Drawing.Point(160, 560);
        this.LabelAnschriftAdresse.Name = "LabelAnschriftAdresse";
        this.LabelAnschriftAdresse.Size = new System.Drawing.Size(552, 21);
        this.LabelAnschriftAdresse.TabIndex = 0;
        this.LabelAnschriftAdresse.Text = "Rechnungsempf. Adresse";
        // 
        // LabelAnschriftMatchcode
        // 
        this.LabelAnschriftMatchcode.Location = new System.Drawing.Point(424, 536);
        this.LabelAnschriftMatchcode.Name = "LabelAnschriftMatchcode";
        this.LabelAnschriftMatchcode.Size = new System.Drawing.Size(112, 21);
        this.LabelAnschriftMatchcode.TabIndex = 0;
        this.LabelAnschriftMatchcode.Text = "MatchCode";
        // 
        // BemerkungToolTip
        // 
        this.BemerkungToolTip.AutoPopDelay = 60000;
        this.BemerkungToolTip.InitialDelay = 500;
        this.BemerkungToolTip.ReshowDelay = 100;
        // 
        // Kopfzeile1Control
        // 
        this.Controls.Add(this.Panel1);
        this.Name = "Kopfzeile1Control";
        this.Size = new System.Drawing.Size(736, 609);
        this.Panel1.ResumeLayout(false);
        this.Panel1.PerformLayout();
        this.ResumeLayout(false);

      }
    #endregion

    #region Datenanbindung Steuerelement - Objektspeicher

      public override bool BindToData()
      {
        // Binding happens only while this mask is the one the parent shows; otherwise the caller
        // gets false and nothing is bound.
        if( _AuftragControl == null || _AuftragControl.CurrentMaskeControl != this )
          return false;

        // With no header loaded, only the status and value labels are blanked and the first order
        // type is selected. The method returns false and adds no bindings.
        if( _AuftragControl._AktuelleKopfzeile.Empty )
        {
          LabelStatus.Text = "";
          LabelAuftragswertWährung.Text = "";
          ComboBoxAuftragsart.SelectedIndex = 0;
          return false;
        }

        // The recipient handlers are detached first. Otherwise setting the recipient box and
        // address boxes below would reach SetupREDaten and overwrite the header's billing fields
        // with the recipient's defaults.
        ComboBoxRechnungsempfänger.SelectedIndexChanged -= new EventHandler(ComboBoxRechnungsempfänger_SelectedIndexChanged);
        AnschriftTextBoxes.KontaktChanged -= new EventHandler(AnschriftChanged);

        KopfzeileItem Item = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;

        LabelStatus.Text = Item.Status.Bezeichnung;
				// NettoAuftragswert(0) is formatted with group marks and two decimals in the
				// current culture, then the currency name is appended. For example, 1234.5 gives
				// 1,234.50 under an English culture.
				LabelAuftragswertWährung.Text = _AuftragControl._AktuelleKopfzeile.NettoAuftragswert( 0 ).ToString( "###,###,##0.00" ) + " "
					+ Item.Währung.Bezeichnung;

        KundenTextBoxes.KontaktView = Item.Kunde;
				// The false flag only shows the stored recipient. It does not copy the recipient's
				// data into the header again.
				SetupAnschriftAdresse ( Item.RechnungsanschriftID, false );

        TextBoxAuftragsnummer.KopfzeileItemView = new KopfzeileItemView(Item);

        // Adding a second binding for the same control property throws in WinForms, so every
        // caller runs ClearDataBindings before this method is reached.
        TextBoxAnrede.        DataBindings.Add( "Text", Item, "Anrede" );
        TextBoxZuname.        DataBindings.Add( "Text", Item, "Zuname" );
        TextBoxVorname.       DataBindings.Add( "Text", Item, "Vorname" );
        TextBoxName2.         DataBindings.Add( "Text", Item, "Name2" );
        TextBoxName3.         DataBindings.Add( "Text", Item, "Name3" );
        TextBoxStrasse.       DataBindings.Add( "Text", Item, "Strasse" );
        TextBoxLand.          DataBindings.Add( "Text", Item, "Land" );
        TextBoxPLZ.           DataBindings.Add( "Text", Item, "PLZ" );
        TextBoxUID.           DataBindings.Add( "Text", Item, "UID_Nr" );
        ComboBoxOrt.          DataBindings.Add( "Text", Item, "Ort" );
		    TxtBezeichnung.       DataBindings.Add( "Text", Item, "Bezeichnung" );

        ComboBoxAuftragsart.          DataBindings.Add( "SelectedKonstante", Item, "Auftragsart" );
        ComboBoxPreisliste.           DataBindings.Add( "SelectedKonstante", Item, "Preisliste" );
        ComboBoxVersandart.           DataBindings.Add( "SelectedKonstante", Item, "Versandart" );
        ComboBoxLieferbedingung.      DataBindings.Add( "SelectedKonstante", Item, "Lieferbedingung" );
        ComboBoxZahlungsbedingung.    DataBindings.Add( "SelectedKonstante", Item, "Zahlungsbedingung" );
        ComboBoxErlöskontogruppe.     DataBindings.Add( "SelectedKonstante", Item, "Erlöskontogruppe" );
        ComboBoxUmsatzsteuergruppe.   DataBindings.Add( "SelectedKonstante", Item, "Umsatzsteuergruppe" );
        ComboBoxUmsatzsteuerbefreiungstext.DataBindings.Add( "SelectedKonstante", Item, "Umsatzsteuerbefreiungstext" );


        LabelAktuelleWährung.DataBindings.Add("Text", Item, "Währung");
        TextBoxBearbeiter.    DataBindings.Add("Text", Item, "Bearbeiter");

        // Only non-Bestelldaten headers bind the recipient box; the recipient handlers are
        // reattached only after the binding has set the selection.
        if (_Kopfzeilenart != Kopfzeilenart.Bestelldaten)
        {
          ComboBoxRechnungsempfänger.DataBindings.Add("SelectedRechnungsanschrift", Item, "Rechnungsempfänger");
          ComboBoxRechnungsempfänger.SelectedIndexChanged += new EventHandler(ComboBoxRechnungsempfänger_SelectedIndexChanged);
          AnschriftTextBoxes.KontaktChanged += new EventHandler(AnschriftChanged);
        }

        if (_Kopfzeilenart == Kopfzeilenart.Auftragsdaten)
        {
          // The warning includes the invoice number. It shows once the header's status number
          // reaches the printed-invoice status from the company's program constants.
          LabelWarnIfPrinted.Text = "Achtung: Rechnung wurde bereits gedruckt! Re.Nr.: " + Item.Rechnungsnummer.ToString();
          LabelWarnIfPrinted.Visible = Item.Status.Nummer >= _AuftragControl._FirmenDaten.Programmsteuerkonstanten.Rechnung_gedruckt.Nummer;
        }
        else
          LabelWarnIfPrinted.Visible = false;

				// Wichtige Bemerkung?
	      if ( _AuftragControl._AktuellerKunde != null )
	      {
					// The shared customer is cast to its item type to read the important-remark
					// flag and text.
					KontakteItem kunde = (KontakteItem)_AuftragControl._AktuellerKunde;

					if ( kunde != null && kunde.WichtigeBemerkung )
		      {
						 //ToolTip setzen
						BemerkungToolTip.SetToolTip ( BlinkLabelBemerkungLesen , "" );
						BlinkLabelBemerkungLesen.Visible = true;
						BemerkungToolTip.SetToolTip ( BlinkLabelBemerkungLesen , kunde.Bemerkung );
	      	}
		      else
			      BlinkLabelBemerkungLesen.Visible = false;
				}
				else
					BlinkLabelBemerkungLesen.Visible = false;

        // True tells the caller that the bindings are now in place.
        return true;
      }

      public override void UpdateView()
      {
        // Same guard as in BindToData: nothing is updated unless this mask is active.
        if( _AuftragControl == null || _AuftragControl.CurrentMaskeControl != this )
          return;

        SuspendLayout();

        // A header that has been created but not yet saved counts as new; this drives the F7 text
        // and the locking below.
        bool newValue = _AuftragControl._AktuelleKopfzeile.ItemState == DALItemState.kStateNew;

        // ContextMenu is used without a null check, so a context menu must be assigned. Its F7
        // entry reads Abbrechen for a new header and Löschen otherwise.
        foreach( MenuItem m in ContextMenu.MenuItems )
          if( m.Shortcut == Shortcut.F7 )
            m.Text = newValue ? "Abbrechen" : "Löschen";

        FireUpdateStatusBar();

        // The order-number and customer boxes are locked only while a new, unsaved header is
        // loaded. They stay usable for an empty or a stored header.
        TextBoxAuftragsnummer.Enabled = !newValue || _AuftragControl._AktuelleKopfzeile.Empty;
        KundenTextBoxes.Enabled = !newValue || _AuftragControl._AktuelleKopfzeile.Empty;
        // Despite its name, a true flag enables the fields. It ends up true only when a header is
        // loaded and AuftragChangeable allows editing, and AuftragChangeable already returns false
        // for an empty header.
        bool isSetReadOnly = !_AuftragControl._AktuelleKopfzeile.Empty;
        if (!AuftragChangeable())
          isSetReadOnly = false;

        bool anzeigen = false;
        // Checks whether the switch text starts with J. The appended space keeps IndexOf with a
        // count of 1 valid on an empty string: "" becomes " " and gives -1, while "JA" gives 0.
        if ((_AuftragControl._FirmenDaten.Projektschalter(ProjektschalterID.TopId164) + " ").IndexOf("J", 0, 1) > -1)
          anzeigen = true;

        // The description field is also shown when a second project switch contains either of two
        // specific values.
        if (_AuftragControl._FirmenDaten.Projektschalter(ProjektschalterID.TopId151).IndexOf("WESTHOF") > -1)
          anzeigen = true;
        else if (_AuftragControl._FirmenDaten.Projektschalter(ProjektschalterID.TopId151).IndexOf("MIBEDOR") > -1)
          anzeigen = true;

        LblBezeichnung.Visible = anzeigen;
        TxtBezeichnung.Visible = anzeigen;

				TextBoxAnrede.Enabled = isSetReadOnly;
				TextBoxZuname.Enabled = isSetReadOnly;
				TextBoxVorname.Enabled = isSetReadOnly;
				TextBoxName2.Enabled = isSetReadOnly;
				TextBoxName3.Enabled = isSetReadOnly;
				TextBoxStrasse.Enabled = isSetReadOnly;
				TextBoxPLZ.Enabled = isSetReadOnly;
				TextBoxLand.Enabled = isSetReadOnly;
				ComboBoxOrt.Enabled = isSetReadOnly;
				TextBoxUID.Enabled = isSetReadOnly;

				ComboBoxUmsatzsteuerbefreiungstext.Enabled = isSetReadOnly;
				TextBoxBearbeiter.Enabled = isSetReadOnly;

				ArrayList pz = _AuftragControl._AktuelleKopfzeile.PositionszeileList;

        ComboBoxPreisliste.Enabled = isSetReadOnly;
        ComboBoxUmsatzsteuergruppe.Enabled = isSetReadOnly;
        ComboBoxErlöskontogruppe.Enabled = isSetReadOnly;
        ComboBoxPreisliste.Enabled = isSetReadOnly;
				ComboBoxVersandart.Enabled = isSetReadOnly;
				ComboBoxLieferbedingung.Enabled = isSetReadOnly;
				ComboBoxZahlungsbedingung.Enabled = isSetReadOnly;
				ComboBoxRechnungsempfänger.Enabled = isSetReadOnly;
				TextBoxAnschriftnummer.Enabled = isSetReadOnly;
				TextBoxAnschriftMatchCode.Enabled = isSetReadOnly;

				// With no header loaded, all fields are blanked and every constant box is set to
				// index -1, which means no selection.
				if (_AuftragControl._AktuelleKopfzeile.Empty)
        {
          TextBoxAnrede.Text = "";
          TextBoxZuname.Text = "";
          TextBoxVorname.Text = "";
          TextBoxName2.Text = "";
          TextBoxName3.Text = "";
          TextBoxLand.Text = "";
          TextBoxPLZ.Text = "";
          TextBoxStrasse.Text = "";
          ComboBoxOrt.Text = "";
          TextBoxUID.Text = "";
          TextBoxBearbeiter.Text = "";
          ComboBoxPreisliste.SelectedIndex = -1;
          ComboBoxUmsatzsteuergruppe.SelectedIndex = -1;
          ComboBoxErlöskontogruppe.SelectedIndex = -1;
          ComboBoxVersandart.SelectedIndex = -1;
          ComboBoxLieferbedingung.SelectedIndex = -1;
          ComboBoxZahlungsbedingung.SelectedIndex = -1;
          ComboBoxUmsatzsteuerbefreiungstext.SelectedIndex = -1;
        }

        // The UID warning appears only for non-empty text that fails UID.Check, so a blank UID
        // never warns.
        LabelUngültigeUIDNummer.Visible = ! DAL.Common.UID.Check(TextBoxUID.Text) && TextBoxUID.Text != "" ;
        ResumeLayout();
      }
    #endregion

    #region Behandlung Ereignissen Schaltflächen Eingabefelder. Editkalkulator
      /// <summary>
      /// Commits pending binding edits so the header receives the new postal code, then asks the
      /// place box to offer the places for that code.
      /// </summary>
      protected void TextBoxPLZLeaveHandler ( object sender , EventArgs e )
      {
			  this.EndCurrentEdit                   ();
				ComboBoxOrt.UpdateComboBoxOrtItems    ( TextBoxPLZ.Text );
      }

      /// <summary>
      /// Creates a new header for the customer typed into the number box. It keeps the selected
      /// order type and invoice recipient, then rebinds and puts focus on the clerk field.
      /// </summary>
      protected void New_Click(object sender, EventArgs e)
      {      
				// A new header needs a loaded customer.
				if( _AuftragControl._AktuellerKunde.Empty )
          return;

        int Kundenummer = 0;

        // Kunden suchen lassen
        KontakteItem Kunde =  ( KontakteItem ) _AuftragControl._AktuellerKunde;
        // If the number box holds another number than the loaded customer, that customer is loaded
        // first. Text that int.Parse rejects is swallowed, and the loaded customer is kept.
        try
        {
          Kundenummer = int.Parse(TextBoxKundennummer.Text);
          if (Kunde.Kontaktnummer != Kundenummer)
          {
            // Adresse mit der Nummer suchen
            this.UpdateKundendaten(Kundenummer);
            Kunde = (KontakteItem)_AuftragControl._AktuellerKunde;
          }
        }
        catch
        {
        }
        
        // The placeholder "no address" contact cannot own a header.
        if( Kunde.ID == KontakteItemView.KeineAdresse.ID )
          return;

        // An unsaved new header is already in place, so a second one is not created.
        if( _AuftragControl._AktuelleKopfzeile.ItemState == DALItemState.kStateNew )
          return;

        // Pending edits are dropped and bindings removed before New replaces the header's content.
        this.CancelCurrentEdit();
        this.ClearDataBindings();

        KonstantenItemView kKopfzeilenart = ComboBoxAuftragsart.SelectedKonstante;
        // With no order type chosen, the company's default header kind from Standardwerte is used.
        if (kKopfzeilenart == null)
          kKopfzeilenart = _AuftragControl._FirmenDaten.Standardwerte[KonstantenKennung.Kopfzeilenart];

        if (_Kopfzeilenart == Kopfzeilenart.Bestelldaten)
          _AuftragControl._AktuelleKopfzeile.New(kKopfzeilenart, _AuftragControl._AktuellerKunde, _AuftragControl._FirmenDaten );
        else
        {
          RechnungsanschriftenItemView Rechnungsempfänger = Standardwerte.KeineRechnungsanschrift;
          // The loop takes the item at SelectedIndex. With no selection (-1) it finds no match and
          // KeineRechnungsanschrift stays.
          for (int i = 0; i < ComboBoxRechnungsempfänger.Items.Count; i++)
          {
            if (i == ComboBoxRechnungsempfänger.SelectedIndex)
            {
              Rechnungsempfänger = (RechnungsanschriftenItemView)ComboBoxRechnungsempfänger.Items[i];
              break;
            }
          }

          _AuftragControl._AktuelleKopfzeile.New(kKopfzeilenart, _AuftragControl._AktuellerKunde, Rechnungsempfänger, _AuftragControl._FirmenDaten);
					// The true flag loads the recipient contact and copies its billing data into
					// the new header.
					SetupAnschriftAdresse ( Rechnungsempfänger.AnschriftID , true );
        }

        this.SetupDataBindings();
        this.UpdateView();

        TextBoxBearbeiter.Focus();
      }

      /// <summary>
      /// Removes the current header. For order and invoice headers it first reverses stock
      /// movements. When an invoice number is set, it also deletes the rows with that number from
      /// the journal, commission, customer info, customer account and open-item tables. Finally it
      /// reloads the customer's header list and switches near the deleted header's number.
      /// </summary>
      protected virtual void Delete_Click(object sender, EventArgs e)
      {
        if( _AuftragControl._AktuelleKopfzeile.Empty )
          return;

        this.CancelCurrentEdit();

        // Datenanbindung
        this.ClearDataBindings();

        var kopfzeile = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;

        // Defaults for when the header item is missing: int.MaxValue as the number to return to,
        // and 0, which skips the invoice cleanup.
        var verwaltungsnummer = int.MaxValue;
        var reNummer = 0;
        if (kopfzeile != null)
        {
          verwaltungsnummer = kopfzeile.Verwaltungsnummer;
          reNummer = kopfzeile.Rechnungsnummer;
        }
      

        // Stock movements are reversed only for order and invoice headers, and before Delete,
        // while the header content is still available.
        if (_AuftragControl._AktuelleKopfzeile.Kopfzeilenart == Kopfzeilenart.Auftragsdaten ||
            _AuftragControl._AktuelleKopfzeile.Kopfzeilenart == Kopfzeilenart.Rechnungsdaten)
        {
          // evt. Lagerzugang durch Warenausgang wieder aufheben
          DAL.Lagerbuchhaltung.LagerbewegungVerbuchen lb = new DAL.Lagerbuchhaltung.LagerbewegungVerbuchen(_AuftragControl._FirmenDaten);
          lb.AuftragLoeschen((AuftragKopfzeile)_AuftragControl._AktuelleKopfzeile);
        }

        _AuftragControl._AktuelleKopfzeile.Delete();

        // A positive invoice number means invoice-related rows exist and are removed too.
        if (reNummer > 0)
        {
          // Shows the invoice number in a plain message box before the cleanup runs.
          System.Windows.Forms.MessageBox.Show(reNummer.ToString());

          // The $NAME$ placeholders are turned into real table names by ReplaceTablenames. The
          // statements are separated by semicolons and the script ends with GO for
          // ExecuteSQLScript.
          string qRevert = "delete from $RECHNUNGSJOURNAL$ where Rechnungsnummer = " + reNummer.ToString()
            + "; delete from $PROVISIONEN$ where Rechnungsnummer = " + reNummer.ToString()
            + "; delete from $KUNDENINFO$ where Rechnungsnummer = " + reNummer.ToString()
            + "; delete from $KUNDENKONTEN$ where Beleg_Nummer = " + reNummer.ToString()
            + "; delete from $OFFENEPOSTEN$ where Beleg_Nummer = " + reNummer.ToString()
            + "; GO";
          qRevert = _AuftragControl._FirmenDaten.Tabellennamen.ReplaceTablenames(qRevert);
          _AuftragControl._FirmenDaten.Database.ServerConnection.ExecuteSQLScript(qRevert);
        }

        // The customer view is captured before the list reload so SwitchToAuftrag can search
        // within that customer's headers.
        KontakteItemView alterKunde = new KontakteItemView((KontakteItem)_AuftragControl._AktuellerKunde);
        this.UpdateKopfzeilenÜbersicht();
        this.SwitchToAuftrag(alterKunde, verwaltungsnummer, FetchDirection.Current);
      }

      protected void Backward_Click(object sender, EventArgs e)
      {
        var kopfzeile = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;
        // Uses the current number with FetchDirection.Current, or int.MaxValue when no header item
        // is available.
        int verwaltungsnummer = kopfzeile == null ? int.MaxValue : kopfzeile.Verwaltungsnummer;
        this.SwitchToAuftrag(null, verwaltungsnummer, FetchDirection.Current);
      }

      protected void Forward_Click(object sender, EventArgs e)
      {
        var kopfzeile = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;
        // With no header item, -1 with FetchDirection.Next is the same request SwitchToAuftrag
        // uses to start over when Next finds nothing.
        int verwaltungsnummer = kopfzeile == null ? -1 : kopfzeile.Verwaltungsnummer;
        this.SwitchToAuftrag(null, verwaltungsnummer, FetchDirection.Next);
      }

      /// <summary>
      /// Does nothing here; it is virtual so a derived mask can supply printing.
      /// </summary>
      protected virtual void Print_Click(object sender, EventArgs e)
      {
      }

      protected override bool ProcessDialogKey(Keys keyData)
      {
        // Enter is treated specially only while the recipient combo box has focus.
        if (ActiveControl != ComboBoxRechnungsempfänger)
          return base.ProcessDialogKey(keyData);

        if (keyData == Keys.Return)
        {
          // Enter in the recipient box saves the header and moves on; the key is still passed to
          // the base handling afterwards.
          this.Save_Click(this, null); // enter
        }

        return base.ProcessDialogKey (keyData);
      }

      protected void Save_Click(object sender, EventArgs e)
      {
        // A header that may no longer be changed and shows the printed warning is refused. A
        // changeable printed one needs OK from the user. A hidden warning lets both cases go on.
        if ( ! AuftragChangeable())
        {
          if (LabelWarnIfPrinted.Visible)
          {
            MessageBox.Show("Bereits gedruckte Rechnung darf nicht verändert werden!", "Auftrag", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
          }
        }
        else
        { 
          if (LabelWarnIfPrinted.Visible)
          {
            if (MessageBox.Show("Rechnung bereits gedruckt! Fortsetzen?", "Auftrag", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
              return;
          }
        }

        // Edits are committed and bindings removed before the header state is reset. Focus moves
        // to the mask itself.
        this.EndCurrentEdit ();
        this.ClearDataBindings();
        this.Focus();
        // With no header there is nothing to save; bindings stay cleared until the next switch.
        if (_AuftragControl._AktuelleKopfzeile.Empty)
          return;

        // nicht gelöscht
        if (!(_AuftragControl._AktuelleKopfzeile.ItemState == DALItemState.kStateDeleted))
        {

          KopfzeileItem aks = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;
          // Marks the invoice for printing before ResetState runs on a header that is not deleted.
          aks.RE_Drucken = true;

          _AuftragControl._AktuelleKopfzeile.ResetState();

        }

        // An empty header stays on this mask and is rebound. Otherwise the parent switches to the
        // shipping mask for Spedition headers, or to Maske2.
        if (_AuftragControl._AktuelleKopfzeile.Empty)
        {
          this.SetupDataBindings();
          this.UpdateView();
        }
        else
        {
          if (_AuftragControl._AktuelleKopfzeile.Spedition)
          {
            _AuftragControl.SwitchTo(AuftragMaske.Speditionkopfdaten);
          }
          else
          {
            _AuftragControl.SwitchTo ( AuftragMaske.Maske2 );
          }
        }
      }

      /// <summary>
      /// Loads the customer with the given number and rebuilds everything that depends on it: the
      /// header list, the recipient list and default, the recipient boxes, and the currency of the
      /// customer's last collective invoice.
      /// </summary>
      private void UpdateKundendaten(int Kundenummer)
      {
        // Der Kunde wurde geändert
        
        if( ! _AuftragControl._AktuellerKunde.Empty )
          if( Kundenummer == ((KontakteItem )_AuftragControl._AktuellerKunde).Kontaktnummer )
            return;

        _AuftragControl._AktuellerKunde.Refresh(Kundenummer, FetchDirection.FindNumber);
        
        this.UpdateKopfzeilenÜbersicht();

        KontakteItem kunde = (KontakteItem)_AuftragControl._AktuellerKunde;

        // Without a real customer, the recipient list and the collective-invoice currency are
        // cleared.
        if( kunde == null || kunde.ID == KontakteItemView.KeineAdresse.ID )
        {
          ComboBoxRechnungsempfänger.DefaultValue = null;
          ComboBoxRechnungsempfänger.RechnungsanschriftenViewList = null;
          _AuftragControl._AktuelleSammelrechnungWährungID = Guid.Empty;
        }
        else
        {
          KontakteItemView ADR = new KontakteItemView ( kunde );

          // Bestelldaten headers have no recipient, so the same clearing applies.
          if( _Kopfzeilenart == Kopfzeilenart.Bestelldaten )
          {
            ComboBoxRechnungsempfänger.DefaultValue = null;
            ComboBoxRechnungsempfänger.RechnungsanschriftenViewList = null;
            _AuftragControl._AktuelleSammelrechnungWährungID = Guid.Empty;
          }
          else
          {
            FirmenDaten fd =_AuftragControl._FirmenDaten;
						RechnungsanschriftenItemView ra = new RechnungsanschriftenItemView ( ADR );

            // The customer itself becomes the recipient default, and its known invoice addresses
            // fill the list.
            ComboBoxRechnungsempfänger.DefaultValue = new RechnungsanschriftenItemView(ADR);

            ComboBoxRechnungsempfänger.RechnungsanschriftenViewList = fd.RechnungsanschriftenViewList(ADR);

            AnschriftTextBoxes.KontaktView = ADR;
						SetupAnschriftAdresse ( ADR );

            // Looks up the customer's collective-invoice headers. The price list of the first
            // entry gives the currency stored on the parent, and Guid.Empty is stored when there
            // are none.
            KopfzeileViewList sammelrechnungList = _AuftragControl._FirmenDaten.AuftragViewList(ADR, _AuftragControl._FirmenDaten.Programmsteuerkonstanten.Sammelrechnung.ID, false);
            if( sammelrechnungList.Count > 0 )
            {
              // Währung holen mit der letzten Sammelrechnung verglichen?
              KonstantenItemView aktuellePreisliste = _AuftragControl._FirmenDaten.Konstanten.Preisliste[((KopfzeileItemView)sammelrechnungList[0]).Preisliste];
              _AuftragControl._AktuelleSammelrechnungWährungID = new PreislistenKonstanteView(aktuellePreisliste,_AuftragControl._FirmenDaten.Konstanten.Währung).Währung.ID;
            }
            else
            {
              _AuftragControl._AktuelleSammelrechnungWährungID = Guid.Empty;
            }
					}
        }


      }

      /// <summary>
      /// Gives the order-number box the header list for the current customer, chosen by header
      /// kind.
      /// </summary>
      public void UpdateKopfzeilenÜbersicht()
      {
        KopfzeileViewList kopfzeilenÜbersicht = null;

        // Without a customer, the box keeps its previous list.
        if (_AuftragControl._AktuellerKunde == null || _AuftragControl._AktuellerKunde.Empty)
          return;

        KontakteItemView kunde = new KontakteItemView((KontakteItem)_AuftragControl._AktuellerKunde);
        // A kind without a case here, such as Rechnungsdaten, leaves the list null.
        switch (_Kopfzeilenart)
        {
          case Kopfzeilenart.Bestelldaten:
            kopfzeilenÜbersicht = _AuftragControl._FirmenDaten.BestellViewList(kunde);
            break;

          case Kopfzeilenart.Angebotsdaten:
            kopfzeilenÜbersicht = _AuftragControl._FirmenDaten.AngebotViewList(kunde, false);
            break;

          case Kopfzeilenart.Auftragsdaten:
            kopfzeilenÜbersicht = _AuftragControl._FirmenDaten.AuftragViewList(kunde, false);
            break;

          case Kopfzeilenart.Materialdaten:
            kopfzeilenÜbersicht = _AuftragControl._FirmenDaten.MaterialViewList(kunde);
            break;
        }

        TextBoxAuftragsnummer.KopfzeileViewList = kopfzeilenÜbersicht;
      }
    #endregion

    #region Funktionen zur Behandlung vom Daten in der Maske

      /// <summary>
      /// Reacts to a new customer in the joined customer boxes. A real contact loads that
      /// customer's header; the "no address" contact clears the header. The view is refreshed
      /// either way.
      /// </summary>
      private void KundeChanged(object sender, EventArgs e)
      {
        KontakteItemView NeuerKontakt = ( ( KontaktChangedEventArgs ) e ).KontaktView;

        // The assert only fires in debug builds; a null in release would fail at the next
        // comparison.
        Debug.Assert( NeuerKontakt != null );

        if( NeuerKontakt != KontakteItemView.KeineAdresse )
          this.SwitchToAuftrag( NeuerKontakt, int.MaxValue, FetchDirection.Current );
        else
        {
          this.CancelCurrentEdit();
          this.ClearDataBindings();

          _AuftragControl._AktuelleKopfzeile.Clear();
        }

        // When the customer has no header, its data is still loaded so that a new header can be
        // created for it.
        if (_AuftragControl._AktuelleKopfzeile.Empty)
          this.UpdateKundendaten(NeuerKontakt.Nummer);

        this.UpdateView();
      }

      private void TextBoxAuftragsnummer_KopfzeileChanged(object sender, EventArgs e)
      {
        // A null view means the typed number matched no header, and nothing is loaded.
        KopfzeileItemView kivzuladen = TextBoxAuftragsnummer.KopfzeileItemView;
        if (kivzuladen == null)
          return;

        this.SwitchToAuftrag(null, kivzuladen.Verwaltungsnummer, FetchDirection.FindNumber);
      }

      /// <summary>
      /// Central loading path: it drops edits and bindings, detaches the recipient handlers, and
      /// refreshes the header by customer or by number alone. It retries when nothing is found,
      /// reloads customer data, rebinds, and reattaches the handlers.
      /// </summary>
      private void SwitchToAuftrag(KontakteItemView Kunde, int VerwaltungsNummer, FetchDirection dir)
      {
        this.CancelCurrentEdit();
        this.ClearDataBindings();

        ComboBoxRechnungsempfänger.SelectedIndexChanged -= new EventHandler(ComboBoxRechnungsempfänger_SelectedIndexChanged);
        AnschriftTextBoxes.KontaktChanged -= new EventHandler(AnschriftChanged);

        // Der Kunde wird nicht geändert (sonst Datum verlust wg. neuer Parameter: ))
        KontakteItemView Keiner = KontakteItemView.KeineAdresse;
        // A real customer restricts the search to that customer's headers; null or the "no
        // address" contact searches all of them.
        if (Kunde != null && Kunde != Keiner)
          _AuftragControl._AktuelleKopfzeile.Refresh(Kunde, VerwaltungsNummer, dir, _AuftragControl._FirmenDaten.Konstanten);
        else
          _AuftragControl._AktuelleKopfzeile.Refresh(VerwaltungsNummer, dir, _AuftragControl._FirmenDaten.Konstanten);

        if (_AuftragControl._AktuelleKopfzeile == null)
        {
          if (Kunde != null && Kunde != Keiner)
            _AuftragControl._AktuelleKopfzeile.Refresh(Kunde, -1, FetchDirection.Next, _AuftragControl._FirmenDaten.Konstanten);
          else
            _AuftragControl._AktuelleKopfzeile.Refresh(-1, FetchDirection.Next, _AuftragControl._FirmenDaten.Konstanten);
        }

        // When Next finds nothing past the given number, it starts over with -1 and Next.
        if (_AuftragControl._AktuelleKopfzeile.Empty && dir == FetchDirection.Next)
        {
          if (Kunde != null && Kunde != Keiner)
            _AuftragControl._AktuelleKopfzeile.Refresh(Kunde, -1, FetchDirection.Next, _AuftragControl._FirmenDaten.Konstanten);
          else
            _AuftragControl._AktuelleKopfzeile.Refresh(-1, FetchDirection.Next, _AuftragControl._FirmenDaten.Konstanten);
        }

        // When Current finds nothing, it retries with int.MaxValue and Current.
        if (_AuftragControl._AktuelleKopfzeile.Empty && dir == FetchDirection.Current)
        {
          if (Kunde != null && Kunde != Keiner)
            _AuftragControl._AktuelleKopfzeile.Refresh(Kunde, int.MaxValue, FetchDirection.Current, _AuftragControl._FirmenDaten.Konstanten);
          else
            _AuftragControl._AktuelleKopfzeile.Refresh(int.MaxValue, FetchDirection.Current, _AuftragControl._FirmenDaten.Konstanten);
        }

        // With no header, the recipient list is cleared; otherwise the header's own customer is
        // loaded.
        if (_AuftragControl._AktuelleKopfzeile.Empty)
          ComboBoxRechnungsempfänger.RechnungsanschriftenViewList = null;
        else
        {
          KopfzeileItem Item = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;
          this.UpdateKundendaten(Item.Kunde.Nummer);
        }

        this.SetupDataBindings();
        this.UpdateView();

        // The handlers are removed before they are added. Because -= removes one equal delegate
        // and does nothing when none is attached, each handler ends up attached exactly once.
        ComboBoxRechnungsempfänger.SelectedIndexChanged -= new EventHandler(ComboBoxRechnungsempfänger_SelectedIndexChanged);
        AnschriftTextBoxes.KontaktChanged -= new EventHandler(AnschriftChanged);

        ComboBoxRechnungsempfänger.SelectedIndexChanged += new EventHandler(ComboBoxRechnungsempfänger_SelectedIndexChanged);
        AnschriftTextBoxes.KontaktChanged += new EventHandler(AnschriftChanged);
      }

      /// <summary>
      /// False for an empty header. It is also false for a header whose status lies from the
      /// printed-invoice status up to but excluding 30, when the configuration for its order type
      /// forbids changing printed invoices.
      /// </summary>
      private bool AuftragChangeable()
      {

        if ( _AuftragControl._AktuelleKopfzeile.Empty )
          return false;

        KopfzeileItem Kopf = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;
        if ( Kopf.Status.Nummer >= _AuftragControl._FirmenDaten.Programmsteuerkonstanten.Rechnung_gedruckt.Nummer && Kopf.Status.Nummer < 30 )
          if( ! _AuftragControl._FirmenDaten.Konfigurationen.GedruckteRechnungÄnderbar(Kopf.Auftragsart).Value )
            return false;

        return true;
      }

      private void TextBoxUID_TextChanged(object sender, EventArgs e)
      {
        // Same warning rule as in UpdateView, applied on every keystroke.
        LabelUngültigeUIDNummer.Visible = ! DAL.Common.UID.Check(TextBoxUID.Text) && TextBoxUID.Text != "";
      }

      private void TextBoxAuftragsnummer_EnterPressedEvent(object sender, string text)
      {
        // Enter in the order-number box creates a header and saves it right away. Save_Click still
        // runs when New_Click returned early.
        New_Click(this, null);
        Save_Click(this, null);
      }

      private void ComboBoxRechnungsempfänger_SelectedIndexChanged(object sender, EventArgs e)
      {
        // Picking a recipient from the list loads that address and copies its billing data into
        // the header.
        SetupAnschriftAdresse(ComboBoxRechnungsempfänger.SelectedRechnungsanschrift.AnschriftID , true);
      }

      /// <summary>
      /// A recipient typed into the joined recipient boxes updates the address line and copies that
      /// contact's billing data into the header.
      /// </summary>
      private void AnschriftChanged(object sender, EventArgs e)
      {
        KontakteItemView NeuerKontakt = ( ( KontaktChangedEventArgs ) e ).KontaktView;

        SetupAnschriftAdresse ( NeuerKontakt );
				SetupREDaten ( NeuerKontakt );

      }

	    private void SetupREDaten ( KontakteItemView kiv )
	    {
		    // Loads the full contact by ID, since the view does not carry the extra customer data.
		    Kontakt k = new Kontakt ( _AuftragControl._FirmenDaten );

		    k.Refresh ( kiv.ID );

		    SetupREDaten ( k );

	    }

			/// <summary>
			/// Copies the recipient's billing data into the header item and sets each matching
			/// control directly. A missing header item skips everything.
			/// </summary>
			private void SetupREDaten ( Kontakt k )
			{
				KopfzeileItem Item = ( KopfzeileItem ) _AuftragControl._AktuelleKopfzeile;

				if ( Item != null )
				{
					Item.RechnungsanschriftID = k.ID;

					Item.UID_Nr = k.Kundenzusatzdaten.UID_NR;

					TextBoxUID.Text = k.Kundenzusatzdaten.UID_NR;
					LabelUngültigeUIDNummer.Visible = ! DAL.Common.UID.Check(TextBoxUID.Text) && TextBoxUID.Text != "";

					Item.Zahlungsbedingung = k.Kundenzusatzdaten.Zahlungsbedingung;
					ComboBoxZahlungsbedingung.SelectedKonstante = k.Kundenzusatzdaten.Zahlungsbedingung;

					Item.Erlöskontogruppe = k.Kundenzusatzdaten.Erlöskontogruppe;
					ComboBoxErlöskontogruppe.SelectedKonstante = k.Kundenzusatzdaten.Erlöskontogruppe;

					Item.Umsatzsteuergruppe = k.Kundenzusatzdaten.Umsatzsteuergruppe;
					ComboBoxUmsatzsteuergruppe.SelectedKonstante = k.Kundenzusatzdaten.Umsatzsteuergruppe;

					Item.Umsatzsteuerbefreiungstext = k.Kundenzusatzdaten.Umsatzsteuerbefreiungstext;
					ComboBoxUmsatzsteuerbefreiungstext.SelectedKonstante = k.Kundenzusatzdaten.Umsatzsteuerbefreiungstext;

					Item.Bankverbindungstext = k.Kundenzusatzdaten.Bankverbindungstext;
					Item.Anzahl_Rechnungen = k.Kundenzusatzdaten.Anzahl_Rechnungen;

					Item.Rechnungsart = k.Kundenzusatzdaten.Rechnungsart;

					Item.Verrechnungskonto = k.Kundenzusatzdaten.VerrechnungskontoFIBU;

					// The header's own customer is reloaded so its currency can be compared with
					// the recipient's.
					Kontakt Kunde = new Kontakt ( _AuftragControl._FirmenDaten );

					Kunde.Refresh ( Item.Kunde.ID );

					KontakteItemView preislisteKontakt;
					// The price list comes from the recipient when the two currencies differ, and
					// from the customer otherwise. That same contact is then used for the
					// collective-invoice lookup.
					if (Kunde.Kundenzusatzdaten.Währung != k.Kundenzusatzdaten.Währung)
					{
						Item.Preisliste = k.Kundenzusatzdaten.Preisliste;
						preislisteKontakt = new KontakteItemView((KontakteItem)k);
					}
					else
					{
						Item.Preisliste = Kunde.Kundenzusatzdaten.Preisliste;
						preislisteKontakt = new KontakteItemView((KontakteItem)Kunde);
					}

					KopfzeileViewList sammelrechnungList = _AuftragControl._FirmenDaten.AuftragViewList(preislisteKontakt, _AuftragControl._FirmenDaten.Programmsteuerkonstanten.Sammelrechnung.ID, false);
					if( sammelrechnungList.Count > 0 )
					{
						// Währung holen mit der letzten Sammelrechnung verglichen?
						KonstantenItemView aktuellePreisliste = _AuftragControl._FirmenDaten.Konstanten.Preisliste[((KopfzeileItemView)sammelrechnungList[0]).Preisliste];
						_AuftragControl._AktuelleSammelrechnungWährungID = new PreislistenKonstanteView(aktuellePreisliste,_AuftragControl._FirmenDaten.Konstanten.Währung).Währung.ID;
					}
					else
					{
						_AuftragControl._AktuelleSammelrechnungWährungID = Guid.Empty;
					}
					
					// The value label is rebuilt because the currency may have changed along with
					// the price list.
					LabelAuftragswertWährung.Text = _AuftragControl._AktuelleKopfzeile.NettoAuftragswert( 0 ).ToString( "###,###,##0.00" ) + " "
						+ Item.Währung.Bezeichnung;

					LabelAktuelleWährung.Text = Item.Währung.ToString();
					ComboBoxPreisliste.SelectedKonstante = Item.Preisliste;

				}

	    }

	    private void SetupAnschriftAdresse ( System.Guid anschriftID , bool neuLaden )
	    {
		    // An empty ID shows the "no address" contact and blanks the address line.
		    if ( anschriftID == System.Guid.Empty )
		    {
			    AnschriftTextBoxes.KontaktView = KontakteItemView.KeineAdresse;
			    LabelAnschriftAdresse.Text     = "";
		    }
		    else
		    {
			    Kontakt k = new Kontakt ( _AuftragControl._FirmenDaten );

			    k.Refresh ( anschriftID );

			    KontakteItemView v = new KontakteItemView ( k );

			    AnschriftTextBoxes.KontaktView = v;

			    // Billing data is copied only when asked. BindToData passes false so that stored
			    // header values stay untouched.
			    if ( neuLaden )
				    SetupREDaten ( k );

			    SetupAnschriftAdresse ( v );
		    }
	    }

	    /// <summary>
	    /// Builds the one-line address shown under the recipient boxes.
	    /// </summary>
	    private void SetupAnschriftAdresse(KontakteItemView NeuerKontakt)
	    {
				// Anschriftinfo
		    string Anschrift = NeuerKontakt.Land + " " + NeuerKontakt.PLZ + " " + NeuerKontakt.Ort;

				if ( NeuerKontakt.Strasse.Length > 0 )
					Anschrift += ", " + NeuerKontakt.Strasse;

		    // With Land, PLZ and Ort all empty the text is only spaces, and Trim makes it empty.
		    // For example, Land "AT", PLZ "1010", Ort "X" and no street give "AT 1010 X", and
		    // names Z and V give "Z V, AT 1010 X".
		    Anschrift = Anschrift.Trim ();

		    if ( Anschrift.Length > 0 )
			    Anschrift = NeuerKontakt.Zuname + " " + NeuerKontakt.Vorname + ", " + Anschrift;
		    else
			    Anschrift = NeuerKontakt.Zuname + " " + NeuerKontakt.Vorname;

				LabelAnschriftAdresse.Text = Anschrift;
	    }

    #endregion

  }
}
