/*
 * Parameter type whose constructors only pass their arguments to the base. The four-argument form
 * binds a source column, so an adapter's update fills the parameter from that column of the row.
 */
using System;
using System.Data;

namespace DBAL.SQL.Client
{
	/// <summary>
	/// Parameter eines SqlCommand.
	/// </summary>
	public class SqlParameter : global::SqlServerStandIn.SqlParameter
	{
		public SqlParameter()
		{
		}

		public SqlParameter(string ParameterName, object Value) : base(ParameterName, Value)
		{
		}

		public SqlParameter(string ParameterName, SqlDbType DbType) : base(ParameterName, DbType)
		{
		}

		public SqlParameter(string ParameterName, SqlDbType DbType, int Size) : base(ParameterName, DbType, Size)
		{
		}

		public SqlParameter(string ParameterName, SqlDbType DbType, int Size, string SourceColumn) : base(ParameterName, DbType, Size, SourceColumn)
		{
		}
	}
}
