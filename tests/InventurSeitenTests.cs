/*
 * The tests drive the inventory pages of the main window on the stock of InventurTests.Lager,
 * whose inventory for InventurTests.Stichtag the constructor creates. Each test opens a page,
 * types in values or runs a command, then checks rows through freshly loaded FirmenDaten lists,
 * stock sums, message texts or the report built for the preview. The page calls and the direct
 * data calls go through one Lager, so they share its database. Dispose disposes the Lager and with
 * it the window it holds.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DAL.Common.Reports;
using DAL.Inventur;
using DAL.Inventur.Forms;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// The inventory pages of part 014 in ML-Soft's main window, on the stock of InventurTests.Lager and its inventory of
	/// 31.12.2023: counted quantities entered and saved, a row made for an article that has none, the scanner file booked,
	/// the overview, and negative stock set to zero.
	/// </summary>
	public class InventurSeitenTests : IDisposable
	{
		private readonly InventurTests.Lager l = new InventurTests.Lager();
		/// <summary>
		/// f forwards to the Lager's window, so page steps and direct data calls reach the same
		/// database.
		/// </summary>
		private MLSoftFenster f { get { return l.f; } }
		public void Dispose() { l.Dispose(); }

		public InventurSeitenTests()
		{
			// Passing false includes articles without stock movements, so the dowel joins with 0
			// in store 2 and the inventory has five rows.
			l.Anlegen(InventurTests.Stichtag, false);
		}

		private double Inventurbestand(string Artikelnummer, int Lager)
		{
			// A new list is loaded on each call, so it shows what the page has saved, not a cached
			// value.
			return l.Zeile(l.fd.InventurViewList(InventurTests.Stichtag), Artikelnummer, Lager).Inventurbestand;
		}

		/// <summary>the page's list, and the row of the article in the store selected in it</summary>
		private InventurItemListView Auswählen(string Artikelnummer, int Lager)
		{
			InventurItemListView liste = f.Feld<InventurItemListView>("InventurItemListView");
			// Rows match on both article number and store, since the screw has a row in store 1
			// and one in store 2.
			for (int i = 0; i < liste.ItemCount; i++)
			{
				InventurItemView zeile = (InventurItemView)liste.InventurViewList[i];
				if (zeile.Artikelnummer == Artikelnummer && zeile.Lager == Lager) liste.SelectedItem = i;
			}
			// DoEvents lets the selection fill the page's input fields before the test reads them.
			Application.DoEvents();
			return liste;
		}

		[Fact]
		public void CountedQuantityOfARowIsEnteredAndSaved()
		{
			f.Öffnen();
			f.Seite("Erfassen Inventurmengen");
			Assert.Equal(InventurTests.Stichtag, f.Feld<ComboBox>("ComboBoxInventurstichtag").SelectedItem);
			Assert.Equal(5, Auswählen("1", 1).ItemCount);
			// The screw's row in store 1 shows 100, because counting starts from the book stock.
			Assert.Equal(100, f.Feld<Teslab.DoubleTextBox.DoubleTextBox>("TextBoxMenge").Value);
			f.Eingeben("TextBoxMenge", "95");
			f.Eingeben("TextBoxBemerkung", "gezählt");
			f.Befehl("Speichern");
			Assert.Equal(95, Inventurbestand("1", 1));
			// Only the saved row holds 95, so the query finds that row's remark.
			Assert.Equal("gezählt", f.Sql("SELECT Bemerkung FROM $INVENTUR$ WHERE Inventurbestand = 95"));
		}

		[Fact]
		public void AnArticleWithoutARowInTheStoreGetsOneOnRequest()
		{
			f.Öffnen();
			f.Seite("Erfassen Inventurmengen");
			// Article 4 has a row only in store 2, so the page asks once whether to create one in
			// store 1; afterwards the list has six rows.
			f.Eingeben("TextBoxArtikelnummer", "4");
			Assert.Equal("Für den gewählten Artikel gibt es am angegebenen Lager keinen Inventursatz!\nSoll ein neuer Inventursatz angelegt werden?", f.Antworten.Meldungen.Single());
			Assert.Equal(6, f.Feld<InventurItemListView>("InventurItemListView").ItemCount);
			Assert.Equal(0, Inventurbestand("4", 1));
		}

		[Fact]
		public void TheScannerFileIsBookedIntoTheInventoryLoggedAndRenamed()
		{
			string ordner = Path.Combine(Path.GetTempPath(), "mlsoft-scanner-" + Guid.NewGuid());
			Directory.CreateDirectory(ordner);
			string datei = Path.Combine(ordner, "INVENTUR.TXT");
			// Each line is tab-separated; the header line comes first, then a quantity and an
			// article number on each line: 5 of article 1, 2 of article 4 (no row in store 1 yet)
			// and 3 of the unknown article 999.
			File.WriteAllText(datei, "0\tCS1504\n5\t1\n2\t4\n3\t999\n");
			// The page finds the file through the path stored as value of DATEIVERZ number 2.
			f.Konstante("DATEIVERZ", 2, "Scannerdatei", datei);
			f.Öffnen();
			f.Seite("Erfassen Inventurmengen");
			f.Befehl("Datei verarbeiten");
			Assert.Equal("Datei fertig eingelesen!", f.Antworten.Meldungen.Last());
			// The scanned 5 replaces the counted 100 instead of adding to it.
			Assert.Equal(5, Inventurbestand("1", 1));
			Assert.Equal(2, Inventurbestand("4", 1));
			// The booked file is renamed, so nothing is left under its name, and the log is
			// written to the same folder.
			Assert.False(File.Exists(datei));
			string log = File.ReadAllText(Directory.GetFiles(ordner, "Inventur*.log").Single());
			Assert.Contains("2\t4\tArtikel 4 Inventursatz nicht vorhanden, neu angelegt", log);
			Assert.Contains("3\t999\tArtikel nicht gefunden", log);

			// a file that is missing, and one that is not a scanner file, are refused
			f.Befehl("Datei verarbeiten");
			// This second run finds the file gone.
			Assert.Equal("Datei nicht gefunden, kein Einlesen möglich!", f.Antworten.Meldungen.Last());
			// A first line unlike the header is refused even though the data line is valid.
			File.WriteAllText(datei, "irgendein Text\n5\t1\n");
			f.Befehl("Datei verarbeiten");
			Assert.Equal("Dateiaufbau fehlerhaft, kein Einlesen möglich!", f.Antworten.Meldungen.Last());
			Directory.Delete(ordner, true);
		}

		[Fact]
		public void TheOverviewListsTheRowsOfAllCutOffDates()
		{
			// A second cut-off date adds another five rows, and the overview lists all ten.
			l.Anlegen(new DateTime(2022, 12, 31), false);
			f.Öffnen();
			f.Seite("Übersicht Inventur");
			Assert.Equal(10, f.Feld<InventurItemListView>("InventurItemListView").ItemCount);
		}

		[Fact]
		public void NegativeStockIsSetToZero()
		{
			f.Öffnen();
			f.Seite("Minusbestände auf NULL stellen");
			f.Befehl("Minusbestände auf NULL stellen");
			// The nut's -5 in store 1 is the only negative stock.
			Assert.Equal("1 Position(en) auf NULL gestellt", f.Antworten.Meldungen.Single());
			Assert.Equal(0, l.Lagermenge(l.Mutter, 1));
		}

		[Fact]
		public void TheInventoryListPreviewsTheRowsAndTheFinalOneBooksTheDifferences()
		{
			// The tile is counted at 41 against 40 in stock before the list is printed.
			Inventur inventur = new Inventur(l.fd);
			inventur.Refresh(l.Zeile(l.fd.InventurViewList(InventurTests.Stichtag), "3", 1));
			((InventurItem)inventur).Inventurbestand = 41;
			inventur.Update();
			f.Öffnen();
			f.Seite("Druck Inventurliste");
			PrintDocument report;
			f.Vorschau("Druckvorschau", out report);
			Assert.Equal(5, Eingabe.Feld<InventurItemView[]>(report, "Inventureinträge").Length);
			Assert.StartsWith("Vorläufige  Inventurliste", ((MLReport)report).Überschrift);
			// The preliminary list leaves the stock unchanged.
			Assert.Equal(40, l.Lagermenge(l.Fliese, 1));

			// Setting false selects the final list, whose preview books the difference of +1 into
			// the stock.
			f.Feld<Teslab.YesNoControl.YesNoControl>("AuswahlVorlaeufigEndgueltig").Value = false;
			f.Vorschau("Druckvorschau", out report);
			Assert.Equal(41, l.Lagermenge(l.Fliese, 1));

			// a range that holds no article lists nothing
			f.Eingeben("TextBoxVonArtikelnummer", "900");
			// No article number reaches 900, so the range is empty.
			f.Vorschau("Druckvorschau", out report);
			Assert.Empty(Eingabe.Feld<InventurItemView[]>(report, "Inventureinträge"));
		}

		[Fact]
		public void TheStockListAndTheCountingListPreviewTheRowsOfTheCutOffDate()
		{
			f.Öffnen();
			f.Seite("Druck Artikelbestand / Zählliste");
			PrintDocument report;
			f.Vorschau("Druckvorschau", out report);
			// The stock list keeps its rows in the field _Inventureinträge, all five rows of the
			// cut-off date.
			Assert.Equal(5, Eingabe.Feld<List<InventurItemView>>(report, "_Inventureinträge").Count);
			f.Feld<Teslab.YesNoControl.YesNoControl>("YesNoZählliste").Value = true;
			f.Vorschau("Druckvorschau", out report);
			Assert.StartsWith("Zählliste vom", ((MLReport)report).Überschrift);
		}
	}
}
