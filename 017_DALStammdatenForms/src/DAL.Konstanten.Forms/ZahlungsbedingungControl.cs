using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DAL.Konstanten.Forms
{
	/// <summary>
	/// Zeigt die Fristen einer Zahlungsbedingung an (Skontotage und -prozente, Tage netto);
	/// ZahlungsbedingungChanged übernimmt die in einer ComboBoxKonstante gewählte Zahlungsbedingung.
	/// </summary>
	public class ZahlungsbedingungControl : Label
	{
		#region Datenfelder
		private KonstantenItemView _Zahlungsbedingung = null;
		#endregion

		#region Eigenschaften
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KonstantenItemView Zahlungsbedingung
		{
			get { return this._Zahlungsbedingung; }
			set
			{
				this._Zahlungsbedingung = value;
				this.Text = Beschreibung(value);
			}
		}
		#endregion

		#region Ereignisse
		/// <summary>
		/// die Auswahl der Zahlungsbedingung (ComboBoxKonstante) hat sich geändert
		/// </summary>
		public void ZahlungsbedingungChanged(object sender, EventArgs e)
		{
			ComboBoxKonstante cb = sender as ComboBoxKonstante;
			if (cb != null)
				this.Zahlungsbedingung = cb.SelectedKonstante;
		}
		#endregion

		#region private Funktionen
		private static string Beschreibung(KonstantenItemView kiv)
		{
			if (kiv == null || kiv.ID == Guid.Empty)
				return "keine Angabe";
			ZahlungsbedingungenItemView z = new ZahlungsbedingungenItemView(kiv);
			string s = "";
			if (z.Prozent1 != 0)
				s += z.Tage1.ToString() + " Tage " + z.Prozent1.ToString() + "%, ";
			if (z.Prozent2 != 0)
				s += z.Tage2.ToString() + " Tage " + z.Prozent2.ToString() + "%, ";
			return s + z.Tage3.ToString() + " Tage netto";
		}
		#endregion
	}
}
