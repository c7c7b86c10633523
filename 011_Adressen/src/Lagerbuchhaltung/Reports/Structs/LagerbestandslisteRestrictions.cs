/*
 * Filters for the stock list: von/bis bounds for Lager, Lagerplatz, Warengruppe and Artikel, a
 * sort criterion, and three flags that default to false.
 */
using DBAL.SQL.Client;

namespace DAL.Lagerbuchhaltung.Reports
{
	public struct LagerbestandslisteRestrictions 
	{ 
		public int LagerVon;
		public int LagerBis;
		public string LagerplatzVon;
		public string LagerplatzBis;
		public int WarengruppeVon;
		public int WarengruppeBis;
		public string ArtikelVon;
		public string ArtikelBis;
		public string Sortierkriterium;
		public bool Kopfblatt;
		public bool LagerabbuchungBeiLSDruck;
		public bool MitPreis;
	}
}
