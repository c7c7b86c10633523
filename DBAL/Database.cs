/*
 * Names one database on a server connection and passes scripts and statements on to that
 * connection. Backup and restore build T-SQL with the database name in brackets and the path's
 * single quotes doubled.
 */
using System;
using System.Data;

namespace DBAL
{
	/// <summary>
	/// Eine Datenbank auf dem Server, erreicht über ihre ServerConnection.
	/// </summary>
	public class Database
	{
		private ServerConnection _ServerConnection;
		private string _Name;

		public Database(ServerConnection ServerConnection, string Name)
		{
			this._ServerConnection = ServerConnection;
			this._Name = Name;
		}

		public ServerConnection ServerConnection
		{
			get { return this._ServerConnection; }
		}

		public string Name
		{
			get { return this._Name; }
		}

		public void ExecuteSQLScript(string Script)
		{
			this._ServerConnection.ExecuteSQLScript(Script, null);
		}

		public void ExecuteSQLScript(string Script, IDbTransaction Transaction)
		{
			this._ServerConnection.ExecuteSQLScript(Script, Transaction);
		}

		public int ExecuteSQLQuery(string Statement)
		{
			return this._ServerConnection.ExecuteSQLQuery(Statement);
		}

		public int ExecuteSQLQuery(string Statement, IDbTransaction Transaction)
		{
			// Unlike the one-argument overload, this builds its own command so that it can join
			// the given transaction. It returns the affected row count.
			SQL.Client.SqlCommand cmd = new SQL.Client.SqlCommand(Statement, this._ServerConnection);
			cmd.Transaction = Transaction;
			return cmd.ExecuteNonQuery();
		}

		public void Backup(string PathFilename)
		{
			// WITH INIT overwrites earlier backup sets in the file. A path such as C:\it's.bak
			// becomes N'C:\it''s.bak'.
			this._ServerConnection.ExecuteSQLQuery("BACKUP DATABASE [" + this._Name + "] TO DISK = N'" + PathFilename.Replace("'", "''") + "' WITH INIT");
		}

		public void Restore(string PathFilename)
		{
			this._ServerConnection.ExecuteSQLQuery("RESTORE DATABASE [" + this._Name + "] FROM DISK = N'" + PathFilename.Replace("'", "''") + "' WITH REPLACE");
		}
	}
}
