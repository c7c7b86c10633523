/*
 * Drives the offer pages of the main window through the shared BelegeLagerTests fixture and checks
 * what they do on screen, in the printed report and in the database. Small helpers act for the
 * user: Eingeben types into a field and moves the focus on, Zeile runs a command from the line
 * grid's context menu, and Nummer presses Enter in the number field by reflection. NeuesAngebot
 * chains these into a whole offer, which most tests build first and then change, pick, convert or
 * delete. xUnit makes a new instance for each test, so the constructor seeds the fixture afresh
 * and Dispose releases it after every test.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DAL.Auftrag.Forms;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// The offer pages of part 018 in ML-Soft's main window, on the customer 1000 and the article 1 (10.00 net, 20 % VAT)
	/// of BelegeLagerTests and a text block: an offer entered line by line in the quick entry, saved and previewed,
	/// its lines changed and deleted; an offer made an order that order entry shows; an offer in the order host.
	/// </summary>
	public class AngebotSeitenTests : IDisposable
	{
		/// <summary>
		/// The fixture owns the window f and its database, and every member here reaches them only
		/// through it.
		/// </summary>
		private readonly BelegeLagerTests b = new BelegeLagerTests();
		private MLSoftFenster f { get { return b.f; } }
		public void Dispose() { b.Dispose(); }

		public AngebotSeitenTests()
		{
			// This runs before any test opens a page, so the offer pages start with this constant
			// in place.
			f.Konstante("DURCHFART", 1, "Angebot", "1");
			// The INSERT … SELECT adds one text block for each row of the article table and copies
			// that row's goods group, tax key, revenue account and unit; NeuesAngebot(true, …)
			// puts this text block 1, 'Gültig 30 Tage', on the offer.
			f.Sql("INSERT INTO $TEXTBAUSTEINE$ (ID, Kennung, Nummer, Bezeichnung, [Text], Warengruppe, [Umsatzsteuerschlüssel], [Erlöskonto], Mengeneinheit)"
				+ " SELECT NEWID(), 'ANGE', 1, 'Gültigkeit', 'Gültig 30 Tage', Warengruppe, [Umsatzsteuerschlüssel], [Erlöskonto], VerrechnungsmengeEinheit FROM $ARTIKEL$");
		}

		/// <summary>
		/// The grid is looked up anew on every use, so it follows whichever page is current; the
		/// editor inside it is found through it as well.
		/// </summary>
		private PositionszeilenOverviewEx_Angebot Zeilen { get { return f.Feld<PositionszeilenOverviewEx_Angebot>("positionszeilenOverview1"); } }

		/// <summary>a command of the line grid (its context menu while it has the focus)</summary>
		private void Zeile(string befehl)
		{
			// The context menu acts on the grid, so the grid gets the focus first, and DoEvents
			// lets the focus change be handled before the click.
			Zeilen.Focus();
			Application.DoEvents();
			Eingabe.Menue(Zeilen.ContextMenu.MenuItems, befehl).PerformClick();
			// Processes the messages the command posted before the caller goes on or asserts.
			Application.DoEvents();
		}

		/// <summary>a field of the open line editor: text typed, then on to the next field</summary>
		private void Eingeben(string name, string text)
		{
			// The editor sits inside the grid under the name positionszeileEdit, and the overload
			// below does the typing.
			Eingeben(Eingabe.Feld<Control>(Zeilen, "positionszeileEdit"), name, text);
		}

		/// <summary>a field of a mask or line editor: text typed, then on to the next field</summary>
		private void Eingeben(Control c, string name, string text)
		{
			// A direct child with that name is taken first, and Eingabe.Feld searches only when
			// there is none.
			Control feld = c.Controls[name] ?? Eingabe.Feld<Control>(c, name);
			feld.Focus();
			feld.Text = text;
			// Moving the focus forward as Tab would (tab stops only, into nested containers,
			// wrapping) makes the field raise its leave and validation events, so the value is
			// taken over before the next step.
			c.SelectNextControl(feld, true, true, true, true);
			Application.DoEvents();
		}

		/// <summary>a number typed into the number field of the page (or the host's mask 1), then Enter</summary>
		private void Nummer(Control seite, string text)
		{
			TextBox nummer = Eingabe.Feld<TextBox>(seite, "TextBoxAuftragsnummer");
			nummer.Text = text;
			nummer.Focus();
			// Enter is sent by invoking the protected ProcessDialogKey with Return, which needs no
			// real key message; the text is set first so the handler reads the typed number.
			typeof(TextBox).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(nummer, new object[] { Keys.Return });
			Application.DoEvents();
		}

		/// <summary>a new offer for the customer with the article lines (quantities) and, with Text, the text block</summary>
		private void NeuesAngebot(bool Text, params string[] Mengen)
		{
			f.Öffnen();
			f.Seite("Angebot Schnellerfassung");
			f.Eingeben("TextBoxKundennummer", "1000");
			f.Befehl("Neues Angebot");
			foreach (string Menge in Mengen)
			{
				Eingeben("TextBoxArtikelnummer", "1");
				Eingeben("TextBoxMenge", Menge);
				Zeile("Positionszeile speichern");
			}
			// With Text, the editor's type box is set to index 1 for a text line, and text block 1
			// from the constructor is then entered and saved as the last line.
			if (Text)
			{
				((ComboBox)Eingabe.Feld<Control>(Zeilen, "positionszeileEdit").Controls["ComboBoxTyp"]).SelectedIndex = 1;
				Eingeben("TextBoxTextbaustein", "1");
				Zeile("Positionszeile speichern");
			}
		}

		[Fact]
		public void ANewOfferWithTwoArticleLinesAndATextBlockIsSavedAndPreviewed()
		{
			// Quantities 2 and 3 at 10.00 net give 20 + 30 = 50.00 net, 20 % of that, 10.00, as
			// VAT, and 60.00 gross; the text line adds nothing.
			NeuesAngebot(true, "2", "3");
			Assert.Equal(1, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $ANGEBOTE$")));
			Assert.Equal("50,00 EUR", f.Feld<Label>("LabelAuftragswertWährung").Text);
			Assert.Equal("10,00 EUR", f.Feld<Label>("LabelUSTBetragWährung").Text);
			Assert.Equal("60,00 EUR", f.Feld<Label>("LabelBrutto").Text);

			// With immediate print on and the printer at index 1, saving produces the single
			// preview counted here and hands out its report.
			f.Feld<Teslab.YesNoControl.YesNoControl>("YesNoSofortdruck").Value = true;
			f.Feld<ComboBox>("ComboBoxDrucker").SelectedIndex = 1;
			PrintDocument report;
			Assert.Equal(1, f.Vorschau("Angebot Speichern", out report));
			// The report's lines are private and are read by reflection; line numbers step by 10,
			// and the text line's price is 0.
			DataTable zeilen = (DataTable)report.GetType().GetField("_Positionen", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
			Assert.Equal(new[] { "10 Schraube M6 20", "20 Schraube M6 30", "30 Gültig 30 Tage 0" },
				zeilen.Rows.Cast<DataRow>().Select(z => z["Positionsnummer"] + " " + z["Text"] + " " + z["Positionspreis"]).ToArray());
			string[] summen = (string[])report.GetType().GetMethod("Summenzeilen", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(report, null);
			// The amounts sit at indices 1, 3 and 5 of the sum lines and match the labels checked
			// above.
			Assert.Equal(new[] { "50,00", "10,00", "60,00" }, new[] { summen[1], summen[3], summen[5] });
			// After the save with printing, the offer's status points to the constant with number
			// 12.
			Assert.Equal(12, Convert.ToInt32(f.Sql("SELECT k.Nummer FROM $ANGEBOTE$ a JOIN $KONSTANTEN$ k ON k.ID = a.Status")));
		}

		private int Positionen()
		{
			// Counts the lines of all offers, not just those of the current one.
			return Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $ANGEBOTSPOSITIONEN$"));
		}

		[Fact]
		public void AnOfferIsPickedByItsNumber()
		{
			NeuesAngebot(false, "2");
			// A second offer gets one line of 7 (70.00); typing number 1 and pressing Enter then
			// loads the first offer, whose single line of 2 gives 20.00.
			f.Befehl("Neues Angebot");
			Eingeben("TextBoxArtikelnummer", "1");
			Eingeben("TextBoxMenge", "7");
			Zeile("Positionszeile speichern");
			Nummer(f.Fenster.AktuelleSeite, "1");
			Assert.Equal("20,00 EUR", f.Feld<Label>("LabelAuftragswertWährung").Text);
		}

		[Fact]
		public void ALineIsChangedAnotherDeletedADuplicateNumberRefusedAndTheOfferDeleted()
		{
			NeuesAngebot(false, "2", "3");
			// Position number 10 is already taken by the first line, so saving is refused with a
			// message and the table keeps its two lines.
			Eingeben("TextBoxPositionsnummer", "10");
			Eingeben("TextBoxArtikelnummer", "1");
			Zeile("Positionszeile speichern");
			Assert.Equal("Es existiert bereits eine Positionszeile mit der Nummer 10!", f.Antworten.Meldungen.Last());
			Assert.Equal(2, Positionen());
			// This delete only discards the refused line: the count of 1 after the second delete
			// below shows both saved lines are still there at this point.
			Zeile("Positionszeile löschen");

			Zeilen.SelectedIndex = 0;
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Zeilen, new object[] { EventArgs.Empty });
			Eingeben("TextBoxMenge", "5");
			Zeile("Positionszeile speichern");
			Zeilen.SelectedIndex = 1;
			Zeile("Positionszeile löschen");
			Assert.Equal(1, Positionen());
			Assert.Equal(5.0, Convert.ToDouble(f.Sql("SELECT Bestellmenge FROM $ANGEBOTSPOSITIONEN$ WHERE Positionsnummer = 10")));
			Assert.Equal("50,00 EUR", f.Feld<Label>("LabelAuftragswertWährung").Text);

			f.Befehl("Angebot Löschen");
			// After the question, neither the offer nor any of its lines remains, so the deletion
			// went through.
			Assert.Equal("Soll das aktuelle Angebot tatsächlich gelöscht werden?", f.Antworten.Meldungen.Last());
			Assert.Equal(0, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $ANGEBOTE$")) + Positionen());
		}

		[Fact]
		public void ALineNeedsAnArticleAndIsRoundedUpToWholePackagesWhereTheSwitchSaysSo()
		{
			// Project switch 155 set to FLIESEN turns on rounding to whole packages, and every
			// article gets a package size of 4.
			f.Konstante("PRJSCHALTER", 155, "Präfix Artikel", "FLIESEN");
			f.Sql("UPDATE $ARTIKEL$ SET Verpackungsmenge = 4");
			NeuesAngebot(false);
			// Saving the editor before any article is entered is refused with a message.
			Zeile("Positionszeile speichern");
			Assert.Equal("Kein Artikel eingegeben!", f.Antworten.Meldungen.Last());
			Eingeben("TextBoxArtikelnummer", "1");
			Eingeben("TextBoxMenge", "5");
			Zeile("Positionszeile speichern");
			// Quantity 5 with packages of 4 needs 2 packages, so 2 × 4 = 8 is stored.
			Assert.Equal(8.0, Convert.ToDouble(f.Sql("SELECT Bestellmenge FROM $ANGEBOTSPOSITIONEN$")));
		}

		[Fact]
		public void TheChosenOfferBecomesAnOrderOfTheSameCustomerWithItsLines()
		{
			NeuesAngebot(false, "2", "3");
			f.Seite("Auftrag aus Angebot erstellen");
			KopfzeileListView liste = f.Feld<KopfzeileListView>("KopfzeileListView");
			Assert.Equal(1, liste.ItemCount);
			// The offer made above is the only one listed on this page, so it is row 0.
			liste.SelectedItem = 0;
			f.Befehl("Auftrag erstellen");
			// The new order gets administration number 1, and comparing both KundenID values shows
			// it has the offer's customer.
			Assert.Equal("Der Auftrag 1 wurde erstellt.", f.Antworten.Meldungen.Last());
			Assert.Equal(f.Sql("SELECT KundenID FROM $ANGEBOTE$"), f.Sql("SELECT KundenID FROM $AUFTRÄGE$ WHERE Verwaltungsnummer = 1"));

			f.Seite("Auftragserfassung");
			AuftragControl host = (AuftragControl)f.Fenster.AktuelleSeite;
			Eingeben(host.CurrentMaskeControl, "TextBoxKundennummer", "1000");
			Nummer(host.CurrentMaskeControl, "1");
			f.Befehl("Speichern");
			f.Befehl("Positionen");
			Control zeilen = Eingabe.Feld<Control>(host.CurrentMaskeControl, "PositionszeileListView");
			Assert.Equal(new[] { "10", "20" }, Eingabe.Feld<DAL.Auftrag.PositionszeileItemView[]>(zeilen, "_Positionszeilen").Select(p => p.Positionsnummer.ToString()));
			Assert.Equal("Auftragswert netto: 50,00 EUR", Eingabe.Feld<Label>(host.CurrentMaskeControl, "LabelAuftragswert").Text);
		}

		[Fact]
		public void AnOfferInTheOrderHostGetsItsLinesInTheOfferPositionsMask()
		{
			f.Öffnen();
			f.Seite("Angebotserfassung");
			AuftragControl host = (AuftragControl)f.Fenster.AktuelleSeite;
			Eingeben(host.CurrentMaskeControl, "TextBoxKundennummer", "1000");
			// Number 0 with Enter starts a new offer in the host.
			Nummer(host.CurrentMaskeControl, "0");
			f.Befehl("Positionen");
			// The host's positions mask is the offer variant, which hides the delivery quantity
			// field.
			AngebotsPositionszeilenControl maske = Assert.IsType<AngebotsPositionszeilenControl>(host.CurrentMaskeControl);
			Assert.False(Eingabe.Feld<Control>(maske, "TextBoxLiefermenge").Visible);

			f.Befehl("Neue Positionszeile");
			// The line is typed into the editor inside the mask's list, and the stored quantity 4
			// is found by joining the line to the offer header.
			Control zeile = Eingabe.Feld<Control>(Eingabe.Feld<Control>(maske, "PositionszeileListView"), "positionszeileEdit");
			Eingeben(zeile, "TextBoxArtikelnummer", "1");
			Eingeben(zeile, "TextBoxMenge", "4");
			f.Befehl("Positionszeile speichern");
			Assert.Equal(4.0, Convert.ToDouble(f.Sql("SELECT a.Bestellmenge FROM $ANGEBOTSPOSITIONEN$ a JOIN $ANGEBOTE$ k ON k.ID = a.Auftrag")));
		}
	}
}
