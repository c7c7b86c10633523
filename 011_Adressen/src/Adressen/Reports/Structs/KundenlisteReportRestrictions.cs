/*
 * Gathers the customer list report's filters. It has the same address von/bis pairs as the address
 * list, plus int ranges for Preisliste, Branche, Kundengruppe, Verkaufsgebiet and Vertreter, and a
 * sort criterion. Being a struct, each copy is independent.
 */
using DBAL.SQL.Client;
using DAL.Konstanten;

namespace DAL.Adressen.Reports
{
	public struct KundenlisteReportRestrictions 
	{ 
		public int AdresseVon;
		public int AdresseBis;
		public string AdressartVon;
		public string AdressartBis;
		public string AdressgruppeVon;
		public string AdressgruppeBis;
		public string MatchcodeVon;
		public string MatchcodeBis;
		public string ZunameVon;
		public string ZunameBis;
		public string VornameVon;
		public string VornameBis;
		public string StrasseVon;
		public string StrasseBis;
		public string LandVon;
		public string LandBis;
		public string PLZVon;
		public string PLZBis;
		public string OrtVon;
		public string OrtBis;
		public string TelefonVon;
		public string TelefonBis;
		public string MobiltelefonVon;
		public string MobiltelefonBis;
		public string eMailVon;
		public string eMailBis;
		/// <summary>
		/// These int bounds read 0 when left unset, so an unfilled pair is the range 0 to 0.
		/// </summary>
		public int PreislisteVon;
		public int PreislisteBis;
		public int BrancheVon;
		public int BrancheBis;
		public int KundengruppeVon;
		public int KundengruppeBis;
		public int VerkaufsgebietVon;
		public int VerkaufsgebietBis;
		public int VertreterVon;
		public int VertreterBis;
		public string Sortierkriterium;
	}
}
