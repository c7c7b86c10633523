/*
 * Caches the master database in one DataSet and exposes its tables as arrays of read-only item
 * views. It also encodes, decodes and ages the encrypted license string stored for each company.
 * Each property getter fills the whole DataSet on first use. Each Add, Update or Delete method
 * edits rows in that DataSet, writes them back with a table-specific adapter, then calls Clear so
 * the next read reloads from the server. A license holds company name, licensee, expiry date, a
 * remaining-days counter and last-access date as semicolon-separated text, encrypted with Rijndael
 * and Base64. The Firmen getter lowers the counter at most once a day after expiry.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using DAL.Common;

namespace DAL.Masterdaten
{
	/// <summary>
	/// All fields are readonly and set only in constructors, so a changed license is a new
	/// instance; the copy constructor builds one with the counter lowered.
	/// </summary>
	public class Lizenz
	{
		#region Konstructors
		/// <summary>
		/// Passed to both Encrypting and Decrypting, so a key built by the first constructor can be
		/// read back only with this same constant.
		/// </summary>
		private const string CryptKey = "key";
        public readonly string Firmenbezeichnung;
        public readonly string Bezeichnung;
        public readonly string Lizenznehmer;
        /// <summary>
        /// Days of use left once Ablaufdatum has passed; Lizenziert stays true while this is above
        /// zero.
        /// </summary>
        public readonly int Ablaufzähler;
        public readonly DateTime Ablaufdatum;
        /// <summary>
        /// Date stored inside the key when it was built. Firmen compares it with today so the
        /// counter drops at most once per day.
        /// </summary>
        public readonly DateTime LetzterZugriff;
        public readonly string LizenzSchlüssel;
        
        /// <summary>
        /// Sets Bezeichnung to the company name, so a freshly built license matches its company in
        /// Lizenziert. Dates are turned into text with the current culture, and the decoding
        /// constructor parses them the same way, so a key must be read under a culture that can
        /// parse what was written.
        /// </summary>
        public Lizenz(string Firmenbezeichnung, string Lizenznehmer, DateTime Ablaufdatum, int Ablaufzähler)
		{
            this.Firmenbezeichnung = Firmenbezeichnung;
			this.Lizenznehmer = Lizenznehmer;
			this.Bezeichnung = Firmenbezeichnung;
			this.Ablaufzähler = Ablaufzähler;
			this.Ablaufdatum = Ablaufdatum;
            this.LetzterZugriff = DateTime.Today;
            // Five fields in the order the decoding constructor reads them. For company "A",
            // licensee "B" and counter 30, the text is "A;B;", the expiry date text, ";30;" and
            // today's date text.
            string decipherLizenz = this.Bezeichnung + ";" + 
                                    this.Lizenznehmer + ";" +
                                    this.Ablaufdatum.ToString() + ";" +
                                    this.Ablaufzähler.ToString() + ";" +
                                    DateTime.Today.ToString();
            SymmCrypto yenc = new SymmCrypto(SymmCrypto.SymmProvEnum.Rijndael);
            this.LizenzSchlüssel = yenc.Encrypting(decipherLizenz, CryptKey);
        }

        /// <summary>
        /// Fallback values are set first, so a key that is too short or carries the wrong sixth
        /// field returns an unlicensed instance: empty names, expiry in the past and counter 0.
        /// Firmenbezeichnung stays empty unless the two-argument constructor sets it.
        /// </summary>
        public Lizenz(string LizenzSchlüssel)
		{
            this.LizenzSchlüssel = LizenzSchlüssel;
            SymmCrypto yenc = new SymmCrypto(SymmCrypto.SymmProvEnum.Rijndael);
            this.Bezeichnung = "";
			this.Lizenznehmer = "Dieses Programm wurde unrechtsmäßig erworben.";
			this.Ablaufdatum = new DateTime(2000, 1, 1);
			this.Ablaufzähler = 0;
            this.LetzterZugriff = DateTime.Today;
            this.Firmenbezeichnung = "";
			try
			{
				string[] decipherLizenz = yenc.Decrypting(LizenzSchlüssel, CryptKey).Split(';');
				// Exactly five fields are accepted as they are. A sixth field must equal a fixed
				// marker string or the fallbacks stay. For an empty key, Decrypting returns "",
				// Split gives one field and the method returns here.
				if (decipherLizenz.Length < 5)
					return;
				if (decipherLizenz.Length > 5)
					if (decipherLizenz[5] != "GALLELIN")
						return;
                this.Bezeichnung = decipherLizenz[0];
                this.Lizenznehmer = decipherLizenz[1];
                // .Date drops the time part, so the comparisons with DateTime.Today work per whole
                // day.
                this.Ablaufdatum = DateTime.Parse(decipherLizenz[2]).Date;
				this.Ablaufzähler = Int32.Parse(decipherLizenz[3]);
                this.LetzterZugriff = DateTime.Parse(decipherLizenz[4]).Date;
			}
			catch (Exception)
			{
				// Any failure in Base64 decoding, decryption or parsing ends here. Fields already
				// set from the key are overwritten, and the expiry becomes DateTime.MinValue
				// rather than the fallback date above.
				this.Bezeichnung = "";
				this.Lizenznehmer = "Dieses Programm wurde unrechtsmäßig erworben.";
				this.Ablaufdatum = DateTime.MinValue;
				this.Ablaufzähler = 0;
                this.LetzterZugriff = DateTime.Today;
            }
		}

        /// <summary>
        /// Decodes the key first, then sets the company name that Lizenziert compares with the
        /// decoded Bezeichnung, so a key issued for another company name does not count as
        /// licensed.
        /// </summary>
        public Lizenz(string Firmenbezeichnung, string LizenzSchlüssel) : this(LizenzSchlüssel)
        {
            this.Firmenbezeichnung = Firmenbezeichnung;
        }

        /// <summary>
        /// Re-encrypts the same data with the counter one lower and today as last access. A counter
        /// of 5 gives a new key holding 4; a counter of 0 gives -1, which Lizenziert treats as
        /// expired.
        /// </summary>
        public Lizenz(Lizenz Lizenz) 
            : this(Lizenz.Firmenbezeichnung, Lizenz.Lizenznehmer, Lizenz.Ablaufdatum, Lizenz.Ablaufzähler - 1)
        {
        }

        #endregion
        /// <summary>
        /// False whenever the company name differs from the name in the key. Otherwise true up to
        /// and including the expiry day, and after that only while the counter is above zero.
        /// </summary>
        public bool Lizenziert
        {
            get
            {
                if (this.Firmenbezeichnung != this.Bezeichnung) return false;
                if (Ablaufdatum >= DateTime.Today) return true;
                return ((Ablaufzähler > 0));
            }
        }

        /// <summary>
        /// Empty while the expiry date has not passed. During the grace period it reports the
        /// counter, so expired with counter 3 gives "noch 3 Tage"; once unlicensed it gives the
        /// expired message.
        /// </summary>
        public string LizenzText
        {
            get
            {
                if (this.Ablaufdatum < System.DateTime.Today && Lizenziert)
                    return "Die Lizenz gilt noch " + Ablaufzähler.ToString() + " Tage.";
                if (Lizenziert)
                    return "";
                else return "Die Lizenz ist abgelaufen.";
            }
        }

        /// <summary>
        /// Turns strings into Base64 ciphertext and back. The key string is padded to a legal key
        /// size and the same bytes are used as key and IV, so both directions need only the key
        /// string.
        /// </summary>
        internal class SymmCrypto
        {
            #region enums
            public enum SymmProvEnum : int
            {
                DES,
                RC2,
                Rijndael
            };
            #endregion

            #region instance variables
            private SymmetricAlgorithm mobjCryptoService;
            #endregion

            #region constructors
            /// <summary>
            /// Picks the algorithm by enum value; Lizenz always passes Rijndael.
            /// </summary>
            public SymmCrypto(SymmProvEnum NetSelected)
            {
                switch (NetSelected)
                {
                    case SymmProvEnum.DES:

                        mobjCryptoService = new DESCryptoServiceProvider();
                        break;

                    case SymmProvEnum.RC2:

                        mobjCryptoService = new RC2CryptoServiceProvider();
                        break;

                    case SymmProvEnum.Rijndael:

                        mobjCryptoService = new RijndaelManaged();
                        break;
                }
            }

            public SymmCrypto(SymmetricAlgorithm ServiceProvider)
            {
                mobjCryptoService = ServiceProvider;
            }
            #endregion

            #region private functions
            /// <summary>
            /// Starts at the first legal size's MinSize and grows by SkipSize until the key's bits
            /// fit, then pads with spaces. With Rijndael (min 128, step 64), a 20-character key is
            /// 160 bits, so the size becomes 192 and the key is padded to 24 characters. ASCII
            /// gives one byte per character.
            /// </summary>
            private Byte[] GetLegalKey(String Key)
            {
                string sTemp;

                if (mobjCryptoService.LegalKeySizes.Length > 0)
                {
                    int lessSize = 0, moreSize = mobjCryptoService.LegalKeySizes[0].MinSize;
                    // key sizes are in bits

                    while (Key.Length * 8 > moreSize)
                    {
                        lessSize = moreSize;
                        moreSize += mobjCryptoService.LegalKeySizes[0].SkipSize;
                    }
                    sTemp = Key.PadRight(moreSize / 8, ' ');
                }
                else
                    sTemp = Key;

                // convert the secret key to byte array
                return ASCIIEncoding.ASCII.GetBytes(sTemp);
            }
            #endregion

            #region public functions
            /// <summary>
            /// A null source gives null and a null key returns the source unencrypted. Otherwise
            /// the UTF-16 bytes are encrypted and returned as Base64.
            /// </summary>
            public string Encrypting
               (string Source, string Key)
            {
                if (Source == null)
                    return null;
                if (Key == null)
                    return Source;

                // Convert the source string to a byte array
                byte[] toEncrypt = Encoding.Unicode.GetBytes(Source);

                // Get a memory stream to write the encrypted bytes
                MemoryStream msTemp = new MemoryStream();

                // Get the adjusted key as a byte array
                byte[] btKey = GetLegalKey(Key);

                // Set the key and IV
                mobjCryptoService.Key = btKey;
                mobjCryptoService.IV = btKey;

                ICryptoTransform CryptoAlgorithm = mobjCryptoService.CreateEncryptor();

                CryptoStream csTemp =
                   new CryptoStream(msTemp, CryptoAlgorithm, CryptoStreamMode.Write);

                // encrypt the content
                csTemp.Write(toEncrypt, 0, toEncrypt.Length);
                // Writes the padded final block; without it the ciphertext would end short and
                // Decrypting would fail.
                csTemp.FlushFinalBlock();

                byte[] bytTemp = msTemp.ToArray();
                return Convert.ToBase64String(bytTemp);
            }

            /// <summary>
            /// Mirrors Encrypting and reads the plaintext back as UTF-16. Invalid Base64 or a wrong
            /// key throws, and the Lizenz constructor catches this.
            /// </summary>
            public string Decrypting
               (string Source, string Key)
            {
                if (Source == null)
                    return null;
                if (Source.Length == 0)
                    return "";
                if (Key == null)
                    return Source;

                // convert from Base64 to binary
                byte[] toDecrypt = Convert.FromBase64String(Source);

                // read as memory stream
                MemoryStream msTemp = new MemoryStream(toDecrypt, 0, toDecrypt.Length);

                // Get the adjusted key as a byte array
                byte[] btKey = GetLegalKey(Key);
                mobjCryptoService.Key = btKey;
                mobjCryptoService.IV = btKey;

                ICryptoTransform CryptoAlgorithm = mobjCryptoService.CreateDecryptor();

                CryptoStream csTemp = new CryptoStream(msTemp, CryptoAlgorithm, CryptoStreamMode.Read);

                // use StreamReader for Unicode support
                StreamReader srTemp = new StreamReader(csTemp, System.Text.Encoding.Unicode);
                return srTemp.ReadToEnd();
            }
        }
        #endregion
    }
    #region Item Views
    /// <summary>
    /// Maps the Typ text to the enum and throws for any other text. InsertTabelle writes these same
    /// three strings, so the two lists must match.
    /// </summary>
    public class TabellenItemView : DALItemRow
    {
        public readonly TabellenTyp Typ;
        public readonly string Name;
        
        internal TabellenItemView(DataRow drTabelle) : base(drTabelle)
        {
            switch ((string)drTabelle["Typ"])
            {
                case "Artikel":
                    Typ = TabellenTyp.Artikel; break;
				case "Adressen":
                    Typ = TabellenTyp.Adressen; break;
				case "Konstanten":
                    Typ = TabellenTyp.Konstanten; break;
				default:
                    throw new Exception("Falscher Tabellentyp der Datenbank (master_tabellen)");
            }
            Name = (string)drTabelle["Name"];
        }

        public override string ToString()
        {
            return Name;
        }
    }

	public class FirmaItemView : DALItemRow
	{
        public readonly string Bezeichnung;
		public readonly string Adresstabelle;
		public readonly string Berechtigungstabelle;
		public readonly string Konstantentabelle;
		public readonly string Textbausteintabelle;
		public readonly string Artikeltabelle;
		public readonly string TabellenPräfix;
		public readonly Lizenz Lizenz;

		/// <summary>
		/// Every column is cast to string, so a NULL value throws InvalidCastException. The Lizenz
		/// constructor handles bad keys itself, so the catch here covers, for example, a NULL
		/// Lizenz column; Lizenz is then null, which Firmen checks before aging the license.
		/// </summary>
		internal FirmaItemView(DataRow drFirma) : base(drFirma)
		{
			Bezeichnung = (string)drFirma["Firmenbezeichnung"];
			Adresstabelle = (string)drFirma["Adressen"];
			Konstantentabelle = (string)drFirma["Konstanten"];
			Textbausteintabelle = (string)drFirma["Textbausteine"];
			Artikeltabelle = (string)drFirma["Artikel"];
			TabellenPräfix = (string)drFirma["TabellenPräfix"];
            try
            {
                Lizenz = new Lizenz(Bezeichnung, (string)drFirma["Lizenz"]);
            }
            catch (Exception)
            {
                Lizenz = null;
            }
        }
    }

    public class BenutzerItemView : DALItemView
    {
        public readonly string Benutzername;
        public readonly string Passwort;

        /// <summary>
        /// Reads columns through ToString, so NULL becomes an empty string instead of throwing.
        /// </summary>
        public BenutzerItemView(DataRow drBerechtigung) : base(drBerechtigung)
        {
            Benutzername = drBerechtigung["Benutzername"].ToString();
            Passwort = drBerechtigung["Passwort"].ToString();
        }

        public override string ToString()
        {
            return Benutzername;
        }
    }

    public class VersionItemView : DALItemView
    {
        public readonly string Version;
        public readonly DateTime Datum;
        public readonly Int32 Major;
        public readonly Int32 Minor;
        public readonly Int32 Build;

        /// <summary>
        /// Splits "Major.Minor.Build"; "2.1.7" gives 2, 1, 7. With fewer than three parts or
        /// non-numeric text, such as "2.1", all three become -1, even if some parts were already
        /// parsed. Such rows then rank below any parsed version in the Version getter.
        /// </summary>
        internal VersionItemView(string Version, DateTime Datum) : base(Guid.Empty)
        {
            this.Version = Version;
            this.Datum = Datum;
            try
            {
                string[] ver = Version.Split('.');
                this.Major = Int32.Parse(ver[0]);
                this.Minor = Int32.Parse(ver[1]);
                this.Build = Int32.Parse(ver[2]);
            }
            catch(Exception)
            {
                this.Major = -1;
                this.Minor = -1;
                this.Build = -1;
            }
        }

        public VersionItemView(DataRow drVersion) :
            this((string)drVersion["Version"],
            (DateTime)drVersion["Datum"]) {}
    }

    public class SicherungItemView : DALItemView
    {
        public readonly string Pfad;

        internal SicherungItemView(DataRow drSicherung) : base(drSicherung)
        {
            Pfad = (string)drSicherung["Pfad"];
        }
    }
    #endregion


    public class MasterDaten
	{
        private DBAL.TabellenversionCommand _TabellenversionCommand;
        
        /// <summary>
        /// Every adapter and command shares the server connection; nothing is loaded until the
        /// first property is read.
        /// </summary>
        public MasterDaten(global::DBAL.Database Database)
		{
            _Database = Database;
            DAMasterdaten = new DBAL.MasterdatenDataAdapter(_Database.ServerConnection);
            _TabellenversionCommand = new DBAL.TabellenversionCommand(_Database.ServerConnection);
        }
        #region Variables

        //Speicher für die lokale Kopie der Datenbank
        private DataSet dsMasterDaten = new DataSet();

        // Datenübertragungsobjekte

        private DBAL.MasterdatenDataAdapter DAMasterdaten = null;
        #endregion
        
        private global::DBAL.Database _Database;

        #region Public (and Event) Procedures

        #region Clear

        /// <summary>
        /// A new empty DataSet makes each Tables lookup return null, so the next accessor calls
        /// Fill. Views returned earlier keep their old DataRow objects.
        /// </summary>
        public void Clear()
        {
            dsMasterDaten = new DataSet();
        }
        
        #endregion

        #region Fill

        /// <summary>
        /// Clears all rows and loads all five tables in one round trip. Errors are swallowed and
        /// the rows are cleared again. If the tables were never created, they stay absent, and the
        /// next accessor retries Fill.
        /// </summary>
        private void Fill()
		{
            try 
            { 
                dsMasterDaten.Clear(); 
				DAMasterdaten.Fill(dsMasterDaten);
			}
			catch (Exception) 
            {
                dsMasterDaten.Clear();
            }
		}
        #endregion

        #region Properties

        /// <summary>
        /// Reads the UpdateURL column of the first row. An empty table, a missing column or a NULL
        /// value throws inside the try and gives "".
        /// </summary>
        public string UpdateURL
        {
            get
            { 
                if (dsMasterDaten.Tables["master_pfade"] == null) Fill();
                DataTable dtPfade = dsMasterDaten.Tables["master_pfade"];
                Debug.Assert(dtPfade != null);
                try
                {
                    return (string)dtPfade.Rows[0]["UpdateURL"];
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Builds one view per company. When a license is past its expiry and was not last used
        /// today, its key is replaced by a copy with the counter one lower. The change is written
        /// back and the view is rebuilt. Example: counter 3, last used yesterday → the first read
        /// today stores 2; later reads today see today's date and leave it.
        /// </summary>
        public FirmaItemView[] Firmen
        {
            get
            {
                if (dsMasterDaten.Tables["master_firmen"] == null) Fill();
                DataTable dtFirmen = dsMasterDaten.Tables["master_firmen"];
                Debug.Assert(dtFirmen != null);
                int count = dtFirmen.Rows.Count;
                FirmaItemView[] res = new FirmaItemView[count];
                for (int i = 0; i < count; i++)
                {
                    FirmaItemView firma = new FirmaItemView(dtFirmen.Rows[i]);
                    if (firma.Lizenz != null &&
                        firma.Lizenz.Ablaufdatum < DateTime.Today &&
                        firma.Lizenz.LetzterZugriff != DateTime.Today)
                    {
                        Lizenz neueLizenz = new Lizenz(firma.Lizenz);
                        dtFirmen.Rows[i]["Lizenz"] = neueLizenz.LizenzSchlüssel;
                  
                        IDbDataAdapter da = new DBAL.FirmenDataAdapter(_Database.ServerConnection);
                        // Writes every pending change in the master_firmen table of the shared
                        // DataSet, not just this row.
                        da.Update(dsMasterDaten);
                        // Rebuilt so the returned view holds the new key and its last-access date
                        // of today.
                        firma = new FirmaItemView(dtFirmen.Rows[i]);
                    }
                    res[i] = firma;
                }
                return res;
            }
        }

        /// <summary>
        /// Throws if any row has a Typ other than the three known values.
        /// </summary>
        public TabellenItemView[] Tabellen
        {
            get
            {
                if (dsMasterDaten.Tables["master_tabellen"] == null) Fill();
                DataTable dtTabellen = dsMasterDaten.Tables["master_tabellen"];
                Debug.Assert(dtTabellen != null);
                int count = dtTabellen.Rows.Count;
                TabellenItemView[] res = new TabellenItemView[count];
                for (int i = 0; i < count; i++)
                    res[i] = new TabellenItemView(dtTabellen.Rows[i]);
                return res;
            }
        }

        public BenutzerItemView[] Benutzer
        {
            get
            {
                if (dsMasterDaten.Tables["master_benutzer"] == null) Fill();
                DataTable dtBenutzer = dsMasterDaten.Tables["master_benutzer"];
                Debug.Assert(dtBenutzer != null);
                int count = dtBenutzer.Rows.Count;
                BenutzerItemView[] res = new BenutzerItemView[count];
                for (int i = 0; i < count; i++)
                    res[i] = new BenutzerItemView(dtBenutzer.Rows[i]);
                return res;
            }
        }

        /// <summary>
        /// With no rows, inserts the entry assembly's version with today's date. It then removes
        /// this table so the recursive call refills the DataSet and reads the new row.
        /// </summary>
        public VersionItemView Version
        {
            get
            {
                if (dsMasterDaten.Tables["master_version"] == null) Fill();
                DataTable dtVersion = dsMasterDaten.Tables["master_version"];
                if (dtVersion.Rows.Count == 0)
                {
                    DBAL.VersionDataAdapter da = new DAL.Masterdaten.DBAL.VersionDataAdapter(_Database.ServerConnection);
                    da.AddVersion(Assembly.GetEntryAssembly().GetName().Version.ToString(), DateTime.Today);
                    dsMasterDaten.Tables.Remove("master_version");
                    return this.Version;
                }
                else
                {
                    // Picks the highest version by comparing numbers, because ORDER BY sorts the
                    // text. "1.9.0" sorts above "1.10.0", yet the loop picks 1.10.0 since 10 > 9.
                    // On equal versions the earlier row is kept.
                    VersionItemView res = new VersionItemView(dtVersion.Rows[0]);
                    for (int i = 0; i < dtVersion.Rows.Count; i++)
                    {
                        VersionItemView ver = new VersionItemView(dtVersion.Rows[i]);
                        if ((ver.Major > res.Major) ||
                            ((ver.Major == res.Major) && (ver.Minor > res.Minor)) ||
                            ((ver.Major == res.Major) && (ver.Minor == res.Minor) && (ver.Build > res.Build)))
                            res = ver;
                    }
                    return res;
                }
            }
        }

        #endregion

        #region Add, Update & Delete

        #region Gemeinsame Elemente sonstiger Funktionen

        /// <summary>
        /// Adds a registry row with a new Guid and the same type text that TabellenItemView
        /// expects, then writes it. The view is built from the row before Clear, because Clear
        /// drops the DataSet while the row object stays referenced.
        /// </summary>
        private TabellenItemView InsertTabelle(TabellenTyp Typ, string Name)
		{
            if (dsMasterDaten.Tables["master_tabellen"] == null)
	            Fill();
            DataTable dtTabellen = dsMasterDaten.Tables["master_tabellen"];
            DataRow drTabelle = dtTabellen.NewRow();
            drTabelle["ID"] = Guid.NewGuid();
            switch (Typ)
            {
                case TabellenTyp.Adressen:
                    drTabelle["Typ"] = "Adressen"; break;
				case TabellenTyp.Artikel:
                    drTabelle["Typ"] = "Artikel"; break;
				case TabellenTyp.Konstanten:
                    drTabelle["Typ"] = "Konstanten"; break;
            }
            drTabelle["Name"] = Name;
            dtTabellen.Rows.Add(drTabelle);
      
            IDbDataAdapter da = new DBAL.TabellenDataAdapter(_Database.ServerConnection);
            da.Update(dsMasterDaten);
            TabellenItemView newTabelle = new TabellenItemView(drTabelle);
            this.Clear();
            return newTabelle;
		}

		/// <summary>
		/// Runs the script in a transaction on the server connection. It commits on success; on
		/// failure it rolls back and throws the exception again, so callers skip their registration
		/// step.
		/// </summary>
		private void ExceuteSQL(string script)
		{
            IDbTransaction trans = _Database.ServerConnection.BeginTransaction();
            try
            {
                _Database.ExecuteSQLScript(script, trans);
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw ex;
            }		
        }
        
        #endregion

        #region Add
        
        public TabellenItemView AddKonstantentabelle(string Konstantentabelle)
		{
            // The resource name must match an embedded resource. A missing one makes
            // GetManifestResourceStream return null and the StreamReader constructor throw
            // ArgumentNullException.
            string SQLScript = (new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Master.SqlScripts.CreateKonstantenTabelle.sql"), Encoding.Default)).ReadToEnd();
            SQLScript = SQLScript.Replace("$KONSTANTEN$", Konstantentabelle);
            // Runs without ExceuteSQL, so this script gets no transaction of its own.
            _Database.ExecuteSQLScript(SQLScript);
            return InsertTabelle(TabellenTyp.Konstanten, Konstantentabelle);
		}

		/// <summary>
		/// Fills both placeholders, taking the constants table name from the given view. The table
		/// is registered only after the script succeeds.
		/// </summary>
		public TabellenItemView AddAdresstabelle(string Adresstabelle, TabellenItemView Konstantentabelle)
		{
			string SQLScript = (new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Master.SqlScripts.CreateAdressTabellen.sql"), Encoding.Default)).ReadToEnd();
			SQLScript = SQLScript.Replace("$ADRESSEN$", Adresstabelle);
			SQLScript = SQLScript.Replace("$KONSTANTEN$", Konstantentabelle.Name);
			ExceuteSQL(SQLScript);
            return InsertTabelle(TabellenTyp.Adressen, Adresstabelle);
		}

		public TabellenItemView AddArtikeltabelle(string Artikeltabelle,TabellenItemView Konstantentabelle)
		{
			// Same steps as AddAdresstabelle, using the article script and its $ARTIKEL$
			// placeholder.
			string SQLScript = (new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Master.SqlScripts.CreateArtikelTabelle.sql"), Encoding.Default)).ReadToEnd();
			SQLScript = SQLScript.Replace("$ARTIKEL$", Artikeltabelle);
			SQLScript = SQLScript.Replace("$KONSTANTEN$",Konstantentabelle.Name);
			ExceuteSQL(SQLScript);
            return InsertTabelle(TabellenTyp.Artikel, Artikeltabelle);
		}

		public FirmaItemView AddFirma(string Firmaname, TabellenItemView Konstantentabelle, TabellenItemView Adresstabelle, TabellenItemView Artikeltabelle, BenutzerItemView Firmenadministrator, int FirmaNummer)
		{
            // Any number other than 99 means "choose automatically"; passing 99 uses the prefix
            // Firma99 directly.
            if (FirmaNummer != 99)
                FirmaNummer = 0;
            if (FirmaNummer == 0)
			{
                // Finds the highest existing number, ignoring 99 and any prefix that does not
                // parse, adds one and skips 99. Prefixes Firma1, Firma3 and Firma99 give Firma4; a
                // highest of 98 gives 100.
                foreach (FirmaItemView itemFirma in Firmen)
                    try 
                    {
                        int nummer = Int32.Parse(itemFirma.TabellenPräfix.Replace("Firma", ""));

                        if (nummer == 99)
                            nummer = 0;
                        if (nummer > FirmaNummer)
                            FirmaNummer = nummer;
                    }
                    catch (Exception) {}
                FirmaNummer++;
                if (FirmaNummer == 99)
                    FirmaNummer = 100;
            }
            string Präfix = "Firma" + FirmaNummer.ToString();

            Common.Tabellennamen Tabellennamen = new Common.Tabellennamen(Präfix, Adresstabelle.Name, Artikeltabelle.Name, Konstantentabelle.Name, Artikeltabelle.Name + "_Textbausteine");

            string SQLScript = (new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Master.SqlScripts.CreateFirma.sql"), Encoding.Default)).ReadToEnd();

            SQLScript = Tabellennamen.ReplaceTablenames(SQLScript);
            SQLScript = SQLScript.Replace("$BENUTZERNAME$", Firmenadministrator.Benutzername);

            // Runs before the master row is added; if the script fails, the exception propagates
            // and no company row is written.
            ExceuteSQL(SQLScript);
    
            if (dsMasterDaten.Tables["master_firmen"] == null) Fill();
            DataTable dtFirmen = dsMasterDaten.Tables["master_firmen"];
            DataRow drFirma = dtFirmen.NewRow();
            drFirma["ID"] = Guid.NewGuid();
            drFirma["Firmenbezeichnung"] = Firmaname;
            drFirma["Konstanten"] = Konstantentabelle.Name;
            drFirma["Adressen"] = Adresstabelle.Name;
            drFirma["Artikel"] = Artikeltabelle.Name;
            drFirma["Textbausteine"] = Artikeltabelle.Name + "_Textbausteine";
            drFirma["TabellenPräfix"] = Präfix;
            // An empty key decodes to the unlicensed fallback, so a new company stays unlicensed
            // until UpdateLizenz stores a key.
            drFirma["Lizenz"] = "";
            drFirma["LetzterZugriff"] = DateTime.Today;
            dtFirmen.Rows.Add(drFirma);
      
            IDbDataAdapter da = new DBAL.FirmenDataAdapter(_Database.ServerConnection);
            da.Update(dsMasterDaten);
            Clear();
            return new FirmaItemView(drFirma);
        }

		/// <summary>
		/// Returns null without writing when the name already exists, using an exact,
		/// case-sensitive comparison.
		/// </summary>
		public BenutzerItemView AddBenutzer(string Benutzername,string Passwort)
		{
			if (dsMasterDaten.Tables["master_benutzer"] == null) Fill();
            DataTable dtBenutzer = dsMasterDaten.Tables["master_benutzer"];
            foreach (DataRow drBenutzer in dtBenutzer.Rows)
                if ((string)drBenutzer["Benutzername"] == Benutzername)
                    return null;
			DataRow drBenutzerNeu = dtBenutzer.NewRow();
			drBenutzerNeu["ID"] = Guid.NewGuid();
			drBenutzerNeu["Benutzername"] = Benutzername;
			drBenutzerNeu["Passwort"] = Passwort;
			dtBenutzer.Rows.Add(drBenutzerNeu);
      
			IDbDataAdapter da = new DBAL.BenutzerDataAdapter(_Database.ServerConnection);
			da.Update(dsMasterDaten);
            Clear();
            return new BenutzerItemView(drBenutzerNeu);
        }
		
		#endregion
		#region Delete

		public void DeleteBenutzer(Guid ID)
		{
			if (dsMasterDaten.Tables["master_benutzer"] == null) Fill();
			foreach (DataRow drBenutzer in dsMasterDaten.Tables["master_benutzer"].Rows)
				if (((Guid)drBenutzer["ID"] == ID) & ((string)drBenutzer["Benutzername"] != "Administrator"))
                    drBenutzer.Delete();
			IDbDataAdapter da = new DBAL.BenutzerDataAdapter(_Database.ServerConnection);
			da.Update(dsMasterDaten);
            Clear();
		}

        #endregion
        #region Update
      
        public void UpdateBenutzer(Guid ID,string Benutzername,string Passwort)
		{
			if (dsMasterDaten.Tables["master_benutzer"] == null) Fill();
			foreach (DataRow drBenutzer in dsMasterDaten.Tables["master_benutzer"].Rows)
				if ((Guid)drBenutzer["ID"] == ID) 
				{
					// The Administrator row keeps its name but can still get a new password.
					if ((string)drBenutzer["Benutzername"] != "Administrator") drBenutzer["Benutzername"] = Benutzername;
					drBenutzer["Passwort"] = Passwort;
				}
			IDbDataAdapter da = new DBAL.BenutzerDataAdapter(_Database.ServerConnection);
			da.Update(dsMasterDaten);
            Clear();
        }

        /// <summary>
        /// Needs master_firmen already loaded since the last Clear, because it reads the table
        /// without calling Fill. The company name is overwritten with the name decoded from the
        /// key, so Lizenziert then matches. A key that fails to decode sets the name to an empty
        /// string.
        /// </summary>
        public void UpdateLizenz(FirmaItemView Firma, string Lizenzschlüssel)
        {
            DataTable dtFirmen = dsMasterDaten.Tables["master_firmen"];
            Lizenz l = new Lizenz(Lizenzschlüssel);
            for (int i = 0; i < dtFirmen.Rows.Count; i++)
            {
                if ((Guid)dtFirmen.Rows[i]["ID"] == Firma.ID)
                {
                    dtFirmen.Rows[i]["Firmenbezeichnung"] = l.Bezeichnung;
                    dtFirmen.Rows[i]["Lizenz"] = Lizenzschlüssel;
                }
            }
            IDbDataAdapter da = new DBAL.FirmenDataAdapter(_Database.ServerConnection);
            da.Update(dsMasterDaten);
            Clear();
        }

        #endregion

        #endregion

        /// <summary>
        /// Delegates to the shared command; returns -1 when the table has no version entry.
        /// </summary>
        public int TabellenVersion(string Tabellenname)
        {
            return _TabellenversionCommand.GetVersion(Tabellenname);
        }
        #endregion
    }
}
