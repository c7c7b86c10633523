using System;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konstanten.DBAL;

namespace DAL.Konstanten
{
	/// <summary>
	/// Eine Liste von Konstanten: alle Konstanten der Firma (aus der Datenbank)
	/// oder die Konstanten einer Kennung (aus einer Tabelle der Konstanten).
	/// </summary>
	public class KonstantenViewList : DALItemViewList
	{
		#region Konstruktoren
		/// <summary>
		/// Alle Konstanten der Konstantentabelle, nach Kennung und Nummer sortiert.
		/// </summary>
		public KonstantenViewList(KonstantenViewDataAdapter da) : base(new DALItemViewReader(da), typeof(KonstantenItemView))
		{
			this.Description = "Konstanten";
		}

		/// <summary>
		/// Die Konstanten einer Tabelle (z.B. die Konstanten einer Kennung).
		/// </summary>
		public KonstantenViewList(DataTable Konstanten, string Description) : base(Konstanten, typeof(KonstantenItemView))
		{
			this.Description = Description;
		}
		#endregion

		#region Indexer
		/// <summary>
		/// Die Konstante mit der ID (null, wenn sie nicht in der Liste steht).
		/// </summary>
		public new KonstantenItemView this[Guid ID]
		{
			get { return (KonstantenItemView)base[ID]; }
		}

		/// <summary>
		/// Die Konstante an der Position Index (null für Index -1).
		/// </summary>
		public new KonstantenItemView this[int Index]
		{
			get { return (KonstantenItemView)base[Index]; }
		}
		#endregion
	}
}
