/*
 * Wraps one row of shipping data and exposes each column as a typed property. A getter returns 0,
 * "" or `Guid.Empty` whenever the cell does not hold exactly the expected type, `DBNull` included.
 * Most string setters store "" instead of null. The write-only `Absender` copies a contact's ID
 * and address fields in one step, and clears them all for null or the "no address" entry. Six
 * numbered groups of `Zeichen`, `Anzahl`, `Inhalt` and `Gewicht` follow the same pattern.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Auftrag
{
	/// <summary>
	/// Ein Satz der Speditionsdaten eines Auftrags.
	/// </summary>
	public class SpeditionKopfDatenItem : DALItemRow
	{
		/// <summary>
		/// `SpeditionKopfDaten.Refresh` passes either the fetched row or a new row that it then
		/// fills with defaults.
		/// </summary>
		public SpeditionKopfDatenItem(DataRow drSpeditionKopfDaten) : base(drSpeditionKopfDaten)
		{
		}

		public int VerwaltungsNummer
		{
			// The check is `is int`, so a cell stored as another integer type, for example long,
			// reads as 0.
			get { return this["VerwaltungsNummer"] is int ? (int)this["VerwaltungsNummer"] : 0; }
			set { this["VerwaltungsNummer"] = value; }
		}

		public int Lieferscheinnummer
		{
			// Same exact-type rule as `VerwaltungsNummer`; `Refresh` sets 0 for a new record.
			get { return this["Lieferscheinnummer"] is int ? (int)this["Lieferscheinnummer"] : 0; }
			set { this["Lieferscheinnummer"] = value; }
		}

		/// <summary>
		/// die Anschrift des Empfängers (wie auf dem Lieferschein)
		/// </summary>
		public string Empfaenger
		{
			get { return this["Empfaenger"] is string ? (string)this["Empfaenger"] : ""; }
			// Passes the value through without the null-to-empty substitution used by the other
			// string setters.
			set { this["Empfaenger"] = value; }
		}

		/// <summary>
		/// der Absender (ein Kontakt); setzen übernimmt seine Anschrift
		/// </summary>
		public Guid AbsenderID
		{
			// A cell that does not hold a `Guid` reads as `Guid.Empty`, the same value the
			// `Absender` setter writes for "no sender".
			get { return this["AbsenderID"] is Guid ? (Guid)this["AbsenderID"] : Guid.Empty; }
			set { this["AbsenderID"] = value; }
		}

		/// <summary>
		/// Write-only: there is no getter, so reading the sender back goes through `AbsenderID` and
		/// the single address properties.
		/// </summary>
		public DAL.Kontakte.KontakteItemView Absender
		{
			set
			{
				// Null and the `KeineAdresse` entry are treated alike. The ID and every address
				// field are then cleared, so no stale sender data remains.
				bool keiner = value == null || value.ID == DAL.Kontakte.KontakteItemView.KeineAdresse.ID;
				// Each field goes through its own setter, so null values from the contact are also
				// stored as "".
				this.AbsenderID = keiner ? Guid.Empty : value.ID;
				this.Anrede = keiner ? "" : value.Anrede;
				this.Zuname = keiner ? "" : value.Zuname;
				this.Vorname = keiner ? "" : value.Vorname;
				this.Name2 = keiner ? "" : value.Name2;
				this.Name3 = keiner ? "" : value.Name3;
				this.Strasse = keiner ? "" : value.Strasse;
				this.Land = keiner ? "" : value.Land;
				this.PLZ = keiner ? "" : value.PLZ;
				this.Ort = keiner ? "" : value.Ort;
			}
		}

		public string Anrede
		{
			get { return this["Anrede"] is string ? (string)this["Anrede"] : ""; }
			// Null becomes "" here, so the getter never has to handle null from this setter.
			set { this["Anrede"] = value ?? ""; }
		}

		public string Zuname
		{
			get { return this["Zuname"] is string ? (string)this["Zuname"] : ""; }
			set { this["Zuname"] = value ?? ""; }
		}

		public string Vorname
		{
			get { return this["Vorname"] is string ? (string)this["Vorname"] : ""; }
			set { this["Vorname"] = value ?? ""; }
		}

		public string Name2
		{
			get { return this["Name2"] is string ? (string)this["Name2"] : ""; }
			set { this["Name2"] = value ?? ""; }
		}

		public string Name3
		{
			get { return this["Name3"] is string ? (string)this["Name3"] : ""; }
			set { this["Name3"] = value ?? ""; }
		}

		public string Strasse
		{
			get { return this["Strasse"] is string ? (string)this["Strasse"] : ""; }
			set { this["Strasse"] = value ?? ""; }
		}

		public string Land
		{
			get { return this["Land"] is string ? (string)this["Land"] : ""; }
			set { this["Land"] = value ?? ""; }
		}

		public string PLZ
		{
			get { return this["PLZ"] is string ? (string)this["PLZ"] : ""; }
			set { this["PLZ"] = value ?? ""; }
		}

		public string Ort
		{
			get { return this["Ort"] is string ? (string)this["Ort"] : ""; }
			set { this["Ort"] = value ?? ""; }
		}

		/// <summary>
		/// `Von` and `Nach` are free text, read and written with the same string rules.
		/// </summary>
		public string Von
		{
			get { return this["Von"] is string ? (string)this["Von"] : ""; }
			set { this["Von"] = value ?? ""; }
		}

		public string Nach
		{
			get { return this["Nach"] is string ? (string)this["Nach"] : ""; }
			set { this["Nach"] = value ?? ""; }
		}

		/// <summary>
		/// Free text; an unset or `DBNull` cell reads as "".
		/// </summary>
		public string Beilagen
		{
			get { return this["Beilagen"] is string ? (string)this["Beilagen"] : ""; }
			set { this["Beilagen"] = value ?? ""; }
		}

		public string Zeichen1
		{
			get { return this["Zeichen1"] is string ? (string)this["Zeichen1"] : ""; }
			set { this["Zeichen1"] = value ?? ""; }
		}

		/// <summary>
		/// The count is stored as text, so it can hold any string and is not checked as a number.
		/// </summary>
		public string Anzahl1
		{
			get { return this["Anzahl1"] is string ? (string)this["Anzahl1"] : ""; }
			set { this["Anzahl1"] = value ?? ""; }
		}

		public string Inhalt1
		{
			get { return this["Inhalt1"] is string ? (string)this["Inhalt1"] : ""; }
			set { this["Inhalt1"] = value ?? ""; }
		}

		public double Gewicht1
		{
			// Only a cell that holds a double is read; a weight stored as float or decimal reads
			// as 0.
			get { return this["Gewicht1"] is double ? (double)this["Gewicht1"] : 0; }
			set { this["Gewicht1"] = value; }
		}

		/// <summary>
		/// Group 2 of six, with the same rules as group 1: text for mark, count and content, double
		/// for weight.
		/// </summary>
		public string Zeichen2
		{
			get { return this["Zeichen2"] is string ? (string)this["Zeichen2"] : ""; }
			set { this["Zeichen2"] = value ?? ""; }
		}

		public string Anzahl2
		{
			get { return this["Anzahl2"] is string ? (string)this["Anzahl2"] : ""; }
			set { this["Anzahl2"] = value ?? ""; }
		}

		public string Inhalt2
		{
			get { return this["Inhalt2"] is string ? (string)this["Inhalt2"] : ""; }
			set { this["Inhalt2"] = value ?? ""; }
		}

		public double Gewicht2
		{
			get { return this["Gewicht2"] is double ? (double)this["Gewicht2"] : 0; }
			set { this["Gewicht2"] = value; }
		}

		/// <summary>
		/// Group 3, same rules as group 1.
		/// </summary>
		public string Zeichen3
		{
			get { return this["Zeichen3"] is string ? (string)this["Zeichen3"] : ""; }
			set { this["Zeichen3"] = value ?? ""; }
		}

		public string Anzahl3
		{
			get { return this["Anzahl3"] is string ? (string)this["Anzahl3"] : ""; }
			set { this["Anzahl3"] = value ?? ""; }
		}

		public string Inhalt3
		{
			get { return this["Inhalt3"] is string ? (string)this["Inhalt3"] : ""; }
			set { this["Inhalt3"] = value ?? ""; }
		}

		public double Gewicht3
		{
			get { return this["Gewicht3"] is double ? (double)this["Gewicht3"] : 0; }
			set { this["Gewicht3"] = value; }
		}

		/// <summary>
		/// Group 4, same rules as group 1.
		/// </summary>
		public string Zeichen4
		{
			get { return this["Zeichen4"] is string ? (string)this["Zeichen4"] : ""; }
			set { this["Zeichen4"] = value ?? ""; }
		}

		public string Anzahl4
		{
			get { return this["Anzahl4"] is string ? (string)this["Anzahl4"] : ""; }
			set { this["Anzahl4"] = value ?? ""; }
		}

		public string Inhalt4
		{
			get { return this["Inhalt4"] is string ? (string)this["Inhalt4"] : ""; }
			set { this["Inhalt4"] = value ?? ""; }
		}

		public double Gewicht4
		{
			get { return this["Gewicht4"] is double ? (double)this["Gewicht4"] : 0; }
			set { this["Gewicht4"] = value; }
		}

		/// <summary>
		/// Group 5, same rules as group 1.
		/// </summary>
		public string Zeichen5
		{
			get { return this["Zeichen5"] is string ? (string)this["Zeichen5"] : ""; }
			set { this["Zeichen5"] = value ?? ""; }
		}

		public string Anzahl5
		{
			get { return this["Anzahl5"] is string ? (string)this["Anzahl5"] : ""; }
			set { this["Anzahl5"] = value ?? ""; }
		}

		public string Inhalt5
		{
			get { return this["Inhalt5"] is string ? (string)this["Inhalt5"] : ""; }
			set { this["Inhalt5"] = value ?? ""; }
		}

		public double Gewicht5
		{
			get { return this["Gewicht5"] is double ? (double)this["Gewicht5"] : 0; }
			set { this["Gewicht5"] = value; }
		}

		/// <summary>
		/// Group 6, the last group, with the same rules as group 1.
		/// </summary>
		public string Zeichen6
		{
			get { return this["Zeichen6"] is string ? (string)this["Zeichen6"] : ""; }
			set { this["Zeichen6"] = value ?? ""; }
		}

		public string Anzahl6
		{
			get { return this["Anzahl6"] is string ? (string)this["Anzahl6"] : ""; }
			set { this["Anzahl6"] = value ?? ""; }
		}

		public string Inhalt6
		{
			get { return this["Inhalt6"] is string ? (string)this["Inhalt6"] : ""; }
			set { this["Inhalt6"] = value ?? ""; }
		}

		public double Gewicht6
		{
			// Setting writes the double as given; no rounding or range check is applied here.
			get { return this["Gewicht6"] is double ? (double)this["Gewicht6"] : 0; }
			set { this["Gewicht6"] = value; }
		}
	}
}
