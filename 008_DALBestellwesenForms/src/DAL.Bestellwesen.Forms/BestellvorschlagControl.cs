/*
 * Lets the user set filter criteria (a product group range, an article number range, three yes/no
 * flags and a tolerance) and run a database command that builds order proposals, then shows the
 * stored proposals in a list view. The list view's selection list is the state shared by the
 * Return-key handler, the select-all toggle and the create step. Selection never takes rows whose
 * LieferantNummer is 0. Create_Click hands the selected rows to
 * Bestellvorschlag.CreateBestellungen and prints the resulting headers as a report. Print_Click
 * prints the whole list instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DAL.Common;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Common.Forms;
using DAL.Auftrag;
using DAL.Artikel;
using DAL.Konstanten;
using DAL.Bestellwesen.Reports;

namespace DAL.Bestellwesen.Forms
{
	/// <summary>
	/// Summary description for BestellvorschlagControl.
	/// </summary>
	public class BestellvorschlagControl : ControlBaseFirmenDaten
	{
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonWarengruppe;
		private System.Windows.Forms.Label LabelVonWarengruppe;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisWarengruppe;
		private System.Windows.Forms.Label LabelBisWarengruppe;
		private System.Windows.Forms.Label LabelVonArtikel;
		private System.Windows.Forms.Label label1;
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxVonArtikelnummer;
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxBisArtikelnummer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private Teslab.YesNoControl.YesNoControl YesNoControlArtikelMitMinusbestand;
		private Teslab.YesNoControl.YesNoControl YesNoControlArtikelOhneLagerplatz;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxToleranz;
		private BestellvorschlagListView BestellvorschlagListView;
		private System.Windows.Forms.Label label5;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxLFDNr;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Teslab.YesNoControl.YesNoControl YesNoControlLagerartikel;
		private System.Windows.Forms.Label LabelLagerartikel;
        private Teslab.AutoScalePanel.AutoScalePanel Panel;

		/// <summary>
		/// Passes null company data and registers no menu items, so none of the actions can be
		/// reached from an instance built this way.
		/// </summary>
		public BestellvorschlagControl()
			:
			base(null)
		{
                  InitializeComponent();
		}

		public BestellvorschlagControl(FirmenDaten fd)
			:
			base(fd)
		{
			InitializeComponent();

			// F2 builds a new list, F6 creates orders, F7 toggles the selection and F8 prints.
			AddMenuItem("Neue Bestellvorschlagsliste", new EventHandler(New_Click), Shortcut.F2);
			AddMenuItem("Bestellungen erzeugen", new EventHandler(Create_Click), Shortcut.F6);
			AddMenuItem("Auswahl ein/aus", new EventHandler(Clear_Click), Shortcut.F7);
			AddMenuItem("Drucken", new EventHandler(Print_Click), Shortcut.F8);
		}

		protected override void OnCreateControl()
		{
			// Both article boxes are switched before the base call, and the stored proposals are
			// loaded as soon as the control exists, before any New run.
			TextBoxVonArtikelnummer.AllowNewArtikelnummer = true;
			TextBoxBisArtikelnummer.AllowNewArtikelnummer = true;
			base.OnCreateControl ();

			UpdateBestellvorschlagView();
		}

		public override void InitViewLists()
		{
			FirmenStammdaten fs = (FirmenStammdaten)_FirmenDaten;
			DAL.Stammdaten.Konstanten konstanten = fs.Konstanten;
			ArtikelViewList artikelViewList = fs.ArtikelViewList();

			ComboBoxVonWarengruppe.Konstanten = konstanten.Warengruppen;
			ComboBoxBisWarengruppe.Konstanten = konstanten.Warengruppen;

			TextBoxVonArtikelnummer.ArtikelViewList = artikelViewList;
			TextBoxBisArtikelnummer.ArtikelViewList = artikelViewList;

			// The defaults span the whole range, from the first to the last product group and from
			// article 0 to 999999999, which fills the 9-character MaxLength. An empty group list
			// would set the upper index to -1.
			ComboBoxVonWarengruppe.SelectedIndex = 0;
			ComboBoxBisWarengruppe.SelectedIndex = ComboBoxVonWarengruppe.Konstanten.Count - 1;
			TextBoxVonArtikelnummer.Text = "0";
			TextBoxBisArtikelnummer.Text = "999999999";
		}

		protected void UpdateBestellvorschlagView()
		{
			try
			{
                // Reads the table "Bestellvorschläge". On any failure the list is set to null, and
                // the later handlers check for that.
                DAL.Bestellwesen.DBAL.BestellvorschlagViewDataAdapter da = new DAL.Bestellwesen.DBAL.BestellvorschlagViewDataAdapter(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
                DataSet ds = new DataSet();
                da.Fill(ds);
                BestellvorschlagListView.BestellvorschlagViewList = new BestellvorschlagViewList(ds.Tables["Bestellvorschläge"]);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Bestellvorschlag", MessageBoxButtons.OK, MessageBoxIcon.Error);
				BestellvorschlagListView.BestellvorschlagViewList = null;
			}
			// Runs after both success and failure, so a selection from an earlier list never
			// reaches Create_Click.
			BestellvorschlagListView.SelectedDALItemViewArrayList.Clear();
		}

		/// <summary>
		/// Return in TextBoxLFDNr toggles the row whose Nummer equals the typed value. Every other
		/// key, or Return in any other control, goes to the base class.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (keyData != Keys.Return)
				return base.ProcessDialogKey(keyData);
			if (ActiveControl != TextBoxLFDNr)
				return base.ProcessDialogKey(keyData);

			// The cast truncates the double. Typing 12 toggles the row with Nummer 12. If no row
			// matches, nothing changes, but the list still refreshes and Return is consumed.
			int nr = (int)TextBoxLFDNr.Value;
			if (BestellvorschlagListView.BestellvorschlagViewList != null)
			foreach (BestellvorschlagItemView biv in BestellvorschlagListView.BestellvorschlagViewList)
				if (biv.Nummer == nr)
				{
					if (BestellvorschlagListView.SelectedDALItemViewArrayList.Contains(biv))
					{
						BestellvorschlagListView.SelectedDALItemViewArrayList.Remove(biv);
					}
					else
					{
                        // A row without a supplier can be deselected but never selected.
                        if (biv.LieferantNummer != 0)
						    BestellvorschlagListView.SelectedDALItemViewArrayList.Add(biv);
					}
					break;
				}
			BestellvorschlagListView.Refresh();
			// Selecting the text lets the next number overwrite it.
			TextBoxLFDNr.SelectAll();
			return true;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BestellvorschlagControl));
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.YesNoControlLagerartikel = new Teslab.YesNoControl.YesNoControl();
			this.LabelLagerartikel = new System.Windows.Forms.Label();
			this.TextBoxToleranz = new Teslab.DoubleTextBox.DoubleTextBox();
			this.YesNoControlArtikelMitMinusbestand = new Teslab.YesNoControl.YesNoControl();
			this.TextBoxBisArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TextBoxVonArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.ComboBoxBisWarengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelBisWarengruppe = new System.Windows.Forms.Label();
			this.ComboBoxVonWarengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelVonWarengruppe = new System.Windows.Forms.Label();
			this.LabelVonArtikel = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.YesNoControlArtikelOhneLagerplatz = new Teslab.YesNoControl.YesNoControl();
			this.label5 = new System.Windows.Forms.Label();
			this.TextBoxLFDNr = new Teslab.DoubleTextBox.DoubleTextBox();
			this.BestellvorschlagListView = new DAL.Bestellwesen.Forms.BestellvorschlagListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.YesNoControlLagerartikel);
			this.Panel.Controls.Add(this.LabelLagerartikel);
			this.Panel.Controls.Add(this.TextBoxToleranz);
			this.Panel.Controls.Add(this.YesNoControlArtikelMitMinusbestand);
			this.Panel.Controls.Add(this.TextBoxBisArtikelnummer);
			this.Panel.Controls.Add(this.TextBoxVonArtikelnummer);
			this.Panel.Controls.Add(this.ComboBoxBisWarengruppe);
			this.Panel.Controls.Add(this.LabelBisWarengruppe);
			this.Panel.Controls.Add(this.ComboBoxVonWarengruppe);
			this.Panel.Controls.Add(this.LabelVonWarengruppe);
			this.Panel.Controls.Add(this.LabelVonArtikel);
			this.Panel.Controls.Add(this.label1);
			this.Panel.Controls.Add(this.label2);
			this.Panel.Controls.Add(this.label3);
			this.Panel.Controls.Add(this.label4);
			this.Panel.Controls.Add(this.YesNoControlArtikelOhneLagerplatz);
			this.Panel.Controls.Add(this.label5);
			this.Panel.Controls.Add(this.TextBoxLFDNr);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(704, 195);
			this.Panel.TabIndex = 5;
			// 
			// YesNoControlLagerartikel
			// 
			this.YesNoControlLagerartikel.Auswahl1 = "&Ja";
			this.YesNoControlLagerartikel.Auswahl2 = "&Nein";
			this.YesNoControlLagerartikel.Location = new System.Drawing.Point(232, 103);
			this.YesNoControlLagerartikel.Name = "YesNoControlLagerartikel";
			this.YesNoControlLagerartikel.Size = new System.Drawing.Size(160, 24);
			this.YesNoControlLagerartikel.TabIndex = 72;
			this.YesNoControlLagerartikel.Value = true;
			// 
			// LabelLagerartikel
			// 
			this.LabelLagerartikel.Location = new System.Drawing.Point(16, 103);
			this.LabelLagerartikel.Name = "LabelLagerartikel";
			this.LabelLagerartikel.Size = new System.Drawing.Size(200, 21);
			this.LabelLagerartikel.TabIndex = 71;
			this.LabelLagerartikel.Text = "Lagerartikel";
			this.LabelLagerartikel.Click += new System.EventHandler(this.LabelLagerartikel_Click);
			// 
			// TextBoxToleranz
			// 
			this.TextBoxToleranz.AllowNegativeNumbers = false;
			this.TextBoxToleranz.Decimal = 0;
			this.TextBoxToleranz.Location = new System.Drawing.Point(232, 125);
			this.TextBoxToleranz.Name = "TextBoxToleranz";
			this.TextBoxToleranz.Size = new System.Drawing.Size(100, 20);
			this.TextBoxToleranz.TabIndex = 70;
			this.TextBoxToleranz.Text = "0";
			this.TextBoxToleranz.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxToleranz.Value = 0;
			// 
			// YesNoControlArtikelMitMinusbestand
			// 
			this.YesNoControlArtikelMitMinusbestand.Auswahl1 = "&Ja";
			this.YesNoControlArtikelMitMinusbestand.Auswahl2 = "&Nein";
			this.YesNoControlArtikelMitMinusbestand.Location = new System.Drawing.Point(232, 59);
			this.YesNoControlArtikelMitMinusbestand.Name = "YesNoControlArtikelMitMinusbestand";
			this.YesNoControlArtikelMitMinusbestand.Size = new System.Drawing.Size(160, 21);
			this.YesNoControlArtikelMitMinusbestand.TabIndex = 50;
			this.YesNoControlArtikelMitMinusbestand.Value = true;
			// 
			// TextBoxBisArtikelnummer
			// 
			this.TextBoxBisArtikelnummer.ArtikelItemView = null;
			this.TextBoxBisArtikelnummer.DefaultValue = null;
			this.TextBoxBisArtikelnummer.Location = new System.Drawing.Point(512, 37);
			this.TextBoxBisArtikelnummer.MaxLength = 9;
			this.TextBoxBisArtikelnummer.Name = "TextBoxBisArtikelnummer";
			this.TextBoxBisArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.ArtikelNr;
			this.TextBoxBisArtikelnummer.Size = new System.Drawing.Size(100, 20);
			this.TextBoxBisArtikelnummer.TabIndex = 40;
			this.TextBoxBisArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// TextBoxVonArtikelnummer
			// 
			this.TextBoxVonArtikelnummer.ArtikelItemView = null;
			this.TextBoxVonArtikelnummer.DefaultValue = null;
			this.TextBoxVonArtikelnummer.Location = new System.Drawing.Point(232, 37);
			this.TextBoxVonArtikelnummer.MaxLength = 9;
			this.TextBoxVonArtikelnummer.Name = "TextBoxVonArtikelnummer";
			this.TextBoxVonArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.ArtikelNr;
			this.TextBoxVonArtikelnummer.Size = new System.Drawing.Size(100, 20);
			this.TextBoxVonArtikelnummer.TabIndex = 30;
			this.TextBoxVonArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// ComboBoxBisWarengruppe
			// 
			this.ComboBoxBisWarengruppe.DefaultValue = null;
			this.ComboBoxBisWarengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxBisWarengruppe.Konstanten = null;
			this.ComboBoxBisWarengruppe.Location = new System.Drawing.Point(512, 15);
			this.ComboBoxBisWarengruppe.Name = "ComboBoxBisWarengruppe";
			this.ComboBoxBisWarengruppe.SelectedKonstante = null;
			this.ComboBoxBisWarengruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxBisWarengruppe.SelectedKonstanteWert = "";
			this.ComboBoxBisWarengruppe.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxBisWarengruppe.TabIndex = 20;
			// 
			// LabelBisWarengruppe
			// 
			this.LabelBisWarengruppe.Location = new System.Drawing.Point(440, 16);
			this.LabelBisWarengruppe.Name = "LabelBisWarengruppe";
			this.LabelBisWarengruppe.Size = new System.Drawing.Size(56, 21);
			this.LabelBisWarengruppe.TabIndex = 31;
			this.LabelBisWarengruppe.Text = "bis";
			// 
			// ComboBoxVonWarengruppe
			// 
			this.ComboBoxVonWarengruppe.DefaultValue = null;
			this.ComboBoxVonWarengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxVonWarengruppe.Konstanten = null;
			this.ComboBoxVonWarengruppe.Location = new System.Drawing.Point(232, 15);
			this.ComboBoxVonWarengruppe.Name = "ComboBoxVonWarengruppe";
			this.ComboBoxVonWarengruppe.SelectedKonstante = null;
			this.ComboBoxVonWarengruppe.SelectedKonstanteNummer = -1;
			this.ComboBoxVonWarengruppe.SelectedKonstanteWert = "";
			this.ComboBoxVonWarengruppe.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxVonWarengruppe.TabIndex = 10;
			// 
			// LabelVonWarengruppe
			// 
			this.LabelVonWarengruppe.Location = new System.Drawing.Point(16, 15);
			this.LabelVonWarengruppe.Name = "LabelVonWarengruppe";
			this.LabelVonWarengruppe.Size = new System.Drawing.Size(200, 21);
			this.LabelVonWarengruppe.TabIndex = 29;
			this.LabelVonWarengruppe.Text = "Von Warengruppe";
			// 
			// LabelVonArtikel
			// 
			this.LabelVonArtikel.Location = new System.Drawing.Point(16, 37);
			this.LabelVonArtikel.Name = "LabelVonArtikel";
			this.LabelVonArtikel.Size = new System.Drawing.Size(200, 21);
			this.LabelVonArtikel.TabIndex = 29;
			this.LabelVonArtikel.Text = "Von Artikel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(440, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 21);
			this.label1.TabIndex = 31;
			this.label1.Text = "bis";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 59);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 21);
			this.label2.TabIndex = 29;
			this.label2.Text = "Artikel mit Minusbestand";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 81);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 21);
			this.label3.TabIndex = 29;
			this.label3.Text = "Artikel ohne Lagerplatz";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 125);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 21);
			this.label4.TabIndex = 29;
			this.label4.Text = "Toleranz in %";
			// 
			// YesNoControlArtikelOhneLagerplatz
			// 
			this.YesNoControlArtikelOhneLagerplatz.Auswahl1 = "&Ja";
			this.YesNoControlArtikelOhneLagerplatz.Auswahl2 = "&Nein";
			this.YesNoControlArtikelOhneLagerplatz.Location = new System.Drawing.Point(232, 81);
			this.YesNoControlArtikelOhneLagerplatz.Name = "YesNoControlArtikelOhneLagerplatz";
			this.YesNoControlArtikelOhneLagerplatz.Size = new System.Drawing.Size(160, 24);
			this.YesNoControlArtikelOhneLagerplatz.TabIndex = 60;
			this.YesNoControlArtikelOhneLagerplatz.Value = true;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 155);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(200, 21);
			this.label5.TabIndex = 29;
			this.label5.Text = "Bestellvorschlag auswählen:";
			// 
			// TextBoxLFDNr
			// 
			this.TextBoxLFDNr.AllowNegativeNumbers = false;
			this.TextBoxLFDNr.Decimal = 0;
			this.TextBoxLFDNr.Location = new System.Drawing.Point(232, 155);
			this.TextBoxLFDNr.Name = "TextBoxLFDNr";
			this.TextBoxLFDNr.Size = new System.Drawing.Size(100, 20);
			this.TextBoxLFDNr.TabIndex = 70;
			this.TextBoxLFDNr.Text = "0";
			this.TextBoxLFDNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxLFDNr.Value = 0;
			// 
			// BestellvorschlagListView
			// 
			this.BestellvorschlagListView.BestellvorschlagViewList = null;
			this.BestellvorschlagListView.BkColor = System.Drawing.Color.FromArgb(((int)(0)), ((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.BestellvorschlagListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BestellvorschlagListView.ItemCount = 0;
			this.BestellvorschlagListView.Location = new System.Drawing.Point(0, 195);
			this.BestellvorschlagListView.Name = "BestellvorschlagListView";
			this.BestellvorschlagListView.SelectedDALItemViewArrayList = new System.Collections.ArrayList();
			this.BestellvorschlagListView.SelectedItem = -1;
			this.BestellvorschlagListView.Size = new System.Drawing.Size(704, 213);
			this.BestellvorschlagListView.SortColumn = null;
			this.BestellvorschlagListView.TabIndex = 6;
			this.BestellvorschlagListView.Text = "BestellvorschlagListView";
			this.BestellvorschlagListView.SelectedIndexChanged += new System.EventHandler(this.BestellvorschlagListView_SelectedIndexChanged);
			// 
			// BestellvorschlagControl
			// 
			this.Controls.Add(this.BestellvorschlagListView);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Bestellvorschlag";
			this.Name = "BestellvorschlagControl";
			this.ProgID = "P520";
			this.Size = new System.Drawing.Size(704, 408);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}

		private void Print_Click(object sender, System.EventArgs e)
		{
            // Passes the full list, not the selection. The list may be null after a failed load.
            DAL.Bestellwesen.Reports.Bestellvorschlagsliste bvl = new DAL.Bestellwesen.Reports.Bestellvorschlagsliste(_FirmenDaten, BestellvorschlagListView.BestellvorschlagViewList);
			DAL.Common.Forms.MLReportPreview.Show(bvl);
		}
		
		private void Create_Click(object sender, System.EventArgs e)
		{
			// Only the selected rows are used. The report of the created orders goes to the
			// printer as one copy, with no error handling here.
			BestellKopfzeile[] bkz = Bestellvorschlag.CreateBestellungen(_FirmenDaten, BestellvorschlagListView.SelectedDALItemViewArrayList);
            ErzeugteBestellungen report = new ErzeugteBestellungen(_FirmenDaten, bkz);
			report.PrintToPrinter(1);
		}
		
		/// <summary>
		/// Works as a toggle. With nothing selected, it selects every row that has a supplier;
		/// otherwise it clears everything. For example, with 5 rows and 2 selected, F7 clears them,
		/// and pressing it again selects all rows with a supplier.
		/// </summary>
		private void Clear_Click(object sender, System.EventArgs e)
		{
			if (BestellvorschlagListView.SelectedDALItemViewArrayList.Count == 0)
			{
				if (BestellvorschlagListView.BestellvorschlagViewList != null)
				foreach (BestellvorschlagItemView biv in BestellvorschlagListView.BestellvorschlagViewList)
				{
					if (! BestellvorschlagListView.SelectedDALItemViewArrayList.Contains(biv))
					{
                        if (biv.LieferantNummer != 0)
						    BestellvorschlagListView.SelectedDALItemViewArrayList.Add(biv);
					}
				}
			}
			else
			{
				BestellvorschlagListView.SelectedDALItemViewArrayList.Clear();
			}
			BestellvorschlagListView.Refresh();
		}

		private void New_Click(object sender, System.EventArgs e)
		{
			// The arrow cursor is restored after both success and failure.
			Cursor = Cursors.WaitCursor;
			try
			{
				DAL.Bestellwesen.DBAL.CreateBestellvorschlagCommand cmd = new DAL.Bestellwesen.DBAL.CreateBestellvorschlagCommand(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
				// Sends today's date, the ID of the default stored under Bestellvorschlag978, the
				// converted article bounds, the group numbers, the tolerance, the three flags and
				// a configuration value. A missing group selection throws here and ends in the
				// catch.
				cmd.CreateBestellvorschlag(DateTime.Today, ((FirmenStammdaten)_FirmenDaten).Standardwerte[KonstantenKennung.Bestellvorschlag978].ID, ArtikelnummerConverter.ToDBValue(TextBoxVonArtikelnummer.Text), ArtikelnummerConverter.ToDBValue(TextBoxBisArtikelnummer.Text), ComboBoxVonWarengruppe.SelectedKonstante.Nummer, ComboBoxBisWarengruppe.SelectedKonstante.Nummer, TextBoxToleranz.Value, YesNoControlArtikelMitMinusbestand.Value, YesNoControlArtikelOhneLagerplatz.Value, YesNoControlLagerartikel.Value, ((FirmenStammdaten)_FirmenDaten).Konfigurationen.LagerabbuchungBeiLSDruck.Value);
				// Reloads only when the command succeeds. After an error the previous list stays
				// on screen.
				UpdateBestellvorschlagView();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Bestellvorschlag", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			Cursor = Cursors.Arrow;
		}

		private void BestellvorschlagListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is zero-based, so choosing the third row (index 2) shows 3, and no
			// selection (-1) shows 0.
			TextBoxLFDNr.Value = BestellvorschlagListView.SelectedItem + 1;
		}

		private void LabelLagerartikel_Click(object sender, System.EventArgs e)
		{
		}
	}
}
