/*
 * Tests the company master-data layer: FirmenStammdaten and the classes for constants,
 * configuration, text blocks and permissions, against a company created by a Firma helper. Rows
 * that would normally arrive by import are inserted with plain SQL through Konstante,
 * Konfiguration and Adresse, and then FirmenStammdaten is opened to read them. Some tests insert a
 * row into master_tabellenversionen to show that an already opened FirmenStammdaten rereads a
 * table on its next access once that table's version changes. Kontakt reads one address row into a
 * DataTable and wraps it as the view type that permissions take.
 */
using System;
using System.Linq;
using DAL.Berechtigungen;
using DAL.Berechtigungen.DBAL;
using DAL.Common;
using DAL.Konfiguration;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Stammdaten;
using DAL.Textbausteine;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// Part 009: the company's master data as FirmenStammdaten opens them (constants, default values,
	/// program control constants, configuration), text blocks and permissions.
	/// Constants and configuration rows come into a company by import; the tests write them with SQL.
	/// </summary>
	public class StammdatenTests : IDisposable
	{
		/// <summary>
		/// A new company for each test, disposed with the test class.
		/// </summary>
		private readonly Firma f = new Firma();
		public void Dispose() { f.Dispose(); }

		/// <summary>
		/// Inserts a constant row with a new ID and Steuerkonstante 0.
		/// </summary>
		private void Konstante(string Kennung, int Nummer, string Bezeichnung, string Wert)
		{
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Konstanten + "] (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES (NEWID(), '"
				+ Kennung + "', " + Nummer + ", '" + Bezeichnung + "', '" + Wert + "', 0)");
		}

		/// <summary>
		/// Kennung is stored as its enum number; the description column stays empty.
		/// </summary>
		private void Konfiguration(KonfigurationKennung Kennung, int Nummer, string Wert)
		{
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Programmeinstellungen + "] (ID, Kennung, Nummer, Bezeichnung, Wert) VALUES (NEWID(), "
				+ (int)Kennung + ", " + Nummer + ", '', '" + Wert + "')");
		}

		/// <summary>
		/// Writes a complete address row with fixed values in every column except number, surname,
		/// its upper-case match code and address type, and returns the new ID for later lookups.
		/// </summary>
		private Guid Adresse(int Nummer, string Zuname, string Adressart)
		{
			Guid ID = Guid.NewGuid();
			f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Adressen + "] (ID, Nummer, MatchCode, Titel, Anrede, Zuname, Vorname, Strasse, Land, PLZ, Ort, Name2, Name3, Telefon, Telefon2, Mobiltelefon, Fax, eMail, Homepage, [PersönlicheAnrede], Adressgruppe, Adressart, Bemerkung, [Gelöscht], WerbeCodes, WichtigeBemerkung, FibuKZ)"
				+ " VALUES ('" + ID + "', " + Nummer + ", '" + Zuname.ToUpper() + "', '', 'Herr', '" + Zuname + "', 'Hans', 'Hauptstraße 1', 'A', '1010', 'Wien', '', '', '01 234', '', '', '', '', '', '', '', '" + Adressart + "', '', 0, '', 0, 0)");
			return ID;
		}

		private KontakteItemView Kontakt(Guid ID)
		{
			var t = new System.Data.DataTable();
			// DataTable.Load copies the reader's rows, so the reader can close before the view
			// wraps the first row; an unknown ID leaves the table empty and Rows[0] throws.
			using (var r = new DBAL.SQL.Client.SqlCommand("SELECT * FROM [" + f.Tabellennamen.Adressen + "] WHERE ID = '" + ID + "'", f.Server).ExecuteReader()) t.Load(r);
			return new KontakteItemView(t.Rows[0]);
		}

		/// <summary>
		/// Each call builds a new FirmenStammdaten that reads the current rows for the given user.
		/// </summary>
		private FirmenStammdaten Öffnen(string Benutzername)
		{
			return new FirmenStammdaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, Benutzername);
		}

		[Fact]
		public void OpensACompanyOfTheMasterDataForItsAdministrator()
		{
			FirmenStammdaten s = f.Stammdaten;
			Assert.Equal("Muster GmbH", s.Bezeichnung);
			Assert.Same(f.Tabellennamen, s.Tabellennamen);
			Assert.Same(f.Server, s.Database.ServerConnection);
			// a new constants table holds only the project switch 0 (program update on)
			Assert.Equal(new[] { "PRJSCHALTER" }, s.Konstanten.Alle.Cast<KonstantenItemView>().Select(k => k.Kennung));
			Assert.Null(s.Standardwerte.StandardWährung);
			Assert.Null(s.Programmsteuerkonstanten.Adresse_Kunde);
			Assert.False(s.Konfigurationen.LagerabbuchungBeiLSDruck.Value);
			Assert.Equal(0, s.Textbausteine.Count);
			// the administrator's permission names no contact, so he is nobody and sees everything
			Assert.Equal(Guid.Empty, s.Benutzer.ID);
			Assert.Equal(Guid.Empty, s.Benutzerfilter.ID);
			// A known table name yields an adapter; an unknown name yields null rather than an
			// exception.
			Assert.NotNull(s.GetDataAdapter(f.Tabellennamen.Textbausteine));
			Assert.Null(s.GetDataAdapter("keine Tabelle"));
			// -1 is expected for the constants table while no version row exists for it.
			Assert.Equal(-1, s.CheckTableVersion(f.Tabellennamen.Konstanten));
		}

		[Fact]
		public void ConstantsAreReadPerKennungAndTheSmallestNumberIsTheDefault()
		{
			// Currency 2 is written before currency 1, yet the list comes back in number order and
			// the default is the smallest number, 1.
			Konstante("WAEHRUNG", 2, "US-Dollar", "USD");
			Konstante("WAEHRUNG", 1, "Euro", "EUR");
			// For UST_BEFR, numbers 1 and 2 supply the EU and third-country exemption texts.
			Konstante("UST_BEFR", 0, "", "steuerfrei im Inland");
			Konstante("UST_BEFR", 1, "", "innergemeinschaftliche Lieferung");
			Konstante("UST_BEFR", 2, "", "Ausfuhrlieferung");
			Konstante("WARENGRP", 7, "", "Fliesen");
			// The seven rows written here plus the new company's project-switch row make the 8 in
			// Alle, so an unknown kind still counts there.
			Konstante("UNBEKANNT", 1, "wird übergangen", "");
			FirmenStammdaten s = Öffnen("Administrator");

			Assert.Equal(8, s.Konstanten.Alle.Count);
			Assert.Equal(new[] { 1, 2 }, s.Konstanten[KonstantenKennung.Währung].Cast<KonstantenItemView>().Select(k => k.Nummer));
			// Warengruppen and the Artikelgruppe kind are the same list object.
			Assert.Same(s.Konstanten.Warengruppen, s.Konstanten[KonstantenKennung.Artikelgruppe]);
			// ToString joins the number and the value, since the description is empty.
			Assert.Equal("7 Fliesen", s.Konstanten.Warengruppen[0].ToString());
			Assert.Equal("EUR", s.Standardwerte.StandardWährung.Wert);
			Assert.Equal(s.Standardwerte.StandardWährung, s.Standardwerte[KonstantenKennung.Währung]);
			Assert.Equal("innergemeinschaftliche Lieferung", s.Standardwerte.USTBefreiungstextEU.Wert);
			Assert.Equal("Ausfuhrlieferung", s.Standardwerte.USTBefreiungstextDrittland.Wert);
			// A kind with no rows gives a null default rather than throwing.
			Assert.Null(s.Standardwerte[KonstantenKennung.Branche]);
			KonstantenItemView euro = s.Standardwerte.StandardWährung;
			Assert.Equal(euro, s.Konstanten.Alle[euro.ID]);
			// Looking up an unknown ID returns null.
			Assert.Null(s.Konstanten.Alle[Guid.NewGuid()]);

			// a new version of the constants table makes FirmenStammdaten read the constants again
			Konstante("WAEHRUNG", 0, "Schilling", "ATS");
			// Number 0 would now be the smallest, but without a version change the opened object
			// still returns its cached Euro default.
			Assert.Equal("EUR", s.Standardwerte.StandardWährung.Wert);
			f.Server.ExecuteSQLQuery("INSERT INTO master_tabellenversionen (Tabellenname, Version) VALUES ('" + f.Tabellennamen.Konstanten + "', 1)");
			// Once version 1 is recorded, the next access rereads the constants: Schilling, number
			// 0, becomes the default, and there are three currencies.
			Assert.Equal("ATS", s.Standardwerte.StandardWährung.Wert);
			Assert.Equal(3, s.Konstanten[KonstantenKennung.Währung].Count);
		}

		[Fact]
		public void ProgramControlConstantsNameTheAddressTypesStatesAndStockMovements()
		{
			// Address types get numbers 1 to 5; the control constants are then checked by these
			// value letters.
			string[] arten = { "K", "I", "L", "M", "V" };
			for (int i = 0; i < arten.Length; i++) Konstante("ADRESSART", i + 1, "Art " + arten[i], arten[i]);
			Konstante("RECH_ART", 0, "Einzelrechnung", "E");
			Konstante("RECH_ART", 1, "Sammelrechnung", "S");
			Konstante("LEITKZ", 25, "", "Journalsatz erstellt");
			Konstante("LAGERBEW", 40, "", "Warenzugang");
			Konstante("LAGERBEW", 60, "", "Inventurdifferenz");
			Programmsteuerkonstanten p = Öffnen("Administrator").Programmsteuerkonstanten;

			Assert.Equal("K", p.Adresse_Kunde.Wert);
			Assert.Equal("I", p.Adresse_Interessent.Wert);
			Assert.Equal("L", p.Adresse_Liefernat.Wert);
			Assert.Equal("M", p.Adresse_Mitarbeiter.Wert);
			Assert.Equal("V", p.Adresse_Vertreter.Wert);
			Assert.Equal("Sammelrechnung", p.Sammelrechnung.Bezeichnung);
			// Einzelrechnung has number 0, so 0 counts as a real number here, not as a missing
			// value.
			Assert.Equal(0, p.Einzelrechnung.Nummer);
			// for LEITKZ and LAGERBEW the text stands in the column Wert and is shown as Bezeichnung
			Assert.Equal("Journalsatz erstellt", p.RechnungsJournalsatz_erstellt.Bezeichnung);
			Assert.Equal("Warenzugang", p.Warenzugang.Bezeichnung);
			// ToString puts the number before the text held in Wert.
			Assert.Equal("60 Inventurdifferenz", p.Inventurdifferenz.ToString());
			// A control constant without a row is null.
			Assert.Null(p.Angebot_erfasst);
		}

		[Fact]
		public void ConstantViewsDecodePaymentTermsAccountsAndVatKeys()
		{
			// The first payment term is a coded digit string that the view turns into days and
			// percentages, as the assertions show; the second is plain text and is shown as
			// written.
			Konstante("ZAHLBED", 1, "", "1003300060");
			Konstante("ZAHLBED", 2, "", "sofort ohne Abzug");
			Konstante("ERLKONTO", 1, "", "4000/4100/4200");
			Konstante("UST_SCHL", 1, "", "20/10/0");
			Konstante("WEKONTO", 1, "", "5000/5100");
			Konstante("WEKTOGRP", 2, "", "2");
			Konstante("SAMMELKZ", 1, "", "11/12");
			DAL.Stammdaten.Konstanten k = Öffnen("Administrator").Konstanten;

			var zb = new ZahlungsbedingungenItemView(k[KonstantenKennung.Zahlungsbedingung][0]);
			Assert.Equal(10, zb.Tage1);
			Assert.Equal(3, zb.Prozent1);
			Assert.Equal("10 Tage 3%, 30 Tage 0%, 60 Tage netto", zb.ToString());
			// ToStringSprache replaces the words for days and net with the ones it is given.
			Assert.Equal("10 days 3%, 30 days 0%, 60 days net", zb.ToStringSprache("days", "net"));
			Assert.Equal("sofort ohne Abzug", new ZahlungsbedingungenItemView(k[KonstantenKennung.Zahlungsbedingung][1]).ToString());

			// Slash-separated account lists are indexed by a 1-based position given as text: "2"
			// picks the second entry, and a position beyond the list gives 0.
			var erlös = new ErlöskontoView(k[KonstantenKennung.Erlöskonto][0]);
			Assert.Equal(4100, erlös["2"]);
			Assert.Equal(0, erlös["4"]);
			// VAT rates are stored in percent and returned as fractions, so 20 becomes 0.2.
			var ust = new UmsatzsteuerschlüsselView(k[KonstantenKennung.Umsatzsteuerschlüssel][0]);
			Assert.Equal(0.2, ust["1"]);
			Assert.Equal(0.1, ust["2"]);
			var we = new WareneingangskontoView(k[KonstantenKennung.Wareneingangskonto][0]);
			// The goods-in account is indexed by a WEKTOGRP constant whose value 2 picks the
			// second account, 5100.
			Assert.Equal(5100, we[k[KonstantenKennung.Wareneinkaufskontogruppe][0]]);
			// Position "2" picks the second collective mark, 12.
			Assert.Equal(12, new SammelkennzeichenView(k[KonstantenKennung.Sammelkennzeichen][0])["2"]);
		}

		[Fact]
		public void ConfigurationsFallBackToTheNumberZeroAndTheStandards()
		{
			Konstante("AUFTRAGART", 1, "Normal", "");
			Konstante("AUFTRAGART", 2, "Barverkauf", "");
			// Immediate printing is set only for order type 2, so order type 1 reads false.
			Konfiguration(KonfigurationKennung.Sofortdruck, 2, "J");
			Konfiguration(KonfigurationKennung.LagerabbuchungBeiLSDruck, 0, "J");
			// A print configuration shorter than the full set of switches; the switches it does
			// not cover come from the standard values.
			Konfiguration(KonfigurationKennung.Rechnung, 0, "NJ");
			// Number 101 holds the German text and 1101 the same number for language 1.
			Konfiguration(KonfigurationKennung.Formulartext, 101, "Belegnummer");
			Konfiguration(KonfigurationKennung.Formulartext, 1101, "Document no.");
			Konfiguration(KonfigurationKennung.Formulartext, (int)Belegart.Lieferschein, "Wir liefern:");
			FirmenStammdaten s = Öffnen("Administrator");
			Konfigurationen k = s.Konfigurationen;
			KonstantenItemView normal = s.Konstanten.Auftragsart[0], bar = s.Konstanten.Auftragsart[1];

			Assert.True(k.Sofortdruck(bar).Value);
			Assert.False(k.Sofortdruck(normal).Value);
			Assert.True(k.LagerabbuchungBeiLSDruck.Value);
			// With no row for archiving, the standard value false applies.
			Assert.False(k.AufträgeArchivieren.Value);

			// a short print configuration is padded with the standard switches
			BelegKonfigurationItemView re = k.Rechnung(null);
			Assert.False(re[BelegKonfigId.Firmenlogo]);
			Assert.True(re[BelegKonfigId.OrginalKontrollexemplarAndrucken]);
			Assert.True(re[BelegKonfigId.Zahlungsbedingung]);
			Assert.False(re[BelegKonfigId.KW]);
			Assert.Equal(0, re.LeerzeilenZwischenPositionen);
			// An offer with no configuration row uses the standard, in which the logo is printed.
			Assert.True(k.Angebot(normal)[BelegKonfigId.FirmenlogoAndrucken]);

			// form texts: language * 1000 + number, else the German text, else empty
			Assert.Equal("Document no.", k.Formulartext(101, 1).Wert);
			Assert.Equal("Belegnummer", k.Formulartext(101, 2).Wert);
			// Number 102 has no row in any language, so the value is empty rather than null.
			Assert.Equal("", k.Formulartext(102, 0).Wert);
			// The delivery-note text stored under language 0 is found for language 1 through the
			// German fallback; LS and Lieferschein share one value.
			Assert.Equal("Wir liefern:", k.Formulartext(Belegart.LS, 1).Wert);
			Assert.Equal("", k.Werbetext(0).Wert);

			// a new version of the configuration table makes FirmenStammdaten read it again
			Konfiguration(KonfigurationKennung.TA_AufträgeArchivieren, 0, "J");
			// Version 3 for the configuration table makes the next access reread it, so archiving
			// now reads true.
			f.Server.ExecuteSQLQuery("INSERT INTO master_tabellenversionen (Tabellenname, Version) VALUES ('" + f.Tabellennamen.Programmeinstellungen + "', 3)");
			Assert.True(s.Konfigurationen.AufträgeArchivieren.Value);
		}

		[Fact]
		public void ConfigurationEntriesAreCreatedAndChanged()
		{
			// a document number counter, as the order processing keeps it per document type
			Konfiguration zähler = new Konfiguration(f.Server, f.Tabellennamen);
			// No counter row exists yet for this document type, so Refresh leaves the object
			// empty.
			zähler.Refresh(KonfigurationKennung.Kundendatenkonfigurationen, (int)Belegart.Rechnung);
			Assert.True(zähler.Empty);
			// New starts from the kind's standard entry and stores the document type's number.
			zähler.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.Kundendatenkonfigurationen], (int)Belegart.Rechnung);
			IntegerKonfigurationItem nummer = new IntegerKonfigurationItem(zähler);
			Assert.Equal(0, nummer.Value);
			nummer.Value = 4711;
			zähler.Update();

			Konfiguration gelesen = new Konfiguration(f.Server, f.Tabellennamen);
			// Read back with RE, which has the same value as Rechnung, and still finds the
			// counter.
			gelesen.Refresh(KonfigurationKennung.Kundendatenkonfigurationen, (int)Belegart.RE);
			Assert.Equal(4711, new IntegerKonfigurationItem(gelesen).Value);
			// Each IntegerKonfigurationItem wraps the current entry, so a throwaway instance can
			// set the value before Update.
			new IntegerKonfigurationItem(gelesen).Value = 4712;
			gelesen.Update();
			gelesen.Refresh(KonfigurationKennung.Kundendatenkonfigurationen, (int)Belegart.RE);
			Assert.Equal(4712, new IntegerKonfigurationItem(gelesen).Value);

			// a print configuration keeps the standard switches it does not name
			Konfiguration beleg = new Konfiguration(f.Server, f.Tabellennamen);
			beleg.New((KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.Lieferschein], 0);
			((KonfigurationItem)beleg).Wert = "N";
			beleg.Update();
			beleg.Refresh(KonfigurationKennung.Lieferschein, 0);
			BelegKonfigurationItem schalter = new BelegKonfigurationItem(beleg);
			Assert.False(schalter[BelegKonfigId.Firmenlogo]);
			Assert.True(schalter[BelegKonfigId.Zahlungsbedingung]);
			// A newly opened FirmenStammdaten sees the saved delivery-note row.
			Assert.False(Öffnen("Administrator").Konfigurationen.Lieferschein(null)[BelegKonfigId.FirmenlogoAndrucken]);
		}

		[Fact]
		public void DocumentTypesOfAllCallersShareTheirValues()
		{
			// Aliases of the same document type compare equal, while AU and AB, and Gutschrift and
			// Rechnung, stay distinct.
			Assert.Equal(Belegart.AN, Belegart.Angebot);
			Assert.Equal(Belegart.Anfrage, Belegart.Angebot);
			Assert.Equal(Belegart.AB, Belegart.Auftragsquittung);
			Assert.Equal(Belegart.BA, Belegart.Auftragsbestätigung);
			Assert.Equal(Belegart.LS, Belegart.LI);
			Assert.NotEqual(Belegart.AU, Belegart.AB);
			Assert.NotEqual(Belegart.Gutschrift, Belegart.Rechnung);
			// Checks that every document type value lies between 1 and 99.
			Assert.True(Enum.GetValues(typeof(Belegart)).Cast<int>().All(b => b > 0 && b < 100));
		}

		[Fact]
		public void TextBlocksAreCreatedReadChangedListedAndDeleted()
		{
			Konstante("WARENGRP", 3, "", "Dienstleistung");
			FirmenStammdaten s = Öffnen("Administrator");
			KonstantenItemView dienstleistung = s.Konstanten.Warengruppen[0];

			Textbausteine t = new Textbausteine(s);
			// Numbers run per Kennung: the first AUFB gets 1, the second 2, and the first RECH
			// starts again at 1.
			t.New("AUFB");
			TextbausteineItem neu = t;
			Assert.Equal(1, neu.Nummer);
			neu.Bezeichnung = "Montage";
			neu.Text = "Montage vor Ort nach Aufwand";
			neu.Warengruppe = dienstleistung;
			t.Update();
			Guid montage = neu.ID;
			t.New("AUFB");
			((TextbausteineItem)t).Bezeichnung = "Anfahrt";
			t.Update();
			Assert.Equal(2, ((TextbausteineItem)t).Nummer);
			// This RECH block is never updated, so the list counts only the two saved blocks.
			t.New("RECH");
			Assert.Equal(1, ((TextbausteineItem)t).Nummer);

			TextbausteineViewList liste = s.Textbausteine;
			Assert.Equal(2, liste.Count);
			Assert.Equal("Montage vor Ort nach Aufwand", liste[montage].Text);
			// ToString joins Kennung, number and description.
			Assert.Equal("AUFB 2 Anfahrt", liste[1].ToString());

			Textbausteine gelesen = new Textbausteine(s);
			gelesen.Refresh(montage);
			TextbausteineItem item = gelesen;
			Assert.Equal("Montage", item.Bezeichnung);
			Assert.Equal(dienstleistung, item.Warengruppe);
			// No unit was set, so it reads as null.
			Assert.Null(item.Mengeneinheit);
			item.Text = "Montage pauschal";
			gelesen.Update();
			Textbausteine nochmals = new Textbausteine(s);
			nochmals.Refresh(montage);
			Assert.Equal("Montage pauschal", new TextbausteineItemView((TextbausteineItem)nochmals).Text);

			// Delete leaves the object empty, and refreshing by the deleted ID finds nothing.
			gelesen.Delete();
			Assert.True(gelesen.Empty);
			Assert.Equal(1, s.Textbausteine.Count);
			gelesen.Refresh(montage);
			Assert.True(gelesen.Empty);
		}

		[Fact]
		public void PermissionsAreCreatedReadChangedListedAndDeleted()
		{
			Konstante("BROLLE", 1, "Verkauf", "V");
			Konstante("BROLLE", 2, "Disposition", "PE");
			Guid meier = Adresse(10, "Meier", "M");
			var tn = f.Tabellennamen;
			var conn = f.Server;

			Berechtigungen b = new Berechtigungen(conn, tn);
			b.New();
			BerechtigungenItem neu = b;
			// A new permission starts with an empty contact, not null.
			Assert.Equal(Guid.Empty, neu.Kontakt.ID);
			neu.Benutzername = "Meier";
			neu.Benutzerrolle = "V";
			neu.Kontakt = Kontakt(meier);
			b.Update();
			Guid id = neu.ID;

			Berechtigungen gelesen = new Berechtigungen(conn, tn);
			gelesen.Refresh(id);
			Assert.Equal("Meier", ((BerechtigungenItem)gelesen).Benutzername);
			Assert.Equal(10, ((BerechtigungenItem)gelesen).Kontakt.Nummer);
			((BerechtigungenItem)gelesen).Benutzerrolle = "PE";
			gelesen.Update();

			BerechtigungenViewList liste = new BerechtigungenViewList(new BerechtigungenViewDataAdapter(conn, tn));
			BerechtigungenItemView meierView = liste["Meier"];
			Assert.Equal("D", meierView.Benutzerrolle);
			Assert.Equal("Disposition", meierView.Rollenbezeichnung);
			// The contact is shown as surname followed by first name.
			Assert.Equal("Meier Hans", meierView.Kontakt);
			// The administrator's permission does not appear in this list.
			Assert.Null(liste["Administrator"]);

			// the administrator's own permission has no contact: it is read with an empty address
			Guid admin = (Guid)f.Scalar("SELECT ID FROM [" + tn.Berechtigungen + "] WHERE Benutzername = 'Administrator'");
			gelesen.Refresh(admin);
			Assert.Equal(Guid.Empty, ((BerechtigungenItem)gelesen).Kontakt.ID);

			// a user with a contact and a role other than Administrator sees his own activities only
			FirmenStammdaten s = Öffnen("Meier");
			// For this user, both the user and the filter resolve to the contact's address ID.
			Assert.Equal(meier, s.Benutzer.ID);
			Assert.Equal(meier, s.Benutzerfilter.ID);

			gelesen.Refresh(id);
			gelesen.Delete();
			Assert.Equal(0, (int)f.Scalar("SELECT COUNT(*) FROM [" + tn.Berechtigungen + "] WHERE Benutzername = 'Meier'"));
			// Once the permission is deleted, opening as the same user gives the empty contact
			// again.
			Assert.Equal(Guid.Empty, Öffnen("Meier").Benutzer.ID);
		}

		[Fact]
		public void ReadingDataIsLimitedFromTheDateOfProjectSwitch104()
		{
			// The read limit is static and is set by each open: without PRJSCHALTER 104 it holds
			// the earliest default, and with that row it takes the row's date, written in
			// day.month.year form.
			Öffnen("Administrator");
			Assert.Equal(new DateTime(1900, 1, 1), DatenEinlesenBegrenzung.Datum.Ab);
			Konstante("PRJSCHALTER", 104, "Daten einlesen ab", "01.07.2019");
			Öffnen("Administrator");
			Assert.Equal(new DateTime(2019, 7, 1), DatenEinlesenBegrenzung.Datum.Ab);
		}
	}
}
