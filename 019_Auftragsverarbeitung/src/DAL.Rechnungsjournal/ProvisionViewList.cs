/*
 * Lists commission entries as ProvisionItemView objects through a DALItemViewReader over the
 * adapter. IndexOf turns a non-string column key into a name through
 * ProvisionViewDataAdapter.ColumnNames before the base search.
 */
using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Rechnungsjournal.DBAL;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Die Provisionen der Vertreter.
	/// </summary>
	public class ProvisionViewList : DALItemViewList
	{
		public ProvisionViewList(ProvisionViewDataAdapter da) : base(new DALItemViewReader(da), typeof(ProvisionItemView))
		{
			this.Description = "Provisionen - Alle Einträge";
		}

		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			string Spalte = (Column is string) ? (string)Column : ProvisionViewDataAdapter.ColumnNames[Column] as string;
			return base.IndexOf(Spalte, Value, MatchExact);
		}
	}
}
