// Stand-in for Microsoft SQL Server's client (System.Data.SqlClient.SqlCommand, SqlParameter, SqlDataAdapter):
// rewrites the T-SQL it is given for PostgreSQL and runs it through Npgsql, answering with SQL Server's .NET types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
	public class SqlCommand : DbCommand
	{
		private readonly SqlParameterCollection _Parameters = new SqlParameterCollection();
		private SqlConnection _Connection;

		public SqlCommand() { }
		public SqlCommand(string commandText) { CommandText = commandText; }
		public SqlCommand(string commandText, SqlConnection connection) { CommandText = commandText; _Connection = connection; }

		public override string CommandText { get; set; } = "";
		/// <summary>
		/// Defaults to 300 seconds here; SqlClient's SqlCommand defaults to 30.
		/// </summary>
		public override int CommandTimeout { get; set; } = 300;
		public override CommandType CommandType { get; set; } = CommandType.Text;
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.None;
		protected override DbConnection DbConnection { get { return _Connection; } set { _Connection = (SqlConnection)value; } }
		protected override DbParameterCollection DbParameterCollection => _Parameters;
		/// <summary>
		/// Stored but never handed to the Npgsql command made in Build, so commands do not run
		/// inside the transaction, unlike SqlClient.
		/// </summary>
		protected override DbTransaction DbTransaction { get; set; }
		/// <summary>
		/// Does nothing here, while SqlClient's Cancel tries to stop a running command.
		/// </summary>
		public override void Cancel() { }
		/// <summary>
		/// Does nothing here, while SqlClient may prepare the statement on the server.
		/// </summary>
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return new SqlParameter(); }

		private NpgsqlCommand Build(string sql)
		{
			if (_Connection == null) throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized.");
			if (_Connection.State != ConnectionState.Open) throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
			var cmd = new NpgsqlCommand(sql, _Connection.Npgsql) { CommandTimeout = CommandTimeout };
			foreach (SqlParameter p in _Parameters) cmd.Parameters.Add(p.ToNpgsql());
			return cmd;
		}

		private T Run<T>(Func<NpgsqlCommand, T> run, Func<Batch, T> procedural)
		{
			var statements = TSqlRewriter.Parse(CommandText);
			bool interpret = TSqlRewriter.IsProcedural(statements);
			string sql = interpret ? CommandText : string.Join(";\n", statements.Select(st => TSqlRewriter.RewriteStatement(st.Tokens)));
			if (Environment.GetEnvironmentVariable("MLSOFT_SQL_TRACE") != null) Console.Error.WriteLine("T-SQL: " + CommandText + "\nPgSQL: " + (interpret ? "(interpreted)" : sql));
			try
			{
				if (interpret)
				{
					using (var cmd = Build(""))
					{
						var batch = new Batch(_Connection.Npgsql, cmd.Parameters.ToList(), CommandTimeout);
						batch.Run(statements);
						return procedural(batch);
					}
				}
				if (sql.Trim().Length == 0) return default(T);
				using (var cmd = Build(sql)) return run(cmd);
			}
			catch (PostgresException ex)
			{
				throw new SqlException(new Exception(ex.MessageText + " (" + ex.SqlState + ")\n" + (interpret ? CommandText : sql), ex));
			}
		}

		public override int ExecuteNonQuery()
		{
			var tool = Tools.Match(CommandText, _Connection);
			if (tool != null) { tool(); return -1; }
			return Run(c => c.ExecuteNonQuery(), b => b.RecordsAffected);
		}

		public override object ExecuteScalar()
		{
			using (var r = ExecuteDbDataReader(CommandBehavior.Default))
				do { if (r.FieldCount > 0) return r.Read() ? r.GetValue(0) : null; } while (r.NextResult());
			return null;
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			// KeyInfo is removed before reading, so the key-column information SqlClient adds to
			// the schema for that flag is not requested.
			return Run<DbDataReader>(c => new SqlDataReader(c.ExecuteReader(behavior & ~CommandBehavior.KeyInfo)),
				b => new DataTableReader(b.Results.Count > 0 ? b.Results.ToArray() : new[] { new DataTable() }));
		}
	}

	public class SqlParameter : DbParameter
	{
		private SqlDbType? _SqlDbType;
		public SqlParameter() { }
		public SqlParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }
		public SqlParameter(string parameterName, SqlDbType dbType) { ParameterName = parameterName; _SqlDbType = dbType; }
		public SqlParameter(string parameterName, SqlDbType dbType, int size) : this(parameterName, dbType) { Size = size; }
		public SqlParameter(string parameterName, SqlDbType dbType, int size, string sourceColumn) : this(parameterName, dbType, size) { SourceColumn = sourceColumn; }

		/// <summary>
		/// An unset type reads as Variant here; SqlClient infers it from Value and otherwise
		/// reports NVarChar.
		/// </summary>
		public SqlDbType SqlDbType { get { return _SqlDbType ?? SqlDbType.Variant; } set { _SqlDbType = value; } }
		/// <summary>
		/// Kept apart from SqlDbType here, so setting one doesn't change the other, as it does in
		/// SqlClient.
		/// </summary>
		public override DbType DbType { get; set; }
		/// <summary>
		/// Stored but ignored by ToNpgsql, so Output and ReturnValue parameters never get values
		/// back, unlike SqlClient.
		/// </summary>
		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; } = "";
		public override int Size { get; set; }
		public override string SourceColumn { get; set; } = "";
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
		public override object Value { get; set; }
		public override void ResetDbType() { _SqlDbType = null; }

		/// <summary>The value as SQL Server would convert it for the parameter's type.</summary>
		internal NpgsqlParameter ToNpgsql()
		{
			object v = Value ?? DBNull.Value;
			var p = new NpgsqlParameter(ParameterName.TrimStart('@'), v);
			switch (_SqlDbType)
			{
				case SqlDbType.UniqueIdentifier:
					p.NpgsqlDbType = NpgsqlDbType.Uuid;
					if (v is string s) p.Value = new Guid(s);
					break;
				case SqlDbType.Bit:
					p.NpgsqlDbType = NpgsqlDbType.Boolean;
					if (v != DBNull.Value && !(v is bool)) p.Value = Convert.ToInt64(v) != 0;
					break;
				case SqlDbType.Int: case SqlDbType.SmallInt: case SqlDbType.TinyInt:
					p.NpgsqlDbType = NpgsqlDbType.Integer;
					if (v != DBNull.Value) p.Value = Convert.ToInt32(v);
					break;
				// Money and Decimal are sent as doubles here, not as the exact decimals SQL Server
				// keeps.
				case SqlDbType.Float: case SqlDbType.Real: case SqlDbType.Money: case SqlDbType.Decimal:
					p.NpgsqlDbType = NpgsqlDbType.Double;
					if (v != DBNull.Value) p.Value = Convert.ToDouble(v);
					break;
				case SqlDbType.DateTime: case SqlDbType.SmallDateTime: case SqlDbType.Date:
					p.NpgsqlDbType = NpgsqlDbType.Timestamp;
					if (v is DateTime d) p.Value = DateTime.SpecifyKind(d, DateTimeKind.Unspecified);
					break;
				case SqlDbType.Image: case SqlDbType.VarBinary: case SqlDbType.Binary:
					p.NpgsqlDbType = NpgsqlDbType.Bytea;
					break;
				case null: case SqlDbType.Variant:
					if (v is string) p.NpgsqlDbType = NpgsqlDbType.Unknown;
					else if (v is DateTime d2) p.Value = DateTime.SpecifyKind(d2, DateTimeKind.Unspecified);
					else if (v is decimal m) p.Value = (double)m;
					break;
				default: // text types
					p.NpgsqlDbType = NpgsqlDbType.Unknown;
					if (v != DBNull.Value && !(v is string)) p.Value = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
					break;
			}
			return p;
		}
	}

	public class SqlParameterCollection : DbParameterCollection
	{
		private readonly List<SqlParameter> _List = new List<SqlParameter>();
		public override int Count => _List.Count;
		public override object SyncRoot => _List;
		public override int Add(object value) { _List.Add((SqlParameter)value); return _List.Count - 1; }
		public SqlParameter Add(SqlParameter value) { _List.Add(value); return value; }
		public SqlParameter AddWithValue(string name, object value) { return Add(new SqlParameter(name, value)); }
		public override void AddRange(Array values) { foreach (object v in values) Add(v); }
		public override void Clear() { _List.Clear(); }
		public override bool Contains(object value) { return _List.Contains(value as SqlParameter); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)_List).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return _List.GetEnumerator(); }
		public override int IndexOf(object value) { return _List.IndexOf(value as SqlParameter); }
		public override int IndexOf(string parameterName)
		{
			return _List.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), parameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
		}
		public override void Insert(int index, object value) { _List.Insert(index, (SqlParameter)value); }
		public override void Remove(object value) { _List.Remove(value as SqlParameter); }
		public override void RemoveAt(int index) { _List.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { _List.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return _List[index]; }
		protected override DbParameter GetParameter(string parameterName) { return _List[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { _List[index] = (SqlParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { _List[IndexOf(parameterName)] = (SqlParameter)value; }
	}

	public class SqlDataAdapter : DbDataAdapter
	{
		public SqlDataAdapter() { }
		public SqlDataAdapter(SqlCommand selectCommand) { SelectCommand = selectCommand; }
	}

	/// <summary>Answers with the .NET types SQL Server's client gives: int (and COUNT(*)) as Int32.</summary>
	public class SqlDataReader : DbDataReader
	{
		private readonly NpgsqlDataReader _Reader;
		internal SqlDataReader(NpgsqlDataReader reader) { _Reader = reader; }

		private static object Convert(object v)
		{
			// A 64-bit value that fits in 32 bits comes back as int here, unlike SqlClient, which
			// returns long for bigint columns.
			if (v is long l && l >= int.MinValue && l <= int.MaxValue) return (int)l;
			return v;
		}
		public override object this[int ordinal] => GetValue(ordinal);
		public override object this[string name] => GetValue(GetOrdinal(name));
		public override int Depth => _Reader.Depth;
		public override int FieldCount => _Reader.FieldCount;
		public override bool HasRows => _Reader.HasRows;
		public override bool IsClosed => _Reader.IsClosed;
		public override int RecordsAffected => _Reader.RecordsAffected;
		public override bool GetBoolean(int ordinal) => _Reader.GetBoolean(ordinal);
		public override byte GetByte(int ordinal) => _Reader.GetByte(ordinal);
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _Reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
		public override char GetChar(int ordinal) => _Reader.GetChar(ordinal);
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _Reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
		public override string GetDataTypeName(int ordinal) => _Reader.GetDataTypeName(ordinal);
		public override DateTime GetDateTime(int ordinal) => _Reader.GetDateTime(ordinal);
		public override decimal GetDecimal(int ordinal) => System.Convert.ToDecimal(_Reader.GetValue(ordinal));
		public override double GetDouble(int ordinal) => System.Convert.ToDouble(_Reader.GetValue(ordinal));
		public override IEnumerator GetEnumerator() => new DbEnumerator(this);
		public override Type GetFieldType(int ordinal)
		{
			Type t = _Reader.GetFieldType(ordinal);
			return t == typeof(long) ? typeof(int) : t;
		}
		public override float GetFloat(int ordinal) => _Reader.GetFloat(ordinal);
		public override Guid GetGuid(int ordinal) => _Reader.GetGuid(ordinal);
		public override short GetInt16(int ordinal) => _Reader.GetInt16(ordinal);
		public override int GetInt32(int ordinal) => System.Convert.ToInt32(_Reader.GetValue(ordinal));
		public override long GetInt64(int ordinal) => _Reader.GetInt64(ordinal);
		public override string GetName(int ordinal) => _Reader.GetName(ordinal);
		public override int GetOrdinal(string name) => _Reader.GetOrdinal(name);
		public override string GetString(int ordinal) => _Reader.GetString(ordinal);
		public override object GetValue(int ordinal) => Convert(_Reader.GetValue(ordinal));
		public override int GetValues(object[] values)
		{
			int n = _Reader.GetValues(values);
			for (int i = 0; i < n; i++) values[i] = Convert(values[i]);
			return n;
		}
		public override bool IsDBNull(int ordinal) => _Reader.IsDBNull(ordinal);
		public override bool NextResult() => _Reader.NextResult();
		public override bool Read() => _Reader.Read();
		public override DataTable GetSchemaTable()
		{
			DataTable t = _Reader.GetSchemaTable();
			if (t == null) return null;
			foreach (DataRow r in t.Rows)
			{
				if ((Type)r["DataType"] == typeof(long)) r["DataType"] = typeof(int);
				// Every column is reported writable here, while SqlClient reports each column's
				// actual read-only state.
				r["IsReadOnly"] = false;
			}
			return t;
		}
		public override void Close() { _Reader.Close(); }
		protected override void Dispose(bool disposing) { if (disposing) _Reader.Dispose(); base.Dispose(disposing); }
	}
}
