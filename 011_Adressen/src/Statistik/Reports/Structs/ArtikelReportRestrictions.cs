/*
 * Filters and options for the article statistics report. It holds int ranges for Kunde, Vertreter,
 * Branche, Kundengruppe, Verkaufsgebiet and Warengruppe, string ranges for Artikel and PLZ, and a
 * date span. There are flags for Verdichten, Kopfblatt, Rohaufschlag, current orders and
 * WarenEmpfaenger. Article numbers can also come as a list in two string fields,
 * Artikelnummerliste and ArtikelnummerlisteDB.
 */
using DBAL.SQL.Client;

namespace DAL.Statistik.Reports
{
    public struct ArtikelReportRestrictions
    {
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
        public bool Rohaufschlag;
        public string Sortierkriterium;
        public System.DateTime DatumVon;
        public System.DateTime DatumBis;
        public bool KopfblattDrucken;
        public bool ArtikelnummerVerdichten;
        public bool WarengruppeVerdichten;
        public bool KdNrVerdichten;
        public string ArtikelVon;
        public string ArtikelBis;
        public int WarengruppeVon;
        public int WarengruppeBis;
        public string PLZVon;
        public string PLZBis;
        public string Artikelnummerliste;
		public string ArtikelnummerlisteDB;
		public bool InklAktuelleAuftraege;
        public bool WarenEmpfaenger;
    }
}
