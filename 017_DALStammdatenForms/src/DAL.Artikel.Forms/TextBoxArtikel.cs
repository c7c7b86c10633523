using System;
using System.ComponentModel;
using System.Windows.Forms;

using DAL.Artikel.DBAL;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Eingabefeld für einen Artikel: der eingegebene Text wird beim Verlassen in der ArtikelViewList in der
	/// Spalte SearchColumn gesucht (die Artikelnummer in der Anzeigeform); ein gefundener Artikel steht in
	/// ArtikelItemView und meldet ArtikelChanged. Mit AllowNewArtikelnummer bleibt ein Text ohne Treffer stehen
	/// (z.B. Bereichsgrenzen), sonst wird wieder der Text des bisherigen Artikels angezeigt.
	/// </summary>
	public class TextBoxArtikel : TextBox
	{
		/// <summary>
		/// ein anderer Artikel wurde gefunden
		/// </summary>
		public event EventHandler ArtikelChanged;

		#region private Membervariablen
		private ArtikelViewList _ArtikelViewList = null;
		private ArtikelItemView _ArtikelItemView = null;
		private ArtikelItemView _DefaultValue = null;
		private ArtikelViewListSortColumns _SearchColumn = ArtikelViewListSortColumns.Artikelnummer;
		private bool _AllowNewArtikelnummer = false;
		#endregion

		#region Eigenschaften
		public bool AllowNewArtikelnummer
		{
			get { return this._AllowNewArtikelnummer; }
			set { this._AllowNewArtikelnummer = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArtikelViewList ArtikelViewList
		{
			get { return this._ArtikelViewList; }
			set { this._ArtikelViewList = value; }
		}

		/// <summary>
		/// der angezeigte Artikel (null: keiner)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArtikelItemView ArtikelItemView
		{
			get { return this._ArtikelItemView; }
			set
			{
				this._ArtikelItemView = value;
				// Setting null clears the article but leaves the displayed text unchanged.
				if (value != null) this.Text = SuchText(value);
			}
		}

		/// <summary>
		/// der Artikel, für den ein leeres Feld steht
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArtikelItemView DefaultValue
		{
			get { return this._DefaultValue; }
			set { this._DefaultValue = value; }
		}

		public ArtikelViewListSortColumns SearchColumn
		{
			get { return this._SearchColumn; }
			set { this._SearchColumn = value; }
		}
		#endregion

		#region Suchen
		/// <summary>
		/// die Spalte der Liste zur Suchspalte (die erste ihrer Sortierspalten)
		/// </summary>
		private string Spalte
		{
			// A sort entry may list several columns separated by commas; only the first is
			// searched. For example, "A,B" gives "A".
			get { return ((string)ArtikelViewDataAdapter.SortColumns[this._SearchColumn]).Split(',')[0]; }
		}

		private string SuchText(ArtikelItemView Artikel)
		{
			switch (Spalte)
			{
				case "MatchCode":		return Artikel.MatchCode;
				case "Bezeichnung":		return Artikel.Bezeichnung;
				case "Artikelcode":		return Artikel.ArtikelCode;
				// Any column not named above, including the article number, shows
				// ArtikelnummerView.
				default:				return Artikel.ArtikelnummerView;
			}
		}

		/// <summary>
		/// sucht den Text in der Liste; die Artikelnummer exakt, die übrigen Spalten nach dem Anfang
		/// </summary>
		private int Suchen()
		{
			// A missing list or blank text counts as no hit. The text is trimmed before both kinds
			// of search, so surrounding blanks never affect a match.
			if (this._ArtikelViewList == null || this.Text.Trim() == "") return -1;
			if (Spalte == "Artikelnummer")
				return this._ArtikelViewList.IndexOf(Spalte, ArtikelnummerConverter.ToDBValue(this.Text.Trim()), true);
			return this._ArtikelViewList.IndexOf(Spalte, this.Text.Trim(), false);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			// Before a list is assigned, validation leaves text and article untouched.
			if (this._ArtikelViewList == null) return;
			// Blank text with a DefaultValue selects the default without searching. Blank text
			// with no default reaches Suchen, which returns -1.
			if (this.Text.Trim() == "" && this._DefaultValue != null)
			{
				// ArtikelChanged fires only when the article ID differs. Confirming the same
				// article again raises nothing.
				bool DefaultGeändert = this._ArtikelItemView == null || this._ArtikelItemView.ID != this._DefaultValue.ID;
				this.ArtikelItemView = this._DefaultValue;
				if (DefaultGeändert && ArtikelChanged != null) ArtikelChanged(this, EventArgs.Empty);
				return;
			}
			// On no hit, ArtikelItemView keeps its old value. The typed text stays if
			// AllowNewArtikelnummer is set or no article was shown before.
			int Index = Suchen();
			if (Index >= 0)
			{
				ArtikelItemView Artikel = this._ArtikelViewList[Index];
				bool Geändert = this._ArtikelItemView == null || this._ArtikelItemView.ID != Artikel.ID;
				this.ArtikelItemView = Artikel;
				if (Geändert && ArtikelChanged != null) ArtikelChanged(this, EventArgs.Empty);
			}
			else if (!this._AllowNewArtikelnummer && this._ArtikelItemView != null)
				this.Text = SuchText(this._ArtikelItemView);
		}
		#endregion
	}
}
