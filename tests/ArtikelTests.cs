/*
 * Tests the article data layer directly against the database of a company fixture, without the
 * window. NeuerArtikel saves articles as the article screen would, and Lesen fetches one by its
 * displayed number after converting it to the padded form kept in the table. Most tests combine
 * them with further fetches by number, code, EAN, view or direction. Rows the layer is not asked
 * to write, such as stock quantities and sales or purchase conditions, are inserted with plain SQL
 * through f.Scalar. Each test opens its own Firma in a using block and disposes it at the end.
 */
using System;
using System.IO;
using System.Text;
using DAL.Artikel;
using DAL.Artikel.DBAL;
using DAL.Common.DBAL;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Stammdaten;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// Article master data (part 009, DAL.Artikel): create, copy, fetch by number, code, EAN or view,
	/// save with the sub-tables, soft delete, and the number conversion.
	/// </summary>
	public class ArtikelTests
	{
		/// <summary>A new article as the article screen saves one: number max+1, a text, an EAN, a graduated price.</summary>
		private static Artikel NeuerArtikel(FirmenStammdaten Stammdaten, string Bezeichnung, string Artikelcode, string EAN)
		{
			Artikel artikel = new Artikel(Stammdaten);
			// The first two articles saved this way get numbers 1 and 2, as the next test asserts.
			artikel.New(Stammdaten.Standardwerte);
			// The conversion gives the article's own record: what is set through item is what
			// Update saves and the tests read back.
			ArtikelItem item = artikel;
			item.Bezeichnung = Bezeichnung;
			item.MatchCode = Bezeichnung.ToUpper();
			item.Artikelcode = Artikelcode;
			item.Verkaufspreis = 12.5;
			// An empty EAN leaves the additional data untouched.
			if (EAN != "") artikel.Artikelzusatzdaten.EAN_Nummer = EAN;
			artikel.Update();
			return artikel;
		}

		private static Artikel Lesen(FirmenStammdaten Stammdaten, string ArtikelnummerView, FetchDirection Richtung)
		{
			Artikel artikel = new Artikel(Stammdaten);
			// The displayed number is padded to the 20-digit stored form first, so "2" becomes 19
			// zeros followed by 2.
			artikel.Refresh(ArtikelnummerConverter.ToDBValue(ArtikelnummerView), Richtung);
			return artikel;
		}

		[Fact]
		public void NumberConversionPadsToTwentyDigitsAndBack()
		{
			// Sixteen zeros before 4711 make 20 digits; leading zeros in the input are dropped, so
			// "0004711" gives the same value.
			Assert.Equal("00000000000000004711", ArtikelnummerConverter.ToDBValue("4711"));
			Assert.Equal("00000000000000004711", ArtikelnummerConverter.ToDBValue("0004711"));
			Assert.Equal("4711", ArtikelnummerConverter.ToView("00000000000000004711"));
			// GetNextDBValue adds 1 and keeps the padding, so "0" padded to all zeros is followed
			// by 1.
			Assert.Equal("00000000000000004712", ArtikelnummerConverter.GetNextDBValue("00000000000000004711"));
			Assert.Equal("00000000000000000001", ArtikelnummerConverter.GetNextDBValue(ArtikelnummerConverter.ToDBValue("0")));
			// 21 digits do not fit the 20-digit form, and the conversion throws.
			Assert.Throws<ArgumentOutOfRangeException>(() => ArtikelnummerConverter.ToDBValue("123456789012345678901"));
		}

		[Fact]
		public void NewArticleIsSavedUnderTheNextNumberAndFetchedByNumber()
		{
			using (var f = new Firma())
			{
				Artikel a1 = NeuerArtikel(f.Stammdaten, "Schraube M6", "SCHR-M6", "");
				Artikel a2 = NeuerArtikel(f.Stammdaten, "Mutter M6", "MUT-M6", "");
				Assert.Equal("1", ((ArtikelItem)a1).ArtikelnummerView);
				// ItemState is Unchanged right after saving, while an article freshly fetched
				// further down reports Unmodified.
				Assert.Equal("00000000000000000002", ((ArtikelItem)a2).ArtikelnummerDB);
				Assert.Equal(DAL.Common.DALItemState.Unchanged, a2.ItemState);

				// Stock is kept in its own table, and this row of 12.5 for article 2 is what the
				// fetched article reports as Bestand.
				f.Scalar("INSERT INTO " + f.Tabellennamen.Lagermengen + " (ID, ArtikelID, Lagernummer, ProduktionsID, Bestand) VALUES ('"
					+ Guid.NewGuid() + "', '" + ((ArtikelItem)a2).ID + "', 1, '', 12.5)");
				Artikel gelesen = Lesen(f.Stammdaten, "2", FetchDirection.In);
				Assert.False(gelesen.Empty);
				Assert.Equal(12.5, gelesen.Bestand);
				ArtikelItem item = gelesen;
				Assert.Equal("Mutter M6", item.Bezeichnung);
				Assert.Equal("MUT-M6", item.Artikelcode);
				Assert.Equal(12.5, item.Verkaufspreis);
				Assert.True(item.Aktiv);
				Assert.False(item.Gelöscht);
				Assert.Equal(DAL.Common.DALItemState.Unmodified, gelesen.ItemState);

				// No article 3 exists, so fetching In that number leaves the article empty.
				Assert.True(Lesen(f.Stammdaten, "3", FetchDirection.In).Empty);
			}
		}

		[Fact]
		public void FetchDirectionsNavigateByNumber()
		{
			using (var f = new Firma())
			{
				NeuerArtikel(f.Stammdaten, "Eins", "A1", "");
				NeuerArtikel(f.Stammdaten, "Zwei", "A2", "");
				NeuerArtikel(f.Stammdaten, "Drei", "A3", "");

				Artikel artikel = new Artikel(f.Stammdaten);
				// An empty article fetched Next starts at the lowest number, 1.
				artikel.Refresh(FetchDirection.Next);
				Assert.Equal("Eins", ((ArtikelItem)artikel).Bezeichnung);
				artikel.Refresh(FetchDirection.Next);
				Assert.Equal("Zwei", ((ArtikelItem)artikel).Bezeichnung);
				artikel.Refresh(FetchDirection.Next);
				// After the third Next reaches 3, Previous steps back to 2.
				artikel.Refresh(FetchDirection.Previous);
				Assert.Equal("Zwei", ((ArtikelItem)artikel).Bezeichnung);
				// Following from 2 gives 3, while Next from the last number and Previous from the
				// first both give an empty article.
				Assert.Equal("Drei", ((ArtikelItem)Lesen(f.Stammdaten, "2", FetchDirection.Following)).Bezeichnung);
				Assert.True(Lesen(f.Stammdaten, "3", FetchDirection.Next).Empty);
				Assert.True(Lesen(f.Stammdaten, "1", FetchDirection.Previous).Empty);
			}
		}

		[Fact]
		public void ArticleIsFoundByCodeEanAndView()
		{
			using (var f = new Firma())
			{
				NeuerArtikel(f.Stammdaten, "Schraube M6", "SCHR-M6", "9001234567890");
				Artikel a2 = NeuerArtikel(f.Stammdaten, "Mutter M6", "MUT-M6", "4001234567891");

				Artikel artikel = new Artikel(f.Stammdaten);
				// By code, In finds the article with exactly that code.
				artikel.RefreshArtikelcode("SCHR-M6", FetchDirection.In);
				Assert.Equal("1", ((ArtikelItem)artikel).ArtikelnummerView);
				// Next skips MUT-M6 itself (article 2) and gives the article whose code sorts
				// after it, SCHR-M6, which is number 1.
				artikel.RefreshArtikelcode("MUT-M6", FetchDirection.Next);
				Assert.Equal("1", ((ArtikelItem)artikel).ArtikelnummerView);

				// An EAN lookup also loads the additional data that hold the EAN.
				artikel.RefreshArtikelEAN("4001234567891");
				Assert.Equal("Mutter M6", ((ArtikelItem)artikel).Bezeichnung);
				Assert.Equal("4001234567891", artikel.Artikelzusatzdaten.EAN_Nummer);
				// An EAN that no article has leaves the article empty.
				artikel.RefreshArtikelEAN("0000000000000");
				Assert.True(artikel.Empty);

				// The view list holds both articles and is indexed by the displayed number;
				// Refresh with a view then loads that article.
				ArtikelViewList liste = new ArtikelViewList(new ArtikelViewDataAdapter(f.Stammdaten.Database.ServerConnection, f.Tabellennamen));
				Assert.Equal(2, liste.Count);
				ArtikelItemView view = liste["2"];
				Assert.Equal(((ArtikelItem)a2).ID, view.ID);
				Assert.Equal("MUT-M6", view.ArtikelCode);
				artikel.Refresh(view);
				Assert.Equal("Mutter M6", ((ArtikelItem)artikel).Bezeichnung);
				// A view made from the loaded record shows its number without the padding.
				Assert.Equal("2", new ArtikelItemView((ArtikelItem)artikel).ArtikelnummerView);
			}
		}

		[Fact]
		public void CopyIsSavedAsANewArticleUnderTheNextNumber()
		{
			using (var f = new Firma())
			{
				Artikel original = NeuerArtikel(f.Stammdaten, "Schraube M6", "SCHR-M6", "");
				Artikel artikel = Lesen(f.Stammdaten, "1", FetchDirection.In);
				// Copy keeps the fields, code included, and Update then saves it under a new ID
				// and the next number, 2, leaving article 1 as it was.
				artikel.Copy();
				((ArtikelItem)artikel).Bezeichnung = "Schraube M8";
				artikel.Update();

				Assert.Equal("2", ((ArtikelItem)artikel).ArtikelnummerView);
				Assert.NotEqual(((ArtikelItem)original).ID, ((ArtikelItem)artikel).ID);
				Assert.Equal("Schraube M6", ((ArtikelItem)Lesen(f.Stammdaten, "1", FetchDirection.In)).Bezeichnung);
				ArtikelItem kopie = Lesen(f.Stammdaten, "2", FetchDirection.In);
				Assert.Equal("Schraube M8", kopie.Bezeichnung);
				Assert.Equal("SCHR-M6", kopie.Artikelcode);
			}
		}

		[Fact]
		public void DeleteOnlyMarksTheArticleAsDeleted()
		{
			using (var f = new Firma())
			{
				Artikel artikel = NeuerArtikel(f.Stammdaten, "Schraube M6", "SCHR-M6", "9001234567890");
				ArtikelItemView view = new ArtikelItemView((ArtikelItem)artikel);
				// Delete sets Gelöscht = 1 instead of removing the row; the article then no longer
				// turns up when fetched by number, EAN or direction, nor in the view list.
				artikel.Delete();

				Assert.Equal(1, Convert.ToInt32(f.Scalar("SELECT COUNT(*) FROM " + f.Tabellennamen.Artikel + " WHERE Gelöscht = 1")));
				Assert.True(Lesen(f.Stammdaten, "1", FetchDirection.In).Empty);
				Assert.Equal(0, new ArtikelViewList(new ArtikelViewDataAdapter(f.Stammdaten.Database.ServerConnection, f.Tabellennamen)).Count);
				Artikel suche = new Artikel(f.Stammdaten);
				suche.RefreshArtikelEAN("9001234567890");
				Assert.True(suche.Empty);
				suche.Refresh(FetchDirection.Next);
				Assert.True(suche.Empty);

				// by its ID (e.g. from an old order position) the article is still there, marked deleted
				suche.Refresh(view);
				Assert.True(((ArtikelItem)suche).Gelöscht);
				// its number is not given again
				Assert.Equal("2", ((ArtikelItem)NeuerArtikel(f.Stammdaten, "Neu", "", "")).ArtikelnummerView);
			}
		}

		[Fact]
		public void SubTablesAreSavedWithTheArticle()
		{
			using (var f = new Firma())
			{
				Artikel artikel = NeuerArtikel(f.Stammdaten, "Schraube M6", "SCHR-M6", "");
				// Two graduated prices: 11.00 from 10 pieces and 9.50 from 100.
				artikel.Artikelstaffelpreise.Ab_Menge(1, 10);
				artikel.Artikelstaffelpreise.Preis(1, 11.0);
				artikel.Artikelstaffelpreise.Ab_Menge(2, 100);
				artikel.Artikelstaffelpreise.Preis(2, 9.5);
				// A purchase price for no supplier (KontakteItemView.KeineAdresse), added to the
				// article's purchase prices.
				EinkaufspreisItem einkauf = artikel.Einkaufspreis(KontakteItemView.KeineAdresse);
				einkauf.Einkaufspreis = 4.2;
				einkauf.Lieferant_Artikelnummer = "L-77";
				artikel.Einkaufspreise.Add(einkauf);
				// Changing the sub-tables already marks the article Modified before Update.
				Assert.Equal(DAL.Common.DALItemState.Modified, artikel.ItemState);
				artikel.Update();

				Artikel gelesen = Lesen(f.Stammdaten, "1", FetchDirection.In);
				// The price is that of the highest step reached: 5 is below the first step and
				// gives 0, 10 gives 11.00 and 250 gives 9.50.
				Assert.Equal(0, gelesen.Artikelstaffelpreise.Verkaufspreis(5));
				Assert.Equal(11.0, gelesen.Artikelstaffelpreise.Verkaufspreis(10));
				Assert.Equal(9.5, gelesen.Artikelstaffelpreise.Verkaufspreis(250));
				Assert.Single(gelesen.Einkaufspreise);
				EinkaufspreisItem gelesenerPreis = gelesen.Einkaufspreis(KontakteItemView.KeineAdresse);
				Assert.Equal(4.2, gelesenerPreis.Einkaufspreis);
				Assert.Equal("L-77", gelesenerPreis.Lieferant_Artikelnummer);

				// a price changed on the loaded article is updated, not inserted again
				gelesenerPreis.Einkaufspreis = 4.5;
				gelesen.Einkaufspreise.Add(gelesenerPreis);
				gelesen.Update();
				Assert.Equal(4.5, Convert.ToDouble(f.Scalar("SELECT Einkaufspreis FROM " + f.Tabellennamen.Einkaufspreise)));
				Assert.Equal(1, Convert.ToInt32(f.Scalar("SELECT COUNT(*) FROM " + f.Tabellennamen.Einkaufspreise)));
			}
		}

		[Fact]
		public void NewBatchNumberIsArchivedWhenTheArticleIsSaved()
		{
			using (var f = new Firma())
			{
				NeuerArtikel(f.Stammdaten, "Farbe weiß", "FW", "");
				Artikel artikel = Lesen(f.Stammdaten, "1", FetchDirection.In);
				((ArtikelItem)artikel).Batchnummer = 7;
				artikel.Update();

				Artikel gelesen = Lesen(f.Stammdaten, "1", FetchDirection.In);
				Assert.Equal(7, ((ArtikelItem)gelesen).Batchnummer);
				Assert.Equal(1, gelesen.Artikelbatchnummern.Count);
				Assert.Equal(7, gelesen.Artikelbatchnummern[0].Batchnummer);
				Assert.Equal("Farbe weiß", gelesen.Artikelbatchnummern[0].Bezeichnung);
			}
		}

		[Fact]
		public void SalesConditionAndPriceListAreFoundForTheCustomer()
		{
			using (var f = new Firma())
			{
				Guid preisliste = Guid.NewGuid();
				// A price list constant with number 2 is inserted directly, and its ID is used
				// below for the lookup.
				f.Scalar("INSERT INTO " + f.Tabellennamen.Konstanten + " (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES ('" + preisliste + "', 'PREISLISTE', 2, 'Händler', 'Händler', 0)");
				// A second master-data object is made after the insert, and its constants are
				// where the new price list is looked up by ID.
				FirmenStammdaten stammdaten = new FirmenStammdaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Administrator");
				KonstantenItemView händler = stammdaten.Konstanten.Alle[preisliste];

				Artikel artikel = NeuerArtikel(stammdaten, "Schraube M6", "SCHR-M6", "");
				// Preisliste gives this article's entry for that price list; since it is valid
				// from yesterday, it is current today.
				PreislisteItem eintrag = artikel.Preisliste(händler);
				eintrag.Verkaufspreis = 10.0;
				eintrag.GueltigAb = DateTime.Today.AddDays(-1);
				artikel.Preislisten.Add(eintrag);
				artikel.Update();
				Guid kunde = Guid.NewGuid();
				// Sales condition for a made-up customer: tier 1 up to 10 pieces with discount 2
				// and price 0, and tier 2 with discount 5, price 8.50 and a limit of 0.
				f.Scalar("INSERT INTO " + f.Tabellennamen.Verkaufskonditionen + " (ID, KundeID, ArtikelID, GültigVon, GültigBis, Bis_Menge_1, Rabatt_1, Verkaufspreis_1, Bis_Menge_2, Rabatt_2, Verkaufspreis_2) VALUES ('"
					+ Guid.NewGuid() + "', '" + kunde + "', '" + ((ArtikelItem)artikel).ID + "', '01.01.2000', '31.12.2099', 10, 2, 0, 0, 5, 8.5)");

				// RefreshVerkauf loads the article for that customer, an empty third ID, the price
				// list and today's date, and sets the current price list entry and condition.
				artikel.RefreshVerkauf(((ArtikelItem)artikel).ID, kunde, Guid.Empty, preisliste, DateTime.Today);
				Assert.True(artikel.Verkauf);
				Assert.Equal(10.0, artikel.AktuellePreisliste.Verkaufspreis);
				// Quantity 3 is within 10, so tier 1 gives discount 2 and price 0; 50 is beyond 10
				// and gets tier 2's 8.50, so a limit of 0 sets no upper bound here.
				Assert.Equal(2, artikel.AktuelleVerkaufskondition.Rabatt(3));
				Assert.Equal(0, artikel.AktuelleVerkaufskondition.Verkaufspreis(3));
				Assert.Equal(8.5, artikel.AktuelleVerkaufskondition.Verkaufspreis(50));
				Assert.Null(artikel.AktuelleVertreterprovision);

				// Another customer has no condition, and a plain Refresh by view then switches the
				// sales mode off.
				artikel.RefreshVerkauf(((ArtikelItem)artikel).ID, Guid.NewGuid(), Guid.Empty, preisliste, DateTime.Today);
				Assert.Null(artikel.AktuelleVerkaufskondition);
				artikel.Refresh(new ArtikelItemView((ArtikelItem)artikel));
				Assert.False(artikel.Verkauf);
			}
		}

		[Fact]
		public void PurchaseConditionAndPriceAreFoundForTheSupplier()
		{
			using (var f = new Firma())
			{
				Artikel artikel = NeuerArtikel(f.Stammdaten, "Schraube M6", "SCHR-M6", "");
				EinkaufspreisItem einkauf = artikel.Einkaufspreis(KontakteItemView.KeineAdresse);
				einkauf.Einkaufspreis = 4.2;
				artikel.Einkaufspreise.Add(einkauf);
				artikel.Update();
				// Purchase condition for the empty supplier ID: up to 100 pieces discount 3, and
				// beyond that the price 3.90.
				f.Scalar("INSERT INTO " + f.Tabellennamen.Einkaufskonditionen + " (ID, LieferantID, ArtikelID, GültigVon, GültigBis, Bis_Menge_1, Rabatt_1, Einkaufspreis_1, Bis_Menge_2, Rabatt_2, Einkaufspreis_2) VALUES ('"
					+ Guid.NewGuid() + "', '" + Guid.Empty + "', '" + ((ArtikelItem)artikel).ID + "', '01.01.2000', '31.12.2099', 100, 3, 0, 0, 0, 3.9)");

				ArtikelItemView view = new ArtikelItemView((ArtikelItem)artikel);
				// RefreshEinkauf for no supplier finds both the stored purchase price and this
				// condition, and leaves the sales mode off.
				artikel.RefreshEinkauf(view, KontakteItemView.KeineAdresse, null, DateTime.Today);
				Assert.False(artikel.Verkauf);
				Assert.Equal(4.2, artikel.AktuellerEinkaufspreis.Einkaufspreis);
				// 10 lies within 100, so tier 1's discount 3 applies; 500 lies beyond it and gets
				// 3.90.
				Assert.Equal(3, artikel.AktuelleEinkaufskondition.Rabatt(10));
				Assert.Equal(3.9, artikel.AktuelleEinkaufskondition.Einkaufspreis(500));

				// a condition that has expired is not used
				artikel.RefreshEinkauf(view, KontakteItemView.KeineAdresse, null, new DateTime(2100, 1, 1));
				Assert.Null(artikel.AktuelleEinkaufskondition);
			}
		}

		[Fact]
		public void ScannerFileIsBookedLineByLine()
		{
			using (var f = new Firma())
			{
				NeuerArtikel(f.Stammdaten, "Schraube M6", "SCHR-M6", "9001234567890");
				NeuerArtikel(f.Stammdaten, "Mutter M6", "MUT-M6", "");
				// A folder of its own under the temp path, because the reader renames the file and
				// writes a log next to it, which the test then finds by pattern.
				string dir = Path.Combine(Path.GetTempPath(), "mlsoft-cs1504-" + Guid.NewGuid());
				Directory.CreateDirectory(dir);
				string datei = Path.Combine(dir, "scan.txt");
				// A header line, then a quantity and a code on each line: 3 of article 1's EAN, 5
				// of article number 2, and 1 of code 999, which no article has.
				File.WriteAllText(datei, "Scanner\tCS1504\n3\t9001234567890\n5\t2\n1\t999\n", Encoding.GetEncoding(1252));

				// The constructor reads and checks the header, so OK is already true before the
				// first record is read.
				ArtikelBewegungDatei bewegung = new ArtikelBewegungDatei(f.Stammdaten, datei, "scan", false);
				Assert.True(bewegung.OK);
				bewegung.LeseSatz();
				Assert.True(bewegung.OK);
				Assert.Equal(3, bewegung.Menge);
				Assert.Equal("1", bewegung.ArtikelItemView.ArtikelnummerView);
				// Code "2" matches no EAN but does match article number 2.
				bewegung.LeseSatz();
				Assert.True(bewegung.OK);
				Assert.Equal("Mutter M6", bewegung.ArtikelItemView.Bezeichnung);
				Assert.False(bewegung.EndOfStream);
				// The unknown code makes this record fail, and since it is the last one, the end
				// of the file is reached.
				bewegung.LeseSatz();
				Assert.False(bewegung.OK);
				Assert.True(bewegung.EndOfStream);

				// the file is renamed when it is finished; the line not found is logged
				Assert.False(File.Exists(datei));
				Assert.Single(Directory.GetFiles(dir, "scan.txt.*"));
				string log = File.ReadAllText(Directory.GetFiles(dir, "scan*.log")[0], Encoding.GetEncoding(1252));
				Assert.Contains("999\tArtikel nicht gefunden", log);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ScannerFileWithoutCS1504HeaderIsRejected()
		{
			using (var f = new Firma())
			{
				string datei = Path.Combine(Path.GetTempPath(), "mlsoft-scan-" + Guid.NewGuid() + ".txt");
				// Without the header "Scanner\tCS1504", the constructor already rejects the file
				// and sets the message.
				File.WriteAllText(datei, "irgendwas\n3\t1\n");
				ArtikelBewegungDatei bewegung = new ArtikelBewegungDatei(f.Stammdaten, datei, "", false);
				Assert.False(bewegung.OK);
				Assert.Equal("Dateiaufbau fehlerhaft, kein Einlesen möglich!", bewegung.Meldung);
				File.Delete(datei);
			}
		}
	}
}
