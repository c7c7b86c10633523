/*
 * Holds one open item (an invoice with its payment, reminder count and due date) as read-only
 * fields, filled once from a DataRow through the Zeilenwert helpers. ToString gives a short line
 * with account, document number, open amount and currency.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Ein offener Posten ($OFFENEPOSTEN$): eine Rechnung mit ihrem bisher bezahlten und offenen Betrag.
	/// </summary>
	public class OffenePostenItemView : DALItemView
	{
		#region Datenfelder
		/// <summary>
		/// Kundennummer
		/// </summary>
		public readonly int Konto;
		public readonly int Beleg_Nummer;
		public readonly DateTime Beleg_Datum;
		public readonly string Auftragsart;
		public readonly string Text;
		public readonly string Währung;
		public readonly double Auftragswert;
		public readonly string Kurs;
		public readonly double Soll;
		public readonly double Haben;
		public readonly DateTime Bezahlt;
		public readonly double Zahlung;
		public readonly int Mahnzahl;
		public readonly DateTime Fällig;
		/// <summary>
		/// Auftragswert - Zahlung
		/// </summary>
		public readonly double Offen;
		#endregion

		#region Konstruktor
		/// <summary>
		/// Every column name used here must exist in the row that is passed in, spelled as in the
		/// query.
		/// </summary>
		public OffenePostenItemView(DataRow drOffenePosten) : base(drOffenePosten)
		{
			this.Konto = Zeilenwert.Int(drOffenePosten, "Konto");
			this.Beleg_Nummer = Zeilenwert.Int(drOffenePosten, "Beleg_Nummer");
			this.Beleg_Datum = Zeilenwert.Datum(drOffenePosten, "Beleg_Datum");
			this.Auftragsart = Zeilenwert.Text(drOffenePosten, "Auftragsart");
			this.Text = Zeilenwert.Text(drOffenePosten, "Text");
			this.Währung = Zeilenwert.Text(drOffenePosten, "Währung");
			this.Auftragswert = Zeilenwert.Double(drOffenePosten, "Auftragswert");
			this.Kurs = Zeilenwert.Text(drOffenePosten, "Kurs");
			this.Soll = Zeilenwert.Double(drOffenePosten, "Soll");
			this.Haben = Zeilenwert.Double(drOffenePosten, "Haben");
			this.Bezahlt = Zeilenwert.Datum(drOffenePosten, "Bezahlt");
			this.Zahlung = Zeilenwert.Double(drOffenePosten, "Zahlung");
			this.Mahnzahl = Zeilenwert.Int(drOffenePosten, "Mahnzahl");
			this.Fällig = Zeilenwert.Datum(drOffenePosten, "Fällig");
			// The open amount is read from the "Offen" column and not computed here, so it is only
			// as right as the query that supplies it.
			this.Offen = Zeilenwert.Double(drOffenePosten, "Offen");
		}
		#endregion

		public override string ToString()
		{
			// "#,0.00" groups thousands and shows two decimals in the current culture; with
			// account 10023, document 512, an open amount of 1234.5 and EUR, en-US gives "10023
			// 512 1,234.50 EUR".
			return this.Konto.ToString() + " " + this.Beleg_Nummer.ToString() + " " + this.Offen.ToString("#,0.00") + " " + this.Währung;
		}
	}
}
