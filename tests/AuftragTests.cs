/*
 * Tests the order and document layer against a database that is filled for each test. The
 * constructor writes constants, one customer, articles and text modules with plain SQL, then opens
 * the firm's master data and that customer through the data layer. Helpers build documents by
 * calling New on a header, creating each line with NewPosition and adding it to
 * PositionszeileList. The tests then save with Update, reload with Refresh by number or view, copy
 * between document kinds, archive, and check totals, VAT rows, quantity rules and numbering. Each
 * expected value follows from the prices and quantities inserted here.
 */
using System;
using System.Collections;
using System.Linq;
using DAL.Artikel;
using DAL.Auftrag;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konfiguration;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Rechnungsanschriften;
using DAL.Stammdaten;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// Part 019: documents (order, offer, purchase order, material capture) with their positions: new, save with the
	/// next number, load, copy, archive, totals; the position rules (price finding, quantities, line values) and the
	/// rules they rest on (VAT per rate, rounding, numbering, document kinds). Master data are written with SQL.
	/// </summary>
	public class AuftragTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new class instance for each test, so this object is created per test and
		/// Dispose releases it afterwards. Its Server, Tabellennamen and Scalar carry all the raw
		/// SQL in this class.
		/// </summary>
		private readonly Firma f = new Firma();
		/// <summary>
		/// Built in the constructor only after all master rows are written. Documents, articles and
		/// text modules are all opened through it.
		/// </summary>
		private readonly FirmenStammdaten s;
		/// <summary>
		/// Loaded with number 1000, the one address the constructor inserts. kundeView wraps it for
		/// calls that take a view: RefreshVerkauf, Copy and Refresh by customer.
		/// </summary>
		private readonly Kontakt kunde;
		private readonly KontakteItemView kundeView;
		/// <summary>
		/// The first order-kind constant. The constructor inserts just one AUFTRAGART row,
		/// 'Lieferung', and every New call in these tests passes this property.
		/// </summary>
		private KonstantenItemView Auftragsart { get { return s.Konstanten.Auftragsart[0]; } }

		public void Dispose() { f.Dispose(); }

		public AuftragTests()
		{
			// Status constants by number. New documents are expected to show the texts 'Angebot
			// erfasst', 'Auftrag erfasst' and 'Bestellung erfasst' from this list.
			foreach (var leitkz in new[] { new { n = 11, t = "Angebot erfasst" }, new { n = 12, t = "Angebot gedruckt" }, new { n = 20, t = "Auftrag erfasst" },
				new { n = 21, t = "AB gedruckt" }, new { n = 22, t = "LS gedruckt" }, new { n = 24, t = "Rechnung gedruckt" }, new { n = 40, t = "Bestellung erfasst" } })
				Konstante("LEITKZ", leitkz.n, "", leitkz.t);
			Konstante("ADRESSART", 1, "Kunde", "K");
			Konstante("WAEHRUNG", 1, "Euro", "EUR USD 1,10");
			Konstante("WAEHRUNG", 2, "US-Dollar", "USD");
			Konstante("LAGERNR", 1, "", "Hauptlager");
			Konstante("AUFTRAGART", 1, "", "Lieferung");
			Konstante("UST_GRP", 1, "Inland", "1");
			Konstante("ERLKTOGRP", 1, "Inland", "1");
			Konstante("ERLKONTO", 1, "Waren", "4000/4100");
			// The two VAT keys the articles use. Positions for Normal articles are expected to
			// carry 20 % and Ermäßigt positions 10 %.
			Konstante("UST_SCHL", 1, "Normal", "2000/0");
			Konstante("UST_SCHL", 2, "Ermäßigt", "1000/0");
			Konstante("MENGENEINH", 1, "", "Stk");
			Adresse(1000, "Huber", "K");
			// Articles by number, price, VAT key, gross flag, billing quantity and currency. 300
			// is priced gross, 400 in US dollars, and 500 is billed per 6 pieces; the tests derive
			// their values from these rows.
			Artikel("100", "Schraube", 10.00, "Normal", false, 1, "EUR");
			Artikel("200", "Mutter", 3.33, "Ermäßigt", false, 1, "EUR");
			Artikel("300", "Brutto-Artikel", 12.00, "Normal", true, 1, "EUR");
			Artikel("400", "Dollar-Artikel", 7.00, "Normal", false, 1, "USD");
			Artikel("500", "Kiste", 6.00, "Normal", false, 6, "EUR");
			Textbaustein("ANGE", 1, "Angebotstext", "Wir bieten an:");
			Textbaustein("POS", 2, "Hinweis", "Lieferung frei Haus");

			s = new FirmenStammdaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Administrator");
			kunde = new Kontakt(s);
			// Equal asks for exactly number 1000, unlike the Next lookups in the first test.
			kunde.Refresh(1000, FetchDirection.Equal);
			kundeView = new KontakteItemView((KontakteItem)kunde);
		}

		#region Stammdaten
		/// <summary>
		/// Inserts one constant row under a fresh ID with Steuerkonstante 0 and returns that ID.
		/// </summary>
		private Guid Konstante(string Kennung, int Nummer, string Bezeichnung, string Wert)
		{
			Guid ID = Guid.NewGuid();
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Konstanten + "] (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES ('"
				+ ID + "', '" + Kennung + "', " + Nummer + ", '" + Bezeichnung + "', '" + Wert + "', 0)");
			return ID;
		}

		/// <summary>
		/// Finds a constant by kind and by either its Bezeichnung or its Wert. That lets callers
		/// pass 'Normal' (a Bezeichnung) as well as 'Stk' (a Wert). The Guid cast expects the query
		/// to find a row.
		/// </summary>
		private Guid KonstantenID(string Kennung, string Text)
		{
			return (Guid)f.Scalar("SELECT ID FROM [" + f.Tabellennamen.Konstanten + "] WHERE Kennung = '" + Kennung + "' AND (Bezeichnung = '" + Text + "' OR Wert = '" + Text + "')");
		}

		private void Adresse(int Nummer, string Zuname, string Adressart)
		{
			// Writes a full address row with fixed name, street and contact fields. Only the
			// number, surname, upper-cased match code and address kind vary.
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Adressen + "] (ID, Nummer, MatchCode, Titel, Anrede, Zuname, Vorname, Strasse, Land, PLZ, Ort, Name2, Name3, Telefon, Telefon2, Mobiltelefon, Fax, eMail, Homepage, [PersönlicheAnrede], Adressgruppe, Adressart, Bemerkung, [Gelöscht], WerbeCodes, WichtigeBemerkung, FibuKZ)"
				+ " VALUES (NEWID(), " + Nummer + ", '" + Zuname.ToUpper() + "', '', 'Herr', '" + Zuname + "', 'Hans', 'Hauptstraße 1', 'A', '1010', 'Wien', '', '', '01 234', '', '', '', '', '', '', '', '" + Adressart + "', '', 0, '', 0, 0)");
		}

		private void Artikel(string Nummer, string Bezeichnung, double Verkaufspreis, string Umsatzsteuerschlüssel, bool Brutto, double Verrechnungsmenge, string Währung)
		{
			// The sale price is formatted with the invariant culture so that SQL sees a decimal
			// point. VAT key, revenue account, currency and unit are stored as constant IDs found
			// through KonstantenID; 'EUR' maps to the Euro row and any other code to the US-Dollar
			// row. Among the fixed values, 2 goes to Nachkommastellen, which fits the two decimals
			// the quantity test expects.
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Artikel + "] (ID, Artikelnummer, MatchCode, Bezeichnung, Verkaufspreis, BN_Verkaufspreis, Einkaufspreis, Einstandspreis,"
				+ " [Umsatzsteuerschlüssel], [Erlöskonto], [Währung], VerrechnungsmengeEinheit, Verrechnungsmenge, Verpackungsmenge, Nachkommastellen, Rabatt, Lagerartikel, Aktiv, [Gelöscht], Biersteuer)"
				+ " VALUES (NEWID(), '" + ArtikelnummerConverter.ToDBValue(Nummer) + "', '" + Bezeichnung.ToUpper() + "', '" + Bezeichnung + "', "
				+ Verkaufspreis.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " + (Brutto ? 1 : 0) + ", 1, 1, '"
				+ KonstantenID("UST_SCHL", Umsatzsteuerschlüssel) + "', '" + KonstantenID("ERLKONTO", "Waren") + "', '" + KonstantenID("WAEHRUNG", Währung == "EUR" ? "Euro" : "US-Dollar") + "', '"
				+ KonstantenID("MENGENEINH", "Stk") + "', " + Verrechnungsmenge + ", 1, 2, 1, 1, 1, 0, 0)");
		}

		private void Textbaustein(string Kennung, int Nummer, string Bezeichnung, string Text)
		{
			// Stores a text module with the Normal VAT key, the Waren account and the Stk unit,
			// under the Kennung that Text later searches for.
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Textbausteine + "] (ID, Kennung, Nummer, Warengruppe, [Umsatzsteuerschlüssel], [Erlöskonto], Mengeneinheit, [Text], Bezeichnung)"
				+ " VALUES (NEWID(), '" + Kennung + "', " + Nummer + ", '" + Guid.Empty + "', '" + KonstantenID("UST_SCHL", "Normal") + "', '" + KonstantenID("ERLKONTO", "Waren") + "', '"
				+ KonstantenID("MENGENEINH", "Stk") + "', '" + Text + "', '" + Bezeichnung + "')");
		}

		/// <summary>the article as an order position needs it: loaded for sale to the customer</summary>
		private DAL.Artikel.Artikel Verkaufsartikel(string Nummer)
		{
			// Loads the article by its stored number form. RefreshVerkauf then fills in its sales
			// data for kunde on today's date, with no separate address and an empty constant.
			var a = new DAL.Artikel.Artikel(s);
			a.Refresh(ArtikelnummerConverter.ToDBValue(Nummer), FetchDirection.Equal);
			var view = new ArtikelItemView((ArtikelItem)a);
			a.RefreshVerkauf(view, kundeView, KontakteItemView.KeineAdresse, KonstantenItemView.Leer, DateTime.Today);
			return a;
		}

		private DAL.Textbausteine.Textbausteine Text(string Kennung)
		{
			var t = new DAL.Textbausteine.Textbausteine(s);
			// Picks the first text module in the firm's list with this Kennung and loads it by ID.
			// First throws if no module matches.
			t.Refresh(s.Textbausteine.Cast<DAL.Textbausteine.TextbausteineItemView>().First(v => v.Kennung == Kennung).ID);
			return t;
		}

		private PositionszeileItem Artikelzeile(Kopfzeile k, int Nr, string Artikelnummer, double Menge)
		{
			// Per the tests, NewPosition takes price, VAT rate and text from the article. The
			// quantity is set afterwards, so the position's own quantity rules apply to it. The
			// line joins the document only once it is added to PositionszeileList.
			PositionszeileItem p = k.NewPosition(Nr, kunde, Verkaufsartikel(Artikelnummer), s, DateTime.Today, KonstantenItemView.Leer);
			p.Bestellmenge = Menge;
			k.PositionszeileList.Add(p);
			return p;
		}

		private PositionszeileItem Textzeile(Kopfzeile k, int Nr, string Kennung)
		{
			// Text lines get no quantity. Their text comes from the module, as the reload check
			// for 'Lieferung frei Haus' shows.
			PositionszeileItem p = k.NewPosition(Nr, kunde, Text(Kennung), s, DateTime.Today);
			k.PositionszeileList.Add(p);
			return p;
		}

		/// <summary>an order for the customer with 3 x A100 (10.00, 20 %), 3 x A200 (3.33, 10 %) and a text line</summary>
		private AuftragKopfzeile Auftrag()
		{
			// false selects the live order kind; true gives the archive kind, as the table test
			// checks.
			var k = new AuftragKopfzeile(s, false);
			k.New(Auftragsart, kunde, RechnungsanschriftenItemView.Leer, s);
			// Values used by several tests: 3 × 10.00 = 30.00 at 20 % and 3 × 3.33 = 9.99 at 10 %,
			// so the net is 39.99.
			Artikelzeile(k, 10, "100", 3);
			Artikelzeile(k, 20, "200", 3);
			Textzeile(k, 30, "POS");
			return k;
		}
		#endregion

		#region Belege
		[Fact]
		public void ANewOrderIsSavedWithTheNextNumberAndLoadsWithItsPositions()
		{
			AuftragKopfzeile a = Auftrag();
			// The number stays 0 until the order is saved. Update assigns the next free number: 1
			// here, then 2 for the second order.
			Assert.Equal(0, a.KopfzeileItem.Verwaltungsnummer);
			Assert.Equal("Auftrag erfasst", a.KopfzeileItem.Status.Bezeichnung);
			Assert.Equal("Huber", a.KopfzeileItem.Zuname);
			a.Update();
			Assert.False(a.Empty);
			Assert.Equal(1, a.KopfzeileItem.Verwaltungsnummer);
			AuftragKopfzeile b = Auftrag();
			b.Update();
			Assert.Equal(2, b.KopfzeileItem.Verwaltungsnummer);

			var geladen = new AuftragKopfzeile(s, false);
			// Reloads by number into a fresh header. The conversion to KopfzeileItem exposes the
			// header fields.
			geladen.Refresh(1, s.Konstanten);
			KopfzeileItem k = geladen;
			Assert.Equal(a.ID, k.ID);
			Assert.Equal(1000, k.Kunde.Nummer);
			Assert.Equal("Auftrag erfasst", k.Status.Bezeichnung);
			Assert.Equal("EUR", new WährungsView(k.Währungskurs).Hauptwährung);
			Assert.Equal(39.99, k.Auftragswert, 6);
			PositionszeileItem[] p = geladen.PositionszeileList.Cast<PositionszeileItem>().ToArray();
			Assert.Equal(new[] { 10, 20, 30 }, p.Select(x => x.Positionsnummer));
			Assert.Equal(new[] { PositionszeilenTyp.Artikelposition, PositionszeilenTyp.Artikelposition, PositionszeilenTyp.Textbausteinposition }.Cast<int>(), p.Select(x => (int)x.Typ));
			Assert.Equal("Schraube", p[0].Text);
			Assert.Equal(10.00, p[0].Preis, 6);
			Assert.Equal(3, p[1].Bestellmenge);
			Assert.Equal("Lieferung frei Haus", p[2].Text);
			Assert.Equal("Hauptlager", p[0].Lager.Bezeichnung);

			// the next/previous order by number, and an unknown number leaves the document empty
			geladen.Refresh(1, FetchDirection.Next, s.Konstanten);
			Assert.Equal(2, geladen.KopfzeileItem.Verwaltungsnummer);
			// With the customer view, Next from 0 finds that customer's first order, number 1. The
			// plain Next above moved from 1 to 2.
			geladen.Refresh(kundeView, 0, FetchDirection.Next, s.Konstanten);
			Assert.Equal(1, geladen.KopfzeileItem.Verwaltungsnummer);
			// There is no order 7, so Refresh leaves the header Empty instead of keeping order 2.
			geladen.Refresh(7, s.Konstanten);
			Assert.True(geladen.Empty);
		}

		[Fact]
		public void PositionsRemovedFromTheListAreDeletedOnSave()
		{
			AuftragKopfzeile a = Auftrag();
			a.Update();
			// RemoveAt drops position 20 at index 1, and the second Update is expected to delete
			// its row. The value becomes 5 × 10.00 = 50.00; the text line adds nothing.
			a.PositionszeileList.RemoveAt(1);
			((PositionszeileItem)a.PositionszeileList[0]).Bestellmenge = 5;
			a.Update();

			var geladen = new AuftragKopfzeile(s, false);
			geladen.Refresh(a.KopfzeileItem.Verwaltungsnummer, s.Konstanten);
			Assert.Equal(new[] { 10, 30 }, geladen.PositionszeileList.Cast<PositionszeileItem>().Select(x => x.Positionsnummer));
			Assert.Equal(5, ((PositionszeileItem)geladen.PositionszeileList[0]).Bestellmenge);
			Assert.Equal(50.00, geladen.KopfzeileItem.Auftragswert, 6);
		}

		[Fact]
		public void TotalsAreNetVatPerRateAndGrossInEachCurrency()
		{
			AuftragKopfzeile a = Auftrag();
			Assert.Equal(39.99, a.NettoAuftragswert(Berechnungsgrundlage.Bestellmenge), 6);
			// One USTPosition per rate, ordered by rate. 10 % of 9.99 is 0.999, rounded to 1.00,
			// and 20 % of 30.00 is 6.00. That gives VAT 7.00 and gross 46.99.
			USTPosition[] ust = a.USTPositionen(Berechnungsgrundlage.Bestellmenge);
			Assert.Equal(new[] { 10.0, 20.0 }, ust.Select(u => u.Umsatzsteuer));
			Assert.Equal(9.99, ust[0].Netto, 6);
			Assert.Equal(1.00, ust[0].Umsatzsteuerbetrag, 6);
			Assert.Equal(30.00, ust[1].Netto, 6);
			Assert.Equal(6.00, ust[1].Umsatzsteuerbetrag, 6);
			Assert.Equal(7.00, a.USTBetrag(Berechnungsgrundlage.Bestellmenge), 6);
			Assert.Equal(46.99, a.BruttoAuftragswert(Berechnungsgrundlage.Bestellmenge), 6);
			// True because the order mixes 10 % and 20 %.
			Assert.True(a.VerschiedeneUSTSätze());
			// Gross totals keyed by currency code. 51.69 is 46.99 × 1.10 = 51.689 rounded to
			// cents.
			SortedList brutto = a.BruttoAuftragswerte(Berechnungsgrundlage.Bestellmenge);
			Assert.Equal(46.99, (double)brutto["EUR"], 6);
			Assert.Equal(51.69, (double)brutto["USD"], 6);

			// delivered quantities count for the delivery basis
			((PositionszeileItem)a.PositionszeileList[0]).Liefermenge = 1;
			// With 1 of 3 delivered on the first line, the delivery basis gives 1 × 10.00 + 9.99 =
			// 19.99. The second line counts with its full 3.
			Assert.Equal(19.99, a.NettoAuftragswert(Berechnungsgrundlage.Liefermenge), 6);
		}

		[Fact]
		public void AHeaderDiscountIsAPercentageWhenNegativeAndAnAmountOnOneRateWhenPositive()
		{
			AuftragKopfzeile a = Auftrag();
			// −10 means 10 % off each rate: 9.99 becomes 8.991 and 30.00 becomes 27.00. VAT is
			// 0.8991 → 0.90 and 5.40, so the net stays unrounded while the VAT is rounded.
			a.KopfzeileItem.Auftragsrabatt = -10;
			USTPosition[] ust = a.USTPositionen(Berechnungsgrundlage.Bestellmenge);
			Assert.Equal(8.991, ust[0].Netto, 6);
			Assert.Equal(27.00, ust[1].Netto, 6);
			Assert.Equal(0.90 + 5.40, a.USTBetrag(Berechnungsgrundlage.Bestellmenge), 6);
			Assert.Equal(8.991 + 27.00 + 0.90 + 5.40, a.BruttoAuftragswert(Berechnungsgrundlage.Bestellmenge), 6);

			// an amount is only kept for a single VAT rate: saving with mixed rates drops it
			a.KopfzeileItem.Auftragsrabatt = 5;
			// With lines at 10 % and 20 %, a positive amount of 5 is reset to 0 on save.
			a.Update();
			Assert.Equal(0, a.KopfzeileItem.Auftragsrabatt);

			var einSatz = new AuftragKopfzeile(s, false);
			einSatz.New(Auftragsart, kunde, RechnungsanschriftenItemView.Leer, s);
			Artikelzeile(einSatz, 10, "100", 3);
			// On a single rate the amount of 5 comes off the net: 30.00 − 5 = 25.00. Adding 20 %
			// VAT of 5.00 gives 30.00, and the discount survives Update.
			einSatz.KopfzeileItem.Auftragsrabatt = 5;
			Assert.Equal(25.00, einSatz.USTPositionen(Berechnungsgrundlage.Bestellmenge)[0].Netto, 6);
			Assert.Equal(30.00, einSatz.BruttoAuftragswert(Berechnungsgrundlage.Bestellmenge), 6);
			einSatz.Update();
			Assert.Equal(5, einSatz.KopfzeileItem.Auftragsrabatt);
		}

		[Fact]
		public void AnOfferCopiedToAnOrderGetsAnOrderNumberAndLosesItsOfferTexts()
		{
			var angebot = new AngebotKopfzeile(s, false);
			angebot.New(Auftragsart, kunde, RechnungsanschriftenItemView.Leer, s);
			// The offer holds an ANGE text line and one article line, 2 × 10.00.
			Textzeile(angebot, 10, "ANGE");
			Artikelzeile(angebot, 20, "100", 2);
			angebot.Update();
			Assert.Equal(1, angebot.KopfzeileItem.Verwaltungsnummer);
			Assert.Equal("Angebot erfasst", angebot.KopfzeileItem.Status.Bezeichnung);
			// Saving an order first makes the copy's number 2, so the copy draws on the order
			// counter, not the offer's.
			Auftrag().Update();

			// Copy returns the view of the new saved order, and Refresh loads it from that view.
			// The ANGE text is not carried over, leaving only the article line at 20.00.
			KopfzeileItemView kopie = angebot.Copy(kundeView, Kopfzeilenart.Auftrag, false, s);
			Assert.Equal(2, kopie.Verwaltungsnummer);
			var auftrag = new AuftragKopfzeile(s, false);
			auftrag.Refresh(kopie, s.Konstanten);
			Assert.Equal("Auftrag erfasst", auftrag.KopfzeileItem.Status.Bezeichnung);
			PositionszeileItem p = Assert.Single(auftrag.PositionszeileList.Cast<PositionszeileItem>());
			Assert.Equal("Schraube", p.Text);
			Assert.Equal(2, p.Bestellmenge);
			Assert.Equal(20.00, auftrag.NettoAuftragswert(Berechnungsgrundlage.Bestellmenge), 6);
			// the offer stays as it was
			var offer = new AngebotKopfzeile(s, false);
			// Copying does not touch the offer's own two positions.
			offer.Refresh(1, s.Konstanten);
			Assert.Equal(2, offer.PositionszeileList.Count);
			// only customers get copies
			Assert.Null(angebot.Copy(KontakteItemView.KeineAdresse, Kopfzeilenart.Auftrag, false, s));
		}

		[Fact]
		public void AnArchivedOrderIsACopyInTheArchiveThatCanBecomeAnOrderAgain()
		{
			AuftragKopfzeile a = Auftrag();
			a.Update();
			// Archivieren returns 1 for a header it copies, also on a second call for the same
			// order, and 0 for the empty header.
			Assert.Equal(1, Kopfzeile.Archivieren(s.Database.ServerConnection, s.Tabellennamen, new KopfzeileItemView((KopfzeileItem)a), Kopfzeilenart.Auftrag));
			Assert.Equal(1, Kopfzeile.Archivieren(s.Database.ServerConnection, s.Tabellennamen, new KopfzeileItemView((KopfzeileItem)a), Kopfzeilenart.Auftrag));
			Assert.Equal(0, Kopfzeile.Archivieren(s.Database.ServerConnection, s.Tabellennamen, KopfzeileItemView.LeereKopfzeile, Kopfzeilenart.Auftrag));

			// true opens the archive kind. The archived header has its own ID but the same three
			// positions and the gross of 46.99.
			var archiv = new AuftragKopfzeile(s, true);
			Assert.Equal(Kopfzeilenart.Auftragsarchiv, archiv.Kopfzeilenart);
			archiv.Refresh(1, s.Konstanten);
			Assert.NotEqual(a.ID, archiv.ID);
			Assert.Equal(3, archiv.PositionszeileList.Count);
			Assert.Equal(46.99, archiv.BruttoAuftragswert(Berechnungsgrundlage.Bestellmenge), 6);
			// the order itself stays
			var auftrag = new AuftragKopfzeile(s, false);
			auftrag.Refresh(1, s.Konstanten);
			Assert.Equal(a.ID, auftrag.ID);

			// Copying back from the archive creates order 2 with all three positions, the text
			// line included.
			KopfzeileItemView neu = archiv.Copy(kundeView, Kopfzeilenart.Auftrag, false, s);
			Assert.Equal(2, neu.Verwaltungsnummer);
			auftrag.Refresh(neu, s.Konstanten);
			Assert.Equal(3, auftrag.PositionszeileList.Count);
		}

		[Fact]
		public void AMaterialListIsNumberedOnItsOwnAndMergesEqualPositionsWhenItBecomesAnOrder()
		{
			// Four lines, two per article, one of them with quantity 0. The first save takes
			// number 1 from the material counter.
			var mata = new MaterialerfassungKopfzeile(s);
			Assert.Equal(Kopfzeilenart.MATA, mata.Kopfzeilenart);
			mata.New(Auftragsart, kunde, RechnungsanschriftenItemView.Leer, s);
			Artikelzeile(mata, 10, "200", 2);
			Artikelzeile(mata, 20, "100", 1);
			Artikelzeile(mata, 30, "200", 3);
			Artikelzeile(mata, 40, "100", 0);
			mata.Update();
			Assert.Equal(1, mata.KopfzeileItem.Verwaltungsnummer);
			// the compressed view merges equal articles and sorts them by number
			PositionszeileItemView[] v = mata.CompressedPositionszeileItemViewList(true);
			Assert.Equal(new[] { "100", "200" }, v.Select(x => x.Artikelnummer));
			Assert.Equal(new[] { 1.0, 5.0 }, v.Select(x => x._Bestellmenge));
			Assert.Null(v[1].Positionsnummer);
			Assert.Equal(16.65, v[1]._Positionswert, 6);
			// Two orders now hold numbers 1 and 2, so the order made from the material list gets
			// 3.
			Auftrag().Update();
			Auftrag().Update();

			KopfzeileItemView kopie = mata.Copy(kundeView, Kopfzeilenart.Auftrag, false, s);
			Assert.Equal(3, kopie.Verwaltungsnummer);
			var auftrag = new AuftragKopfzeile(s, false);
			auftrag.Refresh(kopie, s.Konstanten);
			// The order receives the merged lines, renumbered 10 and 20 in article order.
			PositionszeileItem[] p = auftrag.PositionszeileList.Cast<PositionszeileItem>().ToArray();
			Assert.Equal(new[] { "Schraube", "Mutter" }, p.Select(x => x.Text));
			Assert.Equal(new[] { 10, 20 }, p.Select(x => x.Positionsnummer));
			Assert.Equal(new[] { 1.0, 5.0 }, p.Select(x => x.Bestellmenge));
		}
		#endregion

		#region Positionen
		[Fact]
		public void PricesComeFromTheArticleNetOfVatAndOnlyInTheOrderCurrency()
		{
			var a = new AuftragKopfzeile(s, false);
			a.New(Auftragsart, kunde, RechnungsanschriftenItemView.Leer, s);
			// Article 100 gives 10.00 and 20 %. Article 300, priced 12.00 gross at 20 %, yields
			// 12.00 / 1.2 = 10.00 net. The USD article gets 0 in a EUR order.
			Assert.Equal(10.00, Artikelzeile(a, 10, "100", 1).Preis, 6);
			Assert.Equal(20.0, Artikelzeile(a, 20, "100", 1).Umsatzsteuer, 6);
			// a gross article price becomes net for a net order
			Assert.Equal(10.00, Artikelzeile(a, 30, "300", 1).Preis, 6);
			// an article in another currency has no price in the order
			Assert.Equal(0, Artikelzeile(a, 40, "400", 1).Preis);
			// 4000 is the first part of the Waren value '4000/4100'.
			Assert.Equal(4000, Artikelzeile(a, 50, "100", 1).Erlöskonto);

			// with gross prices the position shows the gross price and keeps the net one
			var b = new AuftragKopfzeile(s, false);
			b.New(Auftragsart, kunde, RechnungsanschriftenItemView.Leer, s);
			// BN_Preis turns the header to gross prices. The line shows 2 × 12.00 = 24.00 gross
			// and keeps 2 × 10.00 = 20.00 net.
			b.KopfzeileItem.BN_Preis = true;
			PositionszeileItem p = Artikelzeile(b, 10, "300", 2);
			Assert.Equal(12.00, p.Preis, 6);
			Assert.Equal(10.00, p.PreisNetto, 6);
			Assert.Equal(24.00, p.Positionswert(Berechnungsgrundlage.Bestellmenge), 6);
			Assert.Equal(20.00, p.PositionswertNetto(Berechnungsgrundlage.Bestellmenge), 6);
		}

		[Fact]
		public void QuantitiesFollowThePackagingAndDeliveriesStayWithinTheBackorder()
		{
			var a = new AuftragKopfzeile(s, false);
			a.New(Auftragsart, kunde, RechnungsanschriftenItemView.Leer, s);
			// Article 500 is billed per 6: 14 becomes 12, which is two packages, and the backorder
			// and delivery quantities start at 12.
			PositionszeileItem p = Artikelzeile(a, 10, "500", 14);
			Assert.Equal(12, p.Bestellmenge);
			Assert.Equal(12, p.Rückstandsmenge);
			Assert.Equal(12, p.Liefermenge);
			// the price is for a package of 6
			Assert.Equal(12.00, p.Positionspreis(Berechnungsgrundlage.Bestellmenge), 6);
			// 12 pieces at 6.00 per 6 cost 12.00. A delivery of 20 is capped at the backorder of
			// 12, and 6 pieces are worth 6.00.
			p.Liefermenge = 20;
			Assert.Equal(12, p.Liefermenge);
			p.Liefermenge = 6;
			Assert.Equal(6.00, p.Lieferwert, 6);
			Assert.Equal(6, p.GelieferteMenge);

			// Articles are written with 2 in Nachkommastellen, so 2.3461 becomes 2.35.
			PositionszeileItem q = Artikelzeile(a, 20, "100", 2.3461);
			Assert.Equal(2.35, q.Bestellmenge, 6);
		}

		[Fact]
		public void LineValuesCascadeTheDiscountsAndAddTheBeerTax()
		{
			var a = new AuftragKopfzeile(s, false);
			a.New(Auftragsart, kunde, RechnungsanschriftenItemView.Leer, s);
			PositionszeileItem p = Artikelzeile(a, 10, "100", 3);
			// 3 × 12.50 = 37.50. A 10 % condition discount of 3.75 leaves 33.75. The 5 % special
			// discount on that is 1.6875, rounded to 1.69, so 33.75 − 1.69 = 32.06.
			p.Preis = 12.50;
			p.Konditionenrabatt = 10;
			p.Sonderrabatt = 5;
			Assert.Equal(37.50, p.Positionspreis(Berechnungsgrundlage.Bestellmenge), 6);
			Assert.Equal(3.75, p.KonditionenrabattWert(Berechnungsgrundlage.Bestellmenge), 6);
			Assert.Equal(1.69, p.SonderrabattWert(Berechnungsgrundlage.Bestellmenge), 6);
			Assert.Equal(32.06, p.Bestellwert, 6);
			// A beer tax of 0.5 per piece adds 3 × 0.5 = 1.50, giving 33.56.
			p.Biersteuer = 0.5;
			Assert.Equal(33.56, p.Bestellwert, 6);

			// a line that is not discountable refuses discounts
			p.Rabattfähig = false;
			// With Rabattfähig false, the setter keeps the earlier 5.
			p.Sonderrabatt = 7;
			Assert.Equal(5, p.Sonderrabatt);
		}
		#endregion

		#region Regeln
		[Fact]
		public void AmountsAreRoundedCommerciallyAndVatPerRate()
		{
			// Halves round away from zero for both signs. The optional second argument sets the
			// number of decimals, and NaN comes back unchanged.
			Assert.Equal(2.35, Betrag.Round(2.345));
			Assert.Equal(-2.35, Betrag.Round(-2.345));
			Assert.Equal(2.34, Betrag.Round(2.3449));
			Assert.Equal(3, Betrag.Round(2.5, 0));
			Assert.Equal(12.346, Betrag.Round(12.3456, 3));
			// VAT per rate is rounded to cents: 0.999 → 1.00, 1.005 → 1.01 and −1.998 → −2.00.
			// Brutto is 9.99 + 1.00.
			Assert.Equal(1.00, new USTPosition(9.99, 10).Umsatzsteuerbetrag);
			Assert.Equal(1.01, new USTPosition(10.05, 10).Umsatzsteuerbetrag);
			Assert.Equal(double.NaN, Betrag.Round(double.NaN));
			Assert.Equal(10.99, new USTPosition(9.99, 10).Brutto, 6);
			Assert.Equal(-2.00, new USTPosition(-9.99, 20).Umsatzsteuerbetrag);
			// The static helpers give the same 32.06 cascade as the line test, and 6 pieces at
			// 3.50 per 6 cost 3.50. BiersteuerWert returns 0 when its first argument is 0.
			Assert.Equal(32.06, Position.Positionswert(12.50, 3, 1, 10, 5, 0), 6);
			Assert.Equal(3.50, Position.Positionspreis(3.50, 6, 6), 6);
			Assert.Equal(0, Position.BiersteuerWert(0, 10, 0.5));
			// An article ID makes an article line. An empty article ID with a text module ID makes
			// a text line, and neither makes an individual line.
			Assert.Equal(PositionszeilenTyp.Artikelposition, Position.Typ(Guid.NewGuid(), Guid.NewGuid()));
			Assert.Equal(PositionszeilenTyp.Textbausteinposition, Position.Typ(Guid.Empty, Guid.NewGuid()));
			Assert.Equal(PositionszeilenTyp.Individual, Position.Typ("", Guid.Empty));
		}

		[Fact]
		public void EachKindOfDocumentCountsOnItsOwnAndSkipsNumbersAlreadyUsed()
		{
			// Auftrag and AU share one counter: the first call takes 1 and the second 2. The
			// offer, delivery note and material kinds each start at 1.
			Assert.Equal(1, Kopfzeile.GetBelegnummer(s, Belegart.Auftrag));
			Assert.Equal(2, Kopfzeile.GetBelegnummer(s, Belegart.AU));
			Assert.Equal(1, Kopfzeile.GetBelegnummer(s, Belegart.Angebot));
			Assert.Equal(1, Kopfzeile.GetBelegnummer(s, Belegart.Lieferschein));
			Assert.Equal(1, Kopfzeile.GetBelegnummer(s, Belegart.Materialerfassungsbeleg));
			// a number already in the table (e.g. from an import) is not given again
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Aufträge + "] (ID, Verwaltungsnummer) VALUES (NEWID(), 41)");
			// After a row with number 41 is written directly, the next Auftrag number is 42, past
			// the highest one in the table.
			Assert.Equal(42, Kopfzeile.GetBelegnummer(s, Belegart.Auftrag));

			// Purchase orders count on their own as well and take the 'Bestellung erfasst' status.
			var bestellung = new BestellKopfzeile(s);
			bestellung.New(Auftragsart, kunde, s);
			bestellung.Update();
			Assert.Equal(1, bestellung.KopfzeileItem.Verwaltungsnummer);
			Assert.Equal("Bestellung erfasst", bestellung.KopfzeileItem.Status.Bezeichnung);
		}

		[Fact]
		public void EachKindOfDocumentReadsAndWritesItsOwnTables()
		{
			// The class and the archive flag together pick the kind, and the kind picks the tables
			// that are read and written.
			Assert.Equal(Kopfzeilenart.Auftrag, new AuftragKopfzeile(s, false).Kopfzeilenart);
			Assert.Equal(Kopfzeilenart.Archivauftrag, new AuftragKopfzeile(s, true).Kopfzeilenart);
			Assert.Equal(Kopfzeilenart.Angebotsarchiv, new AngebotKopfzeile(s, true).Kopfzeilenart);
			Assert.Equal(Kopfzeilenart.Bestellung, new BestellKopfzeile(s).Kopfzeilenart);
			Assert.Equal(Kopfzeilenart.Material, new MaterialerfassungKopfzeile(s).Kopfzeilenart);

			AuftragKopfzeile a = Auftrag();
			a.Update();
			var angebot = new AngebotKopfzeile(s, false);
			angebot.New(Auftragsart, kunde, RechnungsanschriftenItemView.Leer, s);
			Artikelzeile(angebot, 10, "100", 1);
			angebot.Update();
			Assert.Equal(1, angebot.KopfzeileItem.Verwaltungsnummer);
			// One order was saved and one offer with one line. The order table holds one row and
			// the offer position table one, so the offer went to its own tables, and the offer
			// archive has no number 1.
			Assert.Equal(1, f.Scalar("SELECT COUNT(*) FROM [" + f.Tabellennamen.Aufträge + "]"));
			Assert.Equal(1, f.Scalar("SELECT COUNT(*) FROM [" + f.Tabellennamen.Angebotspositionen + "]"));

			var geladen = new AngebotKopfzeile(s, false);
			geladen.Refresh(1, s.Konstanten);
			Assert.Equal(angebot.ID, geladen.ID);
			Assert.Single(geladen.PositionszeileList);
			var archiv = new AngebotKopfzeile(s, true);
			archiv.Refresh(1, s.Konstanten);
			Assert.True(archiv.Empty);

			// the order list shows the order with its status text
			KopfzeileItemView v = new DAL.Auftrag.KopfzeileViewList(new DAL.Auftrag.DBAL.KopfzeileViewDataAdapter(s.Database.ServerConnection, s.Tabellennamen, Kopfzeilenart.Auftrag, Guid.Empty, Guid.Empty))[0];
			Assert.Equal(1, v.Verwaltungsnummer);
			Assert.Equal(1000, v.Kundennummer);
			Assert.Equal("Auftrag erfasst", v.Status);
		}
		#endregion
	}
}
