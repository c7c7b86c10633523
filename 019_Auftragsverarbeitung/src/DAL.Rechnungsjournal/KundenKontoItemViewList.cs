/*
 * A list of customer-account postings, read through the view adapter, where a search column can be
 * given by name or by sort value.
 */
using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Rechnungsjournal.DBAL;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Die Buchungen der Kundenkonten.
	/// </summary>
	public class KundenKontoItemViewList : DALItemViewList
	{
		public KundenKontoItemViewList(KundenKontoViewDataAdapter da) : base(new DALItemViewReader(da), typeof(KundenKontoItemView))
		{
			this.Description = "Kundenkonten - Alle Einträge";
		}

		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			// A sort value is turned into a column name through ColumnNames; a value that has no
			// entry yields null through "as".
			string Spalte = (Column is string) ? (string)Column : KundenKontoViewDataAdapter.ColumnNames[Column] as string;
			return base.IndexOf(Spalte, Value, MatchExact);
		}
	}
}
