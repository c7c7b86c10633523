using System;

namespace DAL.Konstanten
{
	/// <summary>
	/// Eine Preislistenkonstante mit ihrer Währung: der Wert der Preisliste nennt die Währung (Bezeichnung oder Wert
	/// einer Währungskonstante); ohne Angabe gilt die erste Währung der Liste.
	/// </summary>
	public class PreislistenKonstanteView
	{
		public readonly KonstantenItemView Preisliste;
		public readonly KonstantenItemView Währung;

		public PreislistenKonstanteView(KonstantenItemView Preisliste, KonstantenViewList Währungen)
		{
			this.Preisliste = Preisliste;
			KonstantenItemView gefunden = null;
			string wert = Preisliste == null || Preisliste.Wert == null ? "" : Preisliste.Wert.Trim();
			foreach (KonstantenItemView w in Währungen)
			{
				if (gefunden == null)
					gefunden = w;
				if (wert != "" && (w.Bezeichnung.Trim() == wert || w.Wert.Trim().Split(' ', ';')[0] == wert))
				{
					gefunden = w;
					break;
				}
			}
			this.Währung = gefunden ?? KonstantenItemView.Leer;
		}
	}
}
