/*
 * Holds one printed document row as read-only fields; the column Auftragsnummer feeds
 * Verwaltungsnummer, and NULL values become 0, DateTime.MinValue or an empty string.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Auftrag
{
	/// <summary>
	/// Ein gedruckter Beleg ($BELEGE_AN$, $BELEGE_AB$, $BELEGE_LI$, $BELEGE_RE$ oder $BELEGE_BE$):
	/// Verwaltungsnummer des Auftrags, Belegnummer, Belegdatum und Anschrift.
	/// </summary>
	public class BelegItemView : DALItemView
	{
		#region Datenfelder
		public readonly int Verwaltungsnummer;
		public readonly int Belegnummer;
		public readonly DateTime Belegdatum;
		public readonly string Anschrift;
		#endregion

		#region Konstruktor
		public BelegItemView(DataRow drBeleg) : base(drBeleg)
		{
			this.Verwaltungsnummer = (drBeleg["Auftragsnummer"] == DBNull.Value) ? 0 : (int)drBeleg["Auftragsnummer"];
			this.Belegnummer = (drBeleg["Belegnummer"] == DBNull.Value) ? 0 : (int)drBeleg["Belegnummer"];
			this.Belegdatum = (drBeleg["Belegdatum"] == DBNull.Value) ? DateTime.MinValue : (DateTime)drBeleg["Belegdatum"];
			this.Anschrift = drBeleg["Anschrift"].ToString();
		}
		#endregion

		public override string ToString()
		{
			// Joins number, short date and address on one line, turning each line feed into a
			// space, e.g. Belegnummer 17 with address "A\nB" gives "17 <date> A B".
			return this.Belegnummer.ToString() + " " + this.Belegdatum.ToShortDateString() + " " + this.Anschrift.Replace("\n", " ").Trim();
		}
	}
}
