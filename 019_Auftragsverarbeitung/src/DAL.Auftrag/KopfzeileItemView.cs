/*
 * Builds a read-only snapshot of a document header in one of two ways: from a loaded or new
 * `KopfzeileItem`, or from one `DataRow` of the document list. The row constructor tolerates
 * missing columns and `DBNull` cells. Through the helpers `Ganzzahl`, `Text` and `Datum`, it falls
 * back to 0, "" or `DateTime.MinValue`. The static `LeereKopfzeile` has ID `Guid.Empty` and stands
 * for "no document"; `ToString` returns "" for it.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Auftrag
{
	/// <summary>
	/// Nur lesbare Sicht auf einen Belegkopf (Auftrag, Angebot, Bestellung, Materialerfassung), z.B. für die Belegliste.
	/// </summary>
	public class KopfzeileItemView : DALItemView
	{
		#region Datenfelder
		/// <summary>
		/// The fields are readonly and are set only in the constructors. Numeric fields not
		/// assigned by the private constructor stay 0.
		/// </summary>
		public readonly int Verwaltungsnummer;
		public readonly int Kundennummer;
		public readonly string Zuname;
		public readonly string Vorname;
		public readonly string Auftragsart;
		public readonly DateTime Auftragsdatum;
		public readonly double NettoAuftragswert;
		public readonly int Auftragsbestätigungsnummer;
		public readonly int Lieferscheinnummer;
		public readonly DateTime Lieferdatum;
		public readonly int Rechnungsnummer;
		public readonly DateTime Rechnungsdatum;
		public readonly string Status;
		public readonly string Bezeichnung;
		public readonly Guid Preisliste;
		public readonly string Waehrungskurs;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Used only for `LeereKopfzeile`. Its ID is `Guid.Empty`, which is what `ToString` checks
		/// for.
		/// </summary>
		private KopfzeileItemView() : base(Guid.Empty)
		{
			Zuname = "";
			Vorname = "";
			Auftragsart = "";
			Status = "";
			Bezeichnung = "";
			Auftragsdatum = DateTime.MinValue;
			Lieferdatum = DateTime.MinValue;
			Rechnungsdatum = DateTime.MinValue;
			Preisliste = Guid.Empty;
			Waehrungskurs = "";
		}

		/// <summary>
		/// die Sicht auf einen geladenen oder neuen Belegkopf
		/// </summary>
		public KopfzeileItemView(KopfzeileItem Kopfzeile) : base(Kopfzeile.ID)
		{
			Verwaltungsnummer = Kopfzeile.Verwaltungsnummer;
			// `Kunde`, `Auftragsart`, `Status` and `Preisliste` are dereferenced without checks,
			// so each must be set on the passed header, or a `NullReferenceException` follows.
			Kundennummer = Kopfzeile.Kunde.Nummer;
			Zuname = Kopfzeile.Zuname;
			Vorname = Kopfzeile.Vorname;
			Auftragsart = Kopfzeile.Auftragsart.Bezeichnung;
			Auftragsdatum = Kopfzeile.Auftragsdatum;
			NettoAuftragswert = Kopfzeile.Auftragswert;
			Auftragsbestätigungsnummer = Kopfzeile.Auftragsbestätigungsnummer;
			Lieferscheinnummer = Kopfzeile.Lieferscheinnummer;
			Lieferdatum = Kopfzeile.Lieferdatum;
			Rechnungsnummer = Kopfzeile.Rechnungsnummer;
			Rechnungsdatum = Kopfzeile.Rechnungsdatum;
			Status = Kopfzeile.Status.Bezeichnung;
			Bezeichnung = Kopfzeile.Bezeichnung;
			Preisliste = Kopfzeile.Preisliste.ID;
			Waehrungskurs = Kopfzeile.Währungskurs;
		}

		/// <summary>
		/// eine Zeile der Belegliste (KopfzeileViewDataAdapter)
		/// </summary>
		public KopfzeileItemView(DataRow drKopfzeile) : base(drKopfzeile)
		{
			Verwaltungsnummer = Ganzzahl(drKopfzeile, "Verwaltungsnummer");
			Kundennummer = Ganzzahl(drKopfzeile, "Kundennummer");
			Zuname = Text(drKopfzeile, "Zuname");
			Vorname = Text(drKopfzeile, "Vorname");
			Auftragsart = Text(drKopfzeile, "Auftragsart");
			Auftragsdatum = Datum(drKopfzeile, "Auftragsdatum");
			// Same rule as `Ganzzahl`, done inline because the value is a double: a missing column
			// or `DBNull` gives 0.
			NettoAuftragswert = drKopfzeile.Table.Columns.Contains("NettoAuftragswert") && !(drKopfzeile["NettoAuftragswert"] is DBNull) ? Convert.ToDouble(drKopfzeile["NettoAuftragswert"]) : 0;
			Auftragsbestätigungsnummer = Ganzzahl(drKopfzeile, "Auftragsbestätigungsnummer");
			Lieferscheinnummer = Ganzzahl(drKopfzeile, "Lieferscheinnummer");
			Lieferdatum = Datum(drKopfzeile, "Lieferdatum");
			Rechnungsnummer = Ganzzahl(drKopfzeile, "Rechnungsnummer");
			Rechnungsdatum = Datum(drKopfzeile, "Rechnungsdatum");
			Status = Text(drKopfzeile, "Status");
			Bezeichnung = Text(drKopfzeile, "Bezeichnung");
			// Taken only when the cell holds a `Guid`; a cell of any other type yields
			// `Guid.Empty`.
			Preisliste = drKopfzeile.Table.Columns.Contains("Preisliste") && drKopfzeile["Preisliste"] is Guid ? (Guid)drKopfzeile["Preisliste"] : Guid.Empty;
			Waehrungskurs = Text(drKopfzeile, "Währungskurs");
		}
		#endregion

		#region Hilfsfunktionen
		private static int Ganzzahl(DataRow dr, string Spalte)
		{
			// `Convert.ToInt32` also accepts other numeric types and numeric strings, for example
			// a decimal 12.6 becomes 13. A non-numeric string throws `FormatException`.
			return dr.Table.Columns.Contains(Spalte) && !(dr[Spalte] is DBNull) ? Convert.ToInt32(dr[Spalte]) : 0;
		}

		private static string Text(DataRow dr, string Spalte)
		{
			return dr.Table.Columns.Contains(Spalte) && !(dr[Spalte] is DBNull) ? dr[Spalte].ToString() : "";
		}

		private static DateTime Datum(DataRow dr, string Spalte)
		{
			// Only a cell that already holds a `DateTime` is taken, so a date stored as a string
			// reads as `DateTime.MinValue`.
			return dr.Table.Columns.Contains(Spalte) && dr[Spalte] is DateTime ? (DateTime)dr[Spalte] : DateTime.MinValue;
		}
		#endregion

		/// <summary>
		/// kein Beleg
		/// </summary>
		public static readonly KopfzeileItemView LeereKopfzeile = new KopfzeileItemView();

		public override string ToString()
		{
			if (ID == Guid.Empty) return "";
			// Example: `Verwaltungsnummer` 4711, `Zuname` "Maier", `Vorname` "" gives "4711
			// Maier", because `Trim` removes the trailing space.
			return Verwaltungsnummer.ToString() + " " + (Zuname + " " + Vorname).Trim();
		}
	}
}
