/*
 * Collects the filters of the address list report: von/bis bounds for address number, Adressart,
 * group, matchcode, names, street, country, PLZ, place, phones and eMail, plus single-value fields
 * such as FAX and Homepage. As a struct it is copied on assignment, and unset fields stay null or
 * 0.
 */
using DBAL.SQL.Client;
using DAL.Konstanten;

namespace DAL.Adressen.Reports
{
	public struct AdresslisteReportRestrictions 
	{ 
		/// <summary>
		/// These int bounds default to 0 when unset, unlike the string bounds, which default to
		/// null.
		/// </summary>
		public int AdresseVon;
		public int AdresseBis;
		public string Adressart;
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
			public string Telefon2Von;
			public string Telefon2Bis;
			public string FAX;
		public string MobiltelefonVon;
		public string MobiltelefonBis;
		public string eMailVon;
		public string eMailBis;
			public string Homepage;
			public string Sortierkriterium;
		public string AusgewaehlteAdressarten;
	}
}
