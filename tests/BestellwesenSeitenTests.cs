/*
 * Builds a purchasing test company: constants through f.Konstante, two suppliers and five stock
 * articles through Kontakt and Artikel, and each article's stock row through SQL. The tests open
 * the form through f, rebuild the proposal with Neu, then select lines by typing their Lfd.Nr.
 * followed by Enter. From there they create purchase orders and preview the proposal and
 * open-orders reports, reading lists back through Liste and through reflection on private report
 * fields. The articles are chosen so that each filter drops known lines: 400 has no storage place
 * and negative stock, 500 is the only group-20 article, and 300 has no supplier.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.Bestellwesen;
using DAL.Bestellwesen.Forms;
using DAL.Common.DBAL;
using DAL.DatabaseUpdate;
using DAL.Kontakte;
using DAL.Stammdaten;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// Part 008 in ML-Soft's menu Einkauf: the order proposal (P520) built from stock, minimum stock and the suppliers'
	/// purchase prices, its lines selected and turned into purchase orders (one per supplier), its list previewed; the
	/// open orders (D510) previewed. Suppliers and articles are made through the 009 data layer, stock with SQL.
	/// </summary>
	public class BestellwesenSeitenTests : IDisposable
	{
		/// <summary>
		/// Each test gets its own f, which Dispose releases afterwards.
		/// </summary>
		private readonly MLSoftFenster f = new MLSoftFenster();
		private readonly FirmenStammdaten fs;
		public void Dispose() { f.Dispose(); }

		public BestellwesenSeitenTests()
		{
			f.Konstante("ADRESSART", 1, "Lieferant", "L");
			f.Konstante("LEITKZ", 40, "", "Bestellung erfasst");
			f.Konstante("LEITKZ", 41, "", "Bestellung gedruckt");
			f.Konstante("WAEHRUNG", 1, "Euro", "EUR");
			f.Konstante("LAGERNR", 1, "", "Hauptlager");
			f.Konstante("BESTART", 1, "", "Lagerbestellung");
			f.Konstante("WARENGRP", 10, "Kleinteile", "10");
			f.Konstante("WARENGRP", 20, "Fliesen", "20");
			f.Konstante("MENGENEINH", 1, "", "Stk");
			// fs is built after the constants, so Artikel's Warengruppen lookup finds groups 10
			// and 20.
			fs = new FirmenStammdaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Administrator");
			KontakteItemView bauer = Lieferant(70001, "Bauer"), maier = Lieferant(70002, "Maier");
			// Article 100 has stock 20, minimum 50 and maximum 200, so the proposal is 200 − 20 =
			// 180, bought from the cheaper of its two suppliers (0.90 from 70002).
			Artikel("100", "Schraube", 10, "A01", 20, 50, 200, Tuple.Create(bauer, 1.20), Tuple.Create(maier, 0.90));
			Artikel("200", "Mutter", 10, "A02", 30, 10, 100, Tuple.Create(bauer, 0.50));
			// 300 and 500 have maximum 0, and their expected proposals fill up to the minimum
			// instead: 100 − 5 = 95 and 10 − 0 = 10. Article 400, with minimum 0 and stock −3,
			// gets 3.
			Artikel("300", "Dübel", 10, "A03", 5, 100, 0);
			Artikel("400", "Nagel", 10, "", -3, 0, 0, Tuple.Create(bauer, 0.10));
			Artikel("500", "Fliese", 20, "F01", 0, 10, 0, Tuple.Create(maier, 9.00));
		}

		private KontakteItemView Lieferant(int nummer, string zuname)
		{
			// A supplier with the given number, Adressart L and its surname in upper case as match
			// code. The returned view is what Artikel's Einkaufspreis takes.
			Kontakt k = new Kontakt(fs);
			k.New(nummer);
			KontakteItem item = k;
			item.Zuname = zuname;
			item.MatchCode = zuname.ToUpper();
			item.Adressart = "L";
			k.Update();
			return new KontakteItemView(item);
		}

		private void Artikel(string nummer, string bezeichnung, int warengruppe, string lagerplatz, double bestand, double mindestbestand, double höchstbestand,
			params Tuple<KontakteItemView, double>[] einkaufspreise)
		{
			Artikel artikel = new Artikel(fs);
			artikel.New(ArtikelnummerConverter.ToDBValue(nummer), fs.Standardwerte);
			ArtikelItem item = artikel;
			item.Bezeichnung = bezeichnung;
			// Single throws unless exactly one group with that number exists.
			item.Warengruppe = fs.Konstanten.Warengruppen.Cast<DAL.Konstanten.KonstantenItemView>().Single(k => k.Nummer == warengruppe);
			item.Lagerplatz = lagerplatz;
			item.Lagerartikel = true;
			artikel.Artikelzusatzdaten.Mindestbestand = mindestbestand;
			artikel.Artikelzusatzdaten.Höchstbestand = höchstbestand;
			foreach (var preis in einkaufspreise)
			{
				// One purchase-price item per supplier, added to the article's price list before
				// it is saved.
				EinkaufspreisItem e = artikel.Einkaufspreis(preis.Item1);
				e.Einkaufspreis = preis.Item2;
				artikel.Einkaufspreise.Add(e);
			}
			artikel.Update();
			// Stock goes into warehouse 1 after the article is saved, so item.ID is set.
			// InvariantCulture keeps "-3" and any decimal point valid in the SQL literal.
			f.Sql("INSERT INTO $LAGERMENGEN$ (ID, ArtikelID, Lagernummer, ProduktionsID, Bestand) VALUES (NEWID(), '" + item.ID + "', 1, '', "
				+ bestand.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
		}

		/// <summary>
		/// The control is looked up on each access, after whatever page change came before.
		/// </summary>
		private BestellvorschlagListView Liste { get { return f.Feld<BestellvorschlagListView>("BestellvorschlagListView"); } }

		/// <summary>the proposal lines as "Lfd.Nr. article supplier quantity price"</summary>
		private string[] Vorschläge()
		{
			// Article 300 has no supplier, so its string has an empty supplier between two spaces,
			// as in "2 300  95 Stk 0,00".
			return Liste.BestellvorschlagViewList.Cast<BestellvorschlagItemView>()
				.Select(v => v.Nummer + " " + v.Artikelnummer + " " + v.Lieferant + " " + v.VorschlagsmengeMitEinheit + " " + v.EinkaufspreisMitWährung).ToArray();
		}

		/// <summary>a number typed into a field, then Enter</summary>
		private TextBox Enter(string name, int nummer)
		{
			TextBox feld = f.Feld<TextBox>(name);
			f.Fenster.Activate();
			feld.Focus();
			feld.Text = nummer.ToString();
			// ProcessDialogKey is protected, so it is invoked through reflection with Keys.Return
			// to run the field's Enter handling. DoEvents then lets queued messages finish before
			// the caller reads the result.
			typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(feld, new object[] { Keys.Return });
			Application.DoEvents();
			return feld;
		}

		/// <summary>the Lfd.Nr. of a line typed in, then Enter</summary>
		private void Auswählen(int nummer)
		{
			Enter("TextBoxLFDNr", nummer);
		}

		private void Neu()
		{
			// Switches to the proposal page and rebuilds the list from the current filter fields,
			// which persist between calls.
			f.Seite("Bestellvorschlag");
			f.Befehl("Neue Bestellvorschlagsliste");
		}

		[Fact]
		public void ArticlesBelowTheirMinimumStockGiveAProposalWithTheCheapestSupplier()
		{
			f.Öffnen();
			Neu();
			// All four articles below their minimum appear; 200, at 30 above its minimum of 10,
			// does not.
			Assert.Equal(new[] { "1 100 Maier 180 Stk 0,90 EUR", "2 300  95 Stk 0,00", "3 400 Bauer 3 Stk 0,10 EUR", "4 500 Maier 10 Stk 9,00 EUR" }, Vorschläge());

			// a range of goods groups, no articles without a storage place
			f.Feld<DAL.Konstanten.Forms.ComboBoxKonstante>("ComboBoxBisWarengruppe").SelectedIndex = 0;
			f.Feld<Teslab.YesNoControl.YesNoControl>("YesNoControlArtikelOhneLagerplatz").Value = false;
			Neu();
			Assert.Equal(new[] { "1 100 Maier 180 Stk 0,90 EUR", "2 300  95 Stk 0,00" }, Vorschläge());

			// the tolerance takes in articles up to that much above their minimum stock, ordered up to the maximum
			f.Eingeben("TextBoxToleranz", "250");
			Neu();
			// Article 200 (stock 30, minimum 10) comes in and is ordered up to its maximum: 100 −
			// 30 = 70.
			Assert.Equal(new[] { "1 100 Maier 180 Stk 0,90 EUR", "2 200 Bauer 70 Stk 0,50 EUR", "3 300  95 Stk 0,00" }, Vorschläge());

			// no articles with negative stock
			f.Feld<Teslab.YesNoControl.YesNoControl>("YesNoControlArtikelOhneLagerplatz").Value = true;
			f.Feld<Teslab.YesNoControl.YesNoControl>("YesNoControlArtikelMitMinusbestand").Value = false;
			f.Eingeben("TextBoxToleranz", "0");
			Neu();
			// 400's stock of −3 excludes it, and 500 stays out because the goods-group range set
			// earlier is unchanged.
			Assert.Equal(new[] { "1 100 Maier 180 Stk 0,90 EUR", "2 300  95 Stk 0,00" }, Vorschläge());
		}

		[Fact]
		public void SelectedLinesBecomeOnePurchaseOrderPerSupplierWhichTheOpenOrdersList()
		{
			f.Öffnen();
			Neu();
			Auswählen(2);        // the article without a supplier can't be selected
			Assert.Empty(Liste.SelectedDALItemViewArrayList);
			Auswählen(1);
			Auswählen(3);
			Auswählen(4);
			Auswählen(3);        // Enter again takes the line out
			Assert.Equal(new[] { 1, 4 }, Liste.SelectedDALItemViewArrayList.Cast<BestellvorschlagItemView>().Select(v => v.Nummer));
			f.Befehl("Bestellungen erzeugen");
			Assert.Equal(1, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $BESTELLUNGEN$")));
			Assert.Equal(180 + 10, Convert.ToDouble(f.Sql("SELECT SUM(Rückstandsmenge) FROM $BESTELLPOSITIONEN$")));

			// F7 clears the selection, then selects every line with a supplier, a third time none
			f.Befehl("Auswahl ein/aus");
			Assert.Empty(Liste.SelectedDALItemViewArrayList);
			f.Befehl("Auswahl ein/aus");
			Assert.Equal(new[] { 1, 3, 4 }, Liste.SelectedDALItemViewArrayList.Cast<BestellvorschlagItemView>().Select(v => v.Nummer));
			f.Befehl("Auswahl ein/aus");
			Assert.Empty(Liste.SelectedDALItemViewArrayList);
			Auswählen(3);
			f.Befehl("Bestellungen erzeugen");
			Assert.Equal(2, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $BESTELLUNGEN$")));

			// the ordered quantities count as stock in the next proposal
			f.Befehl("Neue Bestellvorschlagsliste");
			// Only 300 remains: it has no supplier, so it was never ordered.
			Assert.Equal(new[] { "1 300  95 Stk 0,00" }, Vorschläge());

			f.Seite("offene Bestellungen");
			PrintDocument report;
			Assert.Equal(1, f.Vorschau("Druckvorschau", out report));
			// The report keeps its rows in the private field _Daten, read here through reflection.
			DataTable zeilen = (DataTable)report.GetType().GetField("_Daten", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
			// One row per supplier and article, with supplier 70001's single line first.
			Assert.Equal(new[] { "70001 400 3", "70002 100 180", "70002 500 10" },
				zeilen.Rows.Cast<DataRow>().Select(r => r["Lieferantennummer"] + " " + ArtikelnummerConverter.ToView(r["Artikelnummer"].ToString()) + " " + r["Rückstandsmenge"]));

			// an order number that isn't there goes back to 0; with a range of order numbers only those orders
			Assert.Equal("0", Enter("TextBoxBestellauftragVon", 9).Text);
			// Order 2 is supplier 70001's, so the range preview holds its one row.
			Enter("TextBoxBestellauftragVon", 2);
			Assert.Equal("2 Bauer", f.Feld<DAL.Auftrag.Forms.TextBoxKopfzeile>("TextBoxBestellauftragVon").KopfzeileItemView.ToString());
			f.Vorschau("Druckvorschau", out report);
			Assert.Equal(1, ((DataTable)report.GetType().GetField("_Daten", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report)).Rows.Count);
		}

		[Fact]
		public void WithoutASelectedLineNoOrderIsMade()
		{
			f.Öffnen();
			Neu();
			f.Befehl("Bestellungen erzeugen");
			// With nothing selected, the command writes no order.
			Assert.Equal(0, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $BESTELLUNGEN$")));
		}

		[Fact]
		public void TheProposalListIsPreviewed()
		{
			f.Öffnen();
			Neu();
			PrintDocument report;
			Assert.Equal(1, f.Vorschau("Drucken", out report));
			// The heading carries today's short date; the four proposals are read from the private
			// field _Bestellvorschläge.
			Assert.Equal("Bestellvorschlagsliste vom " + DateTime.Today.ToShortDateString(), ((DAL.Common.Reports.MLReport)report).Überschrift);
			Assert.Equal(4, ((BestellvorschlagViewList)report.GetType().GetField("_Bestellvorschläge", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report)).Count);
		}

		[Fact]
		public void TheCompanyUpdateGivesAnOldProposalTableItsColumns()
		{
			// Replaces the proposal table with one that has only ID, ArticleID and LieferantID.
			f.Sql("DROP TABLE $BESTELLVORSCHLAG$ CREATE TABLE $BESTELLVORSCHLAG$ (ID uniqueidentifier NOT NULL PRIMARY KEY, ArtikelID uniqueidentifier, LieferantID uniqueidentifier)");
			// Resets the master version row and drops master_tabellenversionen, so the update
			// below runs as for an older company.
			f.Server.ExecuteSQLQuery("DELETE FROM master_version INSERT INTO master_version (ID, Version, Datum) VALUES (NEWID(), '2.2.9.0', '01.02.2020') DROP TABLE master_tabellenversionen");
			new DatabaseUpdate(f.Server.CurrentDatabase, new DAL.Masterdaten.MasterDaten(f.Server.CurrentDatabase), new AssemblyName("ML-Soft") { Version = new Version("2.3.1.1") }).PerformUpdate();
			f.Öffnen();
			Neu();
			// Four proposals after the update show that the table again has the columns the page
			// reads.
			Assert.Equal(4, Vorschläge().Length);
		}
	}
}
