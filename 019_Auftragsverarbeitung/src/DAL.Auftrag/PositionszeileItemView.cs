using System;

namespace DAL.Auftrag
{
	/// <summary>
	/// Nur lesbare Sicht auf eine Positionszeile für die Anzeige und den Druck: Mengen und Beträge als Zahl
	/// (_Bestellmenge, _Preis, _Positionswert) und als fertig formatierter Text. Zusammengefasste Positionen
	/// (s. Kopfzeile.CompressedPositionszeileItemViewList) haben keine ID, keine Positionsnummer und kein Datum.
	/// </summary>
	public class PositionszeileItemView
	{
		#region Datenfelder
		public Guid ID;
		public string Positionsnummer;
		public readonly string ArtikelnummerDB;
		public readonly string Artikelnummer;
		public readonly string Text;
		public readonly string Mengeneinheit;
		public readonly int Nachkommastellen;
		public readonly double Konditionenrabatt;
		public readonly double Sonderrabatt;
		public readonly PositionszeilenTyp Typ;
		public DateTime Datum;

		public double _Bestellmenge;
		public double _Preis;
		public double _Positionswert;
		#endregion

		#region Konstruktor
		public PositionszeileItemView(PositionszeileItem Positionszeile)
		{
			ID = Positionszeile.ID;
			Positionsnummer = Positionszeile.Positionsnummer.ToString();
			Typ = Positionszeile.Typ;
			if (Typ == PositionszeilenTyp.Artikelposition && Positionszeile.Artikel != null)
			{
				ArtikelnummerDB = Positionszeile.Artikel.ArtikelnummerDB;
				Artikelnummer = Positionszeile.Artikel.ArtikelnummerView;
			}
			else
			{
				ArtikelnummerDB = "";
				Artikelnummer = "";
			}
			Text = Positionszeile.Text;
			Mengeneinheit = Positionszeile.FremdSprachenMengenEinheit;
			Nachkommastellen = Positionszeile.Nachkommastellen;
			Konditionenrabatt = Positionszeile.Konditionenrabatt;
			Sonderrabatt = Positionszeile.Sonderrabatt;
			Datum = Positionszeile.Datum;

			_Bestellmenge = Positionszeile.Bestellmenge;
			_Preis = Positionszeile.Preis;
			_Positionswert = Positionszeile.Positionswert(Berechnungsgrundlage.Bestellmenge);
		}
		#endregion

		#region formatierte Werte
		/// <summary>
		/// die Bestellmenge mit den Nachkommastellen des Artikels (leer bei Textzeilen)
		/// </summary>
		public string Bestellmenge
		{
			get
			{
				if (Typ != PositionszeilenTyp.Artikelposition && _Bestellmenge == 0) return "";
				int n = Nachkommastellen < 0 ? 0 : Nachkommastellen;
				return _Bestellmenge.ToString("N" + n.ToString());
			}
		}

		public string Preis
		{
			get { return (Typ != PositionszeilenTyp.Artikelposition && _Preis == 0) ? "" : _Preis.ToString("N2"); }
		}

		public string Positionswert
		{
			get { return (Typ != PositionszeilenTyp.Artikelposition && _Positionswert == 0) ? "" : _Positionswert.ToString("N2"); }
		}
		#endregion

		public override string ToString()
		{
			return Positionsnummer + " " + Artikelnummer + " " + Text;
		}
	}
}
