/*
 * A WinForms control that shows one ImportExportInfo row per data category, a directory box,
 * article and address number ranges and a "clear database" checkbox, and hands these settings to
 * an ImportExport object that a subclass supplies. The constructor fills a map from item type to
 * row. SetImportExport then subscribes the rows to the object's count and status events and fills
 * each row with the file path the object reports for its type. Clicking the link label optionally
 * empties the database, resets the rows, copies each row's file back into the object's Paths and
 * parses the ranges. Status updates are marshalled onto the row's thread through Invoke.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Stammdaten.WritableStammdaten;
using DAL.Stammdaten;


namespace DAL.ImportExport.Forms
{
	/// <summary>
	/// Subclasses call SetImportExport with their import or export object and can override
	/// ImportExport_Click to act on the prepared settings.
	/// </summary>
	public class ImportExportControl : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		#region private Felder
		
		protected System.Windows.Forms.Label LabelPath;
		protected System.Windows.Forms.TextBox TextBoxPath;

		private ImportExportInfo ImportExportInfoKonstanten;
		protected System.Windows.Forms.Label LabelAdressnummerVon;
		protected Teslab.DoubleTextBox.DoubleTextBox TextBoxKontaktnummerFrom;
		protected System.Windows.Forms.Label LabelAdressnummerBis;
		protected Teslab.DoubleTextBox.DoubleTextBox TextBoxKontaktnummerTo;
		private ImportExportInfo ImportExportInfoAdressen;
		private ImportExportInfo ImportExportInfoKundendaten;
		private ImportExportInfo ImportExportInfoLieferantendaten;
		private ImportExportInfo ImportExportInfoVertreterprovisionen;
		private ImportExportInfo ImportExportInfoRechnungsanschriften;
		private ImportExportInfo ImportExportInfoKundeninfo;
		protected System.Windows.Forms.Label LabelArtikelnummerVon;
		protected Teslab.DoubleTextBox.DoubleTextBox TextBoxArtikelVon;
		protected System.Windows.Forms.Label LabelArtikelnummerBis;
		protected Teslab.DoubleTextBox.DoubleTextBox TextBoxArtikelBis;
		private ImportExportInfo ImportExportInfoArtikel;
		private ImportExportInfo ImportExportInfoArtikelzusatzdaten;
		private ImportExportInfo ImportExportInfoEinkaufspreise;
		private ImportExportInfo ImportExportInfoPreislisten;
		private ImportExportInfo ImportExportInfoEinkaufskonditionen;
		private ImportExportInfo ImportExportInfoVerkaufskonditionen;
		private ImportExportInfo ImportExportInfoArtikelBatchnummer;
		private ImportExportInfo ImportExportInfoArtikelstaffelpreise;
		private ImportExportInfo ImportExportInfoArtikelfremdsprache;
		private ImportExportInfo ImportExportInfoTextbausteine;
		private ImportExportInfo ImportExportInfoAktivitäten;
		private ImportExportInfo ImportExportInfoLagermengen;
		private ImportExportInfo ImportExportInfoLagerbewegungen;
		private ImportExportInfo ImportExportInfoStücklängen;
		protected System.Windows.Forms.LinkLabel LinkLabel;
		private Teslab.AutoScalePanel.AutoScalePanel autoScalePanel1;
		protected ImportExport _ImportExport = null;
		/// <summary>
		/// A SortedList orders entries by key, so both loops over Keys visit the rows in the
		/// ImportExportItemTyp enum's value order, not in the order they were added.
		/// </summary>
		protected SortedList _ImportExportInfoControls = new SortedList();
		/// <summary>
		/// Filled in the constructor with the 21 item types in their on-screen order.
		/// </summary>
		protected ArrayList _ImportExportReihenfolge = new ArrayList();
		private string SELNERIODateienVerzeichnis = @"C:" + Path.DirectorySeparatorChar + "GalleLin Daten" + Path.DirectorySeparatorChar + "Dateien" +
							   Path.DirectorySeparatorChar + "SELNERIO";
		private System.Windows.Forms.Label LabelFehler;
		private System.Windows.Forms.CheckBox chkbDelete;
		protected System.Windows.Forms.Label LabelSonstige;

		#endregion

		//Methoden
		#region Konstruktoren und Destruktoren
		public ImportExportControl() : base(null)
		{
			// Only lays out the controls; the type-to-row map stays empty, so any lookup by item
			// type returns null.
			InitializeComponent();
		}
		
		public ImportExportControl(FirmenDaten fd) : base(fd)
		{
			// fd goes to the base class; its _FirmenDaten is what the delete step in
			// ImportExport_Click passes to DeleteDatabase.
			InitializeComponent();
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Konstanten);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Adressen);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Kundendaten);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Lieferantendaten);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Vertreterprovisionen);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.RechnungsAnschriften);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Kundeninfo);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Artikel);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Artikelzusatzdaten);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Einkaufspreise);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Preislisten);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Einkaufskonditionen);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Verkaufskonditionen);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Artikelbatchnummer);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Artikelstaffelpreise);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Artikelfremdsprache);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Textbausteine);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Aktivitäten);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Lagermengen);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Lagerbewegungen);
			_ImportExportReihenfolge.Add(ImportExportItemTyp.Stücklängen);
			// The key must match the ItemTyp set on the row in InitializeComponent, because count
			// and status events are routed to rows only by this key.
			_ImportExportInfoControls[ImportExportItemTyp.Konstanten] = this.ImportExportInfoKonstanten;
			_ImportExportInfoControls[ImportExportItemTyp.Adressen] = this.ImportExportInfoAdressen;
			_ImportExportInfoControls[ImportExportItemTyp.Kundendaten] = this.ImportExportInfoKundendaten;
			_ImportExportInfoControls[ImportExportItemTyp.Lieferantendaten] = this.ImportExportInfoLieferantendaten;
			_ImportExportInfoControls[ImportExportItemTyp.Vertreterprovisionen] = this.ImportExportInfoVertreterprovisionen;
			_ImportExportInfoControls[ImportExportItemTyp.RechnungsAnschriften] = this.ImportExportInfoRechnungsanschriften;
			_ImportExportInfoControls[ImportExportItemTyp.Kundeninfo] = this.ImportExportInfoKundeninfo;
			_ImportExportInfoControls[ImportExportItemTyp.Artikel] = this.ImportExportInfoArtikel;
			_ImportExportInfoControls[ImportExportItemTyp.Artikelzusatzdaten] = this.ImportExportInfoArtikelzusatzdaten;
			_ImportExportInfoControls[ImportExportItemTyp.Einkaufspreise] = this.ImportExportInfoEinkaufspreise;
			_ImportExportInfoControls[ImportExportItemTyp.Preislisten] = this.ImportExportInfoPreislisten;
			_ImportExportInfoControls[ImportExportItemTyp.Einkaufskonditionen] = this.ImportExportInfoEinkaufskonditionen;
			_ImportExportInfoControls[ImportExportItemTyp.Verkaufskonditionen] = this.ImportExportInfoVerkaufskonditionen;
			_ImportExportInfoControls[ImportExportItemTyp.Artikelbatchnummer] = this.ImportExportInfoArtikelBatchnummer;
			_ImportExportInfoControls[ImportExportItemTyp.Artikelstaffelpreise] = this.ImportExportInfoArtikelstaffelpreise;
			_ImportExportInfoControls[ImportExportItemTyp.Artikelfremdsprache] = this.ImportExportInfoArtikelfremdsprache;
			_ImportExportInfoControls[ImportExportItemTyp.Textbausteine] = this.ImportExportInfoTextbausteine;
			_ImportExportInfoControls[ImportExportItemTyp.Aktivitäten] = this.ImportExportInfoAktivitäten;
			_ImportExportInfoControls[ImportExportItemTyp.Lagermengen] = this.ImportExportInfoLagermengen;
			_ImportExportInfoControls[ImportExportItemTyp.Lagerbewegungen] = this.ImportExportInfoLagerbewegungen;
			_ImportExportInfoControls[ImportExportItemTyp.Stücklängen] = this.ImportExportInfoStücklängen;
		}

		#endregion

		#region Öffentliche Methoden
		/// <summary>
		/// Handler for ImportExportItemCount: it looks up the row for ItemTyp and resets it to
		/// ItemCount. A type with no row yields null, and the call throws.
		/// </summary>
		public void SetItemCount(ImportExportItemTyp ItemTyp, int ItemCount)
		{
			ImportExportInfo tmpImportExportInfo = (ImportExportInfo)_ImportExportInfoControls[ItemTyp];
			tmpImportExportInfo.Reset(ItemCount);
		}

		/// <summary>
		/// Handler for ImportExportStatus, which reports one item's success or failure for the
		/// given type.
		/// </summary>
		public void UpdateView(ImportExportItemTyp ItemTyp, bool Success)
		{
			ImportExportInfo tmpImportExportInfo = (ImportExportInfo)_ImportExportInfoControls[ItemTyp];
			// Invoke runs Update(Success) on the thread that owns the row's window handle and
			// blocks until it finishes, so the status event may be raised from a worker thread.
			tmpImportExportInfo.Invoke(new UpdateMethod(tmpImportExportInfo.Update), new object[]{Success});
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelPath = new System.Windows.Forms.Label();
			this.TextBoxPath = new System.Windows.Forms.TextBox();
			this.autoScalePanel1 = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelSonstige = new System.Windows.Forms.Label();
			this.chkbDelete = new System.Windows.Forms.CheckBox();
			this.LabelFehler = new System.Windows.Forms.Label();
			this.ImportExportInfoKonstanten = new DAL.ImportExport.Forms.ImportExportInfo();
			this.LabelAdressnummerVon = new System.Windows.Forms.Label();
			this.TextBoxKontaktnummerFrom = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelAdressnummerBis = new System.Windows.Forms.Label();
			this.TextBoxKontaktnummerTo = new Teslab.DoubleTextBox.DoubleTextBox();
			this.ImportExportInfoAdressen = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoKundendaten = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoLieferantendaten = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoVertreterprovisionen = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoRechnungsanschriften = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoKundeninfo = new DAL.ImportExport.Forms.ImportExportInfo();
			this.LabelArtikelnummerVon = new System.Windows.Forms.Label();
			this.TextBoxArtikelVon = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelArtikelnummerBis = new System.Windows.Forms.Label();
			this.TextBoxArtikelBis = new Teslab.DoubleTextBox.DoubleTextBox();
			this.ImportExportInfoArtikel = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoArtikelzusatzdaten = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoEinkaufspreise = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoPreislisten = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoEinkaufskonditionen = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoVerkaufskonditionen = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoArtikelBatchnummer = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoArtikelstaffelpreise = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoArtikelfremdsprache = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoTextbausteine = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoAktivitäten = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoLagermengen = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoLagerbewegungen = new DAL.ImportExport.Forms.ImportExportInfo();
			this.ImportExportInfoStücklängen = new DAL.ImportExport.Forms.ImportExportInfo();
			this.LinkLabel = new System.Windows.Forms.LinkLabel();
			this.autoScalePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelPath
			// 
			this.LabelPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular,
															  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelPath.Location = new System.Drawing.Point(3, 2);
			this.LabelPath.Name = "LabelPath";
			this.LabelPath.Size = new System.Drawing.Size(168, 23);
			this.LabelPath.TabIndex = 64;
			this.LabelPath.Text = "Verzeichnis";
			// 
			// TextBoxPath
			// 
			this.TextBoxPath.Location = new System.Drawing.Point(179, 2);
			this.TextBoxPath.Name = "TextBoxPath";
			this.TextBoxPath.Size = new System.Drawing.Size(320, 20);
			this.TextBoxPath.TabIndex = 0;
			this.TextBoxPath.Text = @"C:\GalleLin Daten\Dateien\SELNERIO";
			this.TextBoxPath.TextChanged +=new EventHandler(this.TextBoxPath_TextChanged);
			// 
			// autoScalePanel1
			// 
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoLagerbewegungen);
			this.autoScalePanel1.Controls.Add(this.LabelSonstige);
			this.autoScalePanel1.Controls.Add(this.LabelPath);
			this.autoScalePanel1.Controls.Add(this.TextBoxPath);
			this.autoScalePanel1.Controls.Add(this.chkbDelete);
			this.autoScalePanel1.Controls.Add(this.LabelFehler);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoKonstanten);
			this.autoScalePanel1.Controls.Add(this.LabelAdressnummerVon);
			this.autoScalePanel1.Controls.Add(this.TextBoxKontaktnummerFrom);
			this.autoScalePanel1.Controls.Add(this.LabelAdressnummerBis);
			this.autoScalePanel1.Controls.Add(this.TextBoxKontaktnummerTo);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoAdressen);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoKundendaten);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoLieferantendaten);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoVertreterprovisionen);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoRechnungsanschriften);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoKundeninfo);
			this.autoScalePanel1.Controls.Add(this.LabelArtikelnummerVon);
			this.autoScalePanel1.Controls.Add(this.TextBoxArtikelVon);
			this.autoScalePanel1.Controls.Add(this.LabelArtikelnummerBis);
			this.autoScalePanel1.Controls.Add(this.TextBoxArtikelBis);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoArtikel);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoArtikelzusatzdaten);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoEinkaufspreise);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoPreislisten);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoEinkaufskonditionen);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoVerkaufskonditionen);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoArtikelBatchnummer);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoArtikelstaffelpreise);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoArtikelfremdsprache);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoTextbausteine);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoAktivitäten);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoLagermengen);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoLagerbewegungen);
			this.autoScalePanel1.Controls.Add(this.ImportExportInfoStücklängen);
			this.autoScalePanel1.Controls.Add(this.LinkLabel);
			this.autoScalePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.autoScalePanel1.Location = new System.Drawing.Point(0, 0);
			this.autoScalePanel1.Name = "autoScalePanel1";
			this.autoScalePanel1.Size = new System.Drawing.Size(832, 726);
			this.autoScalePanel1.TabIndex = 103;
			// 
			// LabelSonstige
			// 
			this.LabelSonstige.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
															  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelSonstige.Location = new System.Drawing.Point(3, 536);
			this.LabelSonstige.Name = "LabelSonstige";
			this.LabelSonstige.Size = new System.Drawing.Size(168, 21);
			this.LabelSonstige.TabIndex = 108;
			this.LabelSonstige.Text = "Sonstige  -----------------";
			// 
			// chkbDelete
			// 
			this.chkbDelete.Location = new System.Drawing.Point(3, 28);
			this.chkbDelete.Name = "chkbDelete";
			this.chkbDelete.Size = new System.Drawing.Size(560, 24);
			this.chkbDelete.TabIndex = 104;
			this.chkbDelete.Text = "Datenbank leeren - alle Stammdaten (ausgenommen Steuerkonstanten) werden gelöscht!";
			// 
			// LabelFehler
			// 
			this.LabelFehler.Location = new System.Drawing.Point(739, 33);
			this.LabelFehler.Name = "LabelFehler";
			this.LabelFehler.Size = new System.Drawing.Size(64, 21);
			this.LabelFehler.TabIndex = 101;
			this.LabelFehler.Text = "Fehler";
			// 
			// ImportExportInfoKonstanten
			// 
			this.ImportExportInfoKonstanten.Checked = false;
			this.ImportExportInfoKonstanten.File = "";
			this.ImportExportInfoKonstanten.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Konstanten;
			this.ImportExportInfoKonstanten.Location = new System.Drawing.Point(3, 58);
			this.ImportExportInfoKonstanten.Name = "ImportExportInfoKonstanten";
			this.ImportExportInfoKonstanten.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoKonstanten.TabIndex = 102;
			// 
			// LabelAdressnummerVon
			// 
			this.LabelAdressnummerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
																	 System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelAdressnummerVon.Location = new System.Drawing.Point(3, 88);
			this.LabelAdressnummerVon.Name = "LabelAdressnummerVon";
			this.LabelAdressnummerVon.Size = new System.Drawing.Size(168, 21);
			this.LabelAdressnummerVon.TabIndex = 97;
			this.LabelAdressnummerVon.Text = "Adressnummer von";
			// 
			// TextBoxKontaktnummerFrom
			// 
			this.TextBoxKontaktnummerFrom.AllowNegativeNumbers = false;
			this.TextBoxKontaktnummerFrom.Decimal = 0;
			this.TextBoxKontaktnummerFrom.Location = new System.Drawing.Point(179, 88);
			this.TextBoxKontaktnummerFrom.Name = "TextBoxKontaktnummerFrom";
			this.TextBoxKontaktnummerFrom.Size = new System.Drawing.Size(64, 20);
			this.TextBoxKontaktnummerFrom.TabIndex = 3;
			this.TextBoxKontaktnummerFrom.Text = "0";
			this.TextBoxKontaktnummerFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxKontaktnummerFrom.Value = 0;
			// 
			// LabelAdressnummerBis
			// 
			this.LabelAdressnummerBis.Location = new System.Drawing.Point(251, 88);
			this.LabelAdressnummerBis.Name = "LabelAdressnummerBis";
			this.LabelAdressnummerBis.Size = new System.Drawing.Size(32, 21);
			this.LabelAdressnummerBis.TabIndex = 100;
			this.LabelAdressnummerBis.Text = "bis";
			// 
			// TextBoxKontaktnummerTo
			// 
			this.TextBoxKontaktnummerTo.AllowNegativeNumbers = false;
			this.TextBoxKontaktnummerTo.Decimal = 0;
			this.TextBoxKontaktnummerTo.Location = new System.Drawing.Point(283, 88);
			this.TextBoxKontaktnummerTo.Name = "TextBoxKontaktnummerTo";
			this.TextBoxKontaktnummerTo.Size = new System.Drawing.Size(64, 20);
			this.TextBoxKontaktnummerTo.TabIndex = 4;
			this.TextBoxKontaktnummerTo.Text = "999999";
			this.TextBoxKontaktnummerTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxKontaktnummerTo.Value = 999999;
			// 
			// ImportExportInfoAdressen
			// 
			this.ImportExportInfoAdressen.Checked = false;
			this.ImportExportInfoAdressen.File = "";
			this.ImportExportInfoAdressen.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Adressen;
			this.ImportExportInfoAdressen.Location = new System.Drawing.Point(3, 114);
			this.ImportExportInfoAdressen.Name = "ImportExportInfoAdressen";
			this.ImportExportInfoAdressen.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoAdressen.TabIndex = 102;
			// 
			// ImportExportInfoKundendaten
			// 
			this.ImportExportInfoKundendaten.Checked = false;
			this.ImportExportInfoKundendaten.File = "";
			this.ImportExportInfoKundendaten.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Kundendaten;
			this.ImportExportInfoKundendaten.Location = new System.Drawing.Point(3, 138);
			this.ImportExportInfoKundendaten.Name = "ImportExportInfoKundendaten";
			this.ImportExportInfoKundendaten.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoKundendaten.TabIndex = 102;
			// 
			// ImportExportInfoLieferantendaten
			// 
			this.ImportExportInfoLieferantendaten.Checked = false;
			this.ImportExportInfoLieferantendaten.File = "";
			this.ImportExportInfoLieferantendaten.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Lieferantendaten;
			this.ImportExportInfoLieferantendaten.Location = new System.Drawing.Point(3, 162);
			this.ImportExportInfoLieferantendaten.Name = "ImportExportInfoLieferantendaten";
			this.ImportExportInfoLieferantendaten.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoLieferantendaten.TabIndex = 102;
			// 
			// ImportExportInfoVertreterprovisionen
			// 
			this.ImportExportInfoVertreterprovisionen.Checked = false;
			this.ImportExportInfoVertreterprovisionen.File = "";
			this.ImportExportInfoVertreterprovisionen.ItemTyp =
				DAL.ImportExport.Forms.ImportExportItemTyp.Vertreterprovisionen;
			this.ImportExportInfoVertreterprovisionen.Location = new System.Drawing.Point(3, 186);
			this.ImportExportInfoVertreterprovisionen.Name = "ImportExportInfoVertreterprovisionen";
			this.ImportExportInfoVertreterprovisionen.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoVertreterprovisionen.TabIndex = 102;
			// 
			// ImportExportInfoRechnungsanschriften
			// 
			this.ImportExportInfoRechnungsanschriften.Checked = false;
			this.ImportExportInfoRechnungsanschriften.File = "";
			this.ImportExportInfoRechnungsanschriften.ItemTyp =
				DAL.ImportExport.Forms.ImportExportItemTyp.RechnungsAnschriften;
			this.ImportExportInfoRechnungsanschriften.Location = new System.Drawing.Point(3, 210);
			this.ImportExportInfoRechnungsanschriften.Name = "ImportExportInfoRechnungsanschriften";
			this.ImportExportInfoRechnungsanschriften.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoRechnungsanschriften.TabIndex = 102;
			// 
			// ImportExportInfoKundeninfo
			// 
			this.ImportExportInfoKundeninfo.Checked = false;
			this.ImportExportInfoKundeninfo.File = "";
			this.ImportExportInfoKundeninfo.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Kundeninfo;
			this.ImportExportInfoKundeninfo.Location = new System.Drawing.Point(3, 234);
			this.ImportExportInfoKundeninfo.Name = "ImportExportInfoKundeninfo";
			this.ImportExportInfoKundeninfo.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoKundeninfo.TabIndex = 102;
			// 
			// LabelArtikelnummerVon
			// 
			this.LabelArtikelnummerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold,
																	  System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelArtikelnummerVon.Location = new System.Drawing.Point(3, 264);
			this.LabelArtikelnummerVon.Name = "LabelArtikelnummerVon";
			this.LabelArtikelnummerVon.Size = new System.Drawing.Size(168, 21);
			this.LabelArtikelnummerVon.TabIndex = 98;
			this.LabelArtikelnummerVon.Text = "Artikelnummer von";
			// 
			// TextBoxArtikelVon
			// 
			this.TextBoxArtikelVon.AllowNegativeNumbers = false;
			this.TextBoxArtikelVon.Decimal = 0;
			this.TextBoxArtikelVon.Location = new System.Drawing.Point(179, 264);
			this.TextBoxArtikelVon.Name = "TextBoxArtikelVon";
			this.TextBoxArtikelVon.Size = new System.Drawing.Size(64, 20);
			this.TextBoxArtikelVon.TabIndex = 13;
			this.TextBoxArtikelVon.Text = "0";
			this.TextBoxArtikelVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxArtikelVon.Value = 0;
			// 
			// LabelArtikelnummerBis
			// 
			this.LabelArtikelnummerBis.Location = new System.Drawing.Point(251, 264);
			this.LabelArtikelnummerBis.Name = "LabelArtikelnummerBis";
			this.LabelArtikelnummerBis.Size = new System.Drawing.Size(32, 21);
			this.LabelArtikelnummerBis.TabIndex = 99;
			this.LabelArtikelnummerBis.Text = "bis";
			// 
			// TextBoxArtikelBis
			// 
			this.TextBoxArtikelBis.AllowNegativeNumbers = false;
			this.TextBoxArtikelBis.Decimal = 0;
			this.TextBoxArtikelBis.Location = new System.Drawing.Point(283, 264);
			this.TextBoxArtikelBis.Name = "TextBoxArtikelBis";
			this.TextBoxArtikelBis.Size = new System.Drawing.Size(64, 20);
			this.TextBoxArtikelBis.TabIndex = 14;
			this.TextBoxArtikelBis.Text = "999999999";
			this.TextBoxArtikelBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxArtikelBis.Value = 999999999;
			// 
			// ImportExportInfoArtikel
			// 
			this.ImportExportInfoArtikel.Checked = false;
			this.ImportExportInfoArtikel.File = "";
			this.ImportExportInfoArtikel.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Artikel;
			this.ImportExportInfoArtikel.Location = new System.Drawing.Point(3, 290);
			this.ImportExportInfoArtikel.Name = "ImportExportInfoArtikel";
			this.ImportExportInfoArtikel.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoArtikel.TabIndex = 102;
			// 
			// ImportExportInfoArtikelzusatzdaten
			// 
			this.ImportExportInfoArtikelzusatzdaten.Checked = false;
			this.ImportExportInfoArtikelzusatzdaten.File = "";
			this.ImportExportInfoArtikelzusatzdaten.ItemTyp =
				DAL.ImportExport.Forms.ImportExportItemTyp.Artikelzusatzdaten;
			this.ImportExportInfoArtikelzusatzdaten.Location = new System.Drawing.Point(3, 314);
			this.ImportExportInfoArtikelzusatzdaten.Name = "ImportExportInfoArtikelzusatzdaten";
			this.ImportExportInfoArtikelzusatzdaten.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoArtikelzusatzdaten.TabIndex = 102;
			// 
			// ImportExportInfoEinkaufspreise
			// 
			this.ImportExportInfoEinkaufspreise.Checked = false;
			this.ImportExportInfoEinkaufspreise.File = "";
			this.ImportExportInfoEinkaufspreise.ItemTyp =
				DAL.ImportExport.Forms.ImportExportItemTyp.Einkaufspreise;
			this.ImportExportInfoEinkaufspreise.Location = new System.Drawing.Point(3, 338);
			this.ImportExportInfoEinkaufspreise.Name = "ImportExportInfoEinkaufspreise";
			this.ImportExportInfoEinkaufspreise.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoEinkaufspreise.TabIndex = 102;
			// 
			// ImportExportInfoPreislisten
			// 
			this.ImportExportInfoPreislisten.Checked = false;
			this.ImportExportInfoPreislisten.File = "";
			this.ImportExportInfoPreislisten.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Preislisten;
			this.ImportExportInfoPreislisten.Location = new System.Drawing.Point(3, 362);
			this.ImportExportInfoPreislisten.Name = "ImportExportInfoPreislisten";
			this.ImportExportInfoPreislisten.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoPreislisten.TabIndex = 102;
			// 
			// ImportExportInfoEinkaufskonditionen
			// 
			this.ImportExportInfoEinkaufskonditionen.Checked = false;
			this.ImportExportInfoEinkaufskonditionen.File = "";
			this.ImportExportInfoEinkaufskonditionen.ItemTyp =
				DAL.ImportExport.Forms.ImportExportItemTyp.Einkaufskonditionen;
			this.ImportExportInfoEinkaufskonditionen.Location = new System.Drawing.Point(3, 386);
			this.ImportExportInfoEinkaufskonditionen.Name = "ImportExportInfoEinkaufskonditionen";
			this.ImportExportInfoEinkaufskonditionen.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoEinkaufskonditionen.TabIndex = 102;
			// 
			// ImportExportInfoVerkaufskonditionen
			// 
			this.ImportExportInfoVerkaufskonditionen.Checked = false;
			this.ImportExportInfoVerkaufskonditionen.File = "";
			this.ImportExportInfoVerkaufskonditionen.ItemTyp =
				DAL.ImportExport.Forms.ImportExportItemTyp.Verkaufskonditionen;
			this.ImportExportInfoVerkaufskonditionen.Location = new System.Drawing.Point(3, 410);
			this.ImportExportInfoVerkaufskonditionen.Name = "ImportExportInfoVerkaufskonditionen";
			this.ImportExportInfoVerkaufskonditionen.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoVerkaufskonditionen.TabIndex = 102;
			// 
			// ImportExportInfoArtikelBatchnummer
			// 
			this.ImportExportInfoArtikelBatchnummer.Checked = false;
			this.ImportExportInfoArtikelBatchnummer.File = "";
			this.ImportExportInfoArtikelBatchnummer.ItemTyp =
				DAL.ImportExport.Forms.ImportExportItemTyp.Artikelbatchnummer;
			this.ImportExportInfoArtikelBatchnummer.Location = new System.Drawing.Point(3, 434);
			this.ImportExportInfoArtikelBatchnummer.Name = "ImportExportInfoArtikelBatchnummer";
			this.ImportExportInfoArtikelBatchnummer.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoArtikelBatchnummer.TabIndex = 105;
			// 
			// ImportExportInfoArtikelstaffelpreise
			// 
			this.ImportExportInfoArtikelstaffelpreise.Checked = false;
			this.ImportExportInfoArtikelstaffelpreise.File = "";
			this.ImportExportInfoArtikelstaffelpreise.ItemTyp =
				DAL.ImportExport.Forms.ImportExportItemTyp.Artikelstaffelpreise;
			this.ImportExportInfoArtikelstaffelpreise.Location = new System.Drawing.Point(3, 458);
			this.ImportExportInfoArtikelstaffelpreise.Name = "ImportExportInfoArtikelstaffelpreise";
			this.ImportExportInfoArtikelstaffelpreise.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoArtikelstaffelpreise.TabIndex = 106;
			// 
			// ImportExportInfoArtikelfremdsprache
			// 
			this.ImportExportInfoArtikelfremdsprache.Checked = false;
			this.ImportExportInfoArtikelfremdsprache.File = "";
			this.ImportExportInfoArtikelfremdsprache.ItemTyp =
				DAL.ImportExport.Forms.ImportExportItemTyp.Artikelfremdsprache;
			this.ImportExportInfoArtikelfremdsprache.Location = new System.Drawing.Point(3, 482);
			this.ImportExportInfoArtikelfremdsprache.Name = "ImportExportInfoArtikelfremdsprache";
			this.ImportExportInfoArtikelfremdsprache.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoArtikelfremdsprache.TabIndex = 107;
			// 
			// ImportExportInfoTextbausteine
			// 
			this.ImportExportInfoTextbausteine.Checked = false;
			this.ImportExportInfoTextbausteine.File = "";
			this.ImportExportInfoTextbausteine.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Textbausteine;
			this.ImportExportInfoTextbausteine.Location = new System.Drawing.Point(3, 506);
			this.ImportExportInfoTextbausteine.Name = "ImportExportInfoTextbausteine";
			this.ImportExportInfoTextbausteine.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoTextbausteine.TabIndex = 102;
			// 
			// ImportExportInfoAktivitäten
			// 
			this.ImportExportInfoAktivitäten.Checked = false;
			this.ImportExportInfoAktivitäten.File = "";
			this.ImportExportInfoAktivitäten.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Aktivitäten;
			this.ImportExportInfoAktivitäten.Location = new System.Drawing.Point(3, 566);
			this.ImportExportInfoAktivitäten.Name = "ImportExportInfoAktivitäten";
			this.ImportExportInfoAktivitäten.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoAktivitäten.TabIndex = 102;
			// 
			// ImportExportInfoLagermengen
			// 
			this.ImportExportInfoLagermengen.Checked = false;
			this.ImportExportInfoLagermengen.File = "";
			this.ImportExportInfoLagermengen.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Lagermengen;
			this.ImportExportInfoLagermengen.Location = new System.Drawing.Point(3, 590);
			this.ImportExportInfoLagermengen.Name = "ImportExportInfoLagermengen";
			this.ImportExportInfoLagermengen.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoLagermengen.TabIndex = 110;
			// 
			// ImportExportInfoStücklängen
			// 
			this.ImportExportInfoStücklängen.Checked = false;
			this.ImportExportInfoStücklängen.File = "";
			this.ImportExportInfoStücklängen.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Stücklängen;
			this.ImportExportInfoStücklängen.Location = new System.Drawing.Point(3, 638);
			this.ImportExportInfoStücklängen.Name = "ImportExportInfoStücklängen";
			this.ImportExportInfoStücklängen.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoStücklängen.TabIndex = 109;
			// 
			// LinkLabel
			// 
			this.LinkLabel.Location = new System.Drawing.Point(579, 692);
			this.LinkLabel.Name = "LinkLabel";
			this.LinkLabel.Size = new System.Drawing.Size(216, 23);
			this.LinkLabel.TabIndex = 27;
			this.LinkLabel.TabStop = true;
			this.LinkLabel.Text = "LinkLabel";
			this.LinkLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.LinkLabel.Click += new System.EventHandler(this.ImportExport_Click);
			// 
			// ImportExportInfoLagerbewegungen
			// 
			this.ImportExportInfoLagerbewegungen.Checked = false;
			this.ImportExportInfoLagerbewegungen.File = "";
			this.ImportExportInfoLagerbewegungen.ItemTyp = DAL.ImportExport.Forms.ImportExportItemTyp.Lagerbewegungen;
			this.ImportExportInfoLagerbewegungen.Location = new System.Drawing.Point(3, 614);
			this.ImportExportInfoLagerbewegungen.Name = "ImportExportInfoLagerbewegungen";
			this.ImportExportInfoLagerbewegungen.Size = new System.Drawing.Size(800, 24);
			this.ImportExportInfoLagerbewegungen.TabIndex = 111;
			// 
			// ImportExportControl
			// 
			this.Controls.Add(this.autoScalePanel1);
			this.Name = "ImportExportControl";
			this.Size = new System.Drawing.Size(832, 726);
			this.autoScalePanel1.ResumeLayout(false);
			this.autoScalePanel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Private Hilfsmethoden

		/// <summary>
		/// InitializeComponent attaches this handler only after it assigns the default text, so the
		/// designer default does not reach it while _ImportExport is still null.
		/// </summary>
		protected void TextBoxPath_TextChanged(object sender, System.EventArgs e)
		{
			// After Path is assigned, each row is refilled from Paths, so every row shows whatever
			// file name the ImportExport object now holds for its type.
			this._ImportExport.Path = this.TextBoxPath.Text;
			foreach(ImportExportItemTyp ItemTyp in this._ImportExportInfoControls.Keys)
			{
				ImportExportInfo tmpImportExportInfo = (ImportExportInfo)_ImportExportInfoControls[ItemTyp];
				tmpImportExportInfo.File = (string)this._ImportExport.Paths[ItemTyp];
			}
		}

		/// <summary>die Import- oder Exportklasse der Unterklasse: ihre Meldungen an die Zeilen, ihre Dateien in die Zeilen</summary>
		protected void SetImportExport(ImportExport ImportExport)
		{
			// Each call adds another pair of event subscriptions; calling it twice with the same
			// object delivers every count and status event twice.
			this._ImportExport = ImportExport;
			ImportExport.ImportExportItemCount += new ImportExportItemCountEventHandler(this.SetItemCount);
			ImportExport.ImportExportStatus += new ImportExportStatusEventHandler(this.UpdateView);
			// Runs the path handler once by hand so the rows show the object's file paths
			// immediately, without waiting for an edit.
			this.TextBoxPath_TextChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Order matters: the delete runs first, then row files and ranges are copied into
		/// _ImportExport, so an override that calls this first sees current settings.
		/// </summary>
		protected virtual void ImportExport_Click(object sender, System.EventArgs e)
		{
			//Tabelle leeren
			if(this.chkbDelete.Checked)
			{
				DeleteDatabase tmpDeleteDatabase = new DeleteDatabase(this._FirmenDaten);
				tmpDeleteDatabase.ExecuteDelete();
				// Unchecked after a successful delete so a later click does not empty the database
				// again.
				this.chkbDelete.Checked = false;
			}

			foreach(ImportExportItemTyp ItemTyp in this._ImportExportInfoControls.Keys)
			{
				ImportExportInfo tmpImportExportInfo = (ImportExportInfo)_ImportExportInfoControls[ItemTyp];
				//Anzahl der erfolgreichen Importe auf 0 setzen
				tmpImportExportInfo.ResetSuccessNumber();
				// This copies the reverse way from TextBoxPath_TextChanged, so file names edited
				// directly in a row reach Paths.
				this._ImportExport.Paths[ItemTyp] = tmpImportExportInfo.File;
			}

			// A parse failure is swallowed and the previous value stays. For example "12a" keeps
			// the old ArtikelVon, and "9999999999" exceeds int's 2147483647, throws
			// OverflowException and is ignored. The default 999999999 fits.
			try{this._ImportExport.ArtikelVon = int.Parse(TextBoxArtikelVon.Text);}
			catch(System.Exception){}
			try{this._ImportExport.ArtikelBis = int.Parse(TextBoxArtikelBis.Text);}
			catch(System.Exception){}
			try{this._ImportExport.KontaktVon = int.Parse(TextBoxKontaktnummerFrom.Text);}
			catch(System.Exception){}
			try{this._ImportExport.KontaktBis = int.Parse(TextBoxKontaktnummerTo.Text);}
			catch(System.Exception){}
		}
		#endregion

		#region Threadsicherer Aufruf von ImportExportInfo.Update
		/// <summary>
		/// Matches the ImportExportInfo.Update(bool) signature, because Control.Invoke needs a
		/// delegate to marshal the call in UpdateView.
		/// </summary>
		private delegate void UpdateMethod(bool success);
		#endregion
	}

}
