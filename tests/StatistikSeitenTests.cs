/*
 * Tests three pages of the main window: a statistics CSV export, a per-outlet sales export and the
 * database tools. The window and the sample customer and article come from a BelegeLagerTests
 * instance. Each test inserts constants and rows by SQL, opens the window, switches to a page and
 * sets the file the next export writes. It then clicks a button or runs a command and checks the
 * file, the recorded messages or row counts. Every test instance gets its own fixture and temp
 * folder, and both are removed in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DAL.Auftrag;
using DAL.Common;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// The pages of parts 015 and 016 in ML-Soft's main window, on the orders and invoices of BelegeLagerTests (customer
	/// 1000, article 1): the statistics export, the Coca Cola statistics and the database tools.
	/// </summary>
	public class StatistikSeitenTests : IDisposable
	{
		/// <summary>
		/// A new fixture per test instance, so orders and constants from one test do not reach
		/// another.
		/// </summary>
		private readonly BelegeLagerTests b = new BelegeLagerTests();
		private MLSoftFenster f { get { return b.f; } }
		/// <summary>
		/// The GUID in the folder name keeps repeated or parallel runs from sharing export files.
		/// </summary>
		private readonly string ordner = Path.Combine(Path.GetTempPath(), "mlsoft-statistik-" + Guid.NewGuid());

		public StatistikSeitenTests() { Directory.CreateDirectory(ordner); }
		/// <summary>
		/// The fixture is disposed first, then the folder is deleted recursively together with
		/// every file the tests wrote.
		/// </summary>
		public void Dispose() { b.Dispose(); Directory.Delete(ordner, true); }

		/// <summary>
		/// Sets the path the window's next file answer returns and hands the same path back, so it
		/// must be called before the click that writes the file.
		/// </summary>
		private string Datei(string name) { return f.Antworten.Datei = Path.Combine(ordner, name); }

		/// <summary>an order of the customer invoiced today, to the address with the number Rechnungsanschrift (0: the customer)</summary>
		private AuftragKopfzeile Rechnung(double Menge, int Rechnungsanschrift)
		{
			AuftragKopfzeile a = b.Auftrag(Menge, 1);
			// Zero or a negative number leaves the address the order already has.
			if (Rechnungsanschrift > 0)
			{
				((KopfzeileItem)a).RechnungsanschriftID = (Guid)f.Sql("SELECT ID FROM $ADRESSEN$ WHERE Nummer = " + Rechnungsanschrift);
				// The changed invoice address is saved before invoicing, so the invoice goes to
				// it.
				a.Update();
			}
			string match;
			int nummer;
			// The two out values are not used; only the invoiced order is returned.
			a.EinzelRechnungErstellen(DateTime.Today, out match, out nummer);
			return a;
		}

		[Fact]
		public void TheStatisticsExportWritesAHeaderAndOneLinePerPositionOfTheOrdersInTheCustomerRange()
		{
			KopfzeileItem a = b.Auftrag(3, 1);
			f.Öffnen();
			f.Seite("Statistikdaten exportieren");
			string datei = Datei("statistik.csv");
			f.Feld<Button>("btnExport").PerformClick();
			string[] zeilen = File.ReadAllLines(datei, Encoding.Unicode);
			Assert.Equal(2, zeilen.Length);
			Assert.Equal(DAL.Statistik.Statistik.Kopf(), zeilen[0]);
			string[] felder = zeilen[1].Split(';');
			// Values are compared at fixed column indices, so the column order of the data lines
			// must match the order in Statistik.Kopf.
			Assert.Equal(new[] { a.Verwaltungsnummer.ToString(), "10", "1", "J", "3", "30", "1000" },
				new[] { felder[3], felder[4], felder[7], felder[8], felder[9], felder[24], felder[31] });

			// Raising the lower customer bound above customer 1000 leaves only the header line.
			f.Eingeben("TextBoxKontaktNummerVon", "2000");
			datei = Datei("leer.csv");
			f.Feld<Button>("btnExport").PerformClick();
			Assert.Single(File.ReadAllLines(datei, Encoding.Unicode));
		}

		[Fact]
		public void CocaColaStatisticsListTheInvoicedCasesPerOutletAndArticle()
		{
			f.Konstante("STATISTIK", 0, "keine", "0");
			Guid cola = f.Konstante("STATISTIK", 1, "Coca Cola", "CC");
			f.Konstante("BRANCHE", 1, "Gastronomie", "1");
			f.Konstante("KUNDENGRP", 1, "Wirte", "1");
			f.Konstante("VERKGEB", 1, "Wien", "1");
			// Every article gets the statistics group and 0.5 litres, so 3 pieces give 1,5 and 2
			// pieces give 1 in the litre column.
			f.Sql("UPDATE $ARTIKEL$ SET Statistik = '" + cola + "', Litermenge = 0.5");
			// the daily closing archives an invoiced order and takes it out of the current orders
			AuftragKopfzeile abgeschlossen = Rechnung(3, 0);
			Kopfzeile.Archivieren(b.fs.Database.ServerConnection, f.Tabellennamen, new KopfzeileItemView((KopfzeileItem)abgeschlossen), Kopfzeilenart.Auftrag);
			// After archiving, the order is deleted so that it exists only in the archive.
			abgeschlossen.Delete();
			// The second invoice goes to address 500 and stays among the current orders.
			Rechnung(2, 500);
			f.Öffnen();
			f.Seite("Coca Cola Statistik");
			// Each data line ends with the month and year of today's invoices.
			string monat = ";" + DateTime.Today.Month + ";" + DateTime.Today.Year;

			string datei = Datei("cola.csv");
			f.Befehl("Liste exportieren");
			// This export is read with the default code page, while the statistics export is read
			// as UTF-16.
			string[] zeilen = File.ReadAllLines(datei, Encoding.Default);
			Assert.StartsWith("Outletnummer;Outletname;PLZ;Ort;Adresse;Channel;", zeilen[0]);
			// By default only the archived invoice counts: 3 pieces and 1,5 litres, with the
			// customer as the outlet.
			Assert.Equal(new[] { "1000;Huber Anna;1010;Wien;Hauptstraße 1;Gastronomie;1;Schraube M6;;3;1,5;Stk;Stk" + monat }, zeilen.Skip(1));

			// Adding current orders merges both invoices into one line for the customer: 3 + 2 = 5
			// pieces and 2,5 litres.
			f.Feld<Teslab.YesNoControl.YesNoControl>("JaNeinAktuelleAuftraege").Value = true;
			datei = Datei("cola2.csv");
			f.Befehl("Liste exportieren");
			Assert.EndsWith(";5;2,5;Stk;Stk" + monat, File.ReadAllLines(datei, Encoding.Default)[1]);

			// the invoice recipient as the outlet
			f.Feld<RadioButton>("RadioButtonRechnungsempfänger").Checked = true;
			datei = Datei("cola3.csv");
			f.Befehl("Liste exportieren");
			// Grouping by invoice recipient splits them again: address 500 gets 2 pieces and 1
			// litre, and its line comes before customer 1000.
			Assert.Equal(new[] { "500;Maier Max;1010;Wien;;Gastronomie;1;Schraube M6;;2;1;Stk;Stk" + monat, "1000;Huber Anna;1010;Wien;Hauptstraße 1;Gastronomie;1;Schraube M6;;3;1,5;Stk;Stk" + monat },
				File.ReadAllLines(datei, Encoding.Default).Skip(1));

			f.Eingeben("TextBoxKundennummerVon", "2000");
			// No new file is set, and the range excludes every outlet, so only a message is
			// expected.
			f.Befehl("Liste exportieren");
			Assert.Equal("Es konnten keine Daten gefunden werden", f.Antworten.Meldungen.Last());
		}

		[Fact]
		public void EachDeleteButtonRemovesTheRowsOlderThanItsDateAndKeepsTheNewerOnes()
		{
			var tabellen = new[] {
				new { Knopf = "ButtonAdressAktivitaetenPerTerminLoeschen", Nr = 10, Tabelle = "$AKTIVITAETEN$", Spalte = "Termin" },
				new { Knopf = "ButonArchivAngeboteLoeschen", Nr = 12, Tabelle = "$ARCHIVANGEBOTE$", Spalte = "Angebotsdatum" },
				new { Knopf = "ButonArchivAuftraegeLoeschen", Nr = 13, Tabelle = "$ARCHIVAUFTRÄGE$", Spalte = "Auftragsdatum" },
				new { Knopf = "ButtonBelegeLoeschen", Nr = 15, Tabelle = "$BELEGE_AB$", Spalte = "Belegdatum" },
				new { Knopf = "ButtonBelegeLoeschen", Nr = 0, Tabelle = "$BELEGE_AN$", Spalte = "Belegdatum" },
				new { Knopf = "ButtonBelegeLoeschen", Nr = 0, Tabelle = "$BELEGE_BE$", Spalte = "Belegdatum" },
				new { Knopf = "ButtonBelegeLoeschen", Nr = 0, Tabelle = "$BELEGE_LI$", Spalte = "Belegdatum" },
				new { Knopf = "ButtonBelegeLoeschen", Nr = 0, Tabelle = "$BELEGE_RE$", Spalte = "Belegdatum" },
				new { Knopf = "ButtonEinkaufskonditionenLoeschen", Nr = 50, Tabelle = "$EINKAUFSKONDITIONEN$", Spalte = "GültigBis" },
				new { Knopf = "ButtonKundeninfoLoeschen", Nr = 110, Tabelle = "$KUNDENINFO$", Spalte = "Rechnungsdatum" },
				new { Knopf = "ButtonLagerbewegungenLoeschen", Nr = 120, Tabelle = "$LAGERBEWEGUNGEN$", Spalte = "Datum" },
				new { Knopf = "ButtonProvisionsabrechnungenLoeschen", Nr = 160, Tabelle = "$PROVISIONEN$", Spalte = "Rechnungsdatum" },
				new { Knopf = "ButtonVerkaufskonditionenLoeschen", Nr = 220, Tabelle = "$VERKAUFSKONDITIONEN$", Spalte = "GültigBis" },
				new { Knopf = "ButtonVertreterprovisionenLoeschen", Nr = 222, Tabelle = "$VERTRETERPROVISIONEN$", Spalte = "GültigBis" } };
			foreach (var t in tabellen)
			{
				// Rows with number 0 share ButtonBelegeLoeschen and the delete date stored for
				// number 15.
				if (t.Nr > 0) f.Konstante("PROGSCHALTER", t.Nr, "Löschdatum", "15.03.2024");
				// One row falls a day before the delete date and one a day after it, so only the
				// newer row may survive.
				f.Sql("INSERT INTO " + t.Tabelle + " (ID, [" + t.Spalte + "]) VALUES (NEWID(), '14.03.2024')");
				f.Sql("INSERT INTO " + t.Tabelle + " (ID, [" + t.Spalte + "]) VALUES (NEWID(), '16.03.2024')");
			}
			f.Öffnen();
			f.Seite("Datenbank TOOLS");
			foreach (var t in tabellen)
			{
				// ButtonBelegeLoeschen is clicked once per receipt table; the first click already
				// clears the four tables, and the later clicks must leave the surviving rows
				// alone.
				f.Feld<Button>(t.Knopf).PerformClick();
				Assert.Equal(new object[] { t.Tabelle, 1, new DateTime(2024, 3, 16) },
					new object[] { t.Tabelle, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM " + t.Tabelle)), f.Sql("SELECT MAX([" + t.Spalte + "]) FROM " + t.Tabelle) });
			}

			f.Feld<Button>("ButtonTestFuerNeugierige").PerformClick();
			Assert.Contains("Heute gibt es viel zu tun. \nFangen wir an!", f.Antworten.Meldungen);
		}

		[Fact]
		public void TheReorganisationBacksTheDatabaseUpAndDeletesOrphanedRows()
		{
			// Directs the backup into the temp folder, where the file name carries today's date as
			// yyyyMMdd.
			f.Konstante("PFADNAME", 99, "Pfadname für GalleLin Datenbanksicherungen", ordner);
			b.Auftrag(1, 1);
			// A position whose order ID matches no order: the orphan the reorganisation must
			// delete.
			f.Sql("INSERT INTO $AUFTRAGSPOSITIONEN$ (ID, Auftrag, Positionsnummer) VALUES (NEWID(), NEWID(), 10)");
			f.Öffnen();
			f.Seite("Datenbank TOOLS");
			f.Feld<Button>("ButtonReorganisation").PerformClick();
			Assert.Equal("Reorganisation bzw.Plausibilitätsprüfung erfolgreich durchgeführt!", f.Antworten.Meldungen.Last());
			Assert.True(new FileInfo(Path.Combine(ordner, "GalleLin-Backup" + DateTime.Today.ToString("yyyyMMdd") + ".bak")).Length > 0);
			// Only the sample order's own position remains.
			Assert.Equal(1, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $AUFTRAGSPOSITIONEN$")));
		}

		[Fact]
		public void WithoutABackupOrADeleteDateTheToolsDeleteNothing()
		{
			b.Auftrag(1, 1);
			f.Sql("INSERT INTO $AUFTRAGSPOSITIONEN$ (ID, Auftrag, Positionsnummer) VALUES (NEWID(), NEWID(), 10)");
			f.Öffnen();
			f.Seite("Datenbank TOOLS");
			// Without the backup path constant, the reorganisation neither reports success nor
			// deletes the orphan.
			f.Feld<Button>("ButtonReorganisation").PerformClick();
			Assert.DoesNotContain("Reorganisation bzw.Plausibilitätsprüfung erfolgreich durchgeführt!", f.Antworten.Meldungen);
			Assert.Equal(2, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $AUFTRAGSPOSITIONEN$")));
			f.Sql("INSERT INTO $AKTIVITAETEN$ (ID, Termin) VALUES (NEWID(), '14.03.2024')");
			// No delete date is stored, so the older activity row is kept.
			f.Feld<Button>("ButtonAdressAktivitaetenPerTerminLoeschen").PerformClick();
			Assert.Equal(1, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $AKTIVITAETEN$")));
		}
	}
}
