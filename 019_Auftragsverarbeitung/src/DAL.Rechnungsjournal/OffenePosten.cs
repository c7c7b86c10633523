using System;
using DAL.Common;
using DAL.Firmendaten;
using DAL.Rechnungsjournal.DBAL;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Ein offener Posten ($OFFENEPOSTEN$) zum Mahnen: die Rechnung mit Beträgen, Fälligkeit und Mahnzähler.
	/// </summary>
	public class OffenePosten : DALItem
	{
		#region Konstruktion
		public OffenePosten(FirmenDaten FirmenDaten)
			: base(new OffenePostenDataAdapter(FirmenDaten.Database.ServerConnection, FirmenDaten.Tabellennamen))
		{
		}
		#endregion

		#region Refresh
		/// <summary>
		/// liest den offenen Posten der Ansicht
		/// </summary>
		public void Refresh(OffenePostenItemView Posten)
		{
			Clear();
			((OffenePostenDataAdapter)da).SetupFetch(Posten.ID);
			if (Fill())
				Attach(new DALItemRow(DefaultTable.Rows[0]));
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// wie oft der Posten schon gemahnt wurde
		/// </summary>
		public int Mahnzahl
		{
			get { return _DALItem["Mahnzahl"] is int ? (int)_DALItem["Mahnzahl"] : 0; }
			set { _DALItem["Mahnzahl"] = value; }
		}

		public int Beleg_Nummer
		{
			get { return _DALItem["Beleg_Nummer"] is int ? (int)_DALItem["Beleg_Nummer"] : 0; }
		}

		public DateTime Beleg_Datum
		{
			get { return _DALItem["Beleg_Datum"] is DateTime ? (DateTime)_DALItem["Beleg_Datum"] : DateTime.MinValue; }
		}

		public DateTime Fällig
		{
			get { return _DALItem["Fällig"] is DateTime ? (DateTime)_DALItem["Fällig"] : DateTime.MinValue; }
		}

		public double Auftragswert
		{
			get { return _DALItem["Auftragswert"] is double ? (double)_DALItem["Auftragswert"] : 0; }
		}

		public double Zahlung
		{
			get { return _DALItem["Zahlung"] is double ? (double)_DALItem["Zahlung"] : 0; }
		}
		#endregion
	}
}
