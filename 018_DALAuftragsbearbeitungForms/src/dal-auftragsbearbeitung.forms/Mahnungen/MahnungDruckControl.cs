/*
 * Builds and prints dunning letters (Mahnung reports) from the company's open items.
 * RefreshMahnungsliste keeps the open items that still have an amount outstanding, were due before
 * the dunning date and fall in the customer-number range, and stores them in Mahnungsliste. Print
 * and PrintPreview rebuild that list first, because PrepareReport reads it. They then make one
 * report per distinct account whose outstanding sum exceeds the minimum amount. Before anything is
 * output they can also raise and save each item's dunning counter.
 */
namespace DAL.Auftragsbearbeitung
{
   using System;
   using System.Drawing;
   using System.Collections;
   using System.ComponentModel;
   using System.Windows.Forms;
   using DAL.Common; 
   using DAL.Common.Forms;
   using DAL.Common.Reports;
   using DAL.Kontakte;
   using DAL.Kontakte.Forms;
   using DAL.Stammdaten;
   using DAL.Firmendaten;
   using DAL.Rechnungsjournal;
   using DAL.Rechnungsjournal.Forms;
   using DAL.Auftragsbearbeitung.Reports;
   using Teslab.AutoScalePanel;

   public class MahnungDruckControl : ControlBaseFirmenDaten, ControlPrint
   {
      private System.Windows.Forms.Label LabelMahnzaehler;
      private System.Windows.Forms.CheckBox CheckBoxMahnzaehler;
      private System.Windows.Forms.Label LabelMahndatum;
      private System.Windows.Forms.Label LabelKontaktNrVon;
      private TextBoxKontakt TextBoxKontaktNummerVon;
      private TextBoxKontakt TextBoxKontaktNummerBis;
      private System.Windows.Forms.Label LabelKontaktNrBis;
      private System.Windows.Forms.DateTimePicker DTPMahndatum;
      private System.Windows.Forms.CheckBox CheckBoxMahnspesen;
      private System.Windows.Forms.Label LabelMahnspesen;
      
      private OffenePostenItemListView Mahnungsliste;
      private System.Windows.Forms.Label LabelMindestbetrag;
      protected Teslab.DoubleTextBox.DoubleTextBox TextBoxMindestbetrag;
      private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkFirmenLogo;
		private AutoScalePanel Panel;

      /// <summary>
      /// Passes null company data and adds no menu entries; InitViewLists returns early in design
      /// mode, so this instance never touches company lists there.
      /// </summary>
      public MahnungDruckControl() : base((FirmenDaten)null)
      {
      //
      // Required for Windows.Forms Class Composition Designer support
      //
      InitializeComponent();

      }

      public MahnungDruckControl(FirmenDaten fd):base(fd)
      {
      //
      // Required for Windows.Forms Class Composition Designer support
      //
      InitializeComponent();

      

      // F10 only repaints the list (see UpdateView); F8 and F9 rebuild it before building reports.
      AddMenuItem("Suchen",
         new System.EventHandler(Search), Shortcut.F10);

      AddMenuItem("Drucken",
         new System.EventHandler(Print), Shortcut.F8);

      AddMenuItem("Druckvorschau",
         new System.EventHandler(PrintPreview), Shortcut.F9);
      }
		#region Code for ControlBase

