/*
 * Holds one customer-list row as nineteen strings, each exposed as a read/write property that
 * stores whatever is assigned, without any checks. The constructor sets every field to an empty
 * string, so a new instance returns "" rather than null from each property until a caller assigns
 * null.
 */
namespace DAL.Adressen.Reports
{
    /// <summary>
    /// Every value, including Adressnummer and PLZ, is kept as text, so any conversion to numbers
    /// is left to whoever reads the properties.
    /// </summary>
    public class KundenlisteData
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
        private string mobiltelefon;
        private string email;
        private string preisliste;
        private string branche;
        private string kundengruppe;
        private string verkaufsgebiet;
        private string vertreter1;
        private string vertreter2;


        /// <summary>
        /// Starting every field at "" lets callers test for a missing value with a comparison such
        /// as != "" without checking for null first. Properties a caller never sets keep this empty
        /// default.
        /// </summary>
        public KundenlisteData()
        {
            adressnummer = "";
            adressart = "";
            adressgruppe = "";
            matchcode = "";
            zuname = "";
            vorname = "";
            strasse = "";
            land = "";
            plz = "";
            ort = "";
            telefon = "";
            mobiltelefon = "";
            email = "";
            preisliste = "";
            branche = "";
            kundengruppe = "";
            verkaufsgebiet = "";
            vertreter1 = "";
            vertreter2 = "";
        }

        public string Adressnummer
        {
            get { return adressnummer; }
            set { adressnummer = value; }
        }
        public string Adressart
        {
            get { return adressart; }
            set { adressart = value; }
        }
        public string Adressgruppe
        {
            get { return adressgruppe; }
            set { adressgruppe = value; }
        }
        public string Matchcode
        {
            get { return matchcode; }
            set { matchcode = value; }
        }
        public string Zuname
        {
            get { return zuname; }
            set { zuname = value; }
        }
        public string Vorname
        {
            get { return vorname; }
            set { vorname = value; }
        }
        public string Strasse
        {
            get { return strasse; }
            set { strasse = value; }
        }
        public string Land
        {
            get { return land; }
            set { land = value; }
        }
        public string PLZ
        {
            get { return plz; }
            set { plz = value; }
        }
        public string Ort
        {
            get { return ort; }
            set { ort = value; }
        }
        public string Telefon
        {
            get { return telefon; }
            set { telefon = value; }
        }
        public string Mobiltelefon
        {
            get { return mobiltelefon; }
            set { mobiltelefon = value; }
        }
        /// <summary>
        /// This property name starts with a lowercase e and is backed by the field email. Code that
        /// reads it by name has to use this exact spelling.
        /// </summary>
        public string eMail
        {
            get { return email; }
            set { email = value; }
        }
        /// <summary>
        /// Preisliste, Branche, Kundengruppe and Verkaufsgebiet are stored as plain strings, not as
        /// keys or numbers. Any lookup or number check is left to the code that fills them.
        /// </summary>
        public string Preisliste
        {
            get { return preisliste; }
            set { preisliste = value; }
        }
        public string Branche
        {
            get { return branche; }
            set { branche = value; }
        }
        public string Kundengruppe
        {
            get { return kundengruppe; }
            set { kundengruppe = value; }
        }
        public string Verkaufsgebiet
        {
            get { return verkaufsgebiet; }
            set { verkaufsgebiet = value; }
        }
        /// <summary>
        /// The two sales-representative slots are separate fields with no link between them, so
        /// setting one never changes the other.
        /// </summary>
        public string Vertreter1
        {
            get { return vertreter1; }
            set { vertreter1 = value; }
        }
        public string Vertreter2
        {
            get { return vertreter2; }
            set { vertreter2 = value; }
        }
    }
}
