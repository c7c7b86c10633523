/*
 * Extends the company master-data base class with company-specific list queries for addresses,
 * articles, invoices, orders, stock movements, activities and inventory. The constructor registers
 * one shared data adapter per table name in the inherited _DataAdapters table, then hands every
 * registered adapter the same CheckTableVersion delegate. Parameterless list members wrap those
 * shared adapters via GetDataAdapter. Filtered members build a fresh adapter with their own bounds
 * on each call and wrap it in the matching view list, often composing a readable Description from
 * the filter values. A Helpers object created once per instance carries default article-number
 * bounds.
 */
namespace DAL.Firmendaten
{
	using System;
	using System.Collections;
	using DAL.Konstanten;
	using DAL.Kontakte;
	using DAL.Stammdaten;
	using DAL.Common.DBAL;
	using DAL.Common;
	using DBAL;
	using DAL.Kontakte.DBAL;
	using DAL.Adressen;

	//using DAL.Programmsteuerkonstanten;	
	using DAL.Masterdaten;
	
	using DAL.Artikel;
	using DAL.Konfiguration.DBAL;
	using DAL.Auftrag.DBAL;
	using DAL.Lagerbuchhaltung;
	using DAL.Lagerbuchhaltung.DBAL;
	using DAL.Artikel.DBAL;
	using DAL.Rechnungsanschriften;
	using DAL.Rechnungsanschriften.DBAL;

	using DAL.Rechnungsjournal;
	using DAL.Rechnungsjournal.DBAL;
	using DAL.Lieferanten;
	using DAL.Kunden;
	using DAL.Auftrag;
	
	using DAL.Konfiguration;

	using DAL.Einkaufskonditionen.DBAL;
	using DAL.Einkaufskonditionen;

	using DAL.Verkaufskonditionen.DBAL;
	using DAL.Verkaufskonditionen;

	using DAL.Vertreterprovisionen.DBAL;
	using DAL.Vertreterprovisionen;
	using DAL.Firmenkonfiguration.DBAL;
	using DAL.Firmenkonfiguration;

	using DAL.Aktivitäten;
	using DAL.Aktivitäten.DBAL;

	using DAL.Inventur;
	using DAL.Inventur.DBAL;

	
	/// <summary>
	///		FirmenDaten erweitert die StammdatenFirma um die firmenspezifischen Daten.
	/// </summary>
	public class FirmenDaten: FirmenStammdaten
	{
		/// <summary>
		/// Created once in the constructor and only read through the Helpers property; the same
		/// instance is returned on every read.
		/// </summary>
		private Helpers helpers;
		#region Konstruktion

		/// <summary>
		/// The base constructor runs first, so _DataAdapters is available when the entries below
		/// are written. Writing through the indexer replaces any entry already stored under the
		/// same key instead of throwing.
		/// </summary>
		public FirmenDaten(DBAL.Database Database, 
						   FirmaItemView fiv,
						   Tabellennamen Tabellennamen,
						   MasterDaten Masterdaten,
						   string Benutzername)
		               :base(Database, fiv,
						     Tabellennamen,
						     Masterdaten,
						     Benutzername)
		{
			helpers = new Helpers();
			// Weitere DAL-Objekte dem Hash-Table hinzufügen!
			this._DataAdapters[Tabellennamen.Adressen]           = new AdressenViewDataAdapter(Database.ServerConnection, Tabellennamen);
			this._DataAdapters[Tabellennamen.Artikel]            = new ArtikelViewDataAdapter(Database.ServerConnection, Tabellennamen);
			this._DataAdapters[Tabellennamen.Rechnungsanschriften] = new RechnungsanschriftenViewDataAdapter(Database.ServerConnection, Tabellennamen);
			this._DataAdapters[Tabellennamen.Rechnungsjournal]     = new RechnungsjournalViewDataAdapter(Database.ServerConnection, Tabellennamen);
			this._DataAdapters[Tabellennamen.Kundenkonten]       = new KundenKontoViewDataAdapter(Database.ServerConnection, Tabellennamen);
			this._DataAdapters[Tabellennamen.OffenePosten]       = new OffenePostenViewDataAdapter(Database.ServerConnection, Tabellennamen);
			this._DataAdapters[Tabellennamen.Provisionen]        = new ProvisionViewDataAdapter(Database.ServerConnection, Tabellennamen);           	
			this._DataAdapters[Tabellennamen.Lagerbewegungen]   = new LagerbewegungViewDataAdapter(Database.ServerConnection, Tabellennamen);
			// This shared adapter is built with Guid.Empty and false; the parameterless
			// StücklängenViewList wraps it, while the article overload builds its own adapter with
			// a real article ID and flag.
			this._DataAdapters[Tabellennamen.Stücklängen]       = new StücklängenViewDataAdapter(Database.ServerConnection, Tabellennamen, Guid.Empty, false);

			// Jetzt kommt noch unser check-TableversionConflict!!
			CheckTableVersionHandler _CheckTableVersion = new CheckTableVersionHandler(this.CheckTableVersion);
			// This loop must stay after all registrations: only adapters present in the table at
			// this point receive the delegate. Adapters that the filtered list methods create per
			// call are never added to _DataAdapters, so this wiring does not reach them.
			foreach (DALItemViewDataAdapter da in _DataAdapters.Values)
				da.CheckTableVersion = _CheckTableVersion;
		}
		#endregion

