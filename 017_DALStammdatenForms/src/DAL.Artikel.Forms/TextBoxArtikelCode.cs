/*
 * Wraps a single TextBoxArtikel in a UserControl. The inner box searches the Artikelcode column
 * and is docked to fill the control. Most properties pass straight through to that inner box.
 * FilteredArtikelViewList and FirmenDaten are only stored here; nothing shown passes them to the
 * inner box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DAL.Firmendaten;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Eingabefeld für einen Artikel nach seinem Artikelcode (TextBoxArtikelCodeNormal sucht in der Spalte Artikelcode).
	/// </summary>
	public class TextBoxArtikelCode : UserControl
	{
		/// <summary>
		/// Created with the field, so it exists before the constructor configures it; every
		/// pass-through property relies on it being non-null.
		/// </summary>
		private TextBoxArtikel _TextBoxArtikelCodeNormal = new TextBoxArtikel();
		private ArtikelViewList _FilteredArtikelViewList = null;
		private FirmenDaten _FirmenDaten = null;

		public TextBoxArtikelCode()
		{
			this._TextBoxArtikelCodeNormal.SearchColumn = ArtikelViewListSortColumns.Artikelcode;
			this._TextBoxArtikelCodeNormal.Dock = DockStyle.Fill;
			this.Controls.Add(this._TextBoxArtikelCodeNormal);
			// The docked inner box follows this size.
			this.Size = new System.Drawing.Size(184, 22);
		}

		/// <summary>
		/// das Eingabefeld des Artikelcodes
		/// </summary>
		public TextBox TextBoxArtikelCodeNormal
		{
			// Returned typed as TextBox, so callers need a cast to reach article-specific members.
			get { return this._TextBoxArtikelCodeNormal; }
		}

		/// <summary>
		/// Write-only: it sets only the inner box's displayed text.
		/// </summary>
		public string SetTextValue
		{
			set { this._TextBoxArtikelCodeNormal.Text = value; }
		}

		public bool AllowNewArtikelnummer
		{
			get { return this._TextBoxArtikelCodeNormal.AllowNewArtikelnummer; }
			set { this._TextBoxArtikelCodeNormal.AllowNewArtikelnummer = value; }
		}

		/// <summary>
		/// Hidden keeps the designer from serializing the list into form code; it has to be
		/// assigned at runtime.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArtikelViewList ArtikelViewList
		{
			get { return this._TextBoxArtikelCodeNormal.ArtikelViewList; }
			set { this._TextBoxArtikelCodeNormal.ArtikelViewList = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArtikelItemView ArtikelItemView
		{
			get { return this._TextBoxArtikelCodeNormal.ArtikelItemView; }
			set { this._TextBoxArtikelCodeNormal.ArtikelItemView = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArtikelItemView DefaultValue
		{
			get { return this._TextBoxArtikelCodeNormal.DefaultValue; }
			set { this._TextBoxArtikelCodeNormal.DefaultValue = value; }
		}

		/// <summary>
		/// Only stored and returned here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArtikelViewList FilteredArtikelViewList
		{
			get { return this._FilteredArtikelViewList; }
			set { this._FilteredArtikelViewList = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FirmenDaten FirmenDaten
		{
			get { return this._FirmenDaten; }
			set { this._FirmenDaten = value; }
		}
	}
}
