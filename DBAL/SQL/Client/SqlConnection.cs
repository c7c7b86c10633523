using System;

namespace DBAL.SQL.Client
{
	/// <summary>
	/// Verbindung zum SQL Server.
	/// </summary>
	public class SqlConnection : global::SqlServerStandIn.SqlConnection
	{
		public SqlConnection()
		{
		}

		public SqlConnection(string ConnectionString) : base(ConnectionString)
		{
		}
	}
}
