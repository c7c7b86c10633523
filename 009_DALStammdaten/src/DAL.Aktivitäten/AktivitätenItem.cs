/*
 * Wraps one activity row with typed properties for three addresses, a status, two dates and two
 * texts. One constructor takes an existing attached row and resolves its Status value through the
 * constants. The other fills a new detached row with defaults. Both call AcceptChanges after their
 * assignments.
 */
using System;
using System.Data;
using System.Diagnostics;
using DAL.Common;
using DAL.Konstanten;
using DAL.Kontakte;

namespace DAL.Aktivitäten
{
	/// <summary>
	/// Data-Access-Layer für eine Aktivität einer Adresse (Tabelle $AKTIVITAETEN$, DataTable "Aktivität").
	/// </summary>
	public class AktivitätenItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Vorhandene Aktivität; der Status wird über seine ID aufgelöst.
		/// </summary>
		public AktivitätenItem(DataRow drAktivität, KontakteItemView Kontakt, KontakteItemView Erfasser, KontakteItemView Verantwortlicher, DAL.Stammdaten.Konstanten Konstanten) : base(drAktivität)
		{
			Debug.Assert(drAktivität.RowState != DataRowState.Detached);

			// Here a null argument, or one with an empty ID, leaves the column as it is, whereas
			// the setter would store null.
			if (Kontakt != null && Kontakt.ID != Guid.Empty) this.Kontakt = Kontakt;
			if (Erfasser != null && Erfasser.ID != Guid.Empty) this.Erfasser = Erfasser;
			if (Verantwortlicher != null && Verantwortlicher.ID != Guid.Empty) this.Verantwortlicher = Verantwortlicher;
			// The raw Status value of the row is looked up in Konstanten. If nothing is found, the
			// column keeps its raw value and the Status getter yields null.
			KonstantenItemView Status = KundenzusatzdatenItem.Suche(Konstanten, this["Status"]);
			if (Status != null) this.Status = Status;
			this.AcceptChanges();
		}

		/// <summary>
		/// Neue Aktivität einer Adresse, heute erfasst, mit dem Termin heute.
		/// </summary>
		public AktivitätenItem(DataRow drAktivität, KontakteItemView Kontakt, KontakteItemView Erfasser, KontakteItemView Verantwortlicher, KonstantenItemView Status) : base(drAktivität)
		{
			Debug.Assert(drAktivität.RowState == DataRowState.Detached);

			this.Kontakt = Kontakt;
			this.Erfasser = Erfasser;
			this.Verantwortlicher = Verantwortlicher;
			this.Status = Status;
			// ErfassungsDatum gets the current time of day, while Termin gets only today's date at
			// midnight.
			this.ErfassungsDatum = DateTime.Now;
			this.Termin = DateTime.Today;
			this.Beschreibung = "";
			this.Bemerkung = "";
			this.AcceptChanges();
		}
		#endregion

		#region Adressen
		/// <summary>
		/// die Adresse, zu der die Aktivität gehört
		/// </summary>
		public KontakteItemView Kontakt
		{
			// This getter never returns null: anything that is not a KontakteItemView reads as
			// KontakteItemView.KeineAdresse. The setter stores null for a missing address or an
			// empty ID.
			get { return (this["Kontakt"] as KontakteItemView) ?? KontakteItemView.KeineAdresse; }
			set { this["Kontakt"] = (value == null || value.ID == Guid.Empty) ? null : value; }
		}

		public KontakteItemView Erfasser
		{
			get { return (this["Erfasser"] as KontakteItemView) ?? KontakteItemView.KeineAdresse; }
			set { this["Erfasser"] = (value == null || value.ID == Guid.Empty) ? null : value; }
		}

		public KontakteItemView Verantwortlicher
		{
			get { return (this["Verantwortlicher"] as KontakteItemView) ?? KontakteItemView.KeineAdresse; }
			set { this["Verantwortlicher"] = (value == null || value.ID == Guid.Empty) ? null : value; }
		}
		#endregion

		#region Werte
		public KonstantenItemView Status
		{
			// Unlike the addresses, Status has no fallback and yields null when the column holds
			// no KonstantenItemView.
			get { return this["Status"] as KonstantenItemView; }
			set { this["Status"] = value; }
		}

		public DateTime ErfassungsDatum
		{
			// A value that is not a DateTime, such as an empty column, reads as DateTime.MinValue.
			get { return (this["ErfassungsDatum"] is DateTime) ? (DateTime) this["ErfassungsDatum"] : DateTime.MinValue; }
			set { this["ErfassungsDatum"] = value; }
		}

		public DateTime Termin
		{
			get { return (this["Termin"] is DateTime) ? (DateTime) this["Termin"] : DateTime.MinValue; }
			set { this["Termin"] = value; }
		}

		public string Beschreibung
		{
			get { return this["Beschreibung"].ToString(); }
			set { this["Beschreibung"] = value; }
		}

		public string Bemerkung
		{
			get { return this["Bemerkung"].ToString(); }
			set { this["Bemerkung"] = value; }
		}
		#endregion
	}
}
