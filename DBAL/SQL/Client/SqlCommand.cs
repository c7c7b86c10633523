/*
 * Exposes the base command's connection and transaction through the IDbConnection and
 * IDbTransaction interfaces. The setters cast, so a value that does not derive from DbConnection
 * or DbTransaction throws InvalidCastException.
 */
using System;
using System.Data;
using System.Data.Common;

namespace DBAL.SQL.Client
{
	/// <summary>
	/// SQL-Befehl auf einer ServerConnection oder SqlConnection.
	/// </summary>
	public class SqlCommand : global::SqlServerStandIn.SqlCommand
	{
		public SqlCommand()
		{
		}

		public SqlCommand(string CommandText, IDbConnection Connection) : base(CommandText)
		{
			this.Connection = Connection;
		}

		public new IDbConnection Connection
		{
			get { return base.Connection; }
			set { base.Connection = (DbConnection)value; }
		}

		public new IDbTransaction Transaction
		{
			get { return base.Transaction; }
			set { base.Transaction = (DbTransaction)value; }
		}
	}
}
