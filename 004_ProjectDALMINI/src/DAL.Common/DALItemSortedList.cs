using System;
using System.Collections;
using System.Data;
using System.Diagnostics;

namespace DAL.Common
{
	public class DALItemSortedList : SortedList
	{
		#region Modify DataTable
		/// <summary>
		/// di.dr must still be detached. The row joins its table before the list, and an existing
		/// Key is overwritten.
		/// </summary>
		protected void Add(DALItemRow di, object Key)
		{
			Debug.Assert(di.dr.RowState==DataRowState.Detached);

			di.dr.Table.Rows.Add(di.dr);
			this[Key] = di;
		}

		protected void Delete(object Key)
		{
			DALItemRow di = (DALItemRow) this[Key];
			// The entry leaves the list before its row is marked deleted.
			this.Remove(Key);
			di.dr.Delete();
		}
		// InsertAt Index ist hier nicht möglich, ist bei DataRow auch nicht vorhanden
		// das muß über das Sortierkriterium geregelt werden ...

		#endregion Modify DataTable


	}
}
