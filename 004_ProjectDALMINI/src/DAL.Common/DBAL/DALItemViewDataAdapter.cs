/*
 * Base for the adapters of read-only list views. The select command starts with empty text and
 * must be given its query before Fill, which returns the first result table. TableVersion asks the
 * optional CheckTableVersion delegate for the table's version, which lets DALItemViewReader notice
 * changes.
 */
using System;
using System.Collections;
using System.Data;

namespace DAL.Common.DBAL
{
	/// <summary>
	/// Liest die Zeilen einer Sicht (da.SelectCommand) für einen DALItemViewReader;
	/// SortColumns ordnet jedem Sortierkriterium die Sortierspalten zu.
	/// </summary>
	public class DALItemViewDataAdapter
	{
		protected IDbDataAdapter da;
		protected string Tabellenname;
		protected SortedList SortColumns;
		public CheckTableVersionHandler CheckTableVersion = null;

		protected DALItemViewDataAdapter(IDbConnection DbConnection, string Tabellenname, SortedList SortColumns)
		{
			this.Tabellenname = Tabellenname;
			this.SortColumns = SortColumns;
			global::SqlServerStandIn.SqlDataAdapter adapter = new global::SqlServerStandIn.SqlDataAdapter();
			adapter.SelectCommand = new global::DBAL.SQL.Client.SqlCommand("", DbConnection);
			da = adapter;
		}

		public int TableVersion
		{
			// Without a handler the version is always -1, so a reader never sees a change and
			// reloads only on Refresh.
			get { return CheckTableVersion == null ? -1 : CheckTableVersion(Tabellenname); }
		}

		public string GetSortExpression(object SortColumn)
		{
			if (SortColumn == null || SortColumns == null) return "";
			// A sort key that is not in SortColumns gives "", which means the DataView is not
			// sorted.
			return SortColumns[SortColumn] as string ?? "";
		}

		public DataTable Fill()
		{
			DataSet ds = new DataSet();
			da.Fill(ds);
			// If the query returns no result set, an empty table without columns is returned.
			return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
		}
	}
}
