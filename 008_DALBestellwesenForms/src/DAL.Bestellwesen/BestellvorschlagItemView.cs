/*
 * Holds one proposal row as read-only fields, converted once in the constructor, and formats
 * quantity and price for the lists. BestellvorschlagViewList supplies these items from its table,
 * and Bestellvorschlag and Bestellvorschlagsliste read their fields.
 */
using System;
using System.Data;
using DAL.Artikel;
using DAL.Common;

namespace DAL.Bestellwesen
{
	/// <summary>
	/// Ein Vorschlag der Bestellvorschlagsliste ($BESTELLVORSCHLAG$): Artikel, Lieferant, vorgeschlagene Menge und Preis.
	/// </summary>
	public class BestellvorschlagItemView : DALItemView
	{
		#region Datenfelder
		public readonly int Nummer;
		public readonly Guid ArtikelID;
		public readonly string Artikelnummer;
		public readonly string Bezeichnung;
		public readonly Guid LieferantID;
		public readonly int LieferantNummer;
		public readonly string Lieferant;
		public readonly Guid Bestellart;
		public readonly double Bestand;
		public readonly double Mindestbestand;
		public readonly double Vorschlagsmenge;
		public readonly string Mengeneinheit;
		public readonly double Einkaufspreis;
		public readonly string Währung;
		#endregion

		#region Konstruktoren
		public BestellvorschlagItemView(DataRow drBestellvorschlag) : base(drBestellvorschlag)
		{
			this.Nummer = Convert.ToInt32(drBestellvorschlag["Nummer"]);
			// The direct Guid casts need ArtikelID and LieferantID to hold a Guid. Likewise, the
			// number conversions need values in Nummer, LieferantNummer, Bestand, Mindestbestand,
			// Vorschlagsmenge and Einkaufspreis.
			this.ArtikelID = (Guid)drBestellvorschlag["ArtikelID"];
			this.Artikelnummer = ArtikelnummerConverter.ToView(drBestellvorschlag["Artikelnummer"].ToString());
			this.Bezeichnung = drBestellvorschlag["Bezeichnung"].ToString();
			this.LieferantID = (Guid)drBestellvorschlag["LieferantID"];
			this.LieferantNummer = Convert.ToInt32(drBestellvorschlag["LieferantNummer"]);
			this.Lieferant = drBestellvorschlag["Lieferant"].ToString();
			// A missing order type becomes Guid.Empty instead of failing the cast.
			this.Bestellart = drBestellvorschlag["Bestellart"] is Guid ? (Guid)drBestellvorschlag["Bestellart"] : Guid.Empty;
			this.Bestand = Convert.ToDouble(drBestellvorschlag["Bestand"]);
			this.Mindestbestand = Convert.ToDouble(drBestellvorschlag["Mindestbestand"]);
			this.Vorschlagsmenge = Convert.ToDouble(drBestellvorschlag["Vorschlagsmenge"]);
			this.Mengeneinheit = drBestellvorschlag["Mengeneinheit"].ToString().Trim();
			this.Einkaufspreis = Convert.ToDouble(drBestellvorschlag["Einkaufspreis"]);
			// die Währung steht als erstes Wort im Wert ihrer Konstante ("EUR USD 1,10")
			this.Währung = drBestellvorschlag["Währung"].ToString().Trim().Split(' ')[0];
		}
		#endregion

		#region Anzeige
		public string VorschlagsmengeMitEinheit
		{
			// Shows up to two decimals with the current culture's group separator. For example,
			// 1234.5 with unit Stk gives "1,234.5 Stk" under an English culture. With no unit, the
			// Trim removes the trailing blank.
			get { return (Vorschlagsmenge.ToString("#,##0.##") + " " + Mengeneinheit).Trim(); }
		}

		public string EinkaufspreisMitWährung
		{
			// Always shows two decimals, so 12.5 gives "12.50" followed by the currency.
			get { return (Einkaufspreis.ToString("#,##0.00") + " " + Währung).Trim(); }
		}

		public override string ToString()
		{
			return Nummer.ToString() + " " + Artikelnummer + " " + Bezeichnung;
		}
		#endregion
	}
}
