/*
 * Tests database maintenance on a MasterDatenbank that each test instance creates and disposes.
 * One test shows that an update from an older stamped version recreates master_tabellenversionen
 * and stamps the program version. Another shows that an update of a database that is not older
 * throws, and a third that a backup file brings back the state from before a later change.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DAL.DatabaseUpdate;
using DAL.Masterdaten;
using Xunit;

namespace MLSoft.Tests
{
	public class DatabaseTests : IDisposable
	{
		private readonly MasterDatenbank db = new MasterDatenbank();
		public void Dispose() { db.Dispose(); }

		/// <summary>
		/// Builds the program identity whose Version DatabaseUpdate compares with the version
		/// stamped in the database.
		/// </summary>
		private static AssemblyName Programm(string version)
		{
			return new AssemblyName("ML-Soft") { Version = new Version(version) };
		}

		[Fact]
		public void UpdateRunsTheScriptsOfNewerVersionsAndStampsTheVersion()
		{
			db.Server.ExecuteSQLQuery("DELETE FROM master_version INSERT INTO master_version (ID, Version, Datum) VALUES (NEWID(), '2.2.9.0', '01.02.2020') DROP TABLE master_tabellenversionen");
			MasterDaten md = new MasterDaten(db.Server.CurrentDatabase);
			Assert.Equal("2.2.9.0", md.Version.Version);

			new DatabaseUpdate(db.Server.CurrentDatabase, md, Programm("2.3.1.1")).PerformUpdate();

			Assert.Equal(1, (int)db.Scalar("SELECT COUNT(*) FROM sysobjects WHERE name = 'master_tabellenversionen'"));
			Assert.Equal("2.3.1.1", new MasterDaten(db.Server.CurrentDatabase).Version.Version);
		}

		[Fact]
		public void UpdateRefusesADatabaseThatIsNotOlder()
		{
			var du = new DatabaseUpdate(db.Server.CurrentDatabase, db.MasterDaten, Programm("2.3.1.1"));
			Exception ex = Assert.Throws<Exception>(() => du.PerformUpdate());
			Assert.Equal("Datenbankversion ist neuer als die Applikationsversion", ex.Message);
		}

		[Fact]
		public void BackupFileRestoresTheDatabase()
		{
			string file = Path.Combine(Path.GetTempPath(), "mlsoft-test.bak");
			db.Server.CurrentDatabase.Backup(file);
			// This user is added after the backup and must be gone once the restore is done.
			db.MasterDaten.AddBenutzer("Nach der Sicherung", "x");

			db.Server.CurrentDatabase.Restore(file);
			// Clear comes before Benutzer is read, so that the list reflects the restored
			// database.
			db.MasterDaten.Clear();

			Assert.Equal(new[] { "Administrator" }, db.MasterDaten.Benutzer.Select(b => b.Benutzername));
			// Restoring from a file that does not exist must throw.
			Assert.ThrowsAny<Exception>(() => db.Server.CurrentDatabase.Restore(file + ".fehlt"));
			File.Delete(file);
		}
	}
}
