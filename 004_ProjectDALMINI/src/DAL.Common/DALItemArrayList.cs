/*
 * Keeps a list of DALItemRow objects in step with each row's DataTable: Add and Insert first put a
 * detached row's DataRow into its table, Delete marks the DataRow deleted before dropping the list
 * entry, and ItemState sums up the rows' states.
 */
using System;
using System.Collections;

namespace DAL.Common
{
	public class DALItemArrayList : ArrayList
	{
		#region Methods

		public DALItemState ItemState
		{
			get
			{
				// Stops at the first row that is not Unchanged; an empty list reports Unchanged.
				foreach (DALItemRow di in this)
				{
					if (di.ItemState != DALItemState.Unchanged)
						return DALItemState.Modified;
				}
				return DALItemState.Unchanged;
			}
		}

		private void Add(object o)
		{
		}

		#endregion Methods

		#region Methods to keep internal Datatable up-to-date

		protected void Insert(DALItemRow di, int Index)
		{
			if (di == null) return;

			if (di.Detached) 
			{
				di.dr.Table.Rows.InsertAt(di.dr, Index);
				base.Insert(Index, di);
			}
			else
			{
				base.Insert(Index, di);
			}

			if (di.ParentDALStateItem != null) 
				di.ParentDALStateItem.RaiseEventStateChanged();
		}

		protected void Add(DALItemRow di)
		{
			if (di == null) return;

			if (di.Detached) 
			{
				di.dr.Table.Rows.Add(di.dr);
				base.Add(di);

				if (di.ParentDALStateItem != null) 
					di.ParentDALStateItem.RaiseEventStateChanged();
			}
			else
			{
				base.Add(di);
			}
		}

		protected void Delete(DALItemRow di)
		{
			if (di == null) return;

			for (int i=0; i < Count; i++)
			{
				// A row not found by == is ignored, and its DataRow stays untouched.
				if ((DALItemRow) this[i] == di) 
				{
					di.dr.Delete();
					if (di.ParentDALStateItem != null) 
						di.ParentDALStateItem.RaiseEventStateChanged();
					RemoveAt(i);
					return;
				}
			}
		}
		#endregion Methods to keep internal Datatable up-to-date
	}
}
