/*
 * Collects range limits for record type, warehouse, article, storage place and date, plus a
 * threshold and a header-page flag, and packs them into a restrictions object for the
 * Lagerbewegungsliste report. The constructor that takes company data binds Print to F8 and
 * PrintPreview to F9, and both build the report from PrepareRestrictions and _FirmenDaten.
 * InitViewLists must run once company data is set, because it loads the constant lists and article
 * lists from it before preselecting the widest ranges.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Teslab.AutoScalePanel;

namespace DAL.Lagerbuchhaltung.Forms
{
	public class Lagerbewegungsliste : DAL.Common.Forms.ControlBaseFirmenDaten
	{
		private System.Windows.Forms.Label LabelSatzartVon;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxSatzartVon;
		private System.Windows.Forms.Label LabelSatzartBis;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxSatzartBis;
		private System.Windows.Forms.Label LabelLagerVon;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxLagerVon;
		private System.Windows.Forms.Label LabelLagerBis;
		private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxLagerBis;
		private System.Windows.Forms.Label LabelArtikelVon;
		protected DAL.Artikel.Forms.TextBoxArtikel TextBoxArtikelnummerVon;
		private System.Windows.Forms.Label LabelArtikelBis;
		protected DAL.Artikel.Forms.TextBoxArtikel TextBoxArtikelnummerBis;
		private System.Windows.Forms.Label LabelLagerplatzVon;
		private System.Windows.Forms.TextBox TextBoxLagerplatzVon;
		private System.Windows.Forms.Label LabelLagerplatzBis;
		private System.Windows.Forms.TextBox TextBoxLagerplatzBis;
		private System.Windows.Forms.Label LabelLagerbewegungVon;
		private System.Windows.Forms.DateTimePicker DateTimePickerZeitraumVon;
		private System.Windows.Forms.Label LabelLagerbewegungBis;
		private System.Windows.Forms.DateTimePicker DateTimePickerLagerbewegungBis;
		private System.Windows.Forms.Label LabelAbgängeGrösser;
		protected Teslab.DoubleTextBox.DoubleTextBox TextBoxAbgängeGrösser;
		private System.Windows.Forms.Label LabelKopfblattDrucken;
		protected Teslab.YesNoControl.YesNoControl JaNeinKopfblattDrucken;
		private AutoScalePanel Panel;

		/// <summary>
		/// Passes null company data and registers no menu items, so only the other constructor
		/// wires F8 and F9.
		/// </summary>
		public Lagerbewegungsliste():base((DAL.Firmendaten.FirmenDaten)null)
		{
			InitializeComponent();
		}

		public Lagerbewegungsliste(DAL.Firmendaten.FirmenDaten fd):base(fd)
		{
			// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();

			AddMenuItem("Drucken",new System.EventHandler(Print),Shortcut.F8);
			AddMenuItem("Druckvorschau",new System.EventHandler(PrintPreview),Shortcut.F9);			
		}       

		/// <summary>
		/// Returns early in design mode; otherwise it reads _FirmenDaten as FirmenStammdaten, which
		/// throws if the company data is null or of another type.
		/// </summary>
		public override void InitViewLists()
		{
			if(DesignMode)
				return;

			TextBoxArtikelnummerVon.AllowNewArtikelnummer = true;
			TextBoxArtikelnummerBis.AllowNewArtikelnummer = true;

			// The defaults span from "0" to twenty nines; MaxLength 9 limits only what the user
			// types, not text set in code.
			TextBoxArtikelnummerVon.Text                  = "0";
			TextBoxArtikelnummerBis.Text                  = "99999999999999999999";

			TextBoxArtikelnummerVon.ArtikelViewList       = ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).ArtikelViewList();
			TextBoxArtikelnummerBis.ArtikelViewList       = ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).ArtikelViewList();

			// The six z characters fill MaxLength 6, and the empty "von" box leaves the lower
			// bound open.
			TextBoxLagerplatzBis.Text                     = "zzzzzz";
        
			ComboBoxSatzartVon.Konstanten 						= ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Konstanten.Lagerbewegung; 
			ComboBoxSatzartBis.Konstanten 						= ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Konstanten.Lagerbewegung; 
			ComboBoxLagerVon.Konstanten 						= ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Konstanten.Lagernummer; 
			ComboBoxLagerBis.Konstanten 						= ((DAL.Stammdaten.FirmenStammdaten)_FirmenDaten).Konstanten.Lagernummer; 

			
			// Selection comes after the Konstanten assignment so Items is already filled; the
			// first and last entries give the widest range.
			ComboBoxSatzartVon.SelectedIndex					= 0;
			ComboBoxSatzartBis.SelectedIndex					= ComboBoxSatzartBis.Items.Count - 1;
			ComboBoxLagerVon.SelectedIndex						= 0;
			ComboBoxLagerBis.SelectedIndex						= ComboBoxLagerBis.Items.Count - 1;

			// Builds "01.01." plus the current year and parses it with the current culture, so the
			// range starts on the first day of this year.
			DateTimePickerZeitraumVon.Value						= DateTime.Parse("01.01." + DateTime.Now.Year.ToString());
			// The upper bound is the current moment, including the time of day.
			DateTimePickerLagerbewegungBis.Value				= DateTime.Now;
		}


		/// <summary>
		/// The date values set here are overwritten by InitViewLists at runtime.
		/// </summary>
		private void InitializeComponent()
		{
			this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
			this.LabelSatzartVon = new System.Windows.Forms.Label();
			this.ComboBoxSatzartVon = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelSatzartBis = new System.Windows.Forms.Label();
			this.ComboBoxSatzartBis = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelLagerVon = new System.Windows.Forms.Label();
			this.ComboBoxLagerVon = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelLagerBis = new System.Windows.Forms.Label();
			this.ComboBoxLagerBis = new DAL.Konstanten.Forms.ComboBoxKonstante();
			this.LabelArtikelVon = new System.Windows.Forms.Label();
			this.TextBoxArtikelnummerVon = new DAL.Artikel.Forms.TextBoxArtikel();
			this.LabelArtikelBis = new System.Windows.Forms.Label();
			this.TextBoxArtikelnummerBis = new DAL.Artikel.Forms.TextBoxArtikel();
			this.LabelLagerplatzVon = new System.Windows.Forms.Label();
			this.TextBoxLagerplatzVon = new System.Windows.Forms.TextBox();
			this.LabelLagerplatzBis = new System.Windows.Forms.Label();
			this.TextBoxLagerplatzBis = new System.Windows.Forms.TextBox();
			this.LabelLagerbewegungVon = new System.Windows.Forms.Label();
			this.DateTimePickerZeitraumVon = new System.Windows.Forms.DateTimePicker();
			this.LabelLagerbewegungBis = new System.Windows.Forms.Label();
			this.DateTimePickerLagerbewegungBis = new System.Windows.Forms.DateTimePicker();
			this.LabelAbgängeGrösser = new System.Windows.Forms.Label();
			this.TextBoxAbgängeGrösser = new Teslab.DoubleTextBox.DoubleTextBox();
			this.LabelKopfblattDrucken = new System.Windows.Forms.Label();
			this.JaNeinKopfblattDrucken = new Teslab.YesNoControl.YesNoControl();
			this.Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Panel
			// 
			this.Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																				this.LabelSatzartVon,
																				this.ComboBoxSatzartVon,
																				this.LabelSatzartBis,
																				this.ComboBoxSatzartBis,
																				this.LabelLagerVon,
																				this.ComboBoxLagerVon,
																				this.LabelLagerBis,
																				this.ComboBoxLagerBis,
																				this.LabelArtikelVon,
																				this.TextBoxArtikelnummerVon,
																				this.LabelArtikelBis,
																				this.TextBoxArtikelnummerBis,
																				this.LabelLagerplatzVon,
																				this.TextBoxLagerplatzVon,
																				this.LabelLagerplatzBis,
																				this.TextBoxLagerplatzBis,
																				this.LabelLagerbewegungVon,
																				this.DateTimePickerZeitraumVon,
																				this.LabelLagerbewegungBis,
																				this.DateTimePickerLagerbewegungBis,
																				this.LabelAbgängeGrösser,
																				this.TextBoxAbgängeGrösser,
																				this.LabelKopfblattDrucken,
																				this.JaNeinKopfblattDrucken});
			this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.Panel.Location = new System.Drawing.Point(0, 0);
			this.Panel.Name = "Panel";
			this.Panel.Size = new System.Drawing.Size(728, 208);
			this.Panel.TabIndex = 0;
			// 
			// LabelSatzartVon
			// 
			this.LabelSatzartVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelSatzartVon.Location = new System.Drawing.Point(8, 8);
			this.LabelSatzartVon.Name = "LabelSatzartVon";
			this.LabelSatzartVon.Size = new System.Drawing.Size(135, 20);
			this.LabelSatzartVon.TabIndex = 207;
			this.LabelSatzartVon.Text = "Satzart von";
			// 
			// ComboBoxSatzartVon
			// 
			this.ComboBoxSatzartVon.DefaultValue = null;
			this.ComboBoxSatzartVon.Konstanten = null;
			this.ComboBoxSatzartVon.Location = new System.Drawing.Point(173, 8);
			this.ComboBoxSatzartVon.Name = "ComboBoxSatzartVon";
			this.ComboBoxSatzartVon.SelectedKonstante = null;
			this.ComboBoxSatzartVon.SelectedKonstanteNummer = -1;
			this.ComboBoxSatzartVon.SelectedKonstanteWert = "";
			this.ComboBoxSatzartVon.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxSatzartVon.TabIndex = 0;
			this.ComboBoxSatzartVon.SelectedIndexChanged += new EventHandler(ComboBoxSatzartVon_SelectedIndexChanged);
			// 
			// LabelSatzartBis
			// 
			this.LabelSatzartBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelSatzartBis.Location = new System.Drawing.Point(380, 8);
			this.LabelSatzartBis.Name = "LabelSatzartBis";
			this.LabelSatzartBis.Size = new System.Drawing.Size(33, 20);
			this.LabelSatzartBis.TabIndex = 208;
			this.LabelSatzartBis.Text = "bis";
			// 
			// ComboBoxSatzartBis
			// 
			this.ComboBoxSatzartBis.DefaultValue = null;
			this.ComboBoxSatzartBis.Konstanten = null;
			this.ComboBoxSatzartBis.Location = new System.Drawing.Point(420, 8);
			this.ComboBoxSatzartBis.Name = "ComboBoxSatzartBis";
			this.ComboBoxSatzartBis.SelectedKonstante = null;
			this.ComboBoxSatzartBis.SelectedKonstanteNummer = -1;
			this.ComboBoxSatzartBis.SelectedKonstanteWert = "";
			this.ComboBoxSatzartBis.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxSatzartBis.TabIndex = 0;
			// 
			// LabelLagerVon
			// 
			this.LabelLagerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelLagerVon.Location = new System.Drawing.Point(8, 32);
			this.LabelLagerVon.Name = "LabelLagerVon";
			this.LabelLagerVon.Size = new System.Drawing.Size(135, 20);
			this.LabelLagerVon.TabIndex = 209;
			this.LabelLagerVon.Text = "Lager von";
			// 
			// ComboBoxLagerVon
			// 
			this.ComboBoxLagerVon.DefaultValue = null;
			this.ComboBoxLagerVon.Konstanten = null;
			this.ComboBoxLagerVon.Location = new System.Drawing.Point(173, 32);
			this.ComboBoxLagerVon.Name = "ComboBoxLagerVon";
			this.ComboBoxLagerVon.SelectedKonstante = null;
			this.ComboBoxLagerVon.SelectedKonstanteNummer = -1;
			this.ComboBoxLagerVon.SelectedKonstanteWert = "";
			this.ComboBoxLagerVon.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxLagerVon.TabIndex = 0;
			// 
			// LabelLagerBis
			// 
			this.LabelLagerBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelLagerBis.Location = new System.Drawing.Point(380, 32);
			this.LabelLagerBis.Name = "LabelLagerBis";
			this.LabelLagerBis.Size = new System.Drawing.Size(33, 20);
			this.LabelLagerBis.TabIndex = 210;
			this.LabelLagerBis.Text = "bis";
			// 
			// ComboBoxLagerBis
			// 
			this.ComboBoxLagerBis.DefaultValue = null;
			this.ComboBoxLagerBis.Konstanten = null;
			this.ComboBoxLagerBis.Location = new System.Drawing.Point(420, 32);
			this.ComboBoxLagerBis.Name = "ComboBoxLagerBis";
			this.ComboBoxLagerBis.SelectedKonstante = null;
			this.ComboBoxLagerBis.SelectedKonstanteNummer = -1;
			this.ComboBoxLagerBis.SelectedKonstanteWert = "";
			this.ComboBoxLagerBis.Size = new System.Drawing.Size(184, 21);
			this.ComboBoxLagerBis.TabIndex = 0;
			// 
			// LabelArtikelVon
			// 
			this.LabelArtikelVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelArtikelVon.Location = new System.Drawing.Point(8, 56);
			this.LabelArtikelVon.Name = "LabelArtikelVon";
			this.LabelArtikelVon.Size = new System.Drawing.Size(135, 20);
			this.LabelArtikelVon.TabIndex = 214;
			this.LabelArtikelVon.Text = "Artikel von";
			// 
			// TextBoxArtikelnummerVon
			// 
			this.TextBoxArtikelnummerVon.ArtikelItemView = null;
			this.TextBoxArtikelnummerVon.DefaultValue = null;
			this.TextBoxArtikelnummerVon.Location = new System.Drawing.Point(173, 56);
			this.TextBoxArtikelnummerVon.MaxLength = 9;
			this.TextBoxArtikelnummerVon.Name = "TextBoxArtikelnummerVon";
			this.TextBoxArtikelnummerVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
			this.TextBoxArtikelnummerVon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxArtikelnummerVon.TabIndex = 0;
			this.TextBoxArtikelnummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelArtikelBis
			// 
			this.LabelArtikelBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelArtikelBis.Location = new System.Drawing.Point(380, 56);
			this.LabelArtikelBis.Name = "LabelArtikelBis";
			this.LabelArtikelBis.Size = new System.Drawing.Size(33, 20);
			this.LabelArtikelBis.TabIndex = 215;
			this.LabelArtikelBis.Text = "bis";
			// 
			// TextBoxArtikelnummerBis
			// 
			this.TextBoxArtikelnummerBis.ArtikelItemView = null;
			this.TextBoxArtikelnummerBis.DefaultValue = null;
			this.TextBoxArtikelnummerBis.Location = new System.Drawing.Point(420, 56);
			this.TextBoxArtikelnummerBis.MaxLength = 9;
			this.TextBoxArtikelnummerBis.Name = "TextBoxArtikelnummerBis";
			this.TextBoxArtikelnummerBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
			this.TextBoxArtikelnummerBis.Size = new System.Drawing.Size(184, 20);
			this.TextBoxArtikelnummerBis.TabIndex = 0;
			this.TextBoxArtikelnummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelLagerplatzVon
			// 
			this.LabelLagerplatzVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelLagerplatzVon.Location = new System.Drawing.Point(8, 80);
			this.LabelLagerplatzVon.Name = "LabelLagerplatzVon";
			this.LabelLagerplatzVon.Size = new System.Drawing.Size(135, 20);
			this.LabelLagerplatzVon.TabIndex = 217;
			this.LabelLagerplatzVon.Text = "Lagerplatz von";
			// 
			// TextBoxLagerplatzVon
			// 
			this.TextBoxLagerplatzVon.Location = new System.Drawing.Point(173, 80);
			this.TextBoxLagerplatzVon.MaxLength = 6;
			this.TextBoxLagerplatzVon.Name = "TextBoxLagerplatzVon";
			this.TextBoxLagerplatzVon.Size = new System.Drawing.Size(184, 20);
			this.TextBoxLagerplatzVon.TabIndex = 242;
			this.TextBoxLagerplatzVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelLagerplatzBis
			// 
			this.LabelLagerplatzBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelLagerplatzBis.Location = new System.Drawing.Point(380, 80);
			this.LabelLagerplatzBis.Name = "LabelLagerplatzBis";
			this.LabelLagerplatzBis.Size = new System.Drawing.Size(33, 20);
			this.LabelLagerplatzBis.TabIndex = 219;
			this.LabelLagerplatzBis.Text = "bis";
			// 
			// TextBoxLagerplatzBis
			// 
			this.TextBoxLagerplatzBis.Location = new System.Drawing.Point(420, 80);
			this.TextBoxLagerplatzBis.MaxLength = 6;
			this.TextBoxLagerplatzBis.Name = "TextBoxLagerplatzBis";
			this.TextBoxLagerplatzBis.Size = new System.Drawing.Size(184, 20);
			this.TextBoxLagerplatzBis.TabIndex = 243;
			this.TextBoxLagerplatzBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// LabelLagerbewegungVon
			// 
			this.LabelLagerbewegungVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelLagerbewegungVon.Location = new System.Drawing.Point(8, 104);
			this.LabelLagerbewegungVon.Name = "LabelLagerbewegungVon";
			this.LabelLagerbewegungVon.Size = new System.Drawing.Size(135, 20);
			this.LabelLagerbewegungVon.TabIndex = 245;
			this.LabelLagerbewegungVon.Text = "Lagerbewegung von";
			// 
			// DateTimePickerZeitraumVon
			// 
			this.DateTimePickerZeitraumVon.CustomFormat = "dd.MMMM.yyyy";
			this.DateTimePickerZeitraumVon.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DateTimePickerZeitraumVon.Location = new System.Drawing.Point(173, 104);
			this.DateTimePickerZeitraumVon.Name = "DateTimePickerZeitraumVon";
			this.DateTimePickerZeitraumVon.Size = new System.Drawing.Size(184, 20);
			this.DateTimePickerZeitraumVon.TabIndex = 247;
			this.DateTimePickerZeitraumVon.Value = new System.DateTime(2002, 6, 26, 16, 48, 4, 74);
			// 
			// LabelLagerbewegungBis
			// 
			this.LabelLagerbewegungBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelLagerbewegungBis.Location = new System.Drawing.Point(380, 104);
			this.LabelLagerbewegungBis.Name = "LabelLagerbewegungBis";
			this.LabelLagerbewegungBis.Size = new System.Drawing.Size(33, 20);
			this.LabelLagerbewegungBis.TabIndex = 246;
			this.LabelLagerbewegungBis.Text = "bis";
			// 
			// DateTimePickerLagerbewegungBis
			// 
			this.DateTimePickerLagerbewegungBis.CustomFormat = "dd.MMMM.yyyy";
			this.DateTimePickerLagerbewegungBis.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.DateTimePickerLagerbewegungBis.Location = new System.Drawing.Point(420, 104);
			this.DateTimePickerLagerbewegungBis.Name = "DateTimePickerLagerbewegungBis";
			this.DateTimePickerLagerbewegungBis.Size = new System.Drawing.Size(184, 20);
			this.DateTimePickerLagerbewegungBis.TabIndex = 248;
			this.DateTimePickerLagerbewegungBis.Value = new System.DateTime(2002, 6, 26, 16, 48, 4, 74);
			// 
			// LabelAbgängeGrösser
			// 
			this.LabelAbgängeGrösser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelAbgängeGrösser.Location = new System.Drawing.Point(8, 128);
			this.LabelAbgängeGrösser.Name = "LabelAbgängeGrösser";
			this.LabelAbgängeGrösser.Size = new System.Drawing.Size(135, 20);
			this.LabelAbgängeGrösser.TabIndex = 221;
			this.LabelAbgängeGrösser.Text = "Abgänge grösser";
			// 
			// TextBoxAbgängeGrösser
			// 
			this.TextBoxAbgängeGrösser.AllowNegativeNumbers = true;
			this.TextBoxAbgängeGrösser.Decimal = 3;
			this.TextBoxAbgängeGrösser.Location = new System.Drawing.Point(173, 128);
			this.TextBoxAbgängeGrösser.Name = "TextBoxAbgängeGrösser";
			this.TextBoxAbgängeGrösser.Size = new System.Drawing.Size(96, 20);
			this.TextBoxAbgängeGrösser.TabIndex = 244;
			this.TextBoxAbgängeGrösser.Text = "0";
			this.TextBoxAbgängeGrösser.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.TextBoxAbgängeGrösser.Value = 0;
			// 
			// LabelKopfblattDrucken
			// 
			this.LabelKopfblattDrucken.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LabelKopfblattDrucken.Location = new System.Drawing.Point(8, 152);
			this.LabelKopfblattDrucken.Name = "LabelKopfblattDrucken";
			this.LabelKopfblattDrucken.Size = new System.Drawing.Size(135, 20);
			this.LabelKopfblattDrucken.TabIndex = 230;
			this.LabelKopfblattDrucken.Text = "Kopfblatt drucken";
			// 
			// JaNeinKopfblattDrucken
			// 
			this.JaNeinKopfblattDrucken.Auswahl1 = "&Ja";
			this.JaNeinKopfblattDrucken.Auswahl2 = "&Nein";
			this.JaNeinKopfblattDrucken.Location = new System.Drawing.Point(173, 152);
			this.JaNeinKopfblattDrucken.Name = "JaNeinKopfblattDrucken";
			this.JaNeinKopfblattDrucken.Size = new System.Drawing.Size(120, 24);
			this.JaNeinKopfblattDrucken.TabIndex = 229;
			this.JaNeinKopfblattDrucken.Value = false;
			// 
			// Lagerbewegungsliste
			// 
			this.Controls.Add(this.Panel);
			this.HeaderText = "Lagerbewegungsliste";
			this.Name = "Lagerbewegungsliste";
			this.ProgID = "P340:";
			this.Size = new System.Drawing.Size(728, 512);
			this.Panel.ResumeLayout(false);
			this.Panel.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Builds the same report as Print from the current filter values but shows it in the
		/// preview window instead of printing.
		/// </summary>
		public void PrintPreview(Object sender,EventArgs e)
		{
			DAL.Lagerbuchhaltung.Reports.LagerbewegungslisteRestrictions restrictions = PrepareRestrictions();

			DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste rep = new DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste(_FirmenDaten,restrictions);
			DAL.Common.Forms.MLReportPreview.Show(rep);
		}

		public void Print(Object sender,EventArgs e)
		{
			DAL.Lagerbuchhaltung.Reports.LagerbewegungslisteRestrictions restrictions = PrepareRestrictions();

			DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste rep = new DAL.Lagerbuchhaltung.Reports.Lagerbewegungsliste(_FirmenDaten,restrictions);
			rep.Print();
		}



		/// <summary>
		/// Takes a snapshot of the control values at call time, so filter changes made later affect
		/// only the next report. The sort order is fixed and is not read from any control.
		/// </summary>
		public DAL.Lagerbuchhaltung.Reports.LagerbewegungslisteRestrictions PrepareRestrictions()
		{
			DAL.Lagerbuchhaltung.Reports.LagerbewegungslisteRestrictions restrictions = new DAL.Lagerbuchhaltung.Reports.LagerbewegungslisteRestrictions();

			restrictions.SatzartVon 		= this.ComboBoxSatzartVon.SelectedKonstante;
			restrictions.SatzartBis 		= this.ComboBoxSatzartBis.SelectedKonstante;
			restrictions.LagerVon 			= this.ComboBoxLagerVon.SelectedKonstante;
			restrictions.LagerBis 			= this.ComboBoxLagerBis.SelectedKonstante;
			restrictions.ArtikelVon 		= this.TextBoxArtikelnummerVon.Text;
			restrictions.ArtikelBis 		= this.TextBoxArtikelnummerBis.Text;
			restrictions.LagerplatzVon 		= this.TextBoxLagerplatzVon.Text;
			restrictions.LagerplatzBis 		= this.TextBoxLagerplatzBis.Text;
			restrictions.Abgänge_grösser 	= Convert.ToDouble(this.TextBoxAbgängeGrösser.Text);
			restrictions.DatumVon 			= this.DateTimePickerZeitraumVon.Value;
			restrictions.DatumBis 			= this.DateTimePickerLagerbewegungBis.Value;
			restrictions.Kopfblatt			= this.JaNeinKopfblattDrucken.Value;
			restrictions.Sortierkriterium	= "Artikel, Belegdatum";

			return restrictions;
		}

		/// <summary>
		/// Registered for the "Satzart von" box in InitializeComponent but does nothing.
		/// </summary>
		private void ComboBoxSatzartVon_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