		#region Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private  void InitializeComponent()
      {
         this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
         this.chkFirmenLogo = new System.Windows.Forms.CheckBox();
         this.label1 = new System.Windows.Forms.Label();
         this.TextBoxMindestbetrag = new Teslab.DoubleTextBox.DoubleTextBox();
         this.CheckBoxMahnspesen = new System.Windows.Forms.CheckBox();
         this.LabelMahnspesen = new System.Windows.Forms.Label();
         this.TextBoxKontaktNummerBis = new DAL.Kontakte.Forms.TextBoxKontakt();
         this.LabelKontaktNrBis = new System.Windows.Forms.Label();
         this.TextBoxKontaktNummerVon = new DAL.Kontakte.Forms.TextBoxKontakt();
         this.LabelKontaktNrVon = new System.Windows.Forms.Label();
         this.DTPMahndatum = new System.Windows.Forms.DateTimePicker();
         this.LabelMahndatum = new System.Windows.Forms.Label();
         this.CheckBoxMahnzaehler = new System.Windows.Forms.CheckBox();
         this.LabelMahnzaehler = new System.Windows.Forms.Label();
         this.LabelMindestbetrag = new System.Windows.Forms.Label();
         this.Mahnungsliste = new DAL.Rechnungsjournal.Forms.OffenePostenItemListView();
         this.Panel.SuspendLayout();
         this.SuspendLayout();
         // 
         // Panel
         // 
         this.Panel.Controls.Add(this.chkFirmenLogo);
         this.Panel.Controls.Add(this.label1);
         this.Panel.Controls.Add(this.TextBoxMindestbetrag);
         this.Panel.Controls.Add(this.CheckBoxMahnspesen);
         this.Panel.Controls.Add(this.LabelMahnspesen);
         this.Panel.Controls.Add(this.TextBoxKontaktNummerBis);
         this.Panel.Controls.Add(this.LabelKontaktNrBis);
         this.Panel.Controls.Add(this.TextBoxKontaktNummerVon);
         this.Panel.Controls.Add(this.LabelKontaktNrVon);
         this.Panel.Controls.Add(this.DTPMahndatum);
         this.Panel.Controls.Add(this.LabelMahndatum);
         this.Panel.Controls.Add(this.CheckBoxMahnzaehler);
         this.Panel.Controls.Add(this.LabelMahnzaehler);
         this.Panel.Controls.Add(this.LabelMindestbetrag);
         this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
         this.Panel.Location = new System.Drawing.Point(0, 0);
         this.Panel.Name = "Panel";
         this.Panel.Size = new System.Drawing.Size(720, 184);
         this.Panel.TabIndex = 60;
         // 
         // chkFirmenLogo
         // 
         this.chkFirmenLogo.Location = new System.Drawing.Point(175, 160);
         this.chkFirmenLogo.Name = "chkFirmenLogo";
         this.chkFirmenLogo.Size = new System.Drawing.Size(64, 16);
         this.chkFirmenLogo.TabIndex = 83;
         this.chkFirmenLogo.Text = "Ja";
         // 
         // label1
         // 
         this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.label1.Location = new System.Drawing.Point(8, 160);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(152, 23);
         this.label1.TabIndex = 82;
         this.label1.Text = "Firmenlogo drucken";
         // 
         // TextBoxMindestbetrag
         // 
         this.TextBoxMindestbetrag.AllowNegativeNumbers = false;
         this.TextBoxMindestbetrag.Decimal = 0;
         this.TextBoxMindestbetrag.Location = new System.Drawing.Point(174, 136);
         this.TextBoxMindestbetrag.Name = "TextBoxMindestbetrag";
         this.TextBoxMindestbetrag.TabIndex = 81;
         this.TextBoxMindestbetrag.Text = "2";
         this.TextBoxMindestbetrag.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.TextBoxMindestbetrag.Value = 2;
         // 
         // CheckBoxMahnspesen
         // 
         this.CheckBoxMahnspesen.Location = new System.Drawing.Point(175, 33);
         this.CheckBoxMahnspesen.Name = "CheckBoxMahnspesen";
         this.CheckBoxMahnspesen.Size = new System.Drawing.Size(64, 16);
         this.CheckBoxMahnspesen.TabIndex = 71;
         this.CheckBoxMahnspesen.Text = "Ja";
         // 
         // LabelMahnspesen
         // 
         this.LabelMahnspesen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.LabelMahnspesen.Location = new System.Drawing.Point(8, 35);
         this.LabelMahnspesen.Name = "LabelMahnspesen";
         this.LabelMahnspesen.Size = new System.Drawing.Size(152, 23);
         this.LabelMahnspesen.TabIndex = 70;
         this.LabelMahnspesen.Text = "Mahnspesen verrechnen";
         // 
         // TextBoxKontaktNummerBis
         // 
         this.TextBoxKontaktNummerBis.DefaultValue = null;
         this.TextBoxKontaktNummerBis.KontaktView = null;
         this.TextBoxKontaktNummerBis.Location = new System.Drawing.Point(174, 108);
         this.TextBoxKontaktNummerBis.MaxLength = 6;
         this.TextBoxKontaktNummerBis.Name = "TextBoxKontaktNummerBis";
         this.TextBoxKontaktNummerBis.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kundennummer;
         this.TextBoxKontaktNummerBis.TabIndex = 69;
         this.TextBoxKontaktNummerBis.Text = "999999";
         this.TextBoxKontaktNummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.TextBoxKontaktNummerBis.KontaktChanged += new System.EventHandler(this.KontaktChanged);
         // 
         // LabelKontaktNrBis
         // 
         this.LabelKontaktNrBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.LabelKontaktNrBis.Location = new System.Drawing.Point(8, 112);
         this.LabelKontaktNrBis.Name = "LabelKontaktNrBis";
         this.LabelKontaktNrBis.Size = new System.Drawing.Size(136, 23);
         this.LabelKontaktNrBis.TabIndex = 68;
         this.LabelKontaktNrBis.Text = "Kundennummer bis";
         // 
         // TextBoxKontaktNummerVon
         // 
         this.TextBoxKontaktNummerVon.DefaultValue = null;
         this.TextBoxKontaktNummerVon.KontaktView = null;
         this.TextBoxKontaktNummerVon.Location = new System.Drawing.Point(174, 84);
         this.TextBoxKontaktNummerVon.MaxLength = 6;
         this.TextBoxKontaktNummerVon.Name = "TextBoxKontaktNummerVon";
         this.TextBoxKontaktNummerVon.SearchColumn = DAL.Kontakte.AdressenViewListSortColumns.Kundennummer;
         this.TextBoxKontaktNummerVon.TabIndex = 67;
         this.TextBoxKontaktNummerVon.Text = "0";
         this.TextBoxKontaktNummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.TextBoxKontaktNummerVon.KontaktChanged += new System.EventHandler(this.KontaktChanged);
         // 
         // LabelKontaktNrVon
         // 
         this.LabelKontaktNrVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.LabelKontaktNrVon.Location = new System.Drawing.Point(7, 86);
         this.LabelKontaktNrVon.Name = "LabelKontaktNrVon";
         this.LabelKontaktNrVon.Size = new System.Drawing.Size(136, 23);
         this.LabelKontaktNrVon.TabIndex = 66;
         this.LabelKontaktNrVon.Text = "Kundennummer von";
         // 
         // DTPMahndatum
         // 
         this.DTPMahndatum.Location = new System.Drawing.Point(174, 60);
         this.DTPMahndatum.Name = "DTPMahndatum";
         this.DTPMahndatum.Size = new System.Drawing.Size(192, 20);
         this.DTPMahndatum.TabIndex = 65;
         this.DTPMahndatum.ValueChanged += new System.EventHandler(this.KontaktChanged);
         // 
         // LabelMahndatum
         // 
         this.LabelMahndatum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.LabelMahndatum.Location = new System.Drawing.Point(7, 62);
         this.LabelMahndatum.Name = "LabelMahndatum";
         this.LabelMahndatum.Size = new System.Drawing.Size(152, 23);
         this.LabelMahndatum.TabIndex = 64;
         this.LabelMahndatum.Text = "Mahndatum";
         // 
         // CheckBoxMahnzaehler
         // 
         this.CheckBoxMahnzaehler.Location = new System.Drawing.Point(175, 12);
         this.CheckBoxMahnzaehler.Name = "CheckBoxMahnzaehler";
         this.CheckBoxMahnzaehler.Size = new System.Drawing.Size(64, 16);
         this.CheckBoxMahnzaehler.TabIndex = 63;
         this.CheckBoxMahnzaehler.Text = "Ja";
         // 
         // LabelMahnzaehler
         // 
         this.LabelMahnzaehler.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.LabelMahnzaehler.Location = new System.Drawing.Point(8, 13);
         this.LabelMahnzaehler.Name = "LabelMahnzaehler";
         this.LabelMahnzaehler.Size = new System.Drawing.Size(152, 23);
         this.LabelMahnzaehler.TabIndex = 62;
         this.LabelMahnzaehler.Text = "Mahnzähler erhöhen";
         // 
         // LabelMindestbetrag
         // 
         this.LabelMindestbetrag.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.LabelMindestbetrag.Location = new System.Drawing.Point(8, 136);
         this.LabelMindestbetrag.Name = "LabelMindestbetrag";
         this.LabelMindestbetrag.Size = new System.Drawing.Size(136, 23);
         this.LabelMindestbetrag.TabIndex = 68;
         this.LabelMindestbetrag.Text = "Mindestbetrag";
         // 
         // Mahnungsliste
         // 
         this.Mahnungsliste.BackColor = System.Drawing.SystemColors.Info;
         this.Mahnungsliste.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
         this.Mahnungsliste.Dock = System.Windows.Forms.DockStyle.Fill;
         this.Mahnungsliste.ImageList = null;
         this.Mahnungsliste.ItemCount = 0;
         this.Mahnungsliste.Location = new System.Drawing.Point(0, 184);
         this.Mahnungsliste.Name = "Mahnungsliste";
         this.Mahnungsliste.OffenePostenViewArrayList = null;
         this.Mahnungsliste.OffenePostenViewList = null;
         this.Mahnungsliste.SelectedItem = -1;
         this.Mahnungsliste.Size = new System.Drawing.Size(720, 320);
         this.Mahnungsliste.SortColumn = null;
         this.Mahnungsliste.TabIndex = 61;
         // 
         // MahnungDruckControl
         // 
         this.Controls.Add(this.Mahnungsliste);
         this.Controls.Add(this.Panel);
         this.HeaderText = "Mahnungen drucken";
         this.Name = "MahnungDruckControl";
         this.ProgID = "P260:";
         this.Size = new System.Drawing.Size(720, 504);
         this.Panel.ResumeLayout(false);
         this.ResumeLayout(false);
      }
		#endregion

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			// Repaints the list once the control's handle exists.
			UpdateView ();
		}

