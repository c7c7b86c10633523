/*
 * Edits one position in a panel whose child controls are laid out in the column widths of the
 * surrounding overview: number and type selector at the left, a two-row text box, and quantity,
 * unit and price on the right in two rows. The Positionszeile setter loads an existing position
 * into the controls or resets them for a new one, and the read-only properties parse the controls
 * back into values. Firmendaten must be set before picking an article or typing a text-block
 * number has any effect, because both handlers look their data up through it and return early
 * while it is null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Artikel.Forms;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.Konstanten.Forms;
using DAL.Textbausteine;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Die Eingabezeile einer Position in der Positionsübersicht (PositionszeilenOverviewEx): Positionsnummer, Art
	/// (Artikel oder Textbaustein), Artikelnummer bzw. Nummer des Textbausteins, Text, Menge, Mengeneinheit und Preis
	/// in den Spalten der Übersicht. Ein gewählter Artikel bringt Bezeichnung, Mengeneinheit und Verkaufspreis mit,
	/// ein Textbaustein seinen Text. Positionszeile = null ist eine neue Position.
	/// </summary>
	public class PanelPositionsZeile : Panel
	{
		#region Steuerelemente
		private TextBox TextBoxPositionsnummer;
		private ComboBox ComboBoxTyp;
		private TextBoxArtikel TextBoxArtikelnummer;
		private TextBox TextBoxTextbaustein;
		private TextBox TextBoxBezeichnung;
		private TextBox TextBoxMenge;
		private ComboBoxKonstante ComboBoxMengeneinheit;
		private TextBox TextBoxPreis;
		#endregion

		#region Datenfelder
		private FirmenDaten _Firmendaten = null;
		private PositionszeileItem _Positionszeile = null;
		private TextbausteineItemView _TextbausteinView = null;
		/// <summary>
		/// Default widths for the seven overview columns; Anordnen reads indexes 0 to 5, so any
		/// array given to ColumnsWidths needs at least six entries.
		/// </summary>
		private int[] _ColumnsWidths = new int[] { 50, 70, 200, 50, 50, 50, 70 };
		#endregion

		#region Konstruktion
		public PanelPositionsZeile()
		{
			this.TextBoxPositionsnummer = new TextBox();
			this.ComboBoxTyp = new ComboBox();
			this.TextBoxArtikelnummer = new TextBoxArtikel();
			this.TextBoxTextbaustein = new TextBox();
			this.TextBoxBezeichnung = new TextBox();
			this.TextBoxMenge = new TextBox();
			this.ComboBoxMengeneinheit = new ComboBoxKonstante();
			this.TextBoxPreis = new TextBox();
			this.SuspendLayout();
			this.TextBoxPositionsnummer.Name = "TextBoxPositionsnummer";
			this.TextBoxPositionsnummer.TextAlign = HorizontalAlignment.Right;
			this.ComboBoxTyp.Name = "ComboBoxTyp";
			this.ComboBoxTyp.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ComboBoxTyp.Items.AddRange(new object[] { "Artikel", "Text" });
			this.ComboBoxTyp.SelectedIndexChanged += new EventHandler(ComboBoxTyp_SelectedIndexChanged);
			this.TextBoxArtikelnummer.Name = "TextBoxArtikelnummer";
			this.TextBoxArtikelnummer.ArtikelChanged += new EventHandler(TextBoxArtikelnummer_ArtikelChanged);
			this.TextBoxTextbaustein.Name = "TextBoxTextbaustein";
			this.TextBoxTextbaustein.Validated += new EventHandler(TextBoxTextbaustein_Validated);
			this.TextBoxBezeichnung.Name = "TextBoxBezeichnung";
			this.TextBoxBezeichnung.Multiline = true;
			this.TextBoxMenge.Name = "TextBoxMenge";
			this.TextBoxMenge.TextAlign = HorizontalAlignment.Right;
			this.ComboBoxMengeneinheit.Name = "ComboBoxMengeneinheit";
			this.ComboBoxMengeneinheit.DropDownStyle = ComboBoxStyle.DropDownList;
			this.TextBoxPreis.Name = "TextBoxPreis";
			this.TextBoxPreis.TextAlign = HorizontalAlignment.Right;
			this.BackColor = SystemColors.Control;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.AddRange(new Control[] { this.TextBoxPositionsnummer, this.ComboBoxTyp, this.TextBoxArtikelnummer,
				this.TextBoxTextbaustein, this.TextBoxBezeichnung, this.TextBoxMenge, this.ComboBoxMengeneinheit, this.TextBoxPreis });
			// The tab order follows the order of the AddRange call above.
			for (int i = 0; i < this.Controls.Count; i++)
				this.Controls[i].TabIndex = i;
			this.Name = "PanelPositionsZeile";
			this.Height = 50;
			this.ResumeLayout(false);
			// Selecting index 0 raises the type handler, so the article box starts visible and the
			// text-block box hidden.
			this.ComboBoxTyp.SelectedIndex = 0;
			Anordnen();
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// die Breiten der Spalten der Übersicht: Pos, Artikel, Text, Menge, ME, Preis, Wert
		/// </summary>
		public int[] ColumnsWidths
		{
			set
			{
				this._ColumnsWidths = value;
				Anordnen();
			}
		}

		public FirmenDaten Firmendaten
		{
			set
			{
				// Assigning the same instance again skips reloading the article list and the
				// units; null clears the field but leaves the lists already loaded in place.
				if (this._Firmendaten == value)
					return;
				this._Firmendaten = value;
				if (value == null)
					return;
				this.TextBoxArtikelnummer.ArtikelViewList = value.ArtikelViewList(true, false);
				this.ComboBoxMengeneinheit.Konstanten = value.Konstanten.Mengeneinheit;
			}
		}

		/// <summary>
		/// die bearbeitete Position; null: eine neue Position (Artikel, Menge 1)
		/// </summary>
		public PositionszeileItem Positionszeile
		{
			get { return this._Positionszeile; }
			set
			{
				this._Positionszeile = value;
				// Clearing the text block first means a new or article position never carries the
				// text block of the position shown before.
				this._TextbausteinView = null;
				if (value == null)
				{
					this.ComboBoxTyp.SelectedIndex = 0;
					this.TextBoxArtikelnummer.ArtikelItemView = null;
					this.TextBoxArtikelnummer.Text = "";
					this.TextBoxTextbaustein.Text = "";
					this.TextBoxBezeichnung.Text = "";
					this.TextBoxMenge.Text = "1";
					this.ComboBoxMengeneinheit.SelectedIndex = -1;
					this.TextBoxPreis.Text = "0";
					return;
				}
				this.Positionsnummer = value.Positionsnummer;
				// Both Textbaustein and Textposition show as "Text", and PositionsTyp reads index
				// 1 back as Textbaustein, so a loaded Textposition returns as Textbaustein.
				bool text = value.Typ == PositionszeilenTyp.Textbaustein || value.Typ == PositionszeilenTyp.Textposition;
				this.ComboBoxTyp.SelectedIndex = text ? 1 : 0;
				if (text)
				{
					this._TextbausteinView = value.Textbaustein;
					this.TextBoxTextbaustein.Text = value.Textbaustein == null ? "" : value.Textbaustein.Nummer.ToString();
				}
				else
					this.TextBoxArtikelnummer.ArtikelItemView = value.Artikel;
				// The stored text, quantity, unit and price are written after the type-specific
				// fields, so they are what the row finally shows.
				this.TextBoxBezeichnung.Text = value.Text;
				this.TextBoxMenge.Text = value.Bestellmenge.ToString();
				this.ComboBoxMengeneinheit.SelectedKonstante = value.VerrechnungsmengeEinheit;
				// The price is shown with two decimals in the current culture, e.g. 12.5 becomes
				// 12.50 with the culture's decimal separator.
				this.TextBoxPreis.Text = value.Preis.ToString("0.00");
			}
		}

		public int Positionsnummer
		{
			// Zero, negative and unparsable text all give 0; fractional input is truncated by the
			// cast, e.g. 3.7 gives 3.
			get { return Zahl(this.TextBoxPositionsnummer.Text) > 0 ? (int)Zahl(this.TextBoxPositionsnummer.Text) : 0; }
			set { this.TextBoxPositionsnummer.Text = value.ToString(); }
		}

		public PositionszeilenTyp PositionsTyp
		{
			// Index 0 and an unselected -1 both count as Artikel.
			get { return this.ComboBoxTyp.SelectedIndex == 1 ? PositionszeilenTyp.Textbaustein : PositionszeilenTyp.Artikel; }
		}

		/// <summary>
		/// der gewählte Artikel (ArtikelItemView.KeinArtikel: keiner)
		/// </summary>
		public ArtikelItemView Artikel
		{
			// Never null: an empty article box yields the KeinArtikel sentinel, which the
			// ArtikelChanged handler compares against.
			get { return this.TextBoxArtikelnummer.ArtikelItemView ?? ArtikelItemView.KeinArtikel; }
		}

		/// <summary>
		/// der gewählte Textbaustein (null: keiner)
		/// </summary>
		public TextbausteineItemView TextbausteinView
		{
			get { return this._TextbausteinView; }
		}

		public double Menge
		{
			get { return Zahl(this.TextBoxMenge.Text); }
		}

		public string Bezeichnung
		{
			get { return this.TextBoxBezeichnung.Text; }
		}

		public KonstantenItemView Mengeneinheit
		{
			// Never null either: without a selected unit the Leer constant is returned.
			get { return this.ComboBoxMengeneinheit.SelectedKonstante ?? KonstantenItemView.Leer; }
		}

		public double Preis
		{
			get { return Zahl(this.TextBoxPreis.Text); }
		}
		#endregion

		#region Ereignisse
		private void ComboBoxTyp_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Exactly one of the two number boxes is visible at a time; Anordnen gives both the
			// same bounds.
			this.TextBoxArtikelnummer.Visible = this.ComboBoxTyp.SelectedIndex != 1;
			this.TextBoxTextbaustein.Visible = this.ComboBoxTyp.SelectedIndex == 1;
		}

		private void TextBoxArtikelnummer_ArtikelChanged(object sender, EventArgs e)
		{
			// Without company data or a chosen article the fields keep their current values.
			if (this._Firmendaten == null || this.Artikel == ArtikelItemView.KeinArtikel)
				return;
			// The full article is reloaded from its view to get description, unit and sale price,
			// which overwrite whatever the user had typed in these fields.
			DAL.Artikel.Artikel a = new DAL.Artikel.Artikel(this._Firmendaten);
			a.Refresh(this.Artikel);
			ArtikelItem ai = (ArtikelItem)a;
			this.TextBoxBezeichnung.Text = ai.Bezeichnung;
			this.ComboBoxMengeneinheit.SelectedKonstante = ai.VerrechnungsmengeEinheit;
			this.TextBoxPreis.Text = ai.Verkaufspreis.ToString("0.00");
		}

		private void TextBoxTextbaustein_Validated(object sender, EventArgs e)
		{
			// Reset before the lookup, so an empty number or one matching no text block leaves
			// TextbausteinView null while the description keeps its last text.
			this._TextbausteinView = null;
			if (this._Firmendaten == null)
				return;
			foreach (TextbausteineItemView tb in this._Firmendaten.Textbausteine)
				if (tb.Nummer.ToString() == this.TextBoxTextbaustein.Text.Trim())
				{
					this._TextbausteinView = tb;
					this.TextBoxBezeichnung.Text = tb.Text;
					break;
				}
		}
		#endregion

		#region private Funktionen
		private void Anordnen()
		{
			// Offsets accumulate column by column; with the defaults 50, 70, 200, 50, 50, 50 the
			// article box starts at 50, the text at 120 (width 198), the quantity at 320 and unit
			// and price at 370 (width 98). Each control is 2 pixels narrower than its column, and
			// the seventh width is not used here.
			int[] w = this._ColumnsWidths;
			int x = 0;
			this.TextBoxPositionsnummer.SetBounds(x, 2, w[0] - 2, 20);
			// The type selector sits in the second row and spans the first two columns.
			this.ComboBoxTyp.SetBounds(x, 26, w[0] + w[1] - 2, 20);
			x += w[0];
			this.TextBoxArtikelnummer.SetBounds(x, 2, w[1] - 2, 20);
			this.TextBoxTextbaustein.SetBounds(x, 2, w[1] - 2, 20);
			x += w[1];
			// The text box spans both rows (height 44) and stays at least 20 wide even for a
			// narrow column.
			this.TextBoxBezeichnung.SetBounds(x, 2, Math.Max(20, w[2] - 2), 44);
			x += w[2];
			this.TextBoxMenge.SetBounds(x, 2, w[3] - 2, 20);
			x += w[3];
			// Unit and price share columns 4 and 5, one above the other.
			this.ComboBoxMengeneinheit.SetBounds(x, 2, w[4] + w[5] - 2, 20);
			this.TextBoxPreis.SetBounds(x, 26, w[4] + w[5] - 2, 20);
		}

		private static double Zahl(string s)
		{
			double d;
			// Empty or unparsable input gives 0; parsing uses the current culture.
			return double.TryParse(s.Trim(), out d) ? d : 0;
		}
		#endregion
	}
}
