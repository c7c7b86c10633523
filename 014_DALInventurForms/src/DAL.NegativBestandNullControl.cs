/*
 * Collects from-to ranges for Lager, Warengruppe, Artikelnummer and Lagerplatz, plus an
 * Inventurstichtag. On F6 it runs NegativBestandNullCommand with these values and reports how many
 * positions it set to zero. InitViewLists must run before the command, because it fills the combo
 * boxes whose selections Create_Click reads. Only the constructor that takes FirmenDaten registers
 * the menu item.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Auftragsbearbeitung;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.Konstanten.Forms;
using DAL.Stammdaten;
using DAL.Inventur.DBAL;

namespace DAL.Inventur.Forms
{
  public class NegativBestandNullControl : ControlBaseFirmenDaten
  {
    #region Designer
    private ComboBoxKonstante ComboBoxVonWarengruppe;
    private Label LabelVonWarengruppe;
    private ComboBoxKonstante ComboBoxBisWarengruppe;
    private Label LabelBisWarengruppe;
    private Label LabelVonArtikel;
    private Label label1;
    private TextBoxArtikel TextBoxVonArtikelnummer;
    private TextBoxArtikel TextBoxBisArtikelnummer;
    private Label label3;
    private TextBox TextBoxLagerplatzVon;
    private TextBox TextBoxLagerplatzBis;
    private Label label4;
    private Label label5;
    private DateTimePicker DateTimeInventurstichtag;
    private ComboBoxKonstante ComboBoxBisLager;
    private Label label6;
    private ComboBoxKonstante ComboBoxVonLager;
    private Label label7;
    private Teslab.AutoScalePanel.AutoScalePanel Panel;
    #endregion

    public NegativBestandNullControl() : base(null)
    {
      InitializeComponent();
    }
    public NegativBestandNullControl(FirmenDaten fd) : base(fd)
    {
      InitializeComponent();
      AddMenuItem("Minusbestände auf NULL stellen", Create_Click, Shortcut.F6);
    }
    protected override void OnCreateControl()
    {
      // Both boxes get this setting before base.OnCreateControl runs.
      TextBoxVonArtikelnummer.AllowNewArtikelnummer = true;
      TextBoxBisArtikelnummer.AllowNewArtikelnummer = true;
      base.OnCreateControl();
    }
    #region ControlBase
    public override void InitViewLists()
    {
      // This cast throws InvalidCastException for any FirmenDaten that is not FirmenStammdaten.
      DAL.Stammdaten.Konstanten konstanten = ((FirmenStammdaten)_FirmenDaten).Konstanten;
      ComboBoxVonLager.Konstanten = konstanten.Lagernummer;
      ComboBoxBisLager.Konstanten = konstanten.Lagernummer;
      ComboBoxVonWarengruppe.Konstanten = konstanten.Warengruppen;
      ComboBoxBisWarengruppe.Konstanten = konstanten.Warengruppen;
      ArtikelViewList artikelViewList = ((FirmenStammdaten)_FirmenDaten).ArtikelViewList();
      TextBoxVonArtikelnummer.ArtikelViewList = artikelViewList;
      TextBoxBisArtikelnummer.ArtikelViewList = artikelViewList;
      // The defaults cover the full span: the first entry is the lower bound and the last is the
      // upper bound. For example, with 5 Lagernummern the indices are 0 and 4.
      ComboBoxVonLager.SelectedIndex = 0;
      ComboBoxBisLager.SelectedIndex = ComboBoxBisLager.Konstanten.Count - 1;
      ComboBoxVonWarengruppe.SelectedIndex = 0;
      // The count comes from the Von box, which holds the same Warengruppen list assigned above.
      ComboBoxBisWarengruppe.SelectedIndex = ComboBoxVonWarengruppe.Konstanten.Count - 1;
      TextBoxVonArtikelnummer.Text = _FirmenDaten.Helpers.InitArtikelVon;
      TextBoxBisArtikelnummer.Text = _FirmenDaten.Helpers.InitArtikelBis;
    }
    #endregion
    #region Designer
    private void InitializeComponent()
    {
      this.Panel = new Teslab.AutoScalePanel.AutoScalePanel();
      this.ComboBoxBisLager = new ComboBoxKonstante();
      this.label6 = new System.Windows.Forms.Label();
      this.ComboBoxVonLager = new ComboBoxKonstante();
      this.label7 = new System.Windows.Forms.Label();
      this.TextBoxLagerplatzVon = new System.Windows.Forms.TextBox();
      this.TextBoxBisArtikelnummer = new TextBoxArtikel();
      this.TextBoxVonArtikelnummer = new TextBoxArtikel();
      this.ComboBoxBisWarengruppe = new ComboBoxKonstante();
      this.LabelBisWarengruppe = new System.Windows.Forms.Label();
      this.ComboBoxVonWarengruppe = new ComboBoxKonstante();
      this.LabelVonWarengruppe = new System.Windows.Forms.Label();
      this.LabelVonArtikel = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.TextBoxLagerplatzBis = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.DateTimeInventurstichtag = new System.Windows.Forms.DateTimePicker();
      this.Panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // Panel
      // 
      this.Panel.Controls.Add(this.ComboBoxBisLager);
      this.Panel.Controls.Add(this.label6);
      this.Panel.Controls.Add(this.ComboBoxVonLager);
      this.Panel.Controls.Add(this.label7);
      this.Panel.Controls.Add(this.TextBoxLagerplatzVon);
      this.Panel.Controls.Add(this.TextBoxBisArtikelnummer);
      this.Panel.Controls.Add(this.TextBoxVonArtikelnummer);
      this.Panel.Controls.Add(this.ComboBoxBisWarengruppe);
      this.Panel.Controls.Add(this.LabelBisWarengruppe);
      this.Panel.Controls.Add(this.ComboBoxVonWarengruppe);
      this.Panel.Controls.Add(this.LabelVonWarengruppe);
      this.Panel.Controls.Add(this.LabelVonArtikel);
      this.Panel.Controls.Add(this.label1);
      this.Panel.Controls.Add(this.label3);
      this.Panel.Controls.Add(this.TextBoxLagerplatzBis);
      this.Panel.Controls.Add(this.label4);
      this.Panel.Controls.Add(this.label5);
      this.Panel.Controls.Add(this.DateTimeInventurstichtag);
      this.Panel.Dock = System.Windows.Forms.DockStyle.Top;
      this.Panel.Location = new System.Drawing.Point(0, 0);
      this.Panel.Name = "Panel";
      this.Panel.Size = new System.Drawing.Size(704, 133);
      this.Panel.TabIndex = 5;
      // 
      // ComboBoxBisLager
      // 
      this.ComboBoxBisLager.DefaultValue = null;
      this.ComboBoxBisLager.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxBisLager.Konstanten = null;
      this.ComboBoxBisLager.Location = new System.Drawing.Point(512, 8);
      this.ComboBoxBisLager.Name = "ComboBoxBisLager";
      this.ComboBoxBisLager.SelectedKonstante = null;
      this.ComboBoxBisLager.SelectedKonstanteNummer = -1;
      this.ComboBoxBisLager.SelectedKonstanteWert = "";
      this.ComboBoxBisLager.Size = new System.Drawing.Size(184, 21);
      this.ComboBoxBisLager.TabIndex = 20;
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(440, 8);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(56, 21);
      this.label6.TabIndex = 55;
      this.label6.Text = "bis";
      // 
      // ComboBoxVonLager
      // 
      this.ComboBoxVonLager.DefaultValue = null;
      this.ComboBoxVonLager.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxVonLager.Konstanten = null;
      this.ComboBoxVonLager.Location = new System.Drawing.Point(232, 8);
      this.ComboBoxVonLager.Name = "ComboBoxVonLager";
      this.ComboBoxVonLager.SelectedKonstante = null;
      this.ComboBoxVonLager.SelectedKonstanteNummer = -1;
      this.ComboBoxVonLager.SelectedKonstanteWert = "";
      this.ComboBoxVonLager.Size = new System.Drawing.Size(184, 21);
      this.ComboBoxVonLager.TabIndex = 10;
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(16, 8);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(200, 21);
      this.label7.TabIndex = 54;
      this.label7.Text = "Von Lager";
      // 
      // TextBoxLagerplatzVon
      // 
      this.TextBoxLagerplatzVon.Location = new System.Drawing.Point(232, 80);
      this.TextBoxLagerplatzVon.MaxLength = 6;
      this.TextBoxLagerplatzVon.Name = "TextBoxLagerplatzVon";
      this.TextBoxLagerplatzVon.Size = new System.Drawing.Size(184, 20);
      this.TextBoxLagerplatzVon.TabIndex = 70;
      this.TextBoxLagerplatzVon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // TextBoxBisArtikelnummer
      // 
      this.TextBoxBisArtikelnummer.ArtikelItemView = null;
      this.TextBoxBisArtikelnummer.DefaultValue = null;
      this.TextBoxBisArtikelnummer.Location = new System.Drawing.Point(512, 56);
      this.TextBoxBisArtikelnummer.MaxLength = 9;
      this.TextBoxBisArtikelnummer.Name = "TextBoxBisArtikelnummer";
      this.TextBoxBisArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
      this.TextBoxBisArtikelnummer.Size = new System.Drawing.Size(184, 20);
      this.TextBoxBisArtikelnummer.TabIndex = 60;
      this.TextBoxBisArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // TextBoxVonArtikelnummer
      // 
      this.TextBoxVonArtikelnummer.ArtikelItemView = null;
      this.TextBoxVonArtikelnummer.DefaultValue = null;
      this.TextBoxVonArtikelnummer.Location = new System.Drawing.Point(232, 56);
      this.TextBoxVonArtikelnummer.MaxLength = 9;
      this.TextBoxVonArtikelnummer.Name = "TextBoxVonArtikelnummer";
      this.TextBoxVonArtikelnummer.SearchColumn = DAL.Artikel.ArtikelViewListSortColumns.Artikelnummer;
      this.TextBoxVonArtikelnummer.Size = new System.Drawing.Size(184, 20);
      this.TextBoxVonArtikelnummer.TabIndex = 50;
      this.TextBoxVonArtikelnummer.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // ComboBoxBisWarengruppe
      // 
      this.ComboBoxBisWarengruppe.DefaultValue = null;
      this.ComboBoxBisWarengruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxBisWarengruppe.Konstanten = null;
      this.ComboBoxBisWarengruppe.Location = new System.Drawing.Point(512, 32);
      this.ComboBoxBisWarengruppe.Name = "ComboBoxBisWarengruppe";
      this.ComboBoxBisWarengruppe.SelectedKonstante = null;
      this.ComboBoxBisWarengruppe.SelectedKonstanteNummer = -1;
      this.ComboBoxBisWarengruppe.SelectedKonstanteWert = "";
      this.ComboBoxBisWarengruppe.Size = new System.Drawing.Size(184, 21);
      this.ComboBoxBisWarengruppe.TabIndex = 40;
      // 
      // LabelBisWarengruppe
      // 
      this.LabelBisWarengruppe.Location = new System.Drawing.Point(440, 32);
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
      this.ComboBoxVonWarengruppe.Location = new System.Drawing.Point(232, 32);
      this.ComboBoxVonWarengruppe.Name = "ComboBoxVonWarengruppe";
      this.ComboBoxVonWarengruppe.SelectedKonstante = null;
      this.ComboBoxVonWarengruppe.SelectedKonstanteNummer = -1;
      this.ComboBoxVonWarengruppe.SelectedKonstanteWert = "";
      this.ComboBoxVonWarengruppe.Size = new System.Drawing.Size(184, 21);
      this.ComboBoxVonWarengruppe.TabIndex = 30;
      // 
      // LabelVonWarengruppe
      // 
      this.LabelVonWarengruppe.Location = new System.Drawing.Point(16, 32);
      this.LabelVonWarengruppe.Name = "LabelVonWarengruppe";
      this.LabelVonWarengruppe.Size = new System.Drawing.Size(200, 21);
      this.LabelVonWarengruppe.TabIndex = 29;
      this.LabelVonWarengruppe.Text = "Von Warengruppe";
      // 
      // LabelVonArtikel
      // 
      this.LabelVonArtikel.Location = new System.Drawing.Point(16, 56);
      this.LabelVonArtikel.Name = "LabelVonArtikel";
      this.LabelVonArtikel.Size = new System.Drawing.Size(200, 21);
      this.LabelVonArtikel.TabIndex = 29;
      this.LabelVonArtikel.Text = "Von Artikel";
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(440, 56);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(56, 21);
      this.label1.TabIndex = 31;
      this.label1.Text = "bis";
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(16, 80);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(200, 21);
      this.label3.TabIndex = 29;
      this.label3.Text = "Von Lagerplatz";
      // 
      // TextBoxLagerplatzBis
      // 
      this.TextBoxLagerplatzBis.Location = new System.Drawing.Point(512, 80);
      this.TextBoxLagerplatzBis.MaxLength = 6;
      this.TextBoxLagerplatzBis.Name = "TextBoxLagerplatzBis";
      this.TextBoxLagerplatzBis.Size = new System.Drawing.Size(184, 20);
      this.TextBoxLagerplatzBis.TabIndex = 80;
      this.TextBoxLagerplatzBis.Text = "zzzzzz";
      this.TextBoxLagerplatzBis.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label4
      // 
      this.label4.Location = new System.Drawing.Point(440, 80);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(56, 21);
      this.label4.TabIndex = 31;
      this.label4.Text = "bis";
      // 
      // label5
      // 
      this.label5.Location = new System.Drawing.Point(16, 104);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(200, 21);
      this.label5.TabIndex = 29;
      this.label5.Text = "Inventurstichtag";
      // 
      // DateTimeInventurstichtag
      // 
      this.DateTimeInventurstichtag.Location = new System.Drawing.Point(232, 104);
      this.DateTimeInventurstichtag.Name = "DateTimeInventurstichtag";
      this.DateTimeInventurstichtag.Size = new System.Drawing.Size(184, 20);
      this.DateTimeInventurstichtag.TabIndex = 90;
      // 
      // NegativBestandNullControl
      // 
      this.Controls.Add(this.Panel);
      this.HeaderText = "Minusbestände auf NULL stellen";
      this.Name = "NegativBestandNullControl";
      this.ProgID = "P430:";
      this.Size = new System.Drawing.Size(704, 133);
      this.Panel.ResumeLayout(false);
      this.Panel.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
    private void Create_Click(object sender, System.EventArgs e)
    {
      // A new command is built on each click from the firm's server connection and table names.
      NegativBestandNullCommand negativBestandNullCommand = new NegativBestandNullCommand(((FirmenStammdaten)_FirmenDaten).Database.ServerConnection, ((FirmenStammdaten)_FirmenDaten).Tabellennamen);
      string vonArtikelnummer = ArtikelnummerConverter.ToDBValue(TextBoxVonArtikelnummer.Text);
      string bisArtikelnummer = ArtikelnummerConverter.ToDBValue(TextBoxBisArtikelnummer.Text);
      // These reads rely on the selections that InitViewLists made, since the designer leaves
      // every SelectedKonstante null.
      int vonLager = ComboBoxVonLager.SelectedKonstante.Nummer;
      int bisLager = ComboBoxBisLager.SelectedKonstante.Nummer;
      int vonWarengruppe = ComboBoxVonWarengruppe.SelectedKonstante.Nummer;
      int bisWarengruppe = ComboBoxBisWarengruppe.SelectedKonstante.Nummer;
      // Date drops the time of day. The Lagerplatz texts pass through unconverted, and the Bis box
      // defaults to zzzzzz, six characters to match its MaxLength. The return value is the count
      // shown in the message below.
      int result = negativBestandNullCommand.Start(
        vonArtikelnummer, 
        bisArtikelnummer, 
        DateTimeInventurstichtag.Value.Date, 
        vonLager, 
        bisLager, 
        TextBoxLagerplatzVon.Text, 
        TextBoxLagerplatzBis.Text, 
        vonWarengruppe, 
        bisWarengruppe);
      System.Windows.Forms.MessageBox.Show(result.ToString() + " Position(en) auf NULL gestellt", "Minusbestände auf NULL stellen", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
    }
  }
}
