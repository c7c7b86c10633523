using System;
using System.Collections;
using System.Globalization;

namespace DAL.Konstanten
{
	/// <summary>
	/// Eine Währung mit ihren Umrechnungskursen, gelesen aus dem Wert einer Währungskonstante oder aus dem
	/// Währungskurs eines Belegs: zuerst das Kürzel der Hauptwährung (die ersten vier Zeichen, z.B. "EUR "),
	/// danach Paare aus Kürzel und Kurs ("EUR USD 1.0850 CHF 0,9500"): 1 Hauptwährung = Kurs Fremdwährung.
	/// Währungen[0] ist die Hauptwährung mit dem Kurs 1.
	/// </summary>
	public class WährungsView
	{
		#region Datenfelder
		/// <summary>
		/// die Kürzel der Währungen (string), die Hauptwährung zuerst
		/// </summary>
		public readonly ArrayList Währungen = new ArrayList();

		/// <summary>
		/// die Kurse (double) in derselben Reihenfolge: Betrag in Hauptwährung * Kurs = Betrag in der Währung
		/// </summary>
		public readonly ArrayList Umrechnungskurse = new ArrayList();
		#endregion

		#region Konstruktoren
		/// <summary>
		/// die Währung aus dem Währungskurs eines Belegs (oder dem Wert einer Währungskonstante)
		/// </summary>
		public WährungsView(string Währungskurs)
		{
			Lesen(Währungskurs);
		}

		/// <summary>
		/// die Währung einer Währungskonstante
		/// </summary>
		public WährungsView(KonstantenItemView Währung)
		{
			Lesen(Währung == null ? "" : Währung.Wert);
		}

		private void Lesen(string Währungskurs)
		{
			string s = (Währungskurs == null) ? "" : Währungskurs;
			string Haupt = (s + "    ").Substring(0, 4).Trim();
			Währungen.Add(Haupt);
			Umrechnungskurse.Add(1.0);

			string[] Teile = s.Length > 4 ? s.Substring(4).Split(new char[] { ' ', '\t', ';', '\n', '\r', '=' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
			for (int i = 0; i + 1 < Teile.Length; i += 2)
			{
				double Kurs;
				if (!Double.TryParse(Teile[i + 1].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out Kurs) || Kurs == 0)
					continue;
				if (Währungen.Contains(Teile[i]))
					continue;
				Währungen.Add(Teile[i]);
				Umrechnungskurse.Add(Kurs);
			}
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// das Kürzel der Hauptwährung
		/// </summary>
		public string Hauptwährung
		{
			get { return (string)Währungen[0]; }
		}

		/// <summary>
		/// rechnet einen Betrag der Hauptwährung in die Zielwährung um (unverändert, wenn sie keinen Kurs hat)
		/// </summary>
		public double Umrechnen(double Betrag, string Zielwährung)
		{
			int i = Währungen.IndexOf(Zielwährung == null ? "" : Zielwährung.Trim());
			if (i < 0) return Betrag;
			return Betrag * (double)Umrechnungskurse[i];
		}

		public override string ToString()
		{
			return Hauptwährung;
		}
		#endregion
	}
}
