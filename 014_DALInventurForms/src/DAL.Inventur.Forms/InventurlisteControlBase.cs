/*
 * Provides the shared input page for inventory lists: range pickers for warehouse, product group,
 * article and storage place, plus the inventory date, the sort order and the list switches, laid
 * out in rows in one panel. The constructor builds the controls and, when company data is given,
 * adds print and preview menu entries. InitViewLists must then fill the pickers before printing,
 * because the print handlers need a selected inventory date. Each derived page supplies the report
 * through Report, built from these inputs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Inventur.DBAL;

namespace DAL.Inventur.Forms
{
	/// <summary>
	/// Grundlage der Inventurlisten (Inventurliste, Artikelbestand/Zählliste): Bereiche für Lager, Warengruppe,
	/// Artikel und Lagerplatz, Inventurstichtag und Sortierung, die Schalter der Listen; F8 druckt, F9 zeigt die
	/// Vorschau des Reports, den die abgeleitete Seite aus diesen Angaben bildet (Report). Die abgeleiteten Seiten
	/// blenden aus, was ihre Liste nicht braucht.
	/// </summary>
	public abstract class InventurlisteControlBase : ControlBaseFirmenDaten
	{
		#region Designervariablen
		protected Teslab.AutoScalePanel.AutoScalePanel Panel;
		protected DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonLager;
		protected DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisLager;
		protected DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxVonWarengruppe;
		protected DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxBisWarengruppe;
		protected DAL.Artikel.Forms.TextBoxArtikel TextBoxVonArtikelnummer;
		protected DAL.Artikel.Forms.TextBoxArtikel TextBoxBisArtikelnummer;
		protected TextBox TextBoxLagerplatzVon;
		protected TextBox TextBoxLagerplatzBis;
		protected ComboBox ComboBoxInventurstichtag;
		protected ComboBox ComboBoxSortierung;
		protected Teslab.DoubleTextBox.DoubleTextBox TextBoxDifferenzwert;
		protected Teslab.YesNoControl.YesNoControl YesNoZählliste;
		protected Teslab.YesNoControl.YesNoControl YesNoAbwertungDrucken;
		protected Teslab.YesNoControl.YesNoControl YesNoDiffernezrechnung;
		protected Teslab.YesNoControl.YesNoControl AuswahlVorlaeufigEndgueltig;
		protected Label AuswahlBewertung;
		protected Label label1;
		protected Label label2;
		protected Label label3;
		protected Label label4;
		protected Label label5;
		protected Label label6;
		protected Label label8;
		protected Label label9;
		protected Label label10;
		protected Label label11;
		protected Label label12;
		protected Label label13;
		#endregion

		/// <summary>
		/// eine Sortierung der Liste (Text in der Auswahl, Sortierspalte der Inventur)
		/// </summary>
		internal class Sortierkriterium : InventurControl.Sortierkriterium
		{
			/// <summary>
			/// Only forwards the sort column to its base class.
			/// </summary>
			public Sortierkriterium(InventurViewListSortColumns SortColumn) : base(SortColumn)
			{
			}
		}

		#region Konstruktion
		protected InventurlisteControlBase(FirmenDaten fd) : base(fd)
		{
			// Built before the null check so the designer, which passes no company data, still
			// gets the controls; without company data no menu entries are added.
			InitializeComponent();
			if (fd == null) return;
			AddMenuItem("Drucken", new EventHandler(Print), Shortcut.F8);
			AddMenuItem("Druckvorschau", new EventHandler(PrintPreview), Shortcut.F9);
		}
		#endregion

		/// <summary>
		/// der Report aus den Angaben der Seite
		/// </summary>
		protected abstract DAL.Common.Reports.MLReport Report { get; }

		public override void InitViewLists()
		{
			// In the designer no database is at hand, so the lists stay empty.
			if (DesignMode) return;
			ComboBoxVonLager.Konstanten = _FirmenDaten.Konstanten.Lagernummer;
			ComboBoxBisLager.Konstanten = _FirmenDaten.Konstanten.Lagernummer;
			ComboBoxVonWarengruppe.Konstanten = _FirmenDaten.Konstanten.Warengruppen;
			ComboBoxBisWarengruppe.Konstanten = _FirmenDaten.Konstanten.Warengruppen;
			ComboBoxVonLager.SelectedIndex = 0;
			// The von boxes start at the first entry and the bis boxes at the last, so the whole
			// range is chosen by default; on an empty list Count - 1 is -1, which clears the
			// selection.
			ComboBoxBisLager.SelectedIndex = ComboBoxBisLager.Items.Count - 1;
			ComboBoxVonWarengruppe.SelectedIndex = 0;
			ComboBoxBisWarengruppe.SelectedIndex = ComboBoxBisWarengruppe.Items.Count - 1;
			TextBoxVonArtikelnummer.ArtikelViewList = _FirmenDaten.ArtikelViewList();
			// Both article boxes share one view list.
			TextBoxBisArtikelnummer.ArtikelViewList = TextBoxVonArtikelnummer.ArtikelViewList;

			ComboBoxInventurstichtag.Items.Clear();
			IDataReader DataReader = new InventurStichtageCommand(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen).ExecuteReader();
			// .Date drops any time part, so the box holds bare dates.
			while (DataReader.Read())
				ComboBoxInventurstichtag.Items.Add(DataReader.GetDateTime(0).Date);
			DataReader.Close();
			// The last date returned by the command is preselected; with no dates nothing is
			// selected, and Print and PrintPreview then do nothing.
			if (ComboBoxInventurstichtag.Items.Count > 0)
				ComboBoxInventurstichtag.SelectedIndex = ComboBoxInventurstichtag.Items.Count - 1;

			ComboBoxSortierung.Items.Clear();
			ComboBoxSortierung.Items.Add(new Sortierkriterium(InventurViewListSortColumns.WarengruppeArtikelnummer));
			ComboBoxSortierung.Items.Add(new Sortierkriterium(InventurViewListSortColumns.WarengruppeMatchcode));
			ComboBoxSortierung.Items.Add(new Sortierkriterium(InventurViewListSortColumns.LagerplatzArtikelnummer));
			ComboBoxSortierung.Items.Add(new Sortierkriterium(InventurViewListSortColumns.LagerplatzMatchcode));
			// The first sort, Warengruppe then Artikelnummer, is the default.
			ComboBoxSortierung.SelectedIndex = 0;
		}

		#region Drucken
		public void Print(object sender, EventArgs e)
		{
			if (ComboBoxInventurstichtag.SelectedItem == null) return;
			// Report is asked for at the moment of the call, so a derived page can build it from
			// the current inputs.
			Report.Print();
		}

		public void PrintPreview(object sender, EventArgs e)
		{
			if (ComboBoxInventurstichtag.SelectedItem == null) return;
			MLReportPreview.Show(Report);
		}
		#endregion

		#region Designer
		/// <summary>
		/// eine Zeile der Seite: die Beschriftung und ein oder zwei Felder ("von", "bis")
		/// </summary>
		private void Zeile(Label Beschriftung, string Text, int y, Control Von, Control Bis)
		{
			// The label sits at x 8, two pixels lower than its field; the von field goes at 160
			// and the bis field at 360, each 184 wide, so a row with y 8 places its fields at
			// (160, 8) and (360, 8).
			Beschriftung.Location = new Point(8, y + 2);
			Beschriftung.Size = new Size(150, 20);
			Beschriftung.Text = Text;
			Von.Location = new Point(160, y);
			Von.Size = new Size(184, 20);
			this.Panel.Controls.Add(Beschriftung);
			this.Panel.Controls.Add(Von);
			// Single-value rows pass null for Bis and end after the first field.
			if (Bis == null) return;
			Bis.Location = new Point(360, y);
			Bis.Size = new Size(184, 20);
			this.Panel.Controls.Add(Bis);
		}

		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.ComboBoxVonLager = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.ComboBoxBisLager = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.ComboBoxVonWarengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.ComboBoxBisWarengruppe = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.TextBoxVonArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TextBoxBisArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TextBoxLagerplatzVon = new TextBox();
			this.TextBoxLagerplatzBis = new TextBox();
			this.ComboBoxInventurstichtag = new ComboBox();
			this.ComboBoxSortierung = new ComboBox();
			this.TextBoxDifferenzwert = new Teslab.DoubleTextBox.DoubleTextBox();
			this.YesNoZählliste = new Teslab.YesNoControl.YesNoControl();
			this.YesNoAbwertungDrucken = new Teslab.YesNoControl.YesNoControl();
			this.YesNoDiffernezrechnung = new Teslab.YesNoControl.YesNoControl();
			this.AuswahlVorlaeufigEndgueltig = new Teslab.YesNoControl.YesNoControl();
			this.AuswahlBewertung = new Label();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.label8 = new Label();
			this.label9 = new Label();
			this.label10 = new Label();
			this.label11 = new Label();
			this.label12 = new Label();
			this.label13 = new Label();
			this.Panel.SuspendLayout();
			this.SuspendLayout();

			Zeile(this.label1, "Lager", 8, this.ComboBoxVonLager, this.ComboBoxBisLager);
			Zeile(this.label2, "Warengruppe", 32, this.ComboBoxVonWarengruppe, this.ComboBoxBisWarengruppe);
			Zeile(this.label3, "Artikelnummer", 56, this.TextBoxVonArtikelnummer, this.TextBoxBisArtikelnummer);
			Zeile(this.label4, "Lagerplatz", 80, this.TextBoxLagerplatzVon, this.TextBoxLagerplatzBis);
			Zeile(this.label5, "Inventurstichtag", 112, this.ComboBoxInventurstichtag, null);
			Zeile(this.label6, "Sortierung", 136, this.ComboBoxSortierung, null);
			Zeile(this.label12, "Differenzwert ab", 168, this.TextBoxDifferenzwert, null);
			Zeile(this.label13, "Zählliste", 192, this.YesNoZählliste, null);
			Zeile(this.label9, "Differenzrechnung", 216, this.YesNoDiffernezrechnung, null);
			Zeile(this.label8, "Abwertung drucken", 240, this.YesNoAbwertungDrucken, null);
			Zeile(this.label10, "Bewertung", 264, this.AuswahlBewertung, null);
			Zeile(this.label11, "Inventurliste", 288, this.AuswahlVorlaeufigEndgueltig, null);

			this.ComboBoxVonLager.DefaultValue = null;
			this.ComboBoxBisLager.DefaultValue = null;
			this.ComboBoxVonWarengruppe.DefaultValue = null;
			this.ComboBoxBisWarengruppe.DefaultValue = null;
			this.TextBoxVonArtikelnummer.AllowNewArtikelnummer = true;
			this.TextBoxVonArtikelnummer.MaxLength = 20;
			this.TextBoxVonArtikelnummer.Text = "0";
			this.TextBoxVonArtikelnummer.TextAlign = HorizontalAlignment.Right;
			this.TextBoxBisArtikelnummer.AllowNewArtikelnummer = true;
			this.TextBoxBisArtikelnummer.MaxLength = 20;
			this.TextBoxBisArtikelnummer.Text = "99999999999999999999";
			this.TextBoxBisArtikelnummer.TextAlign = HorizontalAlignment.Right;
			this.TextBoxLagerplatzBis.Text = "zzzzzzzzzz";
			this.ComboBoxInventurstichtag.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxInventurstichtag.FormatString = "d";
			this.ComboBoxInventurstichtag.FormattingEnabled = true;
			this.ComboBoxSortierung.DropDownStyle = ComboBoxStyle.DropDownList;
			this.TextBoxDifferenzwert.AllowNegativeNumbers = false;
			this.TextBoxDifferenzwert.Decimal = 2;
			this.YesNoZählliste.Value = false;
			this.YesNoAbwertungDrucken.Value = false;
			this.YesNoDiffernezrechnung.Value = true;
			this.AuswahlVorlaeufigEndgueltig.Auswahl1 = "vorläufig";
			this.AuswahlVorlaeufigEndgueltig.Auswahl2 = "endgültig";
			this.AuswahlVorlaeufigEndgueltig.Size = new Size(184, 24);
			this.AuswahlBewertung.Text = "Inventurpreis";

			this.Panel.Dock = DockStyle.Fill;
			this.Panel.Name = "Panel";
			this.Controls.Add(this.Panel);
			this.Size = new Size(600, 330);
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
