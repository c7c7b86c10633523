/*
 * Caches the adapter's rows in a DataView and applies the sort criterion and the row filter to it.
 * Every member reads through View, which loads the data on first use or after Refresh. After more
 * than 2 s it compares the table version once and reloads if the version has changed. Changing the
 * sort or the filter applies to the cached view without reloading.
 */
using System;
using System.Data;

namespace DAL.Common.DBAL
{
	/// <summary>
	/// Liest die Zeilen eines DALItemViewDataAdapter einmal und stellt sie sortiert (SortColumn)
	/// und gefiltert (RowFilter) bereit; Refresh liest neu, ebenso eine neue Tabellenversion (höchstens alle 2 s geprüft).
	/// </summary>
	public class DALItemViewReader : IDALItemViewReader
	{
		private DALItemViewDataAdapter _DataAdapter;
		private DataView _View = null;
		private int _TableVersion = -1;
		private DateTime _VersionChecked = DateTime.MinValue;
		private object _SortColumn = null;
		private string _RowFilter = "";

		public DALItemViewReader(DALItemViewDataAdapter DataAdapter)
		{
			this._DataAdapter = DataAdapter;
		}

		private DataView View
		{
			get
			{
				// Example: with a check at t=0, an access at t=1.5 s does not check, while one at
				// t=2.5 s calls TableVersion and reloads only if the value differs.
				if (_View != null && (DateTime.Now - _VersionChecked).TotalSeconds > 2)
				{
					_VersionChecked = DateTime.Now;
					if (_DataAdapter.TableVersion != _TableVersion) _View = null;
				}
				if (_View == null)
				{
					// On a reload the current sort and filter are applied again to the new view.
					_TableVersion = _DataAdapter.TableVersion;
					_VersionChecked = DateTime.Now;
					_View = new DataView(_DataAdapter.Fill());
					_View.Sort = _DataAdapter.GetSortExpression(_SortColumn);
					_View.RowFilter = _RowFilter;
				}
				return _View;
			}
		}

		public DataRow this[int Index]
		{
			get { return View[Index].Row; }
		}

		public int Count
		{
			get { return View.Count; }
		}

		public void Clear()
		{
			// The result has the same columns and no rows, without sort or filter. It stays empty
			// until Refresh or a detected version change.
			_View = new DataView(View.Table.Clone());
		}

		public string RowFilter
		{
			get { return _RowFilter; }
			set
			{
				_RowFilter = value ?? "";
				if (_View != null) _View.RowFilter = _RowFilter;
			}
		}

		public object SortColumn
		{
			get { return _SortColumn; }
			set
			{
				_SortColumn = value;
				if (_View != null) _View.Sort = _DataAdapter.GetSortExpression(_SortColumn);
			}
		}

		public void Refresh()
		{
			_View = null;
		}

		public int IndexOf(string ColumnName, object Value, bool MatchExact)
		{
			DataView v = View;
			for (int Index = 0; Index < v.Count; Index++)
			{
				object cell = v[Index][ColumnName];
				if (Value is int && cell is int)
				{
					if ((int)cell == (int)Value) return Index;
					// This assumes ascending int values. For 10, 20, 30 and a search for 25, the
					// loop stops at 30 and returns 1, the row with 20. A search for 5 returns -1,
					// and so does a search for 35, because the loop ends without a match.
					if (!MatchExact && (int)cell > (int)Value) return Index - 1;
				}
				else if (MatchExact ? cell.ToString() == Value.ToString() : cell.ToString().StartsWith(Value.ToString()))
					return Index;
			}
			return -1;
		}

		public bool IsUnique(string[] ColumnNames, object[] Values)
		{
			int CountMatches = 0;
			foreach (DataRowView row in View)
			{
				bool Match = true;
				for (int i = 0; i < ColumnNames.Length; i++)
					Match = Match && row[ColumnNames[i]].ToString() == Values[i].ToString();
				if (Match) CountMatches++;
			}
			// Values are compared as strings. No match or two or more matches give false.
			return CountMatches == 1;
		}
	}
}
