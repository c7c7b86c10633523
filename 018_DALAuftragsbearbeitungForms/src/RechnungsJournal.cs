/*
 * Provides the invoice journal control, three overview controls and the list views they use, all
 * built on the company data object passed to each constructor. The journal control reads an
 * invoice number range and a variant from its inputs. On every access, SelectedRechnungen queries
 * the matching journal entries, which are then printed, previewed with a CSV export, marked with a
 * status character or deleted. After printing, and whenever the variant changes, InitViewLists
 * rebuilds the lookup lists of both number boxes for that variant. Each overview control hands a
 * list from the company data to its item list view. Each item list view has a static column table
 * that maps headers, widths, sort keys and item properties.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using Teslab.AutoScalePanel;
using Teslab.OwnerDataListView;

using DAL.Common.Forms;
using DALCommon = DAL.Common;
using FDCommon = DAL.Common.Forms;
using Firmendaten = DAL.Firmendaten;
using Konstanten = DAL.Konstanten;
using Kontakte = DAL.Kontakte;
using StammForms = DAL.Stammdaten.Forms;
using DAL.Rechnungsjournal;


namespace DAL.Rechnungsjournal.Forms
{
	/// <summary>
	/// Summary description for RechnungsjournalControl.
	/// </summary>
	public class RechnungsjournalControl : FDCommon.ControlBaseFirmenDaten, FDCommon.ControlPrint
	{

		#region Controls
		private Teslab.AutoScalePanel.AutoScalePanel Panel;
        private System.Windows.Forms.Label LabelVonAuftragsnummer;
        private System.Windows.Forms.Label LabelBisAuftragsnummer;
		private System.Windows.Forms.Label Variante;
		
		/// <summary>
		/// Both number boxes get their lookup list from InitViewLists, and SelectedRechnungen
		/// parses their text as the lower and upper invoice number bound.
		/// </summary>
		private DAL.Auftrag.Forms.TextBoxRechnungsJournalKopfzeile TextBoxVonRechnungsnummer;
		private DAL.Auftrag.Forms.TextBoxRechnungsJournalKopfzeile TextBoxBisRechnungsnummer;

		/// <summary>
		/// Item order matters: Print, Delete and SelectedRechnungen go by index 0, 1 and 2, while
		/// InitViewLists goes by the first letter of the item text, so reordering or renaming items
		/// affects both.
		/// </summary>
		private System.Windows.Forms.ComboBox ComboBoxVariante;

		#endregion


		#region Konstruktoren

		/// <summary>
		/// Builds only the controls, with no company data, no menu items and no preselected
		/// variant; the DesignMode checks keep the data queries from running in this state.
		/// </summary>
		public  RechnungsjournalControl() : base((Firmendaten.FirmenDaten)null)
		{
			InitializeComponent();
		}

		public  RechnungsjournalControl(Firmendaten.FirmenDaten fd) : base(fd)
		{
			InitializeComponent();

			// Both boxes search their lookup lists by invoice number.
			this.TextBoxVonRechnungsnummer.SearchColumn = RechnungsjournalViewListSortColumns.Rechnungsnummer;
			this.TextBoxBisRechnungsnummer.SearchColumn = RechnungsjournalViewListSortColumns.Rechnungsnummer;

			// Every handler reads SelectedRechnungen, so each one works on a fresh query of the
			// current range and variant.
			this.AddMenuItem("Löschen",		new EventHandler(Delete), Shortcut.F7);
			this.AddMenuItem("Drucken",		new EventHandler(Print), Shortcut.F8);
			this.AddMenuItem("Druckvorschau", new EventHandler(PrintPreview), Shortcut.F9);

			// The first variant is selected before the handler is attached, so this assignment
			// does not run InitViewLists during construction.
			this.ComboBoxVariante.SelectedIndex = 0;
			this.ComboBoxVariante.SelectedIndexChanged += new EventHandler(this.ComboBoxVariante_TextChanged);

		}

		#endregion


		#region Overrides

		/// <summary>
		/// Picks the journal variant from the first letter of the selected item text and loads the
		/// full number range 0 to 99999999 into both boxes. Example: "Täglich" starts with "t",
		/// matches neither "a" nor "d", and gives nur_nicht_abgelegte_Posten; "Alle" gives
		/// alle_Posten and "Delete" gives gelöschte_Posten.
		/// </summary>
		public override void InitViewLists()
		{
			// Returns early in design mode, where the control may have been built without company
			// data.
			if (DesignMode)
				return;
			
			string sPostenliste = (string)ComboBoxVariante.SelectedItem;
			RechnungsjournalVariante r = RechnungsjournalVariante.nur_nicht_abgelegte_Posten;
			// An empty text skips both letter tests and falls through to the default variant.
			if (sPostenliste!="" && sPostenliste.Substring(0, 1).ToLower()=="a")//Selektiere alle Posten des Journals für die Eingabe
			{
				r = RechnungsjournalVariante.alle_Posten;
			}
			else if (sPostenliste!="" && sPostenliste.Substring(0, 1).ToLower()=="d")//Selektiere alle gelöschte Posten des Journals 
			{
				r = RechnungsjournalVariante.gelöschte_Posten;
			}
			else//Selektiere nur die nicht abgelegten Posten des Journals
			{
				r = RechnungsjournalVariante.nur_nicht_abgelegte_Posten;
			}
			// Each box gets its own list from a separate query with the same variant and range.
			this.TextBoxVonRechnungsnummer.KopfzeileViewList = _FirmenDaten.RechnungsjournalViewList(0, 99999999, r);
			this.TextBoxBisRechnungsnummer.KopfzeileViewList = _FirmenDaten.RechnungsjournalViewList(0, 99999999, r);
			
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
            this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
            this.ComboBoxVariante = new System.Windows.Forms.ComboBox();
            this.LabelVonAuftragsnummer = new System.Windows.Forms.Label();
            this.Variante = new System.Windows.Forms.Label();
            this.LabelBisAuftragsnummer = new System.Windows.Forms.Label();
            this.TextBoxVonRechnungsnummer = new DAL.Auftrag.Forms.TextBoxRechnungsJournalKopfzeile();
            this.TextBoxBisRechnungsnummer = new DAL.Auftrag.Forms.TextBoxRechnungsJournalKopfzeile();
            this.Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel
            // 
            this.Panel.Controls.Add(this.ComboBoxVariante);
            this.Panel.Controls.Add(this.LabelVonAuftragsnummer);
            this.Panel.Controls.Add(this.Variante);
            this.Panel.Controls.Add(this.LabelBisAuftragsnummer);
            this.Panel.Controls.Add(this.TextBoxVonRechnungsnummer);
            this.Panel.Controls.Add(this.TextBoxBisRechnungsnummer);
            this.Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel.Location = new System.Drawing.Point(0, 0);
            this.Panel.Name = "Panel";
            this.Panel.Size = new System.Drawing.Size(528, 72);
            this.Panel.TabIndex = 0;
            // 
            // ComboBoxVariante
            // 
            this.ComboBoxVariante.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxVariante.Items.AddRange(new object[] {
            "Täglich",
            "Alle",
            "Delete"});
            this.ComboBoxVariante.Location = new System.Drawing.Point(208, 40);
            this.ComboBoxVariante.Name = "ComboBoxVariante";
            this.ComboBoxVariante.Size = new System.Drawing.Size(312, 21);
            this.ComboBoxVariante.TabIndex = 21;
            // 
            // LabelVonAuftragsnummer
            // 
            this.LabelVonAuftragsnummer.Location = new System.Drawing.Point(8, 8);
            this.LabelVonAuftragsnummer.Name = "LabelVonAuftragsnummer";
            this.LabelVonAuftragsnummer.Size = new System.Drawing.Size(200, 23);
            this.LabelVonAuftragsnummer.TabIndex = 0;
            this.LabelVonAuftragsnummer.Text = "Von Rechnungsnummer";
            // 
            // Variante
            // 
            this.Variante.Location = new System.Drawing.Point(8, 40);
            this.Variante.Name = "Variante";
            this.Variante.Size = new System.Drawing.Size(200, 23);
            this.Variante.TabIndex = 0;
            this.Variante.Text = "Variante";
            // 
            // LabelBisAuftragsnummer
            // 
            this.LabelBisAuftragsnummer.Location = new System.Drawing.Point(360, 8);
            this.LabelBisAuftragsnummer.Name = "LabelBisAuftragsnummer";
            this.LabelBisAuftragsnummer.Size = new System.Drawing.Size(48, 23);
            this.LabelBisAuftragsnummer.TabIndex = 0;
            this.LabelBisAuftragsnummer.Text = "bis";
            // 
            // TextBoxVonRechnungsnummer
            // 
            this.TextBoxVonRechnungsnummer.DefaultValue = null;
            this.TextBoxVonRechnungsnummer.KopfzeileItemView = null;
            this.TextBoxVonRechnungsnummer.Location = new System.Drawing.Point(208, 8);
            this.TextBoxVonRechnungsnummer.MaxLength = 8;
            this.TextBoxVonRechnungsnummer.Name = "TextBoxVonRechnungsnummer";
            this.TextBoxVonRechnungsnummer.Rechnungsnummer = 0;
            this.TextBoxVonRechnungsnummer.SearchColumn = RechnungsjournalViewListSortColumns.Rechnungsnummer;
            this.TextBoxVonRechnungsnummer.Size = new System.Drawing.Size(128, 20);
            this.TextBoxVonRechnungsnummer.TabIndex = 2;
            this.TextBoxVonRechnungsnummer.Text = "0";
            this.TextBoxVonRechnungsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TextBoxBisRechnungsnummer
            // 
            this.TextBoxBisRechnungsnummer.DefaultValue = null;
            this.TextBoxBisRechnungsnummer.KopfzeileItemView = null;
            this.TextBoxBisRechnungsnummer.Location = new System.Drawing.Point(416, 8);
            this.TextBoxBisRechnungsnummer.MaxLength = 8;
            this.TextBoxBisRechnungsnummer.Name = "TextBoxBisRechnungsnummer";
            this.TextBoxBisRechnungsnummer.Rechnungsnummer = 99999999;
            this.TextBoxBisRechnungsnummer.SearchColumn = RechnungsjournalViewListSortColumns.Rechnungsnummer;
            this.TextBoxBisRechnungsnummer.TabIndex = 3;
            this.TextBoxBisRechnungsnummer.Text = "99999999";
            this.TextBoxBisRechnungsnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // RechnungsjournalControl
            // 
            this.Controls.Add(this.Panel);
            this.HeaderText = "Rechnungsjournal";
            this.Name = "RechnungsjournalControl";
            this.ProgID = "P240:";
            this.Size = new System.Drawing.Size(528, 72);
            this.Panel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		#region Benutzerdefinierte Methoden

		/// <summary>
		/// With variant index 0 or 1, prints one copy of the selected entries and then sets their
		/// status to 'T' or 'A' respectively; with index 2, deletes them instead of printing and
		/// reports how many. In each case the lookup lists are reloaded at the end, so the boxes
		/// reflect the changed statuses or removed rows.
		/// </summary>
		public void Print(object sender, EventArgs e)
		{
			if (ComboBoxVariante.SelectedIndex != 2)
			{
				// SelectedRechnungen runs a new query each time it is read, so the report and the
				// status update below each get their own list for the same range and variant.
				Reports.Rechnungsjournal r = new DAL.Rechnungsjournal.Reports.Rechnungsjournal(_FirmenDaten, SelectedRechnungen);
				r.PrintToPrinter(1);
				if (ComboBoxVariante.SelectedIndex == 0)
				{
					DAL.Rechnungsjournal.Rechnungsjournal.SetJournalEintragStatus(
						_FirmenDaten.Database.ServerConnection,
						_FirmenDaten.Tabellennamen, 
						SelectedRechnungen, 'T');
				}
				else if (ComboBoxVariante.SelectedIndex == 1)
				{
					DAL.Rechnungsjournal.Rechnungsjournal.SetJournalEintragStatus(
						_FirmenDaten.Database.ServerConnection,
						_FirmenDaten.Tabellennamen, 
						SelectedRechnungen, 'A');
				}
			}
			else if (ComboBoxVariante.SelectedIndex == 2)//eingegebene Journaleinträge werden gelöscht!
			{
				// The count comes from one query taken before the deletion; the delete call reads
				// the property again and receives its own list.
				int _iAnzahl=SelectedRechnungen.Count;
				DAL.Rechnungsjournal.Rechnungsjournal.DeleteJournalEintrag(
					_FirmenDaten.Database.ServerConnection,
					_FirmenDaten.Tabellennamen, 
					SelectedRechnungen);
				System.Windows.Forms.MessageBox.Show("Es wurden " +_iAnzahl.ToString() + " Journaleinträge gelöscht!");
			}
			InitViewLists();
		}

		/// <summary>
		/// Shows the report preview, then saves the same report as Rechnungsjournal.csv in the
		/// folder held by application setting 96 and tells the user the resulting file name.
		/// </summary>
		public void PrintPreview(object sender, EventArgs e)
		{
			Reports.Rechnungsjournal r = new DAL.Rechnungsjournal.Reports.Rechnungsjournal(_FirmenDaten, SelectedRechnungen);
			MLReportPreview.Show(r);

			Konstanten.KonstantenViewList konstantenList = _FirmenDaten.Konstanten[Konstanten.KonstantenKennung.APPLICATIONSETTINGS];
			string Pfad = "";
			// If several settings carry this number, the last one in the list wins.
			foreach (Konstanten.KonstantenItemView konst in konstantenList)
			{
				if (konst.Nummer == 96) //CSV Files Verzeichnis
				{
					Pfad = konst.wert;
				}
			}
			try
			{
				// Appends a separator only when a path is set and does not already end with one,
				// e.g. "C:\Export" becomes "C:\Export\"; an empty path leaves the bare file name,
				// which resolves against the current directory.
				if (Pfad.Length > 0)
				{//wenn vorhanden, \setzen
					if (Pfad.Substring(Pfad.Length-1, 1) != System.IO.Path.DirectorySeparatorChar.ToString())
					{
						Pfad = Pfad + System.IO.Path.DirectorySeparatorChar;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				// The cursor is reset to the arrow whether or not the check threw; an exception
				// here only shows a warning, and the save below still runs.
				Cursor = System.Windows.Forms.Cursors.Arrow;
			}
			string filename = Pfad + "Rechnungsjournal.csv";
			r.Save(filename);
			MessageBox.Show("Der Filename lautet:" + filename, "Information CSV DateienVerzeichnis lesen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Acts only when the third variant is selected; with the other variants the F7 command
		/// does nothing.
		/// </summary>
		private void Delete(object sender, EventArgs e)
		{
			if (ComboBoxVariante.SelectedIndex == 2)//eingegebene Journaleinträge werden gelöscht!
			{
				int _iAnzahl=SelectedRechnungen.Count;
				DAL.Rechnungsjournal.Rechnungsjournal.DeleteJournalEintrag(
					_FirmenDaten.Database.ServerConnection,
					_FirmenDaten.Tabellennamen, 
					SelectedRechnungen);
				System.Windows.Forms.MessageBox.Show("Es wurden " +_iAnzahl.ToString() + " Journaleinträge gelöscht!");
			}

		}


		/// <summary>
		/// Queries the company data for entries between the two typed invoice numbers in the
		/// selected variant and sorts them by invoice number. Index 0 maps to the not-filed variant
		/// and index 1 to all entries; any other index, including -1 for no selection, maps to the
		/// deleted variant.
		/// </summary>
		private DAL.Rechnungsjournal.RechnungsjournalViewList SelectedRechnungen
		{
			get
			{
				int _iVon=0;
				int _iBis=0;
				try
				{
					// A number that fails to parse is ignored. If the first fails, both bounds
					// stay 0; if only the second fails, the upper bound stays 0, so "5" to "x"
					// becomes the range 5 to 0.
					_iVon = int.Parse(TextBoxVonRechnungsnummer.Text);
					_iBis = int.Parse(TextBoxBisRechnungsnummer.Text);
				}
				catch(Exception)
				{}
				
				RechnungsjournalViewList RJVL;
				if (this.ComboBoxVariante.SelectedIndex == 0)
					RJVL = this._FirmenDaten.RechnungsjournalViewList(
						_iVon, 
						_iBis,
						RechnungsjournalVariante.nur_nicht_abgelegte_Posten);

				else if (this.ComboBoxVariante.SelectedIndex == 1)
					RJVL = this._FirmenDaten.RechnungsjournalViewList(
						_iVon, 
						_iBis,
						RechnungsjournalVariante.alle_Posten);

				else
					RJVL = this._FirmenDaten.RechnungsjournalViewList(
						_iVon, 
						_iBis,
						RechnungsjournalVariante.gelöschte_Posten);

				RJVL.SortColumn = RechnungsjournalViewListSortColumns.Rechnungsnummer;
				return RJVL;
			}
		}


		/// <summary>
		/// Runs on every change of the selected variant and reloads both lookup lists for the new
		/// variant.
		/// </summary>
		private void ComboBoxVariante_TextChanged(object sender, EventArgs e)
		{
			InitViewLists();
		}

		#endregion
	
	}





	/// <summary>
	/// Zusammenfassende Beschreibung für RechnungsjournalItemListView.
	/// </summary>
	public class RechnungsjournalItemListView : DALItemListView
	{
		/// <summary>
		/// Shared by every instance; the static constructor fills all ten entries once before the
		/// first instance passes the array to the base constructor.
		/// </summary>
		private static DALItemListViewColumn[] RechnungsjournalItemListViewColumns;
		static RechnungsjournalItemListView()
		{ 
			RechnungsjournalItemListViewColumns = new DALItemListViewColumn[10];

			// Each column gives the header, width in pixels, sort key, optional alignment, item
			// type and the name of the item property it shows.
			RechnungsjournalItemListViewColumns[0] = new DALItemListViewColumn("RE-Nummer", 80, RechnungsjournalViewListSortColumns.Rechnungsnummer, HorizontalAlignment.Right, typeof(RechnungsjournalItemView), "Rechnungsnummer");
			RechnungsjournalItemListViewColumns[1] = new DALItemListViewColumn("Rechnungsdatum", 110, RechnungsjournalViewListSortColumns.Datum, HorizontalAlignment.Right, typeof(RechnungsjournalItemView), "Rechnungsdatum");
			RechnungsjournalItemListViewColumns[2] = new DALItemListViewColumn("Kundennummer", 100, RechnungsjournalViewListSortColumns.Kontonummer, HorizontalAlignment.Right, typeof(RechnungsjournalItemView), "Kundennummer");
			RechnungsjournalItemListViewColumns[3] = new DALItemListViewColumn("Zuname", 100, RechnungsjournalViewListSortColumns.Zuname, typeof(RechnungsjournalItemView), "Zuname");
			RechnungsjournalItemListViewColumns[4] = new DALItemListViewColumn("Vorname", 100, RechnungsjournalViewListSortColumns.Vorname, typeof(RechnungsjournalItemView), "Vorname");
			RechnungsjournalItemListViewColumns[5] = new DALItemListViewColumn("Währung", 70, RechnungsjournalViewListSortColumns.Währung, typeof(RechnungsjournalItemView), "Währung");
			// The sort key need not match the shown property: Bruttowert sorts by Auftragswert,
			// USTBetrag by Zahlung and Bezahlt am by Beleg_Datum.
			RechnungsjournalItemListViewColumns[6] = new DALItemListViewColumn("Bruttowert", 90, RechnungsjournalViewListSortColumns.Auftragswert, HorizontalAlignment.Right, typeof(RechnungsjournalItemView), "Bruttowert");
			RechnungsjournalItemListViewColumns[7] = new DALItemListViewColumn("USTBetrag", 90, RechnungsjournalViewListSortColumns.Zahlung, HorizontalAlignment.Right, typeof(RechnungsjournalItemView), "USTBetrag");
			RechnungsjournalItemListViewColumns[8] = new DALItemListViewColumn("Rechnungsart", 90, RechnungsjournalViewListSortColumns.Auftragsart, typeof(RechnungsjournalItemView), "Rechnungsart");
			RechnungsjournalItemListViewColumns[9] = new DALItemListViewColumn("Bezahlt am", 70, RechnungsjournalViewListSortColumns.Beleg_Datum, HorizontalAlignment.Right, typeof(RechnungsjournalItemView), "BezahltAm");
		}
		public RechnungsjournalItemListView() : base(RechnungsjournalItemListViewColumns)
		{
		}

		/// <summary>
		/// Typed access to the base list: the getter casts whatever list the base holds, and the
		/// setter hands the list to the base view.
		/// </summary>
		public RechnungsjournalViewList RechnungsjournalViewList
		{
			get
			{
				return (RechnungsjournalViewList) this.DALItemViewList;
			}

			set
			{
				this.DALItemViewList = value;
			}
		}

		public ArrayList RechnungsjournalItemViewArrayList
		{
			get
			{
				return this.DALItemViewArrayList;
			}
			set
			{
				this.DALItemViewArrayList = value;
			}
		}

		/// <summary>
		/// Null when nothing is selected or the selected item is not a journal item, because the
		/// cast uses as.
		/// </summary>
		public RechnungsjournalItemView SelectedRechnungsjournalItem
		{
			get
			{
				return this.SelectedDALItemView as RechnungsjournalItemView;
			}
		}
	}//class RechnungsjournalItemListView




	/// <summary>
	/// Anzeige der Übersichtsliste aller Kundenkonten
	/// </summary>
	public class KundenkontenÜbersichtControl : FDCommon.ControlBaseFirmenDaten
	{
		private KundenKontoItemListView KundenKontoItemListView;
		
		#region Konstruktor

		public  KundenkontenÜbersichtControl() : base((Firmendaten.FirmenDaten)null)
		{
			InitializeComponent();
		}

		public  KundenkontenÜbersichtControl(Firmendaten.FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
		}
		

		#endregion


		#region Overrides

		public override void InitViewLists()
		{
			// Returns early in design mode, where the control may have been built without company
			// data.
			if (DesignMode)
				return;

			// Loads the account list once; UpdateView refreshes it later by assigning the same
			// list again.
			this.KundenKontoItemListView.KundenKontoViewList = _FirmenDaten.KundenKontoViewList;
		}

		public override void UpdateView()
		{
			// der Setter liest die Liste neu; die gewählte Sortierung bleibt
			this.KundenKontoItemListView.KundenKontoViewList = this.KundenKontoItemListView.KundenKontoViewList;
		}

		#endregion


		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.KundenKontoItemListView = new KundenKontoItemListView();
			this.SuspendLayout();
			// 
			// KundenKontoItemListView
			// 
			this.KundenKontoItemListView.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.KundenKontoItemListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.KundenKontoItemListView.ItemCount = 0;
			this.KundenKontoItemListView.KundenKontoItemViewArrayList = null;
			this.KundenKontoItemListView.KundenKontoViewList = null;
			this.KundenKontoItemListView.Name = "KundenKontoItemListView";
			this.KundenKontoItemListView.SelectedItem = -1;
			this.KundenKontoItemListView.Size = new System.Drawing.Size(528, 128);
			this.KundenKontoItemListView.SortColumn = null;
			this.KundenKontoItemListView.TabIndex = 0;
			this.KundenKontoItemListView.Text = "KundenKontoItemListView";
			// 
			// KundenkontenÜbersichtControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.KundenKontoItemListView});
			this.HeaderText = "Übersicht Kundenkonten";
			this.Name = "KundenkontenÜbersichtControl";
			this.ProgID = "P920:";
			this.Size = new System.Drawing.Size(528, 128);
			this.ResumeLayout(false);

		}
		#endregion

	}//class KundenkontenÜbersichtControl
	



	
	/// <summary>
	/// Zusammenfassende Beschreibung für KundenKontoItemListView.
	/// </summary>
	public class KundenKontoItemListView : DALItemListView
	{
		/// <summary>
		/// Ten columns shared by all instances, filled once by the static constructor before the
		/// first instance is built.
		/// </summary>
		private static DALItemListViewColumn[] KundenKontoItemListViewColumns;
		static KundenKontoItemListView()
		{ 
			KundenKontoItemListViewColumns = new DALItemListViewColumn[10];
			KundenKontoItemListViewColumns[0] = new DALItemListViewColumn("Konto", 50, KundenKontoViewListSortColumns.Konto, HorizontalAlignment.Right, typeof(KundenKontoItemView), "Konto");
			KundenKontoItemListViewColumns[1] = new DALItemListViewColumn("Belegdatum", 80, KundenKontoViewListSortColumns.Beleg_Datum, HorizontalAlignment.Center, typeof(KundenKontoItemView), "Beleg_Datum");
			KundenKontoItemListViewColumns[2] = new DALItemListViewColumn("Belegnummer", 90, KundenKontoViewListSortColumns.Beleg_Nummer, HorizontalAlignment.Right, typeof(KundenKontoItemView), "Beleg_Nummer");
			KundenKontoItemListViewColumns[3] = new DALItemListViewColumn("Auftragsart", 75, KundenKontoViewListSortColumns.Auftragsart, typeof(KundenKontoItemView), "Auftragsart");
			KundenKontoItemListViewColumns[4] = new DALItemListViewColumn("Text", 200, KundenKontoViewListSortColumns.Text, typeof(KundenKontoItemView), "Text");
			KundenKontoItemListViewColumns[5] = new DALItemListViewColumn("Währung", 75, KundenKontoViewListSortColumns.W_hrung, typeof(KundenKontoItemView), "Währung");
			KundenKontoItemListViewColumns[6] = new DALItemListViewColumn("Auftragswert", 90, KundenKontoViewListSortColumns.Auftragswert, HorizontalAlignment.Right, typeof(KundenKontoItemView), "Auftragswert");
			KundenKontoItemListViewColumns[7] = new DALItemListViewColumn("Kurs", 100, KundenKontoViewListSortColumns.Kurs, HorizontalAlignment.Right, typeof(KundenKontoItemView), "Kurs");
			KundenKontoItemListViewColumns[8] = new DALItemListViewColumn("Soll", 90, KundenKontoViewListSortColumns.Soll, HorizontalAlignment.Right, typeof(KundenKontoItemView), "Soll");
			KundenKontoItemListViewColumns[9] = new DALItemListViewColumn("Haben", 90, KundenKontoViewListSortColumns.Haben, HorizontalAlignment.Right, typeof(KundenKontoItemView), "Haben");
		}


		public KundenKontoItemListView() : base(KundenKontoItemListViewColumns)
		{
		}


		public KundenKontoItemViewList KundenKontoViewList
		{
			get
			{
				// The explicit cast throws if the base holds a list of another type.
				return (KundenKontoItemViewList) this.DALItemViewList;
			}

			set
			{
				this.DALItemViewList = value;
			}
		}

		public ArrayList KundenKontoItemViewArrayList
		{
			get
			{
				return this.DALItemViewArrayList;
			}
			set
			{
				this.DALItemViewArrayList = value;
			}
		}

		public KundenKontoItemView SelectedKundenKontoItem
		{
			get
			{
				// Null when nothing is selected or the selection is not an account item.
				return this.SelectedDALItemView as KundenKontoItemView;
			}
		}
	}//class KundenKontoItemListView




	/// <summary>
	/// Anzeige der Übersichtsliste aller offenen Posten
	/// </summary>
	public class OffenePostenÜbersichtControl : FDCommon.ControlBaseFirmenDaten
	{
		private OffenePostenItemListView OffenePostenItemListView;
		
		#region Konstruktor

		public  OffenePostenÜbersichtControl() : base((Firmendaten.FirmenDaten)null)
		{
			InitializeComponent();
		}

		public  OffenePostenÜbersichtControl(Firmendaten.FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
		}
		

		#endregion


		#region Overrides

		public override void InitViewLists()
		{
			if (DesignMode)
				return;

			// Queries the open items for all addresses; UpdateView later refreshes this list by
			// assigning it again.
			this.OffenePostenItemListView.OffenePostenViewList = _FirmenDaten.OffenePostenViewList(true, DAL.Kontakte.KontakteItemView.AlleAdressen);
		}

		public override void UpdateView()
		{
			// der Setter liest die Liste neu; die gewählte Sortierung bleibt
			this.OffenePostenItemListView.OffenePostenViewList = this.OffenePostenItemListView.OffenePostenViewList;
		}

		#endregion

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.OffenePostenItemListView = new OffenePostenItemListView();
			this.SuspendLayout();
			
			// 
			// OffenePostenItemListView
			// 
			this.OffenePostenItemListView.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.OffenePostenItemListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OffenePostenItemListView.ItemCount = 0;
			this.OffenePostenItemListView.OffenePostenViewArrayList = null;
			this.OffenePostenItemListView.OffenePostenViewList = null;
			this.OffenePostenItemListView.Name = "KundenKontoItemListView";
			this.OffenePostenItemListView.SelectedItem = -1;
			this.OffenePostenItemListView.Size = new System.Drawing.Size(528, 128);
			this.OffenePostenItemListView.SortColumn = null;
			this.OffenePostenItemListView.TabIndex = 0;
			this.OffenePostenItemListView.Text = "KundenKontoItemListView";
			// 
			// OffenePostenÜbersichtControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.OffenePostenItemListView});
			this.HeaderText = "Übersicht OffenePosten";
			this.Name = "OffenePostenÜbersichtControl";
			this.ProgID = "P940:";
			this.Size = new System.Drawing.Size(528, 128);
			this.ResumeLayout(false);

		}
		#endregion

	}//class OffenePostenÜbersichtControl


	/// <summary>
	/// Zusammenfassende Beschreibung für OffenePostenItemListView.
	/// </summary>
	public class OffenePostenItemListView : DALItemListView
	{
		/// <summary>
		/// Ten columns shared by all instances. The last two show the Zahlung and Offen properties
		/// but sort by the Einnahme_Kennzeichen keys.
		/// </summary>
		private static DALItemListViewColumn[] OffenePostenItemListViewColumns;
		static OffenePostenItemListView()
		{ 
			OffenePostenItemListViewColumns = new DALItemListViewColumn[10];
			OffenePostenItemListViewColumns[0] = new DALItemListViewColumn("Kontonummer", 90, OffenePostenViewListSortColumns.Kontonummer, HorizontalAlignment.Right, typeof(OffenePostenItemView), "Konto");
			OffenePostenItemListViewColumns[1] = new DALItemListViewColumn("Belegnummer", 90, OffenePostenViewListSortColumns.Beleg_Nummer, HorizontalAlignment.Right, typeof(OffenePostenItemView), "Beleg_Nummer");
			OffenePostenItemListViewColumns[2] = new DALItemListViewColumn("Belegdatum", 80, OffenePostenViewListSortColumns.Beleg_Datum, HorizontalAlignment.Center, typeof(OffenePostenItemView), "Beleg_Datum");
			OffenePostenItemListViewColumns[3] = new DALItemListViewColumn("Fällig am", 80, OffenePostenViewListSortColumns.F_llig, HorizontalAlignment.Center, typeof(OffenePostenItemView), "Fällig");
			OffenePostenItemListViewColumns[4] = new DALItemListViewColumn("Auftragsart", 75, OffenePostenViewListSortColumns.Auftragsart, typeof(OffenePostenItemView), "Auftragsart");
			OffenePostenItemListViewColumns[5] = new DALItemListViewColumn("Text", 200, OffenePostenViewListSortColumns.Text, typeof(OffenePostenItemView), "Text");
			OffenePostenItemListViewColumns[6] = new DALItemListViewColumn("Währung", 75, OffenePostenViewListSortColumns.W_hrung, typeof(OffenePostenItemView), "Währung");
			OffenePostenItemListViewColumns[7] = new DALItemListViewColumn("Auftragswert", 100, OffenePostenViewListSortColumns.Auftragswert, HorizontalAlignment.Right, typeof(OffenePostenItemView), "Auftragswert");
			OffenePostenItemListViewColumns[8] = new DALItemListViewColumn("bisher bezahlt", 100, OffenePostenViewListSortColumns.Einnahme_Kennzeichen1, HorizontalAlignment.Right, typeof(OffenePostenItemView), "Zahlung");
			OffenePostenItemListViewColumns[9] = new DALItemListViewColumn("Offen", 100, OffenePostenViewListSortColumns.Einnahme_Kennzeichen2, HorizontalAlignment.Right, typeof(OffenePostenItemView), "Offen");
		}


		public OffenePostenItemListView() : base(OffenePostenItemListViewColumns)
		{
		}


		public OffenePostenViewList OffenePostenViewList
		{
			get
			{
				// The explicit cast throws if the base holds a list of another type.
				return (OffenePostenViewList) this.DALItemViewList;
			}

			set
			{
				this.DALItemViewList = value;
			}
		}

		public ArrayList OffenePostenViewArrayList
		{
			get
			{
				return this.DALItemViewArrayList;
			}
			set
			{
				this.DALItemViewArrayList = value;
			}
		}

		public OffenePostenItemView SelectedOffenePostenItem
		{
			get
			{
				// Null when nothing is selected or the selection is not an open item.
				return this.SelectedDALItemView as OffenePostenItemView;
			}
		}
	}//class OffenePostenItemListView




	/// <summary>
	/// Anzeige der Übersichtsliste aller Provisionen
	/// </summary>
	public class ProvisionenÜbersichtControl : FDCommon.ControlBaseFirmenDaten
	{
		private ProvisionenItemListView ProvisionenItemListView;
		
		#region Konstruktor

		public  ProvisionenÜbersichtControl() : base((Firmendaten.FirmenDaten)null)
		{
			InitializeComponent();
		}

		public  ProvisionenÜbersichtControl(Firmendaten.FirmenDaten fd) : base(fd)
		{
			InitializeComponent();
		}
		

		#endregion


		#region Overrides

		public override void InitViewLists()
		{
			// Returns early in design mode, where the control may have been built without company
			// data.
			if (DesignMode)
				return;

			// Loads the commission list once; UpdateView refreshes it by assigning the same list
			// again.
			this.ProvisionenItemListView.ProvisionViewList = _FirmenDaten.ProvisionViewList;
		}

		public override void UpdateView()
		{
			// der Setter liest die Liste neu; die gewählte Sortierung bleibt
			this.ProvisionenItemListView.ProvisionViewList = this.ProvisionenItemListView.ProvisionViewList;
		}

		#endregion

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.ProvisionenItemListView = new ProvisionenItemListView();
			this.SuspendLayout();
			// 
			// ProvisionenItemListView
			// 
			this.ProvisionenItemListView.BkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(225)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.ProvisionenItemListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ProvisionenItemListView.ItemCount = 0;
			this.ProvisionenItemListView.Name = "ProvisionenItemListView";
			this.ProvisionenItemListView.ProvisionenItemViewArrayList = null;
			this.ProvisionenItemListView.ProvisionViewList = null;
			this.ProvisionenItemListView.SelectedItem = -1;
			this.ProvisionenItemListView.Size = new System.Drawing.Size(528, 128);
			this.ProvisionenItemListView.SortColumn = null;
			this.ProvisionenItemListView.TabIndex = 0;
			this.ProvisionenItemListView.Text = "ProvisionenItemListView";
			// 
			// ProvisionenÜbersichtControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.ProvisionenItemListView});
			this.HeaderText = "Übersicht Provisionen";
			this.Name = "ProvisionenÜbersichtControl";
			this.ProgID = "P950:";
			this.Size = new System.Drawing.Size(528, 128);
			this.ResumeLayout(false);

		}
		#endregion

	}//class ProvisionenÜbersichtControl

}
