/*
 * Loads, edits, saves and copies an order-type header (offer, order, archive, material entry,
 * purchase order) together with its position lines, using the inherited DataSet `ds` as the shared
 * store. The header row is wrapped in a KopfzeileItem held in the inherited `_DALItem`, and the
 * positions are PositionszeileItem objects in PositionszeileList. A Refresh overload clears the
 * state, sets up a fetch on the header adapter and fills `ds`; SetupAuftrag then builds the header
 * item and, through SetupPositionszeilen, one item per position row. Update writes the header
 * first and then synchronises the positions through a separate adapter. The rest of the file
 * derives values from that state: net, VAT and gross totals, address and condition texts, and the
 * XML `Pos` elements used to print documents.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Xml;
using System.Resources;
using System.Drawing;
using DAL.Common.DBAL;
using DAL.Common;
using DAL.Common.Localsettings;
using DAL.Common.Reports;
using DAL.Konstanten;
using DAL.Stammdaten;
using DAL.Artikel;
using DAL.Kontakte;
using DAL.Rechnungsanschriften;
using DAL.Stornos;
using DAL.Textbausteine;
using DAL.Unterartikelliste;
using DAL.Regiebuch;
using DAL.Lagerbuchhaltung;
using DAL.Bilder;
using DAL.Bilder.DBAL;
using DAL.Konfiguration;
using DAL.Konfiguration.DBAL;
using DAL.Auftrag.DBAL;
using DAL.Projekte;

#pragma warning disable 1591

namespace DAL.Auftrag
{
	#region Kopfzeile

	/// <summary>
	/// The kind given at construction picks the adapters' tables and the initial status, so one
	/// instance only ever serves one kind. The static Copy creates AngebotKopfzeile,
	/// AuftragKopfzeile and MaterialerfassungKopfzeile instances of it.
	/// </summary>
	public abstract class Kopfzeile : DALItem
	{
		/// <summary>
		/// Set only in the constructor and exposed read-only through the Kopfzeilenart property.
		/// </summary>
		private Kopfzeilenart _Kopfzeilenart;
		/// <summary>
		/// Holds PositionszeileItem objects. Clear, New and SetupPositionszeilen replace it.
		/// UpdatePositionszeilen deletes every table row whose ID is not in this list, so removing
		/// an item here deletes that position on the next save.
		/// </summary>
		public ArrayList PositionszeileList;

		/// <summary>
		/// Separate from the inherited header adapter `da`. It writes the "Positionszeilen" table
		/// of `ds` and is used by UpdatePositionszeilen and by Copy.
		/// </summary>
		PositionszeilenDataAdapter daPositionszeilen;

		/// <summary>
		/// Passes null to the base, so no header item is attached until New or Refresh runs.
		/// </summary>
		public Kopfzeile(FirmenStammdaten FirmenStammdaten, Kopfzeilenart Art)
			:
			base(null)
		{
			_Kopfzeilenart = Art;
			this.FirmenStammdaten = FirmenStammdaten;

			if (Art == Kopfzeilenart.Auftrag || Art == Kopfzeilenart.Auftragsarchiv)
			{
				// Only orders and order archives can have forwarding data, and only when the
				// project switch text contains "SPEDITION" in exactly that case.
				Spedition = FirmenStammdaten.Projektschalter(ProjektschalterID.Spediteur).IndexOf("SPEDITION") != -1;
			}
			else
			{
				Spedition = false;
			}

			if (Spedition)
			{
				// Created only when Spedition is true. Every later use of SpeditionKopfDaten is
				// guarded by the same flag.
				this.SpeditionKopfDaten = new SpeditionKopfDaten(FirmenStammdaten);
			}

			da = new KopfzeileDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen, _Kopfzeilenart);
			daPositionszeilen = new PositionszeilenDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen, _Kopfzeilenart);

			// The store number comes from the local settings of this company. A negative value
			// means it is not set, and the code falls back to the first Lagernummer constant, so
			// at least one such constant must exist.
			LocalSettings ls = new LocalSettings(this.FirmenStammdaten.Bezeichnung);
			Lagernummer = ls.Lagernummer;

			if (Lagernummer < 0)
				Lagernummer = this.FirmenStammdaten.Konstanten.Lagernummer[0].Nummer;
		}

		protected FirmenStammdaten FirmenStammdaten;

		/// <summary>
		/// The getter returns the constant whose Nummer equals Lagernummer. If none matches, it
		/// returns the first constant, and if there are no constants at all, a new "Lager 0" entry
		/// with number 0.
		/// </summary>
		public Konstanten.KonstantenItemView Lager
		{
			get
			{
				foreach (KonstantenItemView civ in FirmenStammdaten.Konstanten.Lagernummer)
					if (civ.Nummer == Lagernummer)
						return civ;

				if (FirmenStammdaten.Konstanten.Lagernummer.Count > 0)
					return FirmenStammdaten.Konstanten.Lagernummer[0];
				else
					return new KonstantenItemView("LAGERBEW", "Lager 0", 0);
			}

			set
			{
				// The setter does nothing when the number is unchanged. Otherwise it moves every
				// position to the new store and saves the positions at once.
				if (Lagernummer != value.Nummer)
				{
					Lagernummer = value.Nummer;

					// Reads the resolved entry back through the getter, so an unknown number still
					// gives positions a real constant. For example, setting value.Nummer = 7 when
					// no constant has number 7 stores 7 in Lagernummer, while the positions
					// receive the first constant.
					KonstantenItemView Lager = this.Lager;

					foreach (PositionszeileItem pi in PositionszeileList)
					{
						if (pi.Lager != Lager)
							pi.Lager = Lager;
					}

					// Writes to the database straight away. This is skipped when no header is
					// attached, because UpdatePositionszeilen returns on Empty.
					UpdatePositionszeilen();
				}
			}
		}

		/// <summary>
		/// -1 means no store has been resolved yet. SetupAuftrag resets it to -1 before looking at
		/// the positions.
		/// </summary>
		public int Lagernummer = -1;

		public bool Spedition = false;
		public SpeditionKopfDaten SpeditionKopfDaten = null;

		public Kopfzeilenart Kopfzeilenart
		{
			get
			{
				return _Kopfzeilenart;
			}
		}

		/// <summary>
		/// Starts a new, unsaved header for a customer and billing address. The status is the
		/// "erfasst" constant for the kind; MATA uses the order status, and any kind without a case
		/// (for example an archive) gets a null status.
		/// </summary>
		public void New(KonstantenItemView Auftragsart, Kontakte.Kontakt Kunde, RechnungsanschriftenItemView Rechnungsempfänger, FirmenStammdaten FirmenStammdaten)
		{
			KonstantenItemView Status = null;
			
			switch (_Kopfzeilenart)
			{
					case Kopfzeilenart.Bestellung:
						Status = FirmenStammdaten.Programmsteuerkonstanten.Bestellung_erfasst;
						break;
					case Kopfzeilenart.Angebot:
						Status = FirmenStammdaten.Programmsteuerkonstanten.Angebot_erfasst;
						break;
					case Kopfzeilenart.Auftrag:
						Status = FirmenStammdaten.Programmsteuerkonstanten.Auftrag_erfasst;
						break;
					case Kopfzeilenart.MATA:
						Status = FirmenStammdaten.Programmsteuerkonstanten.Auftrag_erfasst;
						break;
			}
			
			// Clear must come before FillSchema so that the fresh row comes from a freshly built
			// DefaultTable with no leftover rows or positions.
			Clear();
			FillSchema();
			Attach(new KopfzeileItem(DefaultTable.NewRow(), Auftragsart, Status, Kunde, Rechnungsempfänger, FirmenStammdaten));

			this.PositionszeileList = new ArrayList();

			LocalSettings ls = new LocalSettings(FirmenStammdaten.Bezeichnung);

			Lagernummer = ls.Lagernummer;

			// Resolves the store number again with the same fallback as the constructor.
			if (Lagernummer < 0)
				Lagernummer = FirmenStammdaten.Konstanten.Lagernummer[0].Nummer;

			if (Spedition)
			{
				// The Verwaltungsnummer is read from the item attached just above. Without
				// Spedition, SpeditionKopfDaten is null and must not be touched.
				this.SpeditionKopfDaten.Refresh(this.KopfzeileItem.Verwaltungsnummer);
			}
		}

		/// <summary>
		/// Copy uses this overload when the target keeps the source's customer. The new row takes
		/// its data from the existing KopfzeileItem `kzi` instead of a contact.
		/// </summary>
		public void New(KonstantenItemView Auftragsart, KopfzeileItem kzi, FirmenStammdaten FirmenStammdaten)
		{
			KonstantenItemView Status = null;

			switch (_Kopfzeilenart)
			{
				case Kopfzeilenart.Bestellung:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Bestellung_erfasst;
					break;
				case Kopfzeilenart.Angebot:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Angebot_erfasst;
					break;
				case Kopfzeilenart.Auftrag:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Auftrag_erfasst;
					break;
				case Kopfzeilenart.MATA:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Auftrag_erfasst;
					break;
			}

			Clear();
			FillSchema();
			Attach(new KopfzeileItem(DefaultTable.NewRow(), Auftragsart, Status, kzi, FirmenStammdaten));

			this.PositionszeileList = new ArrayList();

			LocalSettings ls = new LocalSettings(FirmenStammdaten.Bezeichnung);

			Lagernummer = ls.Lagernummer;

			if (Lagernummer < 0)
				Lagernummer = FirmenStammdaten.Konstanten.Lagernummer[0].Nummer;

			if (Spedition)
			{
				this.SpeditionKopfDaten.Refresh(this.KopfzeileItem.Verwaltungsnummer);
			}
		}

		/// <summary>
		/// Same sequence as the other New overloads, but the header is built from a supplier
		/// contact and has no billing address argument.
		/// </summary>
		public void New(KonstantenItemView Auftragsart, Kontakte.Kontakt Lieferant, FirmenStammdaten FirmenStammdaten)
		{
			KonstantenItemView Status = null;

			switch (_Kopfzeilenart)
			{
				case Kopfzeilenart.Bestellung:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Bestellung_erfasst;
					break;
				case Kopfzeilenart.Angebot:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Angebot_erfasst;
					break;
				case Kopfzeilenart.Auftrag:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Auftrag_erfasst;
					break;
				case Kopfzeilenart.MATA:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Auftrag_erfasst;
					break;
			}

			Clear();
			FillSchema();
			Attach(new KopfzeileItem(DefaultTable.NewRow(), Auftragsart, Status, Lieferant, FirmenStammdaten));

			this.PositionszeileList = new ArrayList();

			LocalSettings ls = new LocalSettings(FirmenStammdaten.Bezeichnung);

			Lagernummer = ls.Lagernummer;

			if (Lagernummer < 0)
				Lagernummer = FirmenStammdaten.Konstanten.Lagernummer[0].Nummer;

			if (Spedition)
			{
				this.SpeditionKopfDaten.Refresh(this.KopfzeileItem.Verwaltungsnummer);
			}
		}

		/// <summary>
		/// Creates an article position on a new row of the "Positionszeilen" table using the
		/// current Lager. The row is not added to the table and the item is not added to
		/// PositionszeileList; the caller must add it to the list before UpdatePositionszeilen
		/// attaches it to the table. This requires `ds` to already contain the table, that is,
		/// after New or Refresh.
		/// </summary>
		public PositionszeileItem NewPosition(int Positionsnummer, Kontakte.Kontakt Kunde, Artikel.Artikel Artikel, FirmenStammdaten FirmenStammdaten, DateTime Datum, Konstanten.KonstantenItemView Preisliste)
		{
			DataTable dt = ds.Tables["Positionszeilen"];

			PositionszeileItem pi = new PositionszeileItem(dt.NewRow(), Positionsnummer, Kunde, (KopfzeileItem)this, Artikel, Datum, Lager, FirmenStammdaten, Preisliste);

			return pi;
		}

		/// <summary>
		/// Text-block variant: it takes defaults from FirmenStammdaten.Standardwerte and passes no
		/// store.
		/// </summary>
		public PositionszeileItem NewPosition(int Positionsnummer, Kontakte.Kontakt Kunde, Textbausteine.Textbausteine Textbaustein, FirmenStammdaten FirmenStammdaten, DateTime Datum)
		{
			DataTable dt = ds.Tables["Positionszeilen"];

			PositionszeileItem pi = new PositionszeileItem(dt.NewRow(), Positionsnummer, Kunde, (KopfzeileItem)this, Textbaustein, FirmenStammdaten.Standardwerte, Datum, FirmenStammdaten);

			return pi;
		}

		public override void Clear()
		{
			// Replaces the position list before the base state is cleared, so no item from the
			// previous header survives a reload.
			PositionszeileList = new ArrayList();
			base.Clear();
		}

		/// <summary>
		/// Only sets the in-memory status back to the "erfasst" value for the kind, and to null for
		/// kinds without a case. The change is persisted by the next Update.
		/// </summary>
		public void ResetState()
		{
			KonstantenItemView Status = null;

			switch (_Kopfzeilenart)
			{
				case Kopfzeilenart.Bestellung:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Bestellung_erfasst;
					break;
				case Kopfzeilenart.Angebot:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Angebot_erfasst;
					break;
				case Kopfzeilenart.Auftrag:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Auftrag_erfasst;
					break;
				case Kopfzeilenart.MATA:
					Status = FirmenStammdaten.Programmsteuerkonstanten.Auftrag_erfasst;
					break;
			}

			((KopfzeileItem)_DALItem).Status = Status;
		}

		/// <summary>
		/// Loads a header by customer ID and Verwaltungsnummer in the given fetch direction. Clear
		/// runs first, so when Fill reports no data the object is left Empty instead of holding the
		/// old header.
		/// </summary>
		public void Refresh(KontakteItemView Kunde, int Verwaltungsnummer, FetchDirection FetchDir, Stammdaten.Konstanten Konstanten)
		{
			Clear();

			KopfzeileDataAdapter daAufträge = (KopfzeileDataAdapter)da;

			daAufträge.SetupFetch(Kunde.ID, Verwaltungsnummer, FetchDir);

			// When Fill returns false there is no row, and SetupAuftrag would fail on Rows[0].
			// Callers detect this case through Empty.
			if (!Fill())
				return;

			SetupAuftrag(Konstanten);
		}

		public void Refresh(int Verwaltungsnummer, Stammdaten.Konstanten Konstanten)
		{
			Refresh(Verwaltungsnummer, FetchDirection.Equal, Konstanten);
		}

		public void Refresh(int Verwaltungsnummer, FetchDirection FetchDir, Stammdaten.Konstanten Konstanten)
		{
			Clear();

			KopfzeileDataAdapter daAufträge = (KopfzeileDataAdapter)da;

			daAufträge.SetupFetch(Verwaltungsnummer, FetchDir);

			if (!Fill())
				return;

			SetupAuftrag(Konstanten);
		}

		public void Refresh(KopfzeileItemView kiv, Stammdaten.Konstanten Konstanten)
		{
			Clear();

			KopfzeileDataAdapter daAufträge = (KopfzeileDataAdapter)da;

			// Loads exactly the header with the view's ID. Copy uses this path to reload both the
			// source header and the copied one.
			daAufträge.SetupFetch(kiv.ID);

			if (!Fill())
				return;

			SetupAuftrag(Konstanten);
		}

		/// <summary>
		/// Hier wird zu einem auf der Datenbank gespeicherten Auftrag die 
		/// kundenbezogenen Daten nachgetragen (z.B.: Kundenname).
		/// </summary>
		private void SetupAuftrag(Stammdaten.Konstanten Konstanten)
		{
			// Expects Fill to have produced a "Kunde" table with at least one row.
			KontakteItemView kiv;

			kiv = new KontakteItemView(ds.Tables["Kunde"].Rows[0]);

			RechnungsanschriftenItemView riv = RechnungsanschriftenItemView.Leer;

			// The billing-address table may be empty; the header then keeps
			// RechnungsanschriftenItemView.Leer.
			if ( ds.Tables["Rechnungsempfänger"].Rows.Count > 0 )
				riv =	new RechnungsanschriftenItemView(ds.Tables["Rechnungsempfänger"].Rows[0]);

			KopfzeileItem ki = new KopfzeileItem(DefaultTable.Rows[0], kiv, riv, Konstanten);

			Attach(ki);

			// Every position is built with the header's currency, customer, price list and order
			// date, so these must be attached before the positions are set up.
			SetupPositionszeilen(ki.Währung, ki.Kunde, ki.Preisliste, ki.Auftragsdatum);

			Lagernummer = -1;

			// The store of the first article position wins and text positions are ignored. With no
			// article position, the local setting is used, and then the first constant. For
			// example, positions [text, article in store 3, article in store 5] give Lagernummer
			// 3.
			foreach (PositionszeileItem pzi in PositionszeileList)
				if (pzi.Typ == PositionszeilenTyp.Artikelposition)
				{
					Lagernummer = pzi.Lager.Nummer;
					break;
				}

			if (Lagernummer < 0)
			{
				LocalSettings ls = new LocalSettings(FirmenStammdaten.Bezeichnung);

				Lagernummer = ls.Lagernummer;

				if (Lagernummer < 0)
					Lagernummer = FirmenStammdaten.Konstanten.Lagernummer[0].Nummer;
			}

			if (Spedition)
			{
				// Loads the forwarding data that belongs to the loaded Verwaltungsnummer.
				this.SpeditionKopfDaten.Refresh(ki.Verwaltungsnummer);
			}
		}

		private void SetupPositionszeilen(KonstantenItemView Waehrung, KontakteItemView Kunde, KonstantenItemView Preisliste, DateTime Datum)
		{
			PositionszeileList = new ArrayList();

			// Vertreter1, Vertreter2, Lieferant and Stücklängen are read with the same row index
			// as Positionszeilen, so `ds` must return them row-aligned: one row per position in
			// the same order. A shorter table throws.
			DataTable dtPositionen = this.ds.Tables["Positionszeilen"];
			DataTable dtVertreter1 = this.ds.Tables["Vertreter1"];
			DataTable dtVertreter2 = this.ds.Tables["Vertreter2"];
			DataTable dtLieferanten = this.ds.Tables["Lieferant"];
			DataTable dtStücklängen = this.ds.Tables["Stücklängen"];

			KonstantenViewList Konstanten = FirmenStammdaten.Konstanten.Alle;
			Textbausteine.TextbausteineViewList Textbausteine = FirmenStammdaten.Textbausteine;
			Artikel.ArtikelViewList Artikel = FirmenStammdaten.ArtikelViewList();
			KopfzeileItem kzi = (KopfzeileItem)this;
			for (int i = 0; i < dtPositionen.Rows.Count; i++)
			{
				KontakteItemView Vertreter1 = new KontakteItemView(dtVertreter1.Rows[i]);
				KontakteItemView Vertreter2 = new KontakteItemView(dtVertreter2.Rows[i]);
				KontakteItemView Lieferant = new KontakteItemView(dtLieferanten.Rows[i]);

				StücklängenItemView si = new StücklängenItemView(dtStücklängen.Rows[i]);

				PositionszeileItem pzi = new PositionszeileItem
					(
					dtPositionen.Rows[i],
					Vertreter1,
					Vertreter2,
					Lieferant,
					Konstanten,
					Artikel,
					Textbausteine,
					si,
					FirmenStammdaten,
					Waehrung,
					Kunde,
					Preisliste,
					Datum,
					Kopfzeilenart,
					kzi.BN_Preis
					);

				PositionszeileList.Add(pzi);
			}

			// Sorts using PositionszeileItem's own comparison, independent of the database row
			// order.
			PositionszeileList.Sort();
		}

		public override void Update()
		{
			// Nothing is written when no header is attached.
			if (Empty)
				return;

			KopfzeileItem ki = (KopfzeileItem)this;

			System.Diagnostics.Debug.Assert(ki.Verwaltungsnummer != 0);

			// A positive Auftragsrabatt is a fixed amount that USTPositionen subtracts from only
			// one VAT group. With mixed VAT rates, the discount is therefore dropped before
			// saving.
			if (VerschiedeneUSTSätze() && ki.Auftragsrabatt > 0)
				ki.Auftragsrabatt = 0;

			// The stored order value is the plain sum of the positions' net values on ordered
			// quantity, without the header discount. For example, positions worth 100 and 50 store
			// 150.
			ki.Auftragswert = NettoAuftragswert(Berechnungsgrundlage.Bestellmenge);

			ki.LetztesSpeicherdatum = DateTime.Now;

			if (Spedition)
			{
				SpeditionKopfDatenItem kopfdaten = (SpeditionKopfDatenItem)SpeditionKopfDaten;

				kopfdaten.VerwaltungsNummer = ki.Verwaltungsnummer;
				kopfdaten.Lieferscheinnummer = ki.Lieferscheinnummer;
				// The forwarding recipient is the header's own address formatted by SetupAnschrift
				// with no tax ID.
				kopfdaten.Empfaenger = SetupAnschrift(FirmenStammdaten, "", ki.Anrede, ki.Zuname, ki.Vorname, ki.Name2, ki.Name3, ki.Strasse, ki.Land, ki.PLZ, ki.Ort, ki.Sprache.Nummer);

				SpeditionKopfDaten.Update();

			}

			// The header is written before the positions, which point to it through their Auftrag
			// column, as Copy shows.
			base.Update();

			UpdatePositionszeilen();
		}

		/// <summary>
		/// Synchronises the position table with PositionszeileList and writes it through
		/// daPositionszeilen.
		/// </summary>
		private void UpdatePositionszeilen()
		{
			if (Empty)
				return;

			try
			{
				DataTable dt = ds.Tables["Positionszeilen"];
                ArrayList IDs = new ArrayList();

                foreach (PositionszeileItem pi in PositionszeileList)
                {
                    // Items created with NewPosition reach the table here. Each list item's ID is
                    // collected so the next loop can tell which rows are still wanted.
                    pi.AddToTableIfModifiedAndDetached(dt);
                    IDs.Add(pi.ID);
                }

                // Any row in the table that no longer has an item in the list is marked for
                // deletion, so the adapter removes it from the database.
                foreach (DataRow r in dt.Rows)
                    if (!IDs.Contains((Guid)r["ID"]))
                        r.Delete();
                

                daPositionszeilen.Update(ds);
			}
			catch (Exception)
			{
				throw;
			}

			// Sorting and the state-change event happen only after a successful write, because an
			// exception is thrown again before reaching them.
			PositionszeileList.Sort();

			RaiseEventStateChanged();
		}

		/// <summary>
		/// Copies a stored header and its positions into a new header of kind ArtNach for
		/// NeuerKunde, and returns a view of the saved copy. It returns null when NeuerKunde is
		/// null, is not of address type "K", or the source cannot be loaded. ArtVon and ArtNach
		/// must be one of the five kinds with a case below, otherwise Quelle or Ziel stays null.
		/// </summary>
		public static KopfzeileItemView Copy(FirmenStammdaten FirmenStammdaten, KopfzeileItemView Auftrag, Kopfzeilenart ArtVon, KontakteItemView NeuerKunde, Kopfzeilenart ArtNach, bool CompressPositions)
		{
			if (NeuerKunde == null || NeuerKunde.Adressart != "K")
				return null;

			Kopfzeile Quelle = null;

			switch (ArtVon)
			{
				case Kopfzeilenart.Angebot:
					Quelle = new AngebotKopfzeile(FirmenStammdaten, false);
					break;
				case Kopfzeilenart.Angebotsarchiv:
					Quelle = new AngebotKopfzeile(FirmenStammdaten, true);
					break;
				case Kopfzeilenart.Auftrag:
					Quelle = new AuftragKopfzeile(FirmenStammdaten, false);
					break;
				case Kopfzeilenart.Auftragsarchiv:
					Quelle = new AuftragKopfzeile(FirmenStammdaten, true);
					break;
				case Kopfzeilenart.MATA:
					Quelle = new MaterialerfassungKopfzeile(FirmenStammdaten);
					break;
			}

			// The source is reloaded from the database by ID, so unsaved changes in the caller's
			// object are not copied.
			Quelle.Refresh(Auftrag, FirmenStammdaten.Konstanten);

			if (Quelle.Empty)
				return null;

			Kontakte.Kontakt Kunde = new DAL.Kontakte.Kontakt(FirmenStammdaten);
			Kunde.Refresh(NeuerKunde.Nummer, FetchDirection.Equal);

			Kopfzeile Ziel = null;

			switch (ArtNach)
			{
				case Kopfzeilenart.Angebot:
					Ziel = new AngebotKopfzeile(FirmenStammdaten, false);
					break;
				case Kopfzeilenart.Angebotsarchiv:
					Ziel = new AngebotKopfzeile(FirmenStammdaten, true);
					break;
				case Kopfzeilenart.Auftrag:
					Ziel = new AuftragKopfzeile(FirmenStammdaten, false);
					break;
				case Kopfzeilenart.Auftragsarchiv:
					Ziel = new AuftragKopfzeile(FirmenStammdaten, true);
					break;
				case Kopfzeilenart.MATA:
					Ziel = new MaterialerfassungKopfzeile(FirmenStammdaten);
					break;
			}

			KopfzeileItem QuellItem = (KopfzeileItem)Quelle;
			RechnungsanschriftenItemView Rechnungsempfänger = QuellItem.Rechnungsempfänger;

			// A different customer gets a header built from the new contact with no billing
			// address. The same customer gets a header copied from the source item, billing data
			// included.
			if (QuellItem.Kunde.ID != ((Kontakte.KontakteItem)Kunde).ID)
			{
				Rechnungsempfänger = Stammdaten.Standardwerte.KeineRechnungsanschrift;
				Ziel.New(QuellItem.Auftragsart, Kunde, Rechnungsempfänger, FirmenStammdaten);
			}
			else
			{
				Ziel.New(QuellItem.Auftragsart, QuellItem, FirmenStammdaten);
			}

			// Saves the new header while it still has no positions, so Auftragswert is 0 here.
			// Kopie.Update recomputes it at the end. Ziel.ID is needed below to link the copied
			// rows.
			Ziel.Update();

			bool NachAuftrag = ArtNach == Kopfzeilenart.Auftrag || ArtNach == Kopfzeilenart.Auftragsarchiv;

			DataTable dtZiel = Ziel.ds.Tables["Positionszeilen"];

			// Positions are copied as raw rows, not as items. The only column layout difference
			// handled is an FibuJN column present on one side.
			foreach (DataRow Quellzeile in Quelle.ds.Tables["Positionszeilen"].Rows)
			{
				DataRow Zielzeile = dtZiel.NewRow();
				int Spalten = dtZiel.Columns.Count;
				int Index = 0;

				// Also true when neither table has FibuJN (both -1). Columns are then copied by
				// position up to the target's column count.
				if (Quellzeile.Table.Columns.IndexOf("FibuJN") == Zielzeile.Table.Columns.IndexOf("FibuJN"))
				{
					for (int s = 0; s < Spalten; s++)
						Zielzeile[s] = Quellzeile[s];
				}
				else if (Zielzeile.ItemArray.Length < Quellzeile.ItemArray.Length)
				{
					// Quelle hat die Spalte FibuJN zusätzlich: beim Lesen überspringen
					Spalten = Zielzeile.ItemArray.Length;
					// Source has the extra column, so its index is skipped while reading. For
					// example, source [A, FibuJN, B] and target [A, B]: s=0 reads 0, and s=1 skips
					// 1 and reads 2.
					for (int s = 0; s < Spalten; s++)
					{
						if (Quellzeile.Table.Columns.IndexOf("FibuJN") == Index)
							Index++;
						Zielzeile[s] = Quellzeile[Index];
						Index++;
					}
				}
				else
				{
					// Ziel hat die Spalte FibuJN zusätzlich: beim Schreiben überspringen
					Spalten = Quellzeile.ItemArray.Length;
					// Target has the extra column, so its index is skipped while writing and keeps
					// the new row's default until it is set to false below.
					for (int s = 0; s < Spalten; s++)
					{
						if (Zielzeile.Table.Columns.IndexOf("FibuJN") == Index)
							Index++;
						Zielzeile[Index] = Quellzeile[s];
						Index++;
					}
				}

				// Every copied row gets a new ID and points to the new header.
				Zielzeile["ID"] = Guid.NewGuid();
				Zielzeile["Auftrag"] = Ziel.ID;

				if (Zielzeile.Table.Columns.IndexOf("FibuJN") > -1)
					Zielzeile["FibuJN"] = false;
				if (Zielzeile.Table.Columns.IndexOf("HogastJN") > -1)
					Zielzeile["HogastJN"] = false;

				dtZiel.Rows.Add(Zielzeile);
			}

			// Writes the copied rows directly through the adapter, without PositionszeileList. The
			// items are loaded afterwards through Kopie.
			Ziel.daPositionszeilen.Update(Ziel.ds);

			if (ArtNach == Kopfzeilenart.Auftrag)
			{
				// Only for plain orders: resets the FibuJN and HogastJN flags on the new header
				// and on its positions. ReplaceTablenames resolves the $...$ placeholders to the
				// company's table names.
				string sql = "UPDATE $AUFTRÄGE$ SET FibuJN=0, HogastJN=0 WHERE ID = '" + Ziel.ID.ToString() + "'";
				sql = FirmenStammdaten.Tabellennamen.ReplaceTablenames(sql);
				FirmenStammdaten.Database.ExecuteSQLQuery(sql);

				sql = "UPDATE $AUFTRAGSPOSITIONEN$ SET FIBUJN=0 WHERE Auftrag = '" + Ziel.ID.ToString() + "'";
				sql = FirmenStammdaten.Tabellennamen.ReplaceTablenames(sql);
				FirmenStammdaten.Database.ExecuteSQLQuery(sql);
			}

			// A fresh instance reloads the saved copy so that positions exist as
			// PositionszeileItem objects that can be merged, removed and renumbered.
			Kopfzeile Kopie = null;

			switch (ArtNach)
			{
				case Kopfzeilenart.Angebot:
					Kopie = new AngebotKopfzeile(FirmenStammdaten, false);
					break;
				case Kopfzeilenart.Angebotsarchiv:
					Kopie = new AngebotKopfzeile(FirmenStammdaten, true);
					break;
				case Kopfzeilenart.Auftrag:
					Kopie = new AuftragKopfzeile(FirmenStammdaten, false);
					break;
				case Kopfzeilenart.Auftragsarchiv:
					Kopie = new AuftragKopfzeile(FirmenStammdaten, true);
					break;
				case Kopfzeilenart.MATA:
					Kopie = new MaterialerfassungKopfzeile(FirmenStammdaten);
					break;
			}

			Kopie.Refresh(new KopfzeileItemView((KopfzeileItem)Ziel), FirmenStammdaten.Konstanten);

			ArrayList Entfernen = new ArrayList();

			foreach (PositionszeileItem pzi in Kopie.PositionszeileList)
			{
				// Offer text blocks (Kennung "ANGE") are dropped when the target is an order or
				// order archive.
				if (NachAuftrag && pzi.Typ == PositionszeilenTyp.Textbausteinposition && pzi.Textbaustein.Kennung == "ANGE")
					Entfernen.Add(pzi);
			}

			if (ArtVon == Kopfzeilenart.MATA)
			{
				// gleiche Positionen zusammenfassen
				for (int i = 0; i < Kopie.PositionszeileList.Count; i++)
				{
					PositionszeileItem pzi = (PositionszeileItem)Kopie.PositionszeileList[i];

					if (Entfernen.Contains(pzi))
						continue;

					for (int j = i + 1; j < Kopie.PositionszeileList.Count; j++)
					{
						PositionszeileItem weitere = (PositionszeileItem)Kopie.PositionszeileList[j];

						if (weitere.Artikel.ArtikelnummerDB == pzi.Artikel.ArtikelnummerDB && weitere.Preis == pzi.Preis && weitere.Text == pzi.Text)
						{
							pzi.Bestellmenge += weitere.Bestellmenge;
							Entfernen.Add(weitere);
						}
					}
				}

				// After merging, positions with an ordered quantity of 0 are removed as well; this
				// happens only when copying from MATA.
				foreach (PositionszeileItem pzi in Kopie.PositionszeileList)
					if (pzi.Bestellmenge == 0)
						Entfernen.Add(pzi);
			}

			foreach (PositionszeileItem pzi in Entfernen)
				Kopie.PositionszeileList.Remove(pzi);

			if (ArtVon == Kopfzeilenart.MATA)
			{
				Kopie.PositionszeileList.Sort(new MaterialerfassungPositionszeileComparer());

				for (int i = 0; i < Kopie.PositionszeileList.Count; i++)
				{
					PositionszeileItem pzi = (PositionszeileItem)Kopie.PositionszeileList[i];
					// Numbers the sorted positions 10, 20, 30 and so on.
					pzi.Positionsnummer = 10 + i * 10;
				}
			}

			// Saves the position changes. Update then stores the recomputed Auftragswert and saves
			// the positions again.
			Kopie.UpdatePositionszeilen();
			Kopie.Update();

			return new KopfzeileItemView((KopfzeileItem)Kopie);
		}

		public static int Archivieren(IDbConnection DbConnection, Common.Tabellennamen Tabellennamen, KopfzeileItemView Kopfzeile, Kopfzeilenart Art)
		{
			// Archives the header with this ID through ArchiviereAuftragCommand and returns the
			// command's scalar result as an int.
			ArchiviereAuftragCommand cmd = new ArchiviereAuftragCommand(DbConnection, Tabellennamen, Kopfzeile.ID, Art);

			return (int)cmd.ExecuteScalar();
		}

		/// <summary>
		/// Returns null when nothing is loaded. Otherwise it copies this header's stored state,
		/// using its own kind as the source kind.
		/// </summary>
		public KopfzeileItemView Copy(KontakteItemView NeuerKunde, Kopfzeilenart Art, bool CompressPositions, FirmenStammdaten FirmenStammdaten)
		{
			if (Empty)
				return null;

			return Copy(FirmenStammdaten, new KopfzeileItemView((KopfzeileItem)this), _Kopfzeilenart, NeuerKunde, Art, CompressPositions);
		}

		public static implicit operator KopfzeileItem(Kopfzeile obj)
		{
			// A null header converts to null; otherwise the attached KopfzeileItem is returned.
			return obj == null ? null : (KopfzeileItem)obj._DALItem;
		}

		/// <summary>
		/// Sums PositionswertNetto over all positions on the given basis. The header discount is
		/// not applied, and an empty list gives 0.
		/// </summary>
		public double NettoAuftragswert(Berechnungsgrundlage b)
		{
			double d = 0;

			foreach (PositionszeileItem pzi in PositionszeileList)
				d += pzi.PositionswertNetto(b);

			return d;
		}

		public double USTBetrag(Berechnungsgrundlage b)
		{
			// 0 when no header is attached; otherwise the sum of the per-rate VAT amounts, which
			// already include the header discount.
			if (Empty)
				return 0;

			double Betrag = 0;

			foreach (USTPosition gu in USTPositionen(b))
				Betrag += gu.Umsatzsteuerbetrag;

			return Betrag;
		}

		public double BruttoAuftragswert(Berechnungsgrundlage b)
		{
			double Brutto = 0;
			// Uses an empty array when Empty, because USTPositionen returns null in that case.
			foreach (USTPosition gu in Empty ? new USTPosition[0] : USTPositionen(b))
				Brutto += gu.Brutto;
			return Brutto;
		}

		public SortedList BruttoAuftragswerte(Berechnungsgrundlage b)
		{
			// BETRÄGE IN AUFTRAGSWÄHRUNG INDEXED ZUBRINGEN
			double BetragAW = BruttoAuftragswert(b);
			// Entry 0 of the currency view is the order currency and gets the gross amount
			// unchanged. Every other currency gets the amount times its conversion rate, rounded
			// by Betrag.Round. For example, 100 at rate 1.2 gives the rounded value of 120.
			Konstanten.WährungsView wv = new WährungsView(((KopfzeileItem)_DALItem).Währungskurs);
			SortedList OrderedBetrag = new SortedList();

			for (int i = 0; i < wv.Währungen.Count; i++)
				OrderedBetrag[wv.Währungen[i]] = i == 0 ? BetragAW : Betrag.Round(BetragAW * (double)wv.Umrechnungskurse[i]);

			return OrderedBetrag;
		}

		/// <summary>
		/// Builds a multi-line address block. It contains the Anrede line if present, then "Vorname
		/// Zuname", then Name2 and Name3 if present, the street (always a line, even when empty),
		/// and finally the line "Land PLZ Ort".
		/// </summary>
		public static string SetupAnschrift(FirmenStammdaten FirmenStammdaten, string UIDNr, string Anrede, string Zuname, string Vorname, string Name2, string Name3, string Strasse, string Land, string PLZ, string Ort, int Sprache)
		{
			string Anschrift = "";

			Anrede = Anrede.Trim();
		    UIDNr = "";
			UIDNr = UIDNr.Trim();

            // Form text 125 is the label placed before a tax ID, followed by a space when it is
            // not empty.
            string temp = FirmenStammdaten.Konfigurationen.Formulartext(125, Sprache).Wert.Trim();
			if (temp != "")
				temp += " ";

			Anschrift += UIDNr == "" ? "" : temp + UIDNr + "\n\n";
			Anschrift += Anrede == "" ? "" : Anrede + "\n";

			temp = Vorname.Trim() + " " + Zuname.Trim();
			Anschrift += temp.Trim() + "\n";

			Name2 = Name2.Trim();
			Name3 = Name3.Trim();
			Strasse = Strasse.Trim();
			Land = Land.Trim();
			PLZ = PLZ.Trim();
			Ort = Ort.Trim();

			string isoland = null;

			// Compares the Land against the nation constants' Bezeichnung without regard to case.
			// With several matches, the last one wins.
			foreach (KonstantenItemView civ in FirmenStammdaten.Konstanten.Nationen)
			{
				if (civ.Bezeichnung.ToLower() == Land.ToLower())
					isoland = civ.Wert;
			}

			Anschrift += Name2 == "" ? "" : Name2 + "\n";
			Anschrift += Name3 == "" ? "" : Name3 + "\n";
			Anschrift += Strasse + "\n";
			// For a known nation, Land is left out of the PLZ line and the constant's Wert is
			// added upper-cased on its own last line. For example, a constant with Wert "la" ends
			// the block with "LA".
			if (isoland == null)
				Anschrift += Land == "" ? "" : Land + " ";
			Anschrift += PLZ == "" ? "" : PLZ + " ";
			Anschrift += Ort;
			Anschrift += isoland == null ? "" : "\n" + isoland.ToUpper();

			return Anschrift;
		}

		/// <summary>
		/// Returns true as soon as two non-text positions have different Umsatzsteuer values. The
		/// first non-text position sets the reference, and an empty list or text-only list gives
		/// false.
		/// </summary>
		public bool VerschiedeneUSTSätze()
		{
			if (PositionszeileList.Count == 0)
				return false;

			double Währungssatz = -1;
			foreach (PositionszeileItem pzi in PositionszeileList)
			{
				if (pzi.Typ == PositionszeilenTyp.Textposition)
					continue;

				if (Währungssatz == -1)
					Währungssatz = pzi.Umsatzsteuer;

				if (pzi.Umsatzsteuer != Währungssatz)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Berechnet anhand der Positionszeilen und fügt Rabatte am Auftragskopf und Positionszeilen hinzu
		/// </summary>
        /// <param name="b">gibt an, ob Bestell- oder Lieferungsmenge für die Berechnung zugrundeliegen soll</param>
        /// <returns>array, das die positionsweise Umsatzsteuerbeträge und die zu verrechnenden USTSätze beinhaltet</returns>
		public USTPosition[] USTPositionen(Berechnungsgrundlage b)
		{
			if (Empty)
				return null;

			// Net amounts are summed per VAT rate. The SortedList orders the groups by ascending
			// rate, which decides the group that receives a fixed discount.
			SortedList OrderedAmounts = new SortedList();

			foreach (PositionszeileItem pzi in PositionszeileList)
			{
				if (pzi.Typ == PositionszeilenTyp.Textposition)
					continue;

                // Positions with a zero net value create no VAT group.
                if (pzi.PositionswertNetto(b) == 0)
                {
                    continue;
                }

				if (!OrderedAmounts.ContainsKey(pzi.Umsatzsteuer))
					OrderedAmounts[pzi.Umsatzsteuer] = 0.0;

				OrderedAmounts[pzi.Umsatzsteuer] = (double)OrderedAmounts[pzi.Umsatzsteuer] + pzi.PositionswertNetto(b);
			}
			double auftragsrabatt = ((KopfzeileItem)_DALItem).Auftragsrabatt;
			//Sonderbehandlung bei BN-Preisen
			bool bnPreis = ((KopfzeileItem)_DALItem).BN_Preis;
			// A fixed discount assumes a single VAT group, which Update ensures by clearing the
			// discount when rates differ.
			if (auftragsrabatt > 0)
				System.Diagnostics.Debug.Assert(OrderedAmounts.Count == 1);

			USTPosition[] Positionen = new USTPosition[OrderedAmounts.Keys.Count];

			int j = 0;
			foreach (DictionaryEntry de in OrderedAmounts)
			{
				double Rate = (double)de.Key;
				double Amount = (double)de.Value;

				if (bnPreis)
				{
					// der Auftragsrabatt ist ein Bruttobetrag: nur der Nettoanteil mindert die Bemessungsgrundlage
					if (auftragsrabatt > 0)
					{
						// With BN prices, the fixed discount counts as gross, so only its net part
						// is subtracted. For example, a discount of 120 at a rate of 20 removes
						// 100. It is then set to 0 so that only the first group is reduced.
						Amount = Amount - auftragsrabatt * 100 / (100 + Rate);
						auftragsrabatt = 0;
					}
					if (auftragsrabatt < 0)
					{
						// A negative Auftragsrabatt is a percentage applied to every group. For
						// example, -5 leaves 95% of each amount.
						Amount = Amount * (100 + auftragsrabatt) / 1d / 100;
					}
				}
				else
				{

					if (auftragsrabatt > 0)
					{
						// Without BN prices, the fixed amount is subtracted from the first group's
						// net amount. For example, 200 - 50 = 150.
						Amount = Amount - auftragsrabatt;
						auftragsrabatt = 0;
					}

					if (auftragsrabatt < 0)
					{
						Amount = Amount * (100 + auftragsrabatt) / 1d / 100;
					}

				}
				// One USTPosition per rate; the array length equals the number of distinct rates.
				Positionen[j++] = new USTPosition(Amount, Rate);
			}

			return Positionen;
		}

		/// <summary>
		/// Takes the next document number for the type from the company's server connection.
		/// </summary>
		public static int GetBelegnummer(FirmenStammdaten FirmenStammdaten, Belegart Belegart)
		{
			return GetBelegnummer(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen, Belegart);
		}

		public static int GetBelegnummer(IDbConnection DbConnection, Common.Tabellennamen Tabellennamen, Belegart Belegart)
		{
			// Reads the document-number configuration for this type and creates it from the
			// standard configuration when it is missing.
			Konfiguration.Konfiguration b = new DAL.Konfiguration.Konfiguration(DbConnection, Tabellennamen);
			b.Refresh(KonfigurationKennung.Kundendatenkonfigurationen, (int)Belegart);
			if (b.Empty)
				b.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.Kundendatenkonfigurationen], (int)Belegart);

			IntegerKonfigurationItem bi = new IntegerKonfigurationItem(b);

			// The command receives the current configured value and returns the number to use.
			// That number is stored back into the configuration.
			GetBelegNummerCommand cmd = new GetBelegNummerCommand(DbConnection, Tabellennamen, Belegart, bi.Value);
			bi.Value = (int)cmd.ExecuteScalar();

			// A failed save of the configuration is ignored; the new number is still returned.
			try
			{
				b.Update();
			}
			catch (Exception)
			{
			}

			return bi.Value;
		}

		public static DataSet Beleg(IDbConnection DbConnection, Common.Tabellennamen Tabellennamen, Guid BelegID, Belegart _Belegart)
		{
			// Fills a new DataSet with the data for one document ID and type, as defined by
			// BelegDataAdapter.
			BelegDataAdapter da = new BelegDataAdapter(DbConnection, Tabellennamen, _Belegart);

			da.SetupFetch(BelegID);

			DataSet ds = new DataSet();

			da.Fill(ds);

			return ds;
		}

		public static DataSet SammelBeleg(IDbConnection DbConnection,Common.Tabellennamen Tabellennamen, Guid BelegID, Belegart _Belegart)
		{
			// Same as Beleg, but filled through SammelBelegDataAdapter.
			SammelBelegDataAdapter da = new SammelBelegDataAdapter(DbConnection, Tabellennamen, _Belegart);

			da.SetupFetch(BelegID);

			DataSet ds = new DataSet();

			da.Fill(ds);

			return ds;
		}


		protected static void GetCommonBelegInfo(FirmenStammdaten FirmenStammdaten, int Sprache, out string Werbetext, out double AbstandVorÜberschrift, out double FensterkuvertPosX, out double FensterkuvertPosY)
		{
			// The window-envelope offset and the spacing above the heading are stored page
			// settings per company name. The advertising text depends on the language.
			Point ptFensterkuvert = DAL.Common.Reports.StorablePageSettings.GetFensterkuvertMargin(FirmenStammdaten.Bezeichnung);

			Werbetext = FirmenStammdaten.Konfigurationen.Werbetext(Sprache).Wert;
			FensterkuvertPosX = ptFensterkuvert.X;
			FensterkuvertPosY = ptFensterkuvert.Y;
			AbstandVorÜberschrift = DAL.Common.Reports.StorablePageSettings.GetAbstandVorÜberschrift(FirmenStammdaten.Bezeichnung);
		}

		protected string Bankverbindungstext
		{
			get
			{
				KopfzeileItem ki = (KopfzeileItem)this;

				// Uses the header's own bank text when it is set. Otherwise it loads the customer
				// and uses the customer's extra data, and then the company default.
				if ( ki.Bankverbindungstext != KonstantenItemView.Leer )
				{
					return ki.Bankverbindungstext.Wert;
				}
				else
				{
					// This fallback path reads the customer from the database on every access, and
					// GetCommonZusatztext can read the property twice.
					Kontakte.Kontakt kunde = new DAL.Kontakte.Kontakt(FirmenStammdaten);
					kunde.Refresh(ki.Kunde.Nummer, FetchDirection.Equal);

					Kontakte.KundenzusatzdatenItem k = kunde.Kundenzusatzdaten;
					if (k != null)
						return k.Bankverbindungstext.Wert;
					else
						return FirmenStammdaten.Standardwerte[KonstantenKennung.Bankverbindungstext].Wert;
				}
			}
		}

		protected string GetCommonZusatztext(BelegKonfigurationItemView Beleg, string Formulartext)
		{
			KopfzeileItem ki = (KopfzeileItem)this;

			String conditions = "";

			// Form texts 122 to 124 are the labels for payment, delivery and shipping. Texts 176
			// and 177 are passed to the payment-term formatter as its day and discount words.
			string strZahlungsbedingungstext = FirmenStammdaten.Konfigurationen.Formulartext(122, ki.Sprache.Nummer).Wert.Trim();
			string strLieferbedingungstext = FirmenStammdaten.Konfigurationen.Formulartext(123, ki.Sprache.Nummer).Wert.Trim();
			string strVersandartTitel = FirmenStammdaten.Konfigurationen.Formulartext(124, ki.Sprache.Nummer).Wert.Trim();

			string Tage = FirmenStammdaten.Konfigurationen.Formulartext(176, ki.Sprache.Nummer).Wert.Trim();
			string Skonto = FirmenStammdaten.Konfigurationen.Formulartext(177, ki.Sprache.Nummer).Wert.Trim();

			if (strZahlungsbedingungstext != "") strZahlungsbedingungstext += " ";
			if (strLieferbedingungstext != "") strLieferbedingungstext += " ";
			if (strVersandartTitel != "") strVersandartTitel += " ";
		
			// Each condition is added only when the document configuration enables it and the text
			// is not blank. Each starts with "\n", and the leading one is removed at the end. For
			// example, delivery and shipping only give "L text\nV text".
			if (Beleg[BelegKonfigId.Zahlungsbedingung] && ki.Zahlungsbedingung.Bezeichnung.Trim() != "")
			{
				ZahlungsbedingungenItemView zbiv = new ZahlungsbedingungenItemView(ki.Zahlungsbedingung);

				conditions += "\n" + strZahlungsbedingungstext + zbiv.ToStringSprache(Tage, Skonto);
			}

			if (Beleg[BelegKonfigId.Lieferbedingung] && ki.Lieferbedingung.Bezeichnung.Trim() != "")
				conditions += "\n" + strLieferbedingungstext + ki.Lieferbedingung.Bezeichnung;

			if (Beleg[BelegKonfigId.Versandart] && ki.Versandart.Bezeichnung.Trim() != "")
				conditions += "\n" + strVersandartTitel + ki.Versandart.Bezeichnung;

			if (Beleg[BelegKonfigId.Bankverbindung] && Bankverbindungstext.Trim() != "")
				conditions += "\n" + Bankverbindungstext;

			if (Formulartext.Trim() != "")
				conditions += "\n" + Formulartext;

			if (conditions.Length > 1)
				if (conditions.Substring(0, 1) == "\n")
					conditions = conditions.Substring(1);

			return conditions;
		}

		protected string GetPositionszeilenXML(Belegart _Belegart, Berechnungsgrundlage _Berechnungsgrundlage, Konstanten.KonstantenItemView _Sprache)
		{
			XmlDocument doc = new XmlDocument();
			// Each position appends one `Pos` element under `Root`, and the serialized XML is
			// returned.
			doc.LoadXml("<Root/>");

			SetupPositionszeilenXML(doc, _Belegart, _Berechnungsgrundlage, _Sprache);

			return doc.InnerXml;
		}

		protected void SetupPositionszeilenXML(XmlDocument doc, Belegart _Belegart, Berechnungsgrundlage _Berechnungsgrundlage, Konstanten.KonstantenItemView _Sprache)
		{
			foreach (PositionszeileItem pi in PositionszeileList)
				SetupPositionszeileXML(doc, pi, _Belegart, _Berechnungsgrundlage, FirmenStammdaten, _Sprache);
		}

		protected static void SetupPositionszeileXML(XmlDocument doc, PositionszeileItem pi, Belegart _Belegart, Berechnungsgrundlage _Berechnungsgrundlage, FirmenStammdaten FirmenStammdaten, Konstanten.KonstantenItemView _Sprache)
		{
			// Text blocks tied to a document type (AUFB, ANGE, LIEF, RECH, BEST) are printed only
			// on that document type. All other positions are always printed.
			switch (pi.Textbaustein.Kennung)
			{
				case "AUFB":
					if (_Belegart != Belegart.BA) return;
					break;
				case "ANGE":
					if (_Belegart != Belegart.AN) return;
					break;
				case "LIEF":
					if (_Belegart != Belegart.LS) return;
					break;
				case "RECH":
					if (_Belegart != Belegart.RE) return;
					break;
				case "BEST":
					if (_Belegart != Belegart.BE) return;
					break;
			}
            
			pi.UpdateArtikelfremdsprachen(_Sprache);

			XmlElement el = doc.CreateElement("Pos");

			double Menge = ((int)_Berechnungsgrundlage == (int)Berechnungsgrundlage.Bestellmenge ? pi.Bestellmenge : pi.Liefermenge); 

			// Text-block positions and "POS" markers print with quantity 0. Other positions print
			// the ordered or delivered quantity depending on the basis.
			switch(pi.Textbaustein.Kennung)
			{
				case "AUFB":
				case "ANGE":
				case "LIEF":
				case "RECH":
				case "BEST":
				case "POS":
					el.SetAttribute("m", "0");
					break;
				default:
					// Numbers are formatted with the current culture, and a decimal comma is
					// turned into a dot so the XML always uses dot decimals.
					el.SetAttribute("m", Menge.ToString().Replace(",", "."));
					break;
			}

			el.SetAttribute("nks", pi.Nachkommastellen.ToString().Replace(",", "."));
			el.SetAttribute("me", pi.FremdSprachenMengenEinheit == "" ? " " : pi.FremdSprachenMengenEinheit);

			// Page breaks, position markers and subtotals are sent as reserved article numbers
			// instead of a real article number.
			if ( pi.Textbaustein.Kennung == "PAGE" )
				el.SetAttribute("an", "__PAGE__BREAK__");
			else if ( pi.Textbaustein.Kennung == "POS" )
				el.SetAttribute("an", "__POS__");
			else if (pi.Textbaustein.Kennung == "ZWISU")
				el.SetAttribute("an", "__ZWISU__");
			else 
				el.SetAttribute("an", pi.Artikel.ArtikelnummerDB);

			el.SetAttribute("p", pi.Preis.ToString().Replace(",", "."));
			el.SetAttribute("pp", pi.Positionspreis(_Berechnungsgrundlage).ToString().Replace(",", "."));
			el.SetAttribute("vm", pi.Verrechnungsmenge.ToString().Replace(",", "."));
			el.SetAttribute("ID", pi.ID.ToString());
			el.SetAttribute("sl", "");

			// "sl" holds the piece-length text when the position has piece lengths, otherwise the
			// trimmed production ID, and otherwise stays empty.
			if (pi.Stücklängen.GesamtMenge != 0)
			{
				DAL.Lagerbuchhaltung.Stücklängen si = new DAL.Lagerbuchhaltung.Stücklängen(FirmenStammdaten);
				si.Refresh(pi.Stücklängen);

				if (!si.Empty)
					el.SetAttribute("sl", ((StücklängenItem)si).Text);
			}
			else
			{
				if (pi.ProduktionsID.Trim() != "")
					el.SetAttribute("sl", pi.ProduktionsID.Trim());
			}

			el.SetAttribute("sr", pi.Sonderrabatt.ToString().Replace(",", "."));
			el.SetAttribute("srw", pi.SonderrabattWert(_Berechnungsgrundlage).ToString().Replace(",", "."));
			el.SetAttribute("kr", pi.Konditionenrabatt.ToString().Replace(",", "."));
			el.SetAttribute("krw", pi.KonditionenrabattWert(_Berechnungsgrundlage).ToString().Replace(",", "."));
			el.SetAttribute("bs", pi.BiersteuerWert(_Berechnungsgrundlage).ToString().Replace(",", "."));

			if (pi.Artikel != null && pi.Artikel.Warengruppe != null)
				el.SetAttribute("wg", pi.Artikel.Warengruppe);
			else
				el.SetAttribute("wg", "");

			// Single documents always send delivery note number "0".
			string lsn = "0";
			el.SetAttribute("lsn", lsn);

			DateTime Lieferdatum;
			try
			{
				//Lieferdatum wird im SammelBeleg KOPFZEILE bei MATA im Textfeld geführt
				Lieferdatum = System.Convert.ToDateTime(pi.Teilprojekt);
			}

			catch
			{
				Lieferdatum = new DateTime(2000, 01, 01);
			}

			string lsnd = Lieferdatum.ToString("yyyy-MM-dd");
			el.SetAttribute("lsnd", lsnd);


			doc.DocumentElement.AppendChild(el);
		}

		/// <summary>
		/// Collective-invoice variant: the quantities, the delivery note number and its date are
		/// passed in per delivery instead of being read from the position.
		/// </summary>
		protected static void SetupSammelrechnungPositionszeileXML(XmlDocument doc, PositionszeileItem pi, double Bestellmenge, double Liefermenge, Belegart _Belegart, Berechnungsgrundlage _Berechnungsgrundlage, FirmenStammdaten FirmenStammdaten, int Lieferscheinnummer, DateTime Lieferscheindatum, Konstanten.KonstantenItemView _Sprache)
		{
			switch (pi.Textbaustein.Kennung)
			{
				case "AUFB":
					if (_Belegart != Belegart.BA) return;
					break;
				case "ANGE":
					if (_Belegart != Belegart.AN) return;
					break;
				case "LIEF":
					if (_Belegart != Belegart.LS) return;
					break;
				case "RECH":
					if (_Belegart != Belegart.RE) return;
					break;
				case "BEST":
					if (_Belegart != Belegart.BE) return;
					break;
			}
            
			pi.UpdateArtikelfremdsprachen(_Sprache);

			XmlElement el = doc.CreateElement("Pos");

			double Menge = ((int)_Berechnungsgrundlage == (int)Berechnungsgrundlage.Bestellmenge ? Bestellmenge : Liefermenge); 

			switch(pi.Textbaustein.Kennung)
			{
				case "AUFB":
				case "ANGE":
				case "LIEF":
				case "RECH":
				case "BEST":
				case "POS":
					el.SetAttribute("m", "0");
					break;
				default:
					el.SetAttribute("m", Menge.ToString().Replace(",", "."));
					break;
			}

			el.SetAttribute("nks", pi.Nachkommastellen.ToString().Replace(",", "."));
			el.SetAttribute("me", pi.FremdSprachenMengenEinheit == "" ? " " : pi.FremdSprachenMengenEinheit);

			if ( pi.Textbaustein.Kennung == "PAGE" )
				el.SetAttribute("an", "__PAGE__BREAK__");
			else if ( pi.Textbaustein.Kennung == "POS" )
				el.SetAttribute("an", "__POS__");
			else if (pi.Textbaustein.Kennung == "ZWISU")
				el.SetAttribute("an", "__ZWISU__");
			else 
				el.SetAttribute("an", pi.Artikel.ArtikelnummerDB);

			el.SetAttribute("p", pi.Preis.ToString().Replace(",", "."));

			// The position value and the discounts are computed from the passed quantity, not from
			// the item's own totals. The special discount is derived after the condition discount,
			// which is passed into it.
			double posWertGesamt = Position.Positionspreis(pi.Preis, Menge, pi.Verrechnungsmenge);
			double kondRabatt = Position.KonditionenrabattWert(posWertGesamt, pi.Konditionenrabatt);
			double sonderRabatt = Position.SonderrabattWert(posWertGesamt, kondRabatt, pi.Sonderrabatt);
			double biersteuer = Position.BiersteuerWert(posWertGesamt, Menge, pi.Biersteuer);

			el.SetAttribute("pp", posWertGesamt.ToString().Replace(",", "."));
			el.SetAttribute("vm", pi.Verrechnungsmenge.ToString().Replace(",", "."));
			el.SetAttribute("ID", pi.ID.ToString());
			el.SetAttribute("sl", "");

			if (pi.Stücklängen.GesamtMenge != 0)
			{
				DAL.Lagerbuchhaltung.Stücklängen si = new DAL.Lagerbuchhaltung.Stücklängen(FirmenStammdaten);
				si.Refresh(pi.Stücklängen);

				if (!si.Empty)
					el.SetAttribute("sl", ((StücklängenItem)si).Text);
			}
			else
			{
				if (pi.ProduktionsID.Trim() != "")
					el.SetAttribute("sl", pi.ProduktionsID.Trim());
			}

			el.SetAttribute("sr", pi.Sonderrabatt.ToString().Replace(",", "."));
			el.SetAttribute("srw", sonderRabatt.ToString().Replace(",", "."));
			el.SetAttribute("kr", pi.Konditionenrabatt.ToString().Replace(",", "."));
			el.SetAttribute("krw", kondRabatt.ToString().Replace(",", "."));
			el.SetAttribute("bs", biersteuer.ToString().Replace(",", "."));

			if (pi.Artikel != null && pi.Artikel.Warengruppe != null)
				el.SetAttribute("wg", pi.Artikel.Warengruppe);
			else
				el.SetAttribute("wg", "");

			el.SetAttribute("lsn", System.Convert.ToString(Lieferscheinnummer));
			// Unlike the single-document variant, the date here includes the time.
			string lsnd = Lieferscheindatum.ToString("yyyy-MM-dd hh:mm:ss");
			el.SetAttribute("lsnd", lsnd);

			doc.DocumentElement.AppendChild(el);
		}

		/// <summary>
		/// Returns one view per position in list order. It can optionally be re-sorted with the
		/// material-entry comparer.
		/// </summary>
		public PositionszeileItemView[] PositionszeileItemViewList(bool SortiertNachArtikelnummer)
		{
			ArrayList PositionenList = new ArrayList();

			foreach (PositionszeileItem pzi in this.PositionszeileList)
				PositionenList.Add(new PositionszeileItemView(pzi));
			
			if (SortiertNachArtikelnummer)
				PositionenList.Sort(new MaterialerfassungPositionszeileComparer());

			return (PositionszeileItemView[])PositionenList.ToArray(typeof(PositionszeileItemView));
		}

		/// <summary>
		/// Merges views with equal Artikelnummer, _Preis and Text by adding up their ordered
		/// quantity and value. For example, X × 3 worth 15 and X × 2 worth 10 give X × 5 worth 25.
		/// </summary>
		public PositionszeileItemView[] CompressedPositionszeileItemViewList(bool SortiertNachArtikelnummer)
		{
			ArrayList OrderedList = new ArrayList();

			foreach (PositionszeileItem pzi in this.PositionszeileList)
			{
				bool new_entry = true;

				PositionszeileItemView piv = new PositionszeileItemView(pzi);
				foreach (PositionszeileItemView OrderedListItem in OrderedList)
					if (piv.Artikelnummer == OrderedListItem.Artikelnummer	&& piv._Preis == OrderedListItem._Preis && piv.Text == OrderedListItem.Text)
					{
						OrderedListItem._Bestellmenge += piv._Bestellmenge;
						OrderedListItem._Positionswert += piv._Positionswert;
						// A merged view no longer stands for a single position, so its ID, number
						// and date are cleared. GetPositionszeile cannot map it back.
						OrderedListItem.ID = Guid.Empty;
						OrderedListItem.Positionsnummer = null;
						OrderedListItem.Datum = DateTime.MinValue;
						new_entry = false;
						break;
					}

				if (new_entry)
					OrderedList.Add(piv);
			}

			if (SortiertNachArtikelnummer)
				OrderedList.Sort(new MaterialerfassungPositionszeileComparer());

			return (PositionszeileItemView[])OrderedList.ToArray(typeof(PositionszeileItemView));
		}

		/// <summary>
		/// Finds the position whose ID equals the view's ID, or returns null when there is none.
		/// </summary>
		public PositionszeileItem GetPositionszeile(PositionszeileItemView pziv)
		{
			foreach (PositionszeileItem pzi in this.PositionszeileList)
				if (pzi.ID == pziv.ID)
					return pzi;

			return null;
		}

		public new string Kundenname
		{
			// Gives "Zuname Vorname Name2 Name3", skipping empty parts, followed by the address on
			// a new line.
			get
			{
				KopfzeileItem ki = (KopfzeileItem)_DALItem;

				string Support = ki.Zuname;
				if (ki.Vorname.Length > 0)
					Support += " " + ki.Vorname;
				if (ki.Name2.Length > 0)
					Support += " " + ki.Name2;
				if (ki.Name3.Length > 0)
					Support += " " + ki.Name3;
				if (Adresse.Length > 0)
					Support += "\n" + Adresse;
				return Support;
			}
		}

		public new string Adresse
		{
			// Gives "Land PLZ Ort, Strasse". For example, "", "1234", "Ort", "Weg 1" gives "1234
			// Ort, Weg 1". A space is always added before Ort, so the result is never empty.
			get
			{
				KopfzeileItem ki = (KopfzeileItem)_DALItem;

				string Support = "";

				if (ki.Land != "")
					Support += ki.Land + " ";

				if (ki.PLZ != "")
					Support += ki.PLZ;

				Support += " " + ki.Ort;

				if (ki.Strasse.Length > 0)
					Support += ", " + ki.Strasse;
				return Support;
			}
		}

		public KopfzeileItem KopfzeileItem
		{
			get
			{
				// Same as the implicit conversion, but without the null check on the header
				// object.
				return (KopfzeileItem)_DALItem;
			}
		}

		/// <summary>
		/// die Auftragsart der Kopfzeile
		/// </summary>
		public KonstantenItemView Auftragsart
		{
			get { return ((KopfzeileItem)_DALItem).Auftragsart; }
		}

		/// <summary>
		/// die Zahl der Lieferscheine, die gedruckt werden
		/// </summary>
		public int Anzahl_Lieferscheine
		{
			get { return ((KopfzeileItem)_DALItem).Anzahl_Lieferscheine; }
		}
	}

	#endregion
}
