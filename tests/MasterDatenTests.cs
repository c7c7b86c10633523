/*
 * Checks MasterDaten on a master database that MasterDatenbank creates anew for each test,
 * starting with one user, Administrator, and no companies or tables. Tests change users, tables,
 * companies and the licence through MasterDaten, then check the outcome through its lists or
 * through plain SQL on the master tables and sysobjects.
 */
using System;
using System.Linq;
using System.Reflection;
using DAL.Masterdaten;
using Xunit;

namespace MLSoft.Tests
{
	public class MasterDatenTests : IDisposable
	{
		/// <summary>
		/// A new instance per test means a new master database per test.
		/// </summary>
		private readonly MasterDatenbank db = new MasterDatenbank();
		public void Dispose() { db.Dispose(); }

		[Fact]
		public void ReadsCompaniesUsersTablesAndVersion()
		{
			MasterDaten md = db.MasterDaten;
			Assert.Empty(md.Firmen);
			Assert.Empty(md.Tabellen);
			Assert.Equal(new[] { "Administrator" }, md.Benutzer.Select(b => b.Benutzername));
			Assert.Equal("2.3.1.1", md.Version.Version);
			Assert.Equal(3, md.Version.Minor);
		}

		[Fact]
		public void AddsChangesAndDeletesUsers()
		{
			MasterDaten md = db.MasterDaten;
			BenutzerItemView neu = md.AddBenutzer("Meier", "geheim");
			Assert.NotNull(neu);
			// Adding a user name that already exists returns null instead of a second user.
			Assert.Null(md.AddBenutzer("Meier", "anders"));

			md.UpdateBenutzer(neu.ID, "Müller", "neu");
			Assert.Equal("neu", (string)db.Scalar("SELECT Passwort FROM master_benutzer WHERE Benutzername = 'Müller'"));

			// as the Benutzer page does, the list is read before each change
			BenutzerItemView admin = md.Benutzer.Single(b => b.Benutzername == "Administrator");
			md.UpdateBenutzer(admin.ID, "Chef", "pw");
			Assert.NotEmpty(md.Benutzer);
			md.DeleteBenutzer(admin.ID);
			Assert.NotEmpty(md.Benutzer);
			md.DeleteBenutzer(neu.ID);
			// After both users are deleted, the list holds a single Administrator whose password
			// is pw, the one given to Chef.
			Assert.Equal(new[] { "Administrator" }, md.Benutzer.Select(b => b.Benutzername));
			Assert.Equal("pw", md.Benutzer[0].Passwort);
		}

		[Fact]
		public void AddsTablesAndCompaniesWithTheirTables()
		{
			MasterDaten md = db.MasterDaten;
			TabellenItemView kon = md.AddKonstantentabelle("Konstanten");
			TabellenItemView adr = md.AddAdresstabelle("Adressen", kon);
			TabellenItemView art = md.AddArtikeltabelle("Artikel", kon);
			// The tables are listed in this type order, not in the order they were added.
			Assert.Equal(new[] { TabellenTyp.Adressen, TabellenTyp.Artikel, TabellenTyp.Konstanten }, md.Tabellen.Select(t => t.Typ).ToArray());

			BenutzerItemView admin = md.Benutzer[0];
			FirmaItemView f1 = md.AddFirma("Muster GmbH", kon, adr, art, admin, 0);
			FirmaItemView f2 = md.AddFirma("Zweite AG", kon, adr, art, admin, 0);
			// Prefixes are numbered Firma1 and Firma2 in creation order, and the text-block table
			// is the article table's name plus _Textbausteine.
			Assert.Equal("Firma1", f1.TabellenPräfix);
			Assert.Equal("Firma2", f2.TabellenPräfix);
			Assert.Equal("Artikel_Textbausteine", f2.Textbausteintabelle);
			Assert.Equal(new[] { "Muster GmbH", "Zweite AG" }, md.Firmen.Select(f => f.Bezeichnung).OrderBy(s => s));
			// sysobjects is searched for the lower-case names.
			foreach (string table in new[] { "Konstanten", "Adressen", "Adressen_Ansprechpartner", "Artikel", "Artikel_Textbausteine", "Firma2_Rechnungsjournal", "Firma2_Berechtigungen" })
				Assert.Equal(1, (int)db.Scalar("SELECT COUNT(*) FROM sysobjects WHERE name = '" + table.ToLowerInvariant() + "'"));
			Assert.Equal("Administrator", (string)db.Scalar("SELECT Benutzername FROM Firma2_Berechtigungen"));
		}

		[Fact]
		public void TransfersALicenceStringThatIsNoValidKey()
		{
			MasterDaten md = db.MasterDaten;
			TabellenItemView kon = md.AddKonstantentabelle("Konstanten");
			FirmaItemView firma = md.AddFirma("Muster GmbH", kon, md.AddAdresstabelle("Adressen", kon), md.AddArtikeltabelle("Artikel", kon), md.Benutzer[0], 0);
			Assert.False(firma.Lizenz.Lizenziert);

			// The company list is read before the update, as the user case above reads its list
			// before each change.
			md.Firmen.ToArray();
			md.UpdateLizenz(firma, "kein gültiger Schlüssel");

			FirmaItemView gelesen = md.Firmen.Single();
			// A string that is not a valid key blanks Bezeichnung and sets the licence texts
			// asserted below.
			Assert.Equal("", gelesen.Bezeichnung);
			Assert.Equal("Dieses Programm wurde unrechtsmäßig erworben.", gelesen.Lizenz.Lizenznehmer);
			Assert.False(gelesen.Lizenz.Lizenziert);
			Assert.Equal("Die Lizenz ist abgelaufen.", gelesen.Lizenz.LizenzText);
		}

		[Fact]
		public void TableVersionIsMinusOneUntilRecorded()
		{
			// -1 for a table without a version row; 7 once that row exists.
			Assert.Equal(-1, db.MasterDaten.TabellenVersion("Konstanten"));
			db.Server.ExecuteSQLQuery("INSERT INTO master_tabellenversionen (Tabellenname, Version) VALUES ('Konstanten', 7)");
			Assert.Equal(7, db.MasterDaten.TabellenVersion("Konstanten"));
		}
	}
}
