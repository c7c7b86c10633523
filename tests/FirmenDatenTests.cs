/*
 * Seeds a test company's tables with direct inserts, opens the company facade and checks the lists
 * it returns, including their counts, filters, paging direction, sort column and description text.
 * xUnit builds a new instance of this class for each test, so every test gets its own Firma, which
 * Dispose releases afterwards. The pattern is always the same: insert constants, addresses and
 * articles, insert the rows that reference their IDs, then call Öffnen and query fd. Helpers
 * return the generated IDs so later rows can point at them, and the Kontakt and ArtikelView
 * helpers read rows back into the item views that several list methods take as filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Aktivitäten;
using DAL.Artikel;
using DAL.Artikel.DBAL;
using DAL.Auftrag;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Einkaufskonditionen;
using DAL.Konfiguration;
using DAL.Lagerbuchhaltung;
using DAL.Rechnungsanschriften;
using DAL.Rechnungsjournal;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Verkaufskonditionen;
using DAL.Vertreterprovisionen;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// The company facade FirmenDaten (006): created as ML-Soft creates it for the company, it hands every screen its lists.
	/// One test a list (area-2 §1a F0–F17) on the test company.
	/// </summary>
	public class FirmenDatenTests : IDisposable
	{
		/// <summary>
		/// Created once per test instance together with the class, and released in Dispose after
		/// each test.
		/// </summary>
		private readonly Firma f = new Firma();
		/// <summary>
		/// Stays null until Öffnen runs, so every test that uses fd must call Öffnen first.
		/// </summary>
		private FirmenDaten fd;
		public void Dispose() { f.Dispose(); }

		/// <summary>
		/// Builds the facade from the company's database, company item, table names and master data
		/// for the given user, stores it in fd and returns it; each test finishes seeding its rows
		/// before calling it.
		/// </summary>
		private FirmenDaten Öffnen()
		{
			return fd = new FirmenDaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Administrator");
		}

		/// <summary>
		/// Inserts a constant whose Bezeichnung also serves as its Wert, and returns the new ID so
		/// other rows can reference it, for example as a goods group, price list, currency or
		/// status.
		/// </summary>
		private Guid Konstante(string Kennung, int Nummer, string Bezeichnung)
		{
			Guid id = Guid.NewGuid();
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Konstanten + "] (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES ('"
				+ id + "', '" + Kennung + "', " + Nummer + ", '" + Bezeichnung + "', '" + Bezeichnung + "', 0)");
			return id;
		}

		/// <summary>
		/// Inserts an address with the given number and names and fixed filler values elsewhere;
		/// MatchCode is the surname in upper case. Lists that show a contact combine surname and
		/// first name with a space between them.
		/// </summary>
		private Guid Adresse(int Nummer, string Zuname, string Vorname)
		{
			Guid ID = Guid.NewGuid();
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Adressen + "] (ID, Nummer, MatchCode, Titel, Anrede, Zuname, Vorname, Strasse, Land, PLZ, Ort, Name2, Name3, Telefon, Telefon2, Mobiltelefon, Fax, eMail, Homepage, [PersönlicheAnrede], Adressgruppe, Adressart, Bemerkung, [Gelöscht], WerbeCodes, WichtigeBemerkung, FibuKZ)"
				+ " VALUES ('" + ID + "', " + Nummer + ", '" + Zuname.ToUpper() + "', '', 'Herr', '" + Zuname + "', '" + Vorname + "', 'Hauptstraße 1', 'A', '1010', 'Wien', '', '', '01 234', '', '', '', '', '', '', '', 'K', '', 0, '', 0, 0)");
			return ID;
		}

		/// <summary>
		/// Reads the address row back and wraps it as a contact view for the filter arguments;
		/// t.Rows[0] throws if no row has that ID.
		/// </summary>
		private KontakteItemView Kontakt(Guid ID)
		{
			var t = new System.Data.DataTable();
			using (var r = new DBAL.SQL.Client.SqlCommand("SELECT * FROM [" + f.Tabellennamen.Adressen + "] WHERE ID = '" + ID + "'", f.Server).ExecuteReader()) t.Load(r);
			return new KontakteItemView(t.Rows[0]);
		}

		/// <summary>
		/// Inserts an active, undeleted article whose number is stored in the converter's database
		/// form and whose code is "C" followed by the number.
		/// </summary>
		private Guid Artikel(int Nummer, string Bezeichnung, Guid Warengruppe)
		{
			Guid id = Guid.NewGuid();
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Artikel + "] (ID, Artikelnummer, MatchCode, Bezeichnung, Artikelcode, Warengruppe, Lagerplatz, Einstandspreis, [Gelöscht], Aktiv) VALUES ('"
				+ id + "', '" + DAL.Artikel.ArtikelnummerConverter.ToDBValue(Nummer.ToString()) + "', '" + Bezeichnung.ToUpper() + "', '" + Bezeichnung + "', 'C" + Nummer + "', '"
				+ Warengruppe + "', 'A01', 1, 0, 1)");
			return id;
		}

		/// <summary>
		/// Same read-back as Kontakt, but for an article row, so the piece-length list can be
		/// filtered by a real article view.
		/// </summary>
		private ArtikelItemView ArtikelView(Guid ID)
		{
			var t = new System.Data.DataTable();
			using (var r = new DBAL.SQL.Client.SqlCommand("SELECT * FROM [" + f.Tabellennamen.Artikel + "] WHERE ID = '" + ID + "'", f.Server).ExecuteReader()) t.Load(r);
			return new ArtikelItemView(t.Rows[0]);
		}

		/// <summary>
		/// Turns Guid.Empty into an SQL NULL so optional references stay empty; for example, quote
		/// headers seeded without status or invoice kind get NULL in both columns.
		/// </summary>
		private static string G(Guid id) { return id == Guid.Empty ? "NULL" : "'" + id + "'"; }

		/// <summary>
		/// Replaces the $NAME$ placeholders with this company's real table names; statements built
		/// from Tabellennamen properties go straight to ExecuteSQLQuery instead.
		/// </summary>
		private void Sql(string Statement)
		{
			f.Server.ExecuteSQLQuery(f.Tabellennamen.ReplaceTablenames(Statement));
		}

		[Fact]
		public void OpensTheCompanyWithTheListAdaptersOnTheTableVersions()
		{
			// The version row has to exist before the facade is opened, because the article
			// adapter's version of 3 is checked against it below.
			f.Server.ExecuteSQLQuery("INSERT INTO master_tabellenversionen (Tabellenname, Version) VALUES ('" + f.Tabellennamen.Artikel + "', 3)");
			Öffnen();
			Tabellennamen t = f.Tabellennamen;
			// Each of these ten tables must have an adapter registered once the facade is open.
			foreach (string Tabelle in new[] { t.Adressen, t.Artikel, t.Rechnungsanschriften, t.Rechnungsjournal, t.Kundenkonten, t.OffenePosten, t.Provisionen, t.Lagerbewegungen, t.Stücklängen, t.Textbausteine })
				Assert.NotNull(fd.GetDataAdapter(Tabelle));
			Assert.IsType<ArtikelViewDataAdapter>(fd.GetDataAdapter(t.Artikel));
			Assert.Equal(3, fd.GetDataAdapter(t.Artikel).TableVersion);          // each adapter asks the master data for its table's version
			// The piece-length table has no version row, so its adapter reports -1.
			Assert.Equal(-1, fd.GetDataAdapter(t.Stücklängen).TableVersion);
			Assert.Equal("Muster GmbH", fd.Bezeichnung);
		}

		[Fact]
		public void PurchaseConditionsOfASupplierAreListed()
		{
			// One goods group and one price list are shared by both suppliers, so only the
			// supplier and the article tell the two condition rows apart.
			Guid wg = Konstante("WARENGRP", 7, "Fliesen"), pl = Konstante("PREISLISTE", 1, "Händler");
			Guid a1 = Artikel(1, "Fliese weiß", wg), a2 = Artikel(2, "Fliese schwarz", wg);
			Guid l20 = Adresse(20, "Lieferant", "Lisa"), l30 = Adresse(30, "Großhandel", "Gert");
			string ins = "INSERT INTO $EINKAUFSKONDITIONEN$ (ID, LieferantID, ArtikelID, PreislisteID, WarengruppeID) VALUES (NEWID(), ";
			Sql(ins + G(l20) + ", " + G(a1) + ", " + G(pl) + ", " + G(wg) + ")");
			Sql(ins + G(l30) + ", " + G(a2) + ", " + G(pl) + ", " + G(wg) + ")");
			Öffnen();

			// Supplier 20 owns one of the two rows, so Current returns just that row and leaves
			// out supplier 30's.
			EinkaufskonditionenViewList list = fd.EinkaufskonditionenViewList(20, FetchDirection.Current);
			Assert.Equal(1, list.Count);
			Assert.Equal("Fliese weiß", ((EinkaufskonditionenItemView)list[0]).Artikelbezeichnung);
			// Next starting from 20 moves to the next supplier that has conditions, which is 30
			// with the black tile.
			Assert.Equal("Fliese schwarz", ((EinkaufskonditionenItemView)fd.EinkaufskonditionenViewList(20, FetchDirection.Next)[0]).Artikelbezeichnung);
			Assert.Equal("Fliese weiß", ((EinkaufskonditionenItemView)fd.EinkaufskonditionenViewList(30, FetchDirection.Next)[0]).Artikelbezeichnung);   // after the last the first
		}

		[Fact]
		public void BillingAddressesOfACustomerAreListed()
		{
			// Both customers point to the same billing address 50, so the filter must be on
			// KundenID and not on AnschriftID.
			Guid k10 = Adresse(10, "Bauer", "Anna"), k11 = Adresse(11, "Huber", "Karl"), z = Adresse(50, "Zentrale", "Buchhaltung");
			string ins = "INSERT INTO $RECHNUNGSANSCHRIFTEN$ (ID, KundenID, AnschriftID, Zuname, Vorname, Strasse, Land, PLZ, Ort) VALUES (NEWID(), ";
			Sql(ins + G(k10) + ", " + G(z) + ", 'Zentrale', 'Buchhaltung', 'Ring 1', 'A', '1010', 'Wien')");
			Sql(ins + G(k11) + ", " + G(z) + ", 'Zentrale', 'Buchhaltung', 'Ring 1', 'A', '1010', 'Wien')");
			Öffnen();

			var list = fd.RechnungsanschriftenViewList(Kontakt(k10));
			Assert.Equal(1, list.Count);
			// Anschriftnummer is the number of the address that AnschriftID refers to (50), not
			// the customer's own number 10.
			Assert.Equal(50, ((RechnungsanschriftenItemView)list[0]).Anschriftnummer);
		}

		[Fact]
		public void InvoiceJournalIsListedAllOrByVariantAndNumberRange()
		{
			// Rows with a blank status and rows with status 'A' are mixed, and one invoice number
			// lies outside the 1000–1999 range.
			Guid euro = Konstante("WAEHRUNG", 1, "EUR"), einzel = Konstante("RECH_ART", 0, "Einzelrechnung");
			Guid k10 = Adresse(10, "Bauer", "Anna");
			string ins = "INSERT INTO $RECHNUNGSJOURNAL$ (ID, Status, Rechnungsnummer, Rechnungsdatum, KundenID, USTBetrag, Bruttowert, Währung, Rechnungsart, Zahlung) VALUES (NEWID(), ";
			Sql(ins + "' ', 1001, '02.01.2024', " + G(k10) + ", 20, 120, " + G(euro) + ", " + G(einzel) + ", 0)");
			Sql(ins + "'A', 1002, '03.01.2024', " + G(k10) + ", 10, 60, " + G(euro) + ", " + G(einzel) + ", 60)");
			Sql(ins + "' ', 2001, '04.01.2024', " + G(k10) + ", 2, 12, " + G(euro) + ", " + G(einzel) + ", 0)");
			Öffnen();

			// Without arguments there is no filter, so all three journal rows come back.
			Assert.Equal(3, fd.RechnungsjournalViewList().Count);
			// Invoice 2001 is out of range and 1002 has status 'A', so with this data the daily
			// variant keeps only 1001. The surname is joined in from the customer's address.
			RechnungsjournalViewList täglich = fd.RechnungsjournalViewList(1000, 1999, RechnungsjournalVariante.Täglich);
			Assert.Equal(new[] { 1001 }, täglich.Cast<RechnungsjournalItemView>().Select(r => r.Rechnungsnummer));
			Assert.Equal("Bauer", ((RechnungsjournalItemView)täglich[0]).Zuname);
			Assert.Equal(120, ((RechnungsjournalItemView)täglich[0]).Bruttowert);
			Assert.Equal("Täglich\nVon Rechnungsnummer 1000 bis 1999", täglich.Description);
			// The same range with the Alle variant returns only the 'A' row, 1002. The description
			// begins with the variant name followed by a line break.
			RechnungsjournalViewList alle = fd.RechnungsjournalViewList(1000, 1999, RechnungsjournalVariante.Alle);
			Assert.Equal(new[] { 1002 }, alle.Cast<RechnungsjournalItemView>().Select(r => r.Rechnungsnummer));
			Assert.StartsWith("Alle\n", alle.Description);
		}

		[Fact]
		public void CustomerAccountsOpenItemsAndCommissionsAreListed()
		{
			// Open items are seeded for two accounts: on account 10, invoice 1001 is partly paid
			// (120 with 20 paid) and 1002 is fully paid (60 of 60); invoice 1003 is on account 11.
			Guid euro = Konstante("WAEHRUNG", 1, "EUR"), art = Konstante("AUFTRAGART", 1, "Allgemein");
			Guid k10 = Adresse(10, "Bauer", "Anna"), k11 = Adresse(11, "Huber", "Karl"), v5 = Adresse(5, "Vertreter", "Otto");
			Sql("INSERT INTO $KUNDENKONTEN$ (ID, Konto, Beleg_Datum, Beleg_Nummer, AuftragsartID, Text, WährungID, Auftragswert, Kurs, Soll, Haben) VALUES (NEWID(), 10, '02.01.2024', 1001, "
				+ G(art) + ", 'Rechnung', " + G(euro) + ", 120, '1', 120, 0)");
			string op = "INSERT INTO $OFFENEPOSTEN$ (ID, Konto, Beleg_Datum, Beleg_Nummer, AuftragsartID, Text, WährungID, Auftragswert, Kurs, Soll, Haben, Zahlung, Mahnzahl, Fällig) VALUES (NEWID(), ";
			Sql(op + "10, '02.01.2024', 1001, " + G(art) + ", 'Rechnung', " + G(euro) + ", 120, '1', 120, 0, 20, 0, '01.02.2024')");
			Sql(op + "10, '03.01.2024', 1002, " + G(art) + ", 'Rechnung', " + G(euro) + ", 60, '1', 60, 0, 60, 0, '02.02.2024')");
			Sql(op + "11, '04.01.2024', 1003, " + G(art) + ", 'Rechnung', " + G(euro) + ", 30, '1', 30, 0, 0, 0, '03.02.2024')");
			Sql("INSERT INTO $PROVISIONEN$ (ID, VertreterID, KundenID, Rechnungsnummer, Rechnungsdatum, Provision, Positionswert, WährungID) VALUES (NEWID(), "
				+ G(v5) + ", " + G(k10) + ", 1001, '02.01.2024', 6, 100, " + G(euro) + ")");
			Öffnen();

			KundenKontoItemViewList konten = fd.KundenKontoViewList;
			Assert.Equal(1, konten.Count);
			Assert.Equal(120, ((KundenKontoItemView)konten[0]).Soll);

			// false leaves out settled items. Offen for 1001 is the 120 booked less the 20 paid,
			// which gives 100.
			OffenePostenViewList offen = fd.OffenePostenViewList(false, Kontakt(k10));
			Assert.Equal(new[] { 1001 }, offen.Cast<OffenePostenItemView>().Select(o => o.Beleg_Nummer));   // paid in full: not open
			Assert.Equal(100, ((OffenePostenItemView)offen[0]).Offen);
			// true also returns the settled item 1002, so account 10 has two rows; account 11's
			// item never shows up for this contact.
			Assert.Equal(2, fd.OffenePostenViewList(true, Kontakt(k10)).Count);

			ProvisionViewList provisionen = fd.ProvisionViewList;
			Assert.Equal(1, provisionen.Count);
			// Vertreter holds the representative address's number, 5, which is resolved from
			// VertreterID.
			Assert.Equal(5, ((ProvisionItemView)provisionen[0]).Vertreter);
			Assert.Equal(6, ((ProvisionItemView)provisionen[0]).Provision);
		}

		[Fact]
		public void CustomerInformationListsTheInvoicedPositionsOfTheCustomer()
		{
			// Customer 11's row is there to check that the list is filtered to the given contact.
			Guid k10 = Adresse(10, "Bauer", "Anna"), k11 = Adresse(11, "Huber", "Karl");
			string ins = "INSERT INTO $KUNDENINFO$ (ID, KundenID, Rechnungsnummer, Rechnungsdatum, Bezeichnung, Menge, Währung, Einzelpreis, Positionswert, Lieferscheinnummer, Positionsnummer, Artikelnummer, Konditionenrabatt, Sonderrabatt) VALUES (NEWID(), ";
			Sql(ins + G(k10) + ", 1001, '02.01.2024', 'Fliese weiß', 10, 'EUR', 20, 200, 0, 1, '00000000000000000001', 0, 0)");
			Sql(ins + G(k11) + ", 1002, '03.01.2024', 'Schraube', 5, 'EUR', 1, 5, 0, 1, '00000000000000000002', 0, 0)");
			Öffnen();

			KundeninfoViewList list = fd.Kundeninformationen(Kontakt(k10));
			Assert.Equal(1, list.Count);
			// A new customer-information list is sorted by Anfangsbuchstabe until a caller changes
			// it.
			Assert.Equal(KundeninfoViewListSortColumns.Anfangsbuchstabe, list.SortColumn);
		}

		/// <summary>
		/// Inserts a document header into the placeholder table given, with a fixed date and value.
		/// Status and invoice kind go through G, so Guid.Empty becomes NULL.
		/// </summary>
		private void Kopf(string Tabelle, int Verwaltungsnummer, Guid Kunde, string Zuname, Guid Status, Guid Rechnungsart)
		{
			Sql("INSERT INTO " + Tabelle + " (ID, KundenID, Status, Verwaltungsnummer, Auftragsdatum, Zuname, Vorname, Rechnungsart, Auftragswert) VALUES (NEWID(), "
				+ G(Kunde) + ", " + G(Status) + ", " + Verwaltungsnummer + ", '02.01.2024', '" + Zuname + "', '', " + G(Rechnungsart) + ", 100)");
		}

		[Fact]
		public void DocumentHeadersAreListedByKindCustomerInvoiceKindAndStatus()
		{
			// The status constants carry the numbers 20 and 25, and the status-range arguments
			// below select by these numbers.
			Guid erfasst = Konstante("LEITKZ", 20, "Auftrag erfasst"), journal = Konstante("LEITKZ", 25, "Journalsatz erstellt");
			Guid einzel = Konstante("RECH_ART", 0, "Einzelrechnung"), sammel = Konstante("RECH_ART", 1, "Sammelrechnung");
			Guid k10 = Adresse(10, "Bauer", "Anna"), k11 = Adresse(11, "Huber", "Karl");
			Kopf("$AUFTRÄGE$", 1, k10, "Bauer", erfasst, einzel);
			Kopf("$AUFTRÄGE$", 2, k11, "Huber", journal, sammel);
			Kopf("$AUFTRÄGE$", 3, k10, "Bauer", journal, einzel);
			Kopf("$ARCHIVAUFTRÄGE$", 4, k10, "Bauer", journal, einzel);
			Kopf("$ANGEBOTE$", 5, k10, "Bauer", Guid.Empty, Guid.Empty);
			Kopf("$ARCHIVANGEBOTE$", 6, k11, "Huber", Guid.Empty, Guid.Empty);
			Kopf("$BESTELLUNGEN$", 7, k11, "Huber", Guid.Empty, Guid.Empty);
			Kopf("$MATERIAL$", 8, k10, "Bauer", Guid.Empty, Guid.Empty);
			Öffnen();
			KontakteItemView bauer = Kontakt(k10);
			// Sorts the Verwaltungsnummer values so the assertions do not depend on the order of
			// the list; each header's number shows which table and row it came from.
			Func<KopfzeileViewList, int[]> nummern = l => l.Cast<KopfzeileItemView>().Select(k => k.Verwaltungsnummer).OrderBy(n => n).ToArray();

			KopfzeileViewList aufträge = fd.AuftragViewList(bauer, false);
			Assert.Equal(new[] { 1, 3 }, nummern(aufträge));
			Assert.Equal("Aufträge von " + bauer.Name, aufträge.Description);
			// Without a contact, all three current orders are returned; the archived order 4 only
			// appears when the archive flag is true.
			Assert.Equal(new[] { 1, 2, 3 }, nummern(fd.AuftragViewList(false)));
			Assert.Equal("Aufträge", fd.AuftragViewList(false).Description);
			Assert.Equal(new[] { 4 }, nummern(fd.AuftragViewList(true)));
			// With all addresses and the collective-invoice kind, only order 2 matches.
			Assert.Equal(new[] { 2 }, nummern(fd.AuftragViewList(KontakteItemView.AlleAdressen, sammel, false)));
			// Status range 25–25 leaves out order 1 (status 20), and the single-invoice kind
			// leaves out order 2, so only 3 remains.
			Assert.Equal(new[] { 3 }, nummern(fd.AuftragViewList(bauer, einzel, false, 25, 25)));
			Assert.Equal(new[] { 3 }, nummern(fd.KopfzeileViewList(Kopfzeilenart.Auftrag, einzel, 25)));
			Assert.Equal(new[] { 1, 2, 3 }, nummern(fd.KopfzeileViewList(Kopfzeilenart.Auftrag)));
			// With 2 and 3, only headers 2 and 3 come back. Adding the single-invoice kind and
			// status 25 on the next line removes 2 as well.
			Assert.Equal(new[] { 2, 3 }, nummern(fd.KopfzeileViewList(Kopfzeilenart.Auftrag, 2, 3)));
			Assert.Equal(new[] { 3 }, nummern(fd.KopfzeileViewList(Kopfzeilenart.Auftrag, einzel, 2, 3, 25, 25)));

			Assert.Equal(new[] { 5 }, nummern(fd.AngebotViewList(bauer, false)));
			Assert.Equal(new[] { 6 }, nummern(fd.KopfzeileViewList(Kopfzeilenart.Archivangebot)));
			Assert.Equal("Archivierte Angebote", fd.KopfzeileViewList(Kopfzeilenart.Archivangebot).Description);
			// No-address does not limit the order list to a customer here: header 7 belongs to
			// customer 11 and is still returned.
			Assert.Equal(new[] { 7 }, nummern(fd.BestellViewList(KontakteItemView.KeineAdresse)));
			Assert.Equal(new[] { 8 }, nummern(fd.MaterialViewList(bauer)));
			// The generic header list returns null for the material kind, so material headers can
			// only be reached through MaterialViewList.
			Assert.Null(fd.KopfzeileViewList(Kopfzeilenart.Material));
		}

		[Fact]
		public void FinishedOrdersAreTheOrdersWithTheJournalWritten()
		{
			// Only order 2 is in the journal status, numbered 25; order 1 is still in status 20.
			Guid erfasst = Konstante("LEITKZ", 20, "Auftrag erfasst"), journal = Konstante("LEITKZ", 25, "Journalsatz erstellt");
			Konstante("LAGERNR", 1, "Hauptlager");
			Guid k10 = Adresse(10, "Bauer", "Anna");
			Kopf("$AUFTRÄGE$", 1, k10, "Bauer", erfasst, Guid.Empty);
			Kopf("$AUFTRÄGE$", 2, k10, "Bauer", journal, Guid.Empty);
			Öffnen();

			// The method returns only the orders with the journal status.
			Assert.Equal(new[] { 2 }, fd.ErledigteAufträgeArchivieren().Cast<KopfzeileItemView>().Select(k => k.Verwaltungsnummer));
			Assert.Equal(2, fd.AuftragViewList(false).Count);    // the list is returned, nothing is archived
		}

		[Fact]
		public void PrintedDocumentsAreListedByKindAndRanges()
		{
			// Each document row stores the order number and the document number separately, and
			// the ranges in the queries below filter on these two columns.
			string ins = "INSERT INTO {0} (ID, Auftragsnummer, Belegnummer, Belegdatum, Anschrift) VALUES (NEWID(), {1}, {2}, '02.01.2024', 'Bauer Anna')";
			Sql(string.Format(ins, "$BELEGE_RE$", 1, 5001));
			Sql(string.Format(ins, "$BELEGE_RE$", 2, 5002));
			Sql(string.Format(ins, "$BELEGE_RE$", 3, 5003));
			Sql(string.Format(ins, "$BELEGE_BE$", 7, 9001));
			Sql(string.Format(ins, "$BELEGE_AN$", 5, 3001));
			Öffnen();

			// Order range 1–2 together with the wide document range returns 5001 and 5002. Invoice
			// 5003 belongs to order 3 and is left out.
			BelegViewList rechnungen = fd.BelegViewList(Belegart.Rechnung, 1, 2, 0, 999999);
			Assert.Equal(new[] { 5001, 5002 }, rechnungen.Cast<BelegItemView>().Select(b => b.Belegnummer).OrderBy(n => n));
			Assert.EndsWith("Rechnungen", rechnungen.Description);
			// A wide order range with document range 5003–5003 narrows the result by document
			// number alone.
			Assert.Equal(new[] { 5003 }, fd.BelegViewList(Belegart.Rechnung, 0, 99, 5003, 5003).Cast<BelegItemView>().Select(b => b.Belegnummer));
			BelegViewList bestellungen = fd.BelegViewList(Belegart.Bestellung);
			// The view's Verwaltungsnummer comes from the Auftragsnummer column, which is 7 in
			// this row.
			Assert.Equal(new[] { 7 }, bestellungen.Cast<BelegItemView>().Select(b => b.Verwaltungsnummer));
			// The description begins with the company's name, and the document kind comes at the
			// end.
			Assert.StartsWith("Muster GmbH", bestellungen.Description);
			Assert.EndsWith("Bestellungen", bestellungen.Description);
			Assert.Equal(new[] { 3001 }, fd.BelegViewList(Belegart.Angebot).Cast<BelegItemView>().Select(b => b.Belegnummer));
		}

		[Fact]
		public void StockMovementsAndPieceLengthsAreListed()
		{
			// The movement's Satzart refers to a constant, and the list shows that constant's name
			// rather than its ID.
			Guid wg = Konstante("WARENGRP", 7, "Fliesen"), zugang = Konstante("LAGERBEW", 40, "Warenzugang");
			Guid a1 = Artikel(1, "Profil", wg), a2 = Artikel(2, "Rohr", wg);
			Sql("INSERT INTO $LAGERBEWEGUNGEN$ (ID, Satzart, Datum, ArtikelID, Artikelnummer, ArtikelBezeichnung, Menge, ProduktionsID) VALUES (NEWID(), "
				+ G(zugang) + ", '02.01.2024', " + G(a1) + ", '00000000000000000001', 'Profil', 12, '')");
			string st = "INSERT INTO $STÜCKLÄNGEN$ (ID, ArtikelID, Nummer, Bezeichnung, Stueck1, Menge1, Gewicht) VALUES ({0}, {1}, {2}, '{3}', {4}, {5}, 0)";
			// This ID is fixed so that an order position can refer to the piece length; the other
			// rows get server-generated IDs.
			Guid benutzt = Guid.NewGuid();
			Sql(string.Format(st, G(benutzt), G(a1), 1, "6 m", 2, 6));
			Sql(string.Format(st, "NEWID()", G(a1), 2, "3 m", 4, 3));
			Sql(string.Format(st, "NEWID()", G(a2), 1, "1 m", 1, 1));
			// An order position referencing the 6 m piece marks it as used.
			Sql("INSERT INTO $AUFTRAGSPOSITIONEN$ (ID, Stücklängen) VALUES (NEWID(), " + G(benutzt) + ")");
			Öffnen();

			LagerbewegungViewList bewegungen = fd.LagerbewegungViewList;
			Assert.Equal(1, bewegungen.Count);
			Assert.Equal(12, ((LagerbewegungItemView)bewegungen[0]).Menge);
			Assert.Equal("Warenzugang", ((LagerbewegungItemView)bewegungen[0]).Satzart);

			Assert.Equal(3, fd.StücklängenViewList().Count);
			ArtikelItemView profil = ArtikelView(a1);
			// Only the profile's unused pieces are listed: the 6 m piece is used and the 1 m piece
			// belongs to the other article, so only the 3 m piece is left. The description names
			// the article by its number.
			StücklängenViewList unbenutzt = fd.StücklängenViewList(profil, true);
			Assert.Equal(new[] { "3 m" }, unbenutzt.Cast<StücklängenItemView>().Select(s => s.Bezeichnung));
			Assert.Equal("Unbenutzte Stücklisteneinträge für Artikel 1", unbenutzt.Description);
			// With false the used piece is included, giving both of the profile's entries.
			Assert.Equal(2, fd.StücklängenViewList(profil, false).Count);
		}

		[Fact]
		public void SalesConditionsOfACustomerAreListedByNumberAndDirection()
		{
			Guid wg = Konstante("WARENGRP", 7, "Fliesen");
			Guid pl = Konstante("PREISLISTE", 1, "Händler");
			Guid a1 = Artikel(1, "Fliese weiß", wg);
			// Customer 30 has no conditions, so it is used to test an empty Equal result and the
			// moves from a number that has no rows.
			Guid k10 = Adresse(10, "Bauer", "Anna"), k20 = Adresse(20, "Huber", "Karl"), k30 = Adresse(30, "Ohne", "Kondition");
			string t = "INSERT INTO [" + f.Tabellennamen.Verkaufskonditionen + "] (ID, KundeID, ArtikelID, PreislisteID, WarengruppeID) VALUES (NEWID(), ";
			f.Server.ExecuteSQLQuery(t + G(k10) + ", " + G(a1) + ", NULL, NULL)");
			f.Server.ExecuteSQLQuery(t + G(k10) + ", NULL, " + G(pl) + ", " + G(wg) + ")");
			f.Server.ExecuteSQLQuery(t + G(k20) + ", NULL, NULL, " + G(wg) + ")");
			Öffnen();

			VerkaufskonditionenViewList list = fd.VerkaufskonditionenViewList(10, FetchDirection.Equal);
			Assert.Equal(2, list.Count);
			// Sorted by article number, the row without an article (empty number) comes before the
			// article row "1".
			list.SortColumn = VerkaufskonditionenViewListSortColumns.Artikelnummer;
			Assert.Equal(new[] { "", "1" }, list.Cast<VerkaufskonditionenItemView>().Select(k => k.Artikelnummer));
			Assert.Equal("Händler", list[0].Preisliste);
			// The goods group is shown as its number, padded with leading spaces to four
			// characters, followed by its name.
			Assert.Equal("   7 Fliesen", list[0].Warengruppe);
			Assert.Equal("Fliese weiß", list[1].Artikelbezeichnung);
			Assert.Equal("Bauer Anna", list[1].Kunde);
			// IndexOf expects the value in stored form, so the number goes through the same
			// converter as in Artikel, and it finds the article row at position 1.
			Assert.Equal(1, list.IndexOf(VerkaufskonditionenViewListSortColumns.Artikelnummer, DAL.Artikel.ArtikelnummerConverter.ToDBValue("1"), true));

			Assert.Equal(new[] { 20 }, fd.VerkaufskonditionenViewList(10, FetchDirection.Next).Cast<VerkaufskonditionenItemView>().Select(k => k.Kundennummer));
			// Previous from 30 finds the nearest lower customer that has conditions, which is 20.
			Assert.Equal(new[] { 20 }, fd.VerkaufskonditionenViewList(30, FetchDirection.Previous).Cast<VerkaufskonditionenItemView>().Select(k => k.Kundennummer));
			Assert.Equal(0, fd.VerkaufskonditionenViewList(30, FetchDirection.Equal).Count);
			// Next from the highest customer wraps around to the lowest, customer 10, and returns
			// both of its rows.
			Assert.Equal(new[] { 10, 10 }, fd.VerkaufskonditionenViewList(20, FetchDirection.Next).Cast<VerkaufskonditionenItemView>().Select(k => k.Kundennummer));   // after the last the first
			// Previous from the lowest customer wraps around to the highest, 20.
			Assert.Equal(new[] { 20 }, fd.VerkaufskonditionenViewList(10, FetchDirection.Previous).Cast<VerkaufskonditionenItemView>().Select(k => k.Kundennummer));
			Assert.Equal(3, fd.VerkaufskonditionenViewList(0, FetchDirection.Equal).Count);   // 0: all customers
		}

		[Fact]
		public void CommissionsOfARepresentativeAreListedByNumberAndDirection()
		{
			Guid wg = Konstante("WARENGRP", 7, "Fliesen");
			Guid v5 = Adresse(5, "Vertreter", "Otto"), v6 = Adresse(6, "Reisender", "Eva");
			Guid k10 = Adresse(10, "Bauer", "Anna");
			// Representative 5 gets one customer-specific row and one goods-group row, and
			// representative 6 gets one row with neither.
			string t = "INSERT INTO [" + f.Tabellennamen.Vertreterprovisionen + "] (ID, VertreterID, KundeID, WarengruppeID, Provision_1) VALUES (NEWID(), ";
			f.Server.ExecuteSQLQuery(t + G(v5) + ", " + G(k10) + ", NULL, 5)");
			f.Server.ExecuteSQLQuery(t + G(v5) + ", NULL, " + G(wg) + ", 3)");
			f.Server.ExecuteSQLQuery(t + G(v6) + ", NULL, NULL, 2)");
			Öffnen();

			VertreterprovisionenViewList list = fd.VertreterprovisionenViewList(5, FetchDirection.Equal);
			// The goods-group row has no customer and reports Kundennummer 0; it comes before
			// customer 10's row.
			Assert.Equal(new[] { 0, 10 }, list.Cast<VertreterprovisionenItemView>().Select(p => p.Kundennummer));
			Assert.Equal("Vertreter Otto", list[0].Vertreter);
			Assert.Equal("   7 Fliesen", list[0].Warengruppe);
			Assert.Equal("Bauer Anna", list[1].Kunde);
			// Next from 5 moves to representative 6. Number 0 with Equal on the next line returns
			// all rows.
			Assert.Equal(new[] { "Reisender Eva" }, fd.VertreterprovisionenViewList(5, FetchDirection.Next).Cast<VertreterprovisionenItemView>().Select(p => p.Vertreter));
			Assert.Equal(3, fd.VertreterprovisionenViewList(0, FetchDirection.Equal).Count);
		}

		[Fact]
		public void ActivitiesAreListedForAPeriodAndTheRangesGiven()
		{
			// All three activities are recorded on the same day, and their appointments fall on
			// three different days, one of them with a time of day.
			Guid offen = Konstante("AKTSTATUS", 1, "Offen"), erledigt = Konstante("AKTSTATUS", 9, "Erledigt");
			Guid kunde = Adresse(10, "Bauer", "Anna"), mitarbeiter = Adresse(90, "Muster", "Max"), chef = Adresse(91, "Chef", "Carla");
			string t = "INSERT INTO [" + f.Tabellennamen.Aktivitäten + "] (ID, ErfassungsDatum, Erfasser, Beschreibung, Termin, Verantwortlicher, Kontakt, Status, Bemerkung) VALUES (NEWID(), '01.03.2024', ";
			f.Server.ExecuteSQLQuery(t + G(chef) + ", 'Anruf', '05.03.2024 14:30', " + G(mitarbeiter) + ", " + G(kunde) + ", " + G(offen) + ", 'Angebot besprechen')");
			f.Server.ExecuteSQLQuery(t + G(chef) + ", 'Besuch', '04.03.2024', " + G(chef) + ", " + G(kunde) + ", " + G(erledigt) + ", 'Muster gezeigt')");
			f.Server.ExecuteSQLQuery(t + G(chef) + ", 'Mahnung', '06.03.2024', " + G(mitarbeiter) + ", " + G(kunde) + ", NULL, '')");
			Öffnen();

			KontakteItemView keine = KontakteItemView.KeineAdresse;
			// The no-address contacts and null statuses leave those ranges open, so only the date
			// window is applied. The activity on the sixth lies outside it.
			AktivitätenViewList list = fd.AktivitätenViewList(new DateTime(2024, 3, 4), new DateTime(2024, 3, 5), keine, keine, keine, keine, null, null);
			Assert.Equal(new[] { "Besuch", "Anruf" }, list.Cast<AktivitätenItemView>().Select(a => a.Beschreibung));   // by date, the whole last day
			Assert.Equal("Termin", list.SortColumn.ToString());
			Assert.Equal("Bauer Anna", list[1].Kontakt);
			Assert.Equal("Muster Max", list[1].Verantwortlicher);
			// The status text has four leading characters before the constant's name, so the
			// assertion removes them before comparing.
			Assert.Equal("Offen", list[1].Status.Substring(4).Trim());
			Assert.Equal("Datum vom " + new DateTime(2024, 3, 4).ToShortDateString() + " bis " + new DateTime(2024, 3, 5).ToShortDateString(), list.Description);

			KontakteItemView max = Kontakt(mitarbeiter);
			// The status constants are read through the facade; in this data status[0] is the open
			// status, as the single result below confirms.
			KonstantenItemView[] status = fd.Konstanten[KonstantenKennung.AktivitätStatus].Cast<KonstantenItemView>().ToArray();
			// Limiting the responsible person to Max and the status to open leaves the call only:
			// the visit belongs to another person, and the reminder has no status.
			list = fd.AktivitätenViewList(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), max, max, keine, keine, status[0], status[0]);
			Assert.Equal(new[] { "Anruf" }, list.Cast<AktivitätenItemView>().Select(a => a.Beschreibung));
			Assert.Contains("\nVerantwortlicher von Muster Max bis Muster Max", list.Description);
			Assert.Contains("\nStatus von 'Offen' bis 'Offen'", list.Description);
			// Over the whole month with no restriction, all three activities are returned.
			Assert.Equal(3, fd.AktivitätenViewList(new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), keine, keine, keine, keine, null, null).Count);
		}

		[Fact]
		public void ArticleNumberRangeDefaultsCoverAllArticles()
		{
			Öffnen();
			// The defaults span the whole article-number range, from "0" up to the all-nines
			// value.
			Assert.Equal("0", fd.Helpers.InitArtikelVon);
			Assert.Equal("99999999999999999999", fd.Helpers.InitArtikelBis);
			// The converter leaves the upper bound unchanged, so it is already in stored form and
			// can be used directly in range queries.
			Assert.Equal(DAL.Artikel.ArtikelnummerConverter.ToDBValue(fd.Helpers.InitArtikelBis), fd.Helpers.InitArtikelBis);
		}
	}
}
