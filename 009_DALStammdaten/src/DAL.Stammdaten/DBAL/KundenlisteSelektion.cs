/*
 * Holds From/To bounds for selecting customers, one pair per criterion, plus an optional list of
 * advertising codes. The defaults leave each range wide open: numbers run from 0 to 999999, text
 * runs from the empty string to a run of 'z' characters, and the constant bounds and WerbeCodes
 * start as null.
 */
using DAL.Common;
using DAL.Konstanten;

namespace DAL.Kontakte.DBAL
{
	/// <summary>
	/// Zusammenfassende Beschreibung von KundenlisteSelektion.
	/// </summary>
	public class KundenlisteSelektion
	{
		public int AdresseVon = 0;
		/// <summary>
		/// The defaults of 0 and 999999 cover every address number of up to six digits.
		/// </summary>
		public int AdresseBis = 999999;
		public string AdressgruppeVon = "";
		/// <summary>
		/// The 'z' strings act as an upper text bound whose length differs per field.
		/// </summary>
		public string AdressgruppeBis = "zzzzzz";
		public string MatchcodeVon = "";
		public string MatchcodeBis = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
		public string ZunameVon = "";
		public string ZunameBis = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
		public string VornameVon = "";
		public string VornameBis = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
		public string StrasseVon = "";
		public string StrasseBis = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
		public string LandVon = "";
		public string LandBis = "zzz";
		public string PLZVon = "";
		public string PLZBis = "zzzzzzzz";
		public string OrtVon = "";
		public string OrtBis = "zzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzzz";
		/// <summary>
		/// The constant bounds have no default value, so callers must allow for null here.
		/// </summary>
		public KonstantenItemView PreislisteVon = null;
		public KonstantenItemView PreislisteBis = null;
		public KonstantenItemView BrancheVon = null;
		public KonstantenItemView BrancheBis = null;
		public KonstantenItemView KundengruppeVon = null;
		public KonstantenItemView KundengruppeBis = null;
		public KonstantenItemView VerkaufsgebietVon = null;
		public KonstantenItemView VerkaufsgebietBis = null;
		public int VertreterVon = 0;
		public int VertreterBis = 999999;
		public KonstantenViewList WerbeCodes = null;
	}
}
