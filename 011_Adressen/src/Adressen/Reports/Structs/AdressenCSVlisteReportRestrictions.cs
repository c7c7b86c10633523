/*
 * Holds only the Sortierkriterium string for the address CSV list report.
 */
using DBAL.SQL.Client;
using DAL.Konstanten;

namespace DAL.Adressen.Reports
{
    public struct AdressenCSVlisteReportRestrictions 
    { 
        public string Sortierkriterium;
    }  
}
