using System;
using System.IO;
using DBAL;
using DAL.Masterdaten;

namespace MLSoft.Tests
{
	/// <summary>
	/// A fresh master database for a test: the login mlsoft_test lands in its own database mlsoft_test,
	/// created anew on the stand-in server and filled with ML-Soft's master script.
	/// </summary>
	public class MasterDatenbank : IDisposable
	{
		/// <summary>
		/// The same name serves as role, password and database name.
		/// </summary>
		public static readonly string Login = Environment.GetEnvironmentVariable("MLSOFT_TEST_LOGIN") ?? "mlsoft_test";
		public readonly ServerConnection Server;
		public readonly MasterDaten MasterDaten;

		/// <summary>The repository's root: the folder above this source file's folder tests/.</summary>
		public static string RepoRoot
		{
			// CallerFilePath gives this file's path as it was when built. The repository must
			// still lie there when the tests run.
			get { return Path.GetDirectoryName(SourceFolder()); }
		}

		private static string SourceFolder([System.Runtime.CompilerServices.CallerFilePath] string file = "")
		{
			return Path.GetDirectoryName(file);
		}

		public MasterDatenbank()
		{
			using (var admin = new SqlServerStandIn.SqlConnection("server=localhost;user id=mlsoft;password=mlsoft;database=postgres"))
			{
				admin.Open();
				// FORCE ends connections left open by an earlier run. The database is dropped
				// before its owning role, and the role is created before the database it owns.
				foreach (string sql in new[] {
					"DROP DATABASE IF EXISTS " + Login + " WITH (FORCE)",
					"DROP ROLE IF EXISTS " + Login,
					"CREATE ROLE " + Login + " LOGIN SUPERUSER PASSWORD '" + Login + "'",
					"CREATE DATABASE " + Login + " OWNER " + Login })
					new SqlServerStandIn.SqlCommand(sql, admin).ExecuteNonQuery();
			}
			Server = new ServerConnection();
			Server.Info = new ServerConnectionInfo("localhost", new LoginInfo(Login, Login));
			Server.Open();
			// The master script is read from the repository, not from the build output.
			Server.CurrentDatabase.ExecuteSQLScript(File.ReadAllText(Path.Combine(RepoRoot, "013_Masterdaten/src/Masterdaten/SqlScripts/MasterDatabase.sql")));
			MasterDaten = new MasterDaten(Server.CurrentDatabase);
		}

		public object Scalar(string sql)
		{
			return Server.ExecuteScalar(sql);
		}

		public void Dispose()
		{
			// The database is left in place. The next constructor drops it.
			Server.Close();
		}
	}
}
