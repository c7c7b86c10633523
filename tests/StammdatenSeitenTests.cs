/*
 * Exercises the main program's start check and its master-data pages through an MLSoftFenster
 * helper that holds the company, its constants and an Antworten recorder. The constructor seeds
 * address types and seven further constant kinds, then opens FirmenStammdaten as the
 * administrator. It writes five addresses and two articles through the data classes, so every test
 * starts from the same rows. Tests open the window, pick a page by its menu text, fill range
 * fields and run the preview command, which hands back the report. Spalte then reads the report's
 * private row list by reflection to compare one property per row.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Auftrag;
using DAL.Common.DBAL;
using DAL.Common.Forms;
using DAL.Konstanten;
using DAL.Konstanten.Forms;
using DAL.Kontakte;
using DAL.Kontakte.Forms;
using DAL.Rechnungsanschriften;
using DAL.Stammdaten;
using ML_Soft;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// ML-Soft's start (the licence check) and its master-data pages (part 017) with the reports they print (011):
	/// address, customer, supplier and employee lists, the article list, the address and mail-merge exports, and the
	/// address page with its customer info and employee data. Addresses and articles are made through the 009 data layer.
	/// </summary>
	public class StammdatenSeitenTests : IDisposable
	{
		/// <summary>
		/// xUnit constructs the class anew for each test, so every test gets its own window helper,
		/// released in Dispose.
		/// </summary>
		private readonly MLSoftFenster f = new MLSoftFenster();
		private readonly FirmenStammdaten fs;
		public void Dispose() { f.Dispose(); }

		public StammdatenSeitenTests()
		{
			// Address-type constants for customer, supplier and employee, written before the
			// addresses that use their letters.
			f.Konstante("ADRESSART", 1, "Kunde", "K");
			f.Konstante("ADRESSART", 2, "Lieferant", "L");
			f.Konstante("ADRESSART", 3, "Mitarbeiter", "M");
			// Each kind gets numbers 1 and 2, so range filters starting at 2 have a row to
			// exclude.
			foreach (string kennung in new[] { "PREISLISTE", "BRANCHE", "KUNDENGRP", "VERKGEB", "LIEFGRP", "WARENGRP", "WERBECODE" })
			{
				f.Konstante(kennung, 1, kennung + " 1", "1");
				f.Konstante(kennung, 2, kennung + " 2", "2");
			}
			// Opened after the constants are written, so its constant lists already hold them for
			// the lookups below.
			fs = new FirmenStammdaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Administrator");
			Neu(10, "Vertreter", "V", null);
			// The customer with number 1 gets price list 2 and full contact data, which the export
			// tests expect back field by field; the cast to KontakteItem reaches the address
			// fields.
			Kontakt kunde = Neu(1, "Huber", "K", k => { k.Kundenzusatzdaten.Preisliste = Konstante(fs.Konstanten.Preisliste, 2); KontakteItem a = k;
				a.Land = "A"; a.Strasse = "Hauptstraße 1"; a.Telefon = "01 11"; a.Fax = "01 12"; a.eMail = "h@x.at"; });
			Neu(2, "Österreicher", "K", k => k.Kundenzusatzdaten.Preisliste = Konstante(fs.Konstanten.Preisliste, 1));
			Neu(3, "Lieferer", "L", k => k.Lieferantenzusatzdaten.Kundennummer = "K-3");
			Neu(4, "Mitter", "M", k => k.Mitarbeiterzusatzdaten.Kürzel = "MI");
			// Two articles, in product groups 1 and 2; the article list test filters from group 2
			// and expects only the second.
			foreach (string[] a in new[] { new[] { "Schraube", "S-6", "1" }, new[] { "Mutter", "M-6", "2" } })
			{
				Artikel artikel = new Artikel(fs);
				artikel.New(fs.Standardwerte);
				ArtikelItem item = artikel;
				item.Bezeichnung = a[0];
				item.MatchCode = a[0].ToUpper();
				item.Artikelcode = a[1];
				item.Warengruppe = Konstante(fs.Konstanten.Warengruppen, int.Parse(a[2]));
				artikel.Update();
			}
		}

		/// <summary>
		/// Single throws when the number is missing or doubled, so a seeding mistake fails at
		/// setup.
		/// </summary>
		private static KonstantenItemView Konstante(KonstantenViewList liste, int nummer)
		{
			return liste.Cast<KonstantenItemView>().Single(k => k.Nummer == nummer);
		}

		/// <summary>
		/// Gives every address the surname in upper case as match code and the same first name,
		/// postal code and town; the optional action fills type-specific extra data before Update
		/// writes the address.
		/// </summary>
		private Kontakt Neu(int nummer, string zuname, string adressart, Action<Kontakt> zusatz)
		{
			Kontakt k = new Kontakt(fs);
			k.New(nummer);
			KontakteItem item = k;
			item.Zuname = zuname;
			item.Vorname = "Eva";
			item.MatchCode = zuname.ToUpper();
			item.Adressart = adressart;
			item.PLZ = "1010";
			item.Ort = "Wien";
			if (zusatz != null) zusatz(k);
			k.Update();
			return k;
		}

		/// <summary>the values of one field of the report's rows (its list of data objects)</summary>
		private static string[] Spalte(PrintDocument report, string feld)
		{
			// Report classes keep their rows in a private field named either data or _Daten, and
			// whichever is found is used. Each row's named property is turned into text with
			// Convert.ToString, which makes a null value an empty string.
			FieldInfo daten = report.GetType().GetField("data", BindingFlags.NonPublic | BindingFlags.Instance)
				?? report.GetType().GetField("_Daten", BindingFlags.NonPublic | BindingFlags.Instance);
			return ((System.Collections.IEnumerable)daten.GetValue(report)).Cast<object>()
				.Select(zeile => Convert.ToString(zeile.GetType().GetProperty(feld).GetValue(zeile))).ToArray();
		}

		[Fact]
		public void TheStartOpensNoCompanyWithoutALicence()
		{
			// The seeded company has no licence, so the start refuses it, and the expiry notice is
			// the only message.
			Assert.False(ML_SoftApp.Lizenziert(f.MasterDaten.Firmen.Single()));
			Assert.Equal(new[] { "Die Lizenz ist abgelaufen." }, f.Antworten.Meldungen);
		}

		[Fact]
		public void TheMainWindowOpensEachPageFromItsMenu()
		{
			f.Öffnen();
			Assert.IsType<KontakteControl>(f.Fenster.AktuelleSeite);
			// Each list page is identified by its ProgID, not by its class.
			Assert.Equal("D010:", f.Seite("Adressliste gesamt").ProgID);
			Assert.Equal("D011:", f.Seite("Kundenliste").ProgID);
			Assert.Equal("D012:", f.Seite("Lieferantenliste").ProgID);
			Assert.Equal("D013:", f.Seite("Mitarbeiterliste").ProgID);
			Assert.Equal("P853:", f.Seite("Export Adressendatei").ProgID);
			Assert.Equal("P852:", f.Seite("Export Serienbriefdatei").ProgID);
			Assert.Equal("D030:", f.Seite("Artikelliste").ProgID);
			f.Befehl("Abmelden");
			Assert.Equal(DialogResult.Retry, f.Fenster.DialogResult);
		}

		private ComboBox Combo(string name, string text)
		{
			ComboBox c = f.Feld<ComboBox>(name);
			c.SelectedIndex = c.FindStringExact(text);
			return c;
		}

		[Fact]
		public void TheAddressListPreviewsTheAddressesInRangeSortedByName()
		{
			f.Öffnen();
			f.Seite("Adressliste gesamt");
			// The range 2 to 4 leaves out the first customer and the representative; sorted by
			// name, the surname beginning with Ö comes last.
			f.Eingeben("TextBoxVonKontakt", "2");
			f.Eingeben("TextBoxBisKontakt", "4");
			Combo("ComboBoxSortierung", "Name/Adressnummer");
			PrintDocument report;
			Assert.Equal(1, f.Vorschau("Druckvorschau", out report));
			Assert.Equal(new[] { "Lieferer", "Mitter", "Österreicher" }, Spalte(report, "Zuname"));
			// The heading carries today's date in the current culture's short format.
			Assert.Equal("Adressliste vom " + DateTime.Today.ToShortDateString(), ((DAL.Common.Reports.MLReport)report).Überschrift);
		}

		[Fact]
		public void TheCustomerListPreviewsOnlyCustomersOfThePriceListRange()
		{
			f.Öffnen();
			f.Seite("Kundenliste");
			// Only the lower bound is set; price list 2 from there leaves just the customer seeded
			// with that list.
			f.Feld<ComboBoxKonstante>("ComboBoxVonPreisliste").SelectedKonstanteNummer = 2;
			PrintDocument report;
			f.Vorschau("Druckvorschau", out report);
			Assert.Equal(new[] { "Huber" }, Spalte(report, "Zuname"));
		}

		[Fact]
		public void TheSupplierAndEmployeeListsPreviewTheirKindOfAddress()
		{
			f.Öffnen();
			f.Seite("Lieferantenliste");
			PrintDocument report;
			f.Vorschau("Druckvorschau", out report);
			Assert.Equal(new[] { "Lieferer" }, Spalte(report, "Zuname"));
			f.Seite("Mitarbeiterliste");
			f.Vorschau("Druckvorschau", out report);
			// The employee list's rows expose the employee short code, which is compared here
			// instead of the surname.
			Assert.Equal(new[] { "MI" }, Spalte(report, "Kürzel"));
		}

		[Fact]
		public void TheArticleListPreviewsTheArticlesOfTheProductGroupRange()
		{
			f.Öffnen();
			f.Seite("Artikelliste");
			f.Feld<ComboBoxKonstante>("ComboBoxWarengruppeVon").SelectedKonstanteNummer = 2;
			PrintDocument report;
			f.Vorschau("Druckvorschau", out report);
			Assert.Equal(new[] { "Mutter" }, Spalte(report, "Bezeichnung"));
		}

		/// <summary>
		/// The two exports differ in the number of their PFADNAME path constant and in their column
		/// order; each case gives that number, the expected header and the first data row.
		/// </summary>
		[Theory]
		[InlineData("Export Adressendatei", 3, "Nummer;Anrede;PersönlicheAnrede;Titel;Zuname;Vorname;Name2;Name3;Land;PLZ;Ort;Strasse;Telefon;Telefon2;Mobiltelefon;Fax;EMail;Homepage", "1;;;;Huber;Eva;;;A;1010;Wien;Hauptstraße 1;01 11;;;01 12;h@x.at;")]
		[InlineData("Export Serienbriefdatei", 2, "Nummer;Anrede;PersönlicheAnrede;Titel;Zuname;Vorname;Name2;Name3;Strasse;Land;PLZ;Ort;Telefon;Fax;EMail", "1;;;;Huber;Eva;;;Hauptstraße 1;A;1010;Wien;01 11;01 12;h@x.at")]
		public void TheExportsListTheSelectedCustomersWriteTheirFileAndPrintItBack(string seite, int pfad, string kopf, string zeile)
		{
			string datei = Path.Combine(Path.GetTempPath(), "mlsoft-export-" + Guid.NewGuid() + ".csv");
			// The export file name comes from the PFADNAME constant with the case's number,
			// pointed at a new temporary file.
			f.Konstante("PFADNAME", pfad, "Exportdatei", datei);
			f.Öffnen();
			f.Seite(seite);
			// Numbers 1 to 3, address types up to 1 and the advertising-code switch off select the
			// two customers, as the message's count of 2 confirms.
			f.Eingeben("TextBoxVonKontakt", "1");
			f.Eingeben("TextBoxBisKontakt", "3");
			f.Feld<ComboBoxKonstante>("ComboBoxBisAdressart").SelectedKonstanteNummer = 1;
			f.Feld<Teslab.YesNoControl.YesNoControl>("YesNoWerbecode").Value = false;
			f.Befehl("Auswahl zur Liste hinzufügen");
			Assert.Equal("Adressen erfolgreich zur Liste hinzugefügt!\nAnzahl Sätze: 2", f.Antworten.Meldungen.Last());
			Assert.Equal(2, f.Feld<KontaktListView>("ExportAdressen").ItemCount);

			// The save dialog receives the same path the constant names.
			f.Antworten.Datei = datei;
			f.Befehl("Liste exportieren");
			// Read with the system's default encoding, which the umlauts in the expected lines
			// rely on; a header and two data rows give three lines, with number 1 first.
			string[] zeilen = File.ReadAllLines(datei, Encoding.Default);
			Assert.Equal(new[] { kopf, zeile }, zeilen.Take(2));
			Assert.Equal(3, zeilen.Length);

			PrintDocument report;
			f.Vorschau("Druckvorschau", out report);
			// The test does not fix the report's row order, so the numbers are sorted and the
			// customer's row is found by its number.
			Assert.Equal(new[] { "1", "2" }, Spalte(report, "Nummer").OrderBy(n => n));
			int huber = Array.IndexOf(Spalte(report, "Nummer"), "1");
			Assert.Equal(new[] { "A", "1010", "Wien", "Hauptstraße 1", "01 11", "01 12", "h@x.at" },
				new[] { "Land", "PLZ", "Ort", "Strasse", "Telefon", "Fax", "eMail" }.Select(feld => Spalte(report, feld)[huber]));
			// Clearing the list empties the view; the written file stays until the test deletes
			// it.
			f.Befehl("Liste löschen");
			Assert.Equal(0, f.Feld<KontaktListView>("ExportAdressen").ItemCount);
			File.Delete(datei);
		}

		[Fact]
		public void TheAddressPageSavesTheEmployeeDataOfTheChosenAddress()
		{
			f.Öffnen();
			ControlBase seite = f.Seite("Adressen");
			// Typing the address number loads that address as the page's current contact.
			f.Eingeben("TextBoxKontakt", "4");
			Assert.Equal("Mitter", ((KontakteItem)((KontakteControl)seite)._AktuellerKontakt).Zuname);
			// The second tab holds the employee data; DoEvents lets the tab change be processed
			// before its controls are read.
			f.Feld<TabControl>("TabControlKontakt").SelectedIndex = 1;
			Application.DoEvents();
			Control daten = f.Feld<Control>("KontaktMitarbeiterzusatzdatenControl");
			TextBox kürzel = Eingabe.Feld<TextBox>(daten, "TextBoxMitarbeiterKürzel");
			Assert.Equal("MI", kürzel.Text);
			kürzel.Text = "MX";
			// The date is typed in day.month.year form.
			Eingabe.Feld<TextBox>(daten, "TextBoxMitarbeiterEintrittsdatum").Text = "01.02.2020";
			f.Befehl("Speichern");
			// The saved short code is read directly from the table, not from the screen.
			Assert.Equal("MX", f.Sql("SELECT Kürzel FROM $MITARBEITERZUSATZDATEN$"));

			// Switching to a customer clears the employee fields and switching back reloads both
			// saved values, proving they came from the database.
			f.Eingeben("TextBoxKontakt", "1");
			Assert.Equal("", kürzel.Text);
			f.Eingeben("TextBoxKontakt", "4");
			Assert.Equal("MX", kürzel.Text);
			Assert.Equal("01.02.2020", Eingabe.Feld<TextBox>(daten, "TextBoxMitarbeiterEintrittsdatum").Text);
		}
	}
}
