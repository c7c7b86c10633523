using System;
using System.Data;
using DAL.Artikel;
using DAL.Common;
using DAL.Konstanten;
using DAL.Kontakte;

namespace DAL.Verkaufskonditionen
{
	/// <summary>
	/// Verkaufskondition eines Kunden (Tabelle $VERKAUFSKONDITIONEN$) für einen Artikel, eine Warengruppe
	/// oder eine Preisliste: bis zu 5 Mengenstaffeln "bis Menge" mit Rabatt und Verkaufspreis.
	/// </summary>
	public class VerkaufskonditionenItem : DALItemRow
	{
		public const int Stufen = 5;
		private KontakteItemView _Kunde;
		private ArtikelItemView _Artikel;

		#region Konstruktoren
		/// <summary>
		/// Vorhandene Verkaufskondition.
		/// </summary>
		public VerkaufskonditionenItem(DataRow drVerkaufskondition, KontakteItemView Kunde, ArtikelItemView Artikel, DAL.Stammdaten.Konstanten Konstanten) : base(drVerkaufskondition)
		{
			_Kunde = Kunde == null ? KontakteItemView.KeineAdresse : Kunde;
			_Artikel = Artikel == null ? ArtikelItemView.KeinArtikel : Artikel;
			this.AcceptChanges();
		}
		#endregion

		private double Zahl(string Spalte)
		{
			object o = this[Spalte];
			return o == DBNull.Value ? 0 : Convert.ToDouble(o);
		}

		/// <summary>
		/// Staffel (1..5) für eine Menge: die erste, deren "bis Menge" die Menge erreicht. Eine Staffel mit
		/// "bis Menge" 0 gilt für jede größere Menge, wenn sie einen Preis oder Rabatt hat; sonst beendet sie
		/// die Staffeln, und über der letzten "bis Menge" gilt die letzte Staffel (wie bei den Einkaufskonditionen).
		/// </summary>
		public int Stufe(double Menge)
		{
			for (int i = 1; i <= Stufen; i++)
			{
				double BisMenge = Zahl("Bis_Menge_" + i);
				if (BisMenge == 0)
				{
					if (i > 1 && Zahl("Verkaufspreis_" + i) == 0 && Zahl("Rabatt_" + i) == 0) return i - 1;
					return i;
				}
				if (Menge <= BisMenge) return i;
			}
			return Stufen;
		}

		#region Felder
		public KontakteItemView Kunde
		{
			get { return _Kunde; }
		}

		public ArtikelItemView Artikel
		{
			get { return _Artikel; }
		}

		/// <summary>
		/// Verkaufspreis der Staffel für die Menge (0 = kein Fixpreis).
		/// </summary>
		public double Verkaufspreis(double Menge)
		{
			return Zahl("Verkaufspreis_" + Stufe(Menge));
		}

		/// <summary>
		/// Rabatt in Prozent der Staffel für die Menge.
		/// </summary>
		public double Rabatt(double Menge)
		{
			return Zahl("Rabatt_" + Stufe(Menge));
		}
		#endregion
	}
}