		public override void InitViewLists()
		{
			// In the designer there is no company data to bind, so all list setup is skipped.
			if (DesignMode) return;

			// If this changes the value it fires ValueChanged and so KontaktChanged, refreshing
			// the list. The refresh at the end of this method repeats it once the address lists
			// are assigned.
			this.DTPMahndatum.Value = System.DateTime.Now;

			this.TextBoxKontaktNummerVon.AllowNewKontaktnummer = true;
			this.TextBoxKontaktNummerBis.AllowNewKontaktnummer = true;
			// Resets the range to 0..999999, the widest range the six-character boxes can hold.
			this.TextBoxKontaktNummerVon.Text = "0";
			this.TextBoxKontaktNummerBis.Text = "999999";

			this.TextBoxKontaktNummerVon.AdressenViewList =
				_FirmenDaten.AdressenViewList;
			this.TextBoxKontaktNummerBis.AdressenViewList =
				_FirmenDaten.AdressenViewList;

			// Drops any previous result before the list is rebuilt for this company.
			this.Mahnungsliste.OffenePostenViewArrayList = null;
			this.Mahnungsliste.OffenePostenViewList = null;

			this.RefreshMahnungsliste ();
		}

		public override void UpdateView()
		{

			SuspendLayout();

			// Only repaints the current contents and does not query open items again; that happens
			// in RefreshMahnungsliste.
			this.Mahnungsliste.Refresh ();

			ResumeLayout();

		}

