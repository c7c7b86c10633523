/*
 * Holds one employee-list line as plain text values. The constructor sets all nineteen fields to
 * empty strings, so no property returns null until a caller assigns null. Dates are stored as text
 * as well, so whoever fills the object decides their format.
 */
namespace DAL.Adressen.Reports
{
	/// <summary>
	/// Ein Satz der Mitarbeiterliste: die Adresse mit den Mitarbeiterdaten, alles als Text.
	/// </summary>
	public class MitarbeiterlisteData
	{
		private string adressnummer;
		private string adressart;
		private string adressgruppe;
		private string matchcode;
		private string zuname;
		private string vorname;
		private string strasse;
		private string land;
		private string plz;
		private string ort;
		private string telefon;
		private string telefon2;
		private string mobiltelefon;
		private string email;
		private string kürzel;
		/// <summary>
		/// Dates are strings here, so any sorting or comparison on them is textual: "01.12.1980"
		/// sorts before "02.01.1970".
		/// </summary>
		private string geburtsdatum;
		private string eintrittsdatum;
		private string austrittsdatum;
		private string bemerkung1;
		/// <summary>
		/// Empty strings instead of null let a report print every column without null checks.
		/// </summary>
		public MitarbeiterlisteData()
		{
			this.adressnummer = "";
			this.adressart = "";
			this.adressgruppe = "";
			this.matchcode = "";
			this.zuname = "";
			this.vorname = "";
			this.strasse = "";
			this.land = "";
			this.plz = "";
			this.ort = "";
			this.telefon = "";
			this.telefon2 = "";
			this.mobiltelefon = "";
			this.email = "";
			this.kürzel = "";
			this.geburtsdatum = "";
			this.eintrittsdatum = "";
			this.austrittsdatum = "";
			this.bemerkung1 = "";
		}

		/// <summary>
		/// Setters store any value unchecked, including null.
		/// </summary>
		public string Adressnummer { get => adressnummer; set => adressnummer = value; }
		public string Adressart { get => adressart; set => adressart = value; }
		public string Adressgruppe { get => adressgruppe; set => adressgruppe = value; }
		public string Matchcode { get => matchcode; set => matchcode = value; }
		public string Zuname { get => zuname; set => zuname = value; }
		public string Vorname { get => vorname; set => vorname = value; }
		public string Strasse { get => strasse; set => strasse = value; }
		public string Land { get => land; set => land = value; }
		public string PLZ { get => plz; set => plz = value; }
		public string Ort { get => ort; set => ort = value; }
		public string Telefon { get => telefon; set => telefon = value; }
		public string Telefon2 { get => telefon2; set => telefon2 = value; }
		public string Mobiltelefon { get => mobiltelefon; set => mobiltelefon = value; }
		/// <summary>
		/// The property eMail maps to the field email.
		/// </summary>
		public string eMail { get => email; set => email = value; }
		public string Kürzel { get => kürzel; set => kürzel = value; }
		public string Geburtsdatum { get => geburtsdatum; set => geburtsdatum = value; }
		public string Eintrittsdatum { get => eintrittsdatum; set => eintrittsdatum = value; }
		public string Austrittsdatum { get => austrittsdatum; set => austrittsdatum = value; }
		public string Bemerkung1 { get => bemerkung1; set => bemerkung1 = value; }
	}
}
