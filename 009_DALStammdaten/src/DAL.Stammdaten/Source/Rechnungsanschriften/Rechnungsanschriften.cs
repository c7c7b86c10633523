using System;
using System.Data;

using DAL.Common;
using DAL.Common.DBAL;
using DAL.Kontakte;
using DAL.Rechnungsanschriften.DBAL;

namespace DAL.Rechnungsanschriften
{
	/// <summary>
	/// Verwaltet alle notwendigen Änderungen einer Rechnungsanschrift im gesamten System.
	/// </summary>
	public class Rechnungsanschriften: DALItem
	{
		#region Konstruktoren
		/// <summary>
		/// Erstellt einen neuen Rechnungsanschriften Adapter.
		/// </summary>
		public Rechnungsanschriften(IDbConnection DbConnection, Tabellennamen Tabellennamen): base(new RechnungsanschriftenDataAdapter(DbConnection, Tabellennamen))
		{
		}
		#endregion

		#region Verwaltungsmethoden
		/// <summary>
		/// Neue Rechnungsanschrift einfügen.		
		/// </summary>
		public void New(KontakteItemView Kunde, string UIDNr)
		{
			Clear();
			FillSchema();
			Attach(new RechnungsanschriftenItem(DefaultTable.NewRow(), Kunde, UIDNr));
		}
		
		/// <summary>
		/// Eine bestimmte Rechnungsanschrift einlesen.		
		/// </summary>
		public void Refresh(Guid ID)
		{
			Clear();
						
			RechnungsanschriftenDataAdapter da;
			da = (RechnungsanschriftenDataAdapter)this.da;
			da.SetupFetch(ID);

			if(!Fill())
				return;

			KontakteItemView KundeItemView = new KontakteItemView(ds.Tables["Kunde"].Rows[0]);
			KontakteItemView AnschriftItemView = new KontakteItemView(ds.Tables["Anschrift"].Rows[0]);

			Attach(new RechnungsanschriftenItem(DefaultTable.Rows[0], KundeItemView, AnschriftItemView));
		}

		/// <summary>
		/// Eine bestimmte Rechnungsanschrift einlesen.		
		/// </summary>
		public void Refresh(RechnungsanschriftenItemView RechnungsanschriftenItemView)
		{
			Refresh(RechnungsanschriftenItemView.ID);
		}

		/// <summary>
		/// Rechnungsanschrift in der angegebenen Richtung einlesen.		
		/// </summary>
		public void Refresh(FetchDirection FetchDirection)
		{
			int Anschriftnummer = 0;
			if(this._DALItem != null)
				Anschriftnummer = ((RechnungsanschriftenItem)this._DALItem).Kunde.Nummer;

			Clear();
						
			RechnungsanschriftenDataAdapter da;
			da = (RechnungsanschriftenDataAdapter)this.da;
			da.SetupFetch(Anschriftnummer, FetchDirection);

			if(!Fill())
				return;

			KontakteItemView KundeItemView = new KontakteItemView(ds.Tables["Kunde"].Rows[0]);
			KontakteItemView AnschriftItemView = new KontakteItemView(ds.Tables["Anschrift"].Rows[0]);

			Attach(new RechnungsanschriftenItem(DefaultTable.Rows[0], KundeItemView, AnschriftItemView));
		}
		#endregion

		#region RechnungsanschriftenItem
		/// <summary>
		/// Typumwandlun in den eingenen RechnungsanschriftenItem
		/// </summary>
		/// <param name="obj">Instanz der Rechnungsanschriften</param>
		public static implicit operator RechnungsanschriftenItem(Rechnungsanschriften obj)
		{
			return ((DALItemBase)obj == null? null: (RechnungsanschriftenItem)obj._DALItem);
		}
		#endregion
	}
}
