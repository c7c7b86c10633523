/*
 * A typed list of AktivitätenItemView rows read through the adapter, sorted by Termin at the
 * start; searching and indexing are passed to the untyped base.
 */
using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Aktivitäten.DBAL;

namespace DAL.Aktivitäten
{
	/// <summary>
	/// Die Aktivitäten eines Zeitraums (mit den Einschränkungen des AktivitätenViewDataAdapter), nach Termin sortiert.
	/// </summary>
	public class AktivitätenViewList : DALItemViewList
	{
		#region Konstruktoren
		public AktivitätenViewList(AktivitätenViewDataAdapter da)
			: base(new DALItemViewReader(da), typeof(AktivitätenItemView))
		{
			this.SortColumn = AktivitätenViewListSortColumns.Termin;
		}
		#endregion

		#region Suche
		/// <summary>
		/// Turns the sort enum into its result column through ColumnNames; a value that is not in
		/// the map is passed on as null.
		/// </summary>
		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			return base.IndexOf(AktivitätenViewDataAdapter.ColumnNames[Column] as string, Value, MatchExact);
		}

		public new AktivitätenItemView this[int Index]
		{
			get { return (AktivitätenItemView)base[Index]; }
		}

		public new AktivitätenItemView this[Guid ID]
		{
			get { return (AktivitätenItemView)base[ID]; }
		}
		#endregion
	}
}
