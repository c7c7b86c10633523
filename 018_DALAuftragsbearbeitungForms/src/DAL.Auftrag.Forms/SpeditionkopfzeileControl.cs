/*
 * A WinForms control that edits the shipping header of the current order. It covers the sender
 * address, six rows of marks, count, content and weight, from/to, enclosures and the invoice
 * recipient. All its state is read from and written to the AuftragControl that must be its direct
 * parent. OnCreateControl builds the number/matchcode pairs, InitViewLists then gives them lists,
 * so it must run afterwards. BindToData binds the fields to the header's SpeditionKopfDaten. A
 * change of sender, recipient combo or address boxes ends in SetupREDaten, which copies billing
 * data from the chosen contact onto the header and sets the parent's collective-invoice currency.
 */
using System;
using System.Windows.Forms;
using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Rechnungsanschriften;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Kontakte.Forms;

namespace DAL.Auftrag.Forms
{
	public class SpeditionkopfzeileControl : ControlBaseFirmenDaten
	{
		#region Designer Controls
		protected System.Windows.Forms.TextBox TextBoxNach;
		protected System.Windows.Forms.Label LabelAnrede;
		protected System.Windows.Forms.TextBox TextBoxBeilage;
		protected System.Windows.Forms.TextBox TextBoxVon;
		protected Teslab.AutoScalePanel.AutoScalePanel Panel1;
		protected System.Windows.Forms.Label LabelZuname;
		protected System.Windows.Forms.Label LabelVorname;
		private System.Windows.Forms.ToolTip BemerkungToolTip;
		private System.ComponentModel.IContainer components;
		protected Teslab.DoubleTextBox.DoubleTextBox DoubleTextBoxGewicht1;
		protected System.Windows.Forms.TextBox TextBoxInhalt1;
		protected System.Windows.Forms.TextBox TextBoxAnzahl1;
		protected System.Windows.Forms.TextBox TextBoxZeichen1;
		protected System.Windows.Forms.Label LabelGewicht;
		protected System.Windows.Forms.Label LabelInhalt;
		protected System.Windows.Forms.Label LabelAnzahl;
		protected System.Windows.Forms.Label labelZeichen;
		protected Teslab.DoubleTextBox.DoubleTextBox DoubleTextBoxGewicht6;
		protected System.Windows.Forms.TextBox TextBoxInhalt6;
		protected System.Windows.Forms.TextBox TextBoxAnzahl6;
		protected System.Windows.Forms.TextBox TextBoxZeichen6;
		protected Teslab.DoubleTextBox.DoubleTextBox DoubleTextBoxGewicht5;
		protected System.Windows.Forms.TextBox TextBoxInhalt5;
		protected System.Windows.Forms.TextBox TextBoxAnzahl5;
		protected System.Windows.Forms.TextBox TextBoxZeichen5;
		protected Teslab.DoubleTextBox.DoubleTextBox DoubleTextBoxGewicht4;
		protected System.Windows.Forms.TextBox TextBoxInhalt4;
		protected System.Windows.Forms.TextBox TextBoxAnzahl4;
		protected System.Windows.Forms.TextBox TextBoxZeichen4;
		protected Teslab.DoubleTextBox.DoubleTextBox DoubleTextBoxGewicht3;
		protected System.Windows.Forms.TextBox TextBoxInhalt3;
		protected System.Windows.Forms.TextBox TextBoxAnzahl3;
		protected System.Windows.Forms.TextBox TextBoxZeichen3;
		protected Teslab.DoubleTextBox.DoubleTextBox DoubleTextBoxGewicht2;
		protected System.Windows.Forms.TextBox TextBoxInhalt2;
		protected System.Windows.Forms.TextBox TextBoxAnzahl2;
		protected System.Windows.Forms.TextBox TextBoxZeichen2;
		protected TextBoxKontakt TextBoxKundennummer;
		protected System.Windows.Forms.Label LabelMatchcode;
		protected TextBoxKontakt TextBoxKundenMatchCode;
		protected System.Windows.Forms.Label LabelKundennummer;
		protected System.Windows.Forms.Label LabelName3;
		protected System.Windows.Forms.TextBox TextBoxZuname;
		protected System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Label label2;
		protected System.Windows.Forms.TextBox TextBoxLand;
		protected System.Windows.Forms.TextBox TextBoxName3;
		protected System.Windows.Forms.TextBox TextBoxName2;
		protected System.Windows.Forms.Label LabelStrasse;
		protected System.Windows.Forms.Label LabelAdresse;
		protected System.Windows.Forms.TextBox TextBoxVorname;
		protected System.Windows.Forms.Label LabelName2;
		protected ComboBoxKontaktOrt ComboBoxOrt;
		protected Teslab.DoubleTextBox.DoubleTextBox TextBoxPLZ;
		protected System.Windows.Forms.TextBox TextBoxAnrede;
		protected System.Windows.Forms.TextBox TextBoxStrasse;
		protected System.Windows.Forms.Label label3;
		/// <summary>
		/// Not created in InitializeComponent; both pairs are built in OnCreateControl and stay
		/// null until then, including at design time.
		/// </summary>
		protected DAL.Kontakte.Forms.JoinedKontaktTextBoxes KundenTextBoxes;
		protected DAL.Kontakte.Forms.JoinedKontaktTextBoxes AnschriftTextBoxes;
		protected System.Windows.Forms.Label LabelRechnungsempfänger;
		protected DAL.Rechnungsanschriften.Forms.ComboBoxRechnungsanschrift ComboBoxRechnungsempfänger;
		protected TextBoxKontakt TextBoxAnschriftnummer;
		protected TextBoxKontakt TextBoxAnschriftMatchCode;
		protected System.Windows.Forms.Label LabelAnschriftKundennummer;
		protected System.Windows.Forms.Label LabelAnschriftAdresse;
		protected System.Windows.Forms.Label LabelAnschriftMatchcode;
		#endregion

		/// <summary>
		/// Taken from Parent in OnCreateControl; it stays null at design time or when the parent is
		/// not an AuftragControl, and BindToData and UpdateView then return early.
		/// </summary>
		protected AuftragControl _AuftragControl = null;
		private Kopfzeilenart _Kopfzeilenart;

		public SpeditionkopfzeileControl() : base(null)
		{
			InitializeComponent();
			// Save_Click is reachable through the Speichern menu entry and F6.
			AddMenuItem("Speichern", new EventHandler(Save_Click), Shortcut.F6);
		}

		/// <summary>
		/// Unlike the parameterless constructor, this one registers no Speichern menu entry, so F6
		/// does nothing here.
		/// </summary>
		public SpeditionkopfzeileControl(Kopfzeilenart _Kopfzeilenart) : base(null)
		{
			this._Kopfzeilenart = _Kopfzeilenart;
			InitializeComponent();
		}


		protected override void OnCreateControl() 
		{
			// The designer hosts the control without an AuftragControl parent or company data, so
			// none of the wiring below can run there.
			if (DesignMode) 
			{
				return;
			}
			_AuftragControl = Parent as AuftragControl;
			KundenTextBoxes = new JoinedKontaktTextBoxes(TextBoxKundennummer,
															TextBoxKundenMatchCode);
			KundenTextBoxes.DefaultValue = KontakteItemView.KeineAdresse;
			// Only the customer pair is hooked here; the address pair's KontaktChanged handler is
			// attached in SetupAnschriftDaten, after the first load.
			KundenTextBoxes.KontaktChanged += new System.EventHandler(KundeChanged);

			AnschriftTextBoxes = new JoinedKontaktTextBoxes(	TextBoxAnschriftnummer,
																TextBoxAnschriftMatchCode);
			AnschriftTextBoxes.DefaultValue = KontakteItemView.KeineAdresse;
			base.OnCreateControl ();
		}
		
