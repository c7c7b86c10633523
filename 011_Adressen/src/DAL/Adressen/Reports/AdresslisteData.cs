/*
 * Holds one address row for a report as sixteen strings, each in a private field behind a get/set
 * property that stores and returns the value unchanged. The constructor must run first, as it sets
 * every field to an empty string, so a new object never returns null until a caller assigns null
 * through a setter.
 */
namespace DAL.Adressen.Reports
{
    public class AdresslisteData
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
        private string fax;
        private string mobiltelefon;
        private string email;
        private string homepage;
        /// <summary>
        /// Setting every field to "" lets callers read any property of a fresh row without a null
        /// check.
        /// </summary>
        public AdresslisteData()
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
            this.fax = "";
            this.mobiltelefon = "";
            this.email = "";
            this.homepage = "";
        }

        /// <summary>
        /// Setters accept null and overwrite the empty default.
        /// </summary>
        public string Adressnummer { get => adressnummer; set => adressnummer = value; }
        public string Adressart { get => adressart; set => adressart = value; }
        public string Adressgruppe { get => adressgruppe; set => adressgruppe = value; }
        public string Matchcode { get => matchcode; set => matchcode = value; }
        public string Zuname { get => zuname; set => zuname = value; }
        public string Vorname { get => vorname; set => vorname = value; }
        public string Strasse { get => strasse; set => strasse = value; }
        public string Land { get => land; set => land = value; }
        /// <summary>
        /// Kept as a string, so leading zeros and letters stay exactly as given.
        /// </summary>
        public string PLZ { get => plz; set => plz = value; }
        public string Ort { get => ort; set => ort = value; }
        public string Telefon { get => telefon; set => telefon = value; }
        public string Telefon2 { get => telefon2; set => telefon2 = value; }
        /// <summary>
        /// C# names are case-sensitive, so callers must write FAX and eMail exactly as declared.
        /// </summary>
        public string FAX { get => fax; set => fax = value; }
        public string Mobiltelefon { get => mobiltelefon; set => mobiltelefon = value; }
        public string eMail { get => email; set => email = value; }
        public string Homepage { get => homepage; set => homepage = value; }
    }
}
