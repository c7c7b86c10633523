/*
 * Lists printed documents read through a BelegViewDataAdapter.
 */
using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Auftrag.DBAL;

namespace DAL.Auftrag
{
	/// <summary>
	/// Die gedruckten Belege einer Belegart.
	/// </summary>
	public class BelegViewList : DALItemViewList
	{
		public BelegViewList(BelegViewDataAdapter da) : base(new DALItemViewReader(da), typeof(BelegItemView))
		{
			this.Description = "Belege";
		}

		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			// A sort-column key is turned into its column name through
			// BelegViewDataAdapter.ColumnNames; a string passes unchanged, and an unknown key
			// gives null.
			string Spalte = (Column is string) ? (string)Column : BelegViewDataAdapter.ColumnNames[Column] as string;
			return base.IndexOf(Spalte, Value, MatchExact);
		}
	}
}
