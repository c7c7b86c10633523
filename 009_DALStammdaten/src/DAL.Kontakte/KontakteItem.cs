/*
 * Wraps one address row as typed properties. Each property reads and writes a named column through
 * the indexer inherited from DALItemRow, so the column names in the getters and setters must match
 * the table. Text properties convert the stored value with ToString, flag properties read any
 * non-bool value as false, and the number is unboxed directly. The second constructor writes every
 * exposed column, so a new row starts with defined values in all of them.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Kontakte
{
	/// <summary>
	/// Data-Access-Layer für eine Adresse (Tabelle $ADRESSEN$).
	/// </summary>
	public class KontakteItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Vorhandene Adresse.
		/// </summary>
		public KontakteItem(DataRow drKontakt) : base(drKontakt)
		{
		}

		/// <summary>
		/// Neue Adresse mit der angegebenen Nummer; alle Texte leer, nicht gelöscht.
		/// </summary>
		public KontakteItem(DataRow drKontakt, int Kontaktnummer) : base(drKontakt)
		{
			// Writes the Nummer column, which Kontaktnummer reads. The assignments after it set
			// each text column to an empty string and each flag to false, so no getter below meets
			// an unset column on a new row.
			this.Kontaktnummer = Kontaktnummer;
			this.MatchCode = "";
			this.Titel = "";
			this.Anrede = "";
			this.PersönlicheAnrede = "";
			this.Zuname = "";
			this.Vorname = "";
			this.Name2 = "";
			this.Name3 = "";
			this.Strasse = "";
			this.Land = "";
			this.PLZ = "";
			this.Ort = "";
			this.Telefon = "";
			this.Telefon2 = "";
			this.Mobiltelefon = "";
			this.Fax = "";
			this.eMail = "";
			this.Homepage = "";
			this.Adressgruppe = "";
			this.Adressart = "";
			this.WerbeCodes = "";
			this.Bemerkung = "";
			this.Gelöscht = false;
			this.WichtigeBemerkung = false;
			this.FibuKZ = false;
		}
		#endregion

		#region Kontaktnummer
		public int Kontaktnummer
		{
			// Direct unboxing means the column must hold a boxed int. A DBNull, or a value of
			// another numeric type such as long, throws InvalidCastException here instead of
			// reading as 0.
			get { return (int) this["Nummer"]; }
			set { this["Nummer"] = value; }
		}
		#endregion

		#region Adressfelder
		public string MatchCode
		{
			// If the indexer yields DBNull, ToString turns it into an empty string, so a missing
			// text reads as "". The setter passes the value on unchanged.
			get { return this["MatchCode"].ToString(); }
			set { this["MatchCode"] = value; }
		}

		public string Titel
		{
			get { return this["Titel"].ToString(); }
			set { this["Titel"] = value; }
		}

		public string Anrede
		{
			get { return this["Anrede"].ToString(); }
			set { this["Anrede"] = value; }
		}

		public string PersönlicheAnrede
		{
			get { return this["PersönlicheAnrede"].ToString(); }
			set { this["PersönlicheAnrede"] = value; }
		}

		public string Zuname
		{
			get { return this["Zuname"].ToString(); }
			set { this["Zuname"] = value; }
		}

		public string Vorname
		{
			get { return this["Vorname"].ToString(); }
			set { this["Vorname"] = value; }
		}

		public string Name2
		{
			get { return this["Name2"].ToString(); }
			set { this["Name2"] = value; }
		}

		public string Name3
		{
			get { return this["Name3"].ToString(); }
			set { this["Name3"] = value; }
		}

		public string Strasse
		{
			get { return this["Strasse"].ToString(); }
			set { this["Strasse"] = value; }
		}

		public string Land
		{
			get { return this["Land"].ToString(); }
			set { this["Land"] = value; }
		}

		public string PLZ
		{
			get { return this["PLZ"].ToString(); }
			set { this["PLZ"] = value; }
		}

		public string Ort
		{
			get { return this["Ort"].ToString(); }
			set { this["Ort"] = value; }
		}

		public string Telefon
		{
			get { return this["Telefon"].ToString(); }
			set { this["Telefon"] = value; }
		}

		public string Telefon2
		{
			get { return this["Telefon2"].ToString(); }
			set { this["Telefon2"] = value; }
		}

		public string Mobiltelefon
		{
			get { return this["Mobiltelefon"].ToString(); }
			set { this["Mobiltelefon"] = value; }
		}

		public string Fax
		{
			get { return this["Fax"].ToString(); }
			set { this["Fax"] = value; }
		}

		public string eMail
		{
			get { return this["eMail"].ToString(); }
			set { this["eMail"] = value; }
		}

		public string Homepage
		{
			get { return this["Homepage"].ToString(); }
			set { this["Homepage"] = value; }
		}

		public string Adressgruppe
		{
			get { return this["Adressgruppe"].ToString(); }
			set { this["Adressgruppe"] = value; }
		}

		/// <summary>
		/// Stores the raw text of the column. The Adressart enum of this namespace selects lists by
		/// this column, but no conversion to or from it happens here.
		/// </summary>
		public string Adressart
		{
			get { return this["Adressart"].ToString(); }
			set { this["Adressart"] = value; }
		}

		public string WerbeCodes
		{
			get { return this["WerbeCodes"].ToString(); }
			set { this["WerbeCodes"] = value; }
		}

		public string Bemerkung
		{
			get { return this["Bemerkung"].ToString(); }
			set { this["Bemerkung"] = value; }
		}

		#endregion

		#region Kennzeichen
		public bool Gelöscht
		{
			// The type test makes DBNull or any non-bool value read as false. A flag therefore
			// never throws on an empty column, unlike Kontaktnummer.
			get { return (this["Gelöscht"] is bool) ? (bool) this["Gelöscht"] : false; }
			set { this["Gelöscht"] = value; }
		}

		public bool WichtigeBemerkung
		{
			get { return (this["WichtigeBemerkung"] is bool) ? (bool) this["WichtigeBemerkung"] : false; }
			set { this["WichtigeBemerkung"] = value; }
		}

		public bool FibuKZ
		{
			get { return (this["FibuKZ"] is bool) ? (bool) this["FibuKZ"] : false; }
			set { this["FibuKZ"] = value; }
		}
		#endregion
	}
}
