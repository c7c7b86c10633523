// Stand-in for Microsoft SQL Server's command-line tool sqlcmd: runs a T-SQL script file (batches separated
// by GO lines) through the stand-in client. Usage: SqlServerStandIn.exe -S server -U login -P password [-d database] -i file
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
	public static class Sqlcmd
	{
		public static int Main(string[] args)
		{
			string Arg(string flag) { int i = Array.IndexOf(args, flag); return i >= 0 && i + 1 < args.Length ? args[i + 1] : null; }
			string cs = "server=" + (Arg("-S") ?? "localhost") + ";user id=" + Arg("-U") + ";password=" + Arg("-P")
				+ (Arg("-d") != null ? ";database=" + Arg("-d") : "");
			try
			{
				using (var c = new SqlConnection(cs))
				{
					c.Open();
					foreach (string batch in Regex.Split(File.ReadAllText(Arg("-i")), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
						if (batch.Trim().Length > 0)
							new SqlCommand(batch, c).ExecuteNonQuery();
				}
				return 0;
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				return 1;
			}
		}
	}
}
