using System;

namespace DAL.Bestellwesen.Reports
{
	/// <summary>
	/// Bereiche der offenen Lieferungen: Lieferantennummer, Lieferdatum, Bestellnummer; Sortierkriterium
	/// "Lieferantennummer" oder "Lieferdatum".
	/// </summary>
	public struct OffeneLieferungRestrictions
	{
		public int LieferantVon;
		public int LieferantBis;
		public int AuftragVon;
		public int AuftragBis;
		public DateTime DatumVon;
		public DateTime DatumBis;
		public string Sortierkriterium;
	}
}
