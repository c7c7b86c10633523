using System;
using System.Collections;
using System.Data;
using System.Globalization;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Masterdaten;
using DAL.Konstanten;
using DAL.Konstanten.DBAL;
using DAL.Konfiguration;
using DAL.Konfiguration.DBAL;
using DAL.Kontakte;
using DAL.Kontakte.DBAL;
using DAL.Textbausteine;
using DAL.Textbausteine.DBAL;
using DAL.Berechtigungen.DBAL;

namespace DAL.Stammdaten
{
	/// <summary>
	/// Die Stammdaten einer geöffneten Firma für einen Benutzer: Datenbank und Tabellennamen, Konstanten,
	/// Standardwerte, Programmsteuerkonstanten, Konfigurationen, Textbausteine, der Benutzer und die
	/// DataAdapter der Listen (deren Tabellenversion über die Masterdaten geprüft wird).
	/// </summary>
	public class FirmenStammdaten
	{
		#region Datenfelder
		/// <summary>
		/// Tabellenname -> DALItemViewDataAdapter der Listen
		/// </summary>
		protected Hashtable _DataAdapters = new Hashtable();

		private global::DBAL.Database _Database;
		private FirmaItemView _Firma;
		private Tabellennamen _Tabellennamen;
		private MasterDaten _MasterDaten;
		private string _Benutzername;

		private Konstanten _Konstanten = null;
		/// <summary>
		/// -1 until the first read. After that each version field holds the table version seen at
		/// the last read, and a getter reads again when CheckTableVersion returns a different
		/// value.
		/// </summary>
		private int _KonstantenVersion = -1;
		private Standardwerte _Standardwerte = null;
		private Programmsteuerkonstanten _Programmsteuerkonstanten = null;

		private Konfigurationen _Konfigurationen = null;
		private KonfigurationViewList _KonfigurationViewList = null;
		private KonfigurationViewList _FormulartextViewList = null;
		private int _KonfigurationenVersion = -1;

		/// <summary>
		/// KeineAdresse stands for "no contact", so Benutzer and Benutzerfilter are never null.
		/// </summary>
		private KontakteItemView _Benutzer = KontakteItemView.KeineAdresse;
		private KontakteItemView _Benutzerfilter = KontakteItemView.KeineAdresse;
		#endregion

		#region Konstruktion
		/// <summary>
		/// öffnet die Firma für den Benutzer
		/// </summary>
		public FirmenStammdaten(global::DBAL.Database Database, FirmaItemView Firma, Tabellennamen Tabellennamen, MasterDaten MasterDaten, string Benutzername)
		{
			this._Database = Database;
			this._Firma = Firma;
			this._Tabellennamen = Tabellennamen;
			this._MasterDaten = MasterDaten;
			this._Benutzername = Benutzername;

			// die DataAdapter der Listen
			this._DataAdapters[Tabellennamen.Textbausteine] = new TextbausteineViewDataAdapter(Database.ServerConnection, Tabellennamen);
			this._DataAdapters[Tabellennamen.Adressen] = new AdressenViewDataAdapter(Database.ServerConnection, Tabellennamen);
			// One handler instance serves every adapter. Adapters added to _DataAdapters after
			// this loop do not get it.
			CheckTableVersionHandler _CheckTableVersion = new CheckTableVersionHandler(this.CheckTableVersion);
			foreach (DALItemViewDataAdapter da in this._DataAdapters.Values)
				da.CheckTableVersion = _CheckTableVersion;

			// Konfigurationen (die Listen lesen einmal; eine neue Tabellenversion liest sie neu)
			this._KonfigurationViewList = new KonfigurationViewList(new KonfigurationViewDataAdapter(Database.ServerConnection, Tabellennamen));
			this._FormulartextViewList = new KonfigurationViewList(new KonfigurationViewDataAdapter(Database.ServerConnection, Tabellennamen, KonfigurationKennung.Formulartext));
			this._Konfigurationen = new Konfigurationen();
			this._Konfigurationen.Refresh(this._KonfigurationViewList, this._FormulartextViewList);
			// The version is taken after the first read, so the Konfigurationen getter does not
			// read the lists again on its first call.
			this._KonfigurationenVersion = CheckTableVersion(Tabellennamen.Programmeinstellungen);

			// This call is needed because without MasterDaten, CheckTableVersion returns -1. That
			// equals the initial -1, so the getters would never read and would return null.
			RefreshKonstanten();
			RefreshBenutzer();
		}
		#endregion

