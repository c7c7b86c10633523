using System;
using System.Data;
using DAL.Common;

namespace DAL.Aktivitäten
{
	/// <summary>
	/// Nur lesbare Sicht auf eine Aktivität mit den Namen ihrer Adresse und ihres Verantwortlichen.
	/// </summary>
	public class AktivitätenItemView : DALItemView
	{
		#region Felder
		public readonly DateTime Termin;
		public readonly DateTime ErfassungsDatum;
		public readonly string Beschreibung;
		public readonly string Bemerkung;
		/// <summary>
		/// Name der Adresse (Zuname Vorname)
		/// </summary>
		public readonly string Kontakt;
		public readonly int Kontaktnummer;
		/// <summary>
		/// Name des Erfassers (Zuname Vorname)
		/// </summary>
		public readonly string Erfasser;
		/// <summary>
		/// Name des Verantwortlichen (Zuname Vorname)
		/// </summary>
		public readonly string Verantwortlicher;
		/// <summary>
		/// Status als Nummer (vierstellig, rechtsbündig) und Text der Statuskonstante; ohne Status vier Leerzeichen
		/// </summary>
		public readonly string Status;
		public readonly int StatusNummer;
		#endregion

		#region Konstruktoren
		public AktivitätenItemView(DataRow drAktivität)
			: base(drAktivität)
		{
			this.Termin = drAktivität["Termin"] is DateTime ? (DateTime)drAktivität["Termin"] : DateTime.MinValue;
			this.ErfassungsDatum = drAktivität["ErfassungsDatum"] is DateTime ? (DateTime)drAktivität["ErfassungsDatum"] : DateTime.MinValue;
			this.Beschreibung = (string)drAktivität["Beschreibung"];
			this.Bemerkung = (string)drAktivität["Bemerkung"];
			this.Kontakt = (string)drAktivität["Kontakt"];
			this.Kontaktnummer = (int)drAktivität["Kontaktnummer"];
			this.Erfasser = (string)drAktivität["Erfasser"];
			this.Verantwortlicher = (string)drAktivität["Verantwortlicher"];
			this.Status = (string)drAktivität["Status"];
			this.StatusNummer = (int)drAktivität["StatusNummer"];
		}
		#endregion

		public override string ToString()
		{
			return this.Termin.ToShortDateString() + " " + this.Kontakt + " " + this.Beschreibung;
		}
	}
}
