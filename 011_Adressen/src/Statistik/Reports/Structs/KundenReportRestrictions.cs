/*
 * Filters and options for the customer statistics report. It shares most fields with
 * ArtikelReportRestrictions, but has KundennummerVerdichten where that struct has KdNrVerdichten
 * and adds RechnungVerdichten. It has no PLZ bounds and no article number list. Unset dates
 * default to DateTime.MinValue.
 */
using DBAL.SQL.Client;

namespace DAL.Statistik.Reports
{
    public struct KundenReportRestrictions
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
        public bool WarengruppeVerdichten;
        public bool KundennummerVerdichten;
        public string ArtikelVon;
        public string ArtikelBis;
        public int WarengruppeVon;
        public int WarengruppeBis;
        public bool InklAktuelleAuftraege;
        public bool ArtikelnummerVerdichten;
        public bool RechnungVerdichten;
        public bool WarenEmpfaenger;
    }
}
