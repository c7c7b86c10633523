using System;
using System.ComponentModel;
using System.Windows.Forms;

using DAL.Kontakte.DBAL;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Eingabefeld für einen Kontakt: der eingegebene Text wird beim Verlassen in der AdressenViewList
	/// in der Spalte SearchColumn gesucht, F10 öffnet die Auswahl (KontaktSelectDialog).
	/// Ein gefundener oder gewählter Kontakt steht in KontaktView und meldet KontaktChanged.
	/// Mit AllowNewKontaktnummer bleibt ein Text ohne Treffer stehen (z.B. Bereichsgrenzen), sonst
	/// wird wieder der Text des bisherigen Kontakts angezeigt.
	/// </summary>
	public class TextBoxKontakt : TextBox
	{
		#region Ereignisse
		/// <summary>
		/// ein anderer Kontakt wurde gewählt (EventArgs: KontaktChangedEventArgs)
		/// </summary>
		public event EventHandler KontaktChanged;
		#endregion

		#region private Membervariablen
		private AdressenViewList _AdressenViewList = null;
		private KontakteItemView _KontaktView = null;
		private KontakteItemView _DefaultValue = null;
		private AdressenViewListSortColumns _SearchColumn = AdressenViewListSortColumns.Nummer;
		private bool _AllowNewKontaktnummer = false;
		#endregion

		#region Eigenschaften
		public bool AllowNewKontaktnummer
		{
			get { return this._AllowNewKontaktnummer; }
			set { this._AllowNewKontaktnummer = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AdressenViewList AdressenViewList
		{
			get { return this._AdressenViewList; }
			set { this._AdressenViewList = value; }
		}

		/// <summary>
		/// der angezeigte Kontakt (null: keiner); das Setzen zeigt ihn an, ohne KontaktChanged zu melden
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KontakteItemView KontaktView
		{
			get { return this._KontaktView; }
			set
			{
				this._KontaktView = value;
				if (value != null) this.Text = SuchText(value);
			}
		}

		/// <summary>
		/// der Kontakt, für den ein leeres Feld steht
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KontakteItemView DefaultValue
		{
			get { return this._DefaultValue; }
			set { this._DefaultValue = value; }
		}

		public AdressenViewListSortColumns SearchColumn
		{
			get { return this._SearchColumn; }
			set { this._SearchColumn = value; }
		}
		#endregion

		#region Suchen
		/// <summary>
		/// der Text des Kontakts in der Suchspalte
		/// </summary>
		private string SuchText(KontakteItemView Kontakt)
		{
			switch (AdressenViewDataAdapter.ColumnNames[this._SearchColumn] as string)
			{
				case "Adressart":		return Kontakt.Adressart;
				case "MatchCode":		return Kontakt.MatchCode;
				case "Adressgruppe":	return Kontakt.Adressgruppe;
				case "PLZ":				return Kontakt.PLZ;
				case "Ort":				return Kontakt.Ort;
				case "Zuname":			return Kontakt.Zuname;
				case "Vorname":			return Kontakt.Vorname;
				case "Telefon":			return Kontakt.Telefon;
				case "Email":			return Kontakt.eMail;
				default:				return Kontakt.Nummer.ToString();
			}
		}

		/// <summary>
		/// sucht den Text in der Liste; die Nummer exakt, die übrigen Spalten nach dem Anfang
		/// </summary>
		private int Suchen()
		{
			string Spalte = AdressenViewDataAdapter.ColumnNames[this._SearchColumn] as string;
			if (this._AdressenViewList == null || Spalte == null || this.Text.Trim() == "") return -1;
			if (Spalte != "Nummer")
				return this._AdressenViewList.IndexOf(this._SearchColumn, this.Text.Trim(), false);
			int Nummer;
			if (!Int32.TryParse(this.Text.Trim(), out Nummer)) return -1;
			return this._AdressenViewList.IndexOf(this._SearchColumn, Nummer, true);
		}

		/// <summary>
		/// zeigt den Kontakt an und meldet ihn, wenn er ein anderer ist
		/// </summary>
		private void Auswählen(KontakteItemView Kontakt)
		{
			bool Geändert = this._KontaktView == null || Kontakt == null || this._KontaktView.ID != Kontakt.ID;
			this.KontaktView = Kontakt;
			if (Geändert && KontaktChanged != null) KontaktChanged(this, new KontaktChangedEventArgs(Kontakt));
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			if (this._AdressenViewList == null) return;
			if (this.Text.Trim() == "" && this._DefaultValue != null)
			{
				Auswählen(this._DefaultValue);
				return;
			}
			int Index = Suchen();
			if (Index >= 0)
				Auswählen(this._AdressenViewList[Index] as KontakteItemView);
			else if (!this._AllowNewKontaktnummer && this._KontaktView != null)
				this.Text = SuchText(this._KontaktView);
		}

		/// <summary>
		/// F10: Auswahl aus der Liste
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F10 && this._AdressenViewList != null)
			{
				KontaktSelectDialog Dialog = new KontaktSelectDialog();
				Dialog.AdressenViewList = this._AdressenViewList;
				Dialog.SelectedRow = Math.Max(Suchen(), 0);
				if (Dialog.ShowDialog(this) == DialogResult.OK && Dialog.SelectedKontaktView != null)
					Auswählen(Dialog.SelectedKontaktView);
				Dialog.Dispose();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion
	}
}
