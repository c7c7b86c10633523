/*
 * xUnit tests that seed a test company through raw SQL with constants, a customer, a
 * representative and one stock article. They then drive documents, numbering, invoicing side
 * effects and stock movements through the data layer and a few UI pages, and check the results
 * with SQL counts and the layer's list classes. Each test gets a fresh instance with its own
 * window harness, which Dispose releases. The constructor's inserts must come before
 * FirmenStammdaten is built so that the loaded constant and default lists contain them. Sql
 * rewrites $NAME$ placeholders into the company's table names, and K, Verkaufsartikel and Auftrag
 * build the shared objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Auftrag;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konfiguration;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Lagerbuchhaltung;
using DAL.Lagerbuchhaltung.DBAL;
using DAL.Lagerbuchhaltung.Reports;
using DAL.Rechnungsjournal;
using DAL.Rechnungsjournal.DBAL;
using DAL.Rechnungsanschriften;
using DAL.Stammdaten;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// Printed documents (order confirmation, delivery note, single and collective invoice, offer, purchase order),
	/// their numbering and the invoice journal, the stock bookings of orders and single stock movements, piece-length
	/// lists and stock per warehouse (part 019) on the test company.
	/// </summary>
	public class BelegeLagerTests : IDisposable
	{
		/// <summary>
		/// Window harness used to run SQL, open pages, type into fields and preview reports.
		/// </summary>
		internal readonly MLSoftFenster f = new MLSoftFenster();
		internal readonly FirmenStammdaten fs;
		/// <summary>
		/// Customer 1000, loaded after the inserts.
		/// </summary>
		internal Kontakt Kunde;
		/// <summary>
		/// Article 1 as loaded at setup; the stock and movement queries use its ID.
		/// </summary>
		private Artikel Ware;
		/// <summary>
		/// Representative 500 as a view, set on positions so that invoices write commissions.
		/// </summary>
		private KontakteItemView Vertreter;

		public void Dispose() { f.Dispose(); }

		/// <summary>
		/// Placeholders such as $KONSTANTEN$ are replaced before the statement runs, and the scalar
		/// result is returned to callers that read one value.
		/// </summary>
		private object Sql(string tsql) { return f.Scalar(f.Tabellennamen.ReplaceTablenames(tsql)); }

		private Guid Konstante(string Kennung, int Nummer, string Bezeichnung, string Wert)
		{
			// A new ID per constant is returned so that the article insert can refer to the unit,
			// VAT key, revenue account and goods group.
			Guid ID = Guid.NewGuid();
			Sql("INSERT INTO $KONSTANTEN$ (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES ('" + ID + "', '"
				+ Kennung + "', " + Nummer + ", '" + Bezeichnung + "', '" + Wert + "', 0)");
			return ID;
		}

		/// <summary>
		/// The constants that documents and stock movements need, the customer 1000 (30 days net) and the stock
		/// article 1 at 10.00 net with 20 % VAT; the company's data read anew.
		/// </summary>
		public BelegeLagerTests()
		{
			// Document status constants; the tests compare Status.Nummer with some of these
			// numbers.
			foreach (int n in new int[] { 11, 12, 13, 14, 20, 21, 22, 23, 24, 25, 26, 27, 28, 40, 41 })
				Konstante("LEITKZ", n, "Status " + n, n.ToString());
			foreach (int n in new int[] { 40, 41, 42, 43, 50, 51, 52, 60 })
				Konstante("LAGERBEW", n, "Lagerbewegung " + n, n.ToString());
			Konstante("RECH_ART", 0, "Einzelrechnung", "0");
			Konstante("RECH_ART", 1, "Sammelrechnung", "1");
			// Order kinds: the tests use 1 for normal orders and 11 for returns, which book stock
			// in.
			Konstante("AUFTRAGART", 1, "Lieferung", "1");
			Konstante("AUFTRAGART", 4, "Spedition", "4");
			Konstante("AUFTRAGART", 11, "Retoure", "11");
			Konstante("WAEHRUNG", 1, "Euro", "EUR");
			// Two warehouses, so that a test can show stock kept per warehouse.
			Konstante("LAGERNR", 1, "Hauptlager", "1");
			Konstante("LAGERNR", 2, "Außenlager", "2");
			Guid Warengruppe = Konstante("WARENGRP", 1, "Waren", "1");
			Guid Stk = Konstante("MENGENEINH", 1, "Stk", "Stk");
			Konstante("UST_GRP", 1, "Inland", "1");
			Guid Ust = Konstante("UST_SCHL", 1, "Normal", "2000/0");
			Konstante("ERLKTOGRP", 1, "Inland", "1");
			Guid Erlös = Konstante("ERLKONTO", 1, "Waren", "4000/4100");
			// Payment term behind the invoice test, where the open item falls due 30 days after
			// the invoice date.
			Konstante("ZAHLBED", 1, "30 Tage netto", "0000000030");
			Konstante("ADRESSART", 1, "Kunde", "K");
			Konstante("BANKTEXT", 1, "Bank", "Musterbank IBAN AT12 3456");
			// Read back by identifier; only one currency was inserted, so the query finds that
			// row.
			Guid Euro = (Guid)Sql("SELECT ID FROM $KONSTANTEN$ WHERE Kennung = 'WAEHRUNG'");

			Sql("INSERT INTO $ADRESSEN$ (ID, Nummer, MatchCode, Titel, Anrede, Zuname, Vorname, Strasse, Land, PLZ, Ort, Name2, Name3, Telefon, Telefon2, Mobiltelefon, Fax, eMail, Homepage, [PersönlicheAnrede], Adressgruppe, Adressart, Bemerkung, [Gelöscht], WerbeCodes, WichtigeBemerkung, FibuKZ)"
				+ " VALUES (NEWID(), 1000, 'HUBER', '', 'Frau', 'Huber', 'Anna', 'Hauptstraße 1', 'A', '1010', 'Wien', '', '', '', '', '', '', '', '', '', '', 'K', '', 0, '', 0, 0)");
			Sql("INSERT INTO $ADRESSEN$ (ID, Nummer, MatchCode, Titel, Anrede, Zuname, Vorname, Strasse, Land, PLZ, Ort, Name2, Name3, Telefon, Telefon2, Mobiltelefon, Fax, eMail, Homepage, [PersönlicheAnrede], Adressgruppe, Adressart, Bemerkung, [Gelöscht], WerbeCodes, WichtigeBemerkung, FibuKZ)"
				+ " VALUES (NEWID(), 500, 'MAIER', '', 'Herr', 'Maier', 'Max', '', 'A', '1010', 'Wien', '', '', '', '', '', '', '', '', '', '', 'V', '', 0, '', 0, 0)");
			// One stock article: sale price 10, purchase and cost price 6, factor 1, billing and
			// pack quantity 1, using the IDs created above.
			Sql("INSERT INTO $ARTIKEL$ (ID, Artikelnummer, MatchCode, Bezeichnung, Verkaufspreis, BN_Verkaufspreis, Einkaufspreis, Einstandspreis, EK_Faktor,"
				+ " [Umsatzsteuerschlüssel], [Erlöskonto], [Währung], Warengruppe, VerrechnungsmengeEinheit, VerpackungsmengeEinheit, Verrechnungsmenge, Verpackungsmenge,"
				+ " Nachkommastellen, Rabatt, Lagerartikel, Aktiv, [Gelöscht], Biersteuer, Lagerplatz, Teilenummer)"
				+ " VALUES (NEWID(), '" + ArtikelnummerConverter.ToDBValue("1") + "', 'SCHRAUBE', 'Schraube M6', 10, 0, 6, 6, 1, '" + Ust + "', '" + Erlös + "', '"
				+ Euro + "', '" + Warengruppe + "', '" + Stk + "', '" + Stk + "', 1, 1, 2, 1, 1, 1, 0, 0, 'A1', '')");

			// Created only after every insert above.
			fs = new FirmenStammdaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Administrator");
			Kunde = new Kontakt(fs);
			Kunde.Refresh(1000, FetchDirection.Equal);
			Kontakt v = new Kontakt(fs);
			v.Refresh(500, FetchDirection.Equal);
			Vertreter = new KontakteItemView((KontakteItem)v);
			Ware = new Artikel(fs);
			Ware.Refresh(ArtikelnummerConverter.ToDBValue("1"), FetchDirection.Equal);
		}

		/// <summary>
		/// Returns the first constant with this identifier and number from the loaded list; an
		/// unknown pair throws an ArgumentException naming it.
		/// </summary>
		internal KonstantenItemView K(string Kennung, int Nummer)
		{
			foreach (KonstantenItemView k in fs.Konstanten.Alle)
				if (k.Kennung == Kennung && k.Nummer == Nummer) return k;
			throw new ArgumentException(Kennung + " " + Nummer);
		}

		/// <summary>the article as an order position needs it: loaded for sale to the customer</summary>
		internal Artikel Verkaufsartikel()
		{
			Artikel a = new Artikel(fs);
			a.Refresh(ArtikelnummerConverter.ToDBValue("1"), FetchDirection.Equal);
			// Prices the article for the customer with no delivery address and no extra condition,
			// so positions take the sale price 10.00.
			a.RefreshVerkauf(new ArtikelItemView((ArtikelItem)a), new KontakteItemView((KontakteItem)Kunde), KontakteItemView.KeineAdresse, KonstantenItemView.Leer, DateTime.Today);
			return a;
		}

		/// <summary>A saved order of the customer with one article position.</summary>
		internal AuftragKopfzeile Auftrag(double Menge, int Auftragsart)
		{
			// A new order of the given kind for the customer, without a separate billing address.
			AuftragKopfzeile auftrag = new AuftragKopfzeile(fs, false);
			auftrag.New(K("AUFTRAGART", Auftragsart), Kunde, RechnungsanschriftenItemView.Leer, fs);
			KopfzeileItem kz = auftrag;
			kz.Lieferdatum = new DateTime(2024, 3, 5);
			// Position 10 at the article's sale price.
			PositionszeileItem pos = auftrag.NewPosition(10, Kunde, Verkaufsartikel(), fs, DateTime.Today, KonstantenItemView.Leer);
			pos.Bestellmenge = Menge;
			pos.Vertreter1 = Vertreter;
			// A 5 % commission for the representative; on 2 pieces at 10.00 that is 1.00 on the
			// invoice.
			pos.Provision = 5;
			auftrag.PositionszeileList.Add(pos);
			// Saved so that documents and stock bookings can find the order and its number.
			auftrag.Update();
			return auftrag;
		}

		private int Anzahl(string Tabelle, string Bedingung)
		{
			// Table and condition go into the query as given; Sql then replaces the table
			// placeholders.
			return Convert.ToInt32(Sql("SELECT COUNT(*) FROM " + Tabelle + " WHERE " + Bedingung));
		}

		#region Belegnummern
		[Fact]
		public void DocumentNumbersCountPerKindAndSkipNumbersAlreadyUsed()
		{
			// Invoice numbers start at 1, and RE draws from the same counter, giving 2. Order
			// confirmations count from 1 on their own, and AB continues that series with 2.
			Assert.Equal(1, Kopfzeile.GetBelegnummer(fs, Belegart.Rechnung));
			Assert.Equal(2, Kopfzeile.GetBelegnummer(fs, Belegart.RE));
			Assert.Equal(1, Kopfzeile.GetBelegnummer(fs, Belegart.Auftragsbestätigung));
			// The invoice counter is kept as text in the program settings and now holds 2.
			Assert.Equal("2", Sql("SELECT Wert FROM $PROGRAMMEINSTELLUNGEN$ WHERE Kennung = " + (int)KonfigurationKennung.Kundendatenkonfigurationen
				+ " AND Nummer = " + (int)Belegart.Rechnung).ToString());

			// An archived order already uses invoice number 40, so the next number skips to 41.
			Sql("INSERT INTO $ARCHIVAUFTRÄGE$ (ID, Rechnungsnummer) VALUES (NEWID(), 40)");
			Assert.Equal(41, Kopfzeile.GetBelegnummer(fs, Belegart.Rechnung));
			Assert.Equal(2, Kopfzeile.GetBelegnummer(fs, Belegart.AB));
		}
		#endregion

		#region Belege
		[Fact]
		public void OrderConfirmationIsNumberedWrittenAndSetsTheStatus()
		{
			AuftragKopfzeile auftrag = Auftrag(3, 1);
			// Order of 3 at 10.00: the confirmation position has Menge 3 and Positionspreis 30.
			Guid id = auftrag.AuftragsbestätigungErstellen(true, true);

			KopfzeileItem kz = auftrag;
			Assert.Equal(1, kz.Auftragsbestätigungsnummer);
			Assert.Equal(21, kz.Status.Nummer);
			DataSet beleg = Kopfzeile.Beleg(fs.Database.ServerConnection, f.Tabellennamen, id, Belegart.AB);
			DataRow kopf = beleg.Tables["Kopfzeile"].Rows[0];
			Assert.Equal(1, (int)kopf["Belegnummer"]);
			Assert.Equal(kz.Verwaltungsnummer, (int)kopf["Auftragsnummer"]);
			DataRow pos = beleg.Tables["Positionszeilen"].Rows[0];
			Assert.Equal(3.0, (double)pos["Menge"]);
			Assert.Equal(30.0, (double)pos["Positionspreis"]);
			Assert.Equal("Schraube M6", pos["Text"].ToString());
			// A repeated call returns Guid.Empty.
			Assert.Equal(Guid.Empty, auftrag.AuftragsbestätigungErstellen(true, true));
		}

		[Fact]
		public void DeliveryNoteIsNumberedAndWritten()
		{
			AuftragKopfzeile auftrag = Auftrag(2, 1);
			Guid id = auftrag.LieferscheinErstellen(false, false);

			KopfzeileItem kz = auftrag;
			Assert.Equal(1, kz.Lieferscheinnummer);
			Assert.Equal(22, kz.Status.Nummer);
			Assert.Equal(1, Anzahl("$BELEGE_LI$", "ID = '" + id + "' AND Belegnummer = 1"));
			Assert.Equal(1, Anzahl("$BELEGE_LI_POSITIONEN$", "BelegID = '" + id + "'"));
		}

		[Fact]
		public void SingleInvoiceWritesJournalAccountOpenItemAndCustomerInfo()
		{
			AuftragKopfzeile auftrag = Auftrag(2, 1);
			string match;
			int nummer;
			// Invoice for 2 pieces at 10.00: 20.00 net plus 20 % VAT (4.00) gives 24.00 gross,
			// which the journal, the customer account and the open item show.
			Guid id = auftrag.EinzelRechnungErstellen(new DateTime(2024, 3, 6), out match, out nummer);

			KopfzeileItem kz = auftrag;
			Assert.Equal(1, nummer);
			Assert.Equal(1, kz.Rechnungsnummer);
			Assert.Equal(25, kz.Status.Nummer);
			Assert.Equal(1, Anzahl("$BELEGE_RE$", "ID = '" + id + "' AND Belegnummer = 1"));

			RechnungsjournalViewList journal = new RechnungsjournalViewList(new RechnungsjournalViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen, 0, 99, RechnungsjournalVariante.Täglich));
			Assert.Equal(1, journal.Count);
			RechnungsjournalItemView rj = (RechnungsjournalItemView)journal[0];
			Assert.Equal(1000, rj.Kundennummer);
			Assert.Equal(24.0, rj.Bruttowert);
			Assert.Equal(4.0, rj.USTBetrag);
			Assert.Equal("Huber", rj.Zuname);

			KundenKontoItemViewList konten = new KundenKontoItemViewList(new KundenKontoViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen));
			KundenKontoItemView konto = (KundenKontoItemView)konten[0];
			Assert.Equal(24.0, konto.Soll);
			Assert.Equal(1, konto.Beleg_Nummer);

			OffenePostenViewList offen = new OffenePostenViewList(new OffenePostenViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen, false, 1000));
			Assert.Equal(24.0, ((OffenePostenItemView)offen[0]).Offen);
			// Due 30 days after the invoice date under the customer's payment term.
			Assert.Equal(new DateTime(2024, 4, 5), ((OffenePostenItemView)offen[0]).Fällig);

			Assert.Equal(1, Anzahl("$KUNDENINFO$", "Rechnungsnummer = 1 AND Menge = 2 AND Positionswert = 20"));

			ProvisionViewList provisionen = new ProvisionViewList(new ProvisionViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen));
			ProvisionItemView provision = (ProvisionItemView)provisionen[0];
			Assert.Equal(500, provision.Vertreter);
			Assert.Equal(1000, provision.Kunde);
			Assert.Equal(20.0, provision.Positionswert);
			// 5 % of the 20.00 position value.
			Assert.Equal(1.0, provision.Provision);
		}

		[Fact]
		public void TheCommissionOfAnArticleAtTwoPricesIsTheSumOfItsPositionsOnSingleAndCollectiveInvoices()
		{
			string match;
			int nummer;
			ZweiPreise().EinzelRechnungErstellen(new DateTime(2024, 3, 6), out match, out nummer);
			// The same two-price order is billed once as a single invoice and once as a collective
			// invoice.
			AuftragKopfzeile.SammelrechnungErstellen(fs, new DateTime(2024, 3, 31), new ArrayList { ZweiPreise() }, 1, out match, out nummer);
			// Each invoice writes one commission row with the positions summed: 1 × 10 + 2 × 20 =
			// 50, and 5 % of that is 2.5.
			Assert.Equal(2, Anzahl("$PROVISIONEN$", "Positionswert = 50 AND Provision = 2.5"));
		}

		/// <summary>an order of the article 1 once at 10.00 and twice at 20.00, 5 % commission each</summary>
		private AuftragKopfzeile ZweiPreise()
		{
			AuftragKopfzeile auftrag = Auftrag(1, 1);
			PositionszeileItem pos = auftrag.NewPosition(20, Kunde, Verkaufsartikel(), fs, DateTime.Today, KonstantenItemView.Leer);
			pos.Bestellmenge = 2;
			// The second position overrides the sale price with 20.00.
			pos.Preis = 20;
			pos.Vertreter1 = Vertreter;
			pos.Provision = 5;
			auftrag.PositionszeileList.Add(pos);
			auftrag.Update();
			return auftrag;
		}

		[Fact]
		public void TheInvoiceShowsInTheCustomerInfoOfTheAddressPage()
		{
			string match;
			int nummer;
			Auftrag(2, 1).EinzelRechnungErstellen(new DateTime(2024, 3, 6), out match, out nummer);
			// The address page for customer 1000 must show exactly one customer info line for the
			// invoice.
			f.Öffnen();
			f.Seite("Adressen");
			f.Eingeben("TextBoxKontakt", "1000");
			Control kundeninfo = f.Feld<Control>("KundeninfoControl");
			KundeninfoItemView info = Assert.Single(Eingabe.Feld<KundeninfoViewList>(kundeninfo, "KundenInfos").Cast<KundeninfoItemView>());
			Assert.Equal(new object[] { 1, new DateTime(2024, 3, 6), "1", 2.0, 20.0 }, new object[] { info.Rechnungsnummer, info.Rechnungsdatum, info.Artikelnummer, info.Menge, info.Positionswert });
			// Rendering the control into a bitmap checks that it draws with the loaded data
			// without throwing.
			using (var bild = new System.Drawing.Bitmap(kundeninfo.Width, kundeninfo.Height))
				kundeninfo.DrawToBitmap(bild, new System.Drawing.Rectangle(0, 0, bild.Width, bild.Height));
		}

		[Fact]
		public void CollectiveInvoiceBillsSeveralOrdersUnderOneNumber()
		{
			ArrayList auftraege = new ArrayList();
			auftraege.Add(Auftrag(1, 1));
			auftraege.Add(Auftrag(2, 1));
			string match;
			int nummer;
			// Orders of 1 and 2 pieces billed under one invoice number.
			Guid id = AuftragKopfzeile.SammelrechnungErstellen(fs, new DateTime(2024, 3, 31), auftraege, 1, out match, out nummer);

			Assert.Equal(1, nummer);
			foreach (AuftragKopfzeile a in auftraege)
			{
				Assert.Equal(1, ((KopfzeileItem)a).Rechnungsnummer);
				Assert.Equal(25, ((KopfzeileItem)a).Status.Nummer);
			}
			DataSet beleg = Kopfzeile.SammelBeleg(fs.Database.ServerConnection, f.Tabellennamen, id, Belegart.RE);
			Assert.Equal(2, beleg.Tables["Positionszeilen"].Rows.Count);
			// 3 pieces at 10.00 plus 20 % VAT give 36.00 gross in one journal row.
			Assert.Equal(1, Anzahl("$RECHNUNGSJOURNAL$", "Rechnungsnummer = 1 AND Bruttowert = 36"));
			Assert.Equal(1, Anzahl("$RECHNUNGSJOURNAL$", "Rechnungsnummer = 1 AND Rechnungsart = '" + ((KopfzeileItem)(AuftragKopfzeile)auftraege[0]).Rechnungsart.ID + "'"));
			Assert.Equal(1, Anzahl("$OFFENEPOSTEN$", "Beleg_Nummer = 1 AND Soll = 36"));
			Assert.Equal(2, Anzahl("$KUNDENINFO$", "Rechnungsnummer = 1"));
			// Commission of 5 % on 30.00 net is 1.50, in one row for the collective invoice.
			Assert.Equal(1, Anzahl("$PROVISIONEN$", "Rechnungsnummer = 1 AND Positionswert = 30 AND Provision = 1.5"));
			// Billing also booked the 3 pieces out of stock.
			Assert.Equal(-3.0, Convert.ToDouble(Sql("SELECT SUM(Menge) FROM $LAGERBEWEGUNGEN$")));
		}

		[Fact]
		public void OfferIsPrintedUnderItsNumber()
		{
			AngebotKopfzeile angebot = new AngebotKopfzeile(fs, false);
			angebot.New(K("AUFTRAGART", 1), Kunde, RechnungsanschriftenItemView.Leer, fs);
			PositionszeileItem pos = angebot.NewPosition(10, Kunde, Verkaufsartikel(), fs, DateTime.Today, KonstantenItemView.Leer);
			pos.Bestellmenge = 5;
			angebot.PositionszeileList.Add(pos);
			angebot.Update();
			// 5 pieces at 10.00 give a Positionspreis of 50.
			Guid id = angebot.AngebotErstellen(true, true);

			KopfzeileItem kz = angebot;
			// The offer number equals the order's Verwaltungsnummer rather than coming from a
			// separate counter.
			Assert.Equal(kz.Verwaltungsnummer, kz.Angebotsnummer);
			Assert.Equal(12, kz.Status.Nummer);
			DataSet beleg = Kopfzeile.Beleg(fs.Database.ServerConnection, f.Tabellennamen, id, Belegart.Angebot);
			Assert.Equal(kz.Angebotsnummer, (int)beleg.Tables["Kopfzeile"].Rows[0]["Belegnummer"]);
			Assert.Equal(50.0, (double)beleg.Tables["Positionszeilen"].Rows[0]["Positionspreis"]);
		}

		[Fact]
		public void PurchaseOrderIsPrintedIntoThePurchaseOrderDocuments()
		{
			// Turns customer 1000 into a supplier so that it can receive the purchase order.
			Sql("UPDATE $ADRESSEN$ SET Adressart = 'L' WHERE Nummer = 1000");
			Kontakt lieferant = new Kontakt(fs);
			lieferant.Refresh(1000, FetchDirection.Equal);
			BestellKopfzeile bestellung = new BestellKopfzeile(fs);
			bestellung.New(K("AUFTRAGART", 1), lieferant, fs);
			Artikel a = new Artikel(fs);
			a.Refresh(ArtikelnummerConverter.ToDBValue("1"), FetchDirection.Equal);
			// Priced for purchase from that supplier.
			a.RefreshEinkauf(new ArtikelItemView((ArtikelItem)a), new KontakteItemView((KontakteItem)lieferant), KonstantenItemView.Leer, DateTime.Today);
			PositionszeileItem pos = bestellung.NewPosition(10, lieferant, a, fs, DateTime.Today, KonstantenItemView.Leer);
			pos.Bestellmenge = 10;
			bestellung.PositionszeileList.Add(pos);
			bestellung.Update();
			Guid id = bestellung.BestellungErstellen();

			KopfzeileItem kz = bestellung;
			Assert.Equal(41, kz.Status.Nummer);
			// The purchase order's number, equal to its Verwaltungsnummer, is kept in
			// Rechnungsnummer.
			Assert.Equal(kz.Verwaltungsnummer, kz.Rechnungsnummer);
			Assert.Equal(1, Anzahl("$BELEGE_BE$", "ID = '" + id + "' AND Belegnummer = " + kz.Verwaltungsnummer));
			Assert.Equal(1, Anzahl("$BELEGE_BE_POSITIONEN$", "BelegID = '" + id + "' AND Menge = 10"));
		}

		[Fact]
		public void PrintedDocumentsAreListedByKindAndRange()
		{
			AuftragKopfzeile a1 = Auftrag(1, 1);
			AuftragKopfzeile a2 = Auftrag(1, 1);
			a1.LieferscheinErstellen(true, true);
			a2.LieferscheinErstellen(true, true);

			BelegViewList alle = new BelegViewList(new DAL.Auftrag.DBAL.BelegViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen, Belegart.Lieferschein));
			Assert.Equal(2, alle.Count);
			// Sorted by document number, number 2 sits at index 1.
			alle.SortColumn = BelegViewListSortColumns.BelegNr;
			Assert.Equal(1, alle.IndexOf(BelegViewListSortColumns.Belegnummer, 2, true));
			// With 2, 2 as the last arguments, only the second delivery note, number 2, is listed.
			BelegViewList bereich = new BelegViewList(new DAL.Auftrag.DBAL.BelegViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen, Belegart.Lieferschein, 0, 999999, 2, 2));
			Assert.Equal(1, bereich.Count);
			Assert.Equal(((KopfzeileItem)a2).Verwaltungsnummer, ((BelegItemView)bereich[0]).Verwaltungsnummer);
			// No invoices were printed, so the invoice list is empty.
			Assert.Equal(0, new BelegViewList(new DAL.Auftrag.DBAL.BelegViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen, Belegart.Rechnung)).Count);
		}
		#endregion

		#region Lager
		[Fact]
		public void OrderStockIsBookedOnceAndReversedOnDeletion()
		{
			AuftragKopfzeile auftrag = Auftrag(4, 1);
			((KopfzeileItem)auftrag).VerwaltungsID = Guid.NewGuid();
			// The order gets a VerwaltungsID before booking, and booking it twice must not add a
			// second movement.
			LagerbewegungVerbuchen lb = new LagerbewegungVerbuchen(fs);
			lb.AuftragVerbuchen(auftrag, true);
			lb.AuftragVerbuchen(auftrag, true);

			string artikel = "ArtikelID = '" + ((ArtikelItem)Ware).ID + "'";
			Assert.Equal(1, Anzahl("$LAGERBEWEGUNGEN$", artikel));
			// 4 pieces delivered from an empty stock: a movement of −4 and a warehouse stock of
			// −4.
			Assert.Equal(-4.0, Convert.ToDouble(Sql("SELECT Menge FROM $LAGERBEWEGUNGEN$ WHERE " + artikel)));
			Assert.Equal(-4.0, Convert.ToDouble(Sql("SELECT Bestand FROM $LAGERMENGEN$ WHERE " + artikel)));

			// Deleting adds a reversing movement instead of removing the first one, so the stock
			// returns to 0.
			lb.AuftragLoeschen(auftrag);
			Assert.Equal(2, Anzahl("$LAGERBEWEGUNGEN$", artikel));
			Assert.Equal(0.0, Convert.ToDouble(Sql("SELECT Bestand FROM $LAGERMENGEN$ WHERE " + artikel)));
		}

		[Fact]
		public void TheMovementAndStockListsPreviewTheBookedOrder()
		{
			AuftragKopfzeile auftrag = Auftrag(4, 1);
			((KopfzeileItem)auftrag).VerwaltungsID = Guid.NewGuid();
			new LagerbewegungVerbuchen(fs).AuftragVerbuchen(auftrag, true);
			f.Öffnen();
			f.Seite("Lagerbewegungsliste");
			f.Feld<DateTimePicker>("DateTimePickerZeitraumVon").Value = new DateTime(2024, 1, 1);     // booked on the delivery date
			System.Drawing.Printing.PrintDocument report;
			f.Vorschau("Druckvorschau", out report);
			LagerbewegungslisteData bewegung = Eingabe.Feld<List<LagerbewegungslisteData>>(report, "_Daten").Single();
			Assert.Equal(-4.0, bewegung.Menge);
			Assert.Equal(((KopfzeileItem)auftrag).Verwaltungsnummer, bewegung.Belegnummer);   // no delivery note yet: the order's number
			f.Seite("Lagerbestandsliste");
			f.Vorschau("Druckvorschau", out report);
			// The stock list shows the same −4.
			Assert.Equal(-4.0, Eingabe.Feld<List<LagerbestandslisteData>>(report, "_Daten").Single().Bestand);
		}

		[Fact]
		public void ReturnsBookStockIn()
		{
			// Order kind 11, the return, books 2 pieces into stock.
			AuftragKopfzeile retoure = Auftrag(2, 11);
			((KopfzeileItem)retoure).VerwaltungsID = Guid.NewGuid();
			new LagerbewegungVerbuchen(fs).AuftragVerbuchen(retoure, true);
			Assert.Equal(2.0, Convert.ToDouble(Sql("SELECT Menge FROM $LAGERBEWEGUNGEN$")));

			// the booked movement loaded again: its supplier is the customer's contact again
			Lagerbewegung geladen = new Lagerbewegung(fs);
			geladen.Refresh((LagerbewegungItemView)new LagerbewegungViewList(new LagerbewegungViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen))[0]);
			Assert.Equal(1000, ((LagerbewegungItem)geladen).LieferantView.Nummer);
		}

		[Fact]
		public void SingleMovementSignFollowsTheKindAndStockIsKeptPerWarehouse()
		{
			Lagerbewegung zugang = new Lagerbewegung(fs);
			zugang.New();
			LagerbewegungItem z = zugang;
			Assert.Equal(fs.Programmsteuerkonstanten.Warenzugang, z.Satzart);
			Assert.Equal(K("LAGERNR", 1), z.Lager);
			// The article is set before Lager because SetArtikel copies the article's warehouse
			// over it.
			zugang.Artikel = Ware;
			z.Lager = K("LAGERNR", 2);
			// Entered as negative; Update stores it as +10 because the kind is a goods receipt.
			z.Menge = -10;
			z.Einkaufspreis = 8.0;
			zugang.Update();

			Lagerbewegung abgang = new Lagerbewegung(fs);
			abgang.New();
			abgang.Artikel = Ware;
			LagerbewegungItem ab = abgang;
			// Kind and warehouse are set after the article for the same reason, and Update turns 3
			// into −3.
			ab.Satzart = fs.Programmsteuerkonstanten.Warenabgang;
			ab.Lager = K("LAGERNR", 1);
			ab.Menge = 3;
			abgang.Update();

			LagermengenViewList mengen = new LagermengenViewList(fs, ((ArtikelItem)Ware).ID.ToString(), false);
			Assert.Equal(2, mengen.Count);
			// The main warehouse comes first with −3, then the second warehouse with +10.
			Assert.Equal(-3.0, ((LagermengenItemView)mengen[0]).Bestand);
			Assert.Equal(10.0, ((LagermengenItemView)mengen[1]).Bestand);
			Assert.Equal(2, ((LagermengenItemView)mengen[1]).Lagernummer);

			LagerbewegungViewList liste = new LagerbewegungViewList(new LagerbewegungViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen));
			Assert.Equal(2, liste.Count);
			// Update clears the sale price of goods receipts and issues.
			Assert.Equal(0.0, ((LagerbewegungItemView)liste[1]).Verkaufspreis);
			// The stored article number is shown in its display form.
			Assert.Equal("1", ((LagerbewegungItemView)liste[0]).Artikelnummer);
		}

		[Fact]
		public void PieceLengthListsAreNumberedNamedAndCopied()
		{
			ArtikelItemView artikel = new ArtikelItemView((ArtikelItem)Ware);
			Stücklängen sl = new Stücklängen(fs);
			sl.New(artikel, 0, "");
			StücklängenItem item = sl;
			// Two pieces of 1500 and one of 3000: 2 × 1500 + 1 × 3000 = 6000.
			item.Stück1 = 2;
			item.Menge1 = 1500;
			item.Stück2 = 1;
			item.Menge2 = 3000;
			sl.Update();
			Assert.Equal(1, item.Nummer);
			// An unnamed list gets "keine" followed by its running number.
			Assert.Equal("keine 1", item.Bezeichnung);
			Assert.Equal(6000.0, item.GesamtMenge);

			// The copy gets the next number and the name that goes with it.
			sl.Copy();
			sl.Update();
			Assert.Equal(2, ((StücklängenItem)sl).Nummer);
			Assert.Equal("keine 2", ((StücklängenItem)sl).Bezeichnung);

			StücklängenViewList liste = new StücklängenViewList(new StücklängenViewDataAdapter(fs.Database.ServerConnection, f.Tabellennamen, artikel.ID, true));
			Assert.Equal(2, liste.Count);
			StücklängenItemView erste = (StücklängenItemView)liste[0];
			Assert.Equal(6000.0, erste.GesamtMenge);
			Stücklängen gelesen = new Stücklängen(fs);
			gelesen.Refresh(erste);
			Assert.StartsWith("1 keine 1 (= 6000)  2 ", ((StücklängenItem)gelesen).Text);

			Stücklängen neu = new Stücklängen(fs);
			neu.New(artikel, 0, "");
			// Numbering continues after the copy, at 3.
			Assert.Equal("keine 3", ((StücklängenItem)neu).Bezeichnung);
		}
		#endregion
	}
}
