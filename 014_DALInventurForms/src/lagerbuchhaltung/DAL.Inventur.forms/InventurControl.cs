/*
 * Shows a screen for entering inventory counts. The user picks a count date and a sort order, and
 * the list below is filled with the inventory rows for that date. Selecting a row loads it into
 * _AktuelleInventurZeile, whose fields are data-bound to the edit boxes in the upper panel.
 * Changing the article, the warehouse (Lager) or the production ID searches the list for a
 * matching row; if none exists, the user is asked whether to insert one with an SQL script. A menu
 * command reads a movement file and writes each record's quantity into the matching row. Every
 * handler that switches rows clears the bindings first, moves to the new row, and then sets the
 * bindings up again.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Teslab.Controls;
using DAL.Common;
using DAL.Konstanten;
using DAL.Common.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Inventur.DBAL;
using DAL.Firmendaten;
using DAL.Stammdaten;

namespace DAL.Inventur.Forms
{
	public class InventurControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		protected	System.Windows.Forms.Label LabelVonWarengruppe;
		protected	System.Windows.Forms.Label label3;
		protected	System.Windows.Forms.Label label5;
		protected	System.Windows.Forms.Label label7;
		protected	System.Windows.Forms.ComboBox ComboBoxInventurstichtag;
		protected	System.Windows.Forms.Label label2;
		protected	System.Windows.Forms.ComboBox ComboBoxSortierung;
		protected	System.Windows.Forms.Label label13;
		protected	Teslab.DoubleTextBox.DoubleTextBox TextBoxMenge;
		protected	DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxLager;
		protected	System.Windows.Forms.TextBox TextBoxLagerplatz;
		protected	PreisTextBox TextBoxInventurpreis;
		protected	PreisTextBox TextBoxAbwertung;
		protected	System.Windows.Forms.Label label1;
		protected	System.Windows.Forms.Label label4;
		protected	System.Windows.Forms.Label label6;
		protected	System.Windows.Forms.TextBox TextBoxBemerkung;
		private System.Windows.Forms.DateTimePicker DateTimeBelegdatum;

		/// <summary>
		/// Holds the inventory row being edited. It is shared by the bindings, UpdateView,
		/// Save_Click and all the search handlers, which either refresh it in place or replace it
		/// after inserting a row.
		/// </summary>
		private Inventur _AktuelleInventurZeile = null;
		
		/// <summary>
		/// Shows the inventory rows for the selected count date. Its index is the i used by the
		/// search loops below, so SelectedItem = i highlights the matched row.
		/// </summary>
		private InventurItemListView InventurItemListView;
		private DAL.Artikel.Forms.TextBoxArtikel TextBoxMatchCode;
		protected DAL.Artikel.Forms.TextBoxArtikel TextBoxArtikelnummer;
		private System.Windows.Forms.Label LabelArtikelnummer;
		private System.Windows.Forms.Label LabelMachCode;
		private System.Windows.Forms.Label LabelArtikelbezeichnung;
		protected Teslab.AutoScalePanel.AutoScalePanel Panel;
		/// <summary>
		/// Keeps the article number box, the matchcode box and the description label in sync. It
		/// raises ArtikelChanged when the chosen article changes.
		/// </summary>
		private DAL.Artikel.Forms.JoinedArtikelTextBoxes _JoinedArtikelTextBoxes;
		protected System.Windows.Forms.Label label8;
		private DAL.Artikel.Forms.TextBoxProduktionsID TextBoxProduktionsID;
		protected System.Windows.Forms.Label LabelInfo;
		
		/// <summary>
		/// Wraps an InventurViewListSortColumns value so the sort combo box can show a readable
		/// label through ToString. An enum value that is not handled in the switch leaves Text
		/// null, so that item would show no text.
		/// </summary>
		internal class Sortierkriterium
		{
			private readonly string Text;
			public readonly InventurViewListSortColumns SortColumn;
			public Sortierkriterium(InventurViewListSortColumns _SortColumn)
			{
				SortColumn = _SortColumn;
				switch (_SortColumn)
				{
					case InventurViewListSortColumns.LagerplatzArtikelnummer : Text = "Lagerplatz, Artikelnummer"; break;
					case InventurViewListSortColumns.LagerplatzMatchcode : Text = "Lagerplatz, Matchcode"; break;
					case InventurViewListSortColumns.WarengruppeArtikelnummer : Text = "Warengruppe, Artikelnummer"; break;
					case InventurViewListSortColumns.WarengruppeMatchcode : Text = "Warengruppe, Matchcode"; break;
				}
			}
			public override string ToString()
			{
				return Text;
			}
		}

		#region Konstruktion

		/// <summary>
		/// Passes null company data and adds no menu items. This constructor also leaves
		/// _AktuelleInventurZeile null.
		/// </summary>
		public InventurControl() : base(null)
		{
			InitializeComponent();
		}

		public InventurControl(FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
			// Adds the menu commands with their function-key shortcuts: F3 and F4 step through the
			// list, F6 saves, and Alt+F6 imports a file.
			AddMenuItem(new MenuItem("Rückwärts", new EventHandler(Backward_Click), Shortcut.F3));
			AddMenuItem(new MenuItem("Vorwärts", new EventHandler(Forward_Click), Shortcut.F4));
			AddMenuItem(new MenuItem("Speichern", new EventHandler(Save_Click), Shortcut.F6));
			AddMenuItem(new MenuItem("Datei verarbeiten", new EventHandler(TextDateiVerarbeiten), Shortcut.AltF6));
			// Starts with an empty row object. It is filled later through Refresh when a list row
			// is selected or found.
			_AktuelleInventurZeile = new Inventur(_FirmenDaten);
		}
		protected override void OnCreateControl()
		{

			// Points the base class's state item at the current row object.
			_AktuellesDALStateItem = _AktuelleInventurZeile;
			
			// InitViewLists assigns ArtikelViewList to this object, so it has to exist by the time
			// the view lists are initialised.
			_JoinedArtikelTextBoxes = new DAL.Artikel.Forms.JoinedArtikelTextBoxes(TextBoxArtikelnummer, TextBoxMatchCode, LabelArtikelbezeichnung);
			// Starts with no article chosen, so the search handlers treat this as "nothing
			// selected" and offer no insert.
			_JoinedArtikelTextBoxes.ArtikelView = DAL.Artikel.ArtikelItemView.KeinArtikel;
			_JoinedArtikelTextBoxes.ArtikelChanged += new EventHandler(ArtikelChanged);
			base.OnCreateControl();
		}

		#endregion Konstruktion

		#region Funktion

		/// <summary>
		/// interne ViewListen initialisieren
		/// </summary> 
		public override void InitViewLists()
		{
			// Fills the warehouse combo box from the company's warehouse-number constants.
			ComboBoxLager.Konstanten = _FirmenDaten.Konstanten.Lagernummer;
			_JoinedArtikelTextBoxes.ArtikelViewList = _FirmenDaten.ArtikelViewList();
			ComboBoxInventurstichtag.Items.Clear();			
			InventurStichtageCommand Command = new InventurStichtageCommand(_FirmenDaten.Database.ServerConnection, _FirmenDaten.Tabellennamen);
			// Each reader row holds one count date. Taking .Date drops the time part, so the combo
			// box shows and returns plain dates.
			IDataReader DataReader = Command.ExecuteReader();
			while (DataReader.Read())
				ComboBoxInventurstichtag.Items.Add(DataReader.GetDateTime(0).Date);
			DataReader.Close();
			// Selecting the first date fires SelectedIndexChanged, which loads the list through
			// UpdateInventurListe. The sort box is still empty at that point, so
			// UpdateInventurListe falls back to WarengruppeArtikelnummer.
			if (ComboBoxInventurstichtag.Items.Count > 0)
				ComboBoxInventurstichtag.SelectedIndex = 0;

			ComboBoxSortierung.Items.Clear();
			ComboBoxSortierung.Items.Add(new Sortierkriterium(InventurViewListSortColumns.WarengruppeArtikelnummer));
			ComboBoxSortierung.Items.Add(new Sortierkriterium(InventurViewListSortColumns.WarengruppeMatchcode));
			ComboBoxSortierung.Items.Add(new Sortierkriterium(InventurViewListSortColumns.LagerplatzArtikelnummer));
			ComboBoxSortierung.Items.Add(new Sortierkriterium(InventurViewListSortColumns.LagerplatzMatchcode));
			// Selecting the first sort entry fires UpdateInventurListe again, this time with the
			// chosen sort column.
			if (ComboBoxSortierung.SelectedIndex == -1) ComboBoxSortierung.SelectedIndex = 0;
			// A newly selected warehouse raises SelectedValueChanged, which is wired to
			// ArtikelChanged.
			if (ComboBoxLager.SelectedIndex == -1) ComboBoxLager.SelectedIndex = 0;
			UpdateView();
		}

		public override void UpdateView()
		{
			// If no count date exists, the whole entry panel is disabled.
			Panel.Enabled = ComboBoxInventurstichtag.Items.Count > 0;
			// The edit fields are enabled only while a real row is loaded, so nothing can be typed
			// into an empty row.
			TextBoxLagerplatz.Enabled = !_AktuelleInventurZeile.Empty;
			TextBoxInventurpreis.Enabled = !_AktuelleInventurZeile.Empty;
			TextBoxMenge.Enabled = !_AktuelleInventurZeile.Empty;
			TextBoxAbwertung.Enabled = !_AktuelleInventurZeile.Empty;
			TextBoxBemerkung.Enabled = !_AktuelleInventurZeile.Empty;
			TextBoxProduktionsID.Enabled = !_AktuelleInventurZeile.Empty;
			// Produktionsmodus aktiv ?
			if ((_FirmenDaten.Projektschalter(ProjektschalterID.Produktion02) + " ").IndexOf("J", 0, 1) > -1)
			{
				TextBoxMenge.Value = 0;
			}
			// Einzelpositionen eintragen
			if (!_AktuelleInventurZeile.Empty)
			{
				// Shows the loaded row's warehouse in the combo box.
				InventurItem Inventur = (InventurItem)_AktuelleInventurZeile;
				ComboBoxLager.SelectedKonstanteNummer = Inventur.Lager;
			}
		}
		#endregion

		#region Datenverwaltung
		/// <summary>
		/// Edit-Textboxen mit den Komponenten des Datenbankobjektes verbinden
		/// </summary>
		/// <returns>Wahr wenn Bindung erfolgreich angelegt wurde, Falsch wennm ein EMPTY-Datensatz gebunden wurde</returns> 
		public override bool BindToData()
		{
			// An empty row gets no bindings. Callers use the false result to tell that nothing was
			// bound.
			if (_AktuelleInventurZeile.Empty) return false;
			
			InventurItem Inventur = (InventurItem)_AktuelleInventurZeile;
			// Shows the row's article in the joined number, matchcode and description controls.
			_JoinedArtikelTextBoxes.ArtikelView = Inventur.Artikel;
			// WinForms rejects a second binding to the same control property, so the bindings must
			// be cleared before this method runs again for another row.
			TextBoxLagerplatz.DataBindings.Add("Text", Inventur, "Lagerplatz");
			TextBoxInventurpreis.DataBindings.Add("Value", Inventur, "InventurPreis");
			TextBoxMenge.DataBindings.Add("Value", Inventur, "Inventurbestand");
			TextBoxAbwertung.DataBindings.Add("Value", Inventur, "Abwertung");
			TextBoxBemerkung.DataBindings.Add("Text", Inventur, "Bemerkung");
			TextBoxProduktionsID.DataBindings.Add("TexT", Inventur, "ProduktionsID");
			return true;
		}
		#endregion Datenverwaltung

		/// <summary>
		/// Builds the layout, with the entry panel docked at the top and the list filling the rest.
		/// It also wires the events: both combo boxes reload the list, a warehouse change runs
		/// ArtikelChanged, leaving the production ID box runs ProduktionsIDChanged, and a list
		/// selection loads that row.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.label8 = new System.Windows.Forms.Label();
			this.TextBoxProduktionsID = new DAL.Artikel.Forms.TextBoxProduktionsID();
			this.LabelArtikelbezeichnung = new System.Windows.Forms.Label();
			this.TextBoxMatchCode = new DAL.Artikel.Forms.TextBoxArtikel();
			this.TextBoxArtikelnummer = new DAL.Artikel.Forms.TextBoxArtikel();
			this.LabelArtikelnummer = new System.Windows.Forms.Label();
			this.LabelMachCode = new System.Windows.Forms.Label();
			this.DateTimeBelegdatum = new System.Windows.Forms.DateTimePicker();
			this.TextBoxBemerkung = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.TextBoxAbwertung = new DAL.Common.Forms.PreisTextBox();
			this.TextBoxInventurpreis = new DAL.Common.Forms.PreisTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.TextBoxMenge = new Teslab.DoubleTextBox.DoubleTextBox();
			this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.ComboBoxInventurstichtag = new System.Windows.Forms.ComboBox();
			this.ComboBoxLager = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.label7 = new System.Windows.Forms.Label();
			this.TextBoxLagerplatz = new System.Windows.Forms.TextBox();
			this.LabelVonWarengruppe = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.LabelInfo = new System.Windows.Forms.Label();
			this.InventurItemListView = new DAL.Inventur.Forms.InventurItemListView();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.LabelInfo);
			this.Panel.Controls.Add(this.label8);
			this.Panel.Controls.Add(this.TextBoxProduktionsID);
			this.Panel.Controls.Add(this.LabelArtikelbezeichnung);
			this.Panel.Controls.Add(this.TextBoxMatchCode);
			this.Panel.Controls.Add(this.TextBoxArtikelnummer);
			this.Panel.Controls.Add(this.LabelArtikelnummer);
			this.Panel.Controls.Add(this.LabelMachCode);
			this.Panel.Controls.Add(this.DateTimeBelegdatum);
			this.Panel.Controls.Add(this.TextBoxBemerkung);
			this.Panel.Controls.Add(this.label6);
			this.Panel.Controls.Add(this.label4);
			this.Panel.Controls.Add(this.label1);
			this.Panel.Controls.Add(this.TextBoxAbwertung);
			this.Panel.Controls.Add(this.TextBoxInventurpreis);
			this.Panel.Controls.Add(this.label13);
			this.Panel.Controls.Add(this.TextBoxMenge);
			this.Panel.Controls.Add(this.ComboBoxSortierung);
			this.Panel.Controls.Add(this.label2);
			this.Panel.Controls.Add(this.ComboBoxInventurstichtag);
			this.Panel.Controls.Add(this.ComboBoxLager);
			this.Panel.Controls.Add(this.label7);
			this.Panel.Controls.Add(this.TextBoxLagerplatz);
			this.Panel.Controls.Add(this.LabelVonWarengruppe);
			this.Panel.Controls.Add(this.label3);
			this.Panel.Controls.Add(this.label5);
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(784, 295);
			this.Panel.TabIndex = 5;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(16, 168);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(200, 21);
			this.label8.TabIndex = 140;
			this.label8.Text = "Produktions ID";
			// 
			// TextBoxProduktionsID
			// 
			this.TextBoxProduktionsID.Location = new System.Drawing.Point(232, 168);
			this.TextBoxProduktionsID.MaxLength = 30;
			this.TextBoxProduktionsID.Name = "TextBoxProduktionsID";
			this.TextBoxProduktionsID.SearchColumn = DAL.Lagerbuchhaltung.LagermengenViewListSortColumns.InventurstichtagId;
			this.TextBoxProduktionsID.Size = new System.Drawing.Size(184, 20);
			this.TextBoxProduktionsID.TabIndex = 75;
			this.TextBoxProduktionsID.Leave += new EventHandler(ProduktionsIDChanged);
			// 
			// LabelArtikelbezeichnung
			// 
			this.LabelArtikelbezeichnung.Location = new System.Drawing.Point(448, 152);
			this.LabelArtikelbezeichnung.Name = "LabelArtikelbezeichnung";
			this.LabelArtikelbezeichnung.Size = new System.Drawing.Size(320, 40);
			this.LabelArtikelbezeichnung.TabIndex = 138;
			this.LabelArtikelbezeichnung.Text = "Artikelbezeichnung";
			// 
			// TextBoxMatchCode
			// 
			this.TextBoxMatchCode.ArtikelItemView = null;
			this.TextBoxMatchCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.TextBoxMatchCode.DefaultValue = null;
			this.TextBoxMatchCode.Location = new System.Drawing.Point(560, 120);
			this.TextBoxMatchCode.MaxLength = 45;
			this.TextBoxMatchCode.Name = "TextBoxMatchCode";
			this.TextBoxMatchCode.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.ArtikelMatchcode;
			this.TextBoxMatchCode.Size = new System.Drawing.Size(128, 20);
			this.TextBoxMatchCode.TabIndex = 60;
			// 
			// TextBoxArtikelnummer
			// 
			this.TextBoxArtikelnummer.ArtikelItemView = null;
			this.TextBoxArtikelnummer.DefaultValue = null;
			this.TextBoxArtikelnummer.Location = new System.Drawing.Point(232, 120);
			this.TextBoxArtikelnummer.MaxLength = 9;
			this.TextBoxArtikelnummer.Name = "TextBoxArtikelnummer";
			this.TextBoxArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.ArtikelNummer;
			this.TextBoxArtikelnummer.Size = new System.Drawing.Size(100, 20);
			this.TextBoxArtikelnummer.TabIndex = 50;
			this.TextBoxArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelArtikelnummer
			// 
			this.LabelArtikelnummer.Location = new System.Drawing.Point(16, 120);
			this.LabelArtikelnummer.Name = "LabelArtikelnummer";
			this.LabelArtikelnummer.Size = new System.Drawing.Size(200, 23);
			this.LabelArtikelnummer.TabIndex = 136;
			this.LabelArtikelnummer.Text = "Artikelnummer";
			// 
			// LabelMachCode
			// 
			this.LabelMachCode.Location = new System.Drawing.Point(448, 120);
			this.LabelMachCode.Name = "LabelMachCode";
			this.LabelMachCode.Size = new System.Drawing.Size(100, 23);
			this.LabelMachCode.TabIndex = 137;
			this.LabelMachCode.Text = "Matchcode";
			// 
			// DateTimeBelegdatum
			// 
			this.DateTimeBelegdatum.Location = new System.Drawing.Point(232, 72);
			this.DateTimeBelegdatum.Name = "DateTimeBelegdatum";
			this.DateTimeBelegdatum.Size = new System.Drawing.Size(184, 20);
			this.DateTimeBelegdatum.TabIndex = 30;
			// 
			// TextBoxBemerkung
			// 
			this.TextBoxBemerkung.Location = new System.Drawing.Point(232, 264);
			this.TextBoxBemerkung.MaxLength = 20;
			this.TextBoxBemerkung.Name = "TextBoxBemerkung";
			this.TextBoxBemerkung.Size = new System.Drawing.Size(184, 20);
			this.TextBoxBemerkung.TabIndex = 110;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 264);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(200, 23);
			this.label6.TabIndex = 131;
			this.label6.Text = "Bemerkung";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 240);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(200, 23);
			this.label4.TabIndex = 130;
			this.label4.Text = "Abwertung in %";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 216);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 23);
			this.label1.TabIndex = 129;
			this.label1.Text = "Inventurpreis";
			// 
			// TextBoxAbwertung
			// 
			this.TextBoxAbwertung.AllowNegativeNumbers = false;
			this.TextBoxAbwertung.Decimal = 2;
			this.TextBoxAbwertung.Location = new System.Drawing.Point(232, 240);
			this.TextBoxAbwertung.Name = "TextBoxAbwertung";
			this.TextBoxAbwertung.Size = new System.Drawing.Size(112, 20);
			this.TextBoxAbwertung.TabIndex = 100;
			this.TextBoxAbwertung.Text = "0,00";
			this.TextBoxAbwertung.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbwertung.Value = 0;
			// 
			// TextBoxInventurpreis
			// 
			this.TextBoxInventurpreis.AllowNegativeNumbers = false;
			this.TextBoxInventurpreis.Decimal = 2;
			this.TextBoxInventurpreis.Location = new System.Drawing.Point(232, 216);
			this.TextBoxInventurpreis.Name = "TextBoxInventurpreis";
			this.TextBoxInventurpreis.Size = new System.Drawing.Size(112, 20);
			this.TextBoxInventurpreis.TabIndex = 90;
			this.TextBoxInventurpreis.Text = "0,00";
			this.TextBoxInventurpreis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxInventurpreis.Value = 0;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(16, 192);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(200, 23);
			this.label13.TabIndex = 125;
			this.label13.Text = "Menge";
			// 
			// TextBoxMenge
			// 
			this.TextBoxMenge.AllowNegativeNumbers = false;
			this.TextBoxMenge.Decimal = 2;
			this.TextBoxMenge.Location = new System.Drawing.Point(232, 192);
			this.TextBoxMenge.Name = "TextBoxMenge";
			this.TextBoxMenge.Size = new System.Drawing.Size(112, 20);
			this.TextBoxMenge.TabIndex = 80;
			this.TextBoxMenge.Text = "0";
			this.TextBoxMenge.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxMenge.Value = 0;
			// 
			// ComboBoxSortierung
			// 
			this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxSortierung.Location = new System.Drawing.Point(232, 32);
			this.ComboBoxSortierung.Name = "ComboBoxSortierung";
			this.ComboBoxSortierung.Size = new System.Drawing.Size(280, 21);
			this.ComboBoxSortierung.TabIndex = 20;
			this.ComboBoxSortierung.SelectedIndexChanged += new System.EventHandler(this.UpdateInventurListe);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 21);
			this.label2.TabIndex = 82;
			this.label2.Text = "Sortierung";
			// 
			// ComboBoxInventurstichtag
			// 
			this.ComboBoxInventurstichtag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxInventurstichtag.Location = new System.Drawing.Point(232, 8);
			this.ComboBoxInventurstichtag.Name = "ComboBoxInventurstichtag";
			this.ComboBoxInventurstichtag.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxInventurstichtag.TabIndex = 10;
			this.ComboBoxInventurstichtag.SelectedIndexChanged += new System.EventHandler(this.UpdateInventurListe);
			// 
			// ComboBoxLager
			// 
			this.ComboBoxLager.DefaultValue = null;
			this.ComboBoxLager.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxLager.Konstanten = null;
			this.ComboBoxLager.Location = new System.Drawing.Point(232, 96);
			this.ComboBoxLager.Name = "ComboBoxLager";
			this.ComboBoxLager.SelectedKonstante = null;
			this.ComboBoxLager.SelectedKonstanteNummer = -1;
			this.ComboBoxLager.SelectedKonstanteWert = "";
			this.ComboBoxLager.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxLager.TabIndex = 40;
			this.ComboBoxLager.SelectedValueChanged += new System.EventHandler(this.ArtikelChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 96);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(200, 21);
			this.label7.TabIndex = 54;
			this.label7.Text = "Lager";
			// 
			// TextBoxLagerplatz
			// 
			this.TextBoxLagerplatz.Location = new System.Drawing.Point(232, 144);
			this.TextBoxLagerplatz.MaxLength = 6;
			this.TextBoxLagerplatz.Name = "TextBoxLagerplatz";
			this.TextBoxLagerplatz.Size = new System.Drawing.Size(184, 20);
			this.TextBoxLagerplatz.TabIndex = 70;
			// 
			// LabelVonWarengruppe
			// 
			this.LabelVonWarengruppe.Location = new System.Drawing.Point(16, 72);
			this.LabelVonWarengruppe.Name = "LabelVonWarengruppe";
			this.LabelVonWarengruppe.Size = new System.Drawing.Size(200, 21);
			this.LabelVonWarengruppe.TabIndex = 29;
			this.LabelVonWarengruppe.Text = "Belegdatum";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 144);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 21);
			this.label3.TabIndex = 29;
			this.label3.Text = "Lagerplatz";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(200, 21);
			this.label5.TabIndex = 29;
			this.label5.Text = "Inventurstichtag";
			// 
			// LabelInfo
			// 
			this.LabelInfo.Location = new System.Drawing.Point(448, 264);
			this.LabelInfo.Name = "LabelInfo";
			this.LabelInfo.Size = new System.Drawing.Size(320, 23);
			this.LabelInfo.TabIndex = 141;
			this.LabelInfo.Text = "Info";
			this.LabelInfo.Visible = false;
			// 
			// InventurItemListView
			// 
			this.InventurItemListView.BkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.InventurItemListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.InventurItemListView.ImageList = null;
			this.InventurItemListView.InventurViewList = null;
			this.InventurItemListView.ItemCount = 0;
			this.InventurItemListView.Location = new System.Drawing.Point(0, 295);
			this.InventurItemListView.Name = "InventurItemListView";
			this.InventurItemListView.SelectedItem = -1;
			this.InventurItemListView.Size = new System.Drawing.Size(784, 281);
			this.InventurItemListView.SortColumn = null;
			this.InventurItemListView.TabIndex = 6;
			this.InventurItemListView.SelectedIndexChanged += new System.EventHandler(this.InventurItemListView_SelectedIndexChanged);
			// 
			// InventurControl
			// 
			this.Controls.Add(this.InventurItemListView);
			this.Controls.Add(this.Panel);
			this.HeaderText = "Erfassen Inventurmengen";
			this.Name = "InventurControl";
			this.ProgID = "P420:";
			this.Size = new System.Drawing.Size(784, 576);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}
		
		#region Runtime-Events
		/// <summary>
		/// Saves the current row and reloads the list so it shows the stored values. With no row
		/// loaded, it does nothing.
		/// </summary>
		protected virtual void Save_Click(object sender, EventArgs e)
		{
			if (_AktuelleInventurZeile.Empty) return;
			// Pushes the values still pending in the bound text boxes into the row object before
			// Update writes it.
			EndCurrentEdit();
			_AktuelleInventurZeile.Update();
			UpdateView();
			UpdateInventurListe(null,null);
		}
		/// <summary>
		/// Moves the list selection one row down and puts the focus in the storage-place field,
		/// ready for the next entry. The list view's SelectedItem setter decides what happens past
		/// the last row.
		/// </summary>
		private void Forward_Click(object sender, EventArgs e)
		{
			InventurItemListView _InventurItemListView = InventurItemListView;
			_InventurItemListView.SelectedItem = _InventurItemListView.SelectedItem + 1;
			TextBoxLagerplatz.Select();
		}

		/// <summary>
		/// Same as Forward_Click but moves one row up.
		/// </summary>
		private void Backward_Click(object sender, EventArgs e)
		{
			InventurItemListView _InventurItemListView = InventurItemListView;
			_InventurItemListView.SelectedItem = _InventurItemListView.SelectedItem - 1;
			TextBoxLagerplatz.Select();
		}
		/// <summary>
		/// Loads the newly selected list row. The bindings are cleared before Refresh and bound
		/// again afterwards, so the edit boxes never write into the wrong row.
		/// </summary>
		private void InventurItemListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ClearDataBindings();
			_AktuelleInventurZeile.Refresh(InventurItemListView.SelectedInventurItem);
			SetupDataBindings();
			UpdateView();
		}
		private void UpdateInventurListe(object sender, System.EventArgs e)
		{
			// If no date is selected, unboxing the null SelectedItem throws. The catch leaves
			// DateTime.MaxValue as the date, and the list is loaded with that date.
			DateTime Stichtag = DateTime.MaxValue;
			try
			{
				Stichtag = (DateTime)ComboBoxInventurstichtag.SelectedItem;
			}
			catch (Exception) 
			{}
			Sortierkriterium SortColumn = ComboBoxSortierung.SelectedItem as Sortierkriterium;
			// Falls back to the warehouse-group/article-number order while the sort box has no
			// selection.
			InventurViewListSortColumns _SortColumn = SortColumn != null ? SortColumn.SortColumn : InventurViewListSortColumns.WarengruppeArtikelnummer;
			InventurItemListView.InventurViewList = _FirmenDaten.InventurViewList(Stichtag);
			InventurItemListView.InventurViewList.SortColumn = _SortColumn;
		}

		/// <summary>
		/// Runs when the article or the warehouse changes. It discards unsaved edits to the old row
		/// and looks for the row whose article number and warehouse number both match the current
		/// choice.
		/// </summary>
		private void ArtikelChanged(object sender, EventArgs e)
		{
			// Edits aktualisieren
			CancelCurrentEdit();
			ClearDataBindings();
			ArtikelItemView Artikel = null;
			Artikel = _JoinedArtikelTextBoxes.ArtikelView;
			// Artikelsatz in der Liste suchen und auswählen
			bool Gefunden = false;
			// Stops at the first match in list order, so only one row per article and warehouse is
			// ever selected here.
			for (int i = 0; i < InventurItemListView.InventurViewList.Count; i++)
			{
				InventurItemView _InventurItemView = (InventurItemView)InventurItemListView.InventurViewList[i];
				if ((_InventurItemView.Artikelnummer == Artikel.ArtikelnummerView) && (_InventurItemView.Lager == ComboBoxLager.SelectedKonstanteNummer))
				{
					_AktuelleInventurZeile.Refresh(_InventurItemView);
					InventurItemListView.SelectedItem = i;
					Gefunden = true;
					break;
				}
			}
			// Nachfragen ob angelegt werden soll
			if (!Gefunden)
				if (Artikel != null)
					if (Artikel != ArtikelItemView.KeinArtikel)
				
			{
				// Asks only when no row matched and a real article is chosen. Answering No leaves
				// the current row as it is.
				DialogResult Antwort = MessageBox.Show("Für den gewählten Artikel gibt es am angegebenen Lager keinen Inventursatz!\nSoll ein neuer Inventursatz angelegt werden?", "Inventurerfassung", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (Antwort == DialogResult.Yes)
				{
					// The new GUID becomes the inserted row's ID.
					Guid _InventurItem = Guid.NewGuid();
			
					DateTime Stichtag = DateTime.MaxValue;
					try
					{
						Stichtag = (DateTime)ComboBoxInventurstichtag.SelectedItem;
					}
					catch (Exception) 
					{}

					// Copies the article's data into a new inventory row for the selected
					// warehouse, count date and document date. Book stock, counted stock and
					// write-down start at 0. Both the purchase price and the count price take the
					// article's Einstandspreis, or 0 when that is NULL. The description is cut to
					// 1000 characters.
					string cmdStr = @"INSERT INTO $INVENTUR$([ID], [ArtikelID], [LagerID], [Warengruppe], [Artikelnummer], [MatchCode], [Teilenummer], [Bezeichnung], [Lagerplatz], [Stichtag], [Datum], [Bestand], [Einstandspreis], [Inventurbestand], [InventurPreis], [Abwertung], [Bemerkung], [ProduktionsID]) 
														SELECT '" + _InventurItem.ToString() + @"', a.ID, '" + ComboBoxLager.SelectedKonstante.ID.ToString() + @"' , wg.Nummer, a.Artikelnummer, a.Matchcode, a.Teilenummer, left(a.Bezeichnung, 1000), a.Lagerplatz, 
														'" + Stichtag.ToString("G") + @"', 
														'" + DateTimeBelegdatum.Value.ToString("G") + @"', 
														0, ISNULL(a.Einstandspreis, 0), 0,  ISNULL(a.Einstandspreis, 0), 0, '', '' 
														FROM $ARTIKEL$ a JOIN $KONSTANTEN$ wg on a.Warengruppe = wg.ID where a.ID = '" + Artikel.ID.ToString() + @"' GO";
					// Replaces the $…$ placeholders with this company's real table names before
					// the script runs.
					cmdStr = _FirmenDaten.Tabellennamen.ReplaceTablenames(cmdStr);
					_FirmenDaten.Database.ServerConnection.ExecuteSQLScript(cmdStr);

					// Liste neu laden
					InventurItemListView.InventurViewList = _FirmenDaten.InventurViewList(Stichtag);
					// A fresh row object stays empty if the new row is not found in the reloaded
					// list.
					_AktuelleInventurZeile = new Inventur(_FirmenDaten);
					for (int i = 0; i < InventurItemListView.InventurViewList.Count; i++)
					{
						InventurItemView _InventurItemView = (InventurItemView)InventurItemListView.InventurViewList[i];
						if ((_InventurItemView.Artikelnummer == Artikel.ArtikelnummerView) && (_InventurItemView.Lager == ComboBoxLager.SelectedKonstanteNummer))
						{
							_AktuelleInventurZeile.Refresh(_InventurItemView);
							InventurItemListView.SelectedItem = i;
							Gefunden = true;
							break;
						}
					}
				}
			}	
			SetupDataBindings();
			UpdateView();
		}
		/// <summary>
		/// Runs when the focus leaves the production ID box, but only if its text was edited. It
		/// repeats ArtikelChanged's search and insert, with the production ID as an additional
		/// match key.
		/// </summary>
		private void ProduktionsIDChanged(object sender, EventArgs e)
		{
			// Änderungen im TextBox?
			if (TextBoxProduktionsID.Modified) 
			{
				string ProduktionsID = TextBoxProduktionsID.Text; 
				// Edits aktualisieren
				CancelCurrentEdit();
				ClearDataBindings();
				ArtikelItemView Artikel = null;
				Artikel = _JoinedArtikelTextBoxes.ArtikelView;
				// Artikelsatz in der Liste suchen und auswählen
				bool Gefunden = false;
				for (int i = 0; i < InventurItemListView.InventurViewList.Count; i++)
				{
					InventurItemView _InventurItemView = (InventurItemView)InventurItemListView.InventurViewList[i];
					// A row counts as a match only when the article, the warehouse and the
					// production ID all match. This lets one article have several rows per
					// warehouse with different production IDs.
					if ((_InventurItemView.Artikelnummer == Artikel.ArtikelnummerView) && (_InventurItemView.Lager == ComboBoxLager.SelectedKonstanteNummer) && (_InventurItemView.ProduktionsID == ProduktionsID))
					{
						_AktuelleInventurZeile.Refresh(_InventurItemView);
						InventurItemListView.SelectedItem = i;
						Gefunden = true;
						break;
					}
				}
				// Nachfragen ob angelegt werden soll
				if (!Gefunden)
					if (Artikel != null)
						if (Artikel != ArtikelItemView.KeinArtikel)
				{
					DialogResult Antwort = MessageBox.Show("Für den gewählten Artikel gibt es am angegebenen Lager keinen Inventursatz!\nSoll ein neuer Inventursatz angelegt werden?", "Inventurerfassung", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (Antwort == DialogResult.Yes)
					{
						Guid _InventurItem = Guid.NewGuid();
			
						DateTime Stichtag = DateTime.MaxValue;
						try
						{
							Stichtag = (DateTime)ComboBoxInventurstichtag.SelectedItem;
						}
						catch (Exception) 
						{}
				
						// Stores the typed production ID in the new row. Quotes are doubled so the
						// value stays a single SQL string literal.
						string cmdStr = @"INSERT INTO $INVENTUR$([ID], [ArtikelID], [LagerID], [Warengruppe], [Artikelnummer], [MatchCode], [Teilenummer], [Bezeichnung], [Lagerplatz], [Stichtag], [Datum], [Bestand], [Einstandspreis], [Inventurbestand], [InventurPreis], [Abwertung], [Bemerkung], [ProduktionsID]) 
														SELECT '" + _InventurItem.ToString() + @"', a.ID, '" + ComboBoxLager.SelectedKonstante.ID.ToString() + @"' , wg.Nummer, a.Artikelnummer, a.Matchcode, a.Teilenummer, left(a.Bezeichnung, 1000), a.Lagerplatz, 
														'" + Stichtag.ToString("G") + @"', 
														'" + DateTimeBelegdatum.Value.ToString("G") + @"', 
														0, ISNULL(a.Einstandspreis, 0), 0,  ISNULL(a.Einstandspreis, 0), 0, '', '" + ProduktionsID.Replace("'", "''") + @"' 
														FROM $ARTIKEL$ a JOIN $KONSTANTEN$ wg on a.Warengruppe = wg.ID where a.ID = '" + Artikel.ID.ToString() + @"' GO";
						cmdStr = _FirmenDaten.Tabellennamen.ReplaceTablenames(cmdStr);
						_FirmenDaten.Database.ServerConnection.ExecuteSQLScript(cmdStr);

						// Liste neu laden
						InventurItemListView.InventurViewList = _FirmenDaten.InventurViewList(Stichtag);
						_AktuelleInventurZeile = new Inventur(_FirmenDaten);
						for (int i = 0; i < InventurItemListView.InventurViewList.Count; i++)
						{
							InventurItemView _InventurItemView = (InventurItemView)InventurItemListView.InventurViewList[i];
							if ((_InventurItemView.Artikelnummer == Artikel.ArtikelnummerView) && (_InventurItemView.Lager == ComboBoxLager.SelectedKonstanteNummer) && (_InventurItemView.ProduktionsID == ProduktionsID))
							{
						
								_AktuelleInventurZeile.Refresh(_InventurItemView);
								InventurItemListView.SelectedItem = i;
								Gefunden = true;
								break;
							}
						}
					}
				}	
				SetupDataBindings();
				UpdateView();
			}
		}
		/// <summary>
		/// Imports a file of article quantities into the inventory rows for the selected date,
		/// warehouse and the production ID currently in its box. Each record overwrites the counted
		/// stock of its matching row and saves it at once. A record with no matching row inserts
		/// one first, writes a log line, and then sets the quantity on the new row.
		/// </summary>
		private void TextDateiVerarbeiten(object sender, EventArgs e)
		{
			// Edits aktualisieren
			CancelCurrentEdit();
			ClearDataBindings();
			// aktuelle ProduktionsID merken
			string ProduktionsID = TextBoxProduktionsID.Text;
			string Pfad = "";
			// Inventurstichtag
			DateTime Stichtag = DateTime.MaxValue;
			// Anzahl eingelesene Sätze
			int Anzahl = 0;
			// Ergebnis im Label anzeigen
			LabelInfo.Text = "Anzahl Sätze gelesen : " + Anzahl.ToString();
			// Application.DoEvents repaints the label so the counter is visible while the loop
			// blocks the UI thread.
			LabelInfo.Visible = true;
			Application.DoEvents();
			// Stichtag feststellen
			try
			{
				Stichtag = (DateTime)ComboBoxInventurstichtag.SelectedItem;
			}
			catch (Exception) 
			{}
			// Projektschalter Dateiverzeichnis
			KonstantenViewList KV = _FirmenDaten.Konstanten[KonstantenKennung.Dateiverzeichnis];
			// Takes the path from the file-directory constant whose Nummer is 2. If that value is
			// empty, Pfad stays an empty string.
			foreach (KonstantenItemView KI in KV)
			{
				if (KI.Nummer == 2)
				{
					if (KI.wert != "")
						Pfad = KI.wert;
					break;
				}
			}
			ArtikelBewegungDatei _ArtikelBewegungDatei = new DAL.Artikel.ArtikelBewegungDatei(_FirmenDaten, Pfad, "Inventur", false);
			// If the file could not be opened, the file object's Meldung text is shown and no
			// record is read.
			if (_ArtikelBewegungDatei.OK)
			{
				bool _EOF = false;
				// Anzahl is increased before each read, so the label counts read attempts. That
				// includes the last one, which reaches the end of the file.
				while (!_EOF)
				{
					// pro Satz aktualisieren
					Anzahl++;
					LabelInfo.Text = "Anzahl Sätze gelesen : " + Anzahl.ToString();
					Application.DoEvents();
					// Datei lesen
					_ArtikelBewegungDatei.LeseSatz();
					_EOF = _ArtikelBewegungDatei.EndOfStream;
					// A record the file object marks as not OK is skipped, and reading continues
					// with the next one.
					if (_ArtikelBewegungDatei.OK)
					{
						ArtikelItemView ArtikelItemView = _ArtikelBewegungDatei.ArtikelItemView;
						// Artikelsatz in der Liste suchen und auswählen
						bool Gefunden = false;
						for (int i = 0; i < InventurItemListView.InventurViewList.Count; i++)
						{
							InventurItemView _InventurItemView = (InventurItemView)InventurItemListView.InventurViewList[i];
							if ((_InventurItemView.Artikelnummer == ArtikelItemView.ArtikelnummerView) && (_InventurItemView.Lager == ComboBoxLager.SelectedKonstanteNummer)  && (_InventurItemView.ProduktionsID == ProduktionsID))
							{
								// gefunden -> Satz aktualisieren
								_AktuelleInventurZeile.Refresh(_InventurItemView);
								InventurItem Item = (InventurItem)_AktuelleInventurZeile;
								// The file quantity replaces the counted stock rather than being
								// added to it, so reading the same record twice gives the same
								// result.
								Item.Inventurbestand = _ArtikelBewegungDatei.Menge;
								_AktuelleInventurZeile.Update();
								Gefunden = true;
								break;
							}
						}
						// nicht gefunden und Artikel vorhanden -> Anlegen
						if (!Gefunden)
							if (ArtikelItemView != null)
							if (ArtikelItemView != ArtikelItemView.KeinArtikel)
						{
							// Logs the record (Satz) that caused the new row to be inserted.
							_ArtikelBewegungDatei.WriteLog(_ArtikelBewegungDatei.Satz + "\t" + "Artikel " + ArtikelItemView.ArtikelnummerView + " Inventursatz nicht vorhanden, neu angelegt");
							Guid _InventurItem = Guid.NewGuid();
							string cmdStr = @"INSERT INTO $INVENTUR$([ID], [ArtikelID], [LagerID], [Warengruppe], [Artikelnummer], [MatchCode], [Teilenummer], [Bezeichnung], [Lagerplatz], [Stichtag], [Datum], [Bestand], [Einstandspreis], [Inventurbestand], [InventurPreis], [Abwertung], [Bemerkung], [ProduktionsID]) 
														SELECT '" + _InventurItem.ToString() + @"', a.ID, '" + ComboBoxLager.SelectedKonstante.ID.ToString() + @"' , wg.Nummer, a.Artikelnummer, a.Matchcode, a.Teilenummer, left(a.Bezeichnung, 1000), a.Lagerplatz, 
														'" + Stichtag.ToString("G") + @"', 
														'" + DateTimeBelegdatum.Value.ToString("G") + @"', 
														0, ISNULL(a.Einstandspreis, 0), 0,  ISNULL(a.Einstandspreis, 0), 0, '', '" + ProduktionsID.Replace("'", "''") + @"'
														FROM $ARTIKEL$ a JOIN $KONSTANTEN$ wg on a.Warengruppe = wg.ID where a.ID = '" + ArtikelItemView.ID.ToString() + @"' GO";
							cmdStr = _FirmenDaten.Tabellennamen.ReplaceTablenames(cmdStr);
							_FirmenDaten.Database.ServerConnection.ExecuteSQLScript(cmdStr);

							// Liste neu laden
							InventurItemListView.InventurViewList = _FirmenDaten.InventurViewList(Stichtag);
							// After the insert, the reloaded list is searched again, and the
							// quantity is written to the new row.
							_AktuelleInventurZeile = new Inventur(_FirmenDaten);
							for (int i = 0; i < InventurItemListView.InventurViewList.Count; i++)
							{
								InventurItemView _InventurItemView = (InventurItemView)InventurItemListView.InventurViewList[i];
								if ((_InventurItemView.Artikelnummer == ArtikelItemView.ArtikelnummerView) && (_InventurItemView.Lager == ComboBoxLager.SelectedKonstanteNummer)  && (_InventurItemView.ProduktionsID == ProduktionsID))
								{
									// gefunden -> Satz aktualisieren
									_AktuelleInventurZeile.Refresh(_InventurItemView);
									InventurItem Item = (InventurItem)_AktuelleInventurZeile;
									Item.Inventurbestand = _ArtikelBewegungDatei.Menge;
									_AktuelleInventurZeile.Update();
									break;
								}
							}
						}
					}
				}
				// Reports completion after the end of the file. Records that failed or did not
				// match are not reported here.
				MessageBox.Show("Datei fertig eingelesen!", "Datei einlesen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				MessageBox.Show(_ArtikelBewegungDatei.Meldung, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// geänderte Datei neu laden
			InventurItemListView.InventurViewList = _FirmenDaten.InventurViewList(Stichtag);
			SetupDataBindings();
			UpdateView();

		}
		#endregion Runtime-Events

	}
}