      #region public void Print(object sender, System.EventArgs e)
      public void Print(object sender, System.EventArgs e)
      {
         // Rebuilds the list so the reports match the current date, range and data, not what was
         // shown earlier.
         RefreshMahnungsliste ();
          
			ArrayList Konten = new ArrayList ();
			ArrayList Reports = new ArrayList ();

			foreach (OffenePostenItemView p in this.Mahnungsliste.OffenePostenViewArrayList)
         {
				// Collects each account once, in first-seen order. Boxed ints compare by value, so
				// items for accounts 5, 7, 5 give [5, 7].
				if (Konten.IndexOf (p.Konto, 0) == -1)
					Konten.Add (p.Konto);
         }

			// Alle Mahnungsreports vorbereiten und im Array speichern
			foreach (int Kd in Konten)
			{
				// All reports are built before any is printed, so every selected account's
				// counters are raised before output starts. Accounts at or below the minimum yield
				// null and are skipped.
				Mahnung Rep = PrepareReport (Kd, this.TextBoxMindestbetrag.Value);
				if (Rep != null)
					Reports.Add (Rep);
			}

			// Reports am Drucker ausgeben
			foreach (Mahnung Rep in Reports)
			{
				Rep.PrintToPrinter (1);
			}

			// Unchecked so a second run does not raise the counters again.
			CheckBoxMahnzaehler.Checked = false;
      }
      #endregion

