/*
 * Holds one commission row as read-only fields, copied once from a DataRow in the constructor
 * through Zeilenwert. A missing or NULL column becomes 0, an empty string or DateTime.MinValue.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Eine Provision ($PROVISIONEN$): Vertreter- und Kundennummer, Rechnung, Provision und Positionswert.
	/// </summary>
	public class ProvisionItemView : DALItemView
	{
		#region Datenfelder
		/// <summary>
		/// Nummer des Vertreters
		/// </summary>
		public readonly int Vertreter;
		/// <summary>
		/// Nummer des Kunden
		/// </summary>
		public readonly int Kunde;
		public readonly int Rechnungsnummer;
		public readonly DateTime Rechnungsdatum;
		public readonly double Provision;
		public readonly double Positionswert;
		public readonly string Währung;
		#endregion

		#region Konstruktor
		public ProvisionItemView(DataRow drProvision) : base(drProvision)
		{
			// Column names must match the view's columns exactly; a misspelt name quietly gives
			// the empty value instead of an error.
			this.Vertreter = Zeilenwert.Int(drProvision, "Vertreter");
			this.Kunde = Zeilenwert.Int(drProvision, "Kunde");
			this.Rechnungsnummer = Zeilenwert.Int(drProvision, "Rechnungsnummer");
			this.Rechnungsdatum = Zeilenwert.Datum(drProvision, "Rechnungsdatum");
			this.Provision = Zeilenwert.Double(drProvision, "Provision");
			this.Positionswert = Zeilenwert.Double(drProvision, "Positionswert");
			this.Währung = Zeilenwert.Text(drProvision, "Währung");
		}
		#endregion

		public override string ToString()
		{
			// Shows representative, customer and invoice number separated by spaces, e.g. "7 1042
			// 20315".
			return this.Vertreter.ToString() + " " + this.Kunde.ToString() + " " + this.Rechnungsnummer.ToString();
		}
	}
}
