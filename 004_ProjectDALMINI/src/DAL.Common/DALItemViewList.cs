/*
 * Presents the rows of either a DataTable or an IDALItemViewReader as a read-only, indexable list.
 * Each index access builds a new object of DALItemViewType from that type's constructor taking a
 * DataRow. Count, Clear, IndexOf and IsUnique hand the work to the reader when one is set, and
 * otherwise scan the table here. The enumerator walks indices 0 to Count-1 through the same
 * indexer.
 */
using System;
using System.Collections;
using System.Reflection;
using DAL.Common.DBAL;
using System.Diagnostics;
using System.Data;


namespace DAL.Common
{
	public abstract class DALItemViewList : IEnumerable
	{
		#region Stuff for IEnumerable

		public IEnumerator GetEnumerator()
		{
			return new DALItemViewEnumerator(this);
		}

		private class DALItemViewEnumerator : IEnumerator
		{
			private	int		iIndex		= -1;

			private DALItemViewList DALItemViewList = null;

			public DALItemViewEnumerator(DALItemViewList DALItemViewList)
			{
				this.DALItemViewList = DALItemViewList;
			}
			public object Current
			{
				get { return DALItemViewList[iIndex]; }
			}
			public bool MoveNext()
			{
				iIndex++;
				// Count is read again on each step, so a list that grows or shrinks during
				// enumeration changes where it stops.
				return (iIndex < DALItemViewList.Count);
			}
			public void Reset() 
			{
				iIndex = -1;
			}  
		}
		#endregion Stuff for IEnumerable

		#region Stuff for Changed Event
		public event EventHandler Changed = null;
		/// <summary>
		/// Matches the EventHandler signature so it can be attached to another object's event;
		/// sender and e are ignored, and Changed is raised with this and null.
		/// </summary>
		public void RaiseEventStateChanged(object sender, EventArgs e)
		{
			RaiseEventStateChanged();
		}

		public void RaiseEventStateChanged()
		{
			if (Changed != null) Changed(this,null);
		}

		#endregion Stuff for Changed Event

		protected DataTable			DALItemViewTable			= null;
		protected IDALItemViewReader	DALItemViewReader			= null;
		private		ConstructorInfo		DALItemViewConstructor		= null;

		public readonly Type		DALItemViewType;
		public string				Description					= "";

		protected DALItemViewList(DataTable DALItemViewTable, Type DALItemViewType)
		{					
			this.DALItemViewType		= DALItemViewType;
			this.DALItemViewTable		= DALItemViewTable;

			// The indexer calls this constructor, so DALItemViewType needs a public constructor
			// taking one DataRow.
			DALItemViewConstructor = DALItemViewType.GetConstructor(new Type[]{typeof(DataRow)});
		}
		
		protected DALItemViewList(IDALItemViewReader DALItemViewReader, Type DALItemViewType)
		{
			this.DALItemViewType		= DALItemViewType;
			this.DALItemViewReader		= DALItemViewReader;

			DALItemViewConstructor		= DALItemViewType.GetConstructor(new Type[]{typeof(DataRow)});

			Debug.Assert(DALItemViewReader			!= null);
			Debug.Assert(DALItemViewConstructor		!= null);
		}

		public object this[Guid ID]
		{
			get
			{
				// An ID that is not found gives -1, which the int indexer turns into null.
				return this[IndexOf("ID",ID,true)];
			}
		}
		public object this[int Index]
		{
			get
			{
				object o = null;
				if (Index < 0) return null;
				// Each access builds a new view object, so two reads of one index give separate
				// instances; an index past the last row makes Rows throw.
				if (DALItemViewTable	!= null) o =	DALItemViewConstructor.Invoke(new object[]{DALItemViewTable.Rows[Index]});
				if (DALItemViewReader	!= null) o =	DALItemViewConstructor.Invoke(new object[]{DALItemViewReader[Index]});
				return Convert.ChangeType(o,DALItemViewType) as DALItemView;
			}
			set
			{
				throw(new NotSupportedException());
			}
		}
		public int Count
		{
			get
			{
				// Rows.Count still counts rows marked deleted until AcceptChanges, which matches
				// the raw row positions that IndexOf returns.
				if (DALItemViewTable	!= null) return DALItemViewTable.Rows.Count;
				if (DALItemViewReader	!= null) return DALItemViewReader.Count;
				return 0;
			}
		}

		public void Clear() 
		{
			if (DALItemViewTable	!= null)
			{
				DALItemViewTable.Rows.Clear();
				// Accepting right after clearing leaves no changes, so ItemState reports
				// Unchanged.
				DALItemViewTable.AcceptChanges();
			}
			if (DALItemViewReader	!= null)
			{
				DALItemViewReader.Clear();
			}
		}
		public int IndexOf(Guid ID) 
		{
			return IndexOf("ID",ID,true);
		}
		public int IndexOf(DALItemView value)
		{
			if (value == null) return -1;
			return IndexOf("ID",value.ID,true);
		}
		public virtual int IndexOf(object Column, object Value, bool MatchExact)
		{
			if (Column == null) return -1;
			return IndexOf(Column.ToString(), Value, MatchExact);
		}

