using DAL.Common;
using DAL.Konstanten;

namespace DAL.Kontakte.DBAL
{
	/// <summary>
	/// Ein Auswahlbereich für eine AdressenViewList (AdressenViewDataAdapter mit einer Liste von Auswahlbereichen,
	/// die Bereiche werden mit ODER verknüpft). Die Vorgaben umfassen alle Adressen.
	/// </summary>
	public class AdressenSelektion
	{
		#region Adresse
		public int AdresseVon = 0;
		public int AdresseBis = 999999;
		#endregion

		#region Adressart
		/// <summary>
		/// genau diese Adressart (Wert K, L, ...); für den AdressenViewDataAdapter ohne Adressartenliste
		/// </summary>
		public KonstantenItemView Adressart = null;
		/// <summary>
		/// Bereich der Adressarten (nach der Nummer der Konstanten); für den AdressenViewDataAdapter mit Adressartenliste
		/// </summary>
		public KonstantenItemView AdressartVon = new KonstantenItemView("", "", 0);
		public KonstantenItemView AdressartBis = new KonstantenItemView("", "", 9999);
		#endregion

		#region Adressfelder
		public string AdressgruppeVon = "";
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
		#endregion

		#region Kundendaten
		public KonstantenItemView PreislisteVon = new KonstantenItemView("", "", 0);
		public KonstantenItemView PreislisteBis = new KonstantenItemView("", "", 9999);
		public KonstantenItemView BrancheVon = new KonstantenItemView("", "", 0);
		public KonstantenItemView BrancheBis = new KonstantenItemView("", "", 9999);
		public KonstantenItemView KundengruppeVon = new KonstantenItemView("", "", 0);
		public KonstantenItemView KundengruppeBis = new KonstantenItemView("", "", 9999);
		public KonstantenItemView VerkaufsgebietVon = new KonstantenItemView("", "", 0);
		public KonstantenItemView VerkaufsgebietBis = new KonstantenItemView("", "", 9999);
		public int VertreterVon = 0;
		public int VertreterBis = 999999;
		#endregion

		#region Werbecodes
		/// <summary>
		/// nur Adressen mit einem dieser Werbecodes (null: alle)
		/// </summary>
		public KonstantenViewList WerbeCodes = null;
		#endregion
	}
}
