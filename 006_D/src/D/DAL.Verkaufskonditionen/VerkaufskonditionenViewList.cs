/*
 * A typed list of VerkaufskonditionenItemView rows read through the adapter, sorted by Preisliste
 * at the start; searching and indexing are passed to the untyped base.
 */
using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Verkaufskonditionen.DBAL;

namespace DAL.Verkaufskonditionen
{
	/// <summary>
	/// Die Verkaufskonditionen eines Kunden (oder aller Kunden), sortierbar nach VerkaufskonditionenViewListSortColumns.
	/// </summary>
	public class VerkaufskonditionenViewList : DALItemViewList
	{
		#region Konstruktoren
		public VerkaufskonditionenViewList(VerkaufskonditionenViewDataAdapter da)
			: base(new DALItemViewReader(da), typeof(VerkaufskonditionenItemView))
		{
			this.SortColumn = VerkaufskonditionenViewListSortColumns.Preisliste;
		}
		#endregion

		#region Suche
		/// <summary>
		/// Turns the sort enum into its result column through ColumnNames; a value that is not in
		/// the map is passed on as null.
		/// </summary>
		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			return base.IndexOf(VerkaufskonditionenViewDataAdapter.ColumnNames[Column] as string, Value, MatchExact);
		}

		public new VerkaufskonditionenItemView this[int Index]
		{
			get { return (VerkaufskonditionenItemView)base[Index]; }
		}

		/// <summary>
		/// Lookup by row ID; the cast relies on the base having been built for
		/// VerkaufskonditionenItemView.
		/// </summary>
		public new VerkaufskonditionenItemView this[Guid ID]
		{
			get { return (VerkaufskonditionenItemView)base[ID]; }
		}
		#endregion
	}
}
