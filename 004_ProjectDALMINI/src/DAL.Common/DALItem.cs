using System;
using System.Data;
using System.Data.Common;
using DAL.Common.DBAL;

namespace DAL.Common
{
	/// <summary>
	/// Datenobjekt mit eigenem DataSet: die Zeile der Tabelle "Table" (DefaultTable) ist das aktuelle
	/// DALItemRow (_DALItem), weitere Ergebnismengen des DataAdapters liegen in weiteren Tabellen.
	/// </summary>
	public abstract class DALItem : DALItemBase
	{
		protected DataSet ds = new DataSet();
		protected DataAdapterBase da;
		protected DALItemRow _DALItem = null;

		protected DALItem(DataAdapterBase da)
		{
			this.da = da;
		}

		public bool Empty
		{
			get { return _DALItem == null; }
		}

		/// <summary>
		/// die ID des aktuellen Datensatzes (Guid.Empty, wenn keiner geladen ist)
		/// </summary>
		public Guid ID
		{
			get { return _DALItem == null ? Guid.Empty : _DALItem.ID; }
		}

		public DataTable DefaultTable
		{
			get
			{
				DataTableMappingCollection mappings = (DataTableMappingCollection)da.TableMappings;
				DataTable table = ds.Tables[mappings.Contains("Table") ? mappings["Table"].DataSetTable : "Table"];
				return table ?? (ds.Tables.Count > 0 ? ds.Tables[0] : null);
			}
		}

		public void FillSchema()
		{
			da.FillSchema(ds, SchemaType.Mapped);
		}

		/// <summary>
		/// Liest die Daten neu; false, wenn kein Datensatz gefunden wurde.
		/// </summary>
		public bool Fill()
		{
			ds = new DataSet();
			da.Fill(ds);
			return DefaultTable != null && DefaultTable.Rows.Count > 0;
		}

		public void Attach(DALItemRow Item)
		{
			if (Item.Detached)
				DefaultTable.Rows.Add(Item.dr);
			_DALItem = Item;
			Item.ParentDALStateItem = this;
		}

		public virtual void Clear()
		{
			ds = new DataSet();
			_DALItem = null;
		}

		/// <summary>
		/// Das aktuelle Objekt wird als neuer Datensatz (neue ID) kopiert.
		/// </summary>
		public virtual void Copy()
		{
			if (Empty) return;
			DataRow copy = DefaultTable.NewRow();
			copy.ItemArray = _DALItem.dr.ItemArray;
			copy["ID"] = Guid.NewGuid();
			DefaultTable.Rows.Add(copy);
			_DALItem.dr = copy;
		}

		public virtual void Delete()
		{
			if (Empty) return;
			_DALItem.dr.Delete();
			da.Update(ds);
			Clear();
			RaiseEventStateChanged();
		}

		public virtual void Update()
		{
			if (Empty) return;
			da.Update(ds);
			RaiseEventStateChanged();
		}

		public void Update(DataAdapterBase DataAdapter)
		{
			DataAdapter.Update(ds);
		}

		public override DALItemState ItemState
		{
			get
			{
				if (Empty) return DALItemState.Unchanged;
				return _DALItem.ItemState;
			}
		}
	}
}