      #region public void PrintPreview(object sender, System.EventArgs e)
      public void PrintPreview(object sender, System.EventArgs e)
      {
         RefreshMahnungsliste ();

			ArrayList Konten = new ArrayList ();
			ArrayList Reports = new ArrayList ();

			foreach (OffenePostenItemView p in this.Mahnungsliste.OffenePostenViewArrayList)
         {
				if (Konten.IndexOf (p.Konto, 0) == -1)
					Konten.Add (p.Konto);
         }

			// Alle Mahnungsreports vorbereiten und im Array speichern
			foreach (int Kd in Konten)
			{
				Mahnung Rep = PrepareReport (Kd, this.TextBoxMindestbetrag.Value);
				if (Rep != null)
					Reports.Add (Rep);
			}

			// Reports Vorschau anzeigen
			foreach (Mahnung Rep in Reports)
			{
				// The counters are also raised for a preview if the box was checked, because
				// PrepareReport does that while building.
				MLReportPreview.Show (Rep);
			}

			// Same reset as after printing, so previewing then printing raises counters only once.
			this.CheckBoxMahnzaehler.Checked = false;
      }
      #endregion

		#region public void Search(object sender, System.EventArgs e)
		public void Search(object sender, System.EventArgs e)
		{
			this.UpdateView ();
		}
		#endregion

      #region private Mahnung PrepareReport (int iKdNr, double Mindestbetrag)
      private Mahnung PrepareReport (int iKdNr, double Mindestbetrag)
      {
         KontakteItemView Adresse = null;

         // Die den Offenen Posten zugeordnete Adresse finden
			AdressenViewList ViewList = _FirmenDaten.AdressenViewList;
			// If no address has this customer number, Adresse stays null and is handed to the
			// report as null.
			int index = ViewList.IndexOf (AdressenViewListSortColumns.Kundennummer, iKdNr, true);
			if (index != -1)
				Adresse = (KontakteItemView)ViewList[index];


			// Alle Offene Posten des Kunden holen und Mindestbetrag testen
         ArrayList arrMahnPosten = new ArrayList();
         string strWährung = "";

			foreach (OffenePostenItemView Posten in this. Mahnungsliste.OffenePostenViewArrayList)
			{
				if (Posten.Konto == iKdNr)
				{
					arrMahnPosten.Add (Posten);
					// The currency of the last matching item wins; the report gets a single
					// currency.
					strWährung = Posten.Währung;
				}
			}

         #region Alles zahlen
         double alleOffenenPosten = 0;
			// Sums every open item of the account, ignoring due date and range. With 100 due and
			// 50 not yet due, the dunned amount is 100 and this total is 150.
			foreach (OffenePostenItemView offenerPosten in _FirmenDaten.OffenePostenViewList(false, 
				KontakteItemView.AlleAdressen))
         {
				if (offenerPosten.Konto == iKdNr)
            {
					alleOffenenPosten += offenerPosten.Auftragswert - offenerPosten.Zahlung;
				}
			}
         #endregion

         // Offene Posten testen
         double MahnungsBetrag = 0;
			foreach (OffenePostenItemView PostenView in arrMahnPosten )
         {
				// An overpaid item gives a negative value and lowers the total.
				double Posten = PostenView.Auftragswert - PostenView.Zahlung;
            MahnungsBetrag += Posten;
         }

         // Auf 2 Kommastellen runden
         MahnungsBetrag = Math.Round(MahnungsBetrag, 2);

         // Mahndruck soll überhaupt nicht erfolgen, wenn die gewünschte fällige Skontierungsvorschreibung unterschritten wird.
         // Dann braucht auch die Mahnzeit nicht aufgedatet, die Mahnsperre nicht gesetzt werden.
         if (MahnungsBetrag <= Mindestbetrag)
            return null;

			// Reached only if the rounded sum is strictly above the minimum. With the default
			// minimum 2, a sum of 2.00 gives no report and 2.01 does.
			ArrayList arrMahnungspostenView = new ArrayList();
			OffenePosten m_offenerPosten = new OffenePosten (_FirmenDaten);

			foreach (OffenePostenItemView PostenView in arrMahnPosten)
         {
				m_offenerPosten = new OffenePosten (_FirmenDaten);
				// Each view item is loaded into its own OffenePosten object, which the report then
				// uses.
				m_offenerPosten.Refresh (PostenView);
				int iSort = arrMahnungspostenView.Add (m_offenerPosten);

				if (CheckBoxMahnzaehler.Checked)
            {
               // Ohne gesetztem Mahnzähler ist der erst unten definierte Mahndruck im Preview oder am Drucker möglich.
               OffenePosten klaOP = (OffenePosten)arrMahnungspostenView[iSort];
               // The raised count is saved right away with Update, regardless of whether the
               // report is later printed, previewed or cancelled.
               klaOP.Mahnzahl += 1;
               klaOP.Update();
            }
			}

         // Hier wird das Mahn-Report-Objekt erzeugt.
         Mahnung mahnung = new Mahnung (Adresse, 
				DTPMahndatum.Value,
				arrMahnungspostenView, 
				alleOffenenPosten, 
				_FirmenDaten, 
				this.CheckBoxMahnspesen.Checked,
				strWährung, 
				this.chkFirmenLogo.Checked);

         return mahnung;
      }
      #endregion

