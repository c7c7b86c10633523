/*
 * Batch-creates and prints invoices. The user picks an invoice kind, an invoice date, a range of
 * Verwaltungsnummer values and a sort order. The lookup lists of both range boxes are filtered by
 * the selected kind and by the released-for-invoicing status through SetNewViewlist, which runs at
 * setup, on UpdateView and on every combo change. Print_Preview first runs ResetStatus against the
 * database and loads the order headers in the range, then filters them. It creates one invoice per
 * order for kind 0, or one per recipient group for kinds 1 and 2, then sorts the resulting
 * BelegInfo entries and outputs a report for each.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Teslab.AutoScalePanel;

using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Common.Reports;
using DAL.Konstanten;
using DAL.Konstanten.Forms;
using DAL.Konfiguration;
using DAL.Auftrag.Forms;
using DAL.Auftrag.Reports;


namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Print and PrintPreview both route to Print_Preview. Company data comes from _FirmenDaten,
	/// which is cast to FirmenStammdaten wherever tables, constants, configuration or the database
	/// are needed.
	/// </summary>
	public class StapeldruckControl : ControlBaseFirmenDaten, ControlPrint
	{
		#region Designer

		private Teslab.AutoScalePanel.AutoScalePanel Panel;
		private System.Windows.Forms.Label LabelBisAuftragsnummer;
		/// <summary>
		/// Lower bound of the range; its text goes through int.Parse when printing, so non-numeric
		/// input ends the run in the catch of Print_Preview.
		/// </summary>
		private TextBoxKopfzeile TextBoxVonVerwaltungsnummer;
		/// <summary>
		/// Upper bound; its default of 99999999 is the largest value that fits its MaxLength of 8.
		/// </summary>
		private TextBoxKopfzeile TextBoxBisVerwaltungsnummer;
		private System.Windows.Forms.Label LabelVerwaltungsnummer;
		private System.Windows.Forms.Label LabelBelegart;
		/// <summary>
		/// Its value is passed as the invoice date to every invoice creation call in Print_Preview.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		/// <summary>
		/// Holds the progress bar and counters; it is created disabled, enabled at the start of
		/// Print_Preview and disabled again at its end.
		/// </summary>
		private System.Windows.Forms.Panel PanelDruck;
		private System.Windows.Forms.Label LabelBelegcount1;
		private System.Windows.Forms.Label LabelAktuelleVerwaltungsnummer;
		private System.Windows.Forms.Label LabelAktuelleBelegnummer1;
		private System.Windows.Forms.ProgressBar ProgressBarBelege;
		private System.Windows.Forms.Label LabelAuftragcount;
		/// <summary>
		/// The selected entry's ID filters the lookup lists, and its Nummer (0, 1 or 2) chooses how
		/// invoices are created and which data set is loaded for the report.
		/// </summary>
		protected DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxRechnungsart;
		/// <summary>
		/// Decides the final output order: by invoice number here, or by REMatchCode with the other
		/// button.
		/// </summary>
		private System.Windows.Forms.RadioButton RadioButtonBelegSortiert;
		private System.Windows.Forms.RadioButton RadioButtonNameSortiert;
		private System.Windows.Forms.Label LabelDruckdatum;

        #endregion

        #region Konstruktor

		/// <summary>
		/// Used by the designer: null company data means no constants are bound and no menu entry
		/// is added.
		/// </summary>
		public StapeldruckControl():base(null)
		{
			InitializeComponent();
		}

		public StapeldruckControl(FirmenDaten fd):base(fd)
		{
			InitializeComponent();

            // Preselecting the first entry lets Print_Preview read SelectedItem right away
            // whenever the list is not empty.
            this.ComboBoxRechnungsart.Konstanten= ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Konstanten.Rechnungsart;
            if (this.ComboBoxRechnungsart.Items.Count > 0) this.ComboBoxRechnungsart.SelectedIndex = 0;

			// F8 prints directly without a preview.
			this.AddMenuItem("Drucken",new EventHandler(this.Print),Shortcut.F8);
		}

		#endregion

		#region Methoden

		/// <summary>
		/// Sets unfiltered lists and default values, then lets SetNewViewlist replace the lists
		/// with filtered ones; skipped in the designer, where no company data exists.
		/// </summary>
		public override void InitViewLists()
		{
			if(DesignMode==true) return;

			this.TextBoxVonVerwaltungsnummer.KopfzeileViewList= this._FirmenDaten.KopfzeileViewList(Kopfzeilenart.Auftrag);
			this.TextBoxBisVerwaltungsnummer.KopfzeileViewList= this._FirmenDaten.KopfzeileViewList(Kopfzeilenart.Auftrag);

			// The defaults 0 and 99999999 span every Verwaltungsnummer the boxes can hold.
			this.TextBoxVonVerwaltungsnummer.Text= "0";
			this.TextBoxBisVerwaltungsnummer.Text= "99999999";

			this.RadioButtonBelegSortiert.Checked=true;

            SetNewViewlist();
		}

		public override void UpdateView()
		{
			SetNewViewlist();
		}

        /// <summary>
        /// Rebuilds both lookup lists for order headers, filtered by the selected invoice kind and
        /// by the number of the released-for-invoicing status.
        /// </summary>
        private void SetNewViewlist()
        {
            if (DesignMode == true) return;

            // Stays Guid.Empty when no kind is selected, and that value is passed on to the list
            // query unchanged.
            Guid rechnungsart = System.Guid.Empty;

            if (ComboBoxRechnungsart.SelectedDALItemView != null)
                rechnungsart = ComboBoxRechnungsart.SelectedDALItemView.ID;

            // The typed range is saved before the lists are swapped and written back after, so a
            // kind change keeps the bounds the user entered.
            string verwaltungsnummerVon = TextBoxVonVerwaltungsnummer.Text;
            string verwaltungsnummerBis = TextBoxBisVerwaltungsnummer.Text;

            TextBoxVonVerwaltungsnummer.KopfzeileViewList = this._FirmenDaten.KopfzeileViewList(Kopfzeilenart.Auftrag,
                                                                                            rechnungsart,
                                                                                            ((FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Auftrag_für_Fakturierung_frei.Nummer);
            TextBoxBisVerwaltungsnummer.KopfzeileViewList = this._FirmenDaten.KopfzeileViewList(Kopfzeilenart.Auftrag,
                                                                                                rechnungsart,
                                                                                                ((FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Auftrag_für_Fakturierung_frei.Nummer);

            TextBoxVonVerwaltungsnummer.Text = verwaltungsnummerVon;
            TextBoxBisVerwaltungsnummer.Text = verwaltungsnummerBis;
        }

		private void InitializeComponent() 
		{
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.RadioButtonNameSortiert = new System.Windows.Forms.RadioButton();
            this.RadioButtonBelegSortiert = new System.Windows.Forms.RadioButton();
            this.ComboBoxRechnungsart = new DAL.Konstanten.Forms.ComboBoxKonstante();
            this.PanelDruck = new System.Windows.Forms.Panel();
            this.LabelBelegcount1 = new System.Windows.Forms.Label();
            this.LabelAktuelleVerwaltungsnummer = new System.Windows.Forms.Label();
            this.LabelAktuelleBelegnummer1 = new System.Windows.Forms.Label();
            this.ProgressBarBelege = new System.Windows.Forms.ProgressBar();
            this.LabelAuftragcount = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.LabelVerwaltungsnummer = new System.Windows.Forms.Label();
            this.LabelBisAuftragsnummer = new System.Windows.Forms.Label();
            this.TextBoxVonVerwaltungsnummer = new DAL.Auftrag.Forms.TextBoxKopfzeile();
            this.TextBoxBisVerwaltungsnummer = new DAL.Auftrag.Forms.TextBoxKopfzeile();
            this.LabelBelegart = new System.Windows.Forms.Label();
            this.LabelDruckdatum = new System.Windows.Forms.Label();
            this.Panel.SuspendLayout();
            this.PanelDruck.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.RadioButtonNameSortiert);
            this.Panel.Controls.Add(this.RadioButtonBelegSortiert);
            this.Panel.Controls.Add(this.ComboBoxRechnungsart);
            this.Panel.Controls.Add(this.PanelDruck);
            this.Panel.Controls.Add(this.dateTimePicker1);
            this.Panel.Controls.Add(this.LabelVerwaltungsnummer);
            this.Panel.Controls.Add(this.LabelBisAuftragsnummer);
            this.Panel.Controls.Add(this.TextBoxVonVerwaltungsnummer);
            this.Panel.Controls.Add(this.TextBoxBisVerwaltungsnummer);
            this.Panel.Controls.Add(this.LabelBelegart);
            this.Panel.Controls.Add(this.LabelDruckdatum);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(536, 265);
            this.Panel.TabIndex = 0;
            // 
            // RadioButtonNameSortiert
            // 
            this.RadioButtonNameSortiert.AutoSize = true;
            this.RadioButtonNameSortiert.Location = new System.Drawing.Point(208, 136);
            this.RadioButtonNameSortiert.Name = "RadioButtonNameSortiert";
            this.RadioButtonNameSortiert.Size = new System.Drawing.Size(120, 17);
            this.RadioButtonNameSortiert.TabIndex = 5;
            this.RadioButtonNameSortiert.TabStop = true;
            this.RadioButtonNameSortiert.Text = "nach Namen sortiert";
            this.RadioButtonNameSortiert.UseVisualStyleBackColor = true;
            // 
            // RadioButtonBelegSortiert
            // 
            this.RadioButtonBelegSortiert.AutoSize = true;
            this.RadioButtonBelegSortiert.Location = new System.Drawing.Point(208, 104);
            this.RadioButtonBelegSortiert.Name = "RadioButtonBelegSortiert";
            this.RadioButtonBelegSortiert.Size = new System.Drawing.Size(178, 17);
            this.RadioButtonBelegSortiert.TabIndex = 4;
            this.RadioButtonBelegSortiert.TabStop = true;
            this.RadioButtonBelegSortiert.Text = "nach Rechnungsnummer sortiert";
            this.RadioButtonBelegSortiert.UseVisualStyleBackColor = true;
            // 
            // ComboBoxRechnungsart
            // 
            this.ComboBoxRechnungsart.DefaultValue = null;
            this.ComboBoxRechnungsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxRechnungsart.ItemHeight = 13;
            this.ComboBoxRechnungsart.Konstanten = null;
            this.ComboBoxRechnungsart.Location = new System.Drawing.Point(208, 8);
            this.ComboBoxRechnungsart.Name = "ComboBoxRechnungsart";
            this.ComboBoxRechnungsart.SelectedKonstante = null;
            this.ComboBoxRechnungsart.SelectedKonstanteNummer = -1;
            this.ComboBoxRechnungsart.SelectedKonstanteWert = "";
            this.ComboBoxRechnungsart.Size = new System.Drawing.Size(144, 21);
            this.ComboBoxRechnungsart.TabIndex = 25;
            this.ComboBoxRechnungsart.SelectedIndexChanged += new System.EventHandler(this.ComboBoxRechnungsart_SelectedIndexChanged);
            // 
            // PanelDruck
            // 
            this.PanelDruck.Controls.Add(this.LabelBelegcount1);
            this.PanelDruck.Controls.Add(this.LabelAktuelleVerwaltungsnummer);
            this.PanelDruck.Controls.Add(this.LabelAktuelleBelegnummer1);
            this.PanelDruck.Controls.Add(this.ProgressBarBelege);
            this.PanelDruck.Controls.Add(this.LabelAuftragcount);
            this.PanelDruck.Enabled = false;
            this.PanelDruck.Location = new System.Drawing.Point(11, 168);
            this.PanelDruck.Name = "PanelDruck";
            this.PanelDruck.Size = new System.Drawing.Size(520, 88);
            this.PanelDruck.TabIndex = 24;
            // 
            // LabelBelegcount1
            // 
            this.LabelBelegcount1.Location = new System.Drawing.Point(8, 32);
            this.LabelBelegcount1.Name = "LabelBelegcount1";
            this.LabelBelegcount1.Size = new System.Drawing.Size(152, 23);
            this.LabelBelegcount1.TabIndex = 0;
            this.LabelBelegcount1.Text = "Auftrag";
            // 
            // LabelAktuelleVerwaltungsnummer
            // 
            this.LabelAktuelleVerwaltungsnummer.Location = new System.Drawing.Point(176, 56);
            this.LabelAktuelleVerwaltungsnummer.Name = "LabelAktuelleVerwaltungsnummer";
            this.LabelAktuelleVerwaltungsnummer.Size = new System.Drawing.Size(120, 23);
            this.LabelAktuelleVerwaltungsnummer.TabIndex = 0;
            this.LabelAktuelleVerwaltungsnummer.Text = "0";
            // 
            // LabelAktuelleBelegnummer1
            // 
            this.LabelAktuelleBelegnummer1.Location = new System.Drawing.Point(8, 56);
            this.LabelAktuelleBelegnummer1.Name = "LabelAktuelleBelegnummer1";
            this.LabelAktuelleBelegnummer1.Size = new System.Drawing.Size(152, 23);
            this.LabelAktuelleBelegnummer1.TabIndex = 0;
            this.LabelAktuelleBelegnummer1.Text = "Verwaltungsnummer";
            // 
            // ProgressBarBelege
            // 
            this.ProgressBarBelege.Location = new System.Drawing.Point(8, 8);
            this.ProgressBarBelege.Name = "ProgressBarBelege";
            this.ProgressBarBelege.Size = new System.Drawing.Size(504, 23);
            this.ProgressBarBelege.TabIndex = 22;
            this.ProgressBarBelege.Visible = false;
            // 
            // LabelAuftragcount
            // 
            this.LabelAuftragcount.Location = new System.Drawing.Point(176, 32);
            this.LabelAuftragcount.Name = "LabelAuftragcount";
            this.LabelAuftragcount.Size = new System.Drawing.Size(120, 23);
            this.LabelAuftragcount.TabIndex = 0;
            this.LabelAuftragcount.Text = "0 von 0";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(208, 40);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(304, 20);
            this.dateTimePicker1.TabIndex = 22;
            // 
            // LabelVerwaltungsnummer
            // 
            this.LabelVerwaltungsnummer.Location = new System.Drawing.Point(8, 72);
            this.LabelVerwaltungsnummer.Name = "LabelVerwaltungsnummer";
            this.LabelVerwaltungsnummer.Size = new System.Drawing.Size(200, 23);
            this.LabelVerwaltungsnummer.TabIndex = 0;
            this.LabelVerwaltungsnummer.Text = "Von Verwaltungsnummer";
            // 
            // LabelBisAuftragsnummer
            // 
            this.LabelBisAuftragsnummer.Location = new System.Drawing.Point(360, 72);
            this.LabelBisAuftragsnummer.Name = "LabelBisAuftragsnummer";
            this.LabelBisAuftragsnummer.Size = new System.Drawing.Size(48, 23);
            this.LabelBisAuftragsnummer.TabIndex = 0;
            this.LabelBisAuftragsnummer.Text = "bis";
            // 
            // TextBoxVonVerwaltungsnummer
            // 
            this.TextBoxVonVerwaltungsnummer.DefaultValue = null;
            this.TextBoxVonVerwaltungsnummer.KopfzeileItemView = null;
            this.TextBoxVonVerwaltungsnummer.Location = new System.Drawing.Point(208, 72);
            this.TextBoxVonVerwaltungsnummer.MaxLength = 8;
            this.TextBoxVonVerwaltungsnummer.Name = "TextBoxVonVerwaltungsnummer";
            this.TextBoxVonVerwaltungsnummer.SearchColumn = DAL.Auftrag.KopfzeileViewListSortColumns.Verwaltungsnummer;
            this.TextBoxVonVerwaltungsnummer.Size = new System.Drawing.Size(128, 20);
            this.TextBoxVonVerwaltungsnummer.TabIndex = 2;
            this.TextBoxVonVerwaltungsnummer.Text = "0";
            this.TextBoxVonVerwaltungsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxVonVerwaltungsnummer.Verwaltungsnummer = 0;
            // 
            // TextBoxBisVerwaltungsnummer
            // 
            this.TextBoxBisVerwaltungsnummer.DefaultValue = null;
            this.TextBoxBisVerwaltungsnummer.KopfzeileItemView = null;
            this.TextBoxBisVerwaltungsnummer.Location = new System.Drawing.Point(416, 72);
            this.TextBoxBisVerwaltungsnummer.MaxLength = 8;
            this.TextBoxBisVerwaltungsnummer.Name = "TextBoxBisVerwaltungsnummer";
            this.TextBoxBisVerwaltungsnummer.SearchColumn = DAL.Auftrag.KopfzeileViewListSortColumns.Verwaltungsnummer;
            this.TextBoxBisVerwaltungsnummer.Size = new System.Drawing.Size(96, 20);
            this.TextBoxBisVerwaltungsnummer.TabIndex = 3;
            this.TextBoxBisVerwaltungsnummer.Text = "99999999";
            this.TextBoxBisVerwaltungsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextBoxBisVerwaltungsnummer.Verwaltungsnummer = 99999999;
            // 
            // LabelBelegart
            // 
            this.LabelBelegart.Location = new System.Drawing.Point(8, 8);
            this.LabelBelegart.Name = "LabelBelegart";
            this.LabelBelegart.Size = new System.Drawing.Size(200, 23);
            this.LabelBelegart.TabIndex = 0;
            this.LabelBelegart.Text = "Belegart";
            // 
            // LabelDruckdatum
            // 
            this.LabelDruckdatum.Location = new System.Drawing.Point(8, 40);
            this.LabelDruckdatum.Name = "LabelDruckdatum";
            this.LabelDruckdatum.Size = new System.Drawing.Size(200, 23);
            this.LabelDruckdatum.TabIndex = 0;
            this.LabelDruckdatum.Text = "Druckdatum";
            // 
            // StapeldruckControl
            // 
            this.Controls.Add(this.Panel);
            this.HeaderText = "Stapeldruck";
            this.Name = "StapeldruckControl";
            this.ProgID = "Dx20:";
            this.Size = new System.Drawing.Size(536, 265);
            this.Panel.ResumeLayout(false);
            this.Panel.PerformLayout();
            this.PanelDruck.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Reads the invoice numbers of all orders that have a positive invoice number and the
        /// released status, then issues one UPDATE per number that sets the status to that same
        /// released ID.
        /// </summary>
        private void ResetStatus()
        {
            // Any database error is swallowed by the empty catch, so Print_Preview continues even
            // when this step fails.
            try
            {
                System.Collections.ArrayList nummern = new System.Collections.ArrayList();
                System.Data.IDbCommand cmd = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Database.ServerConnection.CreateCommand();
                // ReplaceTablenames swaps the $AUFTRÄGE$ token for the real table name; #Status#
                // is then replaced by the status ID as quoted text.
                cmd.CommandText = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Tabellennamen.ReplaceTablenames(
                                                    "SELECT Rechnungsnummer FROM $AUFTRÄGE$ WHERE Rechnungsnummer > 0 AND Status='#Status#'");
                cmd.CommandText = cmd.CommandText.Replace("#Status#", ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Programmsteuerkonstanten.Auftrag_für_Fakturierung_frei.ID.ToString());

                System.Data.IDataReader reader = cmd.ExecuteReader();
                // All numbers are gathered and the reader is closed before the first UPDATE, so no
                // update runs while the reader is still open.
                while (reader.Read())
                {
                    if(reader["Rechnungsnummer"]!=null)
                    {
                        nummern.Add(System.Convert.ToInt32(reader["Rechnungsnummer"]));
                    }
                }
                reader.Close();

                foreach (int n in nummern)
                {
                    // The placeholders are filled by plain text replacement; for invoice number
                    // 1234 the WHERE clause becomes Rechnungsnummer=1234.
                    string cmdText = "UPDATE $AUFTRÄGE$ SET Status='@Status' WHERE Rechnungsnummer=@Rechnungsnummer";

                    cmdText = cmdText.Replace("@Status", ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Programmsteuerkonstanten.Auftrag_für_Fakturierung_frei.ID.ToString());
                    cmdText = cmdText.Replace("@Rechnungsnummer", n.ToString());

                    cmdText = ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Tabellennamen.ReplaceTablenames(cmdText);
                    ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Database.ExecuteSQLQuery(cmdText);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// With bPrint true, ordinary invoices go to the printer; with false they are shown in a
        /// preview. Documents flagged Beleg_für_Spedition are previewed in either case. Any
        /// exception ends the run, is written to the debug output, and is followed by resetting the
        /// cursor and progress display.
        /// </summary>
        public void Print_Preview(bool bPrint)
        {
            this.PanelDruck.Visible = true;
            this.PanelDruck.Enabled = true;

			try
			{
                // The wait cursor stays until the finally block, whatever happens in between.
                this.Cursor = Cursors.WaitCursor;

                // Belege auf Anfang
				ResetStatus();
				// Belegcounter
				int countvon= int.Parse(this.TextBoxVonVerwaltungsnummer.Text);
				// A non-numeric or too large bound throws here and ends the run before any invoice
				// is created.
				int countbis= int.Parse(this.TextBoxBisVerwaltungsnummer.Text);

                KopfzeileViewList kvl = this._FirmenDaten.KopfzeileViewList(Kopfzeilenart.Auftrag,
																			countvon,
																			countbis);

				ArrayList abs = new ArrayList();

                DAL.Konstanten.KonstantenItemView statusLieferscheinErstellt = ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Lieferschein_gedruckt;
                DAL.Konstanten.KonstantenItemView statusRechnungErstellt = ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Auftrag_für_Fakturierung_frei;

                // If no kind is selected, the cast yields null, reading Nummer throws, and the
                // catch ends the run.
                int rechnungsart = ((DAL.Konstanten.KonstantenItemView)ComboBoxRechnungsart.SelectedItem).Nummer;

				this.ProgressBarBelege.Minimum= 0;
				this.ProgressBarBelege.Value= 0;
                // The maximum is the number of loaded headers, because ShowProgress advances the
                // bar once per header before any filter can skip it.
                this.ProgressBarBelege.Maximum = kvl.Count;
				this.ProgressBarBelege.Visible= true;

				foreach(KopfzeileItemView kbvitem in kvl)
				{
                    this.ShowProgress(kbvitem.Verwaltungsnummer.ToString());

                    #region Auswahl Belege

                    // Headers outside the parsed bounds are skipped, even though the list was
                    // already queried for this range.
                    if (kbvitem.Verwaltungsnummer<countvon)
						continue;
                    else if (kbvitem.Verwaltungsnummer > countbis)
                        continue;
                    
                    // Builds a full order header from the list entry so that status, invoice data
                    // and the order kind can be checked.
                    AuftragKopfzeile ab = new AuftragKopfzeile((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten, false);

					(ab as Kopfzeile).Refresh(kbvitem, ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Konstanten);
					
					KopfzeileItem item = (KopfzeileItem)ab;

                    // pruefen, ob die Rechnung noch gedruckt werden soll,
                    // wenn nicht, einfach rausschmeißen
                    if (item.RE_Drucken == false)
                    {
                        // With RE_Drucken false, an order stays only if it is already released for
                        // invoicing and has a positive invoice number; otherwise it goes on to the
                        // kind checks.
                        if (item.Status != statusRechnungErstellt || item.Rechnungsnummer <= 0)
                            continue;
                    }

                    // pruefen, ob die Rechnungart zu den ausgewählten passt
                    if (item.Rechnungsart != (DAL.Konstanten.KonstantenItemView)this.ComboBoxRechnungsart.SelectedItem)
						continue;

                    // Kinds 0, 1 and 2 keep only orders released for invoicing. Any other kind
                    // keeps every order that got this far, but the creation switch below has no
                    // branch for it, so no document results.
                    switch (rechnungsart)
                    {
                        case 0:
                            // Einzelabrechnungen
                            if (item.Status != statusRechnungErstellt)
                                continue;
                            else
                                abs.Add(ab);

                            break;
                        case 1:
                        case 2:
                            // Sammelrechnungen, Monatsabrechnungen

                            if (item.Status != statusRechnungErstellt)
                                continue;
                            else
                                abs.Add(ab);

                            break;
                        default:
                            abs.Add(ab);

                            break;
                    }

                    #endregion
                }

                #region Erstellen der Belege

                // The bar is reused for the creation phase, now counting the selected orders
                // instead of all loaded headers.
                this.ProgressBarBelege.Minimum = 0;
                this.ProgressBarBelege.Value = 0;
                this.ProgressBarBelege.Maximum = abs.Count;

                this.LabelAktuelleVerwaltungsnummer.Text = "0";

                this.LabelAuftragcount.Text = this.ProgressBarBelege.Value.ToString() + " von " + this.ProgressBarBelege.Maximum.ToString();
                this.LabelAuftragcount.Refresh();

                ArrayList belegInfos = new ArrayList();
                ArrayList belegIDs = new ArrayList();
                ArrayList belegMatchCodes = new ArrayList();

                // Only the single-invoice branch sets this flag; the BelegInfo entries built for
                // group invoices do not assign it.
                bool Beleg_für_Spedition = false;

                switch (rechnungsart)
                {
                    case 0:
                        #region Einzelbelege erstellen

                        // Single invoices are created in customer-number order, which also decides
                        // their invoice numbers if creation assigns them in sequence.
                        abs.Sort(new KopfzeileKundennummerComparer());

                        foreach (AuftragKopfzeile ab in abs)
                        {
                            KopfzeileItem item = (ab as Kopfzeile);
                            // An order kind with Nummer 4 sets Beleg_für_Spedition, which later
                            // forces a preview instead of printing.
                            Beleg_für_Spedition = (item.Auftragsart.Nummer == 4);

                            string reMatchCode = "";
                            int belegNr = 0;
                            // Guid.Empty means no invoice was created; then no BelegInfo is added,
                            // but the bar still advances for the order.
                            Guid id = ab.EinzelRechnungErstellen(this.dateTimePicker1.Value, out reMatchCode, out belegNr);

                            if (id != System.Guid.Empty)
                            {
                                BelegInfo binfo = new BelegInfo();

                                binfo.BelegID = id;
                                binfo.Anzahl_Ausdrucke = item.Anzahl_Rechnungen;
                                // Whether the copy word is printed comes from the invoice
                                // configuration of the order's kind.
                                binfo.Wort_Kopie_andrucken = ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Konfigurationen.Rechnung(item.Auftragsart)[DAL.Konfiguration.BelegKonfigId.Kopie_andrucken];
                                binfo.REMatchCode = reMatchCode;
                                binfo.BelegNr = belegNr;
                                binfo.Beleg_für_Spedition = Beleg_für_Spedition;

                                belegInfos.Add(binfo);
                            }

                            this.ProgressBarBelege.Value++;
                        }

                        break;

                        #endregion
                    case 1:
                    case 2:
                        #region Sammelbelege erstellen

                        // Erzeuge Sammelrechnungen nach Rechnungsempfänger.ID, wenn Projekschalter vorhanden ist

                        Hashtable htAbs= new Hashtable();

                        // The Hashtable has no defined iteration order, so alKeys records keys in
                        // the order first seen, and groups are then created in the order of the
                        // sorted list.
                        ArrayList alKeys= new ArrayList();

                        // With the switch value containing SPEDITION, groups are keyed by invoice
                        // address or recipient; otherwise only by customer.
                        if (((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Projektschalter(DAL.Konstanten.ProjektschalterID.Rechnung_an_Empfänger).IndexOf("SPEDITION") != -1)
                        {
                            #region Sammelrechnung an Empfaenger

                            abs.Sort(new KopfzeileRechnungsempfaengernIDComparer());

                            foreach (AuftragKopfzeile ab in abs)
                            {
                                KopfzeileItem item = (ab as Kopfzeile);
                                if (item.Status != ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Auftrag_für_Fakturierung_frei)
                                    continue;

                                // Abrufe nicht mit einbeziehen. Sonst ist die untere Abrufrechnung zu spaet fertig
                                if (item.Auftragsart.Nummer == 21 || item.Auftragsart.Nummer==22)
                                    continue;

                                // The key joins an owner ID and the invoice number with '#': a
                                // customer ID G and invoice number 1234 give "G#1234", so only
                                // orders sharing both end up in one invoice.
                                string id;

                                if(item.RechnungsanschriftID!= System.Guid.Empty)
                                    id= item.RechnungsanschriftID .ToString() + "#" + item.Rechnungsnummer .ToString();
                                else if (item.Rechnungsempfänger.AnschriftID != System.Guid.Empty)
                                    id= item.Rechnungsempfänger.AnschriftID.ToString() + "#" + item.Rechnungsnummer.ToString();
                                else
                                    id = item.Kunde.ID.ToString() + "#" + item.Rechnungsnummer.ToString();

                                // Schlüssel anlegen

                                if (htAbs.ContainsKey(id) == false)
                                {
									// The first order with a new key opens its group; later orders
									// with the same key are appended to it.
									htAbs.Add(id, new ArrayList());
									alKeys.Add(id);
                                }

                                ((ArrayList)htAbs[id]).Add(ab);
                            }

                            #endregion
                        }
                        else
                        {
                            #region nur Kundennummer

                            abs.Sort(new KopfzeileKundennummerComparer());

                            foreach (AuftragKopfzeile ab in abs)
                            {
                                KopfzeileItem item = (ab as Kopfzeile);
                                if (item.Status != ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Programmsteuerkonstanten.Auftrag_für_Fakturierung_frei)
                                    continue;

                                // Abrufe nicht mit einbeziehen. Sonst ist die untere Abrufrechnung zu spaet fertig
                                if (item.Auftragsart.Nummer == 21 || item.Auftragsart.Nummer==22)
                                    continue;

                                // Same key shape as above, always built from the customer ID.
                                string id = item.Kunde.ID.ToString() + "#" + item.Rechnungsnummer.ToString();

                                // Schlüssel anlegen

                                if (htAbs.ContainsKey(id) == false)
                                {
									htAbs.Add(id, new ArrayList());
									alKeys.Add(id);
                                }

                                ((ArrayList)htAbs[id]).Add(ab);
                            }

                            #endregion
                        }

                        foreach (string id in alKeys)
                        {
                            ArrayList abk = (ArrayList)htAbs[id];
                            // The first order of a group stands for all of them when reading the
                            // copy count and the order kind for the configuration lookup.
                            KopfzeileItem item = (KopfzeileItem)((Kopfzeile)(AuftragKopfzeile)abk[0]);

							Guid bid = System.Guid.Empty;
							string reMatchCode="";
							int belegNr=0;

							// Kind 1 creates a collective invoice and kind 2 a monthly one; for
							// any other value bid stays Guid.Empty and nothing is recorded.
							if(rechnungsart == 1)
								bid = AuftragKopfzeile.SammelrechnungErstellen(((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten),this.dateTimePicker1.Value,abk,rechnungsart,out reMatchCode,out belegNr);
							else if (rechnungsart == 2)
								bid = AuftragKopfzeile.MonatsrechnungErstellen(((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten), this.dateTimePicker1.Value, abk, rechnungsart,out reMatchCode,out belegNr);

                            if (bid != System.Guid.Empty)
                            {
								BelegInfo binfo = new BelegInfo();

								binfo.BelegID = bid;
								binfo.Anzahl_Ausdrucke = item.Anzahl_Rechnungen;
								binfo.Wort_Kopie_andrucken = ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Konfigurationen.Rechnung(item.Auftragsart)[DAL.Konfiguration.BelegKonfigId.Kopie_andrucken];
								binfo.REMatchCode = reMatchCode;
								binfo.BelegNr = belegNr;

								belegInfos.Add(binfo);
                            }

                            // The bar advances by the group size, so it ends at the number of
                            // grouped orders, which is below abs.Count when orders were skipped.
                            this.ProgressBarBelege.Value += abk.Count;
                        }

                        break;

                        #endregion
                }

                // If neither button is checked, documents keep their creation order.
                if(this.RadioButtonBelegSortiert.Checked)
					belegInfos.Sort(new BelegInfoBelegNrComparer());

				if(this.RadioButtonNameSortiert.Checked)
					belegInfos.Sort(new BelegInfoREMatchCodeComparer());

                foreach (BelegInfo binfo in belegInfos)
                {
                    Guid id = binfo.BelegID;

                    DataSet ds = new DataSet();

                    // Collective invoices (kind 1) load their data through SammelBeleg; single and
                    // monthly invoices use Beleg.
                    if (rechnungsart == 1)
                        ds = Kopfzeile.SammelBeleg(((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Database.ServerConnection,
                                                 ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Tabellennamen,
                                                 id, Belegart.Rechnung);
                    else
                        ds = Kopfzeile.Beleg(((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Database.ServerConnection,
                                            ((DAL.Stammdaten.FirmenStammdaten)this._FirmenDaten).Tabellennamen,
                                            id, Belegart.Rechnung);

                    // The report is built for the invoice document type and the Papyrus printer,
                    // with the layout taken from the project switch for the print format.
                    DAL.Common.Reports.MLReport r = ABRELI.Create(this._FirmenDaten, ds, Belegart.Rechnung, DAL.Common.Reports.Drucker.Papyrus, ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Projektschalter(DAL.Konstanten.ProjektschalterID.Report_Druckformat));

                    if (binfo.Beleg_für_Spedition)
                    {
                        // Auftrag --> Preview
                        MLReportPreview.Show(r);
                    }
                    else
                    {
                        // Prints as many copies as the order requested, with the copy word flag
                        // from the configuration.
                        if (bPrint)
                            r.PrintToPrinter(binfo.Anzahl_Ausdrucke, binfo.Wort_Kopie_andrucken);
                        else
                            MLReportPreview.Show(r);
                    }
                }

                #endregion
            }
			catch(System.Exception ex)
			{
				// The error only reaches the debug output; documents created before the failure
				// stay created, and later ones are not output.
				System.Diagnostics.Debug.Print(ex.ToString());
			}
            finally
            {
                // Runs on success and on error alike, so the cursor and the progress bar are
                // always restored.
                this.Cursor = Cursors.Default;
                this.ProgressBarBelege.Visible = false;
            }

            // Runs after both success and handled errors, because the catch does not rethrow.
            this.PanelDruck.Enabled = false;
		}

		/// <summary>
		/// Menu handler for F8; prints without a preview.
		/// </summary>
		public void Print(object sender, System.EventArgs e)
		{
			Print_Preview(true);
		}

		/// <summary>
		/// Same run as Print, but every document is only shown in the preview.
		/// </summary>
		public void PrintPreview(object sender, System.EventArgs e)
		{
			Print_Preview(false);
		}

        /// <summary>
        /// Rebuilds the lookup lists whenever the invoice kind changes.
        /// </summary>
        private void ComboBoxRechnungsart_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetNewViewlist();
        }
        /// <summary>
        /// Advances the bar by one and shows the current number along with an "n von m" counter;
        /// the labels are refreshed at once so they update during the synchronous run.
        /// </summary>
        private void ShowProgress(string ProgressText)
        {
            this.ProgressBarBelege.Value++;
            this.LabelAktuelleVerwaltungsnummer.Text = ProgressText;
            this.LabelAuftragcount.Text = this.ProgressBarBelege.Value.ToString() + " von " + this.ProgressBarBelege.Maximum.ToString();
            this.LabelAktuelleVerwaltungsnummer.Refresh();
            this.LabelAuftragcount.Refresh();
        }

        /// <summary>
        /// Advances the bar only, with no label update.
        /// </summary>
        private void ShowProgress()
        {
            this.ProgressBarBelege.Value++;
        }

        #endregion
    }
}
