/*
 * Gives typed access to one row of the constants table through the base row indexer. A detached,
 * newly created row gets empty strings, 0 and false, so the int and bool getters have values to
 * cast.
 */
using System.Data;

using DAL.Common;

namespace DAL.Konstanten
{
	/// <summary>
	/// Validierung für KONSTANTEN-Row
	/// </summary>
	public class KonstantenItem : DALItemRow
	{
		public KonstantenItem(DataRow drKonstante)
			: base(drKonstante)
		{
			if (drKonstante.RowState == DataRowState.Detached)
			{
				Kennung = "";
				Bezeichnung = "";
				Wert = "";
				Nummer = 0;
				// Steuerkonstante has no setter, so it is only written through the indexer here.
				this["Steuerkonstante"] = false;
			}
		}

		public string Kennung
		{
			get { return this["Kennung"].ToString(); }
			set { this["Kennung"] = value; }
		}

		public string Bezeichnung
		{
			get { return this["Bezeichnung"].ToString(); }
			set { this["Bezeichnung"] = value; }
		}

		public string Wert
		{
			get { return this["Wert"].ToString(); }
			set { this["Wert"] = value; }
		}

		public int Nummer
		{
			get { return (int)this["Nummer"]; }
			set { this["Nummer"] = value; }
		}

		public bool Steuerkonstante
		{
			get { return (bool)this["Steuerkonstante"]; }
		}

		public override string ToString()
		{
			return (Wert);
		}
	}
}