		public override void InitViewLists()
		{
			if (DesignMode) 
			{
				return;
			}
			// Both pairs search the same customer list, so any customer can be chosen as invoice
			// recipient.
			KundenTextBoxes.AdressenViewList = _AuftragControl._FirmenDaten.KundenViewList;
			AnschriftTextBoxes.AdressenViewList = _AuftragControl._FirmenDaten.KundenViewList;
			ComboBoxOrt.Postleitzahlen = _AuftragControl._FirmenDaten.Postleitzahlen;
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.TextBoxNach = new System.Windows.Forms.TextBox();
            this.LabelAnrede = new System.Windows.Forms.Label();
            this.TextBoxBeilage = new System.Windows.Forms.TextBox();
            this.TextBoxVon = new System.Windows.Forms.TextBox();
            this.LabelZuname = new System.Windows.Forms.Label();
            this.Panel1 = new Teslab.AutoScalePanel.AutoScalePanel();
            this.LabelRechnungsempfänger = new System.Windows.Forms.Label();
            this.ComboBoxRechnungsempfänger = new DAL.Rechnungsanschriften.Forms.ComboBoxRechnungsanschrift();
            this.TextBoxAnschriftnummer = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.TextBoxAnschriftMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.LabelAnschriftKundennummer = new System.Windows.Forms.Label();
            this.LabelAnschriftAdresse = new System.Windows.Forms.Label();
            this.LabelAnschriftMatchcode = new System.Windows.Forms.Label();
            this.TextBoxKundennummer = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.LabelMatchcode = new System.Windows.Forms.Label();
            this.TextBoxKundenMatchCode = new DAL.Kontakte.Forms.TextBoxKontakt();
            this.LabelKundennummer = new System.Windows.Forms.Label();
            this.LabelName3 = new System.Windows.Forms.Label();
            this.TextBoxZuname = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TextBoxLand = new System.Windows.Forms.TextBox();
            this.TextBoxName3 = new System.Windows.Forms.TextBox();
            this.TextBoxName2 = new System.Windows.Forms.TextBox();
            this.LabelStrasse = new System.Windows.Forms.Label();
            this.LabelAdresse = new System.Windows.Forms.Label();
            this.TextBoxVorname = new System.Windows.Forms.TextBox();
            this.LabelName2 = new System.Windows.Forms.Label();
            this.ComboBoxOrt = new DAL.Kontakte.Forms.ComboBoxKontaktOrt();
            this.TextBoxPLZ = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxAnrede = new System.Windows.Forms.TextBox();
            this.TextBoxStrasse = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.DoubleTextBoxGewicht6 = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxInhalt6 = new System.Windows.Forms.TextBox();
            this.TextBoxAnzahl6 = new System.Windows.Forms.TextBox();
            this.TextBoxZeichen6 = new System.Windows.Forms.TextBox();
            this.DoubleTextBoxGewicht5 = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxInhalt5 = new System.Windows.Forms.TextBox();
            this.TextBoxAnzahl5 = new System.Windows.Forms.TextBox();
            this.TextBoxZeichen5 = new System.Windows.Forms.TextBox();
            this.DoubleTextBoxGewicht4 = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxInhalt4 = new System.Windows.Forms.TextBox();
            this.TextBoxAnzahl4 = new System.Windows.Forms.TextBox();
            this.TextBoxZeichen4 = new System.Windows.Forms.TextBox();
            this.DoubleTextBoxGewicht3 = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxInhalt3 = new System.Windows.Forms.TextBox();
            this.TextBoxAnzahl3 = new System.Windows.Forms.TextBox();
            this.TextBoxZeichen3 = new System.Windows.Forms.TextBox();
            this.DoubleTextBoxGewicht2 = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxInhalt2 = new System.Windows.Forms.TextBox();
            this.TextBoxAnzahl2 = new System.Windows.Forms.TextBox();
            this.TextBoxZeichen2 = new System.Windows.Forms.TextBox();
            this.LabelGewicht = new System.Windows.Forms.Label();
            this.LabelInhalt = new System.Windows.Forms.Label();
            this.LabelAnzahl = new System.Windows.Forms.Label();
            this.labelZeichen = new System.Windows.Forms.Label();
            this.DoubleTextBoxGewicht1 = new Teslab.DoubleTextBox.DoubleTextBox();
            this.TextBoxInhalt1 = new System.Windows.Forms.TextBox();
            this.TextBoxAnzahl1 = new System.Windows.Forms.TextBox();
            this.TextBoxZeichen1 = new System.Windows.Forms.TextBox();
            this.LabelVorname = new System.Windows.Forms.Label();
            this.BemerkungToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TextBoxNach
            // 
            this.TextBoxNach.Location = new System.Drawing.Point(162, 229);
            this.TextBoxNach.MaxLength = 35;
            this.TextBoxNach.Name = "TextBoxNach";
            this.TextBoxNach.Size = new System.Drawing.Size(240, 20);
            this.TextBoxNach.TabIndex = 51;
            // 
            // LabelAnrede
            // 
            this.LabelAnrede.Location = new System.Drawing.Point(10, 205);
            this.LabelAnrede.Name = "LabelAnrede";
            this.LabelAnrede.Size = new System.Drawing.Size(152, 23);
            this.LabelAnrede.TabIndex = 83;
            this.LabelAnrede.Text = "Von";
            // 
            // TextBoxBeilage
            // 
            this.TextBoxBeilage.Location = new System.Drawing.Point(162, 449);
            this.TextBoxBeilage.MaxLength = 500;
            this.TextBoxBeilage.Multiline = true;
            this.TextBoxBeilage.Name = "TextBoxBeilage";
            this.TextBoxBeilage.Size = new System.Drawing.Size(240, 64);
            this.TextBoxBeilage.TabIndex = 200;
            // 
            // TextBoxVon
            // 
            this.TextBoxVon.Location = new System.Drawing.Point(162, 205);
            this.TextBoxVon.MaxLength = 35;
            this.TextBoxVon.Name = "TextBoxVon";
            this.TextBoxVon.Size = new System.Drawing.Size(240, 20);
            this.TextBoxVon.TabIndex = 50;
            // 
            // LabelZuname
            // 
            this.LabelZuname.Location = new System.Drawing.Point(10, 229);
            this.LabelZuname.Name = "LabelZuname";
            this.LabelZuname.Size = new System.Drawing.Size(152, 21);
            this.LabelZuname.TabIndex = 82;
            this.LabelZuname.Text = "Nach";
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.LabelRechnungsempfänger);
            this.Panel1.Controls.Add(this.ComboBoxRechnungsempfänger);
            this.Panel1.Controls.Add(this.TextBoxAnschriftnummer);
            this.Panel1.Controls.Add(this.TextBoxAnschriftMatchCode);
            this.Panel1.Controls.Add(this.LabelAnschriftKundennummer);
            this.Panel1.Controls.Add(this.LabelAnschriftAdresse);
            this.Panel1.Controls.Add(this.LabelAnschriftMatchcode);
            this.Panel1.Controls.Add(this.TextBoxKundennummer);
            this.Panel1.Controls.Add(this.LabelMatchcode);
            this.Panel1.Controls.Add(this.TextBoxKundenMatchCode);
            this.Panel1.Controls.Add(this.LabelKundennummer);
            this.Panel1.Controls.Add(this.LabelName3);
            this.Panel1.Controls.Add(this.TextBoxZuname);
            this.Panel1.Controls.Add(this.label1);
            this.Panel1.Controls.Add(this.label2);
            this.Panel1.Controls.Add(this.TextBoxLand);
            this.Panel1.Controls.Add(this.TextBoxName3);
            this.Panel1.Controls.Add(this.TextBoxName2);
            this.Panel1.Controls.Add(this.LabelStrasse);
            this.Panel1.Controls.Add(this.LabelAdresse);
            this.Panel1.Controls.Add(this.TextBoxVorname);
            this.Panel1.Controls.Add(this.LabelName2);
            this.Panel1.Controls.Add(this.ComboBoxOrt);
            this.Panel1.Controls.Add(this.TextBoxPLZ);
            this.Panel1.Controls.Add(this.TextBoxAnrede);
            this.Panel1.Controls.Add(this.TextBoxStrasse);
            this.Panel1.Controls.Add(this.label3);
            this.Panel1.Controls.Add(this.DoubleTextBoxGewicht6);
            this.Panel1.Controls.Add(this.TextBoxInhalt6);
            this.Panel1.Controls.Add(this.TextBoxAnzahl6);
            this.Panel1.Controls.Add(this.TextBoxZeichen6);
            this.Panel1.Controls.Add(this.DoubleTextBoxGewicht5);
            this.Panel1.Controls.Add(this.TextBoxInhalt5);
            this.Panel1.Controls.Add(this.TextBoxAnzahl5);
            this.Panel1.Controls.Add(this.TextBoxZeichen5);
            this.Panel1.Controls.Add(this.DoubleTextBoxGewicht4);
            this.Panel1.Controls.Add(this.TextBoxInhalt4);
            this.Panel1.Controls.Add(this.TextBoxAnzahl4);
            this.Panel1.Controls.Add(this.TextBoxZeichen4);
            this.Panel1.Controls.Add(this.DoubleTextBoxGewicht3);
            this.Panel1.Controls.Add(this.TextBoxInhalt3);
            this.Panel1.Controls.Add(this.TextBoxAnzahl3);
            this.Panel1.Controls.Add(this.TextBoxZeichen3);
            this.Panel1.Controls.Add(this.DoubleTextBoxGewicht2);
            this.Panel1.Controls.Add(this.TextBoxInhalt2);
            this.Panel1.Controls.Add(this.TextBoxAnzahl2);
            this.Panel1.Controls.Add(this.TextBoxZeichen2);
            this.Panel1.Controls.Add(this.LabelGewicht);
            this.Panel1.Controls.Add(this.LabelInhalt);
            this.Panel1.Controls.Add(this.LabelAnzahl);
            this.Panel1.Controls.Add(this.labelZeichen);
            this.Panel1.Controls.Add(this.DoubleTextBoxGewicht1);
            this.Panel1.Controls.Add(this.TextBoxInhalt1);
            this.Panel1.Controls.Add(this.TextBoxAnzahl1);
            this.Panel1.Controls.Add(this.TextBoxZeichen1);
            this.Panel1.Controls.Add(this.TextBoxNach);
            this.Panel1.Controls.Add(this.LabelZuname);
            this.Panel1.Controls.Add(this.LabelAnrede);
            this.Panel1.Controls.Add(this.TextBoxBeilage);
            this.Panel1.Controls.Add(this.TextBoxVon);
            this.Panel1.Controls.Add(this.LabelVorname);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(728, 614);
            this.Panel1.TabIndex = 106;
            // 
            // LabelRechnungsempfänger
            // 
            this.LabelRechnungsempfänger.Location = new System.Drawing.Point(10, 535);
            this.LabelRechnungsempfänger.Name = "LabelRechnungsempfänger";
            this.LabelRechnungsempfänger.Size = new System.Drawing.Size(152, 21);
            this.LabelRechnungsempfänger.TabIndex = 219;
            this.LabelRechnungsempfänger.Text = "Rechnungsempfänger";
            // 
            // ComboBoxRechnungsempfänger
            // 
            this.ComboBoxRechnungsempfänger.DefaultValue = null;
            this.ComboBoxRechnungsempfänger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxRechnungsempfänger.Location = new System.Drawing.Point(162, 535);
            this.ComboBoxRechnungsempfänger.Name = "ComboBoxRechnungsempfänger";
            this.ComboBoxRechnungsempfänger.RechnungsanschriftenViewList = null;
            this.ComboBoxRechnungsempfänger.SelectedRechnungsanschrift = null;
            this.ComboBoxRechnungsempfänger.Size = new System.Drawing.Size(552, 21);
            this.ComboBoxRechnungsempfänger.TabIndex = 220;
            // 
            // TextBoxAnschriftnummer
            // 
            this.TextBoxAnschriftnummer.DefaultValue = null;
            this.TextBoxAnschriftnummer.KontaktView = null;
            this.TextBoxAnschriftnummer.Location = new System.Drawing.Point(162, 559);
            this.TextBoxAnschriftnummer.MaxLength = 6;
            this.TextBoxAnschriftnummer.Name = "TextBoxAnschriftnummer";
            this.TextBoxAnschriftnummer.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
            this.TextBoxAnschriftnummer.Size = new System.Drawing.Size(192, 20);
            this.TextBoxAnschriftnummer.TabIndex = 221;
            this.TextBoxAnschriftnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxAnschriftMatchCode
            // 
            this.TextBoxAnschriftMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxAnschriftMatchCode.DefaultValue = null;
            this.TextBoxAnschriftMatchCode.KontaktView = null;
            this.TextBoxAnschriftMatchCode.Location = new System.Drawing.Point(562, 559);
            this.TextBoxAnschriftMatchCode.MaxLength = 45;
            this.TextBoxAnschriftMatchCode.Name = "TextBoxAnschriftMatchCode";
            this.TextBoxAnschriftMatchCode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.MatchCode;
            this.TextBoxAnschriftMatchCode.Size = new System.Drawing.Size(152, 20);
            this.TextBoxAnschriftMatchCode.TabIndex = 222;
            // 
            // LabelAnschriftKundennummer
            // 
            this.LabelAnschriftKundennummer.Location = new System.Drawing.Point(10, 559);
            this.LabelAnschriftKundennummer.Name = "LabelAnschriftKundennummer";
            this.LabelAnschriftKundennummer.Size = new System.Drawing.Size(152, 21);
            this.LabelAnschriftKundennummer.TabIndex = 217;
            this.LabelAnschriftKundennummer.Text = "RE-Empf.Kundennummer";
            // 
            // LabelAnschriftAdresse
            // 
            this.LabelAnschriftAdresse.Location = new System.Drawing.Point(162, 583);
            this.LabelAnschriftAdresse.Name = "LabelAnschriftAdresse";
            this.LabelAnschriftAdresse.Size = new System.Drawing.Size(552, 21);
            this.LabelAnschriftAdresse.TabIndex = 218;
            this.LabelAnschriftAdresse.Text = "Rechnungsempf. Adresse";
            // 
            // LabelAnschriftMatchcode
            // 
            this.LabelAnschriftMatchcode.Location = new System.Drawing.Point(426, 559);
            this.LabelAnschriftMatchcode.Name = "LabelAnschriftMatchcode";
            this.LabelAnschriftMatchcode.Size = new System.Drawing.Size(112, 21);
            this.LabelAnschriftMatchcode.TabIndex = 216;
            this.LabelAnschriftMatchcode.Text = "MatchCode";
            // 
            // TextBoxKundennummer
            // 
            this.TextBoxKundennummer.DefaultValue = null;
            this.TextBoxKundennummer.KontaktView = null;
            this.TextBoxKundennummer.Location = new System.Drawing.Point(162, 10);
            this.TextBoxKundennummer.MaxLength = 6;
            this.TextBoxKundennummer.Name = "TextBoxKundennummer";
            this.TextBoxKundennummer.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Zuname;
            this.TextBoxKundennummer.Size = new System.Drawing.Size(130, 20);
            this.TextBoxKundennummer.TabIndex = 1;
            this.TextBoxKundennummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // LabelMatchcode
            // 
            this.LabelMatchcode.Location = new System.Drawing.Point(310, 10);
            this.LabelMatchcode.Name = "LabelMatchcode";
            this.LabelMatchcode.Size = new System.Drawing.Size(92, 21);
            this.LabelMatchcode.TabIndex = 132;
            this.LabelMatchcode.Text = "MatchCode";
            // 
            // TextBoxKundenMatchCode
            // 
            this.TextBoxKundenMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxKundenMatchCode.DefaultValue = null;
            this.TextBoxKundenMatchCode.KontaktView = null;
            this.TextBoxKundenMatchCode.Location = new System.Drawing.Point(418, 10);
            this.TextBoxKundenMatchCode.MaxLength = 45;
            this.TextBoxKundenMatchCode.Name = "TextBoxKundenMatchCode";
            this.TextBoxKundenMatchCode.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.MatchCode;
            this.TextBoxKundenMatchCode.Size = new System.Drawing.Size(152, 20);
            this.TextBoxKundenMatchCode.TabIndex = 2;
            // 
            // LabelKundennummer
            // 
            this.LabelKundennummer.Location = new System.Drawing.Point(10, 10);
            this.LabelKundennummer.Name = "LabelKundennummer";
            this.LabelKundennummer.Size = new System.Drawing.Size(152, 21);
            this.LabelKundennummer.TabIndex = 131;
            this.LabelKundennummer.Text = "Absendernummer";
            // 
            // LabelName3
            // 
            this.LabelName3.Location = new System.Drawing.Point(10, 130);
            this.LabelName3.Name = "LabelName3";
            this.LabelName3.Size = new System.Drawing.Size(152, 23);
            this.LabelName3.TabIndex = 142;
            this.LabelName3.Text = "Name 3";
            // 
            // TextBoxZuname
            // 
            this.TextBoxZuname.Location = new System.Drawing.Point(162, 58);
            this.TextBoxZuname.MaxLength = 35;
            this.TextBoxZuname.Name = "TextBoxZuname";
            this.TextBoxZuname.Size = new System.Drawing.Size(240, 20);
            this.TextBoxZuname.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 21);
            this.label1.TabIndex = 140;
            this.label1.Text = "Zuname";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 23);
            this.label2.TabIndex = 141;
            this.label2.Text = "Anrede";
            // 
            // TextBoxLand
            // 
            this.TextBoxLand.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxLand.Location = new System.Drawing.Point(162, 178);
            this.TextBoxLand.MaxLength = 3;
            this.TextBoxLand.Name = "TextBoxLand";
            this.TextBoxLand.Size = new System.Drawing.Size(32, 20);
            this.TextBoxLand.TabIndex = 16;
            // 
            // TextBoxName3
            // 
            this.TextBoxName3.Location = new System.Drawing.Point(162, 130);
            this.TextBoxName3.MaxLength = 35;
            this.TextBoxName3.Name = "TextBoxName3";
            this.TextBoxName3.Size = new System.Drawing.Size(240, 20);
            this.TextBoxName3.TabIndex = 14;
            // 
            // TextBoxName2
            // 
            this.TextBoxName2.Location = new System.Drawing.Point(162, 106);
            this.TextBoxName2.MaxLength = 35;
            this.TextBoxName2.Name = "TextBoxName2";
            this.TextBoxName2.Size = new System.Drawing.Size(240, 20);
            this.TextBoxName2.TabIndex = 13;
            // 
            // LabelStrasse
            // 
            this.LabelStrasse.Location = new System.Drawing.Point(10, 154);
            this.LabelStrasse.Name = "LabelStrasse";
            this.LabelStrasse.Size = new System.Drawing.Size(152, 23);
            this.LabelStrasse.TabIndex = 145;
            this.LabelStrasse.Text = "Strasse";
            // 
            // LabelAdresse
            // 
            this.LabelAdresse.Location = new System.Drawing.Point(10, 178);
            this.LabelAdresse.Name = "LabelAdresse";
            this.LabelAdresse.Size = new System.Drawing.Size(152, 23);
            this.LabelAdresse.TabIndex = 144;
            this.LabelAdresse.Text = "Land / PLZ / Ort";
            // 
            // TextBoxVorname
            // 
            this.TextBoxVorname.Location = new System.Drawing.Point(162, 82);
            this.TextBoxVorname.MaxLength = 35;
            this.TextBoxVorname.Name = "TextBoxVorname";
            this.TextBoxVorname.Size = new System.Drawing.Size(240, 20);
            this.TextBoxVorname.TabIndex = 12;
            // 
            // LabelName2
            // 
            this.LabelName2.Location = new System.Drawing.Point(10, 106);
            this.LabelName2.Name = "LabelName2";
            this.LabelName2.Size = new System.Drawing.Size(152, 23);
            this.LabelName2.TabIndex = 143;
            this.LabelName2.Text = "Name 2";
            // 
            // ComboBoxOrt
            // 
            this.ComboBoxOrt.KontaktView = null;
            this.ComboBoxOrt.Location = new System.Drawing.Point(258, 178);
            this.ComboBoxOrt.MaxLength = 35;
            this.ComboBoxOrt.Name = "ComboBoxOrt";
            this.ComboBoxOrt.Size = new System.Drawing.Size(144, 21);
            this.ComboBoxOrt.Sorted = true;
            this.ComboBoxOrt.TabIndex = 18;
            // 
            // TextBoxPLZ
            // 
            this.TextBoxPLZ.AllowNegativeNumbers = false;
            this.TextBoxPLZ.Decimal = 0;
            this.TextBoxPLZ.Location = new System.Drawing.Point(202, 178);
            this.TextBoxPLZ.MaxLength = 8;
            this.TextBoxPLZ.Name = "TextBoxPLZ";
            this.TextBoxPLZ.Size = new System.Drawing.Size(48, 20);
            this.TextBoxPLZ.TabIndex = 17;
            this.TextBoxPLZ.Text = "0";
            this.TextBoxPLZ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxPLZ.Value = 0D;
            // 
            // TextBoxAnrede
            // 
            this.TextBoxAnrede.Location = new System.Drawing.Point(162, 34);
            this.TextBoxAnrede.MaxLength = 6;
            this.TextBoxAnrede.Name = "TextBoxAnrede";
            this.TextBoxAnrede.Size = new System.Drawing.Size(240, 20);
            this.TextBoxAnrede.TabIndex = 10;
            // 
            // TextBoxStrasse
            // 
            this.TextBoxStrasse.Location = new System.Drawing.Point(162, 154);
            this.TextBoxStrasse.MaxLength = 35;
            this.TextBoxStrasse.Name = "TextBoxStrasse";
            this.TextBoxStrasse.Size = new System.Drawing.Size(240, 20);
            this.TextBoxStrasse.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 21);
            this.label3.TabIndex = 139;
            this.label3.Text = "Vorname";
            // 
            // DoubleTextBoxGewicht6
            // 
            this.DoubleTextBoxGewicht6.AllowNegativeNumbers = false;
            this.DoubleTextBoxGewicht6.Decimal = 2;
            this.DoubleTextBoxGewicht6.Location = new System.Drawing.Point(496, 409);
            this.DoubleTextBoxGewicht6.MaxLength = 10;
            this.DoubleTextBoxGewicht6.Name = "DoubleTextBoxGewicht6";
            this.DoubleTextBoxGewicht6.Size = new System.Drawing.Size(74, 20);
            this.DoubleTextBoxGewicht6.TabIndex = 164;
            this.DoubleTextBoxGewicht6.Text = "0";
            this.DoubleTextBoxGewicht6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DoubleTextBoxGewicht6.Value = 0D;
            // 
            // TextBoxInhalt6
            // 
            this.TextBoxInhalt6.Location = new System.Drawing.Point(284, 409);
            this.TextBoxInhalt6.MaxLength = 50;
            this.TextBoxInhalt6.Name = "TextBoxInhalt6";
            this.TextBoxInhalt6.Size = new System.Drawing.Size(206, 20);
            this.TextBoxInhalt6.TabIndex = 163;
            // 
            // TextBoxAnzahl6
            // 
            this.TextBoxAnzahl6.Location = new System.Drawing.Point(162, 409);
            this.TextBoxAnzahl6.MaxLength = 25;
            this.TextBoxAnzahl6.Name = "TextBoxAnzahl6";
            this.TextBoxAnzahl6.Size = new System.Drawing.Size(116, 20);
            this.TextBoxAnzahl6.TabIndex = 162;
            // 
            // TextBoxZeichen6
            // 
            this.TextBoxZeichen6.Location = new System.Drawing.Point(10, 409);
            this.TextBoxZeichen6.MaxLength = 50;
            this.TextBoxZeichen6.Name = "TextBoxZeichen6";
            this.TextBoxZeichen6.Size = new System.Drawing.Size(146, 20);
            this.TextBoxZeichen6.TabIndex = 161;
            // 
            // DoubleTextBoxGewicht5
            // 
            this.DoubleTextBoxGewicht5.AllowNegativeNumbers = false;
            this.DoubleTextBoxGewicht5.Decimal = 2;
            this.DoubleTextBoxGewicht5.Location = new System.Drawing.Point(496, 385);
            this.DoubleTextBoxGewicht5.MaxLength = 10;
            this.DoubleTextBoxGewicht5.Name = "DoubleTextBoxGewicht5";
            this.DoubleTextBoxGewicht5.Size = new System.Drawing.Size(74, 20);
            this.DoubleTextBoxGewicht5.TabIndex = 154;
            this.DoubleTextBoxGewicht5.Text = "0";
            this.DoubleTextBoxGewicht5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DoubleTextBoxGewicht5.Value = 0D;
            // 
            // TextBoxInhalt5
            // 
            this.TextBoxInhalt5.Location = new System.Drawing.Point(284, 385);
            this.TextBoxInhalt5.MaxLength = 50;
            this.TextBoxInhalt5.Name = "TextBoxInhalt5";
            this.TextBoxInhalt5.Size = new System.Drawing.Size(206, 20);
            this.TextBoxInhalt5.TabIndex = 153;
            // 
            // TextBoxAnzahl5
            // 
            this.TextBoxAnzahl5.Location = new System.Drawing.Point(162, 385);
            this.TextBoxAnzahl5.MaxLength = 25;
            this.TextBoxAnzahl5.Name = "TextBoxAnzahl5";
            this.TextBoxAnzahl5.Size = new System.Drawing.Size(116, 20);
            this.TextBoxAnzahl5.TabIndex = 152;
            // 
            // TextBoxZeichen5
            // 
            this.TextBoxZeichen5.Location = new System.Drawing.Point(10, 385);
            this.TextBoxZeichen5.MaxLength = 50;
            this.TextBoxZeichen5.Name = "TextBoxZeichen5";
            this.TextBoxZeichen5.Size = new System.Drawing.Size(146, 20);
            this.TextBoxZeichen5.TabIndex = 151;
            // 
            // DoubleTextBoxGewicht4
            // 
            this.DoubleTextBoxGewicht4.AllowNegativeNumbers = false;
            this.DoubleTextBoxGewicht4.Decimal = 2;
            this.DoubleTextBoxGewicht4.Location = new System.Drawing.Point(496, 361);
            this.DoubleTextBoxGewicht4.MaxLength = 10;
            this.DoubleTextBoxGewicht4.Name = "DoubleTextBoxGewicht4";
            this.DoubleTextBoxGewicht4.Size = new System.Drawing.Size(74, 20);
            this.DoubleTextBoxGewicht4.TabIndex = 144;
            this.DoubleTextBoxGewicht4.Text = "0";
            this.DoubleTextBoxGewicht4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DoubleTextBoxGewicht4.Value = 0D;
            // 
            // TextBoxInhalt4
            // 
            this.TextBoxInhalt4.Location = new System.Drawing.Point(284, 361);
            this.TextBoxInhalt4.MaxLength = 50;
            this.TextBoxInhalt4.Name = "TextBoxInhalt4";
            this.TextBoxInhalt4.Size = new System.Drawing.Size(206, 20);
            this.TextBoxInhalt4.TabIndex = 143;
            // 
            // TextBoxAnzahl4
            // 
            this.TextBoxAnzahl4.Location = new System.Drawing.Point(162, 361);
            this.TextBoxAnzahl4.MaxLength = 25;
            this.TextBoxAnzahl4.Name = "TextBoxAnzahl4";
            this.TextBoxAnzahl4.Size = new System.Drawing.Size(116, 20);
            this.TextBoxAnzahl4.TabIndex = 142;
            // 
            // TextBoxZeichen4
            // 
            this.TextBoxZeichen4.Location = new System.Drawing.Point(10, 361);
            this.TextBoxZeichen4.MaxLength = 50;
            this.TextBoxZeichen4.Name = "TextBoxZeichen4";
            this.TextBoxZeichen4.Size = new System.Drawing.Size(146, 20);
            this.TextBoxZeichen4.TabIndex = 141;
            // 
            // DoubleTextBoxGewicht3
            // 
            this.DoubleTextBoxGewicht3.AllowNegativeNumbers = false;
            this.DoubleTextBoxGewicht3.Decimal = 2;
            this.DoubleTextBoxGewicht3.Location = new System.Drawing.Point(496, 337);
            this.DoubleTextBoxGewicht3.MaxLength = 10;
            this.DoubleTextBoxGewicht3.Name = "DoubleTextBoxGewicht3";
            this.DoubleTextBoxGewicht3.Size = new System.Drawing.Size(74, 20);
            this.DoubleTextBoxGewicht3.TabIndex = 134;
            this.DoubleTextBoxGewicht3.Text = "0";
            this.DoubleTextBoxGewicht3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DoubleTextBoxGewicht3.Value = 0D;
            // 
            // TextBoxInhalt3
            // 
            this.TextBoxInhalt3.Location = new System.Drawing.Point(284, 337);
            this.TextBoxInhalt3.MaxLength = 50;
            this.TextBoxInhalt3.Name = "TextBoxInhalt3";
            this.TextBoxInhalt3.Size = new System.Drawing.Size(206, 20);
            this.TextBoxInhalt3.TabIndex = 133;
            // 
            // TextBoxAnzahl3
            // 
            this.TextBoxAnzahl3.Location = new System.Drawing.Point(162, 337);
            this.TextBoxAnzahl3.MaxLength = 25;
            this.TextBoxAnzahl3.Name = "TextBoxAnzahl3";
            this.TextBoxAnzahl3.Size = new System.Drawing.Size(116, 20);
            this.TextBoxAnzahl3.TabIndex = 132;
            // 
            // TextBoxZeichen3
            // 
            this.TextBoxZeichen3.Location = new System.Drawing.Point(10, 337);
            this.TextBoxZeichen3.MaxLength = 50;
            this.TextBoxZeichen3.Name = "TextBoxZeichen3";
            this.TextBoxZeichen3.Size = new System.Drawing.Size(146, 20);
            this.TextBoxZeichen3.TabIndex = 131;
            // 
            // DoubleTextBoxGewicht2
            // 
            this.DoubleTextBoxGewicht2.AllowNegativeNumbers = false;
            this.DoubleTextBoxGewicht2.Decimal = 2;
            this.DoubleTextBoxGewicht2.Location = new System.Drawing.Point(496, 313);
            this.DoubleTextBoxGewicht2.MaxLength = 10;
            this.DoubleTextBoxGewicht2.Name = "DoubleTextBoxGewicht2";
            this.DoubleTextBoxGewicht2.Size = new System.Drawing.Size(74, 20);
            this.DoubleTextBoxGewicht2.TabIndex = 124;
            this.DoubleTextBoxGewicht2.Text = "0";
            this.DoubleTextBoxGewicht2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DoubleTextBoxGewicht2.Value = 0D;
            // 
            // TextBoxInhalt2
            // 
            this.TextBoxInhalt2.Location = new System.Drawing.Point(284, 313);
            this.TextBoxInhalt2.MaxLength = 50;
            this.TextBoxInhalt2.Name = "TextBoxInhalt2";
            this.TextBoxInhalt2.Size = new System.Drawing.Size(206, 20);
            this.TextBoxInhalt2.TabIndex = 123;
            // 
            // TextBoxAnzahl2
            // 
            this.TextBoxAnzahl2.Location = new System.Drawing.Point(162, 313);
            this.TextBoxAnzahl2.MaxLength = 25;
            this.TextBoxAnzahl2.Name = "TextBoxAnzahl2";
            this.TextBoxAnzahl2.Size = new System.Drawing.Size(116, 20);
            this.TextBoxAnzahl2.TabIndex = 122;
            // 
            // TextBoxZeichen2
            // 
            this.TextBoxZeichen2.Location = new System.Drawing.Point(10, 313);
            this.TextBoxZeichen2.MaxLength = 50;
            this.TextBoxZeichen2.Name = "TextBoxZeichen2";
            this.TextBoxZeichen2.Size = new System.Drawing.Size(146, 20);
            this.TextBoxZeichen2.TabIndex = 121;
            // 
            // LabelGewicht
            // 
            this.LabelGewicht.Location = new System.Drawing.Point(496, 265);
            this.LabelGewicht.Name = "LabelGewicht";
            this.LabelGewicht.Size = new System.Drawing.Size(74, 21);
            this.LabelGewicht.TabIndex = 0;
            this.LabelGewicht.Text = "Gewicht";
            // 
            // LabelInhalt
            // 
            this.LabelInhalt.Location = new System.Drawing.Point(284, 265);
            this.LabelInhalt.Name = "LabelInhalt";
            this.LabelInhalt.Size = new System.Drawing.Size(152, 21);
            this.LabelInhalt.TabIndex = 0;
            this.LabelInhalt.Text = "Inhalt";
            // 
            // LabelAnzahl
            // 
            this.LabelAnzahl.Location = new System.Drawing.Point(162, 265);
            this.LabelAnzahl.Name = "LabelAnzahl";
            this.LabelAnzahl.Size = new System.Drawing.Size(116, 21);
            this.LabelAnzahl.TabIndex = 0;
            this.LabelAnzahl.Text = "Anzahl";
            // 
            // labelZeichen
            // 
            this.labelZeichen.Location = new System.Drawing.Point(10, 265);
            this.labelZeichen.Name = "labelZeichen";
            this.labelZeichen.Size = new System.Drawing.Size(143, 21);
            this.labelZeichen.TabIndex = 0;
            this.labelZeichen.Text = "Zeichen und Nr";
            // 
            // DoubleTextBoxGewicht1
            // 
            this.DoubleTextBoxGewicht1.AllowNegativeNumbers = false;
            this.DoubleTextBoxGewicht1.Decimal = 2;
            this.DoubleTextBoxGewicht1.Location = new System.Drawing.Point(496, 289);
            this.DoubleTextBoxGewicht1.MaxLength = 10;
            this.DoubleTextBoxGewicht1.Name = "DoubleTextBoxGewicht1";
            this.DoubleTextBoxGewicht1.Size = new System.Drawing.Size(74, 20);
            this.DoubleTextBoxGewicht1.TabIndex = 114;
            this.DoubleTextBoxGewicht1.Text = "0";
            this.DoubleTextBoxGewicht1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.DoubleTextBoxGewicht1.Value = 0D;
            // 
            // TextBoxInhalt1
            // 
            this.TextBoxInhalt1.Location = new System.Drawing.Point(284, 289);
            this.TextBoxInhalt1.MaxLength = 50;
            this.TextBoxInhalt1.Name = "TextBoxInhalt1";
            this.TextBoxInhalt1.Size = new System.Drawing.Size(206, 20);
            this.TextBoxInhalt1.TabIndex = 113;
            // 
            // TextBoxAnzahl1
            // 
            this.TextBoxAnzahl1.Location = new System.Drawing.Point(162, 289);
            this.TextBoxAnzahl1.MaxLength = 25;
            this.TextBoxAnzahl1.Name = "TextBoxAnzahl1";
            this.TextBoxAnzahl1.Size = new System.Drawing.Size(116, 20);
            this.TextBoxAnzahl1.TabIndex = 112;
            // 
            // TextBoxZeichen1
            // 
            this.TextBoxZeichen1.Location = new System.Drawing.Point(10, 289);
            this.TextBoxZeichen1.MaxLength = 50;
            this.TextBoxZeichen1.Name = "TextBoxZeichen1";
            this.TextBoxZeichen1.Size = new System.Drawing.Size(146, 20);
            this.TextBoxZeichen1.TabIndex = 111;
            // 
            // LabelVorname
            // 
            this.LabelVorname.Location = new System.Drawing.Point(10, 449);
            this.LabelVorname.Name = "LabelVorname";
            this.LabelVorname.Size = new System.Drawing.Size(152, 21);
            this.LabelVorname.TabIndex = 0;
            this.LabelVorname.Text = "Beilage";
            // 
            // SpeditionkopfzeileControl
            // 
            this.Controls.Add(this.Panel1);
            this.Name = "SpeditionkopfzeileControl";
            this.Size = new System.Drawing.Size(728, 614);
            this.Enter += new System.EventHandler(this.SpeditionkopfzeileControl_Enter);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Binds the data fo the current Kopfzeile 
		/// </summary>
		/// <returns> true if bindings were made else false</returns>
		public override bool BindToData()
		{
			// Binds only while this control is the parent's current mask; false tells the caller
			// that no bindings were made.
			if(_AuftragControl == null || !(_AuftragControl.CurrentMaskeControl == this))
				return false;

			if(_AuftragControl._AktuelleKopfzeile.Empty)
			{
				return false;
			}
			KopfzeileItem aktuelleKopfzeile = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;
			// Fills the combo's list and default before the binding below, so the bound recipient
			// has items to be selected from.
			SetupAnschriftDaten(aktuelleKopfzeile.Rechnungsempfänger, aktuelleKopfzeile.RechnungsanschriftID);
			ComboBoxRechnungsempfänger.DataBindings.Add("SelectedRechnungsanschrift", aktuelleKopfzeile, "Rechnungsempfänger");
		
			// Kopfdaten
			SpeditionKopfDatenItem kopfdaten = (SpeditionKopfDatenItem)_AuftragControl._AktuelleKopfzeile.SpeditionKopfDaten;
			
			// An empty AbsenderID means no sender contact: the number/matchcode pair shows
			// KeineAdresse and the address fields are disabled. They are still bound below, so
			// stored values show but cannot be edited.
			if(kopfdaten.AbsenderID == Guid.Empty)
			{
				KundenTextBoxes.KontaktView = KontakteItemView.KeineAdresse;
				TextBoxAnrede.Enabled		= false;
				TextBoxZuname.Enabled		= false;
				TextBoxVorname.Enabled		= false;
				TextBoxName2.Enabled		= false;
				TextBoxName3.Enabled		= false;
				TextBoxStrasse.Enabled		= false;
				TextBoxLand.Enabled			= false;
				TextBoxPLZ.Enabled			= false;
				ComboBoxOrt.Enabled			= false;
			}
			else
			{
				// Loads the full sender contact by ID so the number/matchcode pair can show it.
				Kontakt kunde = new Kontakt(_AuftragControl._FirmenDaten);
				kunde.Refresh(kopfdaten.AbsenderID);

				KundenTextBoxes.KontaktView = new KontakteItemView(kunde);
				TextBoxAnrede.Enabled		= true;
				TextBoxZuname.Enabled		= true;
				TextBoxVorname.Enabled		= true;
				TextBoxName2.Enabled		= true;
				TextBoxName3.Enabled		= true;
				TextBoxStrasse.Enabled		= true;
				TextBoxLand.Enabled			= true;
				TextBoxPLZ.Enabled			= true;
				ComboBoxOrt.Enabled			= true;
			}
			// Text fields bind to Text; the six weights bind to Value so their numbers pass
			// through the DoubleTextBox with two decimals.
			TextBoxAnrede.DataBindings.Add("Text", kopfdaten, "Anrede");
			TextBoxZuname.DataBindings.Add("Text", kopfdaten, "Zuname");
			TextBoxVorname.DataBindings.Add("Text", kopfdaten, "Vorname");
			TextBoxName2.DataBindings.Add("Text", kopfdaten, "Name2");
			TextBoxName3.DataBindings.Add("Text", kopfdaten, "Name3");
			TextBoxStrasse.DataBindings.Add("Text", kopfdaten, "Strasse");
			TextBoxLand.DataBindings.Add("Text", kopfdaten, "Land");
			TextBoxPLZ.DataBindings.Add("Text", kopfdaten, "PLZ");
			ComboBoxOrt.DataBindings.Add("Text", kopfdaten, "Ort");
			TextBoxVon.DataBindings.Add("Text", kopfdaten, "Von");
			TextBoxNach.DataBindings.Add("Text", kopfdaten, "Nach");
			TextBoxBeilage.DataBindings.Add("Text", kopfdaten, "Beilagen");
			TextBoxZeichen1.DataBindings.Add("Text", kopfdaten, "Zeichen1");
			TextBoxAnzahl1.DataBindings.Add("Text", kopfdaten, "Anzahl1");
			TextBoxInhalt1.DataBindings.Add("Text", kopfdaten, "Inhalt1");
			DoubleTextBoxGewicht1.DataBindings.Add("Value", kopfdaten, "Gewicht1");
			TextBoxZeichen2.DataBindings.Add("Text", kopfdaten, "Zeichen2");
			TextBoxAnzahl2.DataBindings.Add("Text", kopfdaten, "Anzahl2");
			TextBoxInhalt2.DataBindings.Add("Text", kopfdaten, "Inhalt2");
			DoubleTextBoxGewicht2.DataBindings.Add("Value", kopfdaten, "Gewicht2");
			TextBoxZeichen3.DataBindings.Add("Text", kopfdaten, "Zeichen3");
			TextBoxAnzahl3.DataBindings.Add("Text", kopfdaten, "Anzahl3");
			TextBoxInhalt3.DataBindings.Add("Text", kopfdaten, "Inhalt3");
			DoubleTextBoxGewicht3.DataBindings.Add("Value", kopfdaten, "Gewicht3");
			TextBoxZeichen4.DataBindings.Add("Text", kopfdaten, "Zeichen4");
			TextBoxAnzahl4.DataBindings.Add("Text", kopfdaten, "Anzahl4");
			TextBoxInhalt4.DataBindings.Add("Text", kopfdaten, "Inhalt4");
			DoubleTextBoxGewicht4.DataBindings.Add("Value", kopfdaten, "Gewicht4");
			TextBoxZeichen5.DataBindings.Add("Text", kopfdaten, "Zeichen5");
			TextBoxAnzahl5.DataBindings.Add("Text", kopfdaten, "Anzahl5");
			TextBoxInhalt5.DataBindings.Add("Text", kopfdaten, "Inhalt5");
			DoubleTextBoxGewicht5.DataBindings.Add("Value", kopfdaten, "Gewicht5");
			TextBoxZeichen6.DataBindings.Add("Text", kopfdaten, "Zeichen6");
			TextBoxAnzahl6.DataBindings.Add("Text", kopfdaten, "Anzahl6");
			TextBoxInhalt6.DataBindings.Add("Text", kopfdaten, "Inhalt6");
			DoubleTextBoxGewicht6.DataBindings.Add("Value", kopfdaten, "Gewicht6");

			// The result of this method is the base class's result once all bindings are added.
			return base.BindToData ();
		}

		public override void UpdateView ()
		{
			if(_AuftragControl == null || !(_AuftragControl.CurrentMaskeControl == this))
				return;

			SuspendLayout();

			ResumeLayout();
		}


		protected virtual void Print_Click(object sender, System.EventArgs e)
		{
		}

		protected void Save_Click (object sender, EventArgs e)
		{
			// Commits pending edits and removes all bindings before leaving the mask.
			EndCurrentEdit();
			ClearDataBindings();
			Focus();

			// With an empty header the control stays on this mask; otherwise it switches the
			// parent to Maske2.
			if(_AuftragControl._AktuelleKopfzeile.Empty)
				return;

			if(_AuftragControl._AktuelleKopfzeile.Empty)
			{
				SetupDataBindings();
				UpdateView();
			}
			else
				_AuftragControl.SwitchTo(AuftragMaske.Maske2);
		}

		/// <summary>
		/// Both handlers are detached while the list, default and address boxes are set, so the
		/// setup does not fire SetupREDaten and overwrite the header's stored billing data.
		/// Removing a handler that is not attached does nothing, so repeated binding cannot
		/// subscribe twice.
		/// </summary>
		private void SetupAnschriftDaten(RechnungsanschriftenItemView raiv, Guid raid)
		{
			ComboBoxRechnungsempfänger.SelectedIndexChanged -= new EventHandler(ComboBoxRechnungsempfänger_SelectedIndexChanged);
			AnschriftTextBoxes.KontaktChanged -= new EventHandler(AnschriftChanged);

			KontakteItemView kundenadresse = new KontakteItemView(_AuftragControl._AktuellerKunde);
			// The KeineRechnungsanschrift value means no separate recipient, so the default
			// becomes the current customer's own address.
			if( raiv == Standardwerte.KeineRechnungsanschrift )
				ComboBoxRechnungsempfänger.DefaultValue = new RechnungsanschriftenItemView(kundenadresse);
			else
				ComboBoxRechnungsempfänger.DefaultValue = raiv;

			ComboBoxRechnungsempfänger.RechnungsanschriftenViewList = this._AuftragControl._FirmenDaten.RechnungsanschriftenViewList(kundenadresse);
			
			// neuLaden is false, so the stored address is only shown and no billing fields are
			// copied.
			SetupAnschriftAdresse(raid, false);

			ComboBoxRechnungsempfänger.SelectedIndexChanged += new EventHandler(ComboBoxRechnungsempfänger_SelectedIndexChanged);
			AnschriftTextBoxes.KontaktChanged += new EventHandler(AnschriftChanged);
		}

		private void KundeChanged(object sender, EventArgs e)
		{
			// Fires when a sender is chosen in the number or matchcode box; the chosen view is
			// written to Absender first.
			KontakteItemView kiv = ((KontaktChangedEventArgs)e).KontaktView;
			SpeditionKopfDatenItem kopfdaten = (SpeditionKopfDatenItem)_AuftragControl._AktuelleKopfzeile.SpeditionKopfDaten;
			kopfdaten.Absender = kiv;
			if(kiv == KontakteItemView.KeineAdresse)
			{
				TextBoxAnrede.Enabled   = false;
				TextBoxZuname.Enabled   = false;
				TextBoxVorname.Enabled  = false;
				TextBoxName2.Enabled    = false;
				TextBoxName3.Enabled    = false;
				TextBoxStrasse.Enabled  = false;
				TextBoxLand.Enabled     = false;
				TextBoxPLZ.Enabled      = false;
				ComboBoxOrt.Enabled     = false;

				// With no sender, the address fields are cleared as well as disabled.
				TextBoxAnrede.Text      = "";
				TextBoxZuname.Text      = "";
				TextBoxVorname.Text     = "";
				TextBoxName2.Text       = "";
				TextBoxName3.Text       = "";
				TextBoxStrasse.Text     = "";
				TextBoxLand.Text        = "";
				TextBoxPLZ.Text         = "";
				ComboBoxOrt.Text        = "";
			}
			else
			{
				TextBoxAnrede.Enabled   = true;
				TextBoxZuname.Enabled   = true;
				TextBoxVorname.Enabled  = true;
				TextBoxName2.Enabled    = true;
				TextBoxName3.Enabled    = true;
				TextBoxStrasse.Enabled  = true;
				TextBoxLand.Enabled     = true;
				TextBoxPLZ.Enabled      = true;
				ComboBoxOrt.Enabled     = true;

				// Copies the chosen contact's address into the fields; these are bound to the
				// header's sender data.
				TextBoxAnrede.Text      = kiv.Anrede;
				TextBoxZuname.Text      = kiv.Zuname;
				TextBoxVorname.Text     = kiv.Vorname;
				TextBoxName2.Text       = kiv.Name2;
				TextBoxName3.Text       = kiv.Name3;
				TextBoxStrasse.Text     = kiv.Strasse;
				TextBoxLand.Text        = kiv.Land;
				TextBoxPLZ.Text         = kiv.PLZ;
				ComboBoxOrt.Text        = kiv.Ort;

				KopfzeileItem kopfzeile = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;

				// The invoice address follows the sender only when none is set or it equals the
				// recipient's own address, that is, when no different address was chosen. For
				// example, with RechnungsanschriftID empty and new sender X, the address boxes
				// show X and billing data is copied from X.
				if(kopfzeile.RechnungsanschriftID == Guid.Empty ||
					kopfzeile.RechnungsanschriftID == kopfzeile.Rechnungsempfänger.AnschriftID)
				{
					// Skips reloading when the invoice address already is this contact.
					if(kopfzeile.RechnungsanschriftID != kiv.ID)
					{
						AnschriftTextBoxes.KontaktView = kiv;
						SetupREDaten(kiv);
						SetupAnschriftAdresse(kiv);
					}
				}
			}			
		}

		/// <summary>
		/// Commits the postcode first, then refills the Ort choices for the entered postcode.
		/// </summary>
		protected void TextBoxPLZLeaveHandler(object sender, System.EventArgs e)
		{
			this.EndCurrentEdit();
			ComboBoxOrt.UpdateComboBoxOrtItems(TextBoxPLZ.Text);
		}
		
		private void ComboBoxRechnungsempfänger_SelectedIndexChanged(object sender, EventArgs e)
		{
			// neuLaden is true, so choosing a recipient also copies that contact's billing data
			// onto the header. With an empty AnschriftID the boxes are cleared and no data is
			// copied, and the next line stores the empty ID.
			SetupAnschriftAdresse(ComboBoxRechnungsempfänger.SelectedRechnungsanschrift.AnschriftID, true);
			KopfzeileItem kopfzeile = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;
			// Overwrites the RechnungsanschriftID that SetupREDaten set, using the recipient's
			// AnschriftID.
			kopfzeile.RechnungsanschriftID = ComboBoxRechnungsempfänger.SelectedRechnungsanschrift.AnschriftID;
		}

		private void AnschriftChanged(object sender, EventArgs e)
		{
			// Fires when an address is picked by number or matchcode; it copies billing data and
			// refreshes the address label.
			KontakteItemView kiv = ((KontaktChangedEventArgs)e).KontaktView;
			SetupREDaten(kiv);
			SetupAnschriftAdresse(kiv);
		}

		private void SetupREDaten(KontakteItemView kiv)
		{
			// Loads the full contact by ID, since the billing fields come from its
			// Kundenzusatzdaten.
			Kontakt k = new Kontakt(this._AuftragControl._FirmenDaten);
			k.Refresh(kiv.ID);
			SetupREDaten(k);
		}
		private void SetupREDaten(Kontakt k)
		{
			KopfzeileItem aktuelleKopfzeile = (KopfzeileItem)_AuftragControl._AktuelleKopfzeile;
			
			// Every billing field on the header is replaced from the given contact, and any
			// earlier values are lost.
			aktuelleKopfzeile.RechnungsanschriftID = k.ID;
			aktuelleKopfzeile.UID_Nr = k.Kundenzusatzdaten.UID_NR;
			aktuelleKopfzeile.Zahlungsbedingung = k.Kundenzusatzdaten.Zahlungsbedingung;
			aktuelleKopfzeile.Erlöskontogruppe = k.Kundenzusatzdaten.Erlöskontogruppe;
			aktuelleKopfzeile.Umsatzsteuergruppe = k.Kundenzusatzdaten.Umsatzsteuergruppe;
			aktuelleKopfzeile.Umsatzsteuerbefreiungstext = k.Kundenzusatzdaten.Umsatzsteuerbefreiungstext;
			aktuelleKopfzeile.Bankverbindungstext = k.Kundenzusatzdaten.Bankverbindungstext;
			aktuelleKopfzeile.Anzahl_Rechnungen = k.Kundenzusatzdaten.Anzahl_Rechnungen;
			aktuelleKopfzeile.Rechnungsart = k.Kundenzusatzdaten.Rechnungsart;
			aktuelleKopfzeile.Verrechnungskonto = k.Kundenzusatzdaten.VerrechnungskontoFIBU;
			
			// The order's own customer is reloaded so its currency can be compared with the
			// recipient's.
			Kontakt originalkunde = new Kontakt(_AuftragControl._FirmenDaten);
			originalkunde.Refresh(aktuelleKopfzeile.Kunde.ID);
			KontakteItemView kundenadresse;
			// If the currencies differ, the price list and the collective-invoice lookup use the
			// recipient; otherwise they keep the original customer. For example, a recipient in
			// another currency brings its own price list.
			if(originalkunde.Kundenzusatzdaten.Währung != k.Kundenzusatzdaten.Währung)
			{
				aktuelleKopfzeile.Preisliste = k.Kundenzusatzdaten.Preisliste;
				kundenadresse = new KontakteItemView(k);
			}
			else
			{
				aktuelleKopfzeile.Preisliste = originalkunde.Kundenzusatzdaten.Preisliste;
				kundenadresse = new KontakteItemView(originalkunde);
			}
			
			// Looks up this customer's orders of the collective-invoice kind; only the first match
			// decides the currency.
			KopfzeileViewList kzvl = _AuftragControl._FirmenDaten.AuftragViewList(kundenadresse, 
				_AuftragControl._FirmenDaten.Programmsteuerkonstanten.Sammelrechnung.ID, false);
			if(kzvl.Count > 0)
			{
				// The first order's price list is resolved to its currency ID; with no match, the
				// ID becomes Guid.Empty.
				KonstantenItemView prl = _AuftragControl._FirmenDaten.Konstanten.Preisliste[((KopfzeileItemView)kzvl[0]).Preisliste];
				_AuftragControl._AktuelleSammelrechnungWährungID = new PreislistenKonstanteView(prl, _AuftragControl._FirmenDaten.Konstanten.Währung).Währung.ID;
			}
			else
			{
				_AuftragControl._AktuelleSammelrechnungWährungID = Guid.Empty;
			}
		}

		private void SetupAnschriftAdresse(Guid anschriftID, bool neuLaden)
		{
			// An empty ID clears the address boxes to KeineAdresse and blanks the label.
			if(anschriftID == Guid.Empty)
			{
				AnschriftTextBoxes.KontaktView = KontakteItemView.KeineAdresse;
				LabelAnschriftAdresse.Text = "";
			}
			else
			{
				Kontakt Kunde = new Kontakt(_AuftragControl._FirmenDaten);
				Kunde.Refresh(anschriftID);

				KontakteItemView kiv = new KontakteItemView(Kunde);
				AnschriftTextBoxes.KontaktView = kiv;

				// Billing data is copied only when neuLaden is true; initial binding passes false
				// so the stored header values survive.
				if(neuLaden)
				{
					SetupREDaten(Kunde);
				}
				
				SetupAnschriftAdresse(kiv);
			}
		}

		/// <summary>
		/// Stellt die zum angegebenen Kontakt gehörende Rechnungsanschrift ein.
		/// </summary>
		/// <param name="NeuerKontakt"></param>
		private void SetupAnschriftAdresse(KontakteItemView NeuerKontakt)
		{
			// Example: Land "AT", PLZ "1010", Ort "Wien" and Strasse "Ring 1", with Zuname "Huber"
			// and Vorname "Anna", give "Huber Anna, AT 1010 Wien, Ring 1".
			string adresse = NeuerKontakt.Land + " " + NeuerKontakt.PLZ + " " + NeuerKontakt.Ort;
			if (NeuerKontakt.Strasse.Length > 0)
				adresse += ", " + NeuerKontakt.Strasse;

			// Trim removes only outer spaces, so an empty Land, PLZ and Ort with no street leaves
			// "" and the label shows just the names. An empty PLZ alone still leaves a double
			// space in the middle.
			adresse = adresse.Trim();

			if (adresse.Length > 0)
				adresse = NeuerKontakt.Zuname + " " + NeuerKontakt.Vorname + ", " + adresse;
			else
				adresse = NeuerKontakt.Zuname + " " + NeuerKontakt.Vorname;

			LabelAnschriftAdresse.Text = adresse;
		}

		private void SpeditionkopfzeileControl_Enter(object sender, EventArgs e)
		{
			// Entering the control puts the cursor in the sender matchcode box.
			TextBoxKundenMatchCode.Focus();
		}
	}
}
