/*
 * Holds one article row as plain text, Warengruppe included; every field starts as an empty
 * string, so a row whose values are never set prints empty cells rather than null.
 */
namespace DAL.Statistik.Reports
{
	/// <summary>
	/// Ein Satz der Artikelliste, alles als Text (die Artikelnummer im DB-Format).
	/// </summary>
	public class ArtikellisteData
	{
		/// <summary>
		/// The number in database form; the list converts it to the view form only when drawing.
		/// </summary>
		private string artikelnummer;
		private string warengruppe;
		private string matchcode;
		private string artikelcode;
		private string bezeichnung;
		public ArtikellisteData()
		{
			this.artikelnummer = "";
			this.warengruppe = "";
			this.matchcode = "";
			this.artikelcode = "";
			this.bezeichnung = "";
		}

		public string Artikelnummer { get => artikelnummer; set => artikelnummer = value; }
		public string Warengruppe { get => warengruppe; set => warengruppe = value; }
		public string Matchcode { get => matchcode; set => matchcode = value; }
		public string Artikelcode { get => artikelcode; set => artikelcode = value; }
		public string Bezeichnung { get => bezeichnung; set => bezeichnung = value; }
	}
}
