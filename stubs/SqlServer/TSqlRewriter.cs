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

		private static readonly Dictionary<string, string> Types = new Dictionary<string, string>
		{
			{ "NVARCHAR", "varchar" }, { "NCHAR", "char" }, { "BIT", "boolean" }, { "MONEY", "double precision" },
			{ "SMALLMONEY", "double precision" }, { "FLOAT", "double precision" }, { "ISNULL", "coalesce" },
		};

		private static readonly HashSet<string> StatementStart = new HashSet<string>
		{ "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE", "ALTER", "DROP", "EXEC", "EXECUTE", "TRUNCATE", "GRANT", "BACKUP", "RESTORE" };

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
					list.Add(new Token(Kind.String, sb.ToString()));
				}
				else if (c == '[' || c == '"')
				{
					char close = c == '[' ? ']' : '"';
					int e = sql.IndexOf(close, i + 1); if (e < 0) e = n;
					list.Add(new Token(Kind.Ident, sql.Substring(i + 1, e - i - 1))); i = e + 1;
				}
				else if (c == '@' && i + 1 < n && sql[i + 1] == '@') { i += 2; while (i < n && IsWordChar(sql[i])) i++; list.Add(new Token(Kind.Word, sql.Substring(start, i - start))); }
				else if (c == '@') { i++; while (i < n && IsWordChar(sql[i])) i++; list.Add(new Token(Kind.Param, sql.Substring(start, i - start))); }
				else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1]))) { while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++; list.Add(new Token(Kind.Number, sql.Substring(start, i - start))); }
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

		private static bool Significant(Token t) => t.Kind != Kind.Space && t.Kind != Kind.Comment;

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
				if (depth == 0 && t.Is("IF", "BEGIN") && (prev == null || !cur.Tokens.First(Significant).Is("DROP", "CREATE", "ALTER")))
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
			if (t.Is("SELECT") && first.Is("INSERT") && !cur.Any(x => x.Is("VALUES"))) return false;
			if (t.Is("DROP", "ALTER") && first.Is("ALTER")) return false;
			return true;
		}

		public static string Rewrite(string tsql)
		{
			var lines = tsql.Split('\n').Where(l => !l.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase));
			int i = 0;
			var statements = Statements(Tokenize(string.Join("\n", lines)), ref i, false);
			return string.Join(";\n", statements.Select(st => st.Condition == null ? RewriteStatement(st.Tokens) : "DO $do$ BEGIN " + Procedural(st) + " END $do$"));
		}

		/// <summary>IF and BEGIN ... END as PL/pgSQL.</summary>
		private static string Procedural(Statement st)
		{
			if (st.Condition == null) return RewriteStatement(st.Tokens) + ";";
			string then = string.Join(" ", st.Then.Select(Procedural));
			if (!st.Condition.Any(Significant)) return then;
			return "IF " + RewriteStatement(st.Condition) + " THEN " + then
				+ (st.Else != null ? " ELSE " + string.Join(" ", st.Else.Select(Procedural)) : "") + " END IF;";
		}

		private static string RewriteStatement(List<Token> s)
		{
			var sb = new StringBuilder();
			var limits = new Dictionary<int, string>();
			int depth = 0;
			for (int i = 0; i < s.Count; i++)
			{
				Token t = s[i];
				switch (t.Kind)
				{
					case Kind.String: sb.Append('\'').Append(t.Text.Replace("'", "''")).Append('\''); break;
					case Kind.Ident: sb.Append(Quote(t.Text)); break;
					case Kind.Param: sb.Append(t.Text); break;
					case Kind.Word:
						if (t.Is("TOP") && Previous(s, i) != null && Previous(s, i).Is("SELECT", "DISTINCT"))
						{
							int j = Next(s, i);
							string count = s[j].Text;
							if (s[j].Kind == Kind.Symbol && count == "(") { count = s[Next(s, j)].Text; j = Next(s, Next(s, j)); }
							int k = Next(s, j);
							if (k < s.Count && s[k].Is("PERCENT")) j = k; else limits[depth] = count;
							i = j;
							break;
						}
						if (Types.TryGetValue(t.Upper, out string type)) { sb.Append(type); break; }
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
