/*
 * Drives order and material entry in the main window through the shared BelegeLagerTests fixture.
 * The host page swaps its current mask as commands run, so Maske and Feld look fields up in
 * whichever mask is shown at that moment, and most tests assert which mask type follows a command.
 * NeuesAuftrag, Positionen and Drucken build an order with article and text lines and print it
 * from mask 2 to a preview. The tests then check the preview's lines and totals, the documents,
 * journal, open items and stock movements written to the database, and what deleting undoes. xUnit
 * makes a new instance for each test, so the constructor seeds the fixture every time.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DAL.Auftrag;
using DAL.Auftrag.Forms;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// Order entry (part 018) in ML-Soft's main window, on the customer 1000 and the article 1 (10.00 net, 20 % VAT)
	/// of BelegeLagerTests and a text block: the host AuftragControl with its masks (header, mask 2, positions,
	/// shipping header), the documents printed from mask 2 and the material slips.
	/// </summary>
	public class AuftragSeitenTests : IDisposable
	{
		private readonly BelegeLagerTests b = new BelegeLagerTests();
		private MLSoftFenster f { get { return b.f; } }
		public void Dispose() { b.Dispose(); }

		public AuftragSeitenTests()
		{
			// Adds one text block 7 for each row of the article table, copying its group, tax key,
			// account and unit; Positionen puts this block on every order as the last line.
			f.Sql("INSERT INTO $TEXTBAUSTEINE$ (ID, Kennung, Nummer, Bezeichnung, [Text], Warengruppe, [Umsatzsteuerschlüssel], [Erlöskonto], Mengeneinheit)"
				+ " SELECT NEWID(), 'AUFT', 7, 'Lieferhinweis', 'Lieferung frei Haus', Warengruppe, [Umsatzsteuerschlüssel], [Erlöskonto], VerrechnungsmengeEinheit FROM $ARTIKEL$");
		}

		/// <summary>
		/// Read anew on each use, because commands replace the host's current mask.
		/// </summary>
		private Control Maske { get { return ((AuftragControl)f.Fenster.AktuelleSeite).CurrentMaskeControl; } }

		private T Feld<T>(string name) { return Eingabe.Feld<T>(Maske, name); }

		/// <summary>text typed into a field of the current mask (or of a control in it), then on to the next field</summary>
		private void Eingeben(Control c, string name, string text)
		{
			Control feld = Eingabe.Feld<Control>(c, name);
			// The window is activated before the field takes the focus; the focus then moves on as
			// Tab would, so the field's leave and validation events take over the value.
			f.Fenster.Activate();
			feld.Focus();
			feld.Text = text;
			c.SelectNextControl(feld, true, true, true, true);
			Application.DoEvents();
		}

		private void Enter(Control feld)
		{
			feld.Focus();
			// Enter is simulated by invoking the field's protected ProcessDialogKey with Return.
			feld.GetType().GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(feld, new object[] { Keys.Return });
			Application.DoEvents();
		}

		private int Anzahl(string tabelle) { return Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM " + tabelle)); }

		/// <summary>a new order for the customer 1000 ("0" + Enter in the order number), on mask 2</summary>
		private void NeuerAuftrag()
		{
			f.Öffnen();
			f.Seite("Auftragserfassung");
			Eingeben(Maske, "TextBoxKundennummer", "1000");
			// Number 0 with Enter starts a new order for the customer typed in just before.
			Feld<TextBox>("TextBoxAuftragsnummer").Text = "0";
			Enter(Feld<TextBox>("TextBoxAuftragsnummer"));
		}

		/// <summary>the positions: an article line per quantity, then the text block 7</summary>
		private void Positionen(params string[] Mengen)
		{
			f.Befehl("Positionen");
			Control zeilen = Feld<Control>("PositionszeileListView");
			foreach (string Menge in Mengen)
			{
				// Each article line is entered in a fresh editor and saved before the next one.
				f.Befehl("Neue Positionszeile");
				Control zeile = Eingabe.Feld<Control>(zeilen, "positionszeileEdit");
				Eingeben(zeile, "TextBoxArtikelnummer", "1");
				Eingeben(zeile, "TextBoxMenge", Menge);
				f.Befehl("Positionszeile speichern");
			}
			f.Befehl("Neue Positionszeile");
			Control text = Eingabe.Feld<Control>(zeilen, "positionszeileEdit");
			// Index 1 of the type box turns the line into a text line.
			Eingabe.Feld<ComboBox>(text, "ComboBoxTyp").SelectedIndex = 1;
			Eingeben(text, "TextBoxTextbaustein", "7");
			f.Befehl("Positionszeile speichern");
			// Goes back to the header mask, from which Drucken saves and prints.
			f.Befehl("Kopfzeile");
		}

		/// <summary>mask 2 saved with Sofortdruck to the screen; the document previewed and its lines</summary>
		private string[] Drucken(string schalter)
		{
			// schalter "AB" turns on the order confirmation and "LS" the delivery note; any other
			// value, such as "RE", turns on neither.
			Feld<Teslab.YesNoControl.YesNoControl>("YesNoSofortdruck").Value = true;
			Feld<Teslab.YesNoControl.YesNoControl>("YesNoAuftragsbestätigung").Value = schalter == "AB";
			Feld<Teslab.YesNoControl.YesNoControl>("YesNoLieferschein").Value = schalter == "LS";
			Feld<ComboBox>("ComboBoxDrucker").SelectedIndex = 1;
			PrintDocument report;
			// Saving with immediate print to printer entry 1 yields exactly one preview, and its
			// report's private parts are read by reflection below.
			Assert.Equal(1, f.Vorschau("Speichern", out report));
			DataTable zeilen = (DataTable)report.GetType().GetField("_Positionen", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
			DataRow kopf = (DataRow)report.GetType().GetField("_Kopfzeile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(report);
			string[] summen = (string[])report.GetType().GetMethod("Summenzeilen", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(report, null);
			// The header's address must contain the customer's name.
			Assert.Contains("Huber", kopf["Anschrift"].ToString());
			// Each line gives its number, text and price, and the last sum line, the gross total,
			// is appended.
			return zeilen.Rows.Cast<DataRow>().Select(z => z["Positionsnummer"] + " " + z["Text"] + " " + z["Positionspreis"])
				.Concat(new[] { summen.Last() }).ToArray();
		}

		[Fact]
		public void ANewOrderGetsItsDocumentsJournalOpenItemAndStockThenRefusesChangesAndIsDeleted()
		{
			f.Sql("INSERT INTO $PROGRAMMEINSTELLUNGEN$ (ID, Kennung, Nummer, Bezeichnung, Wert) VALUES (NEWID(), 22, 0, 'Lieferschein', 'JJNJJJJJJJJNNNNJ0')");
			NeuerAuftrag();
			Assert.IsType<AuftragKopfzeile2Control>(Maske);
			// Two article lines plus the text line make 3 positions.
			Positionen("2", "3");
			Assert.Equal(3, Anzahl("$AUFTRAGSPOSITIONEN$"));

			string[] ab = Drucken("AB");
			// 2 and 3 at 10.00 give 20 and 30, which is 50.00 net and, with 20 % VAT, 60.00 gross;
			// after printing, the host goes back to mask 1.
			Assert.Equal(new[] { "10 Schraube M6 20", "20 Schraube M6 30", "30 Lieferung frei Haus 0", "60,00" }, ab);
			Assert.IsType<AuftragKopfzeile1Control>(Maske);
			f.Befehl("Speichern");
			// Two delivery notes are asked for; the last preview is the counter-slip, and each of
			// the three previews rendered one page.
			Eingeben(Maske, "TextBoxKundenAnzahlLieferscheine", "2");
			Drucken("LS");
			Assert.Equal("GEGENSCHEIN 1", ((DAL.Common.Reports.MLReport)f.Antworten.Vorschauen.Last()).Überschrift);
			Assert.Equal(new[] { 1, 1, 1 }, f.Antworten.Seiten);   // AB, LIEFERSCHEIN 1, GEGENSCHEIN 1: each preview renders its page
			f.Befehl("Speichern");
			// A print with both switches off gives the invoice, again 60.00.
			Assert.Equal("60,00", Drucken("RE").Last());

			Assert.Equal(3, Anzahl("$BELEGE_AB$") + Anzahl("$BELEGE_LI$") + Anzahl("$BELEGE_RE$"));
			Assert.Equal(1, Anzahl("$RECHNUNGSJOURNAL$"));
			Assert.Equal(1, Anzahl("$OFFENEPOSTEN$"));
			// Quantities 2 + 3 are booked as stock movements summing to -5.
			Assert.Equal(-5.0, Convert.ToDouble(f.Sql("SELECT SUM(Menge) FROM $LAGERBEWEGUNGEN$")));

			// Once the invoice is printed, saving is refused and the host stays on mask 1;
			// deleting still removes the order, its lines, the journal entry, the open item and
			// the stock movements.
			f.Befehl("Speichern");
			Assert.Equal("Bereits gedruckte Rechnung darf nicht verändert werden!", f.Antworten.Meldungen.Last());
			Assert.IsType<AuftragKopfzeile1Control>(Maske);
			f.Befehl("Löschen");
			Assert.Equal(0, Anzahl("$AUFTRÄGE$") + Anzahl("$AUFTRAGSPOSITIONEN$") + Anzahl("$RECHNUNGSJOURNAL$") + Anzahl("$OFFENEPOSTEN$"));
			Assert.Equal(0.0, Convert.ToDouble(f.Sql("SELECT ISNULL(SUM(Menge), 0) FROM $LAGERBEWEGUNGEN$")));
		}

		[Fact]
		public void AnOrderDeletedBeforeItPrintedADocumentLeavesTheStockAsItWas()
		{
			NeuerAuftrag();
			Positionen("2", "3");
			f.Befehl("Speichern");
			Assert.IsType<AuftragKopfzeile1Control>(Maske);
			// Without any printed document no stock movement is booked, so the stock sum is the
			// same before and after the delete.
			object Bestand = f.Sql("SELECT ISNULL(SUM(Bestand), 0) FROM $LAGERMENGEN$");
			f.Befehl("Löschen");
			Assert.Equal(0, Anzahl("$AUFTRÄGE$"));
			Assert.Equal(Bestand, f.Sql("SELECT ISNULL(SUM(Bestand), 0) FROM $LAGERMENGEN$"));
			Assert.Equal(0.0, Convert.ToDouble(f.Sql("SELECT ISNULL(SUM(Menge), 0) FROM $LAGERBEWEGUNGEN$")));
		}

		[Fact]
		public void ACustomerWhoseDataHaveNoBankTextGetsTheInvoicePrintedFromMask2()
		{
			// Additional customer data with no bank text, one invoice and invoice type 0, each
			// constant picked by its Kennung.
			f.Sql("INSERT INTO $KUNDENZUSATZDATEN$ (ID, KontaktID, Zahlungsbedingung, [Währung], Rechnungsart, Umsatzsteuergruppe, Bankverbindungstext, Anzahl_Rechnungen)"
				+ " SELECT NEWID(), A.ID, Z.ID, W.ID, R.ID, U.ID, NULL, 1 FROM $ADRESSEN$ A, $KONSTANTEN$ Z, $KONSTANTEN$ W, $KONSTANTEN$ R, $KONSTANTEN$ U"
				+ " WHERE A.Nummer = 1000 AND Z.Kennung = 'ZAHLBED' AND W.Kennung = 'WAEHRUNG' AND R.Kennung = 'RECH_ART' AND R.Nummer = 0 AND U.Kennung = 'UST_GRP'");
			NeuerAuftrag();
			Positionen("1");
			// One piece costs 10.00 net plus 2.00 VAT, which is 12.00 gross.
			Assert.Equal("12,00", Drucken("RE").Last());
			Assert.Equal(1, Anzahl("$RECHNUNGSJOURNAL$"));
			Assert.Equal(-1.0, Convert.ToDouble(f.Sql("SELECT SUM(Menge) FROM $LAGERBEWEGUNGEN$")));
		}

		[Fact]
		public void ANewOrderIsBilledToTheCustomerShownAndNotToTheLastBillingAddress()
		{
			// A billing address for customer 1000 that points at address 500, which the new order
			// must not take over as its invoice recipient.
			f.Sql("INSERT INTO $RECHNUNGSANSCHRIFTEN$ (ID, KundenID, AnschriftID, Zuname, Strasse, Ort) SELECT NEWID(), K.ID, A.ID, 'Maier', 'Gasse 1', 'Graz' FROM $ADRESSEN$ K, $ADRESSEN$ A WHERE K.Nummer = 1000 AND A.Nummer = 500");
			NeuerAuftrag();
			f.Befehl("Speichern");
			Assert.Equal(1, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $AUFTRÄGE$")));
			Assert.Equal(0, Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $AUFTRÄGE$ A JOIN $RECHNUNGSANSCHRIFTEN$ R ON R.ID = A.Rechnungsempfänger")));
		}

		[Fact]
		public void Mask2SavesWithAnEmptyDiscountAsNoDiscount()
		{
			NeuerAuftrag();
			Positionen("2");
			// An empty discount field is stored as 0 and does not block the save.
			Feld<TextBox>("TextBoxAuftragsrabatt").Text = "";
			f.Befehl("Speichern");
			Assert.IsType<AuftragKopfzeile1Control>(Maske);
			Assert.Equal(0.0, Convert.ToDouble(f.Sql("SELECT Auftragsrabatt FROM $AUFTRÄGE$")));
		}

		[Fact]
		public void ThePrintedDeliveryNoteNumberIsKeptInTheOrderMask2AndTheOverview()
		{
			NeuerAuftrag();
			Positionen("2");
			// Printing the delivery note assigns number 1, which survives a save in mask 2 and
			// shows in the overview row.
			Drucken("LS");
			f.Befehl("Speichern");
			Assert.Equal("1", Feld<TextBox>("TextBoxLieferscheinnummer").Text);
			f.Befehl("Speichern");
			f.Befehl("Übersicht");
			Assert.Equal(1, ((KopfzeileItemView)Feld<KopfzeileListView>("KopfzeileListView").KopfzeileViewList[0]).Lieferscheinnummer);
		}

		[Fact]
		public void TheOverviewListsTheOrdersAndOpensTheChosenOne()
		{
			NeuerAuftrag();
			f.Befehl("Speichern");
			Feld<TextBox>("TextBoxAuftragsnummer").Text = "0";
			Enter(Feld<TextBox>("TextBoxAuftragsnummer"));
			f.Befehl("Speichern");
			f.Befehl("Übersicht");
			KopfzeileListView liste = Feld<KopfzeileListView>("KopfzeileListView");
			Assert.Equal(2, liste.KopfzeileViewList.Count);
			// The overview's row order is not relied on; the row with administration number 1 is
			// the one chosen.
			liste.SelectedItem = ((KopfzeileItemView)liste.KopfzeileViewList[0]).Verwaltungsnummer == 1 ? 0 : 1;
			f.Befehl("Öffnen");
			Assert.IsType<AuftragKopfzeile1Control>(Maske);
			Assert.Equal("1", Feld<TextBox>("TextBoxAuftragsnummer").Text);
		}

		[Fact]
		public void ThePageOpensOnTheLastOrderGoesBackWithWrapAndForwardAndAfterADeleteShowsTheOneBefore()
		{
			// The fixture makes three orders, numbered 1, 2 and 3.
			for (int i = 0; i < 3; i++) b.Auftrag(1, 1);
			f.Öffnen();
			f.Seite("Auftragserfassung");
			string nummern = Feld<TextBox>("TextBoxAuftragsnummer").Text;
			// From 3, Previous gives 2 and then 1 and wraps to 3; Next wraps to 1 and then gives
			// 2; deleting 2 shows 1, hence "3 2 1 3 1 2 1".
			foreach (string befehl in new[] { "Vorheriger Auftrag", "Vorheriger Auftrag", "Vorheriger Auftrag", "Nächster Auftrag", "Nächster Auftrag", "Löschen" })
			{
				f.Befehl(befehl);
				nummern += " " + Feld<TextBox>("TextBoxAuftragsnummer").Text;
			}
			Assert.Equal("3 2 1 3 1 2 1", nummern);
		}

		[Fact]
		public void TypingANumberIntoTheOrderPickListSelectsThatOrderAndEnterOpensIt()
		{
			for (int i = 0; i < 3; i++) b.Auftrag(1, 1);
			f.Öffnen();
			f.Seite("Auftragserfassung");
			// Two steps back show order 1, so the pick list has to move to 3.
			f.Befehl("Vorheriger Auftrag");
			f.Befehl("Vorheriger Auftrag");
			Exception fehler = null;
			EventHandler liste = null;
			// The search menu opens the pick list modally, so the handler runs from the Idle
			// event, which fires inside the dialog's message loop; it unhooks itself as soon as a
			// visible dialog is found, so it acts only once.
			liste = delegate
			{
				KopfzeileSelectDialog d = Application.OpenForms.OfType<KopfzeileSelectDialog>().FirstOrDefault(x => x.Visible);
				if (d == null) return;
				Application.Idle -= liste;
				// An exception is kept and the dialog closed, so that the modal call returns and
				// the failure shows in the assertion below.
				try
				{
					Control lv = (Control)typeof(Teslab.OwnerDataListView.OwnerDataListView).GetField("_ListView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Eingabe.Feld<Control>(d, "DALItemListView"));
					typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lv, new object[] { new KeyPressEventArgs('3') });
					d.GetType().GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { Keys.Return });
				}
				catch (Exception e) { fehler = e; d.Close(); }
			};
			Application.Idle += liste;
			Eingabe.Feld<MenuItem>(Feld<TextBoxKopfzeile>("TextBoxAuftragsnummer"), "MenuItemSearch").PerformClick();
			Assert.Null(fehler);
			Assert.Equal("3", Feld<TextBox>("TextBoxAuftragsnummer").Text);
		}

		[Fact]
		public void AnUnknownCustomerNumberStartsNoOrder()
		{
			f.Öffnen();
			f.Seite("Auftragserfassung");
			Eingeben(Maske, "TextBoxKundennummer", "9999");
			// Customer 9999 is unknown, so no order starts, and saving leaves mask 1 with no order
			// stored.
			f.Befehl("Neuer Auftrag");
			f.Befehl("Speichern");
			Assert.IsType<AuftragKopfzeile1Control>(Maske);
			Assert.Equal(0, Anzahl("$AUFTRÄGE$"));
		}

		[Fact]
		public void TheShippingHeaderIsSavedWithTheOrder()
		{
			// Project switch 152 set to SPEDITION makes a new order open on the shipping header
			// mask first.
			f.Konstante("PRJSCHALTER", 152, "Spediteur", "SPEDITION");
			NeuerAuftrag();
			Assert.IsType<SpeditionkopfzeileControl>(Maske);
			Eingeben(Maske, "TextBoxKundenMatchCode", "HUBER");
			Eingeben(Maske, "TextBoxVon", "Wien");
			Eingeben(Maske, "TextBoxNach", "Graz");
			Eingeben(Maske, "TextBoxInhalt1", "Schrauben");
			// Saving the shipping header leads to mask 2, and saving that stores the shipping data
			// together with the customer's surname.
			f.Befehl("Speichern");
			Assert.IsType<AuftragKopfzeile2Control>(Maske);
			f.Befehl("Speichern");
			Assert.Equal("Wien Graz Schrauben Huber", f.Sql("SELECT Von + ' ' + Nach + ' ' + Inhalt1 + ' ' + Zuname FROM $SPEDITIONKOPFDATEN$"));
		}

		[Fact]
		public void AMaterialSlipGetsArticleLinesThatShowAgainWhenItIsOpened()
		{
			f.Öffnen();
			f.Seite("Materialerfassung");
			Eingeben(Maske, "TextBoxKundennummer", "1000");
			f.Befehl("Neuer Materialschein");
			// The slip's header is saved first; the two lines of 2 and 3 then give a stored sum of
			// 5.
			f.Befehl("Speichern");
			f.Befehl("Positionen");
			Control zeilen = Feld<Control>("PositionszeileListView");
			foreach (string Menge in new[] { "2", "3" })
			{
				f.Befehl("Neue Positionszeile");
				Eingeben(Eingabe.Feld<Control>(zeilen, "positionszeileEdit"), "TextBoxArtikelnummer", "1");
				Eingeben(Eingabe.Feld<Control>(zeilen, "positionszeileEdit"), "TextBoxMenge", Menge);
				f.Befehl("Positionszeile speichern");
			}
			Assert.Equal(5.0, Convert.ToDouble(f.Sql("SELECT SUM(Bestellmenge) FROM $MATERIALPOSITIONEN$")));
			f.Befehl("Kopfzeile");
			f.Befehl("Speichern");
			// After going back to the previous slip and opening its positions again, both lines
			// show.
			f.Befehl("Vorheriger Materialschein");
			f.Befehl("Speichern");
			f.Befehl("Positionen");
			Assert.Equal(2, Eingabe.Feld<PositionszeileItemView[]>(Feld<Control>("PositionszeileListView"), "_Positionszeilen").Length);
		}

		[Fact]
		public void AMaterialSlipIsSavedAndDeletedWithTheQuestionOnlyWhenChanged()
		{
			f.Öffnen();
			f.Seite("Materialerfassung");
			Eingeben(Maske, "TextBoxKundennummer", "1000");
			f.Befehl("Neuer Materialschein");
			f.Befehl("Speichern");
			// Saving a new slip's header leads to mask 2, and saving that stores the slip.
			Assert.IsType<Kopfzeile2Control>(Maske);
			f.Befehl("Speichern");
			Assert.Equal(1, Anzahl("$MATERIAL$"));
			// A saved slip that has not changed is deleted without any question, while a new one
			// is deleted only after the question.
			f.Befehl("Löschen");
			Assert.Empty(f.Antworten.Meldungen);
			Assert.Equal(0, Anzahl("$MATERIAL$"));
			f.Befehl("Neuer Materialschein");
			f.Befehl("Löschen");
			Assert.Equal("Soll der aktuellen Materialerfassungen tatsächlich gelöscht werden?", f.Antworten.Meldungen.Single());
		}
	}
}
