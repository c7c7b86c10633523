// Stand-in for Microsoft SQL Server's client (System.Data.SqlClient.SqlConnection): opens a PostgreSQL
// connection through Npgsql and installs the compatibility objects in its database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Npgsql;

namespace SqlServerStandIn
{
	public class SqlConnection : DbConnection
	{
		private string _ConnectionString = "";
		internal NpgsqlConnection Npgsql;
		internal string Host, User, Password;
		internal int Port;

		public SqlConnection() { }
		public SqlConnection(string connectionString) { ConnectionString = connectionString; }

		public override string ConnectionString
		{
			get { return _ConnectionString; }
			set { _ConnectionString = value ?? ""; Npgsql = null; }
		}

		/// <summary>SQL Server's connection string turned into Npgsql's: server "host[,port][\instance]", login, database.</summary>
		private string TranslateConnectionString()
		{
			var sql = new DbConnectionStringBuilder { ConnectionString = _ConnectionString };
			string Get(params string[] keys) { foreach (var k in keys) if (sql.ContainsKey(k)) return sql[k].ToString(); return null; }
			string server = Get("server", "data source", "address") ?? "localhost";
			// Any instance name after a backslash is dropped, where the real client finds a named
			// instance through the SQL Server Browser service.
			server = server.Split('\\')[0].Trim();
			if (server.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase)) server = server.Substring(4);
			string[] hp = server.Split(',');
			Host = hp[0].Trim();
			if (Host == "." || Host == "" || Host.Equals("(local)", StringComparison.OrdinalIgnoreCase)) Host = "localhost";
			// The real client reads no such environment variable; here it gives the port when the
			// server names none, ahead of the 1433 default.
			string envPort = Environment.GetEnvironmentVariable("MLSOFT_SQL_PORT");
			Port = hp.Length > 1 ? int.Parse(hp[1].Trim()) : (envPort != null ? int.Parse(envPort) : 1433);
			User = Get("user id", "uid", "user") ?? "";
			Password = Get("password", "pwd") ?? "";
			var pg = new NpgsqlConnectionStringBuilder
			{
				Host = Host, Port = Port, Username = User, Password = Password,
				Timeout = Math.Min(1024, int.Parse(Get("connect timeout", "connection timeout") ?? "15")),
				Options = "-c DateStyle=ISO,DMY -c lc_messages=C",
				Pooling = false, Enlist = false,
			};
			string db = Get("database", "initial catalog");
			if (!string.IsNullOrEmpty(db)) pg.Database = db.ToLowerInvariant();
			return pg.ConnectionString;
		}

		public override void Open()
		{
			if (Npgsql == null) Npgsql = new NpgsqlConnection(TranslateConnectionString());
			// An open connection returns here, where the real SqlConnection throws
			// InvalidOperationException.
			if (Npgsql.State == ConnectionState.Open) return;
			try { Npgsql.Open(); }
			catch (PostgresException ex) { throw new SqlException(ex); }
			InstallCompatibility();
		}

		/// <summary>
		/// Installs the compatibility objects into the database when they are missing or older than this stand-in's
		/// (statement by statement: objects that exist already stay).
		/// </summary>
		private void InstallCompatibility()
		{
			string script = new StreamReader(typeof(SqlConnection).Assembly.GetManifestResourceStream("SqlServerStandIn.Compatibility.sql")).ReadToEnd();
			string version = script.Length + "." + script.GetHashCode();
			using (var cmd = new NpgsqlCommand("SELECT to_regprocedure('standin_compatibility()') IS NOT NULL", Npgsql))
				if ((bool)cmd.ExecuteScalar())
					using (var installed = new NpgsqlCommand("SELECT standin_compatibility()", Npgsql))
						if ((string)installed.ExecuteScalar() == version) return;
			foreach (string statement in script.Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
			{
				try { using (var cmd = new NpgsqlCommand(statement, Npgsql)) cmd.ExecuteNonQuery(); }
				catch (PostgresException ex) when (ex.SqlState == "42710" || ex.SqlState == "42723" || ex.SqlState == "42P07") { }
			}
			using (var cmd = new NpgsqlCommand("CREATE OR REPLACE FUNCTION standin_compatibility() RETURNS text LANGUAGE sql AS $$SELECT '" + version + "'::text$$", Npgsql))
				cmd.ExecuteNonQuery();
		}

		public override void Close() { Npgsql?.Close(); }
		public override ConnectionState State => Npgsql?.State ?? ConnectionState.Closed;
		public override string Database => Npgsql?.Database;
		/// <summary>
		/// Only the host, where the real property gives the data source as written, port and
		/// instance included.
		/// </summary>
		public override string DataSource => Host;
		public override string ServerVersion => Npgsql?.ServerVersion;

		public override void ChangeDatabase(string databaseName)
		{
			var b = new DbConnectionStringBuilder { ConnectionString = _ConnectionString };
			b["database"] = databaseName;
			bool open = State == ConnectionState.Open;
			Close();
			ConnectionString = b.ConnectionString;
			if (open) Open();
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			return new SqlTransaction(this, Npgsql.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.ReadCommitted : isolationLevel));
		}

		protected override DbCommand CreateDbCommand() { return new SqlCommand { Connection = this }; }

		protected override void Dispose(bool disposing)
		{
			if (disposing) Npgsql?.Dispose();
			base.Dispose(disposing);
		}
	}

	public class SqlTransaction : DbTransaction
	{
		private readonly SqlConnection _Connection;
		internal readonly NpgsqlTransaction Npgsql;
		internal SqlTransaction(SqlConnection connection, NpgsqlTransaction transaction) { _Connection = connection; Npgsql = transaction; }
		protected override DbConnection DbConnection => _Connection;
		public override IsolationLevel IsolationLevel => Npgsql.IsolationLevel;
		public override void Commit() { Npgsql.Commit(); }
		public override void Rollback() { Npgsql.Rollback(); }
	}

	/// <summary>The error SQL Server's client throws; carries PostgreSQL's message.</summary>
	public class SqlException : DbException
	{
		/// <summary>
		/// The real SqlException has no public constructor; this one wraps any exception, taking
		/// its message.
		/// </summary>
		public SqlException(Exception inner) : base(inner.Message, inner) { }
	}
}
