/*
 * Wraps the commission adapter in a DALItemViewReader and exposes its rows as
 * VertreterprovisionenItemView items.
 */
using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Vertreterprovisionen.DBAL;

namespace DAL.Vertreterprovisionen
{
	/// <summary>
	/// Die Provisionen eines Vertreters (oder aller Vertreter), sortierbar nach VertreterprovisionenViewListSortColumns.
	/// </summary>
	public class VertreterprovisionenViewList : DALItemViewList
	{
		#region Konstruktoren
		public VertreterprovisionenViewList(VertreterprovisionenViewDataAdapter da)
			: base(new DALItemViewReader(da), typeof(VertreterprovisionenItemView))
		{
			// The list sorts by customer until a caller sets another SortColumn.
			this.SortColumn = VertreterprovisionenViewListSortColumns.Kunde;
		}
		#endregion

		#region Suche
		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			// Translates the sort enum into the result column name through ColumnNames; a key
			// missing there makes the SortedList indexer return null.
			return base.IndexOf(VertreterprovisionenViewDataAdapter.ColumnNames[Column] as string, Value, MatchExact);
		}

		/// <summary>
		/// Hides the base indexers so callers get the typed item without casting it themselves.
		/// </summary>
		public new VertreterprovisionenItemView this[int Index]
		{
			get { return (VertreterprovisionenItemView)base[Index]; }
		}

		public new VertreterprovisionenItemView this[Guid ID]
		{
			get { return (VertreterprovisionenItemView)base[ID]; }
		}
		#endregion
	}
}
