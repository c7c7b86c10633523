/*
 * Drives the setup main window as an administrator would. Each test gets a new master database, a
 * shown main window running as that database's first user, and an Antworten object that records
 * message texts and supplies a file name for file dialogs through Datei. Pages are reached through
 * the Verwaltung menu and commands through menu items looked up by their text. After each click,
 * Application.DoEvents lets the window handle the resulting messages before the test reads fields
 * or the database. Dispose closes the answers first, then the window, then the database, so the
 * window is gone before its database is.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Masterdaten;
using DAL.Masterdaten.Forms;
using ML_Setup;
using Xunit;

namespace MLSoft.Tests
{
	/// <summary>
	/// ML-Setup as the administrator uses it: the main window with its menu, its six pages, input typed into the
	/// pages' fields and their menu commands (F2, F5, ...). Message boxes are answered by Antworten.
	/// </summary>
	public class SetupTests : IDisposable
	{
		private readonly MasterDatenbank db = new MasterDatenbank();
		private readonly MLSetupMainWindow fenster;
		private readonly Antworten antworten = new Antworten();

		public SetupTests()
		{
			// Benutzer[0] is the user the window runs as; the overview test expects Administrator
			// first in the user list, ahead of any user added later.
			fenster = new MLSetupMainWindow(db.Server.CurrentDatabase, db.MasterDaten, db.MasterDaten.Benutzer[0]);
			fenster.Show();
		}

		public void Dispose()
		{
			antworten.Dispose();
			fenster.Dispose();
			db.Dispose();
		}

		/// <summary>
		/// Clicks the menu item and returns whatever page the window holds afterwards; if the click
		/// did not switch pages, the previous page comes back, so callers check its type or fields.
		/// </summary>
		private ControlBase Seite(string menue)
		{
			Menue(fenster.Menu.MenuItems, menue).PerformClick();
			Application.DoEvents();
			return fenster.AktuelleSeite;
		}

		/// <summary>
		/// Same click and message pump as Seite, for commands that act on the page already shown.
		/// </summary>
		private void Befehl(string text)
		{
			Menue(fenster.Menu.MenuItems, text).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Passes through to Eingabe's helper of the same name so the tests read shorter.
		/// </summary>
		private static MenuItem Menue(Menu.MenuItemCollection items, string text)
		{
			return Eingabe.Menue(items, text);
		}

		/// <summary>
		/// Passes through to Eingabe's field lookup, typed by the caller.
		/// </summary>
		private static T Feld<T>(Control seite, string name)
		{
			return Eingabe.Feld<T>(seite, name);
		}

		[Fact]
		public void MainWindowShowsTheOverviewAndSwitchesPagesFromItsMenu()
		{
			Assert.IsType<UebersichtControl>(fenster.AktuelleSeite);
			// Ampersands mark access keys in menu captions and are stripped so the captions
			// compare as plain words, in menu order.
			Assert.Equal(new[] { "Übersicht", "Tabellen", "Firmen", "Lizenzierung", "Benutzer", "Sicherung" },
				Menue(fenster.Menu.MenuItems, "Verwaltung").MenuItems.Cast<MenuItem>().Select(m => m.Text.Replace("&", "")));
			Assert.IsType<BenutzerControl>(Seite("Benutzer"));
			Befehl("Abmelden");
			// Logging off is observed only through the window's DialogResult, which must be Retry.
			Assert.Equal(DialogResult.Retry, fenster.DialogResult);
		}

		[Fact]
		public void OverviewShowsServerVersionCompaniesAndUsers()
		{
			// The user is added before the page is opened, so the overview's user list must be
			// filled when the page is shown, not when the window was built.
			db.MasterDaten.AddBenutzer("Meier", "x");
			ControlBase seite = Seite("Übersicht");
			Assert.Equal("localhost", Feld<Label>(seite, "LabelDatabaseServer1").Text);
			Assert.Equal(MasterDatenbank.Login, Feld<Label>(seite, "LabelDatabase1").Text);
			Assert.Equal("2.3.1.1", Feld<Label>(seite, "LabelDatabaseVersion1").Text);
			Assert.Equal(new[] { "Administrator", "Meier" }, Feld<ListView>(seite, "ListViewBenutzer").Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		/// <summary>
		/// The radio button is checked before the name is typed and the command is issued, because
		/// the kind of table depends on which button is checked at the click.
		/// </summary>
		private void NeueTabelle(ControlBase seite, string radio, string name)
		{
			Feld<RadioButton>(seite, radio).Checked = true;
			Feld<TextBox>(seite, "TextBoxTabellenname").Text = name;
			Befehl("Neue Tabelle");
		}

		/// <summary>
		/// Creates one table of each of the three kinds; the company and licence tests call this
		/// first.
		/// </summary>
		private void Tabellen()
		{
			ControlBase seite = Seite("Tabellen");
			NeueTabelle(seite, "RadioButtonKonstantentabelle", "Konstanten");
			NeueTabelle(seite, "RadioButtonAdresstabelle", "Adressen");
			NeueTabelle(seite, "RadioButtonArtikeltabelle", "Artikel");
		}

		[Fact]
		public void TablesAreCreatedRecordedAndListedWithTheirIcons()
		{
			Tabellen();
			ListView liste = Feld<ListView>(Seite("Tabellen"), "ListViewTabellen");
			// Items are expected in name order, not creation order, and each kind carries its own
			// icon index: address 1, article 2, constants 0.
			Assert.Equal(new[] { "Adressen 1", "Artikel 2", "Konstanten 0" }, liste.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.ImageIndex));
			// Creating the address table also creates a contact-person table under the same name,
			// checked in sysobjects.
			Assert.Equal(1, (int)db.Scalar("SELECT COUNT(*) FROM sysobjects WHERE name = 'Adressen_Ansprechpartner'"));
		}

		[Fact]
		public void CompanyIsCreatedWithItsTablesAndADuplicateNameIsRefused()
		{
			Tabellen();
			ControlBase seite = Seite("Firmen");
			Feld<TextBox>(seite, "TextBoxFirmenname").Text = "Muster GmbH";
			Befehl("Neue Firma");
			// The second click with the same name must produce exactly one refusal message and
			// must not add a second company.
			Befehl("Neue Firma");
			Assert.Equal(new[] { "Ein Firma mit dieser Bezeichnung existiert bereits." }, antworten.Meldungen);
			// The single company gets the table prefix Firma1, and its journal table exists under
			// that prefix.
			Assert.Equal("Firma1", db.MasterDaten.Firmen.Single().TabellenPräfix);
			Assert.Equal(1, (int)db.Scalar("SELECT COUNT(*) FROM sysobjects WHERE name = 'Firma1_Rechnungsjournal'"));
		}

		[Fact]
		public void LicenceFileIsShownAndTransferredToTheSelectedCompany()
		{
			Tabellen();
			Feld<TextBox>(Seite("Firmen"), "TextBoxFirmenname").Text = "Muster GmbH";
			Befehl("Neue Firma");
			string datei = Path.Combine(Path.GetTempPath(), "mlsoft-test.lic");
			// The content is not a valid key, so loading it must show the unlicensed text and the
			// company stays unlicensed after the transfer.
			File.WriteAllText(datei, "kein Schlüssel", Encoding.Unicode);
			ControlBase seite = Seite("Lizenzierung");
			antworten.Datei = datei;
			// LinkLabel offers no public click, so its protected OnLinkClicked is invoked by
			// reflection to raise LinkClicked as a user click would; the event args carry no link.
			Feld<LinkLabel>(seite, "LinkLabelLoadLizenz").GetType().GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Feld<LinkLabel>(seite, "LinkLabelLoadLizenz"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
			Assert.Equal("Dieses Programm wurde unrechtsmäßig erworben.", Feld<Label>(seite, "LabelLizenznehmer1").Text);

			// Renewing applies to the selected company, so the only company in the list is
			// selected first.
			Feld<ListView>(seite, "ListViewFirmen").Items[0].Selected = true;
			Feld<LinkLabel>(seite, "LinkLabelLizenzErneuern").GetType().GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Feld<LinkLabel>(seite, "LinkLabelLizenzErneuern"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
			// The file's text is stored unchanged in the company's Lizenz column.
			Assert.Equal("kein Schlüssel", (string)db.Scalar("SELECT Lizenz FROM master_firmen"));
			Assert.False(db.MasterDaten.Firmen.Single().Lizenz.Lizenziert);
			File.Delete(datei);
		}

		[Fact]
		public void UsersAreAddedChangedAndDeletedButAdministratorStays()
		{
			ControlBase seite = Seite("Benutzer");
			TextBox name = Feld<TextBox>(seite, "TextBoxBenutzername"), passwort = Feld<TextBox>(seite, "TextBoxPassword");
			name.Text = "Meier"; passwort.Text = "eins";
			Befehl("Neuer Benutzer");
			// Only the password changes; saving updates the user just created, which is still the
			// page's current user.
			passwort.Text = "zwei";
			Befehl("Speichern");
			Assert.Equal("zwei", (string)db.Scalar("SELECT Passwort FROM master_benutzer WHERE Benutzername = 'Meier'"));
			// After this delete, the first list item is selected, renamed and saved, then deleted
			// again; whichever user each step hits, only Administrator may remain.
			Befehl("Benutzer löschen");
			ListView liste = Feld<ListView>(seite, "ListViewBenutzer");
			liste.Items[0].Selected = true;
			name.Text = "Chef";
			Befehl("Speichern");
			Befehl("Benutzer löschen");
			Assert.Equal(new[] { "Administrator" }, db.MasterDaten.Benutzer.Select(b => b.Benutzername));
		}

		[Fact]
		public void BackupFilesAreListedWrittenRestoredAndDeleted()
		{
			// A GUID in the folder name keeps runs apart; the folder must exist before the backup
			// is written into it.
			string ordner = Path.Combine(Path.GetTempPath(), "mlsoft-sicherung-" + Guid.NewGuid());
			Directory.CreateDirectory(ordner);
			ControlBase seite = Seite("Sicherung");
			Feld<TextBox>(seite, "TextBoxSicherungspfad").Text = ordner;
			Feld<TextBox>(seite, "TextBoxFilename").Text = "test.bak";
			Befehl("Sichern");
			ListView liste = Feld<ListView>(seite, "ListViewSicherungen");
			Assert.Equal("test.bak", liste.Items.Cast<ListViewItem>().Single().Text);

			// Added after the backup, so a successful restore must remove this user again.
			db.MasterDaten.AddBenutzer("Nach der Sicherung", "x");
			Feld<TextBox>(seite, "TextBoxSicherungspfad").Text = ordner;   // the folder typed without its separator
			Befehl("Wiederherstellen");
			Assert.Equal(new[] { "Administrator" }, db.MasterDaten.Benutzer.Select(b => b.Benutzername));

			// Restoring a file that does not exist must report a message that names the file.
			Feld<TextBox>(seite, "TextBoxFilename").Text = "fehlt.bak";
			Befehl("Wiederherstellen");
			Assert.Contains(antworten.Meldungen, m => m.Contains("fehlt.bak"));

			// Selecting the backup in the list copies its name back into the file name box.
			liste.Items[0].Selected = true;
			Application.DoEvents();
			Assert.Equal("test.bak", Feld<TextBox>(seite, "TextBoxFilename").Text);
			Assert.Equal(1, liste.SelectedItems.Count);
			Feld<TextBox>(seite, "TextBoxSicherungspfad").Text = ordner;
			Befehl("Löschen");
			// Deleting removes the backup file itself, which leaves the folder empty so the
			// non-recursive Directory.Delete succeeds.
			Assert.Empty(Directory.GetFiles(ordner));
			Directory.Delete(ordner);
		}
	}
}
