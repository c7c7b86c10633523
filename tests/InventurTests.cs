/*
 * The tests call the inventory data layer directly on the fixture Lager, which inserts constants,
 * articles and stock rows with plain SQL and then builds the FirmenDaten that the commands and
 * lists read. Each test creates the inventory of a cut-off date with Anlegen. It then runs one
 * command (negative stock to zero, final inventory, devaluation or deletion) or saves a row
 * through Inventur. Results are checked through stock sums, the movements returned by Bewegungen
 * and the rows of a freshly loaded InventurViewList. Every test builds and disposes its own Lager,
 * so no data is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL.Artikel;
using DAL.Common;
using DAL.Firmendaten;
using DAL.Inventur;
using DAL.Inventur.DBAL;
using DAL.Konstanten;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// Inventory (part 003, DAL.Inventur): the inventory of a cut-off date created from the stock, listed with its
	/// filters and sorts, a row fetched and saved, negative stock set to zero, the final inventory booked into the stock,
	/// devaluation and deletion of an inventory; FirmenDaten hands out the inventory lists as ML-Soft's screens use them.
	/// </summary>
	public class InventurTests
	{
		/// <summary>
		/// This cut-off date is internal so that InventurSeitenTests uses the same one.
		/// </summary>
		internal static readonly DateTime Stichtag = new DateTime(2023, 12, 31);
		/// <summary>
		/// The lowest and highest 20-digit article numbers, so a range passed with them covers
		/// every article.
		/// </summary>
		private const string Von = "00000000000000000000", Bis = "99999999999999999999";

		/// <summary>
		/// A company with two stores (1 Hauptlager, 2 Außenlager), two goods groups (10, 20), the stock movement kinds
		/// 51 (Korrektur Lagerbestand) and 60 (Inventurdifferenz) and three articles with stock:
		/// 1 Schraube (WG 10, place A01, 2.50): 100 in store 1, 7 in store 2; 2 Mutter (WG 10, place B02, 1.00): -5 in store 1;
		/// 3 Fliese (WG 20, place A02, 20.00): 40 in store 1.
		/// </summary>
		internal class Lager : IDisposable
		{
			public readonly MLSoftFenster f = new MLSoftFenster();
			public readonly FirmenDaten fd;
			public readonly Guid Lager1, Lager2, Schraube, Mutter, Fliese;

			public Lager()
			{
				// The returned IDs are what the article rows reference as store and goods group.
				Lager1 = Konstante("LAGERNR", 1, "Hauptlager");
				Lager2 = Konstante("LAGERNR", 2, "Außenlager");
				Guid wg10 = Konstante("WARENGRP", 10, "Kleinteile");
				Guid wg20 = Konstante("WARENGRP", 20, "Fliesen");
				Konstante("LAGERBEW", 51, "Korrektur Lagerbestand");
				Konstante("LAGERBEW", 60, "Inventurdifferenz");
				Schraube = Artikel(1, "Schraube M6", wg10, "A01", 2.5, Lager1);
				Mutter = Artikel(2, "Mutter M6", wg10, "B02", 1.0, Lager1);
				Fliese = Artikel(3, "Fliese weiß", wg20, "A02", 20.0, Lager1);
				Artikel(4, "Dübel", wg10, "A03", 0.1, Lager2);
				// Stock rows take the store number, whereas articles take the store's ID.
				Menge(Schraube, 1, 100);
				Menge(Schraube, 2, 7);
				Menge(Mutter, 1, -5);
				Menge(Fliese, 1, 40);
				fd = new FirmenDaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Administrator");
			}

			public Guid Konstante(string Kennung, int Nummer, string Bezeichnung)
			{
				Guid id = Guid.NewGuid();
				f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Konstanten + "] (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES ('"
					+ id + "', '" + Kennung + "', " + Nummer + ", '" + Bezeichnung + "', '', 0)");
				return id;
			}

			public Guid Artikel(int Nummer, string Bezeichnung, Guid Warengruppe, string Lagerplatz, double Einstandspreis, Guid Lager)
			{
				Guid id = Guid.NewGuid();
				// ToDBValue turns the number into its stored form (the page test finds 7 as
				// 00000000000000000007); InvariantCulture writes 2.5 with a point, so a comma
				// culture cannot split the value into two.
				f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Artikel + "] (ID, Artikelnummer, MatchCode, Teilenummer, Bezeichnung, Artikelcode, Warengruppe, Lagerplatz, Einstandspreis, Lager, [Gelöscht], Aktiv) VALUES ('"
					+ id + "', '" + ArtikelnummerConverter.ToDBValue(Nummer.ToString()) + "', '" + Bezeichnung.ToUpper() + "', 'T" + Nummer + "', '" + Bezeichnung + "', 'C" + Nummer + "', '"
					+ Warengruppe + "', '" + Lagerplatz + "', " + Einstandspreis.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", '" + Lager + "', 0, 1)");
				return id;
			}

			public void Menge(Guid Artikel, int Lagernummer, double Bestand)
			{
				f.Server.ExecuteSQLQuery("INSERT INTO [" + f.Tabellennamen.Lagermengen + "] (ID, ArtikelID, Lagernummer, ProduktionsID, Bestand) VALUES (NEWID(), '"
					+ Artikel + "', " + Lagernummer + ", '', " + Bestand.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
			}

			public double Lagermenge(Guid Artikel, int Lagernummer)
			{
				// This sums all stock rows of the article in that store.
				return Convert.ToDouble(f.Scalar("SELECT SUM(Bestand) FROM [" + f.Tabellennamen.Lagermengen + "] WHERE ArtikelID = '" + Artikel + "' AND Lagernummer = " + Lagernummer));
			}

			/// <summary>the stock movements of an article as (movement kind number, quantity, date)</summary>
			public List<Tuple<int, double, DateTime>> Bewegungen(Guid Artikel)
			{
				var list = new List<Tuple<int, double, DateTime>>();
				DataTable t = new DataTable();
				// The join returns each movement's kind number instead of its ID, and ordering by
				// date and then kind number keeps the list comparable in tests.
				new SqlServerStandIn.SqlDataAdapter(new DBAL.SQL.Client.SqlCommand(f.Tabellennamen.ReplaceTablenames(
					"SELECT k.Nummer, b.Menge, b.Datum FROM $LAGERBEWEGUNGEN$ b JOIN $KONSTANTEN$ k ON k.ID = b.Satzart WHERE b.ArtikelID = '" + Artikel + "' ORDER BY b.Datum, k.Nummer"),
					f.Server)).Fill(t);
				// The casts expect the columns to arrive as int, double and DateTime.
				foreach (DataRow r in t.Rows) list.Add(Tuple.Create((int)r[0], (double)r[1], (DateTime)r[2]));
				return list;
			}

			/// <summary>creates the inventory of a cut-off date over all stores, goods groups, places and articles</summary>
			public int Anlegen(DateTime Tag, bool NurBewegteArtikel)
			{
				// The wide ranges and the Von/Bis article numbers cover everything; the return
				// value is the number of rows created, as the first test counts.
				return new ArtikelbestandCommand(fd.Database.ServerConnection, fd.Tabellennamen).Save(Von, Bis, Tag, 0, 999999, "", "zzzzzz", 0, 999999, NurBewegteArtikel);
			}

			public InventurItemView Zeile(InventurViewList list, string Artikelnummer, int Lager)
			{
				// Single throws when no row or more than one row matches.
				return list.Cast<InventurItemView>().Single(i => i.Artikelnummer == Artikelnummer && i.Lager == Lager);
			}

			public void Dispose() { f.Dispose(); }
		}

		[Fact]
		public void InventoryOfACutOffDateIsCreatedFromTheStockAndItsDatesAreListed()
		{
			using (var l = new Lager())
			{
				// With only articles that have stock: the screw in two stores, the nut and the
				// tile give 4 rows.
				Assert.Equal(4, l.Anlegen(Stichtag, true));
				Assert.Equal(0, l.Anlegen(Stichtag, true));     // a second run keeps the rows it has
				Assert.Equal(1, l.Anlegen(Stichtag, false));    // the article without stock joins with 0 in its store
				// A new cut-off date starts empty and gets all five rows at once.
				Assert.Equal(5, l.Anlegen(new DateTime(2022, 12, 31), false));

				var Stichtage = new List<DateTime>();
				using (IDataReader rd = new InventurStichtageCommand(l.fd.Database.ServerConnection, l.fd.Tabellennamen).ExecuteReader())
					while (rd.Read()) Stichtage.Add(rd.GetDateTime(0).Date);
				// The dates come back ascending.
				Assert.Equal(new[] { new DateTime(2022, 12, 31), Stichtag }, Stichtage);

				InventurViewList list = l.fd.InventurViewList(Stichtag);
				Assert.Equal(5, list.Count);
				InventurItemView schraube = l.Zeile(list, "1", 1);
				Assert.Equal("SCHRAUBE M6", schraube.MatchCode);
				Assert.Equal("A01", schraube.Lagerplatz);
				// The goods group reads as its number 10, not as the constant's ID.
				Assert.Equal(10, schraube.Warengruppe);
				Assert.Equal(100, schraube.Bestand);
				Assert.Equal(100, schraube.Inventurbestand);    // counting starts from the book stock
				Assert.Equal(2.5, schraube.InventurPreis);
				// No difference, since the counted quantity equals the book stock.
				Assert.Equal(0, schraube.Differenzwert);
				Assert.Equal(0, l.Zeile(list, "4", 2).Bestand);
				Assert.Equal(10, l.fd.InventurViewList().Count);   // all cut-off dates
			}
		}

		[Fact]
		public void StockAtTheCutOffDateLeavesOutLaterMovements()
		{
			using (var l = new Lager())
			{
				// 30 screws came in on 10 January, after the cut-off date: the stock at the cut-off date was 70
				l.f.Server.ExecuteSQLQuery(l.f.Tabellennamen.ReplaceTablenames("INSERT INTO $LAGERBEWEGUNGEN$ (ID, Datum, Lager, ArtikelID, Menge, ProduktionsID) VALUES (NEWID(), '10.01.2024', '"
					+ l.Lager1 + "', '" + l.Schraube + "', 30, '')"));
				l.Anlegen(Stichtag, true);
				// 100 in stock minus the 30 that arrived later gives 70.
				Assert.Equal(70, l.Zeile(l.fd.InventurViewList(Stichtag), "1", 1).Bestand);
			}
		}

		[Fact]
		public void InventoryListIsFilteredByRangesAndSorted()
		{
			using (var l = new Lager())
			{
				l.Anlegen(Stichtag, false);
				KonstantenViewList lager = l.fd.Konstanten.Lagernummer, wg = l.fd.Konstanten.Warengruppen;

				// The first store and the first goods group serve as both ends, with places "A" to
				// "AZ": this drops the nut (place B02), the tile (group 20) and the rows in store
				// 2, leaving the screw in store 1.
				InventurViewList list = l.fd.InventurViewList((KonstantenItemView)lager[0], (KonstantenItemView)lager[0],
					(KonstantenItemView)wg[0], (KonstantenItemView)wg[0], "A", "AZ", Von, Bis, Stichtag);
				Assert.Equal(new[] { "1" }, list.Cast<InventurItemView>().Select(i => i.Artikelnummer));
				Assert.StartsWith("Inventurliste vom ", list.Description);

				list = l.fd.InventurViewList(Stichtag);
				list.SortColumn = InventurViewListSortColumns.Bezeichnung;
				// "Schraube M6" appears twice, once for each store that holds it.
				Assert.Equal(new[] { "Dübel", "Fliese weiß", "Mutter M6", "Schraube M6", "Schraube M6" }, list.Cast<InventurItemView>().Select(i => i.Bezeichnung));
				list.SortColumn = InventurViewListSortColumns.LagerplatzArtikelnummer;     // the screen's name for LP_Artikelnummer
				Assert.Equal(new[] { "A01", "A01", "A02", "A03", "B02" }, list.Cast<InventurItemView>().Select(i => i.Lagerplatz));
				list.SortColumn = InventurViewListSortColumns.Inventurbestand;
				// The dowel's 0 sorts between the nut's -5 and the 7 screws in store 2.
				Assert.Equal(new[] { -5.0, 0, 7, 40, 100 }, list.Cast<InventurItemView>().Select(i => i.Inventurbestand));
				list.SortColumn = InventurViewListSortColumns.Lagernummer;
				Assert.Equal(new[] { 1, 1, 1, 2, 2 }, list.Cast<InventurItemView>().Select(i => i.Lager));
			}
		}

		[Fact]
		public void SortNamesOfTheScreensAreTheSortsOfTheList()
		{
			// The screens' sort names are aliases with the same enum values.
			Assert.Equal(InventurViewListSortColumns.WGR_Artikelnummer, InventurViewListSortColumns.WarengruppeArtikelnummer);
			Assert.Equal(InventurViewListSortColumns.WGR_MatchCode, InventurViewListSortColumns.WarengruppeMatchcode);
			Assert.Equal(InventurViewListSortColumns.LP_MatchCode, InventurViewListSortColumns.LagerplatzMatchcode);
			Assert.Equal(InventurViewListSortColumns.Lager, InventurViewListSortColumns.Lagernummer);
			Assert.Equal(InventurViewListSortColumns.Artikel, InventurViewListSortColumns.Artikelnummer);
			Assert.Equal(InventurViewListSortColumns.Inventurmenge, InventurViewListSortColumns.Inventurbestand);
		}

		[Fact]
		public void InventoryRowIsFetchedAndSaved()
		{
			using (var l = new Lager())
			{
				l.Anlegen(Stichtag, true);
				InventurItemView zeile = l.Zeile(l.fd.InventurViewList(Stichtag), "3", 1);

				Inventur inventur = new Inventur(l.fd);
				inventur.Refresh(zeile);
				Assert.False(inventur.Empty);
				InventurItem item = inventur;
				Assert.Equal("Fliese weiß", item.Artikel.Bezeichnung);
				Assert.Equal("3", item.Artikel.ArtikelnummerView);
				Assert.Equal(1, item.Lager);
				Assert.Equal(40, item.Inventurbestand);

				item.Inventurbestand = 38;
				item.InventurPreis = 19.5;
				item.Lagerplatz = "C03";
				item.Bemerkung = "2 zerbrochen";
				item.ProduktionsID = "P-7";
				item.Datum = new DateTime(2024, 1, 3);
				inventur.Update();

				InventurItemView neu = l.Zeile(l.fd.InventurViewList(Stichtag), "3", 1);
				Assert.Equal(38, neu.Inventurbestand);
				Assert.Equal("C03", neu.Lagerplatz);
				Assert.Equal("2 zerbrochen", neu.Bemerkung);
				Assert.Equal("P-7", neu.ProduktionsID);
				// 38 counted minus 40 in stock gives -2.
				Assert.Equal(-2, neu.Differenzmenge);
				// Counted value at the new price minus book value: 38 × 19.5 = 741 against 40 ×
				// 20.0 = 800, giving -59.
				Assert.Equal(38 * 19.5 - 40 * 20.0, neu.Differenzwert);
				inventur.Refresh(neu);
				Assert.Equal(new DateTime(2024, 1, 3), ((InventurItem)inventur).Datum);

				// Refreshing with null leaves the Inventur empty.
				inventur.Refresh(null);
				Assert.True(inventur.Empty);
			}
		}

		[Fact]
		public void NegativeStockIsSetToZeroWithACorrectionMovement()
		{
			using (var l = new Lager())
			{
				l.Anlegen(Stichtag, true);
				// Store range 1–2 and goods groups 0–999999 take in every article; only the nut is
				// negative, so one position is changed.
				int n = new NegativBestandNullCommand(l.fd.Database.ServerConnection, l.fd.Tabellennamen).Start(Von, Bis, Stichtag, 1, 2, "", "zzzzzz", 0, 999999);

				Assert.Equal(1, n);
				Assert.Equal(0, l.Lagermenge(l.Mutter, 1));
				Assert.Equal(100, l.Lagermenge(l.Schraube, 1));
				// A correction of kind 51 over +5, dated at the cut-off date, brings the nut's -5
				// to zero.
				Assert.Equal(new[] { Tuple.Create(51, 5.0, Stichtag) }, l.Bewegungen(l.Mutter));
				InventurItemView mutter = l.Zeile(l.fd.InventurViewList(Stichtag), "2", 1);
				Assert.Equal(0, mutter.Bestand);
				Assert.Equal(0, mutter.Inventurbestand);
				// A second run finds no negative stock left and changes nothing.
				Assert.Equal(0, new NegativBestandNullCommand(l.fd.Database.ServerConnection, l.fd.Tabellennamen).Start(Von, Bis, Stichtag, 1, 2, "", "zzzzzz", 0, 999999));
			}
		}

		[Fact]
		public void NegativeStockOutsideTheRangeStays()
		{
			using (var l = new Lager())
			{
				// Goods group range 20–20 holds only the tile, so the nut in group 10 keeps its
				// -5.
				int n = new NegativBestandNullCommand(l.fd.Database.ServerConnection, l.fd.Tabellennamen).Start(Von, Bis, Stichtag, 1, 2, "", "zzzzzz", 20, 20);
				Assert.Equal(0, n);
				Assert.Equal(-5, l.Lagermenge(l.Mutter, 1));
			}
		}

		/// <summary>counts 96 screws (4 missing, -10.00) and 41 tiles (+20.00) and books with a threshold of 15.00</summary>
		[Fact]
		public void FinalInventoryBooksTheDifferencesAboveTheThresholdIntoTheStock()
		{
			using (var l = new Lager())
			{
				l.Anlegen(Stichtag, true);
				InventurViewList list = l.fd.InventurViewList(Stichtag);
				Zählen(l, l.Zeile(list, "1", 1), 96);
				Zählen(l, l.Zeile(list, "3", 1), 41);

				// Screw: 96 − 100 = −4 at 2.50 gives −10.00, under the threshold; tile: +1 at
				// 20.00 gives 20.00, over it, so only the tile is booked as a kind 60 movement.
				new EndgültigeInventurSQLCommand(l.fd.Database.ServerConnection, l.fd.Tabellennamen, 0, 999999, 0, 999999, "", "zzzzzz", Von, Bis, Stichtag, 15.0).ExecuteNonQuery();

				Assert.Equal(41, l.Lagermenge(l.Fliese, 1));
				Assert.Equal(new[] { Tuple.Create(60, 1.0, Stichtag) }, l.Bewegungen(l.Fliese));
				Assert.Equal(100, l.Lagermenge(l.Schraube, 1));                // below the threshold
				Assert.Empty(l.Bewegungen(l.Schraube));
				InventurItemView fliese = l.Zeile(l.fd.InventurViewList(Stichtag), "3", 1);
				Assert.Equal(41, fliese.Bestand);                                  // booked: no difference left
				Assert.Equal(0, fliese.Differenzwert);

				// With threshold 0 the screw is booked too; the tile's difference is already 0, so
				// nothing more is booked for it.
				new EndgültigeInventurSQLCommand(l.fd.Database.ServerConnection, l.fd.Tabellennamen, 0, 999999, 0, 999999, "", "zzzzzz", Von, Bis, Stichtag, 0).ExecuteNonQuery();
				Assert.Equal(41, l.Lagermenge(l.Fliese, 1));                     // booked once only
				Assert.Equal(96, l.Lagermenge(l.Schraube, 1));
				Assert.Equal(new[] { Tuple.Create(60, -4.0, Stichtag) }, l.Bewegungen(l.Schraube));
			}
		}

		private static void Zählen(Lager l, InventurItemView Zeile, double Menge)
		{
			// Each count goes through a fresh Inventur loaded from the row, and Update saves the
			// quantity.
			Inventur inventur = new Inventur(l.fd);
			inventur.Refresh(Zeile);
			((InventurItem)inventur).Inventurbestand = Menge;
			inventur.Update();
		}

		[Fact]
		public void DevaluationIsSetForTheRange()
		{
			using (var l = new Lager())
			{
				l.Anlegen(Stichtag, true);
				// Store 1–1 and goods group 20–20 select only the tile, which gets 25 as
				// devaluation with the given remark.
				new InventurAbwertungSQLCommand(l.fd.Database.ServerConnection, l.fd.Tabellennamen, 1, 1, 20, 20, "", "zzzzzz", Von, Bis, Stichtag, 25, "Muster veraltet").ExecuteNonQuery();

				InventurViewList list = l.fd.InventurViewList(Stichtag);
				InventurItemView fliese = l.Zeile(list, "3", 1);
				Assert.Equal(25, fliese.Abwertung);
				Assert.Equal("Muster veraltet", fliese.Bemerkung);
				// The tile's 40 at 20.00 gives 800, and 25 off that gives 600.
				Assert.Equal(800, fliese.Inventurwert);
				Assert.Equal(600, fliese.Abwertungwert);
				Assert.Equal(0, l.Zeile(list, "1", 1).Abwertung);
				// The screw keeps devaluation 0, so its devalued value is its full 100 × 2.50 =
				// 250.
				Assert.Equal(250, l.Zeile(list, "1", 1).Abwertungwert);
			}
		}

		[Fact]
		public void InventoryOfACutOffDateIsDeleted()
		{
			using (var l = new Lager())
			{
				l.Anlegen(Stichtag, true);
				l.Anlegen(new DateTime(2022, 12, 31), true);
				// Only the rows of the given cut-off date are deleted; the other date keeps its
				// four rows.
				new InventurLöschenSQLCommand(l.fd.Database.ServerConnection, l.fd.Tabellennamen, Stichtag).ExecuteNonQuery();

				Assert.Equal(0, l.fd.InventurViewList(Stichtag).Count);
				Assert.Equal(4, l.fd.InventurViewList(new DateTime(2022, 12, 31)).Count);
			}
		}
	}
}
