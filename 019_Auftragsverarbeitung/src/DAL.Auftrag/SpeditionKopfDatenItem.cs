using System;
using System.Data;
using DAL.Common;

namespace DAL.Auftrag
{
	/// <summary>
	/// Ein Satz der Speditionsdaten eines Auftrags.
	/// </summary>
	public class SpeditionKopfDatenItem : DALItemRow
	{
		public SpeditionKopfDatenItem(DataRow drSpeditionKopfDaten) : base(drSpeditionKopfDaten)
		{
		}

		public int VerwaltungsNummer
		{
			get { return this["VerwaltungsNummer"] is int ? (int)this["VerwaltungsNummer"] : 0; }
			set { this["VerwaltungsNummer"] = value; }
		}

		public int Lieferscheinnummer
		{
			get { return this["Lieferscheinnummer"] is int ? (int)this["Lieferscheinnummer"] : 0; }
			set { this["Lieferscheinnummer"] = value; }
		}

		/// <summary>
		/// die Anschrift des Empfängers (wie auf dem Lieferschein)
		/// </summary>
		public string Empfaenger
		{
			get { return this["Empfaenger"] is string ? (string)this["Empfaenger"] : ""; }
			set { this["Empfaenger"] = value; }
		}
	}
}
