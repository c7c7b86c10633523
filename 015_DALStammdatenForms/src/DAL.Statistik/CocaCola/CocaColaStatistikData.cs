/*
 * Holds one row of a sales statistic: a customer outlet and an article, with the quantity sold in
 * the period and the litres per unit. All text fields start as empty strings, so a row filled only
 * in part gives empty text rather than null.
 */
namespace DAL.Statistik.CocaCola
{
	/// <summary>
	/// Eine Zeile der Coca Cola Statistik: ein Outlet (Kunde) und ein Artikel mit der im Zeitraum verkauften Menge
	/// (Kisten) und den Litern je Kiste.
	/// </summary>
	public class CocaColaStatistikData
	{
		/// <summary>
		/// The number fields default to 0, and the text fields below default to an empty string.
		/// </summary>
		private int kundennummer;
		private string name = "";
		private string plzBezeichnung = "";
		private string ort = "";
		private string adresse = "";
		private string branchebezeichnung = "";
		private string artikelnummer = "";
		private string artikelbezeichnung = "";
		private string ean = "";
		private string einheit = "";
		private string packungsart = "";
		private double monatMenge;
		/// <summary>
		/// Stored as given; this class does not multiply it by the quantity.
		/// </summary>
		private double literMenge;

		public int Kundennummer { get => kundennummer; set => kundennummer = value; }
		public string Name { get => name; set => name = value; }
		public string PLZBezeichnung { get => plzBezeichnung; set => plzBezeichnung = value; }
		public string Ort { get => ort; set => ort = value; }
		public string Adresse { get => adresse; set => adresse = value; }
		public string Branchebezeichnung { get => branchebezeichnung; set => branchebezeichnung = value; }
		public string Artikelnummer { get => artikelnummer; set => artikelnummer = value; }
		public string Artikelbezeichnung { get => artikelbezeichnung; set => artikelbezeichnung = value; }
		public string EAN { get => ean; set => ean = value; }
		public string Einheit { get => einheit; set => einheit = value; }
		public string Packungsart { get => packungsart; set => packungsart = value; }
		public double laufenderMonatMenge { get => monatMenge; set => monatMenge = value; }
		public double LiterMenge { get => literMenge; set => literMenge = value; }
	}
}
