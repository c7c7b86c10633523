using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Common.DBAL;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.Konstanten.Forms;
using DAL.Textbausteine;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Eingabezeile einer Angebotsposition in der PositionszeilenOverviewEx_Angebot: Positionsnummer, Artikel oder
	/// Textbaustein, Bezeichnung, Menge, Mengeneinheit und Preis in den Spalten der Übersicht (ColumnsWidths).
	/// Ein gewählter Artikel oder Textbaustein setzt Bezeichnung, Mengeneinheit und Preis vor; Positionszeile null
	/// ist eine neue Zeile. Gespeichert wird von der Übersicht aus.
	/// </summary>
	public class PanelPositionsZeileAngebot : UserControl
	{
		#region Controls
		private TextBox TextBoxPositionsnummer;
		private TextBoxArtikel TextBoxArtikelnummer;
		private ComboBoxDALItemView ComboBoxTextbaustein;
		private TextBox TextBoxBezeichnung;
		private Teslab.DoubleTextBox.DoubleTextBox TextBoxMenge;
		private ComboBoxKonstante ComboBoxMengeneinheit;
		private PreisTextBox TextBoxPreis;
		private Label LabelBetrag;
		#endregion

		#region private Membervariablen
		private FirmenDaten _Firmendaten = null;
		private PositionszeileItem _Positionszeile = null;
		private int[] _ColumnsWidths = new int[] { 50, 70, 200, 50, 50, 50, 70 };
		private static readonly TextbausteineItemView KeinTextbaustein = new TextbausteineItemView("kein Textbaustein");
		#endregion

		public PanelPositionsZeileAngebot()
		{
			InitializeComponent();
		}

		#region Windows.Forms Designer
		private void InitializeComponent()
		{
			this.TextBoxPositionsnummer = new TextBox();
			this.TextBoxArtikelnummer = new TextBoxArtikel();
			this.ComboBoxTextbaustein = new ComboBoxDALItemView();
			this.TextBoxBezeichnung = new TextBox();
			this.TextBoxMenge = new Teslab.DoubleTextBox.DoubleTextBox();
			this.ComboBoxMengeneinheit = new ComboBoxKonstante();
			this.TextBoxPreis = new PreisTextBox();
			this.LabelBetrag = new Label();
			this.SuspendLayout();
			this.TextBoxPositionsnummer.Name = "TextBoxPositionsnummer";
			this.TextBoxPositionsnummer.TextAlign = HorizontalAlignment.Right;
			this.TextBoxPositionsnummer.TabIndex = 0;
			this.TextBoxArtikelnummer.Name = "TextBoxArtikelnummer";
			this.TextBoxArtikelnummer.TabIndex = 1;
			this.TextBoxArtikelnummer.ArtikelChanged += new EventHandler(this.ArtikelChanged);
			this.ComboBoxTextbaustein.Name = "ComboBoxTextbaustein";
			this.ComboBoxTextbaustein.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxTextbaustein.DefaultValue = KeinTextbaustein;
			this.ComboBoxTextbaustein.TabIndex = 2;
			this.ComboBoxTextbaustein.SelectedIndexChanged += new EventHandler(this.TextbausteinChanged);
			this.TextBoxBezeichnung.Name = "TextBoxBezeichnung";
			this.TextBoxBezeichnung.Multiline = true;
			this.TextBoxBezeichnung.ScrollBars = ScrollBars.Vertical;
			this.TextBoxBezeichnung.TabIndex = 3;
			this.TextBoxMenge.Name = "TextBoxMenge";
			this.TextBoxMenge.Decimal = 2;
			this.TextBoxMenge.TabIndex = 4;
			this.TextBoxMenge.ValueChanged += new EventHandler(this.BetragAnzeigen);
			this.ComboBoxMengeneinheit.Name = "ComboBoxMengeneinheit";
			this.ComboBoxMengeneinheit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxMengeneinheit.TabIndex = 5;
			this.TextBoxPreis.Name = "TextBoxPreis";
			this.TextBoxPreis.Decimal = 2;
			this.TextBoxPreis.TabIndex = 6;
			this.TextBoxPreis.ValueChanged += new EventHandler(this.BetragAnzeigen);
			this.LabelBetrag.Name = "LabelBetrag";
			this.LabelBetrag.TextAlign = ContentAlignment.TopRight;
			this.Controls.Add(this.TextBoxPositionsnummer);
			this.Controls.Add(this.TextBoxArtikelnummer);
			this.Controls.Add(this.ComboBoxTextbaustein);
			this.Controls.Add(this.TextBoxBezeichnung);
			this.Controls.Add(this.TextBoxMenge);
			this.Controls.Add(this.ComboBoxMengeneinheit);
			this.Controls.Add(this.TextBoxPreis);
			this.Controls.Add(this.LabelBetrag);
			this.BackColor = SystemColors.Control;
			this.Name = "PanelPositionsZeileAngebot";
			this.Size = new Size(540, 50);
			this.ResumeLayout(false);
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// die Spaltenbreiten der Übersicht: die Felder stehen in deren Spalten
		/// </summary>
		public int[] ColumnsWidths
		{
			set
			{
				this._ColumnsWidths = (int[])value.Clone();
				this.OnLayout(null);
			}
		}

		public FirmenDaten Firmendaten
		{
			set
			{
				if (this._Firmendaten == value || value == null) return;
				this._Firmendaten = value;
				this.TextBoxArtikelnummer.ArtikelViewList = value.ArtikelViewList();
				this.ComboBoxTextbaustein.DALItemViewList = value.Textbausteine;
				this.ComboBoxMengeneinheit.Konstanten = value.Konstanten.Mengeneinheit;
			}
		}

		/// <summary>
		/// die bearbeitete Positionszeile; null für eine neue Zeile (leere Felder)
		/// </summary>
		public PositionszeileItem Positionszeile
		{
			get { return this._Positionszeile; }
			set
			{
				this._Positionszeile = value;
				this.TextBoxArtikelnummer.ArtikelItemView = null;
				this.TextBoxArtikelnummer.Text = "";
				this.ComboBoxTextbaustein.SelectedItem = KeinTextbaustein;
				this.TextBoxBezeichnung.Text = "";
				this.TextBoxMenge.Value = 0;
				this.ComboBoxMengeneinheit.SelectedIndex = -1;
				this.TextBoxPreis.Value = 0;
				if (value != null)
				{
					this.Positionsnummer = value.Positionsnummer;
					if (value.Artikel.ID != Guid.Empty)
						this.TextBoxArtikelnummer.ArtikelItemView = value.Artikel;
					else if (value.Typ == PositionszeilenTyp.Textbaustein)
						this.ComboBoxTextbaustein.SelectedDALItemView = value.Textbaustein;
					this.TextBoxBezeichnung.Text = value.Text;
					this.TextBoxMenge.Decimal = value.Nachkommastellen;
					this.TextBoxMenge.Value = value.Bestellmenge;
					this.ComboBoxMengeneinheit.SelectedDALItemView = value.VerrechnungsmengeEinheit;
					this.TextBoxPreis.Value = value.Preis;
				}
				this.BetragAnzeigen(this, EventArgs.Empty);
			}
		}

		public int Positionsnummer
		{
			get
			{
				int Nummer;
				return int.TryParse(this.TextBoxPositionsnummer.Text, out Nummer) ? Nummer : 0;
			}
			set { this.TextBoxPositionsnummer.Text = value.ToString(); }
		}

		/// <summary>
		/// der eingegebene Artikel (KeinArtikel, wenn keiner)
		/// </summary>
		public ArtikelItemView Artikel
		{
			get { return this.TextBoxArtikelnummer.ArtikelItemView ?? ArtikelItemView.KeinArtikel; }
		}

		/// <summary>
		/// der gewählte Textbaustein (null, wenn keiner)
		/// </summary>
		public TextbausteineItemView TextbausteinView
		{
			get
			{
				TextbausteineItemView Textbaustein = this.ComboBoxTextbaustein.SelectedDALItemView as TextbausteineItemView;
				return (Textbaustein == null || Textbaustein.ID == Guid.Empty) ? null : Textbaustein;
			}
		}

		/// <summary>
		/// Textbaustein, wenn einer und kein Artikel gewählt ist, sonst Artikelposition
		/// </summary>
		public PositionszeilenTyp PositionsTyp
		{
			get
			{
				if (this.Artikel == ArtikelItemView.KeinArtikel && this.TextbausteinView != null) return PositionszeilenTyp.Textbaustein;
				return PositionszeilenTyp.Artikelposition;
			}
		}

		public double Menge
		{
			get { return this.TextBoxMenge.Value; }
		}

		public string Bezeichnung
		{
			get { return this.TextBoxBezeichnung.Text; }
		}

		public KonstantenItemView Mengeneinheit
		{
			get { return this.ComboBoxMengeneinheit.SelectedKonstante ?? KonstantenItemView.Leer; }
		}

		public double Preis
		{
			get { return this.TextBoxPreis.Value; }
		}
		#endregion

		#region Event-Handlers
		/// <summary>
		/// ein Artikel wurde eingegeben: seine Bezeichnung, Verrechnungseinheit und sein Verkaufspreis werden vorgesetzt
		/// </summary>
		private void ArtikelChanged(object sender, EventArgs e)
		{
			DAL.Artikel.Artikel artikel = new DAL.Artikel.Artikel(this._Firmendaten);
			artikel.Refresh(this.TextBoxArtikelnummer.ArtikelItemView);
			if (artikel.Empty) return;
			ArtikelItem a = (ArtikelItem)artikel;
			this.ComboBoxTextbaustein.SelectedItem = KeinTextbaustein;
			this.TextBoxBezeichnung.Text = a.Bezeichnung;
			this.TextBoxMenge.Decimal = a.Nachkommastellen;
			if (this.TextBoxMenge.Value == 0) this.TextBoxMenge.Value = 1;
			this.ComboBoxMengeneinheit.SelectedDALItemView = a.VerrechnungsmengeEinheit;
			this.TextBoxPreis.Value = a.Verkaufspreis;
		}

		/// <summary>
		/// ein Textbaustein wurde gewählt: sein Text wird die Bezeichnung, ohne Artikel, Menge und Preis
		/// </summary>
		private void TextbausteinChanged(object sender, EventArgs e)
		{
			if (this.TextbausteinView == null) return;
			this.TextBoxArtikelnummer.ArtikelItemView = null;
			this.TextBoxArtikelnummer.Text = "";
			this.TextBoxBezeichnung.Text = this.TextbausteinView.Text;
			this.TextBoxMenge.Value = 0;
			this.TextBoxPreis.Value = 0;
		}

		private void BetragAnzeigen(object sender, EventArgs e)
		{
			this.LabelBetrag.Text = (this.TextBoxMenge.Value * this.TextBoxPreis.Value).ToString("#,##0.00");
		}
		#endregion

		/// <summary>
		/// eine neue Zeile beginnt beim Artikel, eine bestehende bei der Bezeichnung
		/// </summary>
		protected override void Select(bool directed, bool forward)
		{
			base.Select(directed, forward);
			if (this._Positionszeile == null) this.TextBoxArtikelnummer.Focus();
			else this.TextBoxBezeichnung.Focus();
		}

		/// <summary>
		/// die Felder in den Spalten der Übersicht; der Textbaustein unter Position und Artikel
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (this.TextBoxPositionsnummer == null) return;
			int[] w = this._ColumnsWidths;
			int x = 0;
			this.TextBoxPositionsnummer.SetBounds(x, 2, w[0], 20);
			this.TextBoxArtikelnummer.SetBounds(x += w[0], 2, w[1], 20);
			this.ComboBoxTextbaustein.SetBounds(0, 26, w[0] + w[1], 21);
			this.TextBoxBezeichnung.SetBounds(x += w[1] + 5, 2, Math.Max(20, w[2] - 5), this.Height - 4);
			this.TextBoxMenge.SetBounds(x += w[2], 2, w[3], 20);
			this.ComboBoxMengeneinheit.SetBounds(x += w[3], 2, w[4], 21);
			this.TextBoxPreis.SetBounds(x += w[4], 2, w[5], 20);
			this.LabelBetrag.SetBounds(x += w[5], 4, w[6], 20);
		}
	}
}
