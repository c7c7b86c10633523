/*
 * Collects from/to ranges for article number, product group, match code, article code and
 * description, plus a sort order, and turns them into an ArtikellisteReportRestrictions object for
 * the article list report. The report is then either printed or shown in a preview. InitViewLists
 * has to run before PrepareRestrictions. It loads the product groups into both combo boxes and
 * picks their entries and the sort entry, and PrepareRestrictions reads exactly those selections.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using DAL.Common;
using DAL.Common.Enums;
using DAL.Common.Reports;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Stammdaten;
using DAL.Master;
using DAL.Statistik.Reports;

using DAL.Konstanten.Forms;
using Teslab.Calendar;
using Teslab.TextBox;
using Teslab.TextBox.Enums;
using DAL.Common.Exceptions;
using Teslab.Controls;


namespace DAL.Artikel.Forms
{
  public class Artikelliste : DAL.Common.Forms.ControlBaseFirmenDaten
  {
    private System.Windows.Forms.Label LabelArtikelnummerVon;
    private TextBoxArtikel TextBoxArtikelnummerVon;
    private System.Windows.Forms.Label LabelArtikelnummerBis;
    private TextBoxArtikel TextBoxArtikelnummerBis;
    private System.Windows.Forms.Label LabelWarengruppeVon;
    private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxWarengruppeVon;
    private System.Windows.Forms.Label LabelWarengruppeBis;
    private DAL.Konstanten.Forms.ComboBoxKonstante ComboBoxWarengruppeBis;
    private System.Windows.Forms.Label LabelMatchcodeVON;
    private TextBoxArtikel TextBoxMatchcodeVon;
    private System.Windows.Forms.Label LabelMatchcodeBis;
    private TextBoxArtikel TextBoxMatchcodeBis;
    private System.Windows.Forms.Label LabelArtikelcodeVon;
    private TextBoxArtikelCode TextBoxArtikelCodeVon;
    private System.Windows.Forms.Label LabelArtikelcodeBis;
    private TextBoxArtikelCode TextBoxArtikelCodeBis;
    private System.Windows.Forms.Label LabelBezeichnungVon;
    private TextBoxArtikel TxtBezeichnungVon;
    private System.Windows.Forms.Label LabelBezeichnungBis;
    private TextBoxArtikel TxtBezeichnungBis;
    private System.Windows.Forms.Label LabelSortierung;
    private System.Windows.Forms.ComboBox ComboBoxSortierung;
    private Teslab.AutoScalePanel.AutoScalePanel Panel;

    /// <summary>
    /// Passes no company data and adds no menu entries, so this instance only builds the controls.
    /// </summary>
    public Artikelliste()
      : base((FirmenDaten)null)
    {
      InitializeComponent();
    }

    /// <summary>
    /// Drucken (F8) and Druckvorschau (F9) both call PrepareRestrictions with the current field
    /// values.
    /// </summary>
    public Artikelliste(FirmenDaten fd)
      : base(fd)
    {
      InitializeComponent();

      AddMenuItem("Drucken", new EventHandler(Print), Shortcut.F8);
      AddMenuItem("Druckvorschau", new EventHandler(PrintPreview), Shortcut.F9);
    }

    public override void InitViewLists()
    {
      // Returns in design mode before any access to _FirmenDaten or the company lists.
      if (DesignMode)
        return;

      TextBoxArtikelnummerVon.AllowNewArtikelnummer = true;
      TextBoxArtikelnummerBis.AllowNewArtikelnummer = true;
      // The defaults cover the whole number range, and 999999999 fills the nine characters these
      // boxes allow.
      TextBoxArtikelnummerVon.Text = "0";
      TextBoxArtikelnummerBis.Text = "999999999";

      // Each box gets the result of its own ArtikelViewList call for lookup.
      TextBoxArtikelnummerVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
      TextBoxArtikelnummerBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

      TextBoxMatchcodeVon.Text = "";
      TextBoxMatchcodeBis.Text = "ZZZZZZZZZZ";
      TextBoxMatchcodeVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
      TextBoxMatchcodeBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

      TextBoxArtikelCodeVon.AllowNewArtikelnummer = true;
      TextBoxArtikelCodeBis.AllowNewArtikelnummer = true;
      TextBoxArtikelCodeVon.SetTextValue = "";
      // The upper bounds for text ranges default to runs of Z or z, so with an empty lower bound
      // the range starts open.
      TextBoxArtikelCodeBis.SetTextValue = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
      TextBoxArtikelCodeVon.FirmenDaten = _FirmenDaten;
      TextBoxArtikelCodeBis.FirmenDaten = _FirmenDaten;
      TextBoxArtikelCodeVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
      TextBoxArtikelCodeBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

      TxtBezeichnungVon.Text = "";
      TxtBezeichnungBis.Text = "zzzzzzzzzz";
      TxtBezeichnungVon.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
      TxtBezeichnungBis.ArtikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();

      ComboBoxWarengruppeVon.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Warengruppen;
      ComboBoxWarengruppeBis.Konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten.Warengruppen;
      // The first and last entries make all product groups the default range. With an empty list,
      // Count - 1 is -1, which leaves the upper combo without a selection.
      ComboBoxWarengruppeVon.SelectedIndex = 0;
      ComboBoxWarengruppeBis.SelectedIndex = ComboBoxWarengruppeBis.Items.Count - 1;
      
      // If the DAL project switch text contains VELNOLOR, sorting starts at index 5, which is
      // Warengruppe/Bezeichnung. Otherwise it starts at index 0, Artikelnummer.
      if (((FirmenStammdaten)_FirmenDaten).Projektschalter(ProjektschalterID.DAL).IndexOf("VELNOLOR") != -1)
        ComboBoxSortierung.SelectedIndex = 5;
      else
        ComboBoxSortierung.SelectedIndex = 0;
    }

    /// <summary>
    /// The item texts in ComboBoxSortierung are handed unchanged to the report as Sortierkriterium,
    /// so renaming an item changes the value the report receives.
    /// </summary>
    private void InitializeComponent()
    {
      this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
      this.LabelArtikelnummerVon = new System.Windows.Forms.Label();
      this.TextBoxArtikelnummerVon = new TextBoxArtikel();
      this.LabelArtikelnummerBis = new System.Windows.Forms.Label();
      this.TextBoxArtikelnummerBis = new TextBoxArtikel();
      this.LabelWarengruppeVon = new System.Windows.Forms.Label();
      this.ComboBoxWarengruppeVon = new DAL.Konstanten.Forms.ComboBoxKonstante();
      this.LabelWarengruppeBis = new System.Windows.Forms.Label();
      this.ComboBoxWarengruppeBis = new DAL.Konstanten.Forms.ComboBoxKonstante();
      this.LabelMatchcodeVON = new System.Windows.Forms.Label();
      this.TextBoxMatchcodeVon = new TextBoxArtikel();
      this.LabelMatchcodeBis = new System.Windows.Forms.Label();
      this.TextBoxMatchcodeBis = new TextBoxArtikel();
      this.LabelArtikelcodeVon = new System.Windows.Forms.Label();
      this.TextBoxArtikelCodeVon = new TextBoxArtikelCode();
      this.LabelArtikelcodeBis = new System.Windows.Forms.Label();
      this.TextBoxArtikelCodeBis = new TextBoxArtikelCode();
      this.LabelBezeichnungVon = new System.Windows.Forms.Label();
      this.TxtBezeichnungVon = new TextBoxArtikel();
      this.LabelBezeichnungBis = new System.Windows.Forms.Label();
      this.TxtBezeichnungBis = new TextBoxArtikel();
      this.LabelSortierung = new System.Windows.Forms.Label();
      this.ComboBoxSortierung = new System.Windows.Forms.ComboBox();
      this.Panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // Panel
      // 
      this.Panel.Controls.Add(this.LabelArtikelnummerVon);
      this.Panel.Controls.Add(this.TextBoxArtikelnummerVon);
      this.Panel.Controls.Add(this.LabelArtikelnummerBis);
      this.Panel.Controls.Add(this.TextBoxArtikelnummerBis);
      this.Panel.Controls.Add(this.LabelWarengruppeVon);
      this.Panel.Controls.Add(this.ComboBoxWarengruppeVon);
      this.Panel.Controls.Add(this.LabelWarengruppeBis);
      this.Panel.Controls.Add(this.ComboBoxWarengruppeBis);
      this.Panel.Controls.Add(this.LabelMatchcodeVON);
      this.Panel.Controls.Add(this.TextBoxMatchcodeVon);
      this.Panel.Controls.Add(this.LabelMatchcodeBis);
      this.Panel.Controls.Add(this.TextBoxMatchcodeBis);
      this.Panel.Controls.Add(this.LabelArtikelcodeVon);
      this.Panel.Controls.Add(this.TextBoxArtikelCodeVon);
      this.Panel.Controls.Add(this.LabelArtikelcodeBis);
      this.Panel.Controls.Add(this.TextBoxArtikelCodeBis);
      this.Panel.Controls.Add(this.LabelBezeichnungVon);
      this.Panel.Controls.Add(this.TxtBezeichnungVon);
      this.Panel.Controls.Add(this.LabelBezeichnungBis);
      this.Panel.Controls.Add(this.TxtBezeichnungBis);
      this.Panel.Controls.Add(this.LabelSortierung);
      this.Panel.Controls.Add(this.ComboBoxSortierung);
      this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
      this.Panel.Location = new System.Drawing.Point(0, 0);
      this.Panel.Name = "Panel";
      this.Panel.Size = new System.Drawing.Size(728, 184);
      this.Panel.TabIndex = 0;
      // 
      // LabelArtikelnummerVon
      // 
      this.LabelArtikelnummerVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelArtikelnummerVon.Location = new System.Drawing.Point(8, 8);
      this.LabelArtikelnummerVon.Name = "LabelArtikelnummerVon";
      this.LabelArtikelnummerVon.Size = new System.Drawing.Size(105, 20);
      this.LabelArtikelnummerVon.TabIndex = 240;
      this.LabelArtikelnummerVon.Text = "Artikelnummer von";
      // 
      // TextBoxArtikelnummerVon
      // 
      this.TextBoxArtikelnummerVon.ArtikelItemView = null;
      this.TextBoxArtikelnummerVon.DefaultValue = null;
      this.TextBoxArtikelnummerVon.Location = new System.Drawing.Point(119, 8);
      this.TextBoxArtikelnummerVon.MaxLength = 9;
      this.TextBoxArtikelnummerVon.Name = "TextBoxArtikelnummerVon";
      this.TextBoxArtikelnummerVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Nummer;
      this.TextBoxArtikelnummerVon.Size = new System.Drawing.Size(104, 20);
      this.TextBoxArtikelnummerVon.TabIndex = 1;
      this.TextBoxArtikelnummerVon.Text = "0";
      this.TextBoxArtikelnummerVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // LabelArtikelnummerBis
      // 
      this.LabelArtikelnummerBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelArtikelnummerBis.Location = new System.Drawing.Point(340, 8);
      this.LabelArtikelnummerBis.Name = "LabelArtikelnummerBis";
      this.LabelArtikelnummerBis.Size = new System.Drawing.Size(48, 20);
      this.LabelArtikelnummerBis.TabIndex = 241;
      this.LabelArtikelnummerBis.Text = "bis";
      // 
      // TextBoxArtikelnummerBis
      // 
      this.TextBoxArtikelnummerBis.ArtikelItemView = null;
      this.TextBoxArtikelnummerBis.DefaultValue = null;
      this.TextBoxArtikelnummerBis.Location = new System.Drawing.Point(390, 8);
      this.TextBoxArtikelnummerBis.MaxLength = 9;
      this.TextBoxArtikelnummerBis.Name = "TextBoxArtikelnummerBis";
      this.TextBoxArtikelnummerBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Nummer;
      this.TextBoxArtikelnummerBis.Size = new System.Drawing.Size(104, 20);
      this.TextBoxArtikelnummerBis.TabIndex = 2;
      this.TextBoxArtikelnummerBis.Text = "999999999";
      this.TextBoxArtikelnummerBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // LabelWarengruppeVon
      // 
      this.LabelWarengruppeVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelWarengruppeVon.Location = new System.Drawing.Point(8, 32);
      this.LabelWarengruppeVon.Name = "LabelWarengruppeVon";
      this.LabelWarengruppeVon.Size = new System.Drawing.Size(105, 21);
      this.LabelWarengruppeVon.TabIndex = 214;
      this.LabelWarengruppeVon.Text = "Warengruppe von";
      // 
      // ComboBoxWarengruppeVon
      // 
      this.ComboBoxWarengruppeVon.DefaultValue = null;
      this.ComboBoxWarengruppeVon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxWarengruppeVon.Konstanten = null;
      this.ComboBoxWarengruppeVon.Location = new System.Drawing.Point(119, 32);
      this.ComboBoxWarengruppeVon.Name = "ComboBoxWarengruppeVon";
      this.ComboBoxWarengruppeVon.SelectedKonstante = null;
      this.ComboBoxWarengruppeVon.SelectedKonstanteNummer = -1;
      this.ComboBoxWarengruppeVon.SelectedKonstanteWert = "";
      this.ComboBoxWarengruppeVon.Size = new System.Drawing.Size(184, 21);
      this.ComboBoxWarengruppeVon.TabIndex = 3;
      // 
      // LabelWarengruppeBis
      // 
      this.LabelWarengruppeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelWarengruppeBis.Location = new System.Drawing.Point(340, 32);
      this.LabelWarengruppeBis.Name = "LabelWarengruppeBis";
      this.LabelWarengruppeBis.Size = new System.Drawing.Size(48, 21);
      this.LabelWarengruppeBis.TabIndex = 215;
      this.LabelWarengruppeBis.Text = "bis";
      // 
      // ComboBoxWarengruppeBis
      // 
      this.ComboBoxWarengruppeBis.DefaultValue = null;
      this.ComboBoxWarengruppeBis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxWarengruppeBis.Konstanten = null;
      this.ComboBoxWarengruppeBis.Location = new System.Drawing.Point(390, 32);
      this.ComboBoxWarengruppeBis.Name = "ComboBoxWarengruppeBis";
      this.ComboBoxWarengruppeBis.SelectedKonstante = null;
      this.ComboBoxWarengruppeBis.SelectedKonstanteNummer = -1;
      this.ComboBoxWarengruppeBis.SelectedKonstanteWert = "";
      this.ComboBoxWarengruppeBis.Size = new System.Drawing.Size(184, 21);
      this.ComboBoxWarengruppeBis.TabIndex = 4;
      // 
      // LabelMatchcodeVON
      // 
      this.LabelMatchcodeVON.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelMatchcodeVON.Location = new System.Drawing.Point(8, 56);
      this.LabelMatchcodeVON.Name = "LabelMatchcodeVON";
      this.LabelMatchcodeVON.Size = new System.Drawing.Size(105, 20);
      this.LabelMatchcodeVON.TabIndex = 207;
      this.LabelMatchcodeVON.Text = "Matchcode von";
      // 
      // TextBoxMatchcodeVon
      // 
      this.TextBoxMatchcodeVon.ArtikelItemView = null;
      this.TextBoxMatchcodeVon.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.TextBoxMatchcodeVon.DefaultValue = null;
      this.TextBoxMatchcodeVon.Location = new System.Drawing.Point(119, 56);
      this.TextBoxMatchcodeVon.MaxLength = 45;
      this.TextBoxMatchcodeVon.Name = "TextBoxMatchcodeVon";
      this.TextBoxMatchcodeVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Matchcode;
      this.TextBoxMatchcodeVon.Size = new System.Drawing.Size(184, 20);
      this.TextBoxMatchcodeVon.TabIndex = 5;
      // 
      // LabelMatchcodeBis
      // 
      this.LabelMatchcodeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelMatchcodeBis.Location = new System.Drawing.Point(340, 56);
      this.LabelMatchcodeBis.Name = "LabelMatchcodeBis";
      this.LabelMatchcodeBis.Size = new System.Drawing.Size(48, 20);
      this.LabelMatchcodeBis.TabIndex = 208;
      this.LabelMatchcodeBis.Text = "bis";
      // 
      // TextBoxMatchcodeBis
      // 
      this.TextBoxMatchcodeBis.ArtikelItemView = null;
      this.TextBoxMatchcodeBis.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.TextBoxMatchcodeBis.DefaultValue = null;
      this.TextBoxMatchcodeBis.Location = new System.Drawing.Point(390, 56);
      this.TextBoxMatchcodeBis.MaxLength = 45;
      this.TextBoxMatchcodeBis.Name = "TextBoxMatchcodeBis";
      this.TextBoxMatchcodeBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Matchcode;
      this.TextBoxMatchcodeBis.Size = new System.Drawing.Size(184, 20);
      this.TextBoxMatchcodeBis.TabIndex = 6;
      this.TextBoxMatchcodeBis.Text = "ZZZZZZZZZZ";
      // 
      // LabelArtikelcodeVon
      // 
      this.LabelArtikelcodeVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelArtikelcodeVon.Location = new System.Drawing.Point(8, 80);
      this.LabelArtikelcodeVon.Name = "LabelArtikelcodeVon";
      this.LabelArtikelcodeVon.Size = new System.Drawing.Size(105, 20);
      this.LabelArtikelcodeVon.TabIndex = 244;
      this.LabelArtikelcodeVon.Text = "Artikelcode von";
      // 
      // TextBoxArtikelCodeVon
      // 
      this.TextBoxArtikelCodeVon.AllowNewArtikelnummer = false;
      this.TextBoxArtikelCodeVon.ArtikelItemView = null;
      this.TextBoxArtikelCodeVon.ArtikelViewList = null;
      this.TextBoxArtikelCodeVon.DefaultValue = null;
      this.TextBoxArtikelCodeVon.FilteredArtikelViewList = null;
      this.TextBoxArtikelCodeVon.FirmenDaten = null;
      this.TextBoxArtikelCodeVon.Location = new System.Drawing.Point(119, 80);
      this.TextBoxArtikelCodeVon.Name = "TextBoxArtikelCodeVon";
      this.TextBoxArtikelCodeVon.Size = new System.Drawing.Size(184, 22);
      this.TextBoxArtikelCodeVon.TabIndex = 7;
      // 
      // LabelArtikelcodeBis
      // 
      this.LabelArtikelcodeBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelArtikelcodeBis.Location = new System.Drawing.Point(340, 80);
      this.LabelArtikelcodeBis.Name = "LabelArtikelcodeBis";
      this.LabelArtikelcodeBis.Size = new System.Drawing.Size(48, 20);
      this.LabelArtikelcodeBis.TabIndex = 245;
      this.LabelArtikelcodeBis.Text = "bis";
      // 
      // TextBoxArtikelCodeBis
      // 
      this.TextBoxArtikelCodeBis.AllowNewArtikelnummer = false;
      this.TextBoxArtikelCodeBis.ArtikelItemView = null;
      this.TextBoxArtikelCodeBis.ArtikelViewList = null;
      this.TextBoxArtikelCodeBis.DefaultValue = null;
      this.TextBoxArtikelCodeBis.FilteredArtikelViewList = null;
      this.TextBoxArtikelCodeBis.FirmenDaten = null;
      this.TextBoxArtikelCodeBis.Location = new System.Drawing.Point(390, 80);
      this.TextBoxArtikelCodeBis.Name = "TextBoxArtikelCodeBis";
      this.TextBoxArtikelCodeBis.Size = new System.Drawing.Size(184, 22);
      this.TextBoxArtikelCodeBis.TabIndex = 8;
      // 
      // LabelBezeichnungVon
      // 
      this.LabelBezeichnungVon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelBezeichnungVon.Location = new System.Drawing.Point(8, 104);
      this.LabelBezeichnungVon.Name = "LabelBezeichnungVon";
      this.LabelBezeichnungVon.Size = new System.Drawing.Size(105, 20);
      this.LabelBezeichnungVon.TabIndex = 209;
      this.LabelBezeichnungVon.Text = "Bezeichnung von";
      // 
      // TxtBezeichnungVon
      // 
      this.TxtBezeichnungVon.ArtikelItemView = null;
      this.TxtBezeichnungVon.DefaultValue = null;
      this.TxtBezeichnungVon.Location = new System.Drawing.Point(119, 104);
      this.TxtBezeichnungVon.MaxLength = 2147483647;
      this.TxtBezeichnungVon.Name = "TxtBezeichnungVon";
      this.TxtBezeichnungVon.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Bezeichnung;
      this.TxtBezeichnungVon.Size = new System.Drawing.Size(184, 20);
      this.TxtBezeichnungVon.TabIndex = 9;
      // 
      // LabelBezeichnungBis
      // 
      this.LabelBezeichnungBis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelBezeichnungBis.Location = new System.Drawing.Point(340, 104);
      this.LabelBezeichnungBis.Name = "LabelBezeichnungBis";
      this.LabelBezeichnungBis.Size = new System.Drawing.Size(48, 20);
      this.LabelBezeichnungBis.TabIndex = 252;
      this.LabelBezeichnungBis.Text = "bis";
      // 
      // TxtBezeichnungBis
      // 
      this.TxtBezeichnungBis.ArtikelItemView = null;
      this.TxtBezeichnungBis.DefaultValue = null;
      this.TxtBezeichnungBis.Location = new System.Drawing.Point(390, 104);
      this.TxtBezeichnungBis.MaxLength = 2147483647;
      this.TxtBezeichnungBis.Name = "TxtBezeichnungBis";
      this.TxtBezeichnungBis.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Bezeichnung;
      this.TxtBezeichnungBis.Size = new System.Drawing.Size(184, 20);
      this.TxtBezeichnungBis.TabIndex = 10;
      this.TxtBezeichnungBis.Text = "zzzzzzzzzz";
      // 
      // LabelSortierung
      // 
      this.LabelSortierung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelSortierung.Location = new System.Drawing.Point(8, 128);
      this.LabelSortierung.Name = "LabelSortierung";
      this.LabelSortierung.Size = new System.Drawing.Size(105, 21);
      this.LabelSortierung.TabIndex = 236;
      this.LabelSortierung.Text = "Sortierung";
      // 
      // ComboBoxSortierung
      // 
      this.ComboBoxSortierung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxSortierung.Items.AddRange(new object[] {
                                                            "Artikelnummer",
                                                            "Artikelcode",
                                                            "Matchcode",
                                                            "Warengruppe/Artikelcode",
                                                            "Warengruppe/Artikelnummer",
                                                            "Warengruppe/Bezeichnung"});
      this.ComboBoxSortierung.Location = new System.Drawing.Point(119, 128);
      this.ComboBoxSortierung.Name = "ComboBoxSortierung";
      this.ComboBoxSortierung.Size = new System.Drawing.Size(184, 21);
      this.ComboBoxSortierung.TabIndex = 11;
      // 
      // Artikelliste
      // 
      this.Controls.Add(this.Panel);
      this.HeaderText = "Artikelliste";
      this.Name = "Artikelliste";
      this.ProgID = "D030:";
      this.Size = new System.Drawing.Size(728, 512);
      this.Panel.ResumeLayout(false);
      this.Panel.PerformLayout();
      this.ResumeLayout(false);
    }


    public void PrintPreview(object sender, EventArgs e)
    {
      // Report mit den Restriktionen versorgen.
      ArtikellisteReportRestrictions rs = PrepareRestrictions();

      //REport anzeigen
      DAL.Statistik.Reports.Artikelliste r = new DAL.Statistik.Reports.Artikelliste(this._FirmenDaten, rs);
      // The report object gets the company data and the restrictions and is handed to the preview.
      DAL.Common.Forms.MLReportPreview.Show(r);
    }

    public void Print(object sender, EventArgs e)
    {
      // Report mit den Restriktionen versorgen.
      ArtikellisteReportRestrictions rs = PrepareRestrictions();

      // Report drucken
      DAL.Statistik.Reports.Artikelliste r = new DAL.Statistik.Reports.Artikelliste(this._FirmenDaten, rs);
      // Prints directly with no preview, using the same restrictions as PrintPreview.
      r.Print();
    }

    public ArtikellisteReportRestrictions PrepareRestrictions()
    {
      ArtikellisteReportRestrictions rs = new ArtikellisteReportRestrictions();

      // Article numbers pass through ArtikelnummerConverter.ToDBValue, so the report gets the
      // database form rather than the typed text.
      rs.ArtikelVon = ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerVon.Text);
      rs.ArtikelBis = ArtikelnummerConverter.ToDBValue(TextBoxArtikelnummerBis.Text);
      // The product group range uses the Nummer of the selected constants, not their display text.
      rs.WarengruppeVon = ComboBoxWarengruppeVon.SelectedKonstante.Nummer;
      rs.WarengruppeBis = ComboBoxWarengruppeBis.SelectedKonstante.Nummer;
      rs.ArtikelbezeichnungVon = TxtBezeichnungVon.Text;
      rs.ArtikelbezeichnungBis = TxtBezeichnungBis.Text;
      rs.MatchcodeVon = TextBoxMatchcodeVon.Text;
      rs.MatchcodeBis = TextBoxMatchcodeBis.Text;
      // Achtung! Textbox Text muss zugewiesen werden  - warum nur?
      rs.ArtikelcodeVon = "";
      // The text comes from the inner TextBoxArtikelCodeNormal. The placeholder set just before is
      // replaced at once, so only that inner text reaches the report.
      rs.ArtikelcodeVon = TextBoxArtikelCodeVon.TextBoxArtikelCodeNormal.Text;
      rs.ArtikelcodeBis = "zzzzzzzzzzzzzzzzzzzz";
      rs.ArtikelcodeBis = TextBoxArtikelCodeBis.TextBoxArtikelCodeNormal.Text;
      // An empty item text falls back to Artikelnummer. SelectedItem must already be set, which
      // InitViewLists does.
      if (ComboBoxSortierung.SelectedItem.ToString() == "")
        rs.Sortierkriterium = "Artikelnummer";
      else
        rs.Sortierkriterium = ComboBoxSortierung.SelectedItem.ToString();

      // The caller owns the new restrictions object, and each print or preview builds a fresh one.
      return rs;
    }

  }


}
