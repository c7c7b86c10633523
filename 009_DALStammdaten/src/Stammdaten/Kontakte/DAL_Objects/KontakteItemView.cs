/*
 * Holds a read-only snapshot of one contact for lists and display text. It is filled from a
 * DataRow, from a KontakteItem, or, for the two static placeholders, from a single label. Adresse
 * and Name are computed once in each constructor from the fields set before them, and ToString
 * joins them with the phone number.
 */
using System;


using System.Data;

using DAL.Common;



namespace DAL.Kontakte

{
	/// <summary>

	/// Bezeichnung des Containers: AdressenView

	/// </summary>

	public class KontakteItemView : DALItemView

	{

		public readonly int Nummer;

		public readonly string MatchCode;

		public readonly string Adressgruppe;

		public readonly string Adressart;

		public readonly string Anrede;

		public readonly string PersönlicheAnrede;

		public readonly string Titel;

		public readonly string Zuname;

		public readonly string Vorname;

		public readonly string Name2;

		public readonly string Name3;

		public readonly string Land;

		public readonly string PLZ;

		public readonly string Ort;

		public readonly string Strasse;

		public readonly string Telefon;

		public readonly string Telefon2;

		public readonly string Mobiltelefon;

		public readonly bool Gelöscht;

		public readonly string Fax;

		public readonly string eMail;

		public readonly string Homepage;

		public readonly string Adresse;

		public readonly string Name;



		/// <summary>
		/// Builds the static placeholders KeineAdresse and AlleAdressen: Guid.Empty as ID, the
		/// label in Zuname and all other strings empty. Fax, eMail and Homepage are not set and
		/// stay null.
		/// </summary>
		protected KontakteItemView(string Bezeichnung) : base(Guid.Empty)

		{

			//	Pseudokontakt für Geschäftsvorgang

			this.Nummer = 0;

			this.MatchCode = "";

			this.Adressgruppe = "";

			this.Adressart = "";

			this.Anrede = "";

			this.Titel = "";

			this.PersönlicheAnrede = "";

			this.Zuname = Bezeichnung;

			this.Vorname = "";

			this.Name2 = "";

			this.Name3 = "";

			this.Land = "";

			this.PLZ = "";

			this.Ort = "";

			this.Strasse = "";

			this.Telefon = "";

			this.Telefon2 = "";

			this.Mobiltelefon = "";

			this.Gelöscht = false;

			// Adresse and Name are set last because their getters read the fields above; for a
			// placeholder, Adresse comes out as a single space.
			this.Adresse = _Adresse;

			this.Name = _Name;

		}



		public KontakteItemView(DataRow drKontakt) : base(drKontakt)

		{

			// The direct casts require every one of these columns to be present and not DBNull,
			// otherwise construction throws.
			Nummer = (int) drKontakt["Nummer"];

			MatchCode = (string) drKontakt["MatchCode"];

			Adressgruppe = (string) drKontakt["Adressgruppe"];

			Adressart = (string) drKontakt["Adressart"];

			Anrede = (string) drKontakt["Anrede"];

			Titel = (string) drKontakt["Titel"];

			PersönlicheAnrede = (string) drKontakt["PersönlicheAnrede"];

			Zuname = (string) drKontakt["Zuname"];

			Vorname = (string) drKontakt["Vorname"];

			Name2 = (string) drKontakt["Name2"];

			Name3 = (string) drKontakt["Name3"];

			Land = (string) drKontakt["Land"];

			PLZ = (string) drKontakt["PLZ"];

			Ort = (string) drKontakt["Ort"];

			Strasse = (string) drKontakt["Strasse"];

			Telefon = (string) drKontakt["Telefon"];

			Telefon2 = (string) drKontakt["Telefon2"];

			Mobiltelefon = (string) drKontakt["Mobiltelefon"];

			Gelöscht = (bool) drKontakt["Gelöscht"];

			// Fax, eMail and Homepage are optional. If any one of them is missing or not a string,
			// all three become empty.
			try

			{

				Fax = (string) drKontakt["Fax"];

				eMail = (string) drKontakt["eMail"];

				Homepage = (string) drKontakt["Homepage"];

			}

			catch 

			{

				Fax = "";

				eMail = "";

				Homepage = "";

			}

			Adresse = _Adresse;

			Name = _Name;

		}



		public KontakteItemView(KontakteItem other) : base(other.ID)

		{

			Nummer = other.Kontaktnummer;

			MatchCode = other.MatchCode;

			Adressgruppe = other.Adressgruppe;

			Adressart = other.Adressart;

			Anrede = other.Anrede;

			Titel = other.Titel;

			PersönlicheAnrede = other.PersönlicheAnrede;

			Zuname = other.Zuname;

			Vorname = other.Vorname;

			Name2 = other.Name2;

			Name3 = other.Name3;

			Land = other.Land;

			PLZ = other.PLZ;

			Ort = other.Ort;

			Strasse = other.Strasse;

			Telefon = other.Telefon;

			Telefon2 = other.Telefon2;

			Mobiltelefon = other.Mobiltelefon;

			Gelöscht = other.Gelöscht;

			Fax = other.Fax;

			eMail = other.eMail;

			Homepage = other.Homepage;

			Adresse = _Adresse;

			Name = _Name;

		}



		////////////////////////////////////////////////////////////////////////////

		//	Adresse																//

		////////////////////////////////////////////////////////////////////////////

		string _Adresse

		{ 

			// Land "A", PLZ "1010", Ort "X" and Strasse "Y" give "A 1010 X, Y". When Land and PLZ
			// are empty, the result starts with a space.
			get 

			{ 

				string s  = "";

				if (Land != "") s += Land + " ";

				if (PLZ != "") s += PLZ;

				s += " " + Ort;

				if (Strasse.Length > 0) s += ", " + Strasse;

				return s;

			} 

		}



		////////////////////////////////////////////////////////////////////////////

		//	Name																//

		////////////////////////////////////////////////////////////////////////////

		string _Name

		{ 

			get 

			{ 

				// Puts the surname first, then the first name after a space.
				string s = Zuname;

				if (Vorname.Length > 0) s += " " + Vorname;

				return s; 

			} 

		}



		public override string ToString()

		{

			// Gives Name, then the address and "Tel: " with the phone number, each on its own
			// line. A placeholder's address " " still adds a line, because its length is 1.
			string s = Name;

			if (Adresse.Length > 0) s += "\n" + Adresse; 

			if (Telefon.Length > 0) s += "\nTel: " + Telefon; 

			return s;

		}

		

		/// <summary>
		/// Shared placeholder entries with an empty ID, labelled "keine Adresse" and "alle".
		/// </summary>
		public static readonly KontakteItemView KeineAdresse = new KontakteItemView("keine Adresse"); 

		public static readonly KontakteItemView AlleAdressen = new KontakteItemView("alle");

	}

}
