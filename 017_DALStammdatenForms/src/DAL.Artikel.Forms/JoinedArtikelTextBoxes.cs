using System;
using System.Windows.Forms;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Hält zwei TextBoxArtikel (z.B. Artikelnummer und Matchcode) und ein Label mit der Bezeichnung auf demselben
	/// Artikel: wird in einer Box ein Artikel gefunden, zeigen ihn alle und ArtikelChanged wird gemeldet.
	/// </summary>
	public class JoinedArtikelTextBoxes
	{
		/// <summary>
		/// in einer der Boxen wurde ein anderer Artikel gefunden
		/// </summary>
		public event EventHandler ArtikelChanged;

		#region private Membervariablen
		private TextBoxArtikel _First;
		private TextBoxArtikel _Second;
		private Label _Bezeichnung;
		#endregion

		public JoinedArtikelTextBoxes(TextBoxArtikel First, TextBoxArtikel Second, Label Bezeichnung)
		{
			this._First = First;
			this._Second = Second;
			this._Bezeichnung = Bezeichnung;
			this._First.ArtikelChanged += new EventHandler(ArtikelChangedHandler);
			this._Second.ArtikelChanged += new EventHandler(ArtikelChangedHandler);
		}

		/// <summary>
		/// der Artikel beider Boxen; das Setzen zeigt ihn an, ohne ArtikelChanged zu melden
		/// </summary>
		public ArtikelItemView ArtikelView
		{
			get { return this._First.ArtikelItemView; }
			set
			{
				this._First.ArtikelItemView = value;
				this._Second.ArtikelItemView = value;
				if (this._Bezeichnung != null) this._Bezeichnung.Text = value == null ? "" : value.Bezeichnung;
			}
		}

		public ArtikelViewList ArtikelViewList
		{
			get { return this._First.ArtikelViewList; }
			set
			{
				this._First.ArtikelViewList = value;
				this._Second.ArtikelViewList = value;
			}
		}

		private void ArtikelChangedHandler(object sender, EventArgs e)
		{
			this.ArtikelView = ((TextBoxArtikel)sender).ArtikelItemView;
			if (ArtikelChanged != null) ArtikelChanged(this, e);
		}
	}
}
