/*
 * Wraps one row of a document-head table and exposes its columns as typed properties. Three
 * constructors build new heads: each first calls Vorbelegen, which gives every column a value from
 * the company defaults, and then overwrites address and terms from a customer, a template head or
 * a supplier. The fourth wraps a stored row, swaps the Guid in every constant column for its
 * KonstantenItemView and accepts the result. Constant, customer and recipient columns hold
 * Guid.Empty or a view object; the typed helpers turn NULL into 0, "", false or today.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Rechnungsanschriften;
using DAL.Stammdaten;

namespace DAL.Auftrag
{
	/// <summary>
	/// Der Kopf eines Belegs (Auftrag, Angebot, Bestellung, Materialerfassung und ihre Archive): eine Zeile der
	/// Kopfzeilentabelle. Konstanten, Kunde und Rechnungsempfänger stehen als ID in der Zeile und werden als
	/// ItemView geliefert; fehlende Werte (NULL) liefern Leer, 0, "" oder false.
	/// </summary>
	public class KopfzeileItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Neuer Beleg für einen Kunden (mit Rechnungsempfänger); Anschrift und Konditionen kommen vom Kunden.
		/// </summary>
		public KopfzeileItem(DataRow drKopfzeile, KonstantenItemView Auftragsart, KonstantenItemView Status, Kontakt Kunde, RechnungsanschriftenItemView Rechnungsempfänger, FirmenStammdaten FirmenStammdaten)
			: base(drKopfzeile)
		{
			// Runs first: the customer data below only overwrite what Vorbelegen has filled, and
			// without customer extras (kz null) every term stays at the company default.
			Vorbelegen(Auftragsart, Status, FirmenStammdaten);

			// The contact is used through its KontakteItem both for the view in KundenID and for
			// the address fields.
			KontakteItem k = Kunde;
			this.Kunde = new KontakteItemView(k);
			AnschriftÜbernehmen(k);
			// A null recipient becomes Leer, which the setter stores as Guid.Empty.
			this.Rechnungsempfänger = (Rechnungsempfänger == null) ? RechnungsanschriftenItemView.Leer : Rechnungsempfänger;

			KundenzusatzdatenItem kz = Kunde.Kundenzusatzdaten;
			if (kz != null)
			{
				this.Preisliste = kz.Preisliste;
				this.Versandart = kz.Versandart;
				this.Lieferbedingung = kz.Lieferbedingung;
				this.Zahlungsbedingung = kz.Zahlungsbedingung;
				// Only the currency is kept when the customer has none; the other terms are
				// assigned even when empty, and the Konstante setter then stores Guid.Empty over
				// the company default.
				if (kz.Währung != null && kz.Währung.ID != Guid.Empty)
					this.Währung = kz.Währung;
				this.Sprache = kz.Sprache;
				this.Bankverbindungstext = kz.Bankverbindungstext;
				this.Rechnungsart = kz.Rechnungsart;
				this.Erlöskontogruppe = kz.Erlöskontogruppe;
				this.Umsatzsteuergruppe = kz.Umsatzsteuergruppe;
				this.Umsatzsteuerbefreiungstext = kz.Umsatzsteuerbefreiungstext;
				// A missing UID number is stored as an empty string.
				this.UID_Nr = kz.UID_NR == null ? "" : kz.UID_NR;
				this.BN_Preis = kz.BN_Preis;
				this.Anzahl_Rechnungen = kz.Anzahl_Rechnungen;
				this.Anzahl_Auftragsbest = kz.Anzahl_Auftragsbest;
				this.Anzahl_Lieferscheine = kz.Anzahl_Lieferscheine;
				this.Anzahl_Angebote = kz.Anzahl_Angebote;
				this.Verrechnungskonto = kz.VerrechnungskontoFIBU;
			}
			// Recomputed because the currency may have changed above; Vorbelegen set it from the
			// standard currency.
			this.Währungskurs = this.Währung.Wert;
		}

		/// <summary>
		/// Neuer Beleg als Kopie eines anderen Belegkopfes (gleicher Kunde): Anschrift, Konditionen und Texte
		/// werden übernommen; Nummern und Status sind neu.
		/// </summary>
		public KopfzeileItem(DataRow drKopfzeile, KonstantenItemView Auftragsart, KonstantenItemView Status, KopfzeileItem Vorlage, FirmenStammdaten FirmenStammdaten)
			: base(drKopfzeile)
		{
			// Vorbelegen leaves Verwaltungsnummer, Auftragsbestätigungs-, Lieferschein- and
			// Rechnungsnummer at 0 and Auftrags-, Rechnungs- and Valutadatum at today; the
			// template does not touch them.
			Vorbelegen(Auftragsart, Status, FirmenStammdaten);

			// Customer, recipient and address are taken from the template as they are, so the new
			// head belongs to the same customer.
			this.Kunde = Vorlage.Kunde;
			this.Rechnungsempfänger = Vorlage.Rechnungsempfänger;
			this.RechnungsanschriftID = Vorlage.RechnungsanschriftID;
			this.Anrede = Vorlage.Anrede;
			this.Zuname = Vorlage.Zuname;
			this.Vorname = Vorlage.Vorname;
			this.Name2 = Vorlage.Name2;
			this.Name3 = Vorlage.Name3;
			this.Strasse = Vorlage.Strasse;
			this.Land = Vorlage.Land;
			this.PLZ = Vorlage.PLZ;
			this.Ort = Vorlage.Ort;
			this.UID_Nr = Vorlage.UID_Nr;

			this.Rechnungsart = Vorlage.Rechnungsart;
			this.Währung = Vorlage.Währung;
			// The rate text is taken from the template, not recomputed from Währung.Wert, so the
			// new document keeps the template's rates.
			this.Währungskurs = Vorlage.Währungskurs;
			this.Sprache = Vorlage.Sprache;
			this.Preisliste = Vorlage.Preisliste;
			this.Versandart = Vorlage.Versandart;
			this.Lieferbedingung = Vorlage.Lieferbedingung;
			this.Zahlungsbedingung = Vorlage.Zahlungsbedingung;
			this.Bankverbindungstext = Vorlage.Bankverbindungstext;
			this.Erlöskontogruppe = Vorlage.Erlöskontogruppe;
			this.Umsatzsteuergruppe = Vorlage.Umsatzsteuergruppe;
			this.Umsatzsteuerbefreiungstext = Vorlage.Umsatzsteuerbefreiungstext;
			this.BN_Preis = Vorlage.BN_Preis;
			this.Auftragsrabatt = Vorlage.Auftragsrabatt;
			// Angebotsnummer, Angebotsdatum and Lieferdatum come from the template too, unlike the
			// other numbers and dates.
			this.Angebotsnummer = Vorlage.Angebotsnummer;
			this.Angebotsdatum = Vorlage.Angebotsdatum;
			this.Lieferdatum = Vorlage.Lieferdatum;
			this.Bezeichnung = Vorlage.Bezeichnung;
			this.Bearbeiter = Vorlage.Bearbeiter;
			this.Einleitungstext = Vorlage.Einleitungstext;
			this.VertreterAndruckenJN = Vorlage.VertreterAndruckenJN;
			this.ANPreisJN = Vorlage.ANPreisJN;
			this.ANSummeJN = Vorlage.ANSummeJN;
			this.Anzahl_Rechnungen = Vorlage.Anzahl_Rechnungen;
			this.Anzahl_Auftragsbest = Vorlage.Anzahl_Auftragsbest;
			this.Anzahl_Lieferscheine = Vorlage.Anzahl_Lieferscheine;
			this.Anzahl_Angebote = Vorlage.Anzahl_Angebote;
			this.Verrechnungskonto = Vorlage.Verrechnungskonto;
		}

		/// <summary>
		/// Neue Bestellung bei einem Lieferanten; Anschrift und Konditionen kommen vom Lieferanten.
		/// </summary>
		public KopfzeileItem(DataRow drKopfzeile, KonstantenItemView Auftragsart, KonstantenItemView Status, Kontakt Lieferant, FirmenStammdaten FirmenStammdaten)
			: base(drKopfzeile)
		{
			Vorbelegen(Auftragsart, Status, FirmenStammdaten);

			// Like the customer constructor, but the supplier is stored in KundenID and there is
			// no separate invoice recipient.
			KontakteItem k = Lieferant;
			this.Kunde = new KontakteItemView(k);
			AnschriftÜbernehmen(k);
			this.Rechnungsempfänger = RechnungsanschriftenItemView.Leer;

			// Supplier extras set fewer fields than customer extras; Rechnungsart,
			// Bankverbindungstext, Umsatzsteuerbefreiungstext, UID_Nr, BN_Preis and the print
			// counts keep their Vorbelegen values.
			LieferantenzusatzdatenItem lz = Lieferant.Lieferantenzusatzdaten;
			if (lz != null)
			{
				this.Preisliste = lz.Preisliste;
				this.Versandart = lz.Versandart;
				this.Lieferbedingung = lz.Lieferbedingung;
				this.Zahlungsbedingung = lz.Zahlungsbedingung;
				// Same rule as for customers: an empty supplier currency leaves the standard
				// currency in place.
				if (lz.Währung != null && lz.Währung.ID != Guid.Empty)
					this.Währung = lz.Währung;
				this.Sprache = lz.Sprache;
				this.Erlöskontogruppe = lz.Erlöskontogruppe;
				this.Umsatzsteuergruppe = lz.Umsatzsteuergruppe;
				this.Verrechnungskonto = lz.VerrechnungskontoFIBU;
			}
			this.Währungskurs = this.Währung.Wert;
		}

		/// <summary>
		/// Gespeicherter Beleg: die IDs der Konstanten werden über die Konstanten der Firma aufgelöst.
		/// </summary>
		public KopfzeileItem(DataRow drKopfzeile, KontakteItemView Kunde, RechnungsanschriftenItemView Rechnungsempfänger, DAL.Stammdaten.Konstanten Konstanten)
			: base(drKopfzeile)
		{
			// Resolves each column listed in KonstantenSpalten; columns the table lacks, non-Guid
			// values, Guid.Empty and IDs not found are left as they are.
			foreach (string Spalte in KonstantenSpalten)
				KonstanteAuflösen(Spalte, Konstanten);

			// The view is stored only when it has an ID; otherwise the row keeps its own KundenID
			// value.
			if (Kunde != null && Kunde.ID != Guid.Empty)
				this["KundenID"] = Kunde;
			// The view is attached only if the row's Rechnungsempfänger column already holds that
			// same Guid, so a view for another address does not replace the stored key.
			if (Rechnungsempfänger != null && Rechnungsempfänger.ID != Guid.Empty && dr["Rechnungsempfänger"] is Guid && (Guid)dr["Rechnungsempfänger"] == Rechnungsempfänger.ID)
				this["Rechnungsempfänger"] = Rechnungsempfänger;

			// Runs last, so the swaps of IDs for views above are part of what is accepted.
			this.AcceptChanges();
		}
		#endregion

		#region Hilfsfunktionen
		/// <summary>
		/// Spalten, die eine Konstante (ID aus $KONSTANTEN$) enthalten.
		/// </summary>
		private static readonly string[] KonstantenSpalten = new string[]
			{
				"Status", "Auftragsart", "Rechnungsart", "Währung", "Sprache", "Umsatzsteuerbefreiungstext", "Zahlungsbedingung",
				"Lieferbedingung", "Versandart", "Bankverbindungstext", "Preisliste", "Umsatzsteuergruppe", "Erlöskontogruppe",
				"Kundengruppe", "Verkaufsgebiet"
			};

		/// <summary>
		/// Gemeinsame Vorbelegung eines neuen Belegkopfes: alle Spalten bekommen einen Wert.
		/// </summary>
		private void Vorbelegen(KonstantenItemView Auftragsart, KonstantenItemView Status, FirmenStammdaten FirmenStammdaten)
		{
			// For new heads only: the row must not yet belong to a table; checked in debug builds
			// only.
			System.Diagnostics.Debug.Assert(dr.RowState == DataRowState.Detached);

			// An ID already set in the row is kept; a missing or empty one is replaced by a new
			// Guid.
			if (!(dr["ID"] is Guid) || (Guid)dr["ID"] == Guid.Empty)
				dr["ID"] = Guid.NewGuid();

			// Read once, so all five dates get the same day even if midnight passes during the
			// call.
			DateTime Heute = DateTime.Today;

			this.Auftragsart = Auftragsart;
			this.Status = Status;
			// Customer and recipient start empty; the constructors overwrite them afterwards.
			this.Kunde = KontakteItemView.KeineAdresse;
			this.Rechnungsempfänger = RechnungsanschriftenItemView.Leer;
			this.RechnungsanschriftID = Guid.Empty;
			this.VerwaltungsID = Guid.Empty;

			this.Verwaltungsnummer = 0;
			this.Angebotsnummer = 0;
			this.Auftragsbestätigungsnummer = 0;
			this.Lieferscheinnummer = 0;
			this.Rechnungsnummer = 0;

			// Dates start at today without time; only LetztesSpeicherdatum takes the current time.
			this.Angebotsdatum = Heute;
			this.Auftragsdatum = Heute;
			this.Lieferdatum = Heute;
			this.Rechnungsdatum = Heute;
			this.Valutadatum = Heute;
			this.LetztesSpeicherdatum = DateTime.Now;

			// Company defaults per constant kind; the currency comes from StandardWährung instead.
			Standardwerte sw = FirmenStammdaten.Standardwerte;
			this.Rechnungsart = sw[KonstantenKennung.Rechnungsart];
			this.Währung = sw.StandardWährung;
			this.Sprache = sw[KonstantenKennung.Sprache];
			this.Umsatzsteuerbefreiungstext = sw[KonstantenKennung.Umsatzsteuerbefreiungstext];
			this.Zahlungsbedingung = sw[KonstantenKennung.Zahlungsbedingung];
			this.Lieferbedingung = sw[KonstantenKennung.Lieferbedingung];
			this.Versandart = sw[KonstantenKennung.Versandart];
			this.Bankverbindungstext = sw[KonstantenKennung.Bankverbindungstext];
			this.Preisliste = sw[KonstantenKennung.Preisliste];
			this.Umsatzsteuergruppe = sw[KonstantenKennung.Umsatzsteuergruppe];
			this.Erlöskontogruppe = sw[KonstantenKennung.Erlöskontogruppe];
			// Must follow the currency assignment, since it reads the currency just set.
			this.Währungskurs = this.Währung.Wert;

			this.AB_Drucken = true;
			this.LS_Drucken = true;
			this.RE_Drucken = true;
			// Both print flags depend on the order type and are read from the company
			// configuration.
			this.Sofortdruck = FirmenStammdaten.Konfigurationen.Sofortdruck(Auftragsart).Value;
			this.BN_Preis = false;
			this.ValutadatumJN = false;
			this.VertreterAndruckenJN = FirmenStammdaten.Konfigurationen.VertreterAndrucken(Auftragsart).Value;
			this.ANPreisJN = true;
			this.ANSummeJN = true;
			this.FibuJN = false;
			this.HogastJN = false;

			this.Auftragsrabatt = 0;
			this.Auftragswert = 0;
			this.Skonto = 0;
			this.Barrabatt = 0;
			this.Abholrabatt = 0;
			this.Zahlungsbetrag_Bar = 0;
			this.Zahlungsbetrag_Scheck = 0;
			this.Bankeinzug = 0;
			this.Nachname = 0;
			this.Retourgeld = 0;

			// Each document is printed once by default, and all amounts above start at 0.
			this.Anzahl_Rechnungen = 1;
			this.Anzahl_Auftragsbest = 1;
			this.Anzahl_Lieferscheine = 1;
			this.Anzahl_Angebote = 1;
			this.Verrechnungskonto = 0;

			this.Anrede = "";
			this.Zuname = "";
			this.Vorname = "";
			this.Name2 = "";
			this.Name3 = "";
			this.Strasse = "";
			this.Land = "";
			this.PLZ = "";
			this.Ort = "";
			this.UID_Nr = "";
			// Texts start as "" rather than NULL.
			this.Bezeichnung = "";
			this.Bearbeiter = "";
			this.Einleitungstext = "";
		}

		/// <summary>
		/// Copies only the nine address fields; UID_Nr and the terms are set by the callers.
		/// </summary>
		private void AnschriftÜbernehmen(KontakteItem k)
		{
			this.Anrede = k.Anrede;
			this.Zuname = k.Zuname;
			this.Vorname = k.Vorname;
			this.Name2 = k.Name2;
			this.Name3 = k.Name3;
			this.Strasse = k.Strasse;
			this.Land = k.Land;
			this.PLZ = k.PLZ;
			this.Ort = k.Ort;
		}

		private void KonstanteAuflösen(string Spalte, DAL.Stammdaten.Konstanten Konstanten)
		{
			// Leaves the column untouched when there are no constants, the column is not in the
			// table, the value is not a Guid (e.g. NULL) or the Guid is empty.
			if (Konstanten == null || !dr.Table.Columns.Contains(Spalte) || !(dr[Spalte] is Guid)) return;
			Guid ID = (Guid)dr[Spalte];
			if (ID == Guid.Empty) return;
			KonstantenItemView Konstante = Konstanten.Alle[ID];
			// The lookup result is used only if it is not null and has the same ID, so an unknown
			// ID keeps the raw Guid in the column.
			if (Konstante != null && Konstante.ID == ID) this[Spalte] = Konstante;
		}

		private KonstantenItemView Konstante(string Spalte)
		{
			// A raw Guid, NULL or any other non-view value reads as KonstantenItemView.Leer.
			KonstantenItemView Konstante = this[Spalte] as KonstantenItemView;
			return Konstante == null ? KonstantenItemView.Leer : Konstante;
		}

		private void Konstante(string Spalte, KonstantenItemView Wert)
		{
			// null or a view with an empty ID stores Guid.Empty, so this setter stores no view
			// without an ID.
			if (Wert == null || Wert.ID == Guid.Empty)
				this[Spalte] = Guid.Empty;
			else
				this[Spalte] = Wert;
		}

		private Guid Schlüssel(string Spalte)
		{
			object o = this[Spalte];
			// A stored view yields its ID, a raw Guid itself, anything else (NULL) Guid.Empty.
			if (o is DALItemView) return ((DALItemView)o).ID;
			return (o is Guid) ? (Guid)o : Guid.Empty;
		}

		private int Ganzzahl(string Spalte)
		{
			object o = this[Spalte];
			// NULL reads as 0; Convert.ToInt32 also accepts other numeric column types.
			return (o == DBNull.Value || o == null) ? 0 : Convert.ToInt32(o);
		}

		private double Zahl(string Spalte)
		{
			object o = this[Spalte];
			return (o == DBNull.Value || o == null) ? 0 : Convert.ToDouble(o);
		}

		private bool Schalter(string Spalte)
		{
			object o = this[Spalte];
			// Only a stored bool counts; NULL reads as false.
			return (o is bool) ? (bool)o : false;
		}

		private string Text(string Spalte)
		{
			object o = this[Spalte];
			// NULL reads as ""; any other value is turned into its ToString text.
			return (o == DBNull.Value || o == null) ? "" : o.ToString();
		}

		private DateTime Datum(string Spalte)
		{
			object o = this[Spalte];
			// A NULL or non-date value reads as today, not DateTime.MinValue, so a missing date
			// and today's date read alike.
			return (o is DateTime) ? (DateTime)o : DateTime.Today;
		}
		#endregion

		#region Kunde und Rechnungsempfänger
		/// <summary>
		/// der Kunde (bei Bestellungen der Lieferant)
		/// </summary>
		public KontakteItemView Kunde
		{
			get
			{
				// Anything other than a view, e.g. a raw Guid the stored-row constructor did not
				// resolve, reads as KeineAdresse.
				KontakteItemView k = this["KundenID"] as KontakteItemView;
				return k == null ? KontakteItemView.KeineAdresse : k;
			}
			// null stores Guid.Empty, so the getter then returns KeineAdresse.
			set { this["KundenID"] = (value == null) ? (object)Guid.Empty : value; }
		}

		/// <summary>
		/// der Rechnungsempfänger aus den Rechnungsanschriften des Kunden (Leer: der Kunde selbst)
		/// </summary>
		public RechnungsanschriftenItemView Rechnungsempfänger
		{
			get
			{
				// A raw Guid that was not resolved also reads as Leer.
				RechnungsanschriftenItemView r = this["Rechnungsempfänger"] as RechnungsanschriftenItemView;
				return r == null ? RechnungsanschriftenItemView.Leer : r;
			}
			set
			{
				// An empty recipient is stored as Guid.Empty and reads back as Leer.
				if (value == null || value.ID == Guid.Empty)
					this["Rechnungsempfänger"] = Guid.Empty;
				else
					this["Rechnungsempfänger"] = value;
			}
		}

		/// <summary>
		/// ein anderer Kontakt als Rechnungsanschrift (Kostenträger); Guid.Empty: keiner
		/// </summary>
		public Guid RechnungsanschriftID
		{
			// Reads through Schlüssel, so NULL gives Guid.Empty; the setter stores the Guid as
			// given.
			get { return Schlüssel("RechnungsanschriftID"); }
			set { this["RechnungsanschriftID"] = value; }
		}

		/// <summary>
		/// Kennung des Vorgangs über alle Belege (Lagerbewegungen)
		/// </summary>
		public Guid VerwaltungsID
		{
			get { return Schlüssel("VerwaltungsID"); }
			set { this["VerwaltungsID"] = value; }
		}
		#endregion

		#region Konstanten
		public KonstantenItemView Status
		{
			get { return Konstante("Status"); }
			set { Konstante("Status", value); }
		}

		public KonstantenItemView Auftragsart
		{
			get { return Konstante("Auftragsart"); }
			set { Konstante("Auftragsart", value); }
		}

		public KonstantenItemView Rechnungsart
		{
			get { return Konstante("Rechnungsart"); }
			set { Konstante("Rechnungsart", value); }
		}

		public KonstantenItemView Währung
		{
			get { return Konstante("Währung"); }
			set { Konstante("Währung", value); }
		}

		public KonstantenItemView Sprache
		{
			get { return Konstante("Sprache"); }
			set { Konstante("Sprache", value); }
		}

		public KonstantenItemView Umsatzsteuerbefreiungstext
		{
			get { return Konstante("Umsatzsteuerbefreiungstext"); }
			set { Konstante("Umsatzsteuerbefreiungstext", value); }
		}

		public KonstantenItemView Zahlungsbedingung
		{
			get { return Konstante("Zahlungsbedingung"); }
			set { Konstante("Zahlungsbedingung", value); }
		}

		public KonstantenItemView Lieferbedingung
		{
			get { return Konstante("Lieferbedingung"); }
			set { Konstante("Lieferbedingung", value); }
		}

		public KonstantenItemView Versandart
		{
			get { return Konstante("Versandart"); }
			set { Konstante("Versandart", value); }
		}

		public KonstantenItemView Bankverbindungstext
		{
			get { return Konstante("Bankverbindungstext"); }
			set { Konstante("Bankverbindungstext", value); }
		}

		public KonstantenItemView Preisliste
		{
			get { return Konstante("Preisliste"); }
			set { Konstante("Preisliste", value); }
		}

		public KonstantenItemView Umsatzsteuergruppe
		{
			get { return Konstante("Umsatzsteuergruppe"); }
			set { Konstante("Umsatzsteuergruppe", value); }
		}

		public KonstantenItemView Erlöskontogruppe
		{
			get { return Konstante("Erlöskontogruppe"); }
			set { Konstante("Erlöskontogruppe", value); }
		}

		/// <summary>
		/// Kundengruppe des Kunden (aus seinen Kundendaten, beim Lesen des Belegs)
		/// </summary>
		public KonstantenItemView Kundengruppe
		{
			// Only rows whose table has this column can carry it; otherwise Leer is returned
			// without reading the row.
			get { return dr.Table.Columns.Contains("Kundengruppe") ? Konstante("Kundengruppe") : KonstantenItemView.Leer; }
		}

		/// <summary>
		/// Verkaufsgebiet des Kunden (aus seinen Kundendaten, beim Lesen des Belegs)
		/// </summary>
		public KonstantenItemView Verkaufsgebiet
		{
			get { return dr.Table.Columns.Contains("Verkaufsgebiet") ? Konstante("Verkaufsgebiet") : KonstantenItemView.Leer; }
		}
		#endregion

		#region Nummern
		/// <summary>
		/// die Nummer des Belegs (Auftrags-, Angebots-, Bestell- oder Materialnummer); 0 bis zum ersten Speichern
		/// </summary>
		public int Verwaltungsnummer
		{
			// NULL reads as 0 through Ganzzahl, the same as a new unsaved document.
			get { return Ganzzahl("Verwaltungsnummer"); }
			set { this["Verwaltungsnummer"] = value; }
		}

		public int Angebotsnummer
		{
			get { return Ganzzahl("Angebotsnummer"); }
			set { this["Angebotsnummer"] = value; }
		}

		public int Auftragsbestätigungsnummer
		{
			get { return Ganzzahl("Auftragsbestätigungsnummer"); }
			set { this["Auftragsbestätigungsnummer"] = value; }
		}

		public int Lieferscheinnummer
		{
			get { return Ganzzahl("Lieferscheinnummer"); }
			set { this["Lieferscheinnummer"] = value; }
		}

		/// <summary>
		/// die Rechnungsnummer (bei Bestellungen die Bestellnummer)
		/// </summary>
		public int Rechnungsnummer
		{
			get { return Ganzzahl("Rechnungsnummer"); }
			set { this["Rechnungsnummer"] = value; }
		}

		public int Anzahl_Rechnungen
		{
			get { return Ganzzahl("Anzahl_Rechnungen"); }
			set { this["Anzahl_Rechnungen"] = value; }
		}

		public int Anzahl_Auftragsbest
		{
			get { return Ganzzahl("Anzahl_Auftragsbest"); }
			set { this["Anzahl_Auftragsbest"] = value; }
		}

		public int Anzahl_Lieferscheine
		{
			get { return Ganzzahl("Anzahl_Lieferscheine"); }
			set { this["Anzahl_Lieferscheine"] = value; }
		}

		public int Anzahl_Angebote
		{
			get { return Ganzzahl("Anzahl_Angebote"); }
			set { this["Anzahl_Angebote"] = value; }
		}

		/// <summary>
		/// Verrechnungskonto der Finanzbuchhaltung
		/// </summary>
		public int Verrechnungskonto
		{
			get { return Ganzzahl("Verrechnungskonto"); }
			set { this["Verrechnungskonto"] = value; }
		}
		#endregion

		#region Datum
		public DateTime Angebotsdatum
		{
			get { return Datum("Angebotsdatum"); }
			set { this["Angebotsdatum"] = value; }
		}

		public DateTime Auftragsdatum
		{
			get { return Datum("Auftragsdatum"); }
			set { this["Auftragsdatum"] = value; }
		}

		public DateTime Lieferdatum
		{
			// Like every date here, NULL reads as today through Datum.
			get { return Datum("Lieferdatum"); }
			set { this["Lieferdatum"] = value; }
		}

		public DateTime Rechnungsdatum
		{
			get { return Datum("Rechnungsdatum"); }
			set { this["Rechnungsdatum"] = value; }
		}

		public DateTime Valutadatum
		{
			get { return Datum("Valutadatum"); }
			set { this["Valutadatum"] = value; }
		}

		public DateTime LetztesSpeicherdatum
		{
			get { return Datum("LetztesSpeicherdatum"); }
			// Vorbelegen sets the full current time here, unlike the other dates.
			set { this["LetztesSpeicherdatum"] = value; }
		}
		#endregion

		#region Schalter
		/// <summary>
		/// die Auftragsbestätigung ist (noch) zu drucken
		/// </summary>
		public bool AB_Drucken
		{
			// NULL reads as false through Schalter.
			get { return Schalter("AB_Drucken"); }
			set { this["AB_Drucken"] = value; }
		}

		public bool LS_Drucken
		{
			get { return Schalter("LS_Drucken"); }
			set { this["LS_Drucken"] = value; }
		}

		public bool RE_Drucken
		{
			get { return Schalter("RE_Drucken"); }
			set { this["RE_Drucken"] = value; }
		}

		public bool Sofortdruck
		{
			get { return Schalter("Sofortdruck"); }
			set { this["Sofortdruck"] = value; }
		}

		/// <summary>
		/// die Preise der Positionen werden brutto erfasst und angezeigt (gespeichert wird netto)
		/// </summary>
		public bool BN_Preis
		{
			get { return Schalter("BN_Preis"); }
			set { this["BN_Preis"] = value; }
		}

		/// <summary>
		/// das Valutadatum gilt für die Fälligkeit und wird gedruckt
		/// </summary>
		public bool ValutadatumJN
		{
			get { return Schalter("ValutadatumJN"); }
			set { this["ValutadatumJN"] = value; }
		}

		public bool VertreterAndruckenJN
		{
			get { return Schalter("VertreterAndruckenJN"); }
			set { this["VertreterAndruckenJN"] = value; }
		}

		/// <summary>
		/// Angebot mit Preisen drucken
		/// </summary>
		public bool ANPreisJN
		{
			get { return Schalter("ANPreisJN"); }
			set { this["ANPreisJN"] = value; }
		}

		/// <summary>
		/// Angebot mit Summe drucken
		/// </summary>
		public bool ANSummeJN
		{
			get { return Schalter("ANSummeJN"); }
			set { this["ANSummeJN"] = value; }
		}

		/// <summary>
		/// an die Finanzbuchhaltung übergeben
		/// </summary>
		public bool FibuJN
		{
			get { return Schalter("FibuJN"); }
			set { this["FibuJN"] = value; }
		}

		public bool HogastJN
		{
			get { return Schalter("HogastJN"); }
			set { this["HogastJN"] = value; }
		}
		#endregion

		#region Beträge
		/// <summary>
		/// Rabatt auf den ganzen Beleg: positiv ein Betrag, negativ ein Prozentsatz
		/// </summary>
		public double Auftragsrabatt
		{
			// NULL reads as 0, which under the sign rule above means no discount.
			get { return Zahl("Auftragsrabatt"); }
			set { this["Auftragsrabatt"] = value; }
		}

		/// <summary>
		/// Nettowert nach Bestellmenge beim letzten Speichern
		/// </summary>
		public double Auftragswert
		{
			get { return Zahl("Auftragswert"); }
			set { this["Auftragswert"] = value; }
		}

		public double Skonto
		{
			get { return Zahl("Skonto"); }
			set { this["Skonto"] = value; }
		}

		public double Barrabatt
		{
			get { return Zahl("Barrabatt"); }
			set { this["Barrabatt"] = value; }
		}

		public double Abholrabatt
		{
			get { return Zahl("Abholrabatt"); }
			set { this["Abholrabatt"] = value; }
		}

		public double Zahlungsbetrag_Bar
		{
			get { return Zahl("Zahlungsbetrag_Bar"); }
			set { this["Zahlungsbetrag_Bar"] = value; }
		}

		public double Zahlungsbetrag_Scheck
		{
			get { return Zahl("Zahlungsbetrag_Scheck"); }
			set { this["Zahlungsbetrag_Scheck"] = value; }
		}

		public double Bankeinzug
		{
			get { return Zahl("Bankeinzug"); }
			set { this["Bankeinzug"] = value; }
		}

		/// <summary>
		/// Nachnahmebetrag
		/// </summary>
		public double Nachname
		{
			get { return Zahl("Nachname"); }
			set { this["Nachname"] = value; }
		}

		public double Retourgeld
		{
			get { return Zahl("Retourgeld"); }
			set { this["Retourgeld"] = value; }
		}
		#endregion

		#region Texte
		/// <summary>
		/// die Währung des Belegs mit ihren Umrechnungskursen beim Anlegen (s. WährungsView)
		/// </summary>
		public string Währungskurs
		{
			// Filled at creation from Währung.Wert or from the template; NULL reads as "".
			get { return Text("Währungskurs"); }
			set { this["Währungskurs"] = value; }
		}

		public string Bearbeiter
		{
			get { return Text("Bearbeiter"); }
			set { this["Bearbeiter"] = value; }
		}

		public string Anrede
		{
			get { return Text("Anrede"); }
			set { this["Anrede"] = value; }
		}

		public string Zuname
		{
			get { return Text("Zuname"); }
			set { this["Zuname"] = value; }
		}

		public string Vorname
		{
			get { return Text("Vorname"); }
			set { this["Vorname"] = value; }
		}

		public string Name2
		{
			get { return Text("Name2"); }
			set { this["Name2"] = value; }
		}

		public string Name3
		{
			get { return Text("Name3"); }
			set { this["Name3"] = value; }
		}

		public string Strasse
		{
			get { return Text("Strasse"); }
			set { this["Strasse"] = value; }
		}

		public string Land
		{
			get { return Text("Land"); }
			set { this["Land"] = value; }
		}

		public string PLZ
		{
			get { return Text("PLZ"); }
			set { this["PLZ"] = value; }
		}

		public string Ort
		{
			get { return Text("Ort"); }
			set { this["Ort"] = value; }
		}

		public string UID_Nr
		{
			get { return Text("UID_Nr"); }
			set { this["UID_Nr"] = value; }
		}

		/// <summary>
		/// Text, der auf den Belegen unter den Positionen gedruckt wird
		/// </summary>
		public string Einleitungstext
		{
			get { return Text("Einleitungstext"); }
			set { this["Einleitungstext"] = value; }
		}

		public string Bezeichnung
		{
			get { return Text("Bezeichnung"); }
			set { this["Bezeichnung"] = value; }
		}
		#endregion
	}
}
