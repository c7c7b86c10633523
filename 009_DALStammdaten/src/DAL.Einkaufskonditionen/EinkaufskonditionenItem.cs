using System;
using System.Data;
using DAL.Artikel;
using DAL.Common;
using DAL.Konstanten;
using DAL.Kontakte;

namespace DAL.Einkaufskonditionen
{
	/// <summary>
	/// Data-Access-Layer für eine Einkaufskondition (Tabelle $EINKAUFSKONDITIONEN$): Preise und Rabatte
	/// eines Lieferanten für eine Preisliste und Warengruppe oder einen Artikel in bis zu fünf Mengenstaffeln.
	/// </summary>
	public class EinkaufskonditionenItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Vorhandene Einkaufskondition; Preisliste und Warengruppe werden über ihre ID aufgelöst.
		/// </summary>
		public EinkaufskonditionenItem(DataRow drEinkaufskondition, KontakteItemView Lieferant, ArtikelItemView Artikel, DAL.Stammdaten.Konstanten Konstanten) : base(drEinkaufskondition)
		{
			if (Lieferant != null && Lieferant.ID != Guid.Empty) this.Lieferant = Lieferant;
			if (Artikel != null && Artikel.ID != Guid.Empty) this.Artikel = Artikel;
			KonstantenItemView Preisliste = KundenzusatzdatenItem.Suche(Konstanten, this["PreislisteID"]);
			if (Preisliste != null) this.Preisliste = Preisliste;
			KonstantenItemView Warengruppe = KundenzusatzdatenItem.Suche(Konstanten, this["WarengruppeID"]);
			if (Warengruppe != null) this.Warengruppe = Warengruppe;
			this.AcceptChanges();
		}
		#endregion

		#region Verweise
		public KontakteItemView Lieferant
		{
			get { return (this["LieferantID"] as KontakteItemView) ?? KontakteItemView.KeineAdresse; }
			set { this["LieferantID"] = value; }
		}

		/// <summary>
		/// der Artikel der Kondition (null, wenn sie für eine Warengruppe gilt)
		/// </summary>
		public ArtikelItemView Artikel
		{
			get { return this["ArtikelID"] as ArtikelItemView; }
			set { this["ArtikelID"] = value; }
		}

		public KonstantenItemView Preisliste
		{
			get { return (this["PreislisteID"] as KonstantenItemView) ?? KonstantenItemView.Leer; }
			set { this["PreislisteID"] = value; }
		}

		public KonstantenItemView Warengruppe
		{
			get { return (this["WarengruppeID"] as KonstantenItemView) ?? KonstantenItemView.Leer; }
			set { this["WarengruppeID"] = value; }
		}
		#endregion

		#region Gültigkeit
		public DateTime GültigVon
		{
			get { return (this["GültigVon"] is DateTime) ? (DateTime) this["GültigVon"] : DateTime.MinValue; }
			set { this["GültigVon"] = value; }
		}

		public DateTime GültigBis
		{
			get { return (this["GültigBis"] is DateTime) ? (DateTime) this["GültigBis"] : DateTime.MaxValue; }
			set { this["GültigBis"] = value; }
		}
		#endregion

		#region Staffeln
		private double Wert(string Spalte, int Staffel)
		{
			object o = this[Spalte + "_" + Staffel.ToString()];
			return (o is double) ? (double) o : 0.0;
		}

		/// <summary>
		/// Die Staffel (1 bis 5) für eine Menge: die erste, deren Bis-Menge die Menge erreicht.
		/// Eine Staffel mit der Bis-Menge 0 gilt für jede Menge ("und darüber"), wenn sie einen Preis oder Rabatt hat;
		/// sonst beendet sie die Staffeln, und über der letzten Bis-Menge gilt die letzte Staffel.
		/// </summary>
		public int Staffel(double Menge)
		{
			for (int i = 1; i <= 5; i++)
			{
				double BisMenge = Wert("Bis_Menge", i);
				if (BisMenge == 0.0)
				{
					if (i > 1 && Wert("Einkaufspreis", i) == 0.0 && Wert("Rabatt", i) == 0.0) return i - 1;
					return i;
				}
				if (Menge <= BisMenge) return i;
			}
			return 5;
		}

		/// <summary>
		/// der Einkaufspreis der Staffel für die Menge (0: kein Preis in der Kondition)
		/// </summary>
		public double Einkaufspreis(double Menge)
		{
			return Wert("Einkaufspreis", Staffel(Menge));
		}

		/// <summary>
		/// der Rabatt in Prozent der Staffel für die Menge
		/// </summary>
		public double Rabatt(double Menge)
		{
			return Wert("Rabatt", Staffel(Menge));
		}
		#endregion
	}
}
