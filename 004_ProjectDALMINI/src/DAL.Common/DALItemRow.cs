/*
 * Wraps one DataRow and tracks edits to it. The indexer writes through to the row and raises
 * Changed only when the value differs. It also remembers the DALItemView last assigned to each
 * column, so reading gives that view back while the column still holds its ID. A detached row
 * keeps its RowState as Detached, so the _Geaendert flag records whether it was edited.
 */
using System;
using System.Collections;
using System.Data;

namespace DAL.Common
{
	/// <summary>
	/// Datenobjekt über einer Zeile einer DataTable.
	/// </summary>
	public class DALItemRow : DALStateItem
	{
		public DataRow dr;
		public DALStateItem ParentDALStateItem = null;
		private Hashtable _Views = new Hashtable();
		private bool _Geaendert = false;

		public DALItemRow(DataRow dr)
		{
			this.dr = dr;
			// eine neue Zeile bekommt ihre ID (Guid) gleich bei der Erstellung
			if (dr.RowState == DataRowState.Detached && dr.Table.Columns.Contains("ID") && dr.Table.Columns["ID"].DataType == typeof(Guid) && dr["ID"] == DBNull.Value)
				dr["ID"] = Guid.NewGuid();
		}

		public Guid ID
		{
			get { return (Guid)dr["ID"]; }
		}

		/// <summary>
		/// Spaltenwert; ein DALItemView wird mit seiner ID gespeichert und beim Lesen wieder geliefert.
		/// </summary>
		public object this[string Column]
		{
			get
			{
				DALItemView view = _Views[Column] as DALItemView;
				// If the column now holds a different Guid, for example after an edit elsewhere,
				// the raw value is returned instead of the stale view.
				if (view != null && dr[Column] is Guid && (Guid)dr[Column] == view.ID) return view;
				return dr[Column];
			}
			set
			{
				DALItemView view = value as DALItemView;
				_Views[Column] = view;
				object v = (view != null) ? (object)view.ID : (value ?? DBNull.Value);
				// Setting the same value again changes nothing and raises no event. The comparison
				// uses Equals on the boxed values, so an int 5 and a long 5 count as different.
				if (!dr[Column].Equals(v))
				{
					dr[Column] = v;
					_Geaendert = true;
					RaiseEventStateChanged();
				}
			}
		}

		public void AcceptChanges()
		{
			// A detached row is not passed to AcceptChanges; only the edit flag is reset.
			if (!Detached) dr.AcceptChanges();
			_Geaendert = false;
		}

		public void AddToTableIfModifiedAndDetached(DataTable Table)
		{
			// A detached row that was never edited stays out of the table, so it is not inserted
			// on Update.
			if (Detached && ItemState != DALItemState.Unchanged) Table.Rows.Add(dr);
		}

		public bool Detached
		{
			get { return dr.RowState == DataRowState.Detached; }
		}

		public override DALItemState ItemState
		{
			get
			{
				switch (dr.RowState)
				{
					// A detached row counts as new once any column has been set.
					case DataRowState.Detached: return _Geaendert ? DALItemState.New : DALItemState.Unchanged;
					case DataRowState.Added: return DALItemState.New;
					case DataRowState.Modified: return DALItemState.Modified;
					case DataRowState.Deleted: return DALItemState.Deleted;
					default: return DALItemState.Unchanged;
				}
			}
		}
	}
}