		#region EinkaufskonditionenViewList
		/// <summary>
		/// Die Konditionen eines Lieferanten.
		/// </summary>
		/// <param name="Lieferantennummer">0 für alle Lieferanten</param>
		public EinkaufskonditionenViewList EinkaufskonditionenViewList(int Lieferantennummer, FetchDirection FetchDir)
		{
			// A new adapter is built for each call rather than taken from _DataAdapters, so every
			// list keeps its own Lieferantennummer and FetchDir filter.
			EinkaufskonditionenViewDataAdapter da = new EinkaufskonditionenViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, Lieferantennummer, FetchDir);
			return new EinkaufskonditionenViewList(da);
		}
		#endregion

		#region VerkaufskonditionenViewList
		/// <summary>
		/// Die Konditionen eines Kunden.
		/// </summary>
		/// <param name="Kundennummer">0 für alle Kunden</param>
		public VerkaufskonditionenViewList VerkaufskonditionenViewList(int Kundennummer, FetchDirection FetchDir)
		{
			// Same pattern as the Einkaufskonditionen list: a fresh, unregistered adapter per
			// call, carrying Kundennummer and FetchDir.
			VerkaufskonditionenViewDataAdapter da = new VerkaufskonditionenViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, Kundennummer, FetchDir);
			return new VerkaufskonditionenViewList(da);
		}
		#endregion

		#region VertreterprovisionenViewList
		/// <summary>
		/// Die Provisionen eines Vertreters
		/// </summary>
		/// <param name="Vertreternummer">0 für alle Vertreter</param>
		public VertreterprovisionenViewList VertreterprovisionenViewList(int Vertreternummer, FetchDirection FetchDir)
		{
			// Fresh adapter per call with Vertreternummer and FetchDir; it is not in
			// _DataAdapters.
			VertreterprovisionenViewDataAdapter da = new VertreterprovisionenViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, Vertreternummer, FetchDir);
			return new VertreterprovisionenViewList(da);
		}
		#endregion

		#region RechnungsanschriftenViewList
		/// <summary>
		/// Holt die Rechnungsanschriften eines Kunden aus der Datenbank.
		/// </summary>
		/// <param name="Kunde">Alle?</param>
		/// <returns>ViewList der Rechnungsanschriften, die am Satzanfang zwei Leersätze (Name = "" und Name = "Alle") haben.</returns>
		public RechnungsanschriftenViewList RechnungsanschriftenViewList(KontakteItemView Kunde)
		{
			// Uses the shared adapter registered under Tabellennamen.Rechnungsanschriften. The
			// cast throws InvalidCastException if that entry holds any other adapter type. The
			// customer filter travels to the list, not to the adapter.
			return new RechnungsanschriftenViewList((RechnungsanschriftenViewDataAdapter)this.GetDataAdapter(Tabellennamen.Rechnungsanschriften), Kunde);
		}
		#endregion
		#region AktivitätenViewList

		/// <summary>
		/// Liefert die Aktivitäten innerhalb eines unscharfen Zeitraums.
		/// </summary>
		public AktivitätenViewList AktivitätenViewList(DateTime DatumVon, DateTime DatumBis, 
													   KontakteItemView VerantwortlicherVon, KontakteItemView VerantwortlicherBis,
													   KontakteItemView AdresseVon, KontakteItemView AdresseBis,
													   KonstantenItemView StatusVon, KonstantenItemView StatusBis)
		{
			// 1. Parameter festlegen (damit die Description des AktivitätenViewList etwas aussagt) 
			string SVon = (VerantwortlicherVon.ID != Guid.Empty) ? VerantwortlicherVon.Zuname + " " + VerantwortlicherVon.Vorname : null;
			// A bound becomes "Zuname Vorname" only when its ID is not Guid.Empty; an empty ID
			// yields null, which the description code below treats as an unset bound. The contact
			// items themselves must not be null, because .ID is read unconditionally.
			string SBis = (VerantwortlicherBis.ID != Guid.Empty) ? VerantwortlicherBis.Zuname + " " + VerantwortlicherBis.Vorname : null;

			string SAVon = (AdresseVon.ID != Guid.Empty) ? AdresseVon.Zuname + " " + AdresseVon.Vorname : null;
			string SABis = (AdresseBis.ID != Guid.Empty) ? AdresseBis.Zuname + " " + AdresseBis.Vorname : null;

			// A missing status widens the range: null StatusVon gives 0 and null StatusBis gives
			// int.MaxValue. Passing both as null therefore selects statuses 0 through
			// int.MaxValue, and negative values fall outside.
			int StatusValVon = (StatusVon != null) ? StatusVon.Nummer : 0;
			int StatusValBis = (StatusBis != null) ? StatusBis.Nummer : int.MaxValue;

			// 2. DataAdapter und ViewList erstellen
			AktivitätenViewDataAdapter da = new AktivitätenViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, base.Benutzerfilter.ID, DatumVon, DatumBis, SVon, SBis, SAVon, SABis, StatusValVon, StatusValBis);
			// The adapter carries base.Benutzerfilter.ID alongside all bounds, so the user filter
			// applies in addition to the dates, names and statuses.
			AktivitätenViewList list = new AktivitätenViewList(da);
			// Dates use the current culture's short format. For example, only VerantwortlicherVon
			// set gives "Datum vom <von> bis <bis>" followed by "\nVerantwortlicher von <Zuname
			// Vorname>".
			list.Description = "Datum vom " + DatumVon.ToShortDateString() + " bis " + DatumBis.ToShortDateString();
			// The heading is added when either bound is set, and the von and bis parts follow
			// independently, so a line can read just "Verantwortlicher bis …".
			if (SVon != null || SBis != null)
				list.Description += "\nVerantwortlicher" ;
			if (SVon != null)
				list.Description += " von " + SVon;
			if (SBis != null)
				list.Description += " bis " + SBis;
			// The address line follows the same rule as the responsible-person line above.
			if (SAVon != null || SABis != null)
				list.Description += "\nAdresse";
			if (SAVon != null)
				list.Description += " von " + SAVon;
			if (SABis != null)
				list.Description += " bis " + SABis;
			// Status is described only when both items are given. With just one item, the range
			// still filters through StatusValVon and StatusValBis but does not appear in the
			// Description.
			if (StatusVon != null && StatusBis != null)
				list.Description += "\nStatus von '" + StatusVon.Bezeichnung + "' bis '" + StatusBis.Bezeichnung + "'";

			return list;
		}

		#endregion
		#region RechnungsjournalViewList
		/// <summary>
		/// Liefert alle Journalsätze.
		/// </summary>
		/// <returns>RechnungsjournalViewList</returns>
		public RechnungsjournalViewList RechnungsjournalViewList()
		{
			// Wraps the shared Rechnungsjournal adapter, so no number range or Variante is applied
			// here.
			return new RechnungsjournalViewList ((RechnungsjournalViewDataAdapter)this.GetDataAdapter(Tabellennamen.Rechnungsjournal));
		}

		/// <summary>
		/// Liefert die Journalsätze der Rechnungsnummern <paramref name="VonRechnungsnummer"/> bis <paramref name="BisRechnungsnummer"/>.
		/// </summary>
		/// <param name="VonRechnungsnummer">von Rechnungsnummer X</param>
		/// <param name="BisRechnungsnummer">bis Rechnungsnummer Y</param>
		/// <returns>RechnungsjournalViewList</returns>
		public RechnungsjournalViewList RechnungsjournalViewList(int VonRechnungsnummer, int BisRechnungsnummer, RechnungsjournalVariante Variante)
		{
			// A fresh adapter per call, holding the number range and Variante.
			RechnungsjournalViewDataAdapter da = new RechnungsjournalViewDataAdapter(this.Database.ServerConnection, Tabellennamen, VonRechnungsnummer, BisRechnungsnummer, Variante);
			RechnungsjournalViewList list = new RechnungsjournalViewList(da);
			// Any Variante other than Täglich is labelled "Alle". For example, Täglich with 100
			// and 200 yields "Täglich\nVon Rechnungsnummer 100 bis 200".
			list.Description = Variante == RechnungsjournalVariante.Täglich ? "Täglich" : "Alle";
			list.Description += "\nVon Rechnungsnummer " + VonRechnungsnummer.ToString() + " bis " + BisRechnungsnummer.ToString();
			return list;
		}

		/// <summary>
		/// Liefert das Kundenkonto für alle Kunden.
		/// </summary>
		public KundenKontoItemViewList KundenKontoViewList
		{
			get
			{
				// Each get wraps the shared Kundenkonten adapter in a new list object, so two
				// reads return two distinct lists over the same adapter.
				return new KundenKontoItemViewList((KundenKontoViewDataAdapter) this.GetDataAdapter(Tabellennamen.Kundenkonten));
			}
		}

		/// <summary>
		/// Liefert alle offenen Posten.
		/// </summary>
		/// <param name="AdressFilter">Adresse, deren Nummer gefiltert wird</param>
		public OffenePostenViewList OffenePostenViewList(bool AlleRechnungen, KontakteItemView AdressFilter)
		{
			// The filter uses AdressFilter.Nummer, not its ID, and reads it unconditionally, so
			// AdressFilter must not be null.
			OffenePostenViewDataAdapter da = new OffenePostenViewDataAdapter(this.Database.ServerConnection, Tabellennamen, AlleRechnungen, AdressFilter.Nummer);
			return new OffenePostenViewList(da);
		}

		/// <summary>
		/// Liefert alle Provisionen.
		/// </summary>
		public ProvisionViewList ProvisionViewList
		{
			get
			{
				// Like KundenKontoViewList, each read returns a new list over the shared
				// Provisionen adapter.
				return new ProvisionViewList((ProvisionViewDataAdapter) this.GetDataAdapter(Tabellennamen.Provisionen));
			}
		}
		#endregion
		#region KundeninfoViewList

		/// <summary>
		/// Liefert die Kundeninformationen zum gewählten Kunden
		/// am Kundeninfo Formular.
		/// </summary>
		/// <param name="Kunde">Kunde</param>
		public DAL.Kontakte.KundeninfoViewList Kundeninformationen(KontakteItemView Kunde)
		{
			// The adapter is keyed by Kunde.ID, so Kunde must not be null.
			KundeninfoViewDataAdapter da = new KundeninfoViewDataAdapter(this.Database.ServerConnection, Tabellennamen, Kunde.ID);
			KundeninfoViewList list = new KundeninfoViewList(da);
			// The sort column is set before the list is returned, so callers receive it already
			// ordered by Anfangsbuchstabe.
			list.SortColumn = KundeninfoViewListSortColumns.Anfangsbuchstabe;

			return list;
		}
		#endregion
		#region KopfzeileViewList

	/// <summary>
	/// Alle Bestellungen eines Kunden oder alle Bestellungen.
	/// </summary>
	public KopfzeileViewList BestellViewList(KontakteItemView Kunde)
	{
		// Kunde.ID is read without a null check. Rechnungsart is passed as Guid.Empty, which every
		// Bestellung path in this class does.
		KopfzeileViewDataAdapter da = new KopfzeileViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, Kopfzeilenart.Bestellung, Kunde.ID, Guid.Empty);
		KopfzeileViewList list = new KopfzeileViewList(da);
		list.Description = "Bestellungen";
		// Only KeineAdresse suppresses the suffix; any other item appends " bei " and its Name.
		if (Kunde != KontakteItemView.KeineAdresse)
			list.Description += " bei " + Kunde.Name;
		return list;
	}

	/// <summary>
	/// Alle Angebote eines Kunden oder alle Angebote.
	/// Die Angebote können entweder aktuelle oder archivierte Angebote sein.
	/// </summary>
	/// <param name="VomArchiv">False = Akuelle Angebote, True = Angebote im Archiv.</param>
	public KopfzeileViewList AngebotViewList(KontakteItemView Kunde, bool VomArchiv)
	{
		// Forwards with Guid.Empty as Rechnungsart.
		return AngebotViewList(Kunde, VomArchiv, Guid.Empty);
	}

	/// <summary>
	/// Alle Angebote eines Kunden oder alle Angebote.
	/// Die Angebote können entweder aktuelle oder archivierte Angebote sein.
	/// </summary>
	/// <param name="VomArchiv">False = Akuelle Angebote, True = Angebote im Archiv.</param>
	public KopfzeileViewList AngebotViewList(KontakteItemView Kunde, bool VomArchiv, Guid Rechnungsart)
	{
		// VomArchiv chooses between Archivangebot and Angebot, and the same flag picks the
		// Description text. Kunde must not be null.
		KopfzeileViewDataAdapter da = new KopfzeileViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, (VomArchiv) ? Kopfzeilenart.Archivangebot : Kopfzeilenart.Angebot, Kunde.ID, Rechnungsart);
		KopfzeileViewList list = new KopfzeileViewList(da);
		list.Description = (VomArchiv) ? "Archivierte Angebote" : "Angebote";
		if (Kunde != KontakteItemView.KeineAdresse)
			list.Description += " von " + Kunde.Name;
		return list;
	}

	/// <summary>
	/// Alle Materiallisten eines Kunden oder alle Materiallisten.
	/// </summary>
	/// <param name="Kunde">Kunde</param>
	/// <returns>KopfzeileViewList</returns>
	public KopfzeileViewList MaterialViewList(KontakteItemView Kunde)
	{
		// Kunde.ID is read without a null check; Rechnungsart is Guid.Empty.
		KopfzeileViewDataAdapter da = new KopfzeileViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, Kopfzeilenart.Material, Kunde.ID, Guid.Empty);
		KopfzeileViewList list = new KopfzeileViewList(da);
		list.Description = "Materiallisten ";
		if (Kunde != KontakteItemView.KeineAdresse)
			list.Description += " von " + Kunde.Name;
		return list;
	}

	/// <summary>
	/// AuftragViewList
	/// </summary>
	public KopfzeileViewList AuftragViewList(KontakteItemView Kunde, bool VomArchiv)
	{
		// The overload being called takes Rechnungsart before VomArchiv, unlike the Angebot
		// overloads, which take the flag first.
		return AuftragViewList(Kunde, Guid.Empty, VomArchiv);
	}

	/// <summary>
	/// AuftragViewList
	/// </summary>
	public KopfzeileViewList AuftragViewList(KontakteItemView Kunde, Guid Rechnungsart, bool VomArchiv)
	{
		KopfzeileViewDataAdapter da;
		// Here a null Kunde is accepted and replaced by Guid.Empty, unlike the Bestell, Angebot
		// and Material methods, which dereference Kunde directly.
		if (Kunde != null )
			da = new KopfzeileViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, (VomArchiv) ? Kopfzeilenart.Archivauftrag : Kopfzeilenart.Auftrag, Kunde.ID, Rechnungsart);
		else
			da = new KopfzeileViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, (VomArchiv) ? Kopfzeilenart.Archivauftrag : Kopfzeilenart.Auftrag, Guid.Empty, Rechnungsart);
		KopfzeileViewList list = new KopfzeileViewList(da);
		list.Description = (VomArchiv) ? "Archivierte Aufträge" : "Aufträge";
		// The customer suffix is skipped for both null and KeineAdresse.
		if (Kunde != null && Kunde != KontakteItemView.KeineAdresse)
			list.Description += " von " + Kunde.Name;
		return list;
	}

	/// <summary>
	/// Alle Aufträge eines Kunden oder alle Aufträge.
	/// </summary>
	public KopfzeileViewList AuftragViewList(KontakteItemView Kunde, Guid Rechnungsart, bool VomArchiv, int VonStatus, int BisStatus)
	{
		KopfzeileViewDataAdapter da;
		// Same null handling as the overload above; the status range VonStatus..BisStatus is also
		// passed to the adapter.
		if (Kunde != null )
			da = new KopfzeileViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, (VomArchiv) ? Kopfzeilenart.Archivauftrag : Kopfzeilenart.Auftrag, Kunde.ID, Rechnungsart, VonStatus, BisStatus);
		else
			da = new KopfzeileViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, (VomArchiv) ? Kopfzeilenart.Archivauftrag : Kopfzeilenart.Auftrag, Guid.Empty, Rechnungsart, VonStatus, BisStatus);

		KopfzeileViewList list = new KopfzeileViewList(da);
		list.Description = (VomArchiv) ? "Archivierte Aufträge" : "Aufträge";
		if (Kunde != null && Kunde != KontakteItemView.KeineAdresse)
			list.Description += " von " + Kunde.Name;
		return list;
	}

	/// <summary>
	/// Alle Aufträge eines Kunden oder alle Aufträge.
	/// Die Aufträge können entweder aktuelle oder archivierte Aufträge sein.
	/// </summary>
	/// <param name="VomArchiv">Auftragsart</param>
	public KopfzeileViewList AuftragViewList(bool VomArchiv)
	{
		// Passes AlleAdressen, not KeineAdresse, so the Description receives " von " plus the Name
		// of AlleAdressen.
		return AuftragViewList(KontakteItemView.AlleAdressen, VomArchiv);
	}

	/// <summary>
	/// Alle Kopfzeilen des gewünschten Typs.
	/// </summary>
	public KopfzeileViewList KopfzeileViewList(Kopfzeilenart _Kopfzeilenart)
	{
		// The full int range int.MinValue..int.MaxValue is used as the Verwaltungsnummer bounds.
		return KopfzeileViewList(_Kopfzeilenart, int.MinValue, int.MaxValue);
	}

	/// <summary>
	/// Alle Kopfzeilen des gewünschten Typs mit einer Verwaltungsnummer von VerwaltungsnummerVon bis VerwaltungsnummerBis.
	/// </summary>
	public KopfzeileViewList KopfzeileViewList(Kopfzeilenart _Kopfzeilenart, int VerwaltungsnummerVon, int VerwaltungsnummerBis)
	{
		// Each case fetches the list for KeineAdresse and narrows it with Verwaltungsnummern.
		// Kinds without a case, such as Material, return null, so callers must check the result.
		switch (_Kopfzeilenart)
		{
			case Kopfzeilenart.Angebot:
				return AngebotViewList(KontakteItemView.KeineAdresse, false).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Archivangebot:
				return AngebotViewList(KontakteItemView.KeineAdresse, true).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Archivauftrag:
				return AuftragViewList(KontakteItemView.KeineAdresse, true).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Auftrag:
				return AuftragViewList(KontakteItemView.KeineAdresse, false).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Bestellung:
				return BestellViewList(KontakteItemView.KeineAdresse).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			default:
				return null;
		}
	}

	/// <summary>
	/// Alle Kopfzeilen des gewünschten Typs und der gewünschten Rechnungsart.
	/// </summary>
	public KopfzeileViewList KopfzeileViewList(Kopfzeilenart _Kopfzeilenart, Guid Rechnungsart)
	{
		// Forwards with the full int range as the Verwaltungsnummer bounds.
		return KopfzeileViewList(_Kopfzeilenart, Rechnungsart, int.MinValue, int.MaxValue);
	}

	/// <summary>
	/// Alle Kopfzeilen des gewünschten Typs und der gewünschten Rechnungsart mit einer Verwaltungsnummer von VerwaltungsnummerVon bis VerwaltungsnummerBis.
	/// </summary>
	public KopfzeileViewList KopfzeileViewList(Kopfzeilenart _Kopfzeilenart, Guid Rechnungsart, int VerwaltungsnummerVon, int VerwaltungsnummerBis)
	{
		// Same dispatch as the overload without Rechnungsart, except that Rechnungsart reaches the
		// Angebot and Auftrag lists. The Bestellung case ignores it, and unlisted kinds return
		// null.
		switch (_Kopfzeilenart)
		{
			case Kopfzeilenart.Angebot:
				return AngebotViewList(KontakteItemView.KeineAdresse, false, Rechnungsart).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Archivangebot:
				return AngebotViewList(KontakteItemView.KeineAdresse, true, Rechnungsart).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Archivauftrag:
				return AuftragViewList(KontakteItemView.KeineAdresse, Rechnungsart, true).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Auftrag:
				return AuftragViewList(KontakteItemView.KeineAdresse, Rechnungsart, false).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Bestellung:
				return BestellViewList(KontakteItemView.KeineAdresse).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			default:
				return null;
		}
	}

	/// <summary>
	/// Alle Kopfzeilen des gewünschten Typs und der gewünschten Rechnungsart mit dem gewünschten status.
	/// </summary>
	public KopfzeileViewList KopfzeileViewList(Kopfzeilenart _Kopfzeilenart, Guid Rechnungsart, int Status)
	{
		// A single status becomes a one-value range; for example, Status 3 gives VonStatus 3 and
		// BisStatus 3.
		return KopfzeileViewList(_Kopfzeilenart, Rechnungsart, int.MinValue, int.MaxValue, Status, Status);
	}

	/// <summary>
	/// Alle Kopfzeilen des gewünschten Typs und der gewünschten Rechnungsart im gegebenen Statusbereich mit einer Verwaltungsnummer von VerwaltungsnummerVon bis VerwaltungsnummerBis.
	/// </summary>
	public KopfzeileViewList KopfzeileViewList(Kopfzeilenart _Kopfzeilenart, Guid Rechnungsart, int VerwaltungsnummerVon, int VerwaltungsnummerBis, int VonStatus, int BisStatus)
	{
		// No AngebotViewList overload takes a status range, so both Angebot kinds construct their
		// adapter here with Guid.Empty as customer. Bestellung ignores Rechnungsart and the status
		// range, and unlisted kinds return null.
		switch (_Kopfzeilenart)
		{
			case Kopfzeilenart.Angebot:
			case Kopfzeilenart.Archivangebot:
			{
				KopfzeileViewList list = new KopfzeileViewList(new KopfzeileViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, _Kopfzeilenart, Guid.Empty, Rechnungsart, VonStatus, BisStatus));
				// The Description is set before narrowing, matching the texts AngebotViewList
				// produces.
				list.Description = (_Kopfzeilenart == Kopfzeilenart.Archivangebot) ? "Archivierte Angebote" : "Angebote";
				return list.Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			}
			case Kopfzeilenart.Archivauftrag:
				return AuftragViewList(KontakteItemView.KeineAdresse, Rechnungsart, true, VonStatus, BisStatus).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Auftrag:
				return AuftragViewList(KontakteItemView.KeineAdresse, Rechnungsart, false, VonStatus, BisStatus).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			case Kopfzeilenart.Bestellung:
				return BestellViewList(KontakteItemView.KeineAdresse).Verwaltungsnummern(VerwaltungsnummerVon, VerwaltungsnummerBis);
			default:
				return null;
		}
	}

	/// <summary>
	/// Lädt alle Aufträge, für die der Rechnungsjournalsatz erstellt ist,
	/// und gibt eine Liste dieser Aufträge zurück.
	/// </summary>
	public ArrayList ErledigteAufträgeArchivieren()
	{
		// Starts from all current, non-archived orders for AlleAdressen.
		KopfzeileViewList aufträge = this.AuftragViewList(KontakteItemView.AlleAdressen, false);
		ArrayList retVal = new ArrayList() ;
		foreach (KopfzeileItemView kiv in aufträge)
		{
			// Selection compares status text: kiv.Status must equal the Bezeichnung of the
			// RechnungsJournalsatz_erstellt constant, so changing that Bezeichnung changes which
			// orders are picked.
			if (kiv.Status != this.Programmsteuerkonstanten.RechnungsJournalsatz_erstellt.Bezeichnung)
				continue;

			// For each match, an AuftragKopfzeile is built for this company and refreshed from the
			// list item with the current Konstanten. The returned list holds the view items, not
			// these Kopfzeile objects.
			DAL.Auftrag.Kopfzeile kopfzeile = new AuftragKopfzeile(this, false);
			kopfzeile.Refresh(kiv, this.Konstanten);

			retVal.Add(kiv);
		}
		return retVal;
	}

	#endregion
		#region BelegViewList
		/// <summary>
		/// Description is not reset here: the type word is appended to whatever the new list
		/// already holds. Belegart values without a case add nothing.
		/// </summary>
		public BelegViewList BelegViewList(Belegart _Belegart, int VerwaltungsnummerVon, int VerwaltungsnummerBis, int BelegnummerVon, int BelegnummerBis)
		{
			BelegViewDataAdapter da = new BelegViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, _Belegart, VerwaltungsnummerVon, VerwaltungsnummerBis, BelegnummerVon, BelegnummerBis);
			BelegViewList list = new BelegViewList(da);
			switch (_Belegart)
			{
				case Belegart.Bestellung:
					list.Description += "Bestellungen";
					break;
				case Belegart.Angebot:
					list.Description += "Angebote";
					break;

				case Belegart.Auftragsquittung:
					list.Description += "Auftragsbestätigungen";
					break;
				case Belegart.Lieferschein:
					list.Description += "Lieferscheine";
					break;
				case Belegart.Rechnung:
					list.Description += "Rechnungen";
					break;
			}
			return list;
		}
		/// <summary>
		/// Retrieves all Rechnungsbelege of type _Belegart.
		/// </summary>
		public BelegViewList BelegViewList(Belegart _Belegart)
		{
			BelegViewDataAdapter da = new BelegViewDataAdapter(this.Database.ServerConnection, this.Tabellennamen, _Belegart);
			BelegViewList list = new BelegViewList(da);
			// The text starts from the inherited Bezeichnung, and the type word is appended with
			// no separator; for example, Bezeichnung "X" with Rechnung gives "XRechnungen".
			list.Description = Bezeichnung; 
			
			switch (_Belegart)
			{
				case Belegart.Bestellung:
					list.Description += "Bestellungen";
					break;
				case Belegart.Angebot:
					list.Description += "Angebote";
					break;

				case Belegart.Auftragsquittung:
					list.Description += "Auftragsbestätigungen";
					break;
				case Belegart.Lieferschein:
					list.Description += "Lieferscheine";
					break;
				case Belegart.Rechnung:
					list.Description += "Rechnungen";
					break;
			}
			return list;
		}
		#endregion
		#region LagerbewegungViewList

		/// <summary>
		/// Liefert alle Lagerbewegungen.
		/// </summary>
		/// <returns>LagerbewegungViewList</returns>
		public LagerbewegungViewList LagerbewegungViewList
		{
			get
			{
				// Each read wraps the shared Lagerbewegungen adapter in a new list.
				return new LagerbewegungViewList ((LagerbewegungViewDataAdapter)this.GetDataAdapter(Tabellennamen.Lagerbewegungen));
			}
		}

		/// <summary>
		/// Retrieves all Stücklängen.
		/// </summary>
		/// <returns>StücklängenViewList</returns>
		public StücklängenViewList StücklängenViewList()
		{
			// Wraps the shared adapter that the constructor registered with Guid.Empty and false.
			return new StücklängenViewList((StücklängenViewDataAdapter)this.GetDataAdapter(Tabellennamen.Stücklängen));
		}

		/// <summary>
		/// Retrieves all Stücklängen of Article.
		/// </summary>
		/// <returns>StücklängenViewList</returns>
		public StücklängenViewList StücklängenViewList(ArtikelItemView Artikel, bool UnusedOnly)
		{
			// The adapter is keyed by Artikel.ID, so Artikel must not be null.
			StücklängenViewDataAdapter da = new StücklängenViewDataAdapter(this.Database.ServerConnection, Tabellennamen, Artikel.ID, UnusedOnly);
			StücklängenViewList list = new StücklängenViewList(da);
			list.Description = "Stücklisteneinträge für Artikel " + Artikel.ArtikelnummerView;
			// The prefix is applied after the base text; for example, ArtikelnummerView "4711"
			// with UnusedOnly gives "Unbenutzte Stücklisteneinträge für Artikel 4711".
			if (UnusedOnly)
				list.Description = "Unbenutzte " + list.Description;
			return list;
		}
		#endregion

	#region InventurViewList
	public InventurViewList InventurViewList()
	{
		// Uses DateTime.MinValue as the reference date, so the Description shows that date's long
		// form.
		return this.InventurViewList(DateTime.MinValue);
	}
	public InventurViewList InventurViewList(DateTime Inventurstichtag)
	{
		// The defaults follow the filtered overload's argument order: Lager 0..999999, Warengruppe
		// 0..999999, Lagerplatz from the empty string to "zzzzzz", Artikelnummer from the empty
		// string to twenty "z". These are not the article bounds held by Helpers.
		InventurViewDataAdapter da = new InventurViewDataAdapter(
			base.Database.ServerConnection, 
			base.Tabellennamen,
			0,999999,
			0,999999,
			string.Empty,"zzzzzz",
			string.Empty,"zzzzzzzzzzzzzzzzzzzz",Inventurstichtag);
		InventurViewList list = new InventurViewList(da);
		// ToLongDateString follows the current culture, so the Description text varies by locale.
		list.Description = "Inventurliste vom " + Inventurstichtag.ToLongDateString();
		return list;
	}

	public InventurViewList InventurViewList(KonstantenItemView LagerVon, KonstantenItemView LagerBis, KonstantenItemView WarengruppVon, KonstantenItemView WarengruppeBis, string LagerplatzVon, string LagerplatzBis, string ArtikelnummerVon,string ArtikelnummerBis, DateTime Inventurstichtag)
	{
		// The .Nummer of all four KonstantenItemView bounds is read directly, so none may be null.
		// The string bounds pass through unchanged.
		InventurViewDataAdapter da = new InventurViewDataAdapter(
			base.Database.ServerConnection, 
			base.Tabellennamen,
			LagerVon.Nummer, LagerBis.Nummer,
			WarengruppVon.Nummer, WarengruppeBis.Nummer,
			LagerplatzVon,LagerplatzBis,
			ArtikelnummerVon,ArtikelnummerBis,Inventurstichtag);
		InventurViewList list = new InventurViewList(da);
		list.Description = "Inventurliste vom " + Inventurstichtag.ToLongDateString();
		return list;
	}
	public Helpers Helpers{ get{return helpers;}  }
	#endregion
	}
	/// <summary>
	/// Holds a fixed pair of article-number bounds as strings. The fields are set only in the
	/// constructor and exposed without setters, so the values stay constant for the object's
	/// lifetime.
	/// </summary>
	public class Helpers
	{
		private string Artikelnummervon;
		private string Artikelnummerbis;

		public Helpers()
		{
			// The lower bound is "0" and the upper bound is twenty nines, both as strings rather
			// than numbers.
			Artikelnummervon = "0";
			Artikelnummerbis ="99999999999999999999";
		}
	public string InitArtikelVon{ get{return Artikelnummervon;}  }
	public string InitArtikelBis{ get{return Artikelnummerbis;}  }
	}
}