		#region Refresh
		/// <summary>
		/// liest die Konstanten neu und bildet daraus Standardwerte, Programmsteuerkonstanten und die Begrenzung des Einlesens
		/// </summary>
		private void RefreshKonstanten()
		{
			// The version is read before the data. A change that lands during the read then shows
			// up as a newer version and causes another read on the next access.
			this._KonstantenVersion = CheckTableVersion(this._Tabellennamen.Konstanten);
			this._Konstanten = new Konstanten(new KonstantenViewDataAdapter(this._Database.ServerConnection, this._Tabellennamen));
			this._Standardwerte = new Standardwerte(this._Konstanten.Alle);
			this._Programmsteuerkonstanten = new Programmsteuerkonstanten(this._Konstanten.Alle);

			// Projektschalter 104: Daten einlesen ab (Datum tt.mm.jjjj); ohne ihn alle Daten
			DateTime Ab = new DateTime(1900, 1, 1);
			// If several switches carry the number DatenEinlesenAb, the last one that parses wins.
			// Values that match none of the four formats are ignored.
			foreach (KonstantenItemView Schalter in this._Konstanten[KonstantenKennung.Projektschalter])
			{
				DateTime Datum;
				if (Schalter.Nummer == (int)DAL.Konstante.ProjektschalterID.DatenEinlesenAb &&
					DateTime.TryParseExact(Schalter.Wert.Trim(), new string[] { "dd.MM.yyyy", "d.M.yyyy", "dd.MM.yy", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out Datum))
					Ab = Datum;
			}
			// This is assigned on every refresh, so removing the switch brings back the default
			// year 1900.
			DatenEinlesenBegrenzung.Datum.Ab = Ab;
		}

		/// <summary>
		/// liest den Kontakt des Benutzers aus den Berechtigungen der Firma
		/// </summary>
		private void RefreshBenutzer()
		{
			// Both are reset first, so a user without a row in the Berechtigungen ends with
			// KeineAdresse instead of the previous contact.
			this._Benutzer = KontakteItemView.KeineAdresse;
			this._Benutzerfilter = KontakteItemView.KeineAdresse;
			DataTable Benutzer = new BenutzerViewDataAdapter(this._Database.ServerConnection, this._Tabellennamen, this._Benutzername).Fill();
			if (Benutzer.Rows.Count == 0) return;
			// Only the first row counts. Any role other than exactly "Administrator" restricts the
			// filter to the user's own contact, and the comparison is case-sensitive. An empty or
			// DBNull role gives "" and so also restricts.
			this._Benutzer = new KontakteItemView(Benutzer.Rows[0]);
			// ein Benutzer ohne die Rolle Administrator sieht nur seine eigenen Aktivitäten
			if (Benutzer.Rows[0]["Benutzerrolle"].ToString() != "Administrator")
				this._Benutzerfilter = this._Benutzer;
		}
		#endregion

		#region Tabellenversion
		/// <summary>
		/// die aktuelle Version der Tabelle (-1, wenn keine geführt wird)
		/// </summary>
		public int CheckTableVersion(string Tabellenname)
		{
			// Without MasterDaten every table reports -1, so the version checks never trigger a
			// new read.
			if (this._MasterDaten == null) return -1;
			return this._MasterDaten.TabellenVersion(Tabellenname);
		}

		/// <summary>
		/// der DataAdapter der Liste einer Tabelle (null, wenn es keinen gibt)
		/// </summary>
		public DALItemViewDataAdapter GetDataAdapter(string Tabellenname)
		{
			// Hashtable returns null for an unknown key, and casting null succeeds, so a table
			// without an adapter yields null.
			return (DALItemViewDataAdapter)this._DataAdapters[Tabellenname];
		}
		#endregion

		#region Eigenschaften
		public global::DBAL.Database Database
		{
			get { return this._Database; }
		}

		public Tabellennamen Tabellennamen
		{
			get { return this._Tabellennamen; }
		}

		/// <summary>
		/// der Name der Firma
		/// </summary>
		public string Bezeichnung
		{
			get { return this._Firma.Bezeichnung; }
		}

		/// <summary>
		/// die Konstanten der Firma (neu gelesen, wenn sich die Version der Konstantentabelle geändert hat)
		/// </summary>
		public Konstanten Konstanten
		{
			get
			{
				// Konstanten, Standardwerte and Programmsteuerkonstanten share _KonstantenVersion,
				// so one RefreshKonstanten serves all three getters.
				if (CheckTableVersion(this._Tabellennamen.Konstanten) != this._KonstantenVersion) RefreshKonstanten();
				return this._Konstanten;
			}
		}

		public Standardwerte Standardwerte
		{
			get
			{
				if (CheckTableVersion(this._Tabellennamen.Konstanten) != this._KonstantenVersion) RefreshKonstanten();
				return this._Standardwerte;
			}
		}

		public Programmsteuerkonstanten Programmsteuerkonstanten
		{
			get
			{
				if (CheckTableVersion(this._Tabellennamen.Konstanten) != this._KonstantenVersion) RefreshKonstanten();
				return this._Programmsteuerkonstanten;
			}
		}

		/// <summary>
		/// die Konfigurationen der Firma (neu gelesen, wenn sich die Version der Konfigurationstabelle geändert hat)
		/// </summary>
		public Konfigurationen Konfigurationen
		{
			get
			{
				// The version is stored only after both lists have been refreshed. If a Refresh
				// throws, the old version stays and the next access tries again.
				int Version = CheckTableVersion(this._Tabellennamen.Programmeinstellungen);
				if (Version != this._KonfigurationenVersion)
				{
					this._KonfigurationViewList.Refresh();
					this._FormulartextViewList.Refresh();
					this._KonfigurationenVersion = Version;
				}
				return this._Konfigurationen;
			}
		}

		/// <summary>
		/// die Textbausteine der Firma
		/// </summary>
		public TextbausteineViewList Textbausteine
		{
			// Each access builds a new list over the shared adapter.
			get { return new TextbausteineViewList((TextbausteineViewDataAdapter)GetDataAdapter(this._Tabellennamen.Textbausteine)); }
		}

		/// <summary>
		/// der Wert des Projektschalters (Konstante PRJSCHALTER mit der Nummer des Schalters); "", wenn er nicht gesetzt ist
		/// </summary>
		public string Projektschalter(ProjektschalterID Schalter)
		{
			// This goes through the Konstanten getter, so a changed constants table is read again
			// first. The first switch with the number wins.
			foreach (KonstantenItemView k in this.Konstanten[KonstantenKennung.Projektschalter])
				if (k.Nummer == (int)Schalter) return k.Wert;
			return "";
		}

		/// <summary>
		/// Projektschalter 105: der Preis einer Position wird bei einer neuen Menge nicht neu ermittelt ('J')
		/// </summary>
		public bool PositionsPreisNichtNeuBerechnen
		{
			// For example, "J", " ja" and "Ja" give true. An unset switch gives "" and so false.
			get { return Projektschalter(ProjektschalterID.PositionsPreisNichtNeuBerechnen).Trim().ToUpper().StartsWith("J"); }
		}

		/// <summary>
		/// die Liste aller Artikel
		/// </summary>
		public DAL.Artikel.ArtikelViewList ArtikelViewList()
		{
			return ArtikelViewList(false, false);
		}

		/// <summary>
		/// die Liste der Artikel (NurAktive: ohne inaktive Artikel; der zweite Schalter wird nicht ausgewertet)
		/// </summary>
		public DAL.Artikel.ArtikelViewList ArtikelViewList(bool NurAktive, bool MitGelöschten)
		{
			return new DAL.Artikel.ArtikelViewList(new DAL.Artikel.DBAL.ArtikelViewDataAdapter(this._Database.ServerConnection, this._Tabellennamen, NurAktive));
		}

		/// <summary>
		/// die Listen der Adressen (alle, Kunden, Lieferanten, Vertreter) über den DataAdapter der Adressentabelle
		/// </summary>
		public AdressenViewList AdressenViewList
		{
			// Each access builds a new list. All four address lists share the single adapter of
			// the Adressen table.
			get { return new AdressenViewList((AdressenViewDataAdapter)GetDataAdapter(this._Tabellennamen.Adressen), Adressart.Alle); }
		}

		/// <summary>
		/// die Adressen der Firma als Verzeichnis der Postleitzahlen und Orte (ComboBoxKontaktOrt)
		/// </summary>
		public AdressenViewList Postleitzahlen
		{
			get { return this.AdressenViewList; }
		}

		public AdressenViewList KundenViewList
		{
			get { return new AdressenViewList((AdressenViewDataAdapter)GetDataAdapter(this._Tabellennamen.Adressen), Adressart.Kunden); }
		}

		public AdressenViewList LieferantenViewList
		{
			get { return new AdressenViewList((AdressenViewDataAdapter)GetDataAdapter(this._Tabellennamen.Adressen), Adressart.Lieferanten); }
		}

		public AdressenViewList VertreterViewList
		{
			get { return new AdressenViewList((AdressenViewDataAdapter)GetDataAdapter(this._Tabellennamen.Adressen), Adressart.Vertreter); }
		}

		/// <summary>
		/// der Kontakt des angemeldeten Benutzers (KeineAdresse, wenn seine Berechtigung keinen nennt)
		/// </summary>
		public KontakteItemView Benutzer
		{
			get { return this._Benutzer; }
		}

		/// <summary>
		/// der Kontakt, auf den die Aktivitäten beschränkt sind (KeineAdresse: keine Beschränkung)
		/// </summary>
		public KontakteItemView Benutzerfilter
		{
			get { return this._Benutzerfilter; }
		}
		#endregion
	}
}
