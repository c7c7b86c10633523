/*
 * Builds its connection string from the assigned Info, stores the opened database name on that
 * Info, and runs statements or GO-separated scripts as new commands on itself.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace DBAL
{
	/// <summary>
	/// Verbindung zum SQL Server, angemeldet mit ServerConnectionInfo; ohne Datenbankangabe
	/// landet sie in der Standarddatenbank der Anmeldung.
	/// </summary>
	public class ServerConnection : SQL.Client.SqlConnection
	{
		private ServerConnectionInfo _Info;

		public ServerConnection()
		{
		}

		public ServerConnection(SQL.Client.SqlConnection Connection) : base(Connection.ConnectionString)
		{
		}

		public ServerConnectionInfo Info
		{
			get { return this._Info; }
			set
			{
				this._Info = value;
				// Assigning Info replaces the whole connection string; the value and its LoginInfo
				// must not be null here.
				this.ConnectionString = "server=" + QuoteValue(value.Server) + ";user id=" + QuoteValue(value.LoginInfo.LoginName) + ";password=" + QuoteValue(value.LoginInfo.Password);
			}
		}

		internal static string QuoteValue(string Value)
		{
			// Trims the value, wraps it in double quotes and doubles any inner quotes, so ab"c
			// becomes "ab""c"; null is treated as empty.
			return "\"" + (Value ?? "").Trim().Replace("\"", "\"\"") + "\"";
		}

		public override void Open()
		{
			try
			{
				base.Open();
				if (this._Info != null)
					this._Info._CurrentDatabase = this.Database;
			}
			catch (Exception ex)
			{
				// A failed open is first passed to the shared error handler, then rethrown
				// unchanged to the caller.
				ServerErrorProcessingBase.OnServerError(ex);
				throw;
			}
		}

		public Database CurrentDatabase
		{
			get { return new Database(this, this.Database); }
		}

		public object ExecuteScalar(string Statement)
		{
			return new SQL.Client.SqlCommand(Statement, this).ExecuteScalar();
		}

		public int ExecuteSQLQuery(string Statement)
		{
			return new SQL.Client.SqlCommand(Statement, this).ExecuteNonQuery();
		}

		/// <summary>
		/// Führt ein Skript aus, dessen Batches durch GO getrennt sind (allein oder am Ende einer Zeile).
		/// </summary>
		public void ExecuteSQLScript(string Script)
		{
			ExecuteSQLScript(Script, null);
		}

		public void ExecuteSQLScript(string Script, IDbTransaction Transaction)
		{
			// A trailing GO leaves an empty piece, which is skipped; each batch runs in the given
			// transaction, or without one when it is null.
			foreach (string Batch in Regex.Split(Script, @"(?:^|\s)GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
			{
				if (Batch.Trim().Length == 0)
					continue;
				SQL.Client.SqlCommand cmd = new SQL.Client.SqlCommand(Batch, this);
				cmd.Transaction = Transaction;
				cmd.ExecuteNonQuery();
			}
		}
	}
}
