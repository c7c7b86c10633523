/*
 * The tests drive the export and import pages of the main window. Each test types in the folder,
 * ticks data kinds on a page and clicks its link, then checks the files written or the rows that
 * came back, read with SQL. The constructor seeds constants, two contacts and one article through
 * the data layer. Dialog, hooked to Application.Idle, catches the ImportLinesDialog that a failing
 * import opens, hands it to the delegate in _ImDialog and closes it, so each test sets _ImDialog
 * before the click that starts the import. Every test instance works in its own temporary folder,
 * which Dispose deletes with its content.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DAL.Artikel;
using DAL.ImportExport.Forms;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Stammdaten;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// The import and export pages (part 002 with 006's Import, Export, DeleteDatabase) in ML-Soft's main window, on
	/// constants, addresses and an article made through the 009 data layer (and one row of each further data kind): exported,
	/// the database cleared, imported again; a failed line corrected in ImportLinesDialog and imported.
	/// </summary>
	public class ImportExportSeitenTests : IDisposable
	{
		private readonly MLSoftFenster f = new MLSoftFenster();
		/// <summary>
		/// The Guid makes the folder unique per test instance, so runs never read each other's .mls
		/// files; the constructor creates it and Dispose removes it.
		/// </summary>
		private readonly string ordner = Path.Combine(Path.GetTempPath(), "mlsoft-import-" + Guid.NewGuid());
		/// <summary>
		/// It does nothing by default, so a dialog opened in a test that set no handler is still
		/// closed by Dialog and the import can return.
		/// </summary>
		private Action<ImportLinesDialog> _ImDialog = dialog => { };
		/// <summary>
		/// Dialog copies the dialog's Modal flag here, and the test reads it after the import has
		/// returned.
		/// </summary>
		private bool _Modal;
		public void Dispose()
		{
			// Application.Idle is a static event, so the handler is removed first; otherwise it
			// would keep this instance alive and keep running for later tests.
			Application.Idle -= Dialog;
			f.Dispose();
			// The recursive delete also removes the exported .mls files in the folder.
			Directory.Delete(ordner, true);
		}

		public ImportExportSeitenTests()
		{
			Directory.CreateDirectory(ordner);
			// The handler is hooked before any test step because the dialog's own message loop
			// raises Idle while the import waits for it.
			Application.Idle += Dialog;
			f.Konstante("WARENGRP", 1, "Schrauben", "1");
			f.Konstante("WARENGRP", 2, "Muttern", "2");
			// The ID returned for the tax key is spliced into the UPDATE that marks it as a tax
			// constant; re-importing that constant then fails, and the first test asserts that
			// error message.
			f.Sql("UPDATE $KONSTANTEN$ SET Steuerkonstante = 1 WHERE ID = '" + f.Konstante("UST_SCHL", 1, "20 %", "20") + "'");
			FirmenStammdaten fs = new FirmenStammdaten(f.Server.CurrentDatabase, f.FirmaItem, f.Tabellennamen, f.MasterDaten, "Administrator");
			foreach (string zuname in new[] { "Huber", "Maier" })
			{
				Kontakt k = new Kontakt(fs);
				// The first contact gets number 1000 and the second number 2, so the export range
				// starting at 1000 writes exactly one address line.
				k.New(zuname == "Huber" ? 1000 : 2);
				KontakteItem item = k;
				item.Zuname = zuname;
				item.MatchCode = zuname.ToUpper();
				item.Adressart = "K";
				item.Ort = "Wien";
				k.Update();
			}
			Artikel artikel = new Artikel(fs);
			artikel.New(fs.Standardwerte);
			ArtikelItem a = artikel;
			a.Bezeichnung = "Schraube";
			// The article goes into goods group 2 rather than group 1, so after re-import the join
			// proves that the reference was restored to the right constant.
			a.Warengruppe = fs.Konstanten.Warengruppen.Cast<KonstantenItemView>().Single(k => k.Nummer == 2);
			artikel.Update();
		}

		/// <summary>the page from the menu Extras with the folder typed in and the data kinds ticked</summary>
		private Control Seite(string menue, params string[] arten)
		{
			Control seite = f.Seite(menue);
			f.Eingeben("TextBoxPath", ordner);
			// Each kind's control is looked up recursively by "ImportExportInfo" plus the kind;
			// Single throws when the name is missing or occurs twice.
			foreach (string art in arten)
				((ImportExportInfo)seite.Controls.Find("ImportExportInfo" + art, true).Single()).Checked = true;
			return seite;
		}

		private static void Klicken(Control link)
		{
			// OnClick is protected, so reflection raises Click the way a user click would;
			// DoEvents then works off the messages that the handler queued.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { EventArgs.Empty });
			Application.DoEvents();
		}

		private static string Zähler(Control seite, string art, string label)
		{
			// This reads the text of a named label inside the kind's ImportExportInfo control,
			// such as the LabelSuccess or LabelFail count.
			return Eingabe.Feld<Label>(seite.Controls.Find("ImportExportInfo" + art, true).Single(), label).Text;
		}

		/// <summary>the ImportLinesDialog that the import opens and waits for: worked by the test, then closed</summary>
		private void Dialog(object sender, EventArgs e)
		{
			// Only a visible dialog counts, because Idle also fires before the dialog is shown and
			// after it has closed.
			ImportLinesDialog dialog = Application.OpenForms.OfType<ImportLinesDialog>().FirstOrDefault(d => d.Visible);
			if (dialog == null) return;
			// The handler is unhooked while the delegate runs, because clicks in the dialog
			// process messages and raise Idle again, which would re-enter Dialog on the same
			// dialog.
			Application.Idle -= Dialog;
			_Modal = dialog.Modal;
			_ImDialog(dialog);
			// Closing the dialog ends its modal loop, so the import call that opened it returns to
			// the test; the handler is then hooked again for any later dialog.
			dialog.Close();
			Application.Idle += Dialog;
		}

		/// <summary>the error that the status bar shows for the dialog's first line</summary>
		private static string Fehler(ImportLinesDialog dialog)
		{
			// In the dialog each line starts with an 11-character prefix such as "Zeile 00000", so
			// column 15 puts the caret inside the first line's data, and the status bar shows that
			// line's error.
			dialog.TextBox.Select(15, 0);
			return Eingabe.Feld<StatusBarPanel>(dialog, "Fehlerbeschreibung").Text;
		}

		[Fact]
		public void ExportedMasterDataComeBackAfterTheDatabaseIsCleared()
		{
			f.Öffnen();
			Seite("Export Stammdaten", "Konstanten", "Adressen", "Artikel");
			// Only the number range's lower end is typed in, so the contact numbered 2 lies
			// outside it.
			f.Eingeben("TextBoxKontaktnummerFrom", "1000");     // a number as typed, without a thousands point
			Klicken(f.Feld<LinkLabel>("LinkLabel"));
			Assert.Single(File.ReadAllLines(Path.Combine(ordner, "Adressen.mls")));
			// The constant count is kept from before the clearing import so it can be compared
			// afterwards.
			object konstanten = f.Sql("SELECT COUNT(*) FROM $KONSTANTEN$");

			Control seite = Seite("Import Stammdaten", "Konstanten", "Adressen", "Artikel");
			((CheckBox)seite.Controls.Find("chkbDelete", true).Single()).Checked = true;
			string fehler = null;
			// The delegate records the dialog's caption together with the first line's error.
			_ImDialog = dialog => fehler = dialog.Text + ": " + Fehler(dialog);
			Klicken(f.Feld<LinkLabel>("LinkLabel"));
			// One address comes back: only the contact numbered 1000 was exported.
			Assert.Equal("Huber", f.Sql("SELECT Zuname FROM $ADRESSEN$"));
			Assert.Equal("Muttern", f.Sql("SELECT k.Bezeichnung FROM $ARTIKEL$ a JOIN $KONSTANTEN$ k ON k.ID = a.Warengruppe WHERE a.Bezeichnung = 'Schraube'"));
			// The count matches even though one constant line failed; the error shows that the
			// failing line was the tax constant, which still exists.
			Assert.Equal(konstanten, f.Sql("SELECT COUNT(*) FROM $KONSTANTEN$"));
			Assert.Equal("1", Zähler(seite, "Adressen", "LabelSuccess"));
			Assert.Equal("1", Zähler(seite, "Konstanten", "LabelFail"));
			Assert.Equal("Fehler beim Import von Konstanten: Die Steuerkonstante UST_SCHL 1 existiert bereits und darf nicht geändert werden", fehler);
		}

		[Fact]
		public void ALineWithAnUnknownProductGroupFailsAndIsImportedOnceCorrectedInTheDialog()
		{
			f.Öffnen();
			Seite("Export Stammdaten", "Artikel");
			Klicken(f.Feld<LinkLabel>("LinkLabel"));
			// Encoding.Default is used both for reading and for writing back, so non-ASCII
			// characters keep their bytes and the fixed columns stay in place.
			string zeile = File.ReadAllLines(Path.Combine(ordner, "Artikel.mls"), Encoding.Default).Single();
			// Artikelnummer 7 in Warengruppe 9 (columns 1116-1119), which does not exist
			File.WriteAllText(Path.Combine(ordner, "Artikel.mls"), "7".PadRight(20) + zeile.Substring(20, 1095) + "   9" + zeile.Substring(1119) + "\r\n", Encoding.Default);

			Control seite = Seite("Import Stammdaten", "Artikel");
			// The file now holds article 7 with goods group 9 in the four right-aligned characters
			// starting at zero-based offset 1115.
			string fehler = null, text = null, rest = null;
			_ImDialog = dialog =>
			{
				fehler = Zähler(seite, "Artikel", "LabelFail") + " " + Fehler(dialog);
				text = dialog.TextBox.Text;
				// The dialog's 11-character prefix shifts the file's offset 1115 to 11 + 1115,
				// where "   1" replaces "   9"; a blank line and the short line "kurz" are
				// appended.
				dialog.TextBox.Text = text.Substring(0, 11 + 1115) + "   1" + text.Substring(11 + 1119) + "\n\nkurz\n";   // lines without data are left out
				// PerformClick imports the edited text while the dialog is still open, and the
				// text left in it afterwards is read into rest.
				Eingabe.Feld<Button>(dialog, "ButtonImport").PerformClick();
				rest = dialog.TextBox.Text.Trim();
			};
			Klicken(f.Feld<LinkLabel>("LinkLabel"));
			Assert.True(_Modal);    // the import waits for the dialog, which takes the keys while ML-Soft's window is modal
			Assert.Equal("1 Ungültige Warengruppe 9", fehler);
			// Each dialog line starts with "Zeile" and a five-digit line number, followed by the
			// file line unchanged.
			Assert.StartsWith("Zeile 00000" + "7".PadRight(20), text);
			// The article number is stored zero-padded to 20 digits, and the joined group name
			// shows that group 1 was used.
			Assert.Equal("Schrauben", f.Sql("SELECT k.Bezeichnung FROM $ARTIKEL$ a JOIN $KONSTANTEN$ k ON k.ID = a.Warengruppe WHERE a.Artikelnummer = '00000000000000000007'"));
			// An empty rest means the corrected line was imported and the blank and short lines
			// were dropped.
			Assert.Equal("", rest);
		}

		[Fact]
		public void AnArticleLineWithANumberThatIsNoNumberFailsAndTheImportGoesOn()
		{
			f.Öffnen();
			Seite("Export Stammdaten", "Artikel");
			Klicken(f.Feld<LinkLabel>("LinkLabel"));
			string zeile = File.ReadAllLines(Path.Combine(ordner, "Artikel.mls"), Encoding.Default).Single();
			// "X7" padded to 20 characters replaces the number field, so every later column keeps
			// its offset.
			File.WriteAllText(Path.Combine(ordner, "Artikel.mls"), "X7".PadRight(20) + zeile.Substring(20) + "\r\n", Encoding.Default);
			Control seite = Seite("Import Stammdaten", "Artikel");
			string fehler = null;
			// The fail count is read inside the delegate, so it is the count at the moment the
			// dialog opens.
			_ImDialog = dialog => fehler = Zähler(seite, "Artikel", "LabelFail") + " " + Fehler(dialog);
			Klicken(f.Feld<LinkLabel>("LinkLabel"));
			Assert.Equal("1 Ungültige Artikelnummer X7", fehler);
		}

		[Fact]
		public void EveryDataKindExportedComesBackAfterTheDatabaseIsCleared()
		{
			// These subqueries are spliced in as values: the contacts numbered 1000 and 2, and the
			// only article.
			string A1 = "(SELECT ID FROM $ADRESSEN$ WHERE Nummer = 1000)", A2 = "(SELECT ID FROM $ADRESSEN$ WHERE Nummer = 2)", ART = "(SELECT ID FROM $ARTIKEL$)";
			// K gives the subquery for constant number 1 of a kind.
			Func<string, string> K = kennung => "(SELECT ID FROM $KONSTANTEN$ WHERE Kennung = '" + kennung + "' AND Nummer = 1)";
			// Constants for each kind that the rows below reference, all with value "EUR".
			foreach (string kennung in new[] { "WAEHRUNG", "LAGERNR", "LAGERBEW", "AKTSTATUS", "SPRACHE" })
				f.Konstante(kennung, 1, kennung, "EUR");
			// The table is emptied first so that it holds exactly the one row inserted next, as
			// the count check at the end expects.
			foreach (string sql in new[] {
				"DELETE FROM $KUNDENZUSATZDATEN$",
				"INSERT INTO $KUNDENZUSATZDATEN$ (ID, KontaktID, [Währung], Vertreter1ID, UID_NR) VALUES (NEWID(), " + A1 + ", " + K("WAEHRUNG") + ", " + A2 + ", 'ATU1')",
				"INSERT INTO $LIEFERANTENZUSATZDATEN$ (ID, KontaktID, Kundennummer) VALUES (NEWID(), " + A2 + ", 'K-7')",
				"INSERT INTO $VERTRETERPROVISIONEN$ (ID, VertreterID, KundeID, WarengruppeID, [GültigVon], Provision_1) VALUES (NEWID(), " + A2 + ", " + A1 + ", " + K("WARENGRP") + ", '01.01.2024', 2.5)",
				"INSERT INTO $RECHNUNGSANSCHRIFTEN$ (ID, KundenID, Zuname, Strasse, Ort) VALUES (NEWID(), " + A1 + ", 'Huber', 'Gasse 1', 'Graz')",
				"INSERT INTO $KUNDENINFO$ (ID, KundenID, Rechnungsnummer, Rechnungsdatum, Menge, [Währung], Positionsnummer) VALUES (NEWID(), " + A1 + ", 100, '02.03.2024', 5, 'EUR', 1)",
				"INSERT INTO $ARTIKELZUSATZDATEN$ (ID, ArtikelID, Gewicht) VALUES (NEWID(), " + ART + ", 1.25)",
				"INSERT INTO $EINKAUFSPREISE$ (ID, ArtikelID, Lieferant, Einkaufspreis) VALUES (NEWID(), " + ART + ", " + A2 + ", 3.5)",
				"INSERT INTO $PREISLISTEN$ (ID, ArtikelID, GueltigAb, Verkaufspreis) VALUES (NEWID(), " + ART + ", '01.01.2024', 9.9)",
				"INSERT INTO $EINKAUFSKONDITIONEN$ (ID, LieferantID, WarengruppeID, [GültigVon], [GültigBis]) VALUES (NEWID(), " + A2 + ", " + K("WARENGRP") + ", '01.01.2024', '31.12.2099')",
				"INSERT INTO $VERKAUFSKONDITIONEN$ (ID, KundeID, ArtikelID, [GültigVon], [GültigBis]) VALUES (NEWID(), " + A1 + ", " + ART + ", '01.01.2024', '31.12.2099')",
				"INSERT INTO $ARTIKELBATCHNUMMER$ (ID, ArtikelID, Batchnummer) VALUES (NEWID(), " + ART + ", 7)",
				"INSERT INTO $ARTIKELSTAFFELPREIS$ (ID, ArtikelID, Ab_Menge1, Preis1) VALUES (NEWID(), " + ART + ", 10, 8.5)",
				"INSERT INTO $ARTIKELFREMDSPRACHE$ (ID, ArtikelID, Sprache, Bezeichnung) VALUES (NEWID(), " + ART + ", " + K("SPRACHE") + ", 'Screw')",
				"INSERT INTO $TEXTBAUSTEINE$ (ID, Kennung, Nummer, Bezeichnung) VALUES (NEWID(), 'TEXT', 1, 'Gruss')",
				"INSERT INTO $AKTIVITAETEN$ (ID, ErfassungsDatum, Erfasser, Beschreibung, Kontakt, Status) VALUES (NEWID(), '03.03.2024', " + A2 + ", 'Anruf', " + A1 + ", " + K("AKTSTATUS") + ")",
				"INSERT INTO $LAGERMENGEN$ (ID, ArtikelID, Lagernummer, ProduktionsID, Bestand) VALUES (NEWID(), " + ART + ", 1, '', 42)",
				"INSERT INTO $LAGERBEWEGUNGEN$ (ID, Satzart, Datum, Lager, ArtikelID, Menge) VALUES (NEWID(), " + K("LAGERBEW") + ", '04.04.2024', " + K("LAGERNR") + ", " + ART + ", 42)",
				"INSERT INTO $STÜCKLÄNGEN$ (ID, ArtikelID, Nummer, Stueck1, Menge1) VALUES (NEWID(), " + ART + ", 1, 3, 2.5)" })
				f.Sql(sql);
			// After the round trip each of these tables holds one row, except the addresses, which
			// hold both contacts.
			string[] tabellen = { "ADRESSEN", "KUNDENZUSATZDATEN", "LIEFERANTENZUSATZDATEN", "VERTRETERPROVISIONEN", "RECHNUNGSANSCHRIFTEN", "KUNDENINFO",
				"ARTIKEL", "ARTIKELZUSATZDATEN", "EINKAUFSPREISE", "PREISLISTEN", "EINKAUFSKONDITIONEN", "VERKAUFSKONDITIONEN", "ARTIKELBATCHNUMMER",
				"ARTIKELSTAFFELPREIS", "ARTIKELFREMDSPRACHE", "TEXTBAUSTEINE", "AKTIVITAETEN", "LAGERMENGEN", "LAGERBEWEGUNGEN", "STÜCKLÄNGEN" };
			f.Öffnen();
			foreach (string menue in new[] { "Export Stammdaten", "Import Stammdaten" })
			{
				Control seite = Seite(menue);
				// Every ImportExportInfo directly inside autoScalePanel1 is ticked, so each data
				// kind on the page goes through both export and import.
				foreach (ImportExportInfo art in seite.Controls.Find("autoScalePanel1", true).Single().Controls.OfType<ImportExportInfo>())
					art.Checked = true;
				((CheckBox)seite.Controls.Find("chkbDelete", true).Single()).Checked = menue == "Import Stammdaten";
				// The database is cleared only in the import pass, after the export has written
				// the files.
				Klicken(f.Feld<LinkLabel>("LinkLabel"));
			}
			// The counts are compared table by table in the order of tabellen, which makes a
			// mismatch show which table lost or doubled rows.
			Assert.Equal(tabellen.Select(t => t == "ADRESSEN" ? 2 : 1), tabellen.Select(t => Convert.ToInt32(f.Sql("SELECT COUNT(*) FROM $" + t + "$"))));
			Assert.Equal("EUR", f.Sql("SELECT [Währung] FROM $KUNDENINFO$"));
			// The stock is compared as 42.0, a double.
			Assert.Equal(42.0, f.Sql("SELECT Bestand FROM $LAGERMENGEN$ WHERE Lagernummer = 1"));
		}
	}
}
