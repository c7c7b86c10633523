/*
 * Holds one invoice journal row as read-only fields, filled once in the constructor through
 * Zeilenwert, and formats the entry for display in ToString.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Ein Eintrag des Rechnungsjournals ($RECHNUNGSJOURNAL$) mit Kundennummer und Namen.
	/// </summary>
	public class RechnungsjournalItemView : DALItemView
	{
		#region Datenfelder
		/// <summary>
		/// ' ' = noch nicht abgelegt, 'A' = abgelegt
		/// </summary>
		public readonly string Status;
		public readonly int Rechnungsnummer;
		public readonly DateTime Rechnungsdatum;
		public readonly int Kundennummer;
		public readonly string Zuname;
		public readonly string Vorname;
		public readonly string Währung;
		public readonly double Bruttowert;
		public readonly double USTBetrag;
		public readonly string Rechnungsart;
		/// <summary>
		/// Guid.Empty when the column is absent or NULL, or holds anything that is not a Guid
		/// value.
		/// </summary>
		public readonly Guid RechnungsartID;
		/// <summary>
		/// DateTime.MinValue when the column is absent or NULL, so test against that value rather
		/// than null.
		/// </summary>
		public readonly DateTime BezahltAm;
		public readonly double Zahlung;
		#endregion

		#region Konstruktor
		public RechnungsjournalItemView(DataRow drRechnungsjournal) : base(drRechnungsjournal)
		{
			// Read as text, so a NULL or missing column gives an empty string, not the blank
			// character written by SetJournalEintragStatus.
			this.Status = Zeilenwert.Text(drRechnungsjournal, "Status");
			this.Rechnungsnummer = Zeilenwert.Int(drRechnungsjournal, "Rechnungsnummer");
			this.Rechnungsdatum = Zeilenwert.Datum(drRechnungsjournal, "Rechnungsdatum");
			this.Kundennummer = Zeilenwert.Int(drRechnungsjournal, "Kundennummer");
			this.Zuname = Zeilenwert.Text(drRechnungsjournal, "Zuname");
			this.Vorname = Zeilenwert.Text(drRechnungsjournal, "Vorname");
			this.Währung = Zeilenwert.Text(drRechnungsjournal, "Währung");
			this.Bruttowert = Zeilenwert.Double(drRechnungsjournal, "Bruttowert");
			this.USTBetrag = Zeilenwert.Double(drRechnungsjournal, "USTBetrag");
			this.Rechnungsart = Zeilenwert.Text(drRechnungsjournal, "Rechnungsart");
			this.RechnungsartID = Zeilenwert.ID(drRechnungsjournal, "RechnungsartID");
			this.BezahltAm = Zeilenwert.Datum(drRechnungsjournal, "BezahltAm");
			this.Zahlung = Zeilenwert.Double(drRechnungsjournal, "Zahlung");
		}
		#endregion

		public override string ToString()
		{
			// The name parts are joined, then trimmed, so a missing first name leaves no stray
			// space. Example: 20315, Meier, 1234.5, EUR gives "20315 Meier 1.234,50 EUR" under
			// German number settings.
			return this.Rechnungsnummer.ToString() + " " + (this.Zuname + " " + this.Vorname).Trim() + " " + this.Bruttowert.ToString("#,0.00") + " " + this.Währung;
		}
	}
}
