/*
 * Filters for the article list report: string von/bis bounds for Artikel, Matchcode, Artikelcode
 * and Artikelbezeichnung, an int Warengruppe range, and a sort criterion.
 */
using DBAL.SQL.Client;
using DAL.Konstanten;

namespace DAL.Statistik.Reports
{
	public struct ArtikellisteReportRestrictions 
	{ 
		public string ArtikelVon;
		public string ArtikelBis;
		public int WarengruppeVon;
		public int WarengruppeBis;
		public string MatchcodeVon;
		public string MatchcodeBis;
		public string ArtikelcodeVon;
		public string ArtikelcodeBis;
		public string ArtikelbezeichnungVon;
		public string ArtikelbezeichnungBis;
		public string Sortierkriterium;
	}
}
