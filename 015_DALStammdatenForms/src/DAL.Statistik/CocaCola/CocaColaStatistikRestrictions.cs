namespace DAL.Statistik.CocaCola
{
	/// <summary>
	/// Die Auswahl der Coca Cola Statistik: Statistikkennzeichen der Artikel, Bereiche für Artikel, Warengruppe, Kunde,
	/// Vertreter, Branche, Kundengruppe, Verkaufsgebiet und PLZ, der Zeitraum (Rechnungsdatum), die Sortierung,
	/// Waren- oder Rechnungsempfänger als Outlet und ob die aktuelle Auftragsdatei mitgezählt wird.
	/// </summary>
	public struct CocaColaStatistikRestrictions
	{
		public System.Guid Statistik;
		public string ArtikelVon;
		public string ArtikelBis;
		public string Artikelnummerliste;
		public string ArtikelnummerlisteDB;
		public int WarengruppeVon;
		public int WarengruppeBis;
		public int KundeVon;
		public int KundeBis;
		public int VertreterVon;
		public int VertreterBis;
		public int BrancheVon;
		public int BrancheBis;
		public int KundengruppeVon;
		public int KundengruppeBis;
		public int VerkaufsgebietVon;
		public int VerkaufsgebietBis;
		public string PLZVon;
		public string PLZBis;
		public System.DateTime DatumVon;
		public System.DateTime DatumBis;
		public string Sortierkriterium;
		public bool WarenEmpfaenger;
		public bool InklAktuelleAuftraege;
	}
}