		/// <summary>
		/// Without a reader, an int Value is compared by unboxing the column value, which throws
		/// InvalidCastException unless the column holds int values; any other Value is compared as
		/// ToString text.
		/// </summary>
		protected int IndexOf(string ColumnName, object Value, bool MatchExact)
		{
			if (Value == null)			return -1;
			if (ColumnName == null)		return -1;

			if (DALItemViewReader	!= null) return DALItemViewReader.IndexOf(ColumnName, Value, MatchExact);

			//Wenn Value == Integer, 
			//			-> search for Matches bigger than Value 
			//			-> search for Matxhes smaller than Value
			//			-> take element described by Index 
			if ((DALItemViewTable	!= null) && (Value.GetType() == typeof(int)))
			{
				for (int Index = 0; Index < DALItemViewTable.Rows.Count; Index++)
				{
					//ignoring deleted or equivalent rows
					if (DALItemViewTable.Rows[Index].RowState	== DataRowState.Deleted	) continue;

					if (MatchExact)
					{
						if ((int) DALItemViewTable.Rows[Index][ColumnName]	 == (int) Value) return Index;
					}
					else
					{
						if	((int)(DALItemViewTable.Rows[Index][ColumnName])	== (int)Value)	return Index;
						// Returns the row before the first larger value: column values 10, 20, 30
						// with Value 25 give 1, and when the first row checked is already larger
						// the result is -1.
						if	((int)(DALItemViewTable.Rows[Index][ColumnName])	 > (int)Value)	return Index-1;
					}
				}
			}

			//Wenn Value == String, 
			//			->search for Matches starting with Value
			//			->takes first match
			if ((DALItemViewTable	!= null) && (Value.GetType() != typeof(int)))
			{
				for (int Index = 0; Index < DALItemViewTable.Rows.Count; Index++)
				{
					//ignoring deleted or equivalent rows
					if (DALItemViewTable.Rows[Index].RowState	== DataRowState.Deleted) continue;

					if (MatchExact)
					{
						if (DALItemViewTable.Rows[Index][ColumnName].ToString() == Value.ToString()) return Index;
					}
					else
					{
						if (DALItemViewTable.Rows[Index][ColumnName].ToString().StartsWith(Value.ToString())) return Index;
					}
				}
			}

			return -1;
		}

		/// <summary>
		/// True only when exactly one non-deleted row matches every column by ToString text; a
		/// second match ends the scan with false. Example: rows (A,1), (A,2), (A,1) with Values
		/// (A,1) reach two matches at the third row.
		/// </summary>
		protected bool IsUnique(string[] ColumnNames, object[] Values)
		{
			if (ColumnNames[0]			== null)	return false;

			if (DALItemViewReader	!= null) return DALItemViewReader.IsUnique(ColumnNames, Values);

			int CountMatches = 0;

			if (DALItemViewTable	!= null) 
			{
				for (int Index=0; Index < DALItemViewTable.Rows.Count; Index++)
				{
					//ignoring deleted or equivalent rows
					if (DALItemViewTable.Rows[Index].RowState	== DataRowState.Deleted) continue;

					bool Match = true;
					for (int i=0; i<ColumnNames.Length; i++)
					{
						Match = Match && (DALItemViewTable.Rows[Index][ColumnNames[i]].ToString()	== Values[i].ToString());
					}
					CountMatches = (Match) ? CountMatches + 1 : CountMatches;
					if (CountMatches > 1)		return false;
				}
			}
			return (CountMatches == 1);
		}

		public DALItemState ItemState
		{
			get
			{
				// Any added, changed or deleted row makes GetChanges non-null, giving Modified; a
				// reader-backed list always reports Unchanged.
				if (DALItemViewReader	!= null) return DALItemState.Unchanged;
				if (DALItemViewTable	!= null) return (DALItemViewTable.GetChanges() != null) ? DALItemState.Modified : DALItemState.Unchanged ;
				return DALItemState.Unchanged;
			}
		}

		public void AcceptChanges()
		{
			if (DALItemViewTable   != null) DALItemViewTable.AcceptChanges();
		}

		#region stuff for IDALItemViewReader
		/// <summary>
		/// Only a reader keeps a sort column; for a table-backed list the getter gives null and the
		/// setter does nothing.
		/// </summary>
		public object SortColumn
		{
			get
			{
				if (DALItemViewReader != null) return DALItemViewReader.SortColumn;
				return null;
			}

			set
			{
				if (DALItemViewReader == null) return;
				DALItemViewReader.SortColumn = value;
			}
		}

		public void Refresh()
		{
			if (DALItemViewReader != null) DALItemViewReader.Refresh();

		}
		#endregion stuff for IDALItemViewReader
	}
}
