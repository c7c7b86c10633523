/*
 * Provides a maintenance panel for the company database, built as a WinForms control on top of
 * ControlBaseFirmenDaten. Every database call goes through the inherited _FirmenDaten: table
 * placeholders such as $ADRESSEN$ are resolved by Tabellennamen.ReplaceTablenames and the SQL then
 * runs on Database.ServerConnection. Each date-based delete button reads its cutoff from a
 * PROGSCHALTER row in KONSTANTEN through GetKonstantenWert, reorders that value into a SQL date
 * literal, asks for confirmation and runs one DELETE. The reorganisation button backs the database
 * up first, then applies schema changes and seeds constants. It then runs a fixed sequence of
 * ...prüfen methods that delete rows whose parent address or article is flagged as deleted, or
 * whose head row no longer exists. The test button reads directory constants and CSV files and
 * reports what it found in message boxes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DBAL;
using DBAL.SQL.Client;
using DAL.Common;
using DAL.Common.Forms;
using DAL.Masterdaten;
using DAL.Stammdaten;
using DAL.Firmendaten;
using DAL.Konstanten;
using Teslab.Controls;

namespace DAL.Diverses.Forms
{
    /// <summary>
    /// A UserControl-style panel with no state of its own beyond the backup and directory path
    /// fields below. All work depends on the FirmenDaten handed to the constructor, because every
    /// handler reaches tables, constants and the connection through the inherited _FirmenDaten.
    /// </summary>
    public class DatabaseTools : ControlBaseFirmenDaten
    {
        /// <summary>
        /// Target directory for database backups. It is overwritten from constant PFADNAME 99 by
        /// the reorganisation handler and again by DatensicherungBackup, so this initial value is
        /// only seen if neither has run.
        /// </summary>
        private string GalleLinDatenbankSicherungen = @"C:\GalleLin Daten\";
        /// <summary>
        /// Evaluated once in the field initializer when the control is constructed: a fixed prefix,
        /// eight digits for year, month and day, and ".bak". A control left open across midnight
        /// keeps the earlier day's name, and DatensicherungBackup appends this name to the backup
        /// directory.
        /// </summary>
        private string GalleLinDatenbankDateiname = "GalleLin-Backup" + DateTime.Today.ToString("yyyyMMdd") + ".bak";

         
        /// <summary>
        /// Field of the same name as the local declared inside KONSTANTENprüfen; that local hides
        /// it there, so nothing in that method changes this field.
        /// </summary>
        private string GalleLinDatenVerzeichnis = @"C:\GalleLin Daten\";
        /// <summary>
        /// Replaced by MLSDateienVerzeichnisLesen with the value of constant PFADNAME 97 plus a
        /// trailing backslash.
        /// </summary>
        private string MLSDateienVerzeichnis = @"C:\GalleLin Daten\";
        private string CSVDateienVerzeichnis = @"C:\GalleLin Daten\";

        private Label LabelAnzeigeDatensicherungshinweis;
        private Label LabelAnzeigeStammdaten;
        private Button ButtonAdressAktivitaetenPerTerminLoeschen;
        private Label LabelAnzeigeAktivitaetenTermindatum;
        private Button ButtonEinkaufskonditionenLoeschen;
        private Label LabelAnzeigeEinkaufskonditionenGueltigBis;
        private Button ButtonKundeninfoLoeschen;
        private Label LabelAnzeigeKundeninfoLoeschdatum;
        private Button ButtonLagerbewegungenLoeschen;
        private Label LabelAnzeigeLagerbewegungenLoeschdatum;
        private Button ButtonVerkaufskonditionenLoeschen;
        private Label LabelAnzeigeVerkaufskonditionenGueltigBis;
        private Button ButtonVertreterprovisionenLoeschen;
        private Label LabelAnzeigeVertreterprovisionenGueltigBis;
        private Label LabelAnzeigeSonstiges;
        private Button ButonArchivAngeboteLoeschen;
        private Label LabelAnzeigeArchivAngeboteLoeschdatum;
        private Button ButonArchivAuftraegeLoeschen;
        private Label LabelAnzeigeArchivAuftraegeLoeschdatum;
        private Button ButtonBelegeLoeschen;
        private Label LabelAnzeigeBelegeLoeschdatum;
        private Button ButtonProvisionsabrechnungenLoeschen;
        private Label LabelAnzeigeProvisionsabrechnungenLoeschdatum;
        private Button ButtonReorganisation;
        /// <summary>
        /// Shown and set blinking only while the reorganisation sequence runs; InitializeComponent
        /// creates it hidden.
        /// </summary>
        private Teslab.BlinkLabel.BlinkLabel LabelProgrammState;
        private Button ButtonTestFuerNeugierige;

 

        /// <summary>
        /// The base receives null instead of a FirmenDaten, while every button handler and check
        /// method dereferences the inherited _FirmenDaten.
        /// </summary>
        public DatabaseTools() : base(null)
		{
			InitializeComponent();
		}

        /// <summary>
        /// Normal construction path: fd becomes the inherited _FirmenDaten that all queries,
        /// constants and the backup call use.
        /// </summary>
        public DatabaseTools(FirmenDaten fd) : base(fd)
        {
            InitializeComponent();
        }
		/// <summary>
		/// Builds the layout in pairs: each delete button sits at x=23, and a label at x=450 on the
		/// same row, six pixels lower, names its PROGSCHALTER number until a click replaces that
		/// text with the stored value. Rows are 30 pixels apart, starting at y=90 for master data
		/// and at y=310 for the others. Layout is suspended while the controls are added and then
		/// resumed, so the positions are applied together. The click events are wired here, so
		/// renaming a handler means changing its registration here too.
		/// </summary>
		private void InitializeComponent()
		{
            this.LabelAnzeigeDatensicherungshinweis = new Label();
            this.LabelAnzeigeStammdaten = new Label();
            this.ButtonAdressAktivitaetenPerTerminLoeschen = new Button();
            this.LabelAnzeigeAktivitaetenTermindatum = new Label();
            this.ButtonEinkaufskonditionenLoeschen = new Button();
            this.LabelAnzeigeEinkaufskonditionenGueltigBis = new Label();
            this.ButtonKundeninfoLoeschen = new Button();
            this.LabelAnzeigeKundeninfoLoeschdatum = new Label();
            this.ButtonLagerbewegungenLoeschen = new Button();
            this.LabelAnzeigeLagerbewegungenLoeschdatum = new Label();
            this.ButtonVerkaufskonditionenLoeschen = new Button();
            this.LabelAnzeigeVerkaufskonditionenGueltigBis = new Label();
            this.LabelAnzeigeSonstiges = new Label();
            this.ButonArchivAngeboteLoeschen = new Button();
            this.LabelAnzeigeArchivAngeboteLoeschdatum = new Label();
            this.ButonArchivAuftraegeLoeschen = new Button();
            this.LabelAnzeigeArchivAuftraegeLoeschdatum = new Label();
            this.ButtonBelegeLoeschen = new Button();
            this.LabelAnzeigeBelegeLoeschdatum = new Label();
            this.ButtonProvisionsabrechnungenLoeschen = new Button();
            this.LabelAnzeigeProvisionsabrechnungenLoeschdatum = new Label();
            this.ButtonVertreterprovisionenLoeschen = new Button();
            this.LabelAnzeigeVertreterprovisionenGueltigBis = new Label();
            this.ButtonTestFuerNeugierige = new Button();
            this.ButtonReorganisation = new Button();
            this.LabelProgrammState = new Teslab.BlinkLabel.BlinkLabel();
            this.SuspendLayout();
            
            this.LabelAnzeigeDatensicherungshinweis.AutoSize = true;
            this.LabelAnzeigeDatensicherungshinweis.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelAnzeigeDatensicherungshinweis.Location = new System.Drawing.Point(23, 20);
            this.LabelAnzeigeDatensicherungshinweis.Name = "LabelAnzeigeDatensicherungshinweis";
            this.LabelAnzeigeDatensicherungshinweis.Size = new Size(474, 16);
            this.LabelAnzeigeDatensicherungshinweis.TabIndex = 213;
            this.LabelAnzeigeDatensicherungshinweis.Text = "ACHTUNG: Bitte vorher unbedingt eine Datensicherung durchführen!";
            
            this.LabelAnzeigeStammdaten.AutoSize = true;
            this.LabelAnzeigeStammdaten.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelAnzeigeStammdaten.Location = new System.Drawing.Point(23, 60);
            this.LabelAnzeigeStammdaten.Name = "LabelAnzeigeStammdaten";
            this.LabelAnzeigeStammdaten.Size = new Size(97, 16);
            this.LabelAnzeigeStammdaten.TabIndex = 225;
            this.LabelAnzeigeStammdaten.Text = "Stammdaten:";
            
            this.ButtonAdressAktivitaetenPerTerminLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButtonAdressAktivitaetenPerTerminLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonAdressAktivitaetenPerTerminLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButtonAdressAktivitaetenPerTerminLoeschen.Location = new System.Drawing.Point(23, 90);
            this.ButtonAdressAktivitaetenPerTerminLoeschen.Name = "ButtonAdressAktivitaetenPerTerminLoeschen";
            this.ButtonAdressAktivitaetenPerTerminLoeschen.Size = new Size(404, 24);
            this.ButtonAdressAktivitaetenPerTerminLoeschen.TabIndex = 209;
            this.ButtonAdressAktivitaetenPerTerminLoeschen.Text = "Aktivitäten löschen, wenn Termin älter als ... ist";
            this.ButtonAdressAktivitaetenPerTerminLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonAdressAktivitaetenPerTerminLoeschen.UseVisualStyleBackColor = true;
            this.ButtonAdressAktivitaetenPerTerminLoeschen.Click += new EventHandler(this.AdressAktivitaetenPerTermindatumLoeschen_Click);
            
            this.LabelAnzeigeAktivitaetenTermindatum.AutoSize = true;
            this.LabelAnzeigeAktivitaetenTermindatum.Location = new System.Drawing.Point(450, 96);
            this.LabelAnzeigeAktivitaetenTermindatum.Name = "LabelAnzeigeAktivitaetenTermindatum";
            this.LabelAnzeigeAktivitaetenTermindatum.Size = new Size(116, 13);
            this.LabelAnzeigeAktivitaetenTermindatum.TabIndex = 210;
            this.LabelAnzeigeAktivitaetenTermindatum.Text = "PROGSCHALTER   10";
            
            this.ButtonEinkaufskonditionenLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButtonEinkaufskonditionenLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonEinkaufskonditionenLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButtonEinkaufskonditionenLoeschen.Location = new System.Drawing.Point(23, 120);
            this.ButtonEinkaufskonditionenLoeschen.Name = "ButtonEinkaufskonditionenLoeschen";
            this.ButtonEinkaufskonditionenLoeschen.Size = new Size(404, 24);
            this.ButtonEinkaufskonditionenLoeschen.TabIndex = 217;
            this.ButtonEinkaufskonditionenLoeschen.Text = "Einkaufskonditionen löschen, wenn Gültig bis älter als ... ist";
            this.ButtonEinkaufskonditionenLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonEinkaufskonditionenLoeschen.UseVisualStyleBackColor = true;
            this.ButtonEinkaufskonditionenLoeschen.Click += new EventHandler(this.EinkaufskonditionenGueltigBisLoeschen_Click);
            
            this.LabelAnzeigeEinkaufskonditionenGueltigBis.AutoSize = true;
            this.LabelAnzeigeEinkaufskonditionenGueltigBis.Location = new System.Drawing.Point(450, 126);
            this.LabelAnzeigeEinkaufskonditionenGueltigBis.Name = "LabelAnzeigeEinkaufskonditionenGueltigBis";
            this.LabelAnzeigeEinkaufskonditionenGueltigBis.Size = new Size(116, 13);
            this.LabelAnzeigeEinkaufskonditionenGueltigBis.TabIndex = 218;
            this.LabelAnzeigeEinkaufskonditionenGueltigBis.Text = "PROGSCHALTER   50";
            
            this.ButtonKundeninfoLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButtonKundeninfoLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonKundeninfoLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButtonKundeninfoLoeschen.Location = new System.Drawing.Point(23, 150);
            this.ButtonKundeninfoLoeschen.Name = "ButtonKundeninfoLoeschen";
            this.ButtonKundeninfoLoeschen.Size = new Size(404, 24);
            this.ButtonKundeninfoLoeschen.TabIndex = 207;
            this.ButtonKundeninfoLoeschen.Text = "Kundeninfos löschen, die älter als ... sind";
            this.ButtonKundeninfoLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonKundeninfoLoeschen.UseVisualStyleBackColor = true;
            this.ButtonKundeninfoLoeschen.Click += new EventHandler(this.KundenInfoPerLoeschdatumLoeschen_Click);
            
            this.LabelAnzeigeKundeninfoLoeschdatum.AutoSize = true;
            this.LabelAnzeigeKundeninfoLoeschdatum.Location = new System.Drawing.Point(450, 156);
            this.LabelAnzeigeKundeninfoLoeschdatum.Name = "LabelAnzeigeKundeninfoLoeschdatum";
            this.LabelAnzeigeKundeninfoLoeschdatum.Size = new Size(122, 13);
            this.LabelAnzeigeKundeninfoLoeschdatum.TabIndex = 208;
            this.LabelAnzeigeKundeninfoLoeschdatum.Text = "PROGSCHALTER   110";
            
            this.ButtonLagerbewegungenLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButtonLagerbewegungenLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonLagerbewegungenLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButtonLagerbewegungenLoeschen.Location = new System.Drawing.Point(23, 180);
            this.ButtonLagerbewegungenLoeschen.Name = "ButtonLagerbewegungenLoeschen";
            this.ButtonLagerbewegungenLoeschen.Size = new Size(404, 24);
            this.ButtonLagerbewegungenLoeschen.TabIndex = 215;
            this.ButtonLagerbewegungenLoeschen.Text = "Lagerbewegungen löschen, die älter als ... sind";
            this.ButtonLagerbewegungenLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonLagerbewegungenLoeschen.UseVisualStyleBackColor = true;
            this.ButtonLagerbewegungenLoeschen.Click += new EventHandler(this.LagerbewegungenPerLoeschdatumLoeschen_Click);
            
            this.LabelAnzeigeLagerbewegungenLoeschdatum.AutoSize = true;
            this.LabelAnzeigeLagerbewegungenLoeschdatum.Location = new System.Drawing.Point(450, 186);
            this.LabelAnzeigeLagerbewegungenLoeschdatum.Name = "LabelAnzeigeLagerbewegungenLoeschdatum";
            this.LabelAnzeigeLagerbewegungenLoeschdatum.Size = new Size(122, 13);
            this.LabelAnzeigeLagerbewegungenLoeschdatum.TabIndex = 216;
            this.LabelAnzeigeLagerbewegungenLoeschdatum.Text = "PROGSCHALTER   120";
            
            this.ButtonVerkaufskonditionenLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButtonVerkaufskonditionenLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonVerkaufskonditionenLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButtonVerkaufskonditionenLoeschen.Location = new System.Drawing.Point(23, 210);
            this.ButtonVerkaufskonditionenLoeschen.Name = "ButtonVerkaufskonditionenLoeschen";
            this.ButtonVerkaufskonditionenLoeschen.Size = new Size(404, 24);
            this.ButtonVerkaufskonditionenLoeschen.TabIndex = 219;
            this.ButtonVerkaufskonditionenLoeschen.Text = "Verkaufskonditionen löschen, wenn Gültig bis älter als ... ist";
            this.ButtonVerkaufskonditionenLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonVerkaufskonditionenLoeschen.UseVisualStyleBackColor = true;
            this.ButtonVerkaufskonditionenLoeschen.Click += new EventHandler(this.VerkaufskonditionenGueltigBisLoeschen_Click);
            
            this.LabelAnzeigeVerkaufskonditionenGueltigBis.AutoSize = true;
            this.LabelAnzeigeVerkaufskonditionenGueltigBis.Location = new System.Drawing.Point(450, 216);
            this.LabelAnzeigeVerkaufskonditionenGueltigBis.Name = "LabelAnzeigeVerkaufskonditionenGueltigBis";
            this.LabelAnzeigeVerkaufskonditionenGueltigBis.Size = new Size(122, 13);
            this.LabelAnzeigeVerkaufskonditionenGueltigBis.TabIndex = 220;
            this.LabelAnzeigeVerkaufskonditionenGueltigBis.Text = "PROGSCHALTER   220";
            
            this.LabelAnzeigeSonstiges.AutoSize = true;
            this.LabelAnzeigeSonstiges.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelAnzeigeSonstiges.Location = new System.Drawing.Point(23, 280);
            this.LabelAnzeigeSonstiges.Name = "LabelAnzeigeSonstiges";
            this.LabelAnzeigeSonstiges.Size = new Size(80, 16);
            this.LabelAnzeigeSonstiges.TabIndex = 226;
            this.LabelAnzeigeSonstiges.Text = "Sonstiges:";
            
            this.ButonArchivAngeboteLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButonArchivAngeboteLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButonArchivAngeboteLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButonArchivAngeboteLoeschen.Location = new System.Drawing.Point(23, 310);
            this.ButonArchivAngeboteLoeschen.Name = "ButonArchivAngeboteLoeschen";
            this.ButonArchivAngeboteLoeschen.Size = new Size(404, 24);
            this.ButonArchivAngeboteLoeschen.TabIndex = 231;
            this.ButonArchivAngeboteLoeschen.Text = "ArchivAngebote löschen, wenn Angebotsdatum älter als ... ist";
            this.ButonArchivAngeboteLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButonArchivAngeboteLoeschen.UseVisualStyleBackColor = false;
            this.ButonArchivAngeboteLoeschen.Click += new EventHandler(this.ArchivAngeboteLoeschen_Click);
            
            this.LabelAnzeigeArchivAngeboteLoeschdatum.AutoSize = true;
            this.LabelAnzeigeArchivAngeboteLoeschdatum.Location = new System.Drawing.Point(450, 316);
            this.LabelAnzeigeArchivAngeboteLoeschdatum.Name = "LabelAnzeigeArchivAngeboteLoeschdatum";
            this.LabelAnzeigeArchivAngeboteLoeschdatum.Size = new Size(116, 13);
            this.LabelAnzeigeArchivAngeboteLoeschdatum.TabIndex = 232;
            this.LabelAnzeigeArchivAngeboteLoeschdatum.Text = "PROGSCHALTER   12";

            this.ButonArchivAuftraegeLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButonArchivAuftraegeLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButonArchivAuftraegeLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButonArchivAuftraegeLoeschen.Location = new System.Drawing.Point(23, 340);
            this.ButonArchivAuftraegeLoeschen.Name = "ButonArchivAuftraegeLoeschen";
            this.ButonArchivAuftraegeLoeschen.Size = new Size(404, 24);
            this.ButonArchivAuftraegeLoeschen.TabIndex = 233;
            this.ButonArchivAuftraegeLoeschen.Text = "ArchivAufträge löschen, wenn Auftragsdatum älter als ... ist";
            this.ButonArchivAuftraegeLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButonArchivAuftraegeLoeschen.UseVisualStyleBackColor = false;
            this.ButonArchivAuftraegeLoeschen.Click += new EventHandler(this.ArchivAuftraegeLoeschen_Click);
          
            this.LabelAnzeigeArchivAuftraegeLoeschdatum.AutoSize = true;
            this.LabelAnzeigeArchivAuftraegeLoeschdatum.Location = new System.Drawing.Point(450, 346);
            this.LabelAnzeigeArchivAuftraegeLoeschdatum.Name = "LabelAnzeigeArchivAuftraegeLoeschdatum";
            this.LabelAnzeigeArchivAuftraegeLoeschdatum.Size = new Size(116, 13);
            this.LabelAnzeigeArchivAuftraegeLoeschdatum.TabIndex = 234;
            this.LabelAnzeigeArchivAuftraegeLoeschdatum.Text = "PROGSCHALTER   13";

            this.ButtonBelegeLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButtonBelegeLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonBelegeLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButtonBelegeLoeschen.Location = new System.Drawing.Point(23, 370);
            this.ButtonBelegeLoeschen.Name = "ButtonBelegeLoeschen";
            this.ButtonBelegeLoeschen.Size = new Size(404, 24);
            this.ButtonBelegeLoeschen.TabIndex = 229;
            this.ButtonBelegeLoeschen.Text = "Belege löschen, wenn Belegdatum älter als ... ist";
            this.ButtonBelegeLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonBelegeLoeschen.UseVisualStyleBackColor = false;
            this.ButtonBelegeLoeschen.Click += new EventHandler(this.BelegePerLoeschdatumLoeschen_Click);

            this.LabelAnzeigeBelegeLoeschdatum.AutoSize = true;
            this.LabelAnzeigeBelegeLoeschdatum.Location = new System.Drawing.Point(450, 376);
            this.LabelAnzeigeBelegeLoeschdatum.Name = "LabelAnzeigeBelegeLoeschdatum";
            this.LabelAnzeigeBelegeLoeschdatum.Size = new Size(116, 13);
            this.LabelAnzeigeBelegeLoeschdatum.TabIndex = 230;
            this.LabelAnzeigeBelegeLoeschdatum.Text = "PROGSCHALTER   15";
            
            this.ButtonProvisionsabrechnungenLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButtonProvisionsabrechnungenLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonProvisionsabrechnungenLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButtonProvisionsabrechnungenLoeschen.Location = new System.Drawing.Point(23, 400);
            this.ButtonProvisionsabrechnungenLoeschen.Name = "ButtonProvisionsabrechnungenLoeschen";
            this.ButtonProvisionsabrechnungenLoeschen.Size = new Size(404, 24);
            this.ButtonProvisionsabrechnungenLoeschen.TabIndex = 223;
            this.ButtonProvisionsabrechnungenLoeschen.Text = "Provisionsabrechnungen löschen, wenn Rechnungsdatum älter als ... ist";
            this.ButtonProvisionsabrechnungenLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonProvisionsabrechnungenLoeschen.UseVisualStyleBackColor = false;
            this.ButtonProvisionsabrechnungenLoeschen.Click += new EventHandler(this.ProvionsabrechnungenBisRechnungsdatumLoeschen_Click);
            
            this.LabelAnzeigeProvisionsabrechnungenLoeschdatum.AutoSize = true;
            this.LabelAnzeigeProvisionsabrechnungenLoeschdatum.Location = new System.Drawing.Point(450, 406);
            this.LabelAnzeigeProvisionsabrechnungenLoeschdatum.Name = "LabelAnzeigeProvisionsabrechnungenLoeschdatum";
            this.LabelAnzeigeProvisionsabrechnungenLoeschdatum.Size = new Size(122, 13);
            this.LabelAnzeigeProvisionsabrechnungenLoeschdatum.TabIndex = 224;
            this.LabelAnzeigeProvisionsabrechnungenLoeschdatum.Text = "PROGSCHALTER   160";
            
            this.ButtonVertreterprovisionenLoeschen.BackColor = SystemColors.ButtonHighlight;
            this.ButtonVertreterprovisionenLoeschen.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonVertreterprovisionenLoeschen.FlatStyle = FlatStyle.Flat;
            this.ButtonVertreterprovisionenLoeschen.Location = new System.Drawing.Point(23, 240);
            this.ButtonVertreterprovisionenLoeschen.Name = "ButtonVertreterprovisionenLoeschen";
            this.ButtonVertreterprovisionenLoeschen.Size = new Size(404, 24);
            this.ButtonVertreterprovisionenLoeschen.TabIndex = 228;
            this.ButtonVertreterprovisionenLoeschen.Text = "Vertreterprovisionen löschen, wenn Gültig bis älter als ... ist";
            this.ButtonVertreterprovisionenLoeschen.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonVertreterprovisionenLoeschen.UseVisualStyleBackColor = false;
            this.ButtonVertreterprovisionenLoeschen.Click += new EventHandler(this.VertreterprovisionenGueltigBisLoeschen_Click);
            
            this.LabelAnzeigeVertreterprovisionenGueltigBis.AutoSize = true;
            this.LabelAnzeigeVertreterprovisionenGueltigBis.Location = new System.Drawing.Point(450, 246);
            this.LabelAnzeigeVertreterprovisionenGueltigBis.Name = "LabelAnzeigeVertreterprovisionenGueltigBis";
            this.LabelAnzeigeVertreterprovisionenGueltigBis.Size = new Size(122, 13);
            this.LabelAnzeigeVertreterprovisionenGueltigBis.TabIndex = 227;
            this.LabelAnzeigeVertreterprovisionenGueltigBis.Text = "PROGSCHALTER   222";
            
            this.ButtonTestFuerNeugierige.BackColor = SystemColors.ButtonHighlight;
            this.ButtonTestFuerNeugierige.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonTestFuerNeugierige.FlatStyle = FlatStyle.System;
            this.ButtonTestFuerNeugierige.Location = new System.Drawing.Point(23, 490);
            this.ButtonTestFuerNeugierige.Name = "ButtonTestFuerNeugierige";
            this.ButtonTestFuerNeugierige.Size = new Size(404, 24);
            this.ButtonTestFuerNeugierige.TabIndex = 214;
            this.ButtonTestFuerNeugierige.Text = "Test für Neugierige";
            this.ButtonTestFuerNeugierige.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonTestFuerNeugierige.UseVisualStyleBackColor = false;
            this.ButtonTestFuerNeugierige.Click += new EventHandler(this.TestFuerNeugierige_Click);

            this.ButtonReorganisation.BackColor = SystemColors.ButtonHighlight;
            this.ButtonReorganisation.BackgroundImageLayout = ImageLayout.Center;
            this.ButtonReorganisation.FlatStyle = FlatStyle.Flat;
            this.ButtonReorganisation.Location = new System.Drawing.Point(23, 430);
            this.ButtonReorganisation.Name = "ButtonReorganisation";
            this.ButtonReorganisation.Size = new Size(404, 24);
            this.ButtonReorganisation.TabIndex = 235;
            this.ButtonReorganisation.Text = "Reorganisation/Plausibilitätsprüfung";
            this.ButtonReorganisation.TextAlign = ContentAlignment.MiddleLeft;
            this.ButtonReorganisation.UseVisualStyleBackColor = false;
            this.ButtonReorganisation.Click += new EventHandler(this.ReorganisationPlausibilitätsprüfung_Click);
 
            this.LabelProgrammState.Blinken = true;
            this.LabelProgrammState.BlinkFarbe = Color.Red;
            this.LabelProgrammState.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.LabelProgrammState.ForeColor = Color.Red;
            this.LabelProgrammState.Location = new System.Drawing.Point(433, 430);
            this.LabelProgrammState.Name = "LabelProgrammState";
            this.LabelProgrammState.Size = new Size(188, 24);
            this.LabelProgrammState.TabIndex = 236;
            this.LabelProgrammState.Text = "Programm arbeitet......";
            this.LabelProgrammState.TextAlign = ContentAlignment.MiddleLeft;
            this.LabelProgrammState.Visible = false;
 
            this.Controls.Add(this.LabelProgrammState);
            this.Controls.Add(this.LabelAnzeigeDatensicherungshinweis);
            this.Controls.Add(this.LabelAnzeigeStammdaten);
            this.Controls.Add(this.ButtonAdressAktivitaetenPerTerminLoeschen);
            this.Controls.Add(this.LabelAnzeigeAktivitaetenTermindatum);
            this.Controls.Add(this.ButtonEinkaufskonditionenLoeschen);
            this.Controls.Add(this.LabelAnzeigeEinkaufskonditionenGueltigBis);
            this.Controls.Add(this.ButtonKundeninfoLoeschen);
            this.Controls.Add(this.LabelAnzeigeKundeninfoLoeschdatum);
            this.Controls.Add(this.ButtonLagerbewegungenLoeschen);
            this.Controls.Add(this.LabelAnzeigeLagerbewegungenLoeschdatum);
            this.Controls.Add(this.ButtonVerkaufskonditionenLoeschen);
            this.Controls.Add(this.LabelAnzeigeVerkaufskonditionenGueltigBis);
            this.Controls.Add(this.ButtonVertreterprovisionenLoeschen);
            this.Controls.Add(this.LabelAnzeigeVertreterprovisionenGueltigBis);
            this.Controls.Add(this.LabelAnzeigeSonstiges);
            this.Controls.Add(this.ButonArchivAngeboteLoeschen);
            this.Controls.Add(this.LabelAnzeigeArchivAngeboteLoeschdatum);
            this.Controls.Add(this.ButonArchivAuftraegeLoeschen);
            this.Controls.Add(this.LabelAnzeigeArchivAuftraegeLoeschdatum);
            this.Controls.Add(this.ButtonBelegeLoeschen);
            this.Controls.Add(this.LabelAnzeigeBelegeLoeschdatum);
            this.Controls.Add(this.ButtonProvisionsabrechnungenLoeschen);
            this.Controls.Add(this.LabelAnzeigeProvisionsabrechnungenLoeschdatum);
            this.Controls.Add(this.ButtonReorganisation);
            this.Controls.Add(this.ButtonTestFuerNeugierige);

            this.HeaderText = "Datenbank TOOLS";
            this.Name = "DatabaseTools";
            this.ProgID = "P830:";
            this.Size = new Size(624, 540);
            this.ResumeLayout(false);
		    this.PerformLayout();
		}

        /// <summary>
        /// Overrides the base hook for loading view lists. It returns at once in designer mode and
        /// does nothing otherwise either, so this control loads no lists up front and reads
        /// constants only when a button is clicked.
        /// </summary>
        public override void InitViewLists()
        {
            if (this.DesignMode)
                return;
        }

        #region "Testen der Tabellen auf Lueckenlos"

        /// <summary>
        /// Physically deletes address rows whose listed text columns all equal the empty string,
        /// excluding the row with the all-zero ID. A column holding NULL does not satisfy = '' in
        /// SQL, so such rows survive. The later Gelöscht-based checks look only at addresses that
        /// still exist, so rows removed here are outside their selections.
        /// </summary>
        public void ADRESSENprüfen()
        {
            string sqlquery = @"BEGIN 
	DELETE FROM $ADRESSEN$ WHERE Matchcode = ''
		AND Titel = '' 
		AND Anrede = '' 
       AND Zuname = '' 
		AND Vorname = '' 
		AND Strasse = '' 
       AND Land = '' 
		AND PLZ = '' 
       AND Ort = '' 
		AND Name2 = '' 
		AND Name3 = '' 
       AND ID<> '{00000000-0000-0000-0000-000000000000}' 
END";
            // Placeholders written as $NAME$ are swapped for real table names; every query in this
            // control passes through this step before it runs.
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            // Nothing here catches errors. An exception travels up to the reorganisation handler,
            // which has no try either, and stops the remaining steps there.
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Removes activities whose Kontakt points to an address flagged as deleted (Gelöscht not
        /// zero), leaving out the all-zero ID from the subquery.
        /// </summary>
        public void AKTIVITAETENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $AKTIVITAETEN$ WHERE Kontakt IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Reads PROGSCHALTER 10 four times and once more for the dialog, each read a separate
        /// query. It compares the Termin column against the rebuilt date.
        /// </summary>
        private void AdressAktivitaetenPerTermindatumLoeschen_Click(object sender, System.EventArgs e)
        {
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Aktivitäten gelöscht, deren Termin älter als das angezeigte Datum ist
            LabelAnzeigeAktivitaetenTermindatum.Text = GetKonstantenWert("PROGSCHALTER", 10);
            // The Substring calls below reach up to index 9, so at least 10 characters are needed.
            // Shorter values, including the empty string GetKonstantenWert returns on a missing
            // row or read error, end the handler with no message.
            if (LabelAnzeigeAktivitaetenTermindatum.Text.Length < 10) return;
            // Rebuilds the stored value "AA.BB.CCCC" as "CCCC-AA-BB 00:00:00.000": characters 6–9
            // first, then 0–1, then 3–4. Characters 2 and 5 are skipped, so any single separator
            // character works, and anything after index 9 is ignored.
            string datum = GetKonstantenWert("PROGSCHALTER", 10).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 10).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 10).Substring(3, 2) + " " + "00:00:00.000";
            // The dialog shows the raw stored value, not the reordered string that goes into the
            // SQL.
            DialogResult result = MessageBox.Show("Eingetragenes Löschdatum in PROGSCHALTER 10\n\n" + GetKonstantenWert("PROGSCHALTER", 10) + "\n\ndurchführen JA/NEIN", "Aktivitäten   L ö s c h d a t u m", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            // Doubling single quotes keeps the literal closed. The comparison is strict, so rows
            // stamped exactly at midnight of the cutoff day are kept.
            string sql = "DELETE FROM $AKTIVITAETEN$ WHERE Termin < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                // The DELETE actually runs here through ExecuteSQLQuery, with table names resolved
                // again on the original string.
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                // All exceptions are caught and reported here, and execution then continues to the
                // closing message.
                MessageBox.Show("Fehler beim Aktivitäten löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Shown after both success and failure, so it only signals that the handler finished.
            MessageBox.Show("Programm beendet", "Aktivitäten per Löschdatum gelöscht", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Deletes offers of flagged customers first and then positions. That order lets the second
        /// statement also remove the positions of offers that the first statement just deleted,
        /// because their IDs are no longer in the ANGEBOTE subquery.
        /// </summary>
        public void ANGEBOTEprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $ANGEBOTE$ WHERE KundenID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
            // NOT IN compares each position's Auftrag with the subquery's ID list. A position is
            // removed when its Auftrag is not among those IDs.
            sqlquery = @"BEGIN 
DELETE FROM $ANGEBOTSPOSITIONEN$ where Auftrag NOT IN (SELECT ID FROM $ANGEBOTE$ WHERE Auftrag = ID) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// One batch with two DELETEs: a contact-person link is removed when either its KontaktID
        /// or its AnsprechpartnerID points to a flagged address.
        /// </summary>
        public void ANSPRECHPARTNERprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $ANSPRECHPARTNER$ WHERE KontaktID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
DELETE FROM $ANSPRECHPARTNER$ WHERE AnsprechpartnerID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Same two-step pattern as ANGEBOTEprüfen on the archive tables: heads of flagged
        /// customers first, then positions whose Auftrag is no longer among the archive head IDs.
        /// </summary>
        public void ARCHIVANGEBOTEprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $ARCHIVANGEBOTE$ WHERE KundenID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
            sqlquery = @"BEGIN 
DELETE FROM $ARCHIVANGEBOTSPOSITIONEN$ WHERE Auftrag NOT IN (SELECT ID FROM $ARCHIVANGEBOTE$ WHERE Auftrag = ID) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Purge handler for archived offers, driven by PROGSCHALTER 12 and compared against
        /// Angebotsdatum. It uses the same length guard, date reordering and confirmation as the
        /// activities handler.
        /// </summary>
        private void ArchivAngeboteLoeschen_Click(object sender, System.EventArgs e)
        {
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Angebote gelöscht, die älter als das angezeigte Datum sind
            LabelAnzeigeArchivAngeboteLoeschdatum.Text = GetKonstantenWert("PROGSCHALTER", 12);
            // Values shorter than 10 characters end the handler silently, before any substring
            // could fail.
            if (LabelAnzeigeArchivAngeboteLoeschdatum.Text.Length < 10) return;
            string datum = GetKonstantenWert("PROGSCHALTER", 12).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 12).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 12).Substring(3, 2) + " " + "00:00:00.000";
            DialogResult result = MessageBox.Show("Eingetragenes Löschdatum in PROGSCHALTER 12\n\n" + GetKonstantenWert("PROGSCHALTER", 12) + "\n\ndurchführen JA/NEIN", "ArchivAngebote   L ö s c h d a t u m", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            // Deletes only archive heads; the archive positions are handled by
            // ARCHIVANGEBOTEprüfen during reorganisation, which removes positions whose head is
            // gone.
            string sql = "DELETE FROM $ARCHIVANGEBOTE$ WHERE Angebotsdatum < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                // The error is reported and the closing message below still appears.
                MessageBox.Show("Fehler beim ArchivAngebote löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            MessageBox.Show("Programm beendet", "ArchivAngebote per Löschdatum gelöscht", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Positions are cleaned before the heads here, the reverse of ANGEBOTEprüfen. Positions
        /// that belong to heads removed by the second statement therefore stay until the next run.
        /// </summary>
        public void ARCHIVAUFTRÄGEprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $ARCHIVAUFTRAGSPOSITIONEN$ WHERE Auftrag NOT IN (SELECT ID FROM $ARCHIVAUFTRÄGE$ WHERE Auftrag = ID) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
            sqlquery = @"BEGIN 
DELETE FROM $ARCHIVAUFTRÄGE$ WHERE KundenID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Purge handler for archived orders, driven by PROGSCHALTER 13 and compared against
        /// Auftragsdatum.
        /// </summary>
        private void ArchivAuftraegeLoeschen_Click(object sender, System.EventArgs e)
        {
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Aufträge gelöscht, die älter als das angezeigte Datum sind
            LabelAnzeigeArchivAuftraegeLoeschdatum.Text = GetKonstantenWert("PROGSCHALTER", 13);
            // Guards the substring positions used below; short or empty values end the handler
            // without a message.
            if (LabelAnzeigeArchivAuftraegeLoeschdatum.Text.Length < 10) return;
            string datum = GetKonstantenWert("PROGSCHALTER", 13).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 13).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 13).Substring(3, 2) + " " + "00:00:00.000";
            DialogResult result = MessageBox.Show("Eingetragenes Löschdatum in PROGSCHALTER 13\n\n" + GetKonstantenWert("PROGSCHALTER", 13) + "\n\ndurchführen JA/NEIN", "ArchivAuftraege   L ö s c h d a t u m", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            // Only the archive order heads are deleted; matching positions go later via
            // ARCHIVAUFTRÄGEprüfen.
            string sql = "DELETE FROM $ARCHIVAUFTRÄGE$ WHERE Auftragsdatum < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim ArchivAufträge löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            MessageBox.Show("Programm beendet", "ArchivAufträge per Löschdatum gelöscht", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Removes batch-number rows of articles flagged as deleted, excluding the all-zero article
        /// ID from the subquery.
        /// </summary>
        public void ARTIKEL_BATCHNUMMERprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $ARTIKELBATCHNUMMER$ WHERE ArtikelID in (SELECT ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Two passes over EINKAUFSPREISE: first by flagged article, then by flagged supplier
        /// address in the Lieferant column. A row matching both is simply gone before the second
        /// pass.
        /// </summary>
        public void ARTIKEL_EINKAUFSPREISEprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $EINKAUFSPREISE$ WHERE ArtikelID in (SELECT ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
            sqlquery = @"BEGIN 
DELETE FROM $EINKAUFSPREISE$ WHERE Lieferant in (SELECT ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Removes foreign-language article texts of flagged articles.
        /// </summary>
        public void ARTIKEL_FREMDSPACHEprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $ARTIKELFREMDSPRACHE$ WHERE ArtikelID in (SELECT ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Removes price-list rows of flagged articles.
        /// </summary>
        public void ARTIKEL_Preislistenprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $PREISLISTEN$ WHERE ArtikelID in (SELECT ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Removes tiered-price rows of flagged articles.
        /// </summary>
        public void ARTIKEL_STAFFELPREISEprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $ARTIKELSTAFFELPREIS$ WHERE ArtikelID in (SELECT ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Removes additional article data of flagged articles.
        /// </summary>
        public void ARTIKEL_ZUSATZDATENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $ARTIKELZUSATZDATEN$ WHERE ArtikelID in (SELECT ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Positions first, then order heads of flagged customers, the same order as the archive
        /// version. Positions of heads removed in the second step wait for a later run.
        /// </summary>
        public void AUFTRÄGEprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $AUFTRAGSPOSITIONEN$ WHERE Auftrag NOT IN (SELECT ID FROM $AUFTRÄGE$ WHERE Auftrag = ID) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
            sqlquery = @"BEGIN 
DELETE FROM $AUFTRÄGE$ WHERE KundenID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Applies one cutoff, PROGSCHALTER 15, to five head tables in turn: AB, AN, BE, LI and RE.
        /// Each DELETE has its own try, so a failure on one table is reported and the next table is
        /// still processed. Unlike most handlers, it shows no closing message, and positions are
        /// left to the BELEGE_POSITIONEN_* checks.
        /// </summary>
        private void BelegePerLoeschdatumLoeschen_Click(object sender, System.EventArgs e)
        {
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Belege gelöscht, die älter als das angezeigte Datum sind
            LabelAnzeigeBelegeLoeschdatum.Text = GetKonstantenWert("PROGSCHALTER", 15);
            // Short or empty values end the handler before any table is touched.
            if (LabelAnzeigeBelegeLoeschdatum.Text.Length < 10) return;
            string datum = GetKonstantenWert("PROGSCHALTER", 15).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 15).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 15).Substring(3, 2) + " " + "00:00:00.000";
            // One confirmation covers all five tables.
            DialogResult result = MessageBox.Show("Eingetragenes Löschdatum in PROGSCHALTER 15\n\n" + GetKonstantenWert("PROGSCHALTER", 15) + "\n\ndurchführen JA/NEIN", "Belege (AB, AN, BE, LI, RE)   L ö s c h d a t u m", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            // First of five statements built on the same date literal; only the table placeholder
            // changes between them.
            string sql = "DELETE FROM $BELEGE_AB$ WHERE Belegdatum < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim BELEGE löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Runs even if the previous table's delete failed.
            sql = "DELETE FROM $BELEGE_AN$ WHERE Belegdatum < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim BELEGE löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Third table, same cutoff and Belegdatum column.
            sql = "DELETE FROM $BELEGE_BE$ WHERE Belegdatum < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim BELEGE löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Fourth table, same cutoff.
            sql = "DELETE FROM $BELEGE_LI$ WHERE Belegdatum < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim BELEGE löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Last table; after its try/catch the handler simply returns.
            sql = "DELETE FROM $BELEGE_RE$ WHERE Belegdatum < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim BELEGE löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        
        /// <summary>
        /// Removes AB positions whose BelegID no longer matches any AB head, which clears the
        /// positions left behind by the Belege purge button.
        /// </summary>
        public void BELEGE_POSITIONEN_ABprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $BELEGE_AB_POSITIONEN$ WHERE BelegID NOT IN (SELECT ID FROM $BELEGE_AB$) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Same orphan removal for AN positions against AN heads.
        /// </summary>
        public void BELEGE_POSITIONEN_ANprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $BELEGE_AN_POSITIONEN$ WHERE BelegID NOT IN (SELECT ID FROM $BELEGE_AN$) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Same orphan removal for BE positions against BE heads.
        /// </summary>
        public void BELEGE_POSITIONEN_BEprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $BELEGE_BE_POSITIONEN$ WHERE BelegID NOT IN (SELECT ID FROM $BELEGE_BE$) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Same orphan removal for LI positions against LI heads.
        /// </summary>
        public void BELEGE_POSITIONEN_LIprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $BELEGE_LI_POSITIONEN$ WHERE BelegID NOT IN (SELECT ID FROM $BELEGE_LI$) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Same orphan removal for RE positions against RE heads.
        /// </summary>
        public void BELEGE_POSITIONEN_REprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $BELEGE_RE_POSITIONEN$ WHERE BelegID NOT IN (SELECT ID FROM $BELEGE_RE$) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Heads of flagged customers first, then positions whose Auftrag is not among the
        /// remaining BESTELLUNGEN IDs, so positions of just-deleted heads are caught in the same
        /// call.
        /// </summary>
        public void BESTELLUNGENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $BESTELLUNGEN$ WHERE KundenID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
            sqlquery = @"BEGIN 
DELETE FROM $BESTELLPOSITIONEN$ WHERE Auftrag NOT IN (SELECT ID FROM $BESTELLUNGEN$ WHERE Auftrag = ID) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// One batch removes order proposals when either the article or the supplier address is
        /// flagged as deleted.
        /// </summary>
        public void BESTELLVORSCHLAGprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $BESTELLVORSCHLAG$ WHERE ArtikelID IN (Select ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
DELETE FROM $BESTELLVORSCHLAG$ WHERE LieferantID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Datenbankänderungen durchführen (einmalig)
        /// </summary>
        public void DATENBANKAENDERUNGENprüfen()
        {
            // Reads the stored database version through MasterDaten. Every block below runs only
            // when Major > 1, Minor < 4 and Build < 5: for example 2.3.4 runs all of them, while
            // 2.4.0, 2.3.5 and 1.9.0 run none.
            MasterDaten datacomponent = new MasterDaten(this._FirmenDaten.Database.ServerConnection.CurrentDatabase);
            string sqlquery = " ";

            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Setting the column to NOT NULL makes SQL Server reject the statement if any
                    // existing row holds NULL there, and that exception propagates to the caller.
                    sqlquery = @"ALTER TABLE $AKTIVITAETEN$ ALTER COLUMN Bemerkung nvarchar(3000) not null";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Same column-type change for the Bezeichnung column of KONSTANTEN, with the
                    // same NOT NULL condition on existing rows.
                    sqlquery = @"ALTER TABLE $KONSTANTEN$ ALTER COLUMN Bezeichnung nvarchar(100) not null";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Renames a column only if the catalogue still lists it under the old name, so
                    // repeated runs are harmless. The quoted literal in the select list plays no
                    // part; EXISTS only checks whether any row is returned.
                    sqlquery = @"if (exists (select 'Gruppe' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$ADRESSEN$' and c.name = 'Art')) begin EXEC SP_RENAME '$ADRESSEN$.Art', 'Adressart' end";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Guarded rename of the second address column, following the same existence
                    // test as above.
                    sqlquery = @"if (exists (select 'Gruppe' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$ADRESSEN$' and c.name = 'Gruppe')) begin EXEC SP_RENAME '$ADRESSEN$.Gruppe', 'Adressgruppe' end";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Guarded rename on EINKAUFSPREISE, done only while the old column name is
                    // still present.
                    sqlquery = @"if (exists (select 'Einkaufspreisteile' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$EINKAUFSPREISE$' and c.name = 'Einkaufspreisteile')) begin EXEC SP_RENAME '$EINKAUFSPREISE$.Einkaufspreisteile', 'Lieferant_Einkaufspreis' end";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Second guarded rename on EINKAUFSPREISE, following the same pattern.
                    sqlquery = @"if (exists (select 'Einstandspreisteile' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$EINKAUFSPREISE$' and c.name = 'Einstandspreisteile')) begin EXEC SP_RENAME '$EINKAUFSPREISE$.Einstandspreisteile', 'Lieferant_Einstandspreis' end";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Guarded rename on ARTIKEL.
                    sqlquery = @"if (exists (select 'Garantierpreis' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$ARTIKEL$' and c.name = 'Garantierpreis')) begin EXEC SP_RENAME '$ARTIKEL$.Garantierpreis', 'Garantiepreis' end";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Guarded rename on ARTIKELZUSATZDATEN; the old name in the check must match
                    // the catalogue exactly or nothing happens.
                    sqlquery = @"if (exists (select 'Kalkulatinszeit' from syscolumns as c, sysobjects as o where c.id = o.id and o.name = '$ARTIKELZUSATZDATEN$' and c.name = 'Kalkulatinszeit')) begin EXEC SP_RENAME '$ARTIKELZUSATZDATEN$.Kalkulatinszeit', 'Kalkulationszeit' end";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Drops the table only when sysobjects still lists it, so a second run does
                    // nothing.
                    sqlquery = @"if (exists (select * from sysobjects as o where o.name = '$ADRESSEN$_WerbeCodes')) begin DROP TABLE $ADRESSEN$_WerbeCodes end";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
        }
        
  
        /// <summary>
        /// Purge handler for purchase conditions, driven by PROGSCHALTER 50 and compared against
        /// GültigBis. It shows no closing message on success.
        /// </summary>
        private void EinkaufskonditionenGueltigBisLoeschen_Click(object sender, System.EventArgs e)
        {
            LabelAnzeigeEinkaufskonditionenGueltigBis.Text = GetKonstantenWert("PROGSCHALTER", 50);
            // Checked before the reordering below so that no substring call can fail on a short
            // value.
            if (LabelAnzeigeEinkaufskonditionenGueltigBis.Text.Length < 10) return;
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Einkaufskonditionen gelöscht,
            // die älter als das angezeigte Datum sind
            string datum = GetKonstantenWert("PROGSCHALTER", 50).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 50).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 50).Substring(3, 2) + " " + "00:00:00.000";
            DialogResult result = MessageBox.Show("Eingetragenes GültigBIS Datum in PROGSCHALTER 50\n\n" +
            GetKonstantenWert("PROGSCHALTER", 50) + "\n\ndurchführen JA/NEIN", "Einkaufskonditionen   G ü l t i g  b i s", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

            if (result != DialogResult.Yes)
                return;
            // The OR clause also deletes every row whose LieferantID is the all-zero ID, whatever
            // its date.
            string sql = "DELETE FROM $EINKAUFSKONDITIONEN$ WHERE GültigBis < '" + datum.Replace("'", "''") + "' OR LieferantID = " 
                + "'00000000-0000-0000-0000-000000000000'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                // Failures are reported here; success ends silently.
                MessageBox.Show("Fehler beim Einkaufskonditionen löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Two passes: conditions of flagged supplier addresses, then conditions of flagged
        /// articles.
        /// </summary>
        public void EINKAUFSKONDITIONENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $EINKAUFSKONDITIONEN$ WHERE LieferantID in (SELECT ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
            sqlquery = @"BEGIN 
DELETE FROM $EINKAUFSKONDITIONEN$ WHERE ArtikelID in (SELECT ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }



        /// <summary>
        /// Einstellungen/Konstanten lesen
        /// </summary>
        private string GetKonstantenWert(string Kennung, int KonstantenNummer)
        {
            // Returns the Wert of the first KONSTANTEN row matching Kennung and Nummer, or the
            // empty string when no row matches or any error occurs. Errors also raise a message
            // box, so callers that read the same value several times can show the box several
            // times.
            string sWert = "";
            string sqlquery = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung='#KENNUNG#' AND Nummer=#KONSTNR#";
            // Kennung goes into a quoted literal with single quotes doubled; the number is an int
            // and needs no escaping.
            sqlquery = sqlquery.Replace("#KENNUNG#", Kennung.ToString().Replace("'", "''"));
            sqlquery = sqlquery.Replace("#KONSTNR#", KonstantenNummer.ToString());
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                // Uses the server connection through its IDbConnection interface. An object that
                // does not implement it throws here, and the catch below handles that.
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                IDataReader idr = command.ExecuteReader();
                if (idr.Read() == true)
                {
                    {
                        // Convert.ToString turns a database NULL into the empty string, which the
                        // callers' length guards then reject.
                        sWert = Convert.ToString(idr["Wert"]);
                    }
                }
                idr.Close();
            }
            catch
            {
                MessageBox.Show("Fehler beim Lesen von Konstanten", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return sWert;
        }


        /// <summary>
        /// Konstanten anlegen bzw. korrigieren (einmalig)
        /// </summary>
        public void KONSTANTENprüfen()
        {
            // Seeds and corrects KONSTANTEN rows behind the same version gate as
            // DATENBANKAENDERUNGENprüfen. Every insert is wrapped in a count check, so existing
            // rows keep their values and only missing ones are added.
            MasterDaten datacomponent = new MasterDaten(this._FirmenDaten.Database.ServerConnection.CurrentDatabase);
            string sqlquery = " ";

            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'AUFTRAGART' AND Nummer = 0) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'AUFTRAGART', 'Auftragsart 00', ' ', 0, 0) END";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                // This block alone requires Build > 5 under the same Major and Minor test. It runs
                // exactly when the Build < 5 blocks are skipped, and a build of exactly 5 runs no
                // block at all.
                if (datacomponent.Version.Build > 5)
                {
                    // Adds ETIKETTNR 1 to 7 individually, each only if missing. Steuerkonstante is
                    // 1 for numbers 1–5 and 0 for 6–7, and the backslashes in the verbatim string
                    // are stored literally.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 1) = 0 
	BEGIN 
		INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) 
		VALUES(NEWID(), 'ETIKETTNR', 'Schlaufenetikett', 'C:\GalleLin Daten\Dateien\ETIK1.CSV', 1, 1) 
	END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 2) = 0 
	BEGIN 
		INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) 
		VALUES(NEWID(), 'ETIKETTNR', 'Etikettenaufkleber', 'C:\GalleLin Daten\Dateien\ETIK2', 2, 1) 
	END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 3) = 0 
	BEGIN 
		INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) 
		VALUES(NEWID(), 'ETIKETTNR', 'Schlaufenetikett 2', 'C:\GalleLin Daten\Dateien\ETIK3', 3, 1) 
	END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 4) = 0 
	BEGIN 
		INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) 
		VALUES(NEWID(), 'ETIKETTNR', 'Etikettenaufkleber 2', 'C:\GalleLin Daten\Dateien\ETIK4', 4, 1) 
	END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 5) = 0 
	BEGIN 
		INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) 
		VALUES(NEWID(), 'ETIKETTNR', 'Globale Etikettendatei', 'C:\GalleLin Daten\Dateien\ETIK5.DBF', 5, 1) 
	END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 6) = 0 
	BEGIN 
		INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) 
		VALUES(NEWID(), 'ETIKETTNR', 'Etikettendatei im DBF-Format', 'C:\GalleLin Daten\Dateien\ETIK6.DBF', 6, 0) 
	END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'ETIKETTNR' AND Nummer = 7) = 0 
	BEGIN 
		INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) 
		VALUES(NEWID(), 'ETIKETTNR', 'Etikettendatei im CSV-Format', 'C:\GalleLin Daten\Dateien\ETIK7.CSV', 7, 0) 
	END";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Moves rows 1, 2 and 99 from Kennung PFADNAMEN to PFADNAME by update, so
                    // their stored values are kept.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 1) != 0
	BEGIN 
		UPDATE $KONSTANTEN$ SET Kennung = 'PFADNAME' where Kennung = 'PFADNAMEN' AND Nummer = 1 
	END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 2) != 0
	BEGIN 
		UPDATE $KONSTANTEN$ SET Kennung = 'PFADNAME' where Kennung = 'PFADNAMEN' AND Nummer = 2 
	END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 99) != 0
	BEGIN 
		UPDATE $KONSTANTEN$ SET Kennung = 'PFADNAME' where Kennung = 'PFADNAMEN' AND Nummer = 99 
	END";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Runs after the renames above. Numbers 1, 2 and 99 no longer carry the old
                    // Kennung by then, so in practice only a leftover row 98 can match here.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 1) != 0BEGIN 
DELETE FROM $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 1 
END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 2) != 0BEGIN 
DELETE FROM $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 2 
END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 98) != 0BEGIN 
DELETE FROM $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 98 
END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 99) != 0BEGIN 
DELETE FROM $KONSTANTEN$ where Kennung = 'PFADNAMEN' AND Nummer = 99 
END";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Adds PFADNAME 96 for CSV files if missing, then reads it back. An empty
                    // stored value leads to creating a fixed directory on the machine running this
                    // code; CreateDirectory does nothing if it already exists.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 96) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für .csv Dateien', 'C:\GalleLin Daten\Dateien\CSV', 96, 0) END";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                    // Lesen Verzeichnis für .csv Dateien Einstellungen/Konstanten
                    string pfadeinstellungen = "";
                    string sqlquery1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 96";
                    sqlquery1 = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery1);
                    string pfadeinstellungenCSVDateien = (string)_FirmenDaten.Database.ServerConnection.ExecuteScalar(sqlquery1);
                    pfadeinstellungen = pfadeinstellungenCSVDateien;
                    if (pfadeinstellungen == "")
                    {
                        pfadeinstellungen = @"C:\GALLELIN Daten\Dateien\CSV";
                        System.IO.Directory.CreateDirectory(pfadeinstellungen);
                    }
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Same insert-then-read sequence for PFADNAME 97, the MLS directory that
                    // MLSDateienVerzeichnisLesen reads later.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 97) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für .mls Dateien', 'C:\GalleLin Daten\Dateien\MLS', 97, 0) END";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                    // Lesen Verzeichnis für .mls Dateien Einstellungen/Konstanten
                    string pfadeinstellungen = "";
                    string sqlquery1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 97";
                    sqlquery1 = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery1);
                    string pfadeinstellungenMLSDateien = (string)_FirmenDaten.Database.ServerConnection.ExecuteScalar(sqlquery1);
                    pfadeinstellungen = pfadeinstellungenMLSDateien;
                    if (pfadeinstellungen == "")
                    {
                        pfadeinstellungen = @"C:\GALLELIN Daten\Dateien\MLS";
                        System.IO.Directory.CreateDirectory(pfadeinstellungen);
                    }
                }
            }
            // Local variable that hides the field of the same name for the rest of this method.
            string GalleLinDatenVerzeichnis = @"C:\\GalleLin Daten";
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Adds PFADNAME 98 if missing and reads it back. An empty stored value is
                    // replaced by a fixed default directly in the table.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 98) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für GalleLin Datenverzeichnis', 'C:\GalleLin Daten', 98, 0) END";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                    // Lesen Datenverzeichnis Einstellungen/Konstanten
                    string sqlquery1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 98";
                    sqlquery1 = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery1);
                    string ML_Soft_Datenordner = (string)_FirmenDaten.Database.ServerConnection.ExecuteScalar(sqlquery1);
                    GalleLinDatenVerzeichnis = ML_Soft_Datenordner;
                    if (GalleLinDatenVerzeichnis == "")
                    {
                        sqlquery = "UPDATE $KONSTANTEN$ SET Wert='C:\\GalleLin Daten' WHERE Kennung = 'PFADNAME' AND NUMMER =98";
                        sqlquery = sqlquery.Replace("C:\\GalleLin Daten", "C:\\GalleLin Daten");
                        sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                        _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                    }
                }
            }
            // Local variable, set below from PFADNAME 99.
            string GalleLinAusgabeDaten = @"C:\GalleLin Daten";
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Adds PFADNAME 99, the backup directory, if missing. The row is inserted with
                    // the exact Bezeichnung that DatensicherungBackup filters on, so the backup
                    // can find it.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PFADNAME' AND Nummer = 99) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PFADNAME', 'Pfadname für GalleLin Datenbanksicherungen', 'C:\GalleLin Daten', 99, 0) END ";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                    // Lesen Datensicherungsverzeichnis Einstellungen/Konstanten
                    string sqlquery1 = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 99";
                    sqlquery1 = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery1);
                    string ML_Soft_Datenordner = (string)_FirmenDaten.Database.ServerConnection.ExecuteScalar(sqlquery1);
                    GalleLinAusgabeDaten = ML_Soft_Datenordner;
                    if (GalleLinAusgabeDaten == "")
                    {
                        // Writes the fixed default into row 99 when its value is empty; in this
                        // regular string literal each doubled backslash is one backslash.
                        sqlquery = "UPDATE $KONSTANTEN$ SET Wert='C:\\GalleLin Daten' WHERE Kennung = 'PFADNAME' AND NUMMER = 99";
                        sqlquery = sqlquery.Replace("C:\\GalleLin Daten", "C:\\GalleLin Daten");
                        sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                        _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                    }
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Adds PRJSCHALTER 101 with a generated ID and 102 with a fixed ID, each only
                    // when no row with that Kennung and Nummer exists.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PRJSCHALTER' AND Nummer = 101) = 0 
	BEGIN 
		INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) 
		VALUES(NEWID(), 'PRJSCHALTER', 'Liefermenge anzeigen J/N', 'J', 101, 0) 
	END 
IF (select count(*) from $KONSTANTEN$ where Kennung = 'PRJSCHALTER' AND Nummer = 102) = 0 
	BEGIN 
		INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) 
		VALUES('{00000000-0000-0000-0000-000000000502}', 'PRJSCHALTER', 'Auftragsbezeichnung anzeigen J/N', 'N', 102, 0) 
	END";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Deletes PROGSCHALTER 1 if present; the count check only avoids running an
                    // empty DELETE.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 1) != 0	BEGIN 
		DELETE FROM $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 1 
    END";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
            if (datacomponent.Version.Major > 1 && datacomponent.Version.Minor < 4)
            {
                if (datacomponent.Version.Build < 5)
                {
                    // Seeds the ten PROGSCHALTER rows the purge buttons read: 10, 12, 13, 15, 50,
                    // 110, 120, 160, 220 and 222. Each default uses the dotted two-two-four
                    // character layout that the handlers' substring positions expect, and each
                    // insert runs only if its row is missing.
                    sqlquery = @"IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 10) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Aktivitäten löschen, wenn Termin älter als ... ist', '01.01.2000', 10, 0) END IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 12) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'ArchivAngebote löschen, wenn Angebotsdatum älter als ... ist', '01.01.2000', 12, 0) END IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 13) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'ArchivAufträge löschen, wenn Auftragsdatum älter als ... ist', '01.01.2000', 13, 0) END IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 15) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Belege (AB, AN, BE, LI, RE) löschen, wenn Belegdatum älter als ... ist', '01.01.2000', 15, 0) END IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 50) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Einkaufskonditionen löschen, wenn Gültig bis älter', '01.01.2020', 50, 0) END IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 110) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Kundeninfos löschen, die älter als ... sind', '01.01.2000', 110, 0) END IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 120) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Lagerbewegungen löschen, die älter als ... sind', '01.01.2000', 120, 0) END IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 160) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Provisionsabrechnungen löschen, wenn Rechnungsdatum älter als ... ist.', '01.01.2000', 160, 0) END IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 220) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Verkaufskonditionen löschen, wenn Gültig bis älter', '01.01.2020', 220, 0) END IF (select count(*) from $KONSTANTEN$ where Kennung = 'PROGSCHALTER' AND Nummer = 222) = 0 BEGIN INSERT INTO [$KONSTANTEN$]([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES(NEWID(), 'PROGSCHALTER', 'Vertreterprovisionen löschen, wenn Gültig bis älter', '01.01.2000', 222, 0) END ";
                    sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
                    _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
                }
            }
        }
        
        /// <summary>
        /// Removes additional customer data whose KontaktID is a flagged address.
        /// </summary>
        public void KUNDENDATENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $KUNDENZUSATZDATEN$ WHERE KontaktID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Removes customer info rows of flagged customers. The purge button below uses a date
        /// instead.
        /// </summary>
        public void KUNDENINFOprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $KUNDENINFO$ WHERE KundenID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Purge handler for customer info, driven by PROGSCHALTER 110. It compares against the
        /// Rechnungsdatum column of KUNDENINFO and shows no closing message on success.
        /// </summary>
        private void KundenInfoPerLoeschdatumLoeschen_Click(object sender, System.EventArgs e)
        {
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Kundeninfos gelöscht, die älter als das angezeigte Datum
            LabelAnzeigeKundeninfoLoeschdatum.Text = GetKonstantenWert("PROGSCHALTER", 110);
            // Short or empty stored values end the handler before the substring calls.
            if (LabelAnzeigeKundeninfoLoeschdatum.Text.Length < 10) return;
            string datum = GetKonstantenWert("PROGSCHALTER", 110).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 110).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 110).Substring(3, 2) + " " + "00:00:00.000";
            DialogResult result = MessageBox.Show("Eingetragenes Löschdatum in PROGSCHALTER 110\n\n" + GetKonstantenWert("PROGSCHALTER", 110) + "\n\ndurchführen JA/NEIN", "Kundeninfo   L ö s c h d a t u m", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            // Only KUNDENINFO rows are affected; the cutoff literal has quotes doubled like the
            // other handlers.
            string sql = "DELETE FROM $KUNDENINFO$ WHERE Rechnungsdatum < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                // This handler's error box uses its own caption, unlike the others.
                MessageBox.Show("Fehler beim Kundeninfo löschen", "F E H L E R", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Purge handler for stock movements, driven by PROGSCHALTER 120 and compared against the
        /// Datum column.
        /// </summary>
        private void LagerbewegungenPerLoeschdatumLoeschen_Click(object sender, System.EventArgs e)
        {
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Lagerbewegungen gelöscht, die älter als das angezeigte Datum sind
            LabelAnzeigeLagerbewegungenLoeschdatum.Text = GetKonstantenWert("PROGSCHALTER", 120);
            // Same 10-character guard that protects the substring positions.
            if (LabelAnzeigeLagerbewegungenLoeschdatum.Text.Length < 10) return;
            string datum = GetKonstantenWert("PROGSCHALTER", 120).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 120).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 120).Substring(3, 2) + " " + "00:00:00.000";
            DialogResult result = MessageBox.Show("Eingetragenes Löschdatum in PROGSCHALTER 120\n\n" 
                + GetKonstantenWert("PROGSCHALTER", 120) + "\n\ndurchführen JA/NEIN", "Lagerbewegungen   L ö s c h d a t u m", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            // Stock movements strictly before midnight of the cutoff day are removed.
            string sql = "DELETE FROM $LAGERBEWEGUNGEN$ WHERE Datum < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim Lagerbewegungen löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Reached after both success and the error box, like the activities handler's closing
            // message.
            MessageBox.Show("Lagerbewegungen per Löschdatum gelöscht", "I n f o r m a t i o n", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Removes stock quantities of flagged articles.
        /// </summary>
        public void LAGERMENGENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $LAGERMENGEN$ WHERE ArtikelID IN (Select ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Removes additional supplier data whose KontaktID is a flagged address.
        /// </summary>
        public void LIEFERANTENDATENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $LIEFERANTENZUSATZDATEN$ WHERE KontaktID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Removes material records of flagged customers. In the reorganisation sequence it runs
        /// after the material positions check, so positions of heads removed here remain until the
        /// next run.
        /// </summary>
        public void MATERIALERFASSUNGprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $MATERIAL$ WHERE KundenID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }
        
        /// <summary>
        /// Removes material positions whose Auftrag is not among the MATERIAL IDs returned by the
        /// subquery.
        /// </summary>
        public void MATERIALERFASSUNGPOSITIONENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $MATERIALPOSITIONEN$ WHERE Auftrag NOT IN (SELECT ID FROM $MATERIAL$ WHERE Auftrag = ID) 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Removes additional employee data whose KontaktID is a flagged address.
        /// </summary>
        public void MITARBEITERDATENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $MITARBEITERZUSATZDATEN$ WHERE KontaktID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Removes commission rows whose VertreterID is a flagged address.
        /// </summary>
        public void PROVISIONENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $PROVISIONEN$ WHERE VertreterID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Purge handler for commission statements, driven by PROGSCHALTER 160. It deletes from
        /// PROVISIONEN by Rechnungsdatum and shows no closing message on success.
        /// </summary>
        private void ProvionsabrechnungenBisRechnungsdatumLoeschen_Click(object sender, System.EventArgs e)
        {
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Provisionsabrechnungen gelöscht,
            // die älter als das angezeigte Datum sind
            LabelAnzeigeProvisionsabrechnungenLoeschdatum.Text = GetKonstantenWert("PROGSCHALTER", 160);
            // Short or empty stored values end the handler silently.
            if (LabelAnzeigeProvisionsabrechnungenLoeschdatum.Text.Length < 10) return;
            string datum = GetKonstantenWert("PROGSCHALTER", 160).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 160).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 160).Substring(3, 2) + " " + "00:00:00.000";
            DialogResult result = MessageBox.Show("Eingetragenes Löschdatum in PROGSCHALTER 160\n\n" +
            GetKonstantenWert("PROGSCHALTER", 160) + "\n\ndurchführen JA/NEIN", "Provisionsabrechnungen   L ö s c h d a t u m", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            // Besides the date cutoff, every row whose VertreterID is the all-zero ID is deleted.
            string sql = "DELETE FROM $PROVISIONEN$ WHERE Rechnungsdatum < '" + datum.Replace("'", "''") + "'" +
            " OR VertreterID = '00000000-0000-0000-0000-000000000000'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim Provisionsabrechnungen löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        
        /// <summary>
        /// One batch removes billing addresses when either the customer or the referenced address
        /// is flagged as deleted.
        /// </summary>
        public void RECHNUNGSANSCHRIFTENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $RECHNUNGSANSCHRIFTEN$ WHERE KundenID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
DELETE FROM $RECHNUNGSANSCHRIFTEN$ WHERE AnschriftID IN (Select ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Removes piece-length rows of flagged articles.
        /// </summary>
        public void STUECKLAENGENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $STÜCKLÄNGEN$ WHERE ArtikelID in (SELECT ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Two passes: sales conditions of flagged customers (column KundeID), then of flagged
        /// articles.
        /// </summary>
        public void VERKAUFSKONDITIONENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $VERKAUFSKONDITIONEN$ WHERE KundeID in (SELECT ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
            sqlquery = @"BEGIN 
DELETE FROM $VERKAUFSKONDITIONEN$ WHERE ArtikelID in (SELECT ID FROM $ARTIKEL$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Purge handler for sales conditions, driven by PROGSCHALTER 220 and compared against
        /// GültigBis.
        /// </summary>
        private void VerkaufskonditionenGueltigBisLoeschen_Click(object sender, System.EventArgs e)
        {
            LabelAnzeigeVerkaufskonditionenGueltigBis.Text = GetKonstantenWert("PROGSCHALTER", 220);
            // Guard placed before the reordering so that short values never reach Substring.
            if (LabelAnzeigeVerkaufskonditionenGueltigBis.Text.Length < 10) return;
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Konditionen gelöscht,
            // die älter als das angezeigte Datum sind
            string datum = GetKonstantenWert("PROGSCHALTER", 220).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 220).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 220).Substring(3, 2) + " " + "00:00:00.000";
            DialogResult result = MessageBox.Show("Eingetragenes GültigBis Datum in PROGSCHALTER 220\n\n" +
            GetKonstantenWert("PROGSCHALTER", 220) + "\n\ndurchführen JA/NEIN", "Verkaufskonditionen   G ü l t i g  b i s", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            // Unlike the purchase-conditions handler, no extra condition on an all-zero ID is
            // added here.
            string sql = "DELETE FROM $VERKAUFSKONDITIONEN$ WHERE GültigBis < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim Verkaufskonditionen löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Two passes: representative commissions of flagged representatives, then of flagged
        /// customers.
        /// </summary>
        public void VERTRETERPROVISIONENprüfen()
        {
            string sqlquery = @"BEGIN 
DELETE FROM $VERTRETERPROVISIONEN$ WHERE VertreterID in (SELECT ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
            sqlquery = @"BEGIN 
DELETE FROM $VERTRETERPROVISIONEN$ WHERE KundeID in (SELECT ID FROM $ADRESSEN$ WHERE Gelöscht <> 0 
AND ID <> '00000000-0000-0000-0000-000000000000') 
END";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(sqlquery);
        }

        /// <summary>
        /// Purge handler for representative commissions, driven by PROGSCHALTER 222 and compared
        /// against GültigBis.
        /// </summary>
        private void VertreterprovisionenGueltigBisLoeschen_Click(object sender, System.EventArgs e)
        {
            LabelAnzeigeVertreterprovisionenGueltigBis.Text = GetKonstantenWert("PROGSCHALTER", 222);
            // Short or empty stored values end the handler silently.
            if (LabelAnzeigeVertreterprovisionenGueltigBis.Text.Length < 10) return;
            // Das letzte Datum wird angezeigt.
            // Wenn der Benutzer OK klickt, werden alle Konditionen gelöscht, die älter als das angezeigte Datum sind
            string datum = GetKonstantenWert("PROGSCHALTER", 222).Substring(6, 4) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 222).Substring(0, 2) + "-";
            datum += GetKonstantenWert("PROGSCHALTER", 222).Substring(3, 2) + " " + "00:00:00.000";
            DialogResult result = MessageBox.Show("Eingetragenes GültigBis Datum in PROGSCHALTER 222\n\n" +
            GetKonstantenWert("PROGSCHALTER", 222) + "\n\ndurchführen JA/NEIN", "Vertreterprovisionen   G ü l t i g  b i s", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            // Only the date condition applies; rows of flagged addresses are handled by
            // VERTRETERPROVISIONENprüfen.
            string sql = "DELETE FROM $VERTRETERPROVISIONEN$ WHERE GültigBis < '" + datum.Replace("'", "''") + "'";
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = _FirmenDaten.Tabellennamen.ReplaceTablenames(sql);
                command.Connection = (IDbConnection)_FirmenDaten.Database.ServerConnection;
                command.CommandTimeout = 300;
                _FirmenDaten.Database.ServerConnection.ExecuteSQLQuery(_FirmenDaten.Tabellennamen.ReplaceTablenames(sql));
            }
            catch
            {
                MessageBox.Show("Fehler beim Vertreterprovisionen löschen", "Datenbankfehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region "Data Tools"

        /// <summary>
        /// Runs the whole maintenance pass. It warns, confirms the backup directory, backs up, and
        /// stops if the backup fails or is declined. It then applies schema and constant changes
        /// and afterwards the orphan deletes, all on the UI thread. None of these steps is inside a
        /// try, so an exception from any step ends the handler at that point.
        /// </summary>
        private void ReorganisationPlausibilitätsprüfung_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("ACHTUNG: Bitte vorher unbedingt eine Datensicherung durchführen!", "D a t e n s i c h e r u ng", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Reads PFADNAME 99 without the Bezeichnung filter that DatensicherungBackup adds. The
            // two reads can therefore differ if that row's Bezeichnung was changed.
            GalleLinDatenbankSicherungen = GetKonstantenWert("PFADNAME", 99);
            // Captures the directory before the backup; DatensicherungBackup later rewrites the
            // field with a trailing separator.
            string fname = GalleLinDatenbankSicherungen;

            // Reads the constant again for the dialog; answering anything but Yes leaves the
            // database untouched.
            DialogResult result = MessageBox.Show("Eingetragenes Datensicherungsverzeichnis in PFADNAME 99\n\n" + GetKonstantenWert("PFADNAME", 99) + "\n\nDatensicherung durchführen JA/NEIN", "Datensicherungs V e r z e i c h n i s", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result != DialogResult.Yes)
                return;
            MessageBox.Show("Hier beginnt die Reorganisation bzw. Plausibilitätsprüfung \nHaben Sie etwas Geduld, das wird einige Zeit in Anspruch nehmen", "Reorganisation/Plausibilitätsprüfung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // DatensicherungBackup returns false on a declined overwrite or any exception. No
            // change is made in either case.
            if (!DatensicherungBackup())
                return;
            // fname still holds the directory read before the backup, and the field now holds it
            // with a trailing separator, so both show the directory rather than the backup file
            // name.
            MessageBox.Show("Die Datensicherung " + fname + " wurde in " + GalleLinDatenbankSicherungen + " durchgeführt", "I n f o r m a t i o n   D a t e n s i c h e r u n g", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // DatensicherungBackup's finally has just set the cursor to Arrow, so that is the
            // value saved and restored here.
            Cursor oldcursor = this.Cursor;
            // Disabled for the run and re-enabled only after the final message, so an exception
            // from any step leaves it disabled.
            ButtonReorganisation.Enabled = false;
            LabelProgrammState.Visible = true;          
            LabelProgrammState.Blinken = true;

            // Forces the label to paint now; the following calls run synchronously on the UI
            // thread and block normal painting until they return.
            LabelProgrammState.Refresh();
            this.Cursor = Cursors.WaitCursor;
            // Schema changes and constant seeding run before any orphan delete.
            DATENBANKAENDERUNGENprüfen();
            KONSTANTENprüfen();

            // Runs first among the data checks.
            ADRESSENprüfen();
            ANGEBOTEprüfen();
            ARCHIVANGEBOTEprüfen();
            AUFTRÄGEprüfen();
            ARCHIVAUFTRÄGEprüfen();
            // These five checks remove positions left behind by the Belege purge button, which
            // only deletes head rows.
            BELEGE_POSITIONEN_ABprüfen(); 
            BELEGE_POSITIONEN_ANprüfen();
            BELEGE_POSITIONEN_BEprüfen();
            BELEGE_POSITIONEN_LIprüfen();
            BELEGE_POSITIONEN_REprüfen();
            BESTELLUNGENprüfen();
            BESTELLVORSCHLAGprüfen();
            LAGERMENGENprüfen(); 
            // Runs before MATERIALERFASSUNGprüfen on the next line, so positions of material heads
            // deleted there are not caught in this pass.
            MATERIALERFASSUNGPOSITIONENprüfen();
            MATERIALERFASSUNGprüfen(); 
            PROVISIONENprüfen();
            KUNDENDATENprüfen(); 
            LIEFERANTENDATENprüfen();
            KUNDENINFOprüfen();
            RECHNUNGSANSCHRIFTENprüfen();
            ANSPRECHPARTNERprüfen();
            // Activities of flagged addresses; the date-based activity purge is separate and only
            // runs from its own button.
            AKTIVITAETENprüfen();
            ARTIKEL_BATCHNUMMERprüfen();
            ARTIKEL_EINKAUFSPREISEprüfen();
            ARTIKEL_FREMDSPACHEprüfen();
            ARTIKEL_Preislistenprüfen();
            ARTIKEL_STAFFELPREISEprüfen();
            ARTIKEL_ZUSATZDATENprüfen();
            EINKAUFSKONDITIONENprüfen();
            VERKAUFSKONDITIONENprüfen();
            VERTRETERPROVISIONENprüfen();
            STUECKLAENGENprüfen();
            MITARBEITERDATENprüfen();
 
            // Stops blinking and hides the status label; this is reached only if every step above
            // returned normally.
            LabelProgrammState.Blinken = false;
            LabelProgrammState.Visible = false;  
            this.Cursor = oldcursor;
            MessageBox.Show("Reorganisation bzw.Plausibilitätsprüfung erfolgreich durchgeführt!", "Reorganisation/Plausibilitätsprüfung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            ButtonReorganisation.Enabled = true;  
        }

        /// <summary>
        /// Datensicherung durchführen
        /// </summary>
        public bool DatensicherungBackup()
        {
            // Lesen Datensicherungsverzeichnis Einstellungen/Konstanten
            string sqlquery = "SELECT Wert FROM $KONSTANTEN$ WHERE Bezeichnung = 'Pfadname für GalleLin Datenbanksicherungen' AND Kennung = 'PFADNAME' AND Nummer = 99";
            // The lookup requires Bezeichnung, Kennung and Nummer all to match. If no row matches,
            // ExecuteScalar yields null, and the Length access inside the try then throws; that
            // exception is shown and the method returns false.
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            string pfadeinstellungen = (string)_FirmenDaten.Database.ServerConnection.ExecuteScalar(sqlquery);
            GalleLinDatenbankSicherungen = pfadeinstellungen;
            try
            {
                // Wenn das Verzeichnis nicht mit "\" abgeschlossen ist, ergänze ein "\"
                if (GalleLinDatenbankSicherungen.Length > 0)
                {
                    // Appends the platform's directory separator when missing: "X:\dir" becomes
                    // "X:\dir\", while "X:\dir\" stays unchanged. An empty value skips this, and
                    // fname becomes just the file name.
                    if (GalleLinDatenbankSicherungen.Substring(GalleLinDatenbankSicherungen.Length - 1, 1) != Path.DirectorySeparatorChar.ToString())
                    {
                        GalleLinDatenbankSicherungen = GalleLinDatenbankSicherungen + Path.DirectorySeparatorChar;
                    }
                }
                // Sicherungsdateiname setzen: Verzeichnis + Datum
                string fname = GalleLinDatenbankSicherungen + GalleLinDatenbankDateiname;
                // Shows the full target path before any check on whether the file exists.
                MessageBox.Show("Der Filename lautet:" + fname, "I n f o r m a t i o n   D a t e n s i c h e r u n g", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // An existing file needs explicit confirmation. Declining returns false before the
                // backup and skips the reorganisation in the caller.
                FileInfo df = new FileInfo(fname);
                if (df.Exists)
                {
                    // Rückfrage zum Überschreiben
                    if (MessageBox.Show(this, "Soll das File " + fname + " überschrieben werden?", "Sicherheitsabfrage", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != DialogResult.Yes)
                        return false;
                }
                // The finally block resets the cursor to Arrow whether the backup succeeds, throws
                // or the user declines.
                this.Cursor = Cursors.WaitCursor;

                // Datensicherung
                _FirmenDaten.Database.Backup(fname);
                // Returned only after Database.Backup completes without throwing; the finally
                // still runs before control goes back.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed backup or a missing constant, is shown and
                // execution falls through to return false.
                MessageBox.Show(this, ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
            return false;
        }

        /// <summary>
        /// Reads PFADNAME 97, stores it in MLSDateienVerzeichnis with a trailing backslash and
        /// shows it. A missing row gives null, which fails on the Length access inside the try, and
        /// that exception is shown in a message box.
        /// </summary>
        public void MLSDateienVerzeichnisLesen()
        {

            // Lesen Einstellungen/Konstanten
            string sqlquery = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 97";
            sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);
            string pfadeinstellungen = (string)_FirmenDaten.Database.ServerConnection.ExecuteScalar(sqlquery);
            MLSDateienVerzeichnis = pfadeinstellungen;
            try
            {
                // Wenn das Verzeichnis nicht mit "\" abgeschlossen ist, ergänze ein "\"
                if (MLSDateienVerzeichnis.Length > 0)
                {
                    // Compares with a literal backslash, where DatensicherungBackup uses
                    // Path.DirectorySeparatorChar; on Windows both are the same character.
                    if (MLSDateienVerzeichnis.Substring(MLSDateienVerzeichnis.Length - 1, 1) != @"\")
                    {
                        MLSDateienVerzeichnis = MLSDateienVerzeichnis + @"\";
                    }
                }
                string fname = MLSDateienVerzeichnis;
                MessageBox.Show("Das MLSDateienverzeichnis lautet:" + fname, "Information MLS DateienVerzeichnis", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
 
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Resets the cursor to Arrow even though this method never changed it.
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Branches on today's date against a fixed cutoff. Before it, the method reads the MLS
        /// directory and the serial-letter file and calls into Auto1, Auto2 and MatheHelfer;
        /// otherwise it shows a single message. Both branches end with the same two information
        /// boxes.
        /// </summary>
        private void TestFuerNeugierige_Click(object sender, EventArgs e)
        {
            // Datums gesteuerte Anwendung
            if (DateTime.Today < new DateTime(2026, 8, 15))
            {
                // Updates the MLSDateienVerzeichnis field as a side effect and shows it.
                MLSDateienVerzeichnisLesen();  // MSLDateienVerzeichnis zum Arbeiten
                // Reads the serial-letter file named by PFADNAME 2 and shows its columns.
                SerienbriefdateiCSVLesen();
                Auto1 _auto1 = new Auto1();
                _auto1.Marke = "CUPRA";
                _auto1.Hupe();
                Auto2 _auto2 = new Auto2();
                _auto2.Hupe();
                int _ergebnis;
                _ergebnis = MatheHelfer.Addiere(5,3);
                MessageBox.Show("Das Ergebnis von 5 + 3 = " + _ergebnis.ToString(), "Klassenbeispiel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
       
            else
                MessageBox.Show("Heute gibt es viel zu tun. \nFangen wir an!", "Für Neugierige: Aktuelles Datum und aktuelle Uhrzeit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            //  Information um Neugierige zu ärgern
            MessageBox.Show("Neugierige haben das Recht, diesen Text zu lesen. \nViel Spass bei der Arbeit!", "Für Neugierige: Aktuelles Datum und aktuelle Uhrzeit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
 
            //  Information um Neugierige zu ärgern
            MessageBox.Show("Datum und Uhrzeit des Computers \n" + DateTime.Now.ToString(), "Für Neugierige: Aktuelles Datum und aktuelle Uhrzeit", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// AdressenCSVDateiLesen: Test ob korrekte DateneinTrennung 
        /// innerhalb der Datei liegt.
        /// </summary>
        private void AdressenCSVDateiLesen()
        {
            // Reads the file named by PFADNAME 3 as ';'-separated lines. It collects columns 4, 5,
            // 11, 9 and 10 of each line into one text and shows the text collected so far when
            // column 4 equals a fixed value. Any failure, such as a missing file or a short line,
            // is shown once and ends the read.
            try
            {
                string sqlquery = "SELECT Wert FROM $KONSTANTEN$ WHERE Kennung = 'PFADNAME' AND Nummer = 3";
                sqlquery = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlquery);

                string fname = (string)_FirmenDaten.Database.ServerConnection.ExecuteScalar(sqlquery);

                // FileMode.Open throws if the file does not exist; the catch below turns that into
                // a message.
                FileStream fs = new FileStream(fname, FileMode.Open);
                StreamReader sr = new StreamReader(fs);
                string template = "";
                string line;
                int i = 0;
                // Peek returns -1 at end of stream, so the loop stops after the last line.
                while (sr.Peek() != -1)
                {
                    i++;
                    line = sr.ReadLine();
                    if (line != null)
                    {
                        // Every line needs at least 12 fields, because index 11 is read. A shorter
                        // line throws IndexOutOfRangeException and stops reading at that line.
                        string[] outs = line.Split(';');
                        string col1 = outs[4];
                        string col2 = outs[5];
                        string col3 = outs[11];
                        string col4 = outs[9];
                        string col5 = outs[10];
                        template = template + col1 + " " + col2 + "  "  + col3 + "  " + col4 + " " + col5 + "\n";
                        // The message holds every line collected up to and including the matching
                        // one, not only that line.
                        if (col1 == "Mustermann")
                            MessageBox.Show(template, "Für Neugierige: AdressenCSVDateiLesen im Testlauf", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void SerienbriefdateiCSVLesen()
        {
            // Takes the PFADNAME constants from the cached Konstanten collection rather than
            // querying KONSTANTEN directly as the other readers do.
            KonstantenViewList KonstItemListe = _FirmenDaten.Konstanten[KonstantenKennung.PFADNAME];
            string Dateipfad = "";
            foreach (KonstantenItemView KonstItem in KonstItemListe)
            {
                // If several items carry Nummer 2, the last one in the list wins. If none does,
                // the path stays empty, and opening it fails inside the try below.
                if (KonstItem.Nummer == 2)
                    Dateipfad = KonstItem.wert;
            }
            MessageBox.Show("Pfadname für Serienbriefdatei lautet: " + Dateipfad, "Konstante Pfadname 2", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            try
            {
                // Opening happens inside the try, so a missing or empty path is reported through
                // the catch.
                FileStream fs = new FileStream(Dateipfad, FileMode.Open);
                StreamReader sr = new StreamReader(fs);
                string template = "";
                int i = 0;
                while (sr.Peek() != -1)
                {
                    i++;
                    string line;
                    line = sr.ReadLine();
                    // ReadLine returns null only at end of stream, and a null line fails this type
                    // test and is skipped.
                    if (line is string)
                    {
                        // Each line needs at least 15 fields, because index 14 is read; a shorter
                        // line throws and ends the read in the catch.
                        string[] outs = line.Split(';');
                        string col0 = outs[0];
                        string col1 = outs[1];
                        string col2 = outs[2];
                        string col3 = outs[3];
                        string col4 = outs[4];
                        string col5 = outs[5];
                        string col6 = outs[6];
                        string col7 = outs[7];
                        string col8 = outs[8];
                        string col9 = outs[9];
                        string col10 = outs[10];
                        string col11 = outs[11];
                        string col12 = outs[12];
                        string col13 = outs[13];
                        string col14 = outs[14];
                        // Only columns 0, 4–8, 10–12 and 14 go into the text; columns 1–3, 9 and
                        // 13 are read but not shown.
                        template = template + col0 + "  " + col4 + "  " +  col5 + "  " + col6
                              + "  " + col7 + "  " + col8 + "  " + col10 + "  " + col11
                              + "  " + col12 + "  " + col14 + "\n";
                        // Shows the accumulated text when column 4 equals a fixed value, so
                        // earlier lines appear in the same box.
                        if (col4 == "MUSTERFIRMA")
                            MessageBox.Show(template, "Für Neugierige: SerienbriefdateiListe im Testlauf", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                sr.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void AdressenCSVDateiSchreiben()
        {
           
        }


        /// <summary>
        /// Loads the PFADNAME 2 file into a DataTable: the first line supplies the column names and
        /// each later line becomes a row. Rows.Add throws when a line has more fields than the
        /// header, and a duplicate header name makes Columns.Add throw; neither is caught here.
        /// </summary>
        private void DataTableSchreiben()
        {
            // Einen DATENTABLE erstellen.
        KonstantenViewList KonstItemListe = _FirmenDaten.Konstanten[KonstantenKennung.PFADNAME];
            string Dateipfad = "";
            foreach (KonstantenItemView KonstItem in KonstItemListe)
            {
                if (KonstItem.Nummer == 2)
                    Dateipfad = KonstItem.wert;
            }
            String fname = Dateipfad;
            DataTable dataTable = new DataTable();
            using (StreamReader sr = new StreamReader(fname))
            {
                String line;
                while ((line = sr.ReadLine())!= null)
                {
                    string[] columns = line.Split(';');
                    // An empty column collection means no header has been read yet, so only the
                    // first line takes this branch.
                    if (dataTable.Columns.Count == 0)
                    {
                        for (int i = 0; i < columns.Length; i++)
                        {
                            dataTable.Columns.Add(columns[i]);
                        }
                    }
                    else
                    {
                        // A line with fewer fields than columns leaves the remaining cells at
                        // their default value.
                        dataTable.Rows.Add(columns);
                    }
                }
                sr.Close();
            }
        }

        /// <summary>
        /// Reads the PFADNAME 2 file into a table with 15 fixed string columns. The first line is
        /// discarded as a header, and each later line's fields fill the columns in order. A line
        /// with more than 15 fields makes the ItemArray assignment throw.
        /// </summary>
        private void ArbeitsspeicherSchreiben()
        {
            // Einen DATENTABLE erstellen.
            KonstantenViewList KonstItemListe = _FirmenDaten.Konstanten[KonstantenKennung.PFADNAME];
            string Dateipfad = "";
            foreach (KonstantenItemView KonstItem in KonstItemListe)
            {
                if (KonstItem.Nummer == 2)
                    Dateipfad = KonstItem.wert;
            }

            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Nummer", typeof(string));
            dataTable.Columns.Add("Anrede", typeof(string));
            dataTable.Columns.Add("PersönlicheAnrede", typeof(string));
            dataTable.Columns.Add("Titel", typeof(string));
            dataTable.Columns.Add("Zuname", typeof(string));
            dataTable.Columns.Add("Vorname", typeof(string));
            dataTable.Columns.Add("Name2", typeof(string));
            dataTable.Columns.Add("Name3", typeof(string));
            dataTable.Columns.Add("Strasse", typeof(string));
            dataTable.Columns.Add("Land", typeof(string));
            dataTable.Columns.Add("PLZ", typeof(string));
            dataTable.Columns.Add("Ort", typeof(string));
            dataTable.Columns.Add("Telefon", typeof(string));
            dataTable.Columns.Add("Fax", typeof(string));
            dataTable.Columns.Add("eMail", typeof(string));
            String fname = Dateipfad;
            using (StreamReader sr = new StreamReader(fname))
            {
                // Read only to skip it. For an empty file this is null, and the loop below then
                // ends immediately.
                string header = sr.ReadLine();
                string line;

                while ((line = sr.ReadLine()) != null)
                {
                    string[] columns = line.Split(';');
                    DataRow dr = dataTable.NewRow();
                    // Fields are mapped by position, so the file's column order must match the 15
                    // columns added above.
                    dr.ItemArray = columns;
                    dataTable.Rows.Add(dr);
                }
            }
        }
        /// <summary>
        /// Builds a DataTable from the PFADNAME 2 file with trimmed header names and trimmed
        /// fields. Blank lines are skipped, missing trailing fields become DBNull and extra fields
        /// are ignored. Example: header "A; B ;C" and line "1;2" give A="1", B="2" and C=DBNull.
        /// </summary>
        private void TabelleSchreiben()
        {
            // Einen DATENTABLE erstellen.
            KonstantenViewList KonstItemListe = _FirmenDaten.Konstanten[KonstantenKennung.PFADNAME];
            string Dateipfad = "";
            foreach (KonstantenItemView KonstItem in KonstItemListe)
            {
                if (KonstItem.Nummer == 2)
                    Dateipfad = KonstItem.wert;
            }
            DataTable dataTable = new DataTable();
            string filePath = Dateipfad;

            // Die Datei existiert?
            if (File.Exists(filePath))
            {
                // Alle Zeilen lesen.
                string[] lines = File.ReadAllLines(filePath);

                // Die Datei enthält Zeilen.
                if (lines.Length > 0)
                {
                    // Spalten der ersten Zeilen hinzufügen, die durch ';' getrennt sein soll.
                    string[] headers = lines[0].Split(';');
                    // Header names are trimmed before use. Two names that are equal after trimming
                    // make Columns.Add throw.
                    foreach (string header in headers)
                    {
                        dataTable.Columns.Add(header.Trim());
                    }

                    // Die gesamte Datei durchsuchen.
                    for (int i = 1; i < lines.Length; i++)
                    {
                        // Lines that are empty or whitespace-only produce no row.
                        if (string.IsNullOrWhiteSpace(lines[i])) continue;
                        string[] fields = lines[i].Split(';');
                        DataRow dataRow = dataTable.NewRow();
                        // The loop is bounded by the header count, so fields beyond it are dropped
                        // without error.
                        for (int j = 0; j < headers.Length; j++)
                        {
                            if (j < fields.Length)
                            {
                                dataRow[j] = fields[j].Trim();
                            }
                            else
                            {
                                // Keeps short lines usable: their missing columns hold DBNull
                                // instead of causing an exception.
                                dataRow[j] = DBNull.Value;  // Fehlende Felder als NULL einfügen
                            }
                        }
                        dataTable.Rows.Add(dataRow);
                    }
                }
            }
             else
            {
                // A missing file goes only to the console; no message box is shown and the table
                // stays empty.
                Console.WriteLine("Die Datei wurde nicht gefunden.");
            }

        }
        #endregion

    }
   
}
