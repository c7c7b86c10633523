// Stand-in for Microsoft SQL Server: runs a T-SQL batch with variables (DECLARE, SET, SELECT @x = ...), IF/ELSE,
// BEGIN/END, RETURN and EXEC sp_rename on the client, statement by statement, handing each plain statement to
// PostgreSQL with the variables as parameters. Result sets are collected as tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;
using NpgsqlTypes;
using static SqlServerStandIn.TSqlRewriter;

namespace SqlServerStandIn
{
	internal class Batch
	{
		private readonly NpgsqlConnection _Connection;
		private readonly List<NpgsqlParameter> _Parameters;
		private readonly int _Timeout;
		private readonly Dictionary<string, NpgsqlParameter> _Variables = new Dictionary<string, NpgsqlParameter>(StringComparer.OrdinalIgnoreCase);
		public readonly List<DataTable> Results = new List<DataTable>();
		public int RecordsAffected = -1;
		private bool _Returned;

		public Batch(NpgsqlConnection connection, List<NpgsqlParameter> parameters, int timeout)
		{
			_Connection = connection; _Parameters = parameters; _Timeout = timeout;
		}

		public void Run(List<Statement> statements)
		{
			foreach (Statement st in statements)
			{
				if (_Returned) return;
				if (st.Condition != null)
				{
					if (!st.Condition.Any(Significant)) Run(st.Then);
					else if (Convert.ToInt32(Scalar(Tokenize("CASE WHEN ").Concat(st.Condition).Concat(Tokenize(" THEN 1 ELSE 0 END")).ToList())) == 1)
						Run(st.Then);
					else if (st.Else != null) Run(st.Else);
					continue;
				}
				Execute(st.Tokens.Where(t => t.Kind != Kind.Comment).ToList());
			}
		}

		private void Execute(List<Token> s)
		{
			int i = Next(s, -1);
			Token first = s[i];
			// PRINT is dropped here without sending its text, whereas SQL Server returns it to the
			// client as an informational message.
			if (first.Is("PRINT")) return;
			if (first.Is("RETURN")) { _Returned = true; return; }
			if (first.Is("DECLARE"))
			{
				foreach (List<Token> decl in Split(s.Skip(i + 1).ToList()).Where(p => p.Any(Significant)))
				{
					int n = Next(decl, -1), t = Next(decl, n);
					if (t < decl.Count && decl[t].Is("AS")) t = Next(decl, t);
					int eq = decl.FindIndex(x => x.Text == "=");
					var p = new NpgsqlParameter(decl[n].Text.TrimStart('@'), DBNull.Value) { NpgsqlDbType = TypeOf(decl[t]) };
					_Variables[decl[n].Text] = p;
					if (eq > 0) p.Value = Value(Scalar(decl.Skip(eq + 1).ToList()));
				}
				return;
			}
			if (first.Is("SET"))
			{
				int v = Next(s, i);
				// SET NOCOUNT and other session options are ignored here instead of being applied
				// as SQL Server does.
				if (s[v].Kind != Kind.Param) return;   // SET NOCOUNT ON, SET DATEFORMAT ... are session options
				_Variables[s[v].Text].Value = Value(Scalar(s.Skip(Next(s, v) + 1).ToList()));
				return;
			}
			if (first.Is("EXEC", "EXECUTE") && s[Next(s, i)].Text.Equals("sp_xml_preparedocument", StringComparison.OrdinalIgnoreCase))
			{
				// the handle keeps the document's text; OPENXML reads it with XMLTABLE
				var names = s.Where(t => t.Kind == Kind.Param).Select(t => t.Text).ToList();
				// The handle variable holds the document's text itself here, whereas SQL Server's
				// sp_xml_preparedocument returns an integer handle.
				_Variables[names[0]] = new NpgsqlParameter(names[0].TrimStart('@'), Value(ValueOf(names[1]))) { NpgsqlDbType = NpgsqlDbType.Text };
				return;
			}
			// Does nothing here, whereas SQL Server frees the document prepared for that handle.
			if (first.Is("EXEC", "EXECUTE") && s[Next(s, i)].Text.Equals("sp_xml_removedocument", StringComparison.OrdinalIgnoreCase)) return;
			if (first.Is("EXEC", "EXECUTE") && s[Next(s, i)].Text.Equals("sp_rename", StringComparison.OrdinalIgnoreCase))
			{
				var args = s.Where(t => t.Kind == Kind.String).Select(t => t.Text).ToList();
				string[] from = args[0].Split('.');
				string sql = args.Count > 2 && args[2].Equals("COLUMN", StringComparison.OrdinalIgnoreCase) || from.Length > 1
					? "ALTER TABLE " + Q(from[0]) + " RENAME COLUMN " + Q(from[1]) + " TO " + Q(args[1])
					: "ALTER TABLE " + Q(from[0]) + " RENAME TO " + Q(args[1]);
				Query(sql);
				return;
			}
			if (first.Is("SELECT") && IsAssignment(s, i))
			{
				var items = Split(SelectList(s, i, out List<Token> rest)).Where(p => p.Any(Significant)).ToList();
				var targets = new List<string>();
				var select = Tokenize("SELECT ");
				foreach (List<Token> item in items)
				{
					int eq = item.FindIndex(x => x.Text == "=");
					targets.Add(item[Next(item, -1)].Text);
					if (select.Count > 2) select.Add(new Token(Kind.Symbol, ","));
					select.AddRange(item.Skip(eq + 1));
				}
				DataTable t = Query(RewriteStatement(select.Concat(rest).ToList()));
				if (t != null && t.Rows.Count > 0)
					for (int k = 0; k < targets.Count; k++)
						_Variables[targets[k]].Value = Value(t.Rows[t.Rows.Count - 1][k]);
				return;
			}
			DataTable result = Query(RewriteStatement(s));
			if (result != null) Results.Add(result);
		}

