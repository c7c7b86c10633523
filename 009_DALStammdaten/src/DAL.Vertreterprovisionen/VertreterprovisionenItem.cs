using System;
using System.Data;
using DAL.Artikel;
using DAL.Common;
using DAL.Konstanten;
using DAL.Kontakte;

namespace DAL.Vertreterprovisionen
{
	/// <summary>
	/// Provision eines Vertreters (Tabelle $VERTRETERPROVISIONEN$) für einen Kunden und einen Artikel,
	/// eine Warengruppe oder eine Preisliste: bis zu 5 Mengenstaffeln "bis Menge" mit Provision in Prozent.
	/// </summary>
	public class VertreterprovisionenItem : DALItemRow
	{
		public const int Stufen = 5;
		private KontakteItemView _Vertreter;
		private KontakteItemView _Kunde;
		private ArtikelItemView _Artikel;

		#region Konstruktoren
		/// <summary>
		/// Vorhandene Vertreterprovision.
		/// </summary>
		public VertreterprovisionenItem(DataRow drVertreterprovision, KontakteItemView Vertreter, KontakteItemView Kunde, ArtikelItemView Artikel, DAL.Stammdaten.Konstanten Konstanten) : base(drVertreterprovision)
		{
			_Vertreter = Vertreter == null ? KontakteItemView.KeineAdresse : Vertreter;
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

		#region Felder
		public KontakteItemView Vertreter
		{
			get { return _Vertreter; }
		}

		public KontakteItemView Kunde
		{
			get { return _Kunde; }
		}

		public ArtikelItemView Artikel
		{
			get { return _Artikel; }
		}

		/// <summary>
		/// Provision in Prozent für eine Menge: die Staffel, deren "bis Menge" die Menge als erste erreicht.
		/// Eine Staffel mit "bis Menge" 0 gilt für jede größere Menge, wenn sie eine Provision hat; sonst beendet
		/// sie die Staffeln, und über der letzten "bis Menge" gilt die letzte Staffel.
		/// </summary>
		public double Provision(double Menge)
		{
			for (int i = 1; i <= Stufen; i++)
			{
				double BisMenge = Zahl("Bis_Menge_" + i);
				if (BisMenge == 0)
				{
					if (i > 1 && Zahl("Provision_" + i) == 0) return Zahl("Provision_" + (i - 1));
					return Zahl("Provision_" + i);
				}
				if (Menge <= BisMenge) return Zahl("Provision_" + i);
			}
			return Zahl("Provision_" + Stufen);
		}
		#endregion
	}
}
