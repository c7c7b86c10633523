/*
 * Lists open items as OffenePostenItemView objects read through a DALItemViewReader over the given
 * adapter. Column lookups accept a column name, or a key that is turned into one through the
 * adapter's ColumnNames.
 */
using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Rechnungsjournal.DBAL;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Die offenen Posten (oder alle Posten) eines oder aller Kundenkonten.
	/// </summary>
	public class OffenePostenViewList : DALItemViewList
	{
		public OffenePostenViewList(OffenePostenViewDataAdapter da) : base(new DALItemViewReader(da), typeof(OffenePostenItemView))
		{
			this.Description = "Offene Posten";
		}

		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			string Spalte = (Column is string) ? (string)Column : OffenePostenViewDataAdapter.ColumnNames[Column] as string;
			return base.IndexOf(Spalte, Value, MatchExact);
		}
	}
}
