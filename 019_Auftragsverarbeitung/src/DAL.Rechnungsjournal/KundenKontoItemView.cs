/*
 * Holds one posting of a customer account as read-only fields, read from a DataRow through the
 * Zeilenwert helpers.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Eine Buchung auf einem Kundenkonto ($KUNDENKONTEN$).
	/// </summary>
	public class KundenKontoItemView : DALItemView
	{
		#region Datenfelder
		/// <summary>
		/// Kundennummer
		/// </summary>
		public readonly int Konto;
		public readonly DateTime Beleg_Datum;
		public readonly int Beleg_Nummer;
		public readonly string Auftragsart;
		public readonly string Text;
		public readonly string Währung;
		public readonly double Auftragswert;
		public readonly string Kurs;
		public readonly double Soll;
		public readonly double Haben;
		#endregion

		#region Konstruktor
		/// <summary>
		/// The fields are filled once here, and the column names must match the query that produced
		/// the row.
		/// </summary>
		public KundenKontoItemView(DataRow drKundenKonto) : base(drKundenKonto)
		{
			this.Konto = Zeilenwert.Int(drKundenKonto, "Konto");
			this.Beleg_Datum = Zeilenwert.Datum(drKundenKonto, "Beleg_Datum");
			this.Beleg_Nummer = Zeilenwert.Int(drKundenKonto, "Beleg_Nummer");
			this.Auftragsart = Zeilenwert.Text(drKundenKonto, "Auftragsart");
			this.Text = Zeilenwert.Text(drKundenKonto, "Text");
			this.Währung = Zeilenwert.Text(drKundenKonto, "Währung");
			this.Auftragswert = Zeilenwert.Double(drKundenKonto, "Auftragswert");
			this.Kurs = Zeilenwert.Text(drKundenKonto, "Kurs");
			this.Soll = Zeilenwert.Double(drKundenKonto, "Soll");
			this.Haben = Zeilenwert.Double(drKundenKonto, "Haben");
		}
		#endregion

		public override string ToString()
		{
			// Joins account, document number and text with spaces, for example "10023 512
			// Rechnung".
			return this.Konto.ToString() + " " + this.Beleg_Nummer.ToString() + " " + this.Text;
		}
	}
}
