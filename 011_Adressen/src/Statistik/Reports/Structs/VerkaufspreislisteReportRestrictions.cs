/*
 * Filters for the sales price list: string and int bounds on the article, and a Kunde as
 * KontakteItemView. One price list is given three ways, by Guid, by number and by
 * Preislistebezeichung. An unset Preisliste is Guid.Empty.
 */
using System;
using DBAL.SQL.Client;
using DAL.Kontakte;


namespace DAL.Statistik.Reports
{
    public struct VerkaufspreislisteReportRestrictions
    {
        public string Sortierkriterium;
        public string ArtikelVon;
        public string ArtikelBis;
        public string ArtikelcodeVon;
        public string ArtikelcodeBis;
        public int WarengruppeVon;
        public int WarengruppeBis;
        public string ArtikelbezeichnungVon;
        public string ArtikelbezeichnungBis;
        public string MatchcodeVon;
        public string MatchcodeBis;
        public Guid Preisliste;
        public int PreislisteNummer;
        public string Preislistebezeichung;
        public KontakteItemView Kunde;
        public bool NurVerkaufskonditionen;
    }
}
