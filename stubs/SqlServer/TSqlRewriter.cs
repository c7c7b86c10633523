// Stand-in for Microsoft SQL Server: rewrites the T-SQL forms that the program sends and PostgreSQL can't take
// as they stand. Identifiers are case-insensitive in SQL Server, so all of them are folded to lower case.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
	public static class TSqlRewriter
	{
		internal enum Kind { Word, Ident, String, Number, Param, Symbol, Space, Comment }

		internal class Token
		{
			public Kind Kind; public string Text;
			public Token(Kind kind, string text) { Kind = kind; Text = text; }
			public string Upper => Text.ToUpperInvariant();
			public bool Is(params string[] words) => Kind == Kind.Word && words.Contains(Upper);
			public override string ToString() => Text;
		}

		/// <summary>
		/// MONEY becomes floating point, losing the exact four-decimal fixed point of SQL Server's
		/// money; BIT becomes boolean, which PostgreSQL won't fill from a plain integer 0 or 1;
		/// ISNULL becomes coalesce, whose result type follows all its arguments, not the first one
		/// as ISNULL's does in SQL Server.
		/// </summary>
		private static readonly Dictionary<string, string> Types = new Dictionary<string, string>
		{
			{ "NVARCHAR", "varchar" }, { "NCHAR", "char" }, { "BIT", "boolean" }, { "MONEY", "double precision" },
			{ "SMALLMONEY", "double precision" }, { "FLOAT", "double precision" }, { "ISNULL", "coalesce" },
		};

		private static readonly HashSet<string> StatementStart = new HashSet<string>
		{ "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "EXEC", "EXECUTE", "TRUNCATE", "GRANT", "BACKUP", "RESTORE", "DECLARE", "SET", "PRINT", "RETURN" };

		internal static List<Token> Tokenize(string sql)
		{
			var list = new List<Token>();
			int i = 0, n = sql.Length;
			while (i < n)
			{
				char c = sql[i]; int start = i;
				if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(sql[i])) i++; list.Add(new Token(Kind.Space, sql.Substring(start, i - start))); }
				else if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; list.Add(new Token(Kind.Comment, sql.Substring(start, i - start))); }
				else if (c == '/' && i + 1 < n && sql[i + 1] == '*') { int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; list.Add(new Token(Kind.Comment, sql.Substring(start, i - start))); }
				else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
				{
					if (c != '\'') i++;
					int s = ++i;
					var sb = new StringBuilder();
					while (i < n) { if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') { sb.Append('\''); i += 2; continue; } break; } sb.Append(sql[i++]); }
					i++;
					// Every literal that fits the pattern is swapped, also one never used as a
					// date, whereas SQL Server swaps day and month only when it converts the text
					// to datetime under dmy; '2021-05-03' becomes '2021-03-05'.
					list.Add(new Token(Kind.String, DayMonth(sb.ToString())));
				}
				else if (c == '[' || c == '"')
				{
					char close = c == '[' ? ']' : '"';
					int e = sql.IndexOf(close, i + 1); if (e < 0) e = n;
					list.Add(new Token(Kind.Ident, sql.Substring(i + 1, e - i - 1))); i = e + 1;
				}
				else if (c == '@' && i + 1 < n && sql[i + 1] == '@') { i += 2; while (i < n && IsWordChar(sql[i])) i++; list.Add(new Token(Kind.Word, sql.Substring(start, i - start))); }
				else if (c == '@') { i++; while (i < n && IsWordChar(sql[i])) i++; list.Add(new Token(Kind.Param, sql.Substring(start, i - start))); }
				else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
				{
					// a number ends where a word begins ("!= 0BEGIN" is "!= 0 BEGIN"), except a hex number or an exponent
					bool hex = c == '0' && i + 1 < n && (sql[i + 1] == 'x' || sql[i + 1] == 'X');
					while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.' || (hex && char.IsLetterOrDigit(sql[i]))
						|| ((sql[i] == 'e' || sql[i] == 'E') && i + 1 < n && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
						|| ((sql[i] == '-' || sql[i] == '+') && (sql[i - 1] == 'e' || sql[i - 1] == 'E') && !hex))) i++;
					list.Add(new Token(Kind.Number, sql.Substring(start, i - start)));
				}
				else if (IsWordChar(c)) { while (i < n && IsWordChar(sql[i])) i++; list.Add(new Token(Kind.Word, sql.Substring(start, i - start))); }
				else
				{
					string two = i + 1 < n ? sql.Substring(i, 2) : null;
					if (two == "<>" || two == "!=" || two == ">=" || two == "<=" || two == "::") { list.Add(new Token(Kind.Symbol, two)); i += 2; }
					else { list.Add(new Token(Kind.Symbol, c.ToString())); i++; }
				}
			}
			return list;
		}

		private static readonly System.Text.RegularExpressions.Regex YearDayMonth = new System.Text.RegularExpressions.Regex(@"^(\d{4})-(\d{2})-(\d{2})( \d{2}:\d{2}:\d{2}(\.\d{1,3})?)?$");

		/// <summary>SQL Server's dmy (a German login) reads a datetime literal 'yyyy-dd-MM[ hh:mm:ss[.fff]]' as year, day, month.</summary>
		private static string DayMonth(string s)
		{
			var m = YearDayMonth.Match(s);
			return m.Success ? m.Groups[1].Value + "-" + m.Groups[3].Value + "-" + m.Groups[2].Value + m.Groups[4].Value : s;
		}

		private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#';

		private static string Quote(string ident)
		{
			string lower = ident.ToLowerInvariant();
			bool plain = lower.Length > 0 && (lower[0] == '_' || (lower[0] >= 'a' && lower[0] <= 'z'))
				&& lower.All(ch => ch == '_' || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9'));
			return plain ? lower : "\"" + lower.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>A statement of a batch: plain tokens, or IF with its THEN and ELSE statements.</summary>
		internal class Statement
		{
			public List<Token> Tokens = new List<Token>();
			public List<Token> Condition;
			public List<Statement> Then, Else;
		}

		internal static bool Significant(Token t) => t.Kind != Kind.Space && t.Kind != Kind.Comment;

		/// <summary>Splits a T-SQL batch into its statements (SQL Server needs no separator between them).</summary>
		internal static List<Statement> Statements(List<Token> tokens, ref int i, bool block)
		{
			var result = new List<Statement>();
			var cur = new Statement();
			int depth = 0, cases = 0;
			Token prev = null;
			while (i < tokens.Count)
			{
				Token t = tokens[i];
				if (t.Kind == Kind.Symbol && t.Text == "(") depth++;
				if (t.Kind == Kind.Symbol && t.Text == ")") depth--;
				if (t.Is("CASE")) cases++;
				if (depth == 0 && cases == 0 && (t.Is("END") || t.Is("ELSE")) && block) break;
				if (t.Is("END") && cases > 0) cases--;
				if (depth == 0 && t.Kind == Kind.Symbol && t.Text == ";") { result.Add(cur); cur = new Statement(); prev = null; i++; continue; }
				if (depth == 0 && t.Is("IF", "BEGIN") && (prev == null || !prev.Is("TABLE", "DATABASE", "ROLE", "VIEW", "FUNCTION", "INDEX", "COLUMN", "CONSTRAINT", "DOMAIN", "EXTENSION", "SCHEMA", "TYPE", "SEQUENCE", "OPERATOR", "USER")))
				{
					result.Add(cur); cur = new Statement();
					result.Add(t.Is("IF") ? ParseIf(tokens, ref i) : new Statement { Condition = new List<Token>(), Then = Block(tokens, ref i) });
					prev = null;
					continue;
				}
				if (depth == 0 && t.Kind == Kind.Word && StatementStart.Contains(t.Upper) && prev != null && StartsNew(cur.Tokens, prev, t))
				{ result.Add(cur); cur = new Statement(); }
				cur.Tokens.Add(t);
				if (Significant(t)) prev = t;
				i++;
			}
			result.Add(cur);
			return result.Where(s => s.Condition != null || s.Tokens.Any(Significant)).ToList();
		}

		/// <summary>BEGIN ... END, or a single statement.</summary>
		private static List<Statement> Block(List<Token> tokens, ref int i)
		{
			while (i < tokens.Count && !Significant(tokens[i])) i++;
			if (i < tokens.Count && tokens[i].Is("BEGIN"))
			{
				i++;
				var body = Statements(tokens, ref i, true);
				if (i < tokens.Count && tokens[i].Is("END")) i++;
				return body;
			}
			if (i < tokens.Count && tokens[i].Is("IF")) return new List<Statement> { ParseIf(tokens, ref i) };
			var single = new List<Token>();
			int depth = 0;
			while (i < tokens.Count)
			{
				Token t = tokens[i];
				if (t.Kind == Kind.Symbol && t.Text == "(") depth++;
				if (t.Kind == Kind.Symbol && t.Text == ")") depth--;
				if (depth == 0 && single.Any(Significant) && (t.Is("ELSE", "END", "IF", "BEGIN") || (t.Kind == Kind.Symbol && t.Text == ";")
					|| (t.Kind == Kind.Word && StatementStart.Contains(t.Upper) && StartsNew(single, single.Last(Significant), t)))) break;
				single.Add(t); i++;
			}
			if (i < tokens.Count && tokens[i].Text == ";") i++;
			return new List<Statement> { new Statement { Tokens = single } };
		}

		private static Statement ParseIf(List<Token> tokens, ref int i)
		{
			var st = new Statement { Condition = new List<Token>() };
			i++;
			int depth = 0;
			while (i < tokens.Count)
			{
				Token t = tokens[i];
				if (t.Kind == Kind.Symbol && t.Text == "(") depth++;
				if (t.Kind == Kind.Symbol && t.Text == ")") depth--;
				if (depth == 0 && st.Condition.Any(Significant) && (t.Is("BEGIN") || (t.Kind == Kind.Word && StatementStart.Contains(t.Upper)))) break;
				st.Condition.Add(t); i++;
			}
			st.Then = Block(tokens, ref i);
			int j = i;
			while (j < tokens.Count && !Significant(tokens[j])) j++;
			if (j < tokens.Count && tokens[j].Is("ELSE")) { i = j + 1; st.Else = Block(tokens, ref i); }
			return st;
		}

		private static bool StartsNew(List<Token> cur, Token prev, Token t)
		{
			if (prev.Is("ON", "UNION", "ALL", "EXCEPT", "INTERSECT", "AS", "OF", "INSTEAD") || (prev.Kind == Kind.Symbol && prev.Text == "(")) return false;
			Token first = cur.First(x => x.Kind == Kind.Word);
			if (t.Is("SELECT") && first.Is("INSERT") && !cur.Any(x => x.Is("VALUES", "SELECT"))) return false;
			if (t.Is("DROP", "ALTER") && first.Is("ALTER")) return false;
			if (t.Is("SET") && first.Is("UPDATE")) return false;
			if (t.Is("SELECT", "INSERT", "UPDATE", "DELETE") && first.Is("DECLARE", "SET") && prev.Kind == Kind.Symbol && prev.Text == "=") return false;
			return true;
		}

		/// <summary>The statements of a T-SQL batch (GO lines dropped).</summary>
		internal static List<Statement> Parse(string tsql)
		{
			var lines = tsql.Split('\n').Where(l => !l.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase));
			int i = 0;
			return Statements(Tokenize(string.Join("\n", lines)), ref i, false);
		}

		/// <summary>True when the batch needs the client-side interpreter (variables, IF, procedures).</summary>
		internal static bool IsProcedural(List<Statement> statements)
		{
			return statements.Any(st => st.Condition != null || FirstWord(st.Tokens) == null
				|| FirstWord(st.Tokens).Is("DECLARE", "SET", "PRINT", "RETURN", "EXEC", "EXECUTE")
				|| (FirstWord(st.Tokens).Is("SELECT") && IsAssignment(st.Tokens, st.Tokens.IndexOf(FirstWord(st.Tokens)))));
		}

		internal static Token FirstWord(List<Token> s) => s.FirstOrDefault(Significant);

		/// <summary>SELECT @x = ...: the select list assigns variables.</summary>
		internal static bool IsAssignment(List<Token> s, int select)
		{
			int j = Next(s, select);
			return j < s.Count && s[j].Kind == Kind.Param && Next(s, j) < s.Count && s[Next(s, j)].Text == "=";
		}

		public static string Rewrite(string tsql)
		{
			return string.Join(";\n", Parse(tsql).Select(st => RewriteStatement(st.Tokens)));
		}

		internal static string RewriteStatement(List<Token> s)
		{
			s = OpenXml(SelectAliases(Hints(AlterColumn(s))));
			var sb = new StringBuilder();
			var limits = new Dictionary<int, string>();
			int depth = 0;
			for (int i = 0; i < s.Count; i++)
			{
				Token t = s[i];
				switch (t.Kind)
				{
					case Kind.String: sb.Append('\'').Append(t.Text.Replace("'", "''")).Append('\''); break;
					case Kind.Ident:
						if (t.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) && Next(s, i) < s.Count && s[Next(s, i)].Text == ".") { i = Next(s, i); break; }
						sb.Append(Quote(t.Text));
						break;
					case Kind.Param: sb.Append(t.Text); break;
					case Kind.Word:
						if (t.Is("TOP") && Previous(s, i) != null && Previous(s, i).Is("SELECT", "DISTINCT"))
						{
							int j = Next(s, i);
							string count = s[j].Text;
							if (s[j].Kind == Kind.Symbol && count == "(") { count = s[Next(s, j)].Text; j = Next(s, Next(s, j)); }
							int k = Next(s, j);
							// TOP n PERCENT is dropped and no limit is set, so all rows come back,
							// where SQL Server returns only that share of them.
							if (k < s.Count && s[k].Is("PERCENT")) j = k; else limits[depth] = count;
							i = j;
							break;
						}
						if (Types.TryGetValue(t.Upper, out string type)) { sb.Append(type); break; }
						if (t.Is("DBO") && Next(s, i) < s.Count && s[Next(s, i)].Text == ".") { i = Next(s, i); break; }
						if (t.Is("VARCHAR", "NVARCHAR", "VARBINARY") && LookingAt(s, i, "(", "MAX", ")"))
						{ sb.Append(t.Is("VARBINARY") ? "bytea" : "text"); i = Next(s, Next(s, Next(s, i))); break; }
						sb.Append(t.Text.StartsWith("@@") ? t.Text : Quote(t.Text));
						break;
					case Kind.Symbol:
						if (t.Text == "(") depth++;
						if (t.Text == ")")
						{
							if (limits.TryGetValue(depth, out string l)) { sb.Append(" LIMIT ").Append(l); limits.Remove(depth); }
							depth--;
						}
						sb.Append(t.Text);
						break;
					default: sb.Append(t.Text); break;
				}
			}
			if (limits.TryGetValue(0, out string limit)) sb.Append(" LIMIT ").Append(limit);
			return sb.ToString();
		}

		/// <summary>ALTER TABLE t ALTER COLUMN c type [NOT] NULL: PostgreSQL changes type and nullability separately.</summary>
		private static List<Token> AlterColumn(List<Token> s)
		{
			int a = Next(s, -1);
			if (a >= s.Count || !s[a].Is("ALTER")) return s;
			int k = s.FindIndex(t => t.Is("COLUMN"));
			if (k < 0 || !Previous(s, k).Is("ALTER")) return s;
			int col = Next(s, k);
			var type = s.Skip(col + 1).ToList();
			string nullability = null;
			int n = type.FindIndex(t => t.Is("NULL"));
			if (n >= 0)
			{
				Token before = Previous(type, n);
				nullability = before != null && before.Is("NOT") ? " SET NOT NULL" : " DROP NOT NULL";
				type = type.Take(before != null && before.Is("NOT") ? type.IndexOf(before) : n).ToList();
			}
			var r = s.Take(col + 1).ToList();
			r.AddRange(Tokenize(" TYPE "));
			r.AddRange(type);
			if (nullability != null) { r.Add(new Token(Kind.Symbol, ",")); r.AddRange(Tokenize(" ALTER COLUMN ")); r.Add(s[col]); r.AddRange(Tokenize(nullability)); }
			return r;
		}

		/// <summary>
		/// OPENXML(@doc, 'path', flags) WITH (column type ['xpath'], ...) becomes XMLTABLE over the document's text
		/// (sp_xml_preparedocument keeps the text in the handle); '@mp:id' is the row's ordinal.
		/// </summary>
		private static List<Token> OpenXml(List<Token> s)
		{
			int i = s.FindIndex(t => t.Is("OPENXML"));
			if (i < 0) return s;
			int open = Next(s, i), close = Closing(s, open);
			var args = Split(s.GetRange(open + 1, close - open - 1));
			// Only bit 2 of the flags counts, so with flags 3, for which SQL Server tries the
			// attribute and then the element, only elements are read here.
			bool elements = args.Count > 2 && args[2].Any(t => t.Kind == Kind.Number && (int.Parse(t.Text) & 2) != 0);
			int with = Next(s, close), wopen = Next(s, with), wclose = Closing(s, wopen);
			var sb = new StringBuilder("XMLTABLE(");
			sb.Append('\'').Append(args[1].First(t => t.Kind == Kind.String).Text.Replace("'", "''")).Append("' PASSING CAST(");
			sb.Append(string.Concat(args[0].Select(t => t.Text)).Trim()).Append(" AS xml) COLUMNS ");
			var columns = new List<string>();
			foreach (List<Token> def in Split(s.GetRange(wopen + 1, wclose - wopen - 1)))
			{
				var parts = def.Where(Significant).ToList();
				Token path = parts.LastOrDefault(t => t.Kind == Kind.String);
				string name = parts[0].Kind == Kind.Ident ? "[" + parts[0].Text + "]" : parts[0].Text;
				// '@mp:id' numbers the rows 1, 2, 3 and so on here, whereas SQL Server gives the
				// node's own ID within the parsed document.
				if (path != null && path.Text == "@mp:id") { columns.Add(name + " FOR ORDINALITY"); continue; }
				string type = string.Concat(def.Skip(def.IndexOf(parts[1])).TakeWhile(t => t != path).Select(t => t.Text)).Trim();
				string xpath = path != null ? path.Text : (elements ? "" : "@") + parts[0].Text;
				columns.Add(name + " " + type + " PATH '" + xpath.Replace("'", "''") + "'");
			}
			sb.Append(string.Join(", ", columns)).Append(")");
			var r = s.Take(i).ToList();
			r.AddRange(Tokenize(sb.ToString()));
			r.AddRange(s.Skip(wclose + 1));
			return OpenXml(r);
		}

		private static int Closing(List<Token> s, int open)
		{
			int depth = 0;
			for (int k = open; k < s.Count; k++)
			{
				if (s[k].Text == "(") depth++;
				if (s[k].Text == ")" && --depth == 0) return k;
			}
			return s.Count - 1;
		}

		/// <summary>The parts of a token list between separators outside parentheses.</summary>
		internal static List<List<Token>> Split(List<Token> s, string separator = ",")
		{
			var parts = new List<List<Token>> { new List<Token>() };
			int depth = 0;
			foreach (Token t in s)
			{
				if (t.Text == "(") depth++;
				if (t.Text == ")") depth--;
				if (depth == 0 && t.Text == separator) { parts.Add(new List<Token>()); continue; }
				parts[parts.Count - 1].Add(t);
			}
			return parts;
		}

		/// <summary>Drops table hints WITH (NOLOCK) and query hints OPTION (...).</summary>
		private static List<Token> Hints(List<Token> s)
		{
			var r = new List<Token>();
			for (int i = 0; i < s.Count; i++)
			{
				int j = Next(s, i);
				// Without NOLOCK, reads here see only committed rows, where SQL Server's NOLOCK
				// also reads uncommitted ones.
				if ((s[i].Is("OPTION") || (s[i].Is("WITH") && j + 1 < s.Count && s[Next(s, j)].Is("NOLOCK"))) && j < s.Count && s[j].Text == "(")
				{
					int depth = 0;
					for (i = j; i < s.Count; i++)
					{
						if (s[i].Text == "(") depth++;
						if (s[i].Text == ")" && --depth == 0) break;
					}
					continue;
				}
				r.Add(s[i]);
			}
			return r;
		}

		/// <summary>SELECT alias = expr, ... becomes SELECT expr AS alias, ...</summary>
		private static List<Token> SelectAliases(List<Token> s)
		{
			var r = new List<Token>(s);
			for (int i = 0; i < r.Count; i++)
			{
				if (!r[i].Is("SELECT") || IsAssignment(r, i)) continue;
				int depth = 0, start = Next(r, i);
				if (start < r.Count && r[start].Is("DISTINCT")) start = Next(r, start);
				if (start < r.Count && r[start].Is("TOP")) { start = Next(r, Next(r, start)); }
				for (int k = start; k <= r.Count; k++)
				{
					bool end = k == r.Count || (depth == 0 && r[k].Is("FROM", "WHERE", "INTO", "UNION", "ORDER", "GROUP"));
					if (k < r.Count && r[k].Text == "(") depth++;
					if (k < r.Count && r[k].Text == ")") { if (depth == 0) end = true; else depth--; }
					if (end || (depth == 0 && r[k].Text == ","))
					{
						int a = start; while (a < k && !Significant(r[a])) a++;
						int eq = a < k ? Next(r, a) : k;
						if (a < k && (r[a].Kind == Kind.Word || r[a].Kind == Kind.Ident) && eq < k && r[eq].Text == "=")
						{
							var alias = r[a];
							var expr = r.GetRange(eq + 1, k - eq - 1);
							r.RemoveRange(a, k - a);
							var item = new List<Token>(expr) { new Token(Kind.Space, " "), new Token(Kind.Word, "AS"), new Token(Kind.Space, " "), alias, new Token(Kind.Space, " ") };
							r.InsertRange(a, item);
							k = a + item.Count;
						}
						if (end) break;
						start = k + 1;
					}
				}
			}
			return r;
		}

		private static bool LookingAt(List<Token> s, int i, params string[] texts)
		{
			foreach (string x in texts) { i = Next(s, i); if (i >= s.Count || !s[i].Text.Equals(x, StringComparison.OrdinalIgnoreCase)) return false; }
			return true;
		}

		internal static int Next(List<Token> s, int i)
		{
			do i++; while (i < s.Count && (s[i].Kind == Kind.Space || s[i].Kind == Kind.Comment));
			return i;
		}

		internal static Token Previous(List<Token> s, int i)
		{
			do i--; while (i >= 0 && (s[i].Kind == Kind.Space || s[i].Kind == Kind.Comment));
			return i >= 0 ? s[i] : null;
		}
	}
}
