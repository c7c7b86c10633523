using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Auftrag.DBAL;

namespace DAL.Auftrag
{
	/// <summary>
	/// Eine Liste von Belegköpfen (Aufträge, Angebote, Bestellungen, Materiallisten oder ihre Archive).
	/// </summary>
	public class KopfzeileViewList : DALItemViewList
	{
		public KopfzeileViewList(KopfzeileViewDataAdapter da) : base(new DALItemViewReader(da), typeof(KopfzeileItemView))
		{
			this.Description = "Belege";
		}

		#region Indexer
		public new KopfzeileItemView this[int Index]
		{
			get { return (KopfzeileItemView)base[Index]; }
		}

		public new KopfzeileItemView this[Guid ID]
		{
			get { return (KopfzeileItemView)base[ID]; }
		}
		#endregion

		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			string Spalte = (Column is string) ? (string)Column : KopfzeileViewDataAdapter.ColumnNames[Column] as string;
			return base.IndexOf(Spalte, Value, MatchExact);
		}

		/// <summary>
		/// die Stelle des Belegs mit der Verwaltungsnummer (-1, wenn er nicht in der Liste steht)
		/// </summary>
		public int IndexOf(int Verwaltungsnummer)
		{
			return IndexOf("Verwaltungsnummer", Verwaltungsnummer, true);
		}

		/// <summary>
		/// nur die Belege mit einer Verwaltungsnummer von Von bis Bis (die Liste selbst)
		/// </summary>
		public KopfzeileViewList Verwaltungsnummern(int Von, int Bis)
		{
			DALItemViewReader.RowFilter = "Verwaltungsnummer >= " + Von + " AND Verwaltungsnummer <= " + Bis;
			return this;
		}
	}
}
