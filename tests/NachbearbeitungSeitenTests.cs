/*
 * Drives the main window's follow-up pages through a shared fixture. Each test builds orders with
 * the fixture's helpers, opens the window and switches to a page by its menu text. It then presses
 * commands by name and checks the previews, labels and database rows they leave behind. Rechnung
 * and Freigegeben create orders in the two states these pages work on, Seite opens a page and
 * demands that no message came up, and Belegnummern reads back which documents were previewed.
 * xUnit makes a new instance for each test, so each test gets its own fixture, which Dispose
 * releases afterwards.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DAL.Auftrag;
using DAL.Auftrag.Reports;
using DAL.Konfiguration;
using DAL.Konstanten;
using DAL.Rechnungsanschriften;
using DAL.Common.Forms;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// The follow-up pages of part 018 in ML-Soft's main window, on orders made and invoiced through the 019 code
	/// (BelegeLagerTests' company): daily closing, dunning letters, the invoice journal and the four overviews.
	/// </summary>
	public class NachbearbeitungSeitenTests : IDisposable
	{
		/// <summary>
		/// The fixture supplies the window, the database access and the order helpers; every member
		/// below reaches them through it.
		/// </summary>
		private readonly BelegeLagerTests b = new BelegeLagerTests();
		private MLSoftFenster f { get { return b.f; } }
		/// <summary>
		/// xUnit calls Dispose after each test, and the cleanup is handed to the fixture.
		/// </summary>
		public void Dispose() { b.Dispose(); }

		/// <summary>a saved order of Menge pieces, of which Geliefert are delivered, invoiced on 06.03.2024 (due 05.04.2024)</summary>
		private AuftragKopfzeile Rechnung(double Menge, double Geliefert)
		{
			AuftragKopfzeile a = b.Auftrag(Menge, 1);
			((PositionszeileItem)a.PositionszeileList[0]).Liefermenge = Geliefert;
			// The changed quantity is saved before invoicing.
			a.Update();
			string match;
			int nummer;
			// A fixed invoice date lets the dunning and closing tests compare against known dates
			// instead of today.
			a.EinzelRechnungErstellen(new DateTime(2024, 3, 6), out match, out nummer);
			return a;
		}

		/// <summary>the page opened from the menu, without a message</summary>
		private void Seite(string menue)
		{
			f.Seite(menue);
			// Meldungen collects the messages the window showed, so an empty list means the page
			// opened without an error or prompt.
			Assert.Empty(f.Antworten.Meldungen);
		}

		/// <summary>a saved order released for single invoicing, under the name Zuname</summary>
		private AuftragKopfzeile Freigegeben(string Zuname, int Rechnungsart = 0)
		{
			AuftragKopfzeile a = b.Auftrag(1, 1);
			KopfzeileItem kz = a;
			kz.Zuname = Zuname;
			// In the collective-invoice test, orders of type 1 are merged when the page's type
			// index is 1, while a type 0 order is left out.
			kz.Rechnungsart = b.K("RECH_ART", Rechnungsart);
			kz.RE_Drucken = true;
			// The batch page picks orders with this status; an order only saved by b.Auftrag keeps
			// invoice number 0, as the first batch test checks.
			kz.Status = b.fs.Programmsteuerkonstanten.Auftrag_für_Fakturierung_frei;
			a.Update();
			return a;
		}

		/// <summary>the document numbers of the previews, in the order they were shown</summary>
		private int[] Belegnummern()
		{
			// Each preview holds its header row in the private field _Kopfzeile, which is read by
			// reflection. If that field is renamed, GetField returns null and the next line
			// throws.
			FieldInfo kopf = typeof(ABRELI).GetField("_Kopfzeile", BindingFlags.NonPublic | BindingFlags.Instance);
			// The numbers keep the order in which the previews were recorded.
			return f.Antworten.Vorschauen.Select(r => Convert.ToInt32(((DataRow)kopf.GetValue(r))["Belegnummer"])).ToArray();
		}

		[Fact]
		public void ReleasedOrdersAreInvoicedInABatchAndPreviewedInTheChosenOrder()
		{
			int huber = ((KopfzeileItem)Freigegeben("Huber")).Verwaltungsnummer;
			int aicher = ((KopfzeileItem)Freigegeben("Aicher")).Verwaltungsnummer;
			int offen = ((KopfzeileItem)b.Auftrag(1, 1)).Verwaltungsnummer;
			f.Öffnen();
			Seite("Stapeldruck Rechnungen");
			// Sorting by name puts the order released second first, because its name sorts
			// earlier.
			f.Feld<RadioButton>("RadioButtonNameSortiert").Checked = true;
			// Clearing first means only previews from this command are counted.
			f.Antworten.Vorschauen.Clear();
			f.Befehl("Seitenansicht");
			// Pending window messages are processed so that previews raised by the command are
			// recorded before the checks.
			Application.DoEvents();

			Func<int, int> rechnung = nr => Convert.ToInt32(f.Sql("SELECT Rechnungsnummer FROM $AUFTRÄGE$ WHERE Verwaltungsnummer = " + nr));
			Assert.Equal(new[] { rechnung(aicher), rechnung(huber) }, Belegnummern());
			// The two invoices get numbers 1 and 2; only the set is checked, not which order got
			// which.
			Assert.Equal(new[] { 1, 2 }, new[] { rechnung(huber), rechnung(aicher) }.OrderBy(n => n));
			// Number 0 means the unreleased order was not invoiced.
			Assert.Equal(0, rechnung(offen));
			// Each invoice writes one journal row.
			Assert.Equal(2, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $RECHNUNGSJOURNAL$")));
		}

		[Fact]
		public void OnlyTheForwardingOrdersOfABatchArePreviewedWhenPrinting()
		{
			Freigegeben("Huber");
			AuftragKopfzeile spedition = Freigegeben("Aicher");
			((KopfzeileItem)spedition).Auftragsart = b.K("AUFTRAGART", 4);
			spedition.Update();
			f.Öffnen();
			Seite("Stapeldruck Rechnungen");
			f.Antworten.Vorschauen.Clear();
			f.Befehl("Drucken");
			Application.DoEvents();

			int rechnung = Convert.ToInt32(f.Sql("SELECT Rechnungsnummer FROM $AUFTRÄGE$ WHERE Verwaltungsnummer = " + ((KopfzeileItem)spedition).Verwaltungsnummer));
			Assert.Equal(new[] { rechnung }, Belegnummern());
		}

		[Fact]
		public void ReleasedOrdersOfACustomerBecomeOneCollectiveInvoice()
		{
			Freigegeben("Huber", 1);
			Freigegeben("Huber", 1);
			Freigegeben("Huber", 0);
			f.Öffnen();
			Seite("Stapeldruck Rechnungen");
			// Index 1 makes the two type 1 orders of the same customer share invoice number 1. The
			// type 0 order gets no invoice, so the journal holds one row.
			f.Feld<ComboBox>("ComboBoxRechnungsart").SelectedIndex = 1;
			f.Antworten.Vorschauen.Clear();
			f.Befehl("Seitenansicht");
			Application.DoEvents();

			Assert.Equal(new[] { 1 }, Belegnummern());
			Assert.Equal(2, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $AUFTRÄGE$ WHERE Rechnungsnummer = 1")));
			Assert.Equal(1, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $RECHNUNGSJOURNAL$")));
		}

		[Fact]
		public void AnInvoiceIsPrintedAgainByItsNumber()
		{
			// Invoices are numbered in creation order, so this one is 1 and the next is 2.
			Rechnung(2, 2);
			Rechnung(1, 1);
			f.Öffnen();
			Seite("Wiederholungsdruck");
			Assert.Equal(Belegart.Rechnung, f.Feld<ComboBox>("ComboBoxBelegart").SelectedItem);
			f.Eingeben("TextBoxVonBelegnummer", "2");
			f.Eingeben("TextBoxBisBelegnummer", "2");
			PrintDocument beleg;
			// The range from 2 to 2 yields exactly one preview, the second invoice.
			Assert.Equal(1, f.Vorschau("Druckvorschau", out beleg));
			Assert.Equal(new[] { 2 }, Belegnummern());

			// no delivery note was printed: nothing to print again
			f.Feld<ComboBox>("ComboBoxBelegart").SelectedItem = Belegart.Lieferschein;
			f.Antworten.Vorschauen.Clear();
			f.Befehl("Druckvorschau");
			Application.DoEvents();
			Assert.Empty(f.Antworten.Vorschauen);
		}

		[Fact]
		public void EarlierLinesOfAnArticleTakeThePriceOfItsLastLine()
		{
			MaterialerfassungKopfzeile m = new MaterialerfassungKopfzeile(b.fs);
			m.New(b.K("AUFTRAGART", 1), b.Kunde, RechnungsanschriftenItemView.Leer, b.fs);
			// Each position number doubles as its net price, so the last line carries 30 and the
			// check can tell whose price was copied.
			foreach (int nr in new[] { 10, 20, 30 })
			{
				PositionszeileItem pos = m.NewPosition(nr, b.Kunde, b.Verkaufsartikel(), b.fs, DateTime.Today, KonstantenItemView.Leer);
				pos.Bestellmenge = 1;
				pos.Nettopreis = nr;
				m.PositionszeileList.Add(pos);
			}
			m.Update();
			f.Öffnen();
			Seite("Materialpreise aktualisieren");
			f.Befehl("Preise aktualisieren");

			Assert.Equal("Auftrag 1 wird verarbeitet (1 von 1)", f.Feld<Label>("LabelProgress").Text);
			// All three lines now carry the last line's price.
			Assert.Equal(3, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $MATERIALPOSITIONEN$ WHERE Nettopreis = 30")));
		}

		[Fact]
		public void DailyClosingArchivesInvoicedOrdersAndReopensAPartlyDeliveredOneAsBackorder()
		{
			Rechnung(2, 2);
			// Three pieces ordered and one delivered leaves a backorder of 2.
			int teilweise = ((KopfzeileItem)Rechnung(3, 1)).Verwaltungsnummer;
			b.Auftrag(1, 1);
			f.Öffnen();
			Seite("Tagesabschluss");
			// invoices dated after the closing date stay open
			f.Feld<DateTimePicker>("DateTimePickerBisDatum").Value = new DateTime(2024, 3, 5);
			f.Befehl("Tagesabschluss");
			// A closing date before the invoice date archives nothing.
			Assert.Equal(0, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $ARCHIVAUFTRÄGE$")));
			f.Feld<DateTimePicker>("DateTimePickerBisDatum").Value = DateTime.Today;
			f.Befehl("Tagesabschluss");

			// Two invoiced orders are processed, and the partly delivered one is counted as
			// deferred.
			Assert.Equal("2 verarbeitet (1 zurückgestellt)", f.Feld<Label>("LabelVerarbeiteteAufträge").Text);
			Assert.Equal(2, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $ARCHIVAUFTRÄGE$ WHERE Rechnungsnummer > 0")));
			// The reopened partial order and the never-invoiced order stay in the order table.
			Assert.Equal(2, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $AUFTRÄGE$")));
			// The reopened order loses its invoice number and keeps the backorder of 3 - 1 = 2.
			Assert.Equal(0, Convert.ToInt32(f.Sql("SELECT Rechnungsnummer FROM $AUFTRÄGE$ WHERE Verwaltungsnummer = " + teilweise)));
			Assert.Equal(2.0, Convert.ToDouble(f.Sql("SELECT p.Rückstandsmenge FROM $AUFTRAGSPOSITIONEN$ p JOIN $AUFTRÄGE$ a ON a.ID = p.Auftrag WHERE a.Verwaltungsnummer = " + teilweise)));
			// The delivered pieces, 2 + 1, are booked as stock leaving.
			Assert.Equal(-3.0, Convert.ToDouble(f.Sql("SELECT SUM(Menge) FROM $LAGERBEWEGUNGEN$")));
		}

		[Fact]
		public void AnOverdueInvoiceGivesADunningLetterAndItsCounterRises()
		{
			Rechnung(2, 2);
			f.Öffnen();
			Seite("Mahnungen drucken");
			// The invoice is already listed when the page opens.
			Assert.Equal(1, f.Feld<DAL.Rechnungsjournal.Forms.OffenePostenItemListView>("Mahnungsliste").ItemCount);
			f.Feld<CheckBox>("CheckBoxMahnzaehler").Checked = true;
			PrintDocument mahnung;
			Assert.Equal(1, f.Vorschau("Druckvorschau", out mahnung));
			Assert.Equal("Mahnung Kunde 1000", mahnung.DocumentName);
			// With the counter box ticked, one preview raises the dunning count from 0 to 1.
			Assert.Equal(1, Convert.ToInt32(f.Sql("SELECT Mahnzahl FROM $OFFENEPOSTEN$")));
			// The box is cleared after the run, so a later preview does not count again unless it
			// is ticked anew.
			Assert.False(f.Feld<CheckBox>("CheckBoxMahnzaehler").Checked);

			// under the minimum amount, or not yet due on the dunning date: no letter, no count
			f.Antworten.Vorschauen.Clear();
			// 24 is the gross of a two-piece invoice in the journal test; at this minimum the item
			// is left out.
			f.Eingeben("TextBoxMindestbetrag", "24");
			f.Befehl("Druckvorschau");
			f.Eingeben("TextBoxMindestbetrag", "0");
			// A dunning date on the due day itself still counts as not yet due.
			f.Feld<DateTimePicker>("DTPMahndatum").Value = new DateTime(2024, 4, 5);
			f.Befehl("Druckvorschau");
			Application.DoEvents();
			Assert.Empty(f.Antworten.Vorschauen);
			Assert.Equal(0, f.Feld<DAL.Rechnungsjournal.Forms.OffenePostenItemListView>("Mahnungsliste").ItemCount);
		}

		[Fact]
		public void TheJournalIsPreviewedWithItsCsvPrintedFiledAndDeleted()
		{
			Rechnung(2, 2);
			Rechnung(1, 1);
			// A folder with a new GUID keeps a CSV from an earlier run from being read.
			string ordner = Path.Combine(Path.GetTempPath(), "mlsoft-journal-" + Guid.NewGuid());
			Directory.CreateDirectory(ordner);
			// The journal export is pointed at that folder.
			f.Konstante("APPSETTINGS", 96, "CSV-Verzeichnis", ordner);
			f.Öffnen();
			Seite("Rechnungsjournal");
			// A range ending at 1 limits both the preview and the CSV to the first invoice.
			f.Eingeben("TextBoxBisRechnungsnummer", "1");
			PrintDocument journal;
			Assert.Equal(1, f.Vorschau("Druckvorschau", out journal));
			// Encoding.Default matches the export's system code page, which the umlaut in the
			// header needs.
			string[] csv = File.ReadAllLines(Path.Combine(ordner, "Rechnungsjournal.csv"), System.Text.Encoding.Default);
			Assert.Equal(new[] { "Rechnungsnummer;Rechnungsdatum;Kundennummer;Zuname;Vorname;Währung;Bruttowert;USTBetrag;Rechnungsart",
				"1;06.03.2024;1000;Huber;Anna;Euro;24,00;4,00;0" }, csv);

			f.Befehl("Drucken");
			// Printing in the first variant marks only the entries in the range with T, and entry
			// 2 stays blank.
			Assert.Equal("T", f.Sql("SELECT Status FROM $RECHNUNGSJOURNAL$ WHERE Rechnungsnummer = 1"));
			Assert.Equal(" ", f.Sql("SELECT Status FROM $RECHNUNGSJOURNAL$ WHERE Rechnungsnummer = 2"));
			f.Feld<ComboBox>("ComboBoxVariante").SelectedIndex = 1;
			f.Befehl("Drucken");
			// Variant 1 files the printed entry, marking it A.
			Assert.Equal("A", f.Sql("SELECT Status FROM $RECHNUNGSJOURNAL$ WHERE Rechnungsnummer = 1"));

			// only filed entries are deleted, and only in the variant Delete
			f.Eingeben("TextBoxBisRechnungsnummer", "2");
			// In variant 1 this deletes nothing, even with both entries now in range.
			f.Befehl("Löschen");
			f.Feld<ComboBox>("ComboBoxVariante").SelectedIndex = 2;
			f.Befehl("Löschen");
			Assert.Equal("Es wurden 1 Journaleinträge gelöscht!", f.Antworten.Meldungen.Last());
			// Only the unfiled entry 2 is left.
			Assert.Equal(2, Convert.ToInt32(f.Sql("SELECT Rechnungsnummer FROM $RECHNUNGSJOURNAL$")));
		}

		/// <summary>
		/// Each pair is a page's menu text and the name of its list control.
		/// </summary>
		private static readonly string[][] Übersichten = { new[] { "Übersicht Rechnungsjournal", "RechnungsjournalItemListView" }, new[] { "Übersicht Kundenkonten", "KundenKontoItemListView" },
			new[] { "Übersicht Offene Posten", "OffenePostenItemListView" }, new[] { "Übersicht Provisionen", "ProvisionenItemListView" } };

		[Fact]
		public void TheOverviewsShownAgainListARowMadeSinceTheirFirstVisit()
		{
			Rechnung(2, 2);
			f.Öffnen();
			foreach (string[] seite in Übersichten)
				Seite(seite[0]);
			Rechnung(1, 1);
			foreach (string[] seite in Übersichten)
			{
				Seite(seite[0]);
				// The second visit must show the invoice made after the first, so the list is read
				// again and not kept from before.
				Assert.Equal(2, f.Feld<DALItemListView>(seite[1]).ItemCount);
			}
		}

		[Fact]
		public void TheOverviewsListTheRowsSortedByEachColumn()
		{
			Rechnung(2, 2);
			Rechnung(1, 1);
			f.Öffnen();
			foreach (string[] seite in Übersichten)
			{
				Seite(seite[0]);
				DALItemListView liste = f.Feld<DALItemListView>(seite[1]);
				Assert.Equal(2, liste.ItemCount);
				foreach (DALItemListViewColumn spalte in liste.Columns)
				{
					liste.SelectedItem = 0;
					// Every column's sort object is set and read back, so each column must accept
					// being the sort column.
					liste.SortColumn = spalte.SortObject;
					Assert.Equal(spalte.SortObject, liste.SortColumn);
					string[] texte;
					int bild;
					// GetItemText returns the second row's cell texts after the sort, and none may
					// begin with two asterisks.
					liste.GetItemText(1, out texte, out bild);
					Assert.DoesNotContain(texte, t => t.StartsWith("**"));
				}
			}
		}
	}
}
