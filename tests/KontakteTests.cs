/*
 * Exercises the contact data layer against the company database of a Firma that each test gets as
 * its own instance. Tests write rows in one of two ways: through the layer's objects (Kontakt,
 * Rechnungsanschriften, the Einkaufskonditionen adapter), or through raw SQL whose $NAME$
 * placeholders are rewritten to the company's table names. They then read the rows back through a
 * fresh object, a view list or SQL to check what was stored. Constants inserted by SQL are put in
 * before a new FirmenStammdaten is built, so tests that need constants call MitKonstanten first
 * and create their contacts with its result. Contact numbers are compared sorted, so list order
 * matters only where a test checks a sort.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using DAL.Aktivitäten;
using DAL.Artikel;
using DAL.Common.DBAL;
using DAL.Einkaufskonditionen;
using DAL.Einkaufskonditionen.DBAL;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Kontakte.DBAL;
using DAL.Rechnungsanschriften;
using DAL.Rechnungsanschriften.DBAL;
using DAL.Stammdaten;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// Contacts (Kontakt with customer, supplier and employee data, contact persons and activities), address lists and
	/// selections, customer info, billing addresses and purchase conditions of part 009 on the test company.
	/// </summary>
	public class KontakteTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new class instance for every test, so each test works on its own Firma,
		/// disposed through Dispose when the test ends.
		/// </summary>
		private readonly Firma f = new Firma();
		public void Dispose() { f.Dispose(); }

		/// <summary>
		/// The raw connection is what the view adapters and the number and UID commands take,
		/// instead of a FirmenStammdaten.
		/// </summary>
		private IDbConnection Db { get { return f.Stammdaten.Database.ServerConnection; } }

		/// <summary>
		/// Placeholders such as $ADRESSEN$ are replaced with the company's table names before the
		/// statement runs; the scalar result comes back as object, so callers convert it.
		/// </summary>
		private object Sql(string tsql) { return f.Scalar(f.Tabellennamen.ReplaceTablenames(tsql)); }

		/// <summary>A constant, and the company's data read anew so that they know it.</summary>
		private FirmenStammdaten MitKonstanten(params string[] Konstanten)
		{
			// Each argument has the form Kennung|Nummer|Bezeichnung|Wert;
			// "PREISLISTE|1|Standard|S" becomes Kennung PREISLISTE, Nummer 1, Bezeichnung
			// Standard, Wert S. Nummer goes in unquoted and so must be numeric text, and an
			// argument with fewer than four parts throws IndexOutOfRangeException.
			foreach (string k in Konstanten)
			{
				string[] t = k.Split('|');
				Sql("INSERT INTO $KONSTANTEN$ (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES (NEWID(), '" + t[0] + "', " + t[1] + ", '" + t[2] + "', '" + t[3] + "', 0)");
			}
			// Built after the inserts for the user Administrator; callers create their contacts
			// with this instance whenever they read the new constants through fs.Konstanten.
			return new FirmenStammdaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Administrator");
		}

		/// <summary>
		/// Creates and saves a contact under the given number, with the upper-cased Zuname as
		/// MatchCode, which the uniqueness checks on "KUNDE" and "GELOESCHT" rely on. The returned
		/// Kontakt stays on the saved record, so callers can change it and call Update again, or
		/// Delete it.
		/// </summary>
		private Kontakt Neu(FirmenStammdaten fs, int Nummer, string Zuname, string Adressart, string PLZ = "", bool FibuKZ = false)
		{
			Kontakt k = new Kontakt(fs);
			k.New(Nummer);
			// Kontakt converts to KontakteItem without a cast; the fields set on that item are
			// what Update writes.
			KontakteItem item = k;
			item.Zuname = Zuname;
			item.MatchCode = Zuname.ToUpper();
			item.Adressart = Adressart;
			item.PLZ = PLZ;
			item.FibuKZ = FibuKZ;
			k.Update();
			return k;
		}

		/// <summary>
		/// Every element is cast to KontakteItemView, so any other element type throws
		/// InvalidCastException; the numbers come back ascending, so an assertion ignores the
		/// list's own sort.
		/// </summary>
		private static int[] Nummern(IEnumerable Liste)
		{
			return Liste.Cast<KontakteItemView>().Select(v => v.Nummer).OrderBy(n => n).ToArray();
		}

		[Fact]
		public void SavesAContactWithCustomerSupplierAndEmployeeDataAndContactPersons()
		{
			// The price-list constant is needed for Kundenzusatzdaten.Preisliste[0].
			FirmenStammdaten fs = MitKonstanten("PREISLISTE|1|Standard|S");
			Kontakt vertreter = Neu(fs, 10, "Vertreter", "V");
			Kontakt ansprech = Neu(fs, 11, "Ansprech", "Kontaktperson");

			Kontakt k = new Kontakt(fs);
			k.New();
			KontakteItem item = k;
			// With 10 and 11 taken, New() without a number proposes 12, one above the highest,
			// even though 1 to 9 are free.
			Assert.Equal(12, item.Kontaktnummer);
			item.Zuname = "Muster";
			item.Vorname = "Max";
			item.Ort = "Wien";
			item.Adressart = "K";
			item.Bemerkung = "zahlt spät";
			item.WichtigeBemerkung = true;
			k.Kundenzusatzdaten.UID_NR = "ATU12345678";
			k.Kundenzusatzdaten.Preisliste = fs.Konstanten.Preisliste[0];
			// Only Vertreter1 is set, so after reloading Vertreter2 comes back with an empty ID.
			k.Kundenzusatzdaten.Vertreter1 = new KontakteItemView((KontakteItem)vertreter);
			k.Lieferantenzusatzdaten.Kundennummer = "K-4711";
			k.Mitarbeiterzusatzdaten.Kürzel = "MM";
			// Contact persons are other contacts linked through their views; contact 11 becomes
			// the only one.
			k.AnsprechKontakte.Add(new KontakteItemView((KontakteItem)ansprech));
			k.Update();

			Kontakt geladen = new Kontakt(fs);
			geladen.Refresh(12, FetchDirection.Current);
			KontakteItem g = geladen;
			Assert.Equal("Muster", g.Zuname);
			Assert.Equal("zahlt spät", g.Bemerkung);
			Assert.True(g.WichtigeBemerkung);
			Assert.Equal("ATU12345678", geladen.Kundenzusatzdaten.UID_NR);
			Assert.Equal(1, geladen.Kundenzusatzdaten.Preisliste.Nummer);
			Assert.Equal(10, geladen.Kundenzusatzdaten.Vertreter1.Nummer);
			Assert.Equal(Guid.Empty, geladen.Kundenzusatzdaten.Vertreter2.ID);
			Assert.Equal("K-4711", geladen.Lieferantenzusatzdaten.Kundennummer);
			Assert.Equal("MM", geladen.Mitarbeiterzusatzdaten.Kürzel);
			Assert.Equal(new[] { 11 }, Nummern(geladen.AnsprechKontakte));
			// A freshly loaded contact counts as Unchanged; changing Ort below turns it into
			// Modified.
			Assert.Equal(DAL.Common.DALItemState.Unchanged, geladen.ItemState);

			// change the address and the customer data, drop the contact person
			g.Ort = "Graz";
			geladen.Kundenzusatzdaten.UID_NR = "ATU87654321";
			// This is a new view object, yet the reload below shows contact 11 gone, so the list
			// matches views by value rather than by reference.
			geladen.AnsprechKontakte.Remove(new KontakteItemView((KontakteItem)ansprech));
			Assert.Equal(DAL.Common.DALItemState.Modified, geladen.ItemState);
			geladen.Update();

			geladen.Refresh(12, FetchDirection.Current);
			Assert.Equal("Graz", ((KontakteItem)geladen).Ort);
			Assert.Equal("ATU87654321", geladen.Kundenzusatzdaten.UID_NR);
			Assert.Empty(Nummern(geladen.AnsprechKontakte));
			// Only one customer data row exists after two saves of contact 12, so the second
			// Update rewrote that row instead of adding another.
			Assert.Equal(1, Convert.ToInt32(Sql("SELECT COUNT(*) FROM $KUNDENZUSATZDATEN$")));
		}

		[Fact]
		public void SavesActivitiesAndShowsAUserOnlyHisOwn()
		{
			// The loaded activity gets status number 1 without the test setting one, so this
			// AKTSTATUS constant is required.
			FirmenStammdaten fs = MitKonstanten("AKTSTATUS|1|offen|offen");
			Kontakt mitarbeiter = Neu(fs, 2, "Meier", "M");
			Kontakt k = Neu(fs, 1, "Kunde", "K");

			// NewAktivität returns an item tied to this contact; it is written only after Add and
			// UpdateAktivitäten.
			AktivitätenItem a1 = k.NewAktivität;
			a1.Beschreibung = "Anruf";
			a1.Termin = new DateTime(2024, 5, 2);
			k.Aktivitäten.Add(a1);
			AktivitätenItem a2 = k.NewAktivität;
			a2.Beschreibung = "Besuch";
			a2.Termin = new DateTime(2024, 5, 1);
			a2.Verantwortlicher = new KontakteItemView((KontakteItem)mitarbeiter);
			k.Aktivitäten.Add(a2);
			k.UpdateAktivitäten();

			Kontakt geladen = new Kontakt(fs);
			geladen.Refresh(1, FetchDirection.Current);
			// Activities load ordered by Termin: Besuch on 1 May comes before Anruf on 2 May, the
			// reverse of the order they were added.
			Assert.Equal(new[] { "Besuch", "Anruf" }, geladen.Aktivitäten.Cast<AktivitätenItem>().Select(a => a.Beschreibung).ToArray());
			AktivitätenItem besuch = (AktivitätenItem)geladen.Aktivitäten[0];
			Assert.Equal(2, besuch.Verantwortlicher.Nummer);
			Assert.Equal(1, besuch.Kontakt.Nummer);
			Assert.Equal(1, besuch.Status.Nummer);

			// a user who is not an administrator sees only the activities he entered or is responsible for
			Sql("INSERT INTO $BERECHTIGUNGEN$ (ID, Benutzername, Benutzerrolle, Kontakt) VALUES (NEWID(), 'Meier', 'Vertrieb', '" + ((KontakteItem)mitarbeiter).ID + "')");
			// The same company is read again for the user Meier instead of Administrator.
			FirmenStammdaten meier = new FirmenStammdaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Meier");
			Kontakt sicht = new Kontakt(meier);
			sicht.Refresh(1, FetchDirection.Current);
			// Anruf has no responsible person and was entered under Administrator, so Meier sees
			// only Besuch.
			Assert.Equal(new[] { "Besuch" }, sicht.Aktivitäten.Cast<AktivitätenItem>().Select(a => a.Beschreibung).ToArray());
		}

		[Fact]
		public void CopiesAContactUnderTheNextFreeNumber()
		{
			Neu(f.Stammdaten, 1, "Alpha", "K");
			Neu(f.Stammdaten, 2, "Beta", "K");
			Kontakt k = new Kontakt(f.Stammdaten);
			k.Refresh(1, FetchDirection.Current);
			Guid original = ((KontakteItem)k).ID;
			// Copy turns the loaded contact 1 into a new one numbered 3, the highest number 2 plus
			// one, and keeps its data; after Update the copy has its own ID.
			k.Copy();
			Assert.Equal(3, ((KontakteItem)k).Kontaktnummer);
			k.Update();

			Kontakt kopie = new Kontakt(f.Stammdaten);
			kopie.Refresh(3, FetchDirection.Current);
			Assert.Equal("Alpha", ((KontakteItem)kopie).Zuname);
			Assert.NotEqual(original, ((KontakteItem)kopie).ID);
		}

		[Fact]
		public void FetchesByNumberAndDirectionSkippingDeletedContacts()
		{
			// Numbers 1, 2, 3, 4 and 6 are created, with 5 never used; 3 is then soft-deleted, so
			// navigation below runs over 1, 2, 4 and 6.
			foreach (int n in new[] { 1, 2, 3, 4, 6 }) Neu(f.Stammdaten, n, "K" + n, "K");
			Kontakt drei = new Kontakt(f.Stammdaten);
			drei.Refresh(3, FetchDirection.Current);
			Guid dreiID = ((KontakteItem)drei).ID;
			drei.Delete();

			Kontakt k = new Kontakt(f.Stammdaten);
			// -1 marks that no contact is loaded.
			Func<int> nr = () => k.Empty ? -1 : ((KontakteItem)k).Kontaktnummer;
			// Next without a number on an empty Kontakt starts at the first contact, 1.
			k.Refresh(FetchDirection.Next);
			Assert.Equal(1, nr());
			// Next from 2 skips the deleted 3 and lands on 4.
			k.Refresh(2, FetchDirection.Next);
			Assert.Equal(4, nr());
			k.Refresh(FetchDirection.Next);
			Assert.Equal(6, nr());
			// At the last contact 6, Next keeps 6 loaded rather than emptying it.
			k.Refresh(FetchDirection.Next);
			Assert.Equal(6, nr());
			k.Refresh(FetchDirection.Previous);
			Assert.Equal(4, nr());
			k.Refresh(FetchDirection.Previous);
			Assert.Equal(2, nr());
			// Previous from 1 keeps 1, as there is nothing below it.
			k.Refresh(1, FetchDirection.Previous);
			Assert.Equal(1, nr());
			// Following from 3 gives 4, the first live number above 3, even though 3 itself is
			// deleted.
			k.Refresh(3, FetchDirection.Following);
			Assert.Equal(4, nr());
			// Equal asks for exactly 5, which was never created, so the Kontakt ends up empty.
			k.Refresh(5, FetchDirection.Equal);
			Assert.Equal(-1, nr());
			// Current on the deleted number 3 also gives empty, unlike the lookup by ID below.
			k.Refresh(3, FetchDirection.Current);
			Assert.True(k.Empty);

			// by ID even a deleted contact is found
			k.Refresh(dreiID);
			Assert.Equal(3, nr());
			Assert.True(((KontakteItem)k).Gelöscht);
		}

		[Fact]
		public void DeletesAContactSoftly()
		{
			Neu(f.Stammdaten, 1, "Bleibt", "K");
			Kontakt k = Neu(f.Stammdaten, 2, "Weg", "K");
			k.Delete();

			// Both rows remain in the table; deleting only sets Gelöscht.
			Assert.Equal(2, Convert.ToInt32(Sql("SELECT COUNT(*) FROM $ADRESSEN$")));
			Assert.Equal(true, Sql("SELECT Gelöscht FROM $ADRESSEN$ WHERE Nummer = 2"));
			AdressenViewList alle = new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen), Adressart.Alle);
			// Both the address list and Refresh by number leave out the deleted contact 2.
			Assert.Equal(new[] { 1 }, Nummern(alle));
			Kontakt geladen = new Kontakt(f.Stammdaten);
			geladen.Refresh(2, FetchDirection.Current);
			Assert.True(geladen.Empty);
		}

		[Fact]
		public void GivesTheNextFreeAndTheHighestContactNumber()
		{
			GetNextKontaktNummerCommand next = new GetNextKontaktNummerCommand(Db, f.Tabellennamen);
			GetMaxKontaktNummerCommand max = new GetMaxKontaktNummerCommand(Db, f.Tabellennamen);
			// On an empty table the next free number is 1.
			Assert.Equal(1, next.GetNextKontaktNummer());
			foreach (int n in new[] { 1, 2, 5 }) Neu(f.Stammdaten, n, "K" + n, "K");
			// With 1, 2 and 5 taken, the next free number fills the gap with 3, while the highest
			// number is 5.
			Assert.Equal(3, next.GetNextKontaktNummer());
			Assert.Equal(5, max.GetMaxKontaktNummer());
		}

		[Fact]
		public void ListsAddressesAllByFibuKZAndByAdressart()
		{
			// Neither contact 0 nor the deleted contact 4 appears in any list below.
			Neu(f.Stammdaten, 0, "Null", "K");
			Neu(f.Stammdaten, 1, "Kunde", "K", "1010", true);
			Neu(f.Stammdaten, 2, "Lieferant", "L", "1020");
			Neu(f.Stammdaten, 3, "Interessent", "I", "1030");
			Neu(f.Stammdaten, 4, "Geloescht", "K").Delete();

			AdressenViewList alle = new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen), Adressart.Alle);
			Assert.Equal(new[] { 1, 2, 3 }, Nummern(alle));
			// Setting SortColumn changes the order in which the list enumerates.
			alle.SortColumn = AdressenViewListSortColumns.Zuname;
			Assert.Equal(new[] { "Interessent", "Kunde", "Lieferant" }, alle.Cast<KontakteItemView>().Select(v => v.Zuname).ToArray());
			// In Zuname order (Interessent, Kunde, Lieferant) the first Zuname starting with "Ku"
			// is at index 1.
			Assert.Equal(1, alle.IndexOf(AdressenViewListSortColumns.Zuname, "Ku", false));
			// IsUnique is true for KUNDE, held by live contact 1, and false for GELOESCHT, held
			// only by the deleted contact 4.
			Assert.True(alle.IsUnique(AdressenViewListSortColumns.MatchCode, "KUNDE"));
			Assert.False(alle.IsUnique(AdressenViewListSortColumns.MatchCode, "GELOESCHT"));

			// Kunde lists only Adressart K and Lieferanten only L; the Interessent 3 is in neither
			// list.
			Assert.Equal(new[] { 1 }, Nummern(new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen), Adressart.Kunde)));
			Assert.Equal(new[] { 2 }, Nummern(new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen), Adressart.Lieferanten)));
			// The bool argument changes the list: true gives only 1, saved with FibuKZ set, and
			// false gives only 2, while 3 (FibuKZ unset like 2) is in neither.
			Assert.Equal(new[] { 1 }, Nummern(new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen, true), Adressart.Alle)));
			Assert.Equal(new[] { 2 }, Nummern(new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen, false), Adressart.Alle)));

			// The serial letter export reads 3 rows, as many as the live contacts 1 to 3.
			using (IDataReader r = new ExportSerienbriefCommand(Db, f.Tabellennamen).ExecuteReader())
			{
				int rows = 0;
				while (r.Read()) rows++;
				Assert.Equal(3, rows);
			}
		}

		[Fact]
		public void SelectsAddressesByRanges()
		{
			// Adressart constants are numbered Kunde 1, Interessent 2, Lieferant 3; the selections
			// compare these numbers, not the one-letter values.
			FirmenStammdaten fs = MitKonstanten("ADRESSART|1|Kunde|K", "ADRESSART|2|Interessent|I", "ADRESSART|3|Lieferant|L",
				"WERBECODE|1|Newsletter|N", "PREISLISTE|1|Standard|S", "PREISLISTE|2|Sonder|X");
			Kontakt k1 = Neu(fs, 1, "Wiener", "K", "1010");
			((KontakteItem)k1).WerbeCodes = "1 ";
			k1.Kundenzusatzdaten.Preisliste = fs.Konstanten.Preisliste[0];
			k1.Kundenzusatzdaten.UID_NR = "ATU1";
			k1.Update();
			Kontakt k2 = Neu(fs, 2, "Grazer", "K", "8010");
			((KontakteItem)k2).WerbeCodes = "11 ";   // the code 11, not 1
			k2.Kundenzusatzdaten.Preisliste = fs.Konstanten.Preisliste[1];
			k2.Update();
			Neu(fs, 3, "Lieferant", "L", "1020");
			Neu(fs, 4, "Interessent", "I", "1030");
			// The asserts below rely on arten[0] being Kunde, arten[1] Interessent and arten[2]
			// Lieferant.
			KonstantenViewList arten = fs.Konstanten.Adressart;

			// one Adressart and a PLZ range
			AdressenSelektion wien = new AdressenSelektion();
			wien.Adressart = arten[0];
			wien.PLZVon = "1000";
			wien.PLZBis = "1999";
			// Adressart Kunde with PLZ 1000 to 1999 matches only Wiener at 1010; 1020 and 1030
			// belong to other Adressarten.
			Assert.Equal(new[] { 1 }, Nummern(new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen, new ArrayList { wien }), Adressart.Alle)));

			// selections are OR-ed
			AdressenSelektion graz = new AdressenSelektion();
			graz.Adressart = arten[0];
			graz.PLZVon = "8000";
			graz.PLZBis = "8999";
			AdressenSelektion lieferanten = new AdressenSelektion();
			lieferanten.Adressart = arten[2];
			// graz yields 2 (PLZ 8010) and lieferanten yields 3, and the list holds the union of
			// both.
			Assert.Equal(new[] { 2, 3 }, Nummern(new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen, new ArrayList { graz, lieferanten }), Adressart.Alle)));

			// a range of Adressarten (by the constants' numbers), then only those with a Werbecode, then a price list range
			AdressenSelektion bereich = new AdressenSelektion();
			// Von is Interessent (2) and Bis is Kunde (1), yet contacts 1, 2 and 4 (Kunden and
			// Interessent) match, so the range also works with Von above Bis; the constants list
			// is passed to the adapter along with the selection.
			bereich.AdressartVon = arten[1];
			bereich.AdressartBis = arten[0];
			Assert.Equal(new[] { 1, 2, 4 }, Nummern(new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen, new ArrayList { bereich }, arten), Adressart.AlleAdressen)));
			bereich.WerbeCodes = fs.Konstanten.Werbecode;
			// With the Werbecode list set, only 1 remains: its text "1 " holds code 1, contact 2's
			// "11 " does not count as code 1, and 4 has no code.
			Assert.Equal(new[] { 1 }, Nummern(new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen, new ArrayList { bereich }, arten), Adressart.AlleAdressen)));
			AdressenSelektion kunden = new AdressenSelektion();
			kunden.AdressartVon = arten[0];
			kunden.AdressartBis = arten[0];
			kunden.PreislisteVon = fs.Konstanten.Preisliste[1];
			kunden.PreislisteBis = fs.Konstanten.Preisliste[1];
			// Customers with price list 2 to 2: only Grazer.
			Assert.Equal(new[] { 2 }, Nummern(new AdressenViewList(new AdressenViewDataAdapter(Db, f.Tabellennamen, new ArrayList { kunden }, arten), Adressart.Kunde)));
		}

		[Fact]
		public void ListsCustomerInfoSinceTheReadingLimit()
		{
			Kontakt k = Neu(f.Stammdaten, 1, "Kunde", "K");
			Guid id = ((KontakteItem)k).ID;
			// Two invoice rows for the customer, dated January 2020 and June 2023, written as
			// German-format date text.
			foreach (string datum in new[] { "15.01.2020", "01.06.2023" })
				Sql("INSERT INTO $KUNDENINFO$ (ID, KundenID, Rechnungsnummer, Rechnungsdatum, Bezeichnung, Menge, Währung, Einzelpreis, Positionswert, Lieferscheinnummer, Positionsnummer, Artikelnummer, Garantie, Konditionenrabatt, Sonderrabatt) " +
					"VALUES (NEWID(), '" + id + "', 7, '" + datum + "', 'Schrauben', 2.5, 'EUR', 4.0, 10.0, 3, 1, '00000000000000000042', 0, 0.0, 0.0)");

			// The limit is a static shared by all readers, so its old value is kept and restored
			// in finally, even when an assertion fails.
			DateTime vorher = DatenEinlesenBegrenzung.Datum.Ab;
			try
			{
				// With the limit at 1 January 2022, only the 2023 row is read.
				DatenEinlesenBegrenzung.Datum.Ab = new DateTime(2022, 1, 1);
				KundeninfoViewList liste = new KundeninfoViewList(new KundeninfoViewDataAdapter(Db, f.Tabellennamen, id));
				KundeninfoItemView info = Assert.Single(liste.Cast<KundeninfoItemView>());
				Assert.Equal(new DateTime(2023, 6, 1), info.Rechnungsdatum);
				// The stored 20-digit article number comes back without leading zeros, and
				// Auftragsbezeichnung is not a column of the insert, so the view derives
				// "Rechnung".
				Assert.Equal("42", info.Artikelnummer);
				Assert.Equal(10.0, info.Positionswert);
				Assert.Equal("Rechnung", info.Auftragsbezeichnung);
			}
			finally
			{
				DatenEinlesenBegrenzung.Datum.Ab = vorher;
			}
		}

		[Fact]
		public void KeepsBillingAddressesAndTheVATNumber()
		{
			Kontakt k1 = Neu(f.Stammdaten, 1, "Erster", "K");
			k1.Kundenzusatzdaten.UID_NR = "ATU11111111";
			k1.Update();
			Kontakt k2 = Neu(f.Stammdaten, 2, "Zweiter", "K");
			KontakteItemView kunde1 = new KontakteItemView((KontakteItem)k1);
			GetUIDNummerCommand uid = new GetUIDNummerCommand(Db, f.Tabellennamen);
			// For an ID without a customer row the UID number is an empty string, not null.
			Assert.Equal("ATU11111111", uid.GetUIDNummer(kunde1.ID));
			Assert.Equal("", uid.GetUIDNummer(Guid.NewGuid()));

			Rechnungsanschriften r = new Rechnungsanschriften(Db, f.Tabellennamen);
			// New takes the customer and the UID number to copy into the billing address.
			r.New(kunde1, uid.GetUIDNummer(kunde1.ID));
			((RechnungsanschriftenItem)r).Zuname = "Erster Filiale";
			r.Update();
			Guid id = ((RechnungsanschriftenItem)r).ID;
			Rechnungsanschriften r2 = new Rechnungsanschriften(Db, f.Tabellennamen);
			// A second billing address, for customer 2 with no UID number, gives the navigation
			// below somewhere to move.
			r2.New(new KontakteItemView((KontakteItem)k2), "");
			r2.Update();

			Rechnungsanschriften geladen = new Rechnungsanschriften(Db, f.Tabellennamen);
			geladen.Refresh(id);
			RechnungsanschriftenItem item = geladen;
			Assert.Equal("Erster Filiale", item.Zuname);
			Assert.Equal("ATU11111111", item.UID_Nr);
			Assert.Equal(1, item.Kunde.Nummer);
			item.Ort = "Linz";
			geladen.Update();
			geladen.Refresh(id);
			Assert.Equal("Linz", ((RechnungsanschriftenItem)geladen).Ort);

			// Next moves from customer 1's address to customer 2's and stays there at the end;
			// Previous goes back to customer 1.
			geladen.Refresh(FetchDirection.Next);
			Assert.Equal(2, ((RechnungsanschriftenItem)geladen).Kunde.Nummer);
			geladen.Refresh(FetchDirection.Next);
			Assert.Equal(2, ((RechnungsanschriftenItem)geladen).Kunde.Nummer);
			geladen.Refresh(FetchDirection.Previous);
			Assert.Equal(1, ((RechnungsanschriftenItem)geladen).Kunde.Nummer);

			// The list holds only customer 1's addresses, and AnschriftID carries the customer's
			// ID.
			RechnungsanschriftenViewList liste = new RechnungsanschriftenViewList(new RechnungsanschriftenViewDataAdapter(Db, f.Tabellennamen), kunde1);
			RechnungsanschriftenItemView view = Assert.Single(liste.Cast<RechnungsanschriftenItemView>());
			Assert.Equal("Linz", view.Ort);
			Assert.Equal(kunde1.ID, view.AnschriftID);

			// Unlike a deleted contact, a deleted billing address is not found by its ID
			// afterwards.
			geladen.Delete();
			geladen.Refresh(id);
			Assert.True(geladen.Empty);
		}

		[Fact]
		public void KeepsPurchaseConditionsOfASupplier()
		{
			// The Warengruppe comes from the WARENGRP constant; the article row is written by SQL.
			FirmenStammdaten fs = MitKonstanten("PREISLISTE|1|Standard|S", "WARENGRP|7|Schrauben|Schrauben");
			Kontakt lieferant = Neu(fs, 5, "Lieferant", "L");
			Guid artikelID = Guid.NewGuid();
			Sql("INSERT INTO $ARTIKEL$ (ID, Artikelnummer, MatchCode, Bezeichnung, Artikelcode, Gelöscht) VALUES ('" + artikelID + "', '00000000000000000042', 'SCHRAUBE', 'Schraube M8', 'S-M8', 0)");

			EinkaufskonditionenDataAdapter da = new EinkaufskonditionenDataAdapter(Db, f.Tabellennamen);
			DataSet ds = new DataSet();
			// FillSchema supplies the Einkaufskondition table with its columns, so a row can be
			// built by hand and inserted through Update.
			da.FillSchema(ds, SchemaType.Mapped);
			DataRow neu = ds.Tables["Einkaufskondition"].NewRow();
			neu["ID"] = Guid.NewGuid();
			neu["LieferantID"] = ((KontakteItem)lieferant).ID;
			neu["PreislisteID"] = fs.Konstanten.Preisliste[0].ID;
			neu["WarengruppeID"] = fs.Konstanten.Warengruppen[0].ID;
			neu["ArtikelID"] = artikelID;
			neu["GültigVon"] = new DateTime(2024, 1, 1);
			neu["GültigBis"] = new DateTime(2030, 12, 31);
			// Three tiers are used: up to 10 at 5.0, up to 100 at 4.5 with 2 % discount, and a
			// third with upper limit 0 at 4.0 with 3 %, which the asserts below show covering
			// quantities above 100.
			double[] bis = { 10, 100, 0, 0, 0 }, preis = { 5.0, 4.5, 4.0, 0, 0 }, rabatt = { 0, 2, 3, 0, 0 };
			for (int i = 0; i < 5; i++)
			{
				neu["Bis_Menge_" + (i + 1)] = bis[i];
				neu["Einkaufspreis_" + (i + 1)] = preis[i];
				neu["Rabatt_" + (i + 1)] = rabatt[i];
			}
			ds.Tables["Einkaufskondition"].Rows.Add(neu);
			da.Update(ds);

			// read by supplier number and direction
			da.SetupFetch(5, FetchDirection.Current, Guid.Empty, Guid.Empty, Guid.Empty);
			ds = new DataSet();
			da.Fill(ds);
			EinkaufskonditionenItem kondition = new EinkaufskonditionenItem(ds.Tables["Einkaufskondition"].Rows[0],
				new KontakteItemView(ds.Tables["Lieferant"].Rows[0]), new ArtikelItemView(ds.Tables["Artikel"].Rows[0]), fs.Konstanten);
			Assert.Equal(5, kondition.Lieferant.Nummer);
			Assert.Equal("Schraube M8", kondition.Artikel.Bezeichnung);
			Assert.Equal(1, kondition.Preisliste.Nummer);
			// Traced through the tiers: 8 is at most 10 and gives 5.0, 50 is at most 100 and gives
			// 4.5, and 500 falls into the third tier at 4.0 with 3 % discount.
			Assert.Equal(5.0, kondition.Einkaufspreis(8));
			Assert.Equal(4.5, kondition.Einkaufspreis(50));
			Assert.Equal(4.0, kondition.Einkaufspreis(500));
			Assert.Equal(3.0, kondition.Rabatt(500));
			// Next from supplier 0, with the article ID as the last argument, reaches the same
			// condition, supplier 5 being the first above 0.
			da.SetupFetch(0, FetchDirection.Next, Guid.Empty, Guid.Empty, artikelID);
			ds = new DataSet();
			da.Fill(ds);
			Assert.Equal(kondition.ID, (Guid)ds.Tables["Einkaufskondition"].Rows[0]["ID"]);

			// change it
			ds.Tables["Einkaufskondition"].Rows[0]["Einkaufspreis_1"] = 5.5;
			da.Update(ds);
			da.SetupFetch(kondition.ID);
			ds = new DataSet();
			da.Fill(ds);
			Assert.Equal(5.5, (double)ds.Tables["Einkaufskondition"].Rows[0]["Einkaufspreis_1"]);

			// the supplier's list, reached by number and direction
			foreach (FetchDirection richtung in new[] { FetchDirection.Current, FetchDirection.Next, FetchDirection.Previous })
			{
				// Current from 5, Next from 0 and Previous from 9 each reach supplier 5, the only
				// one with conditions.
				int von = richtung == FetchDirection.Next ? 0 : richtung == FetchDirection.Previous ? 9 : 5;
				EinkaufskonditionenViewList liste = new EinkaufskonditionenViewList(new EinkaufskonditionenViewDataAdapter(Db, f.Tabellennamen, von, richtung));
				EinkaufskonditionenItemView view = Assert.Single(liste.Cast<EinkaufskonditionenItemView>());
				Assert.Equal("42", view.Artikelnummer);
				Assert.Equal("S-M8", view.Artikelcode);
				Assert.Equal("Standard", view.Preisliste);
			}

			// delete it
			ds.Tables["Einkaufskondition"].Rows[0].Delete();
			da.Update(ds);
			Assert.Equal(0, Convert.ToInt32(Sql("SELECT COUNT(*) FROM $EINKAUFSKONDITIONEN$")));
		}
	}
}
