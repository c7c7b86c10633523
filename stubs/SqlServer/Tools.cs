// Stand-in for Microsoft SQL Server: BACKUP DATABASE and RESTORE DATABASE, done with PostgreSQL's pg_dump and pg_restore.
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
	internal static class Tools
	{
		/// <summary>
		/// Only the statement up to the quoted path is matched, so any WITH clause after it is
		/// ignored, unlike SQL Server, which applies such options.
		/// </summary>
		private static readonly Regex Backup = new Regex(@"^\s*BACKUP\s+DATABASE\s+\[?([^\]\s]+)\]?\s+TO\s+DISK\s*=\s*N?'((?:[^']|'')*)'", RegexOptions.IgnoreCase);
		private static readonly Regex Restore = new Regex(@"^\s*RESTORE\s+DATABASE\s+\[?([^\]\s]+)\]?\s+FROM\s+DISK\s*=\s*N?'((?:[^']|'')*)'", RegexOptions.IgnoreCase);

		/// <summary>The action for a BACKUP or RESTORE statement, or null for any other command.</summary>
		public static Action Match(string sql, SqlConnection c)
		{
			Match m = Backup.Match(sql);
			if (m.Success)
				return () => Run(c, "pg_dump", "-Fc -f \"" + File(m) + "\" \"" + m.Groups[1].Value.ToLowerInvariant() + "\"");
			m = Restore.Match(sql);
			if (m.Success)
				return () =>
				{
					if (!System.IO.File.Exists(File(m))) throw new SqlException(new Exception("Cannot open backup device '" + File(m) + "'. Operating system error 2 (The system cannot find the file specified.)."));
					Run(c, "pg_restore", "--clean --if-exists --no-owner --single-transaction -d \"" + m.Groups[1].Value.ToLowerInvariant() + "\" \"" + File(m) + "\"");
				};
			return null;
		}

		private static string File(Match m) => m.Groups[2].Value.Replace("''", "'");

		private static void Run(SqlConnection c, string tool, string args)
		{
			var psi = new ProcessStartInfo(tool, "-h " + c.Host + " -p " + c.Port + " -U \"" + c.User + "\" " + args)
			{ UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
			psi.EnvironmentVariables["PGPASSWORD"] = c.Password;
			using (Process p = Process.Start(psi))
			{
				string err = p.StandardError.ReadToEnd();
				p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				if (p.ExitCode != 0) throw new SqlException(new Exception(tool + ": " + err.Trim()));
			}
		}
	}
}
