/*
 * Identifies a record only by its Guid. Equals, GetHashCode, == and != all compare the ID, so
 * views built from different rows with the same ID are equal. A row without a Guid ID gets
 * Guid.Empty, so all such views equal each other.
 */
using System;
using System.Data;

namespace DAL.Common
{
	/// <summary>
	/// Nur lesbare Sicht auf einen Datensatz, gekennzeichnet durch seine ID.
	/// </summary>
	public class DALItemView
	{
		private Guid _ID;

		public DALItemView(DataRow dr)
		{
			this._ID = (dr.Table.Columns.Contains("ID") && dr["ID"] is Guid) ? (Guid)dr["ID"] : Guid.Empty;
		}

		public DALItemView(Guid ID)
		{
			this._ID = ID;
		}

		public Guid ID
		{
			get { return this._ID; }
		}

		public override bool Equals(object obj)
		{
			DALItemView other = obj as DALItemView;
			return !ReferenceEquals(other, null) && other._ID == this._ID;
		}

		public override int GetHashCode()
		{
			return _ID.GetHashCode();
		}

		public static bool operator ==(DALItemView a, DALItemView b)
		{
			if (ReferenceEquals(a, null)) return ReferenceEquals(b, null);
			return a.Equals(b);
		}

		public static bool operator !=(DALItemView a, DALItemView b)
		{
			return !(a == b);
		}
	}
}
