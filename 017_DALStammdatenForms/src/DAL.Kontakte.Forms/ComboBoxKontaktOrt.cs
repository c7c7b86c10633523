using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Eingabe des Orts einer Anschrift: die Liste bietet die Orte an, die bei den Adressen der Firma zur eingegebenen
	/// Postleitzahl stehen (UpdateComboBoxOrtItems); der Ort kann auch frei eingegeben werden.
	/// </summary>
	public class ComboBoxKontaktOrt : ComboBox
	{
		#region Datenfelder
		private KontakteItemView _KontaktView = null;
		private AdressenViewList _Postleitzahlen = null;
		#endregion

		#region Eigenschaften
		/// <summary>
		/// der Kontakt, dessen Ort angezeigt wird
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KontakteItemView KontaktView
		{
			get { return this._KontaktView; }
			set
			{
				this._KontaktView = value;
				if (value != null)
					this.Text = value.Ort;
			}
		}

		/// <summary>
		/// die Adressen, deren Postleitzahlen und Orte angeboten werden
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AdressenViewList Postleitzahlen
		{
			get { return this._Postleitzahlen; }
			set { this._Postleitzahlen = value; }
		}
		#endregion

		#region Funktionen
		/// <summary>
		/// füllt die Liste mit den Orten zur Postleitzahl; der eingegebene Text bleibt
		/// </summary>
		public void UpdateComboBoxOrtItems(string PLZ)
		{
			string text = this.Text;
			this.Items.Clear();
			if (this._Postleitzahlen != null && PLZ != null && PLZ.Trim() != "")
			{
				foreach (KontakteItemView kiv in this._Postleitzahlen)
				{
					string ort = (kiv.Ort ?? "").Trim();
					if ((kiv.PLZ ?? "").Trim() == PLZ.Trim() && ort != "" && !this.Items.Contains(ort))
						this.Items.Add(ort);
				}
			}
			this.Text = text;
		}
		#endregion
	}
}
