using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Rechnungsjournal.DBAL;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Die Einträge des Rechnungsjournals.
	/// </summary>
	public class RechnungsjournalViewList : DALItemViewList
	{
		public RechnungsjournalViewList(RechnungsjournalViewDataAdapter da) : base(new DALItemViewReader(da), typeof(RechnungsjournalItemView))
		{
			this.Description = "Rechnungsjournal - Alle Einträge";
		}

		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			string Spalte = (Column is string) ? (string)Column : RechnungsjournalViewDataAdapter.ColumnNames[Column] as string;
			return base.IndexOf(Spalte, Value, MatchExact);
		}

		/// <summary>
		/// die Stelle des Eintrags mit der Rechnungsnummer (-1, wenn er nicht in der Liste steht)
		/// </summary>
		public int IndexOf(int Rechnungsnummer)
		{
			return IndexOf("Rechnungsnummer", Rechnungsnummer, true);
		}
	}
}