		private object ValueOf(string name)
		{
			if (_Variables.TryGetValue(name, out NpgsqlParameter v)) return v.Value;
			NpgsqlParameter p = _Parameters.FirstOrDefault(x => string.Equals(x.ParameterName.TrimStart('@'), name.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
			return p == null ? null : p.Value;
		}

		private static string Q(string name) => "\"" + name.Trim('[', ']').ToLowerInvariant() + "\"";

		private static object Value(object v) => v is long l && l >= int.MinValue && l <= int.MaxValue ? (int)l : (v ?? DBNull.Value);

		private static NpgsqlDbType TypeOf(Token t)
		{
			switch (t.Text.ToUpperInvariant())
			{
				case "UNIQUEIDENTIFIER": return NpgsqlDbType.Uuid;
				case "INT": case "INTEGER": case "SMALLINT": case "TINYINT": return NpgsqlDbType.Integer;
				case "BIGINT": return NpgsqlDbType.Bigint;
				case "BIT": return NpgsqlDbType.Boolean;
				// DECIMAL, NUMERIC and MONEY variables hold doubles here, where SQL Server keeps
				// exact decimal values.
				case "FLOAT": case "REAL": case "MONEY": case "DECIMAL": case "NUMERIC": return NpgsqlDbType.Double;
				case "DATETIME": case "SMALLDATETIME": case "DATE": return NpgsqlDbType.Timestamp;
				default: return NpgsqlDbType.Text;
			}
		}

		/// <summary>The select list after SELECT at index i, and the rest of the statement (FROM ...).</summary>
		private static List<Token> SelectList(List<Token> s, int i, out List<Token> rest)
		{
			int depth = 0, k;
			for (k = i + 1; k < s.Count; k++)
			{
				if (s[k].Text == "(") depth++;
				if (s[k].Text == ")") depth--;
				if (depth == 0 && s[k].Is("FROM", "WHERE", "ORDER", "GROUP")) break;
			}
			rest = s.Skip(k).ToList();
			return s.GetRange(i + 1, k - i - 1);
		}

		private object Scalar(List<Token> expr)
		{
			DataTable t = Query(RewriteStatement(Tokenize("SELECT ").Concat(expr).ToList()));
			return t != null && t.Rows.Count > 0 ? t.Rows[0][0] : null;
		}

		private DataTable Query(string sql)
		{
			using (var cmd = new NpgsqlCommand(sql, _Connection) { CommandTimeout = _Timeout })
			{
				foreach (NpgsqlParameter p in _Parameters) cmd.Parameters.Add(p.Clone());
				foreach (var v in _Variables) if (sql.IndexOf(v.Key, StringComparison.OrdinalIgnoreCase) >= 0) cmd.Parameters.Add(v.Value.Clone());
				try
				{
					using (var r = new SqlDataReader(cmd.ExecuteReader()))
					{
						if (r.FieldCount == 0) { RecordsAffected = r.RecordsAffected; return null; }
						return Table(r);
					}
				}
				catch (PostgresException ex)
				{
					throw new SqlException(new Exception(ex.MessageText + " (" + ex.SqlState + ")\n" + sql, ex));
				}
			}
		}

		/// <summary>A result set as a table, with SQL Server's .NET types; repeated column names are numbered.</summary>
		internal static DataTable Table(SqlDataReader r)
		{
			var t = new DataTable();
			for (int c = 0; c < r.FieldCount; c++)
			{
				string name = r.GetName(c), unique = name;
				for (int n = 1; t.Columns.Contains(unique); n++) unique = name + n;
				t.Columns.Add(unique, r.GetFieldType(c));
			}
			var values = new object[r.FieldCount];
			while (r.Read()) { r.GetValues(values); t.Rows.Add(values); }
			return t;
		}
	}
}
