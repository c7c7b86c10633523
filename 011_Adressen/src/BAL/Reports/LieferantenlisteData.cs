/*
 * A mutable record of sixteen string values, each held in a private field and exposed through a
 * read-write property with the same letters. An instance starts with every value set to the empty
 * string and is then filled through the setters; the class has no other behaviour, validation or
 * shared state.
 */
namespace DAL.Adressen.Reports
{
    public class LieferantenlisteData
    {
        string adressnummer;
        string adressart;
        string adressgruppe;
        string matchcode;
        string zuname;
        string vorname;
        string strasse;
        string land;
        string plz;
        string ort;
        string telefon;
        string mobiltelefon;
        string email;
        string preisliste;
        string branche;
        string lieferantengruppe;

        /// <summary>
        /// Every field starts as "" rather than null, so reading any property on a new instance
        /// gives an empty string until something is assigned.
        /// </summary>
        public LieferantenlisteData()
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
            lieferantengruppe = "";
        }

        /// <summary>
        /// Each property reads and writes its field directly, with no trimming, checks or null
        /// guard, so a setter can still store null.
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
        public string Mobiltelefon { get => mobiltelefon; set => mobiltelefon = value; }
        /// <summary>
        /// The property is spelled eMail while its field is email, so anything that looks members
        /// up by name must use eMail.
        /// </summary>
        public string eMail { get => email; set => email = value; }
        public string Preisliste { get => preisliste; set => preisliste = value; }
        public string Branche { get => branche; set => branche = value; }
        public string Lieferantengruppe { get => lieferantengruppe; set => lieferantengruppe = value; }
    }
}