		#region private void RefreshMahnungsliste()
		private void RefreshMahnungsliste()
		{
         // Empty boxes fall back to the full range before parsing; int.Parse throws on text that
         // is not a number.
         if (this.TextBoxKontaktNummerVon.Text == "")
            this.TextBoxKontaktNummerVon.Text = "0";
         if (this.TextBoxKontaktNummerBis.Text == "")
            this.TextBoxKontaktNummerBis.Text = "999999";

			ArrayList Mahnungspostenliste = new ArrayList();

			int iKontoVon = int.Parse (TextBoxKontaktNummerVon.Text);
			int iKontoBis = int.Parse (TextBoxKontaktNummerBis.Text);
		 
			// Negative balances (credits) also pass the nonzero test. Because the date is compared
			// strictly and includes the time of day, an item due today before the current time is
			// included.
			foreach (OffenePostenItemView Posten in 
            _FirmenDaten.OffenePostenViewList(false, 
				KontakteItemView.AlleAdressen))
			{
				// Alle gültigen Offenen Posten in die Mahnliste übernehmen
				// gültig sind alle Offenen Posten, die noch nicht bezahlt sind
				// und zum Mahndatum bereits fällig sind
				if ((Posten.Auftragswert - Posten.Zahlung) != 0
               && Posten.Fällig < this.DTPMahndatum.Value)
				{
					// Both bounds are inclusive: from 100 to 200 keeps accounts 100 and 200.
					if ((Posten.Konto >= iKontoVon) && 
						!(Posten.Konto > iKontoBis))
					{
						Mahnungspostenliste.Add (Posten);
					}
				}
			}

			// Replaces the list that Print, PrintPreview and PrepareReport read.
			this.Mahnungsliste.OffenePostenViewArrayList = Mahnungspostenliste;

			// Control aktualisieren
			UpdateView();

		}
		#endregion

		#region private string MakeReportDescription()
		private string MakeReportDescription()
		{
			return "";
		}
		#endregion
		#region private void KontaktChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Wired to both customer-number boxes and the date picker, so any change of a filter
		/// rebuilds the list.
		/// </summary>
		private void KontaktChanged(object sender, System.EventArgs e)
		{
			RefreshMahnungsliste ();
		}
		#endregion

		#endregion
	}
}
