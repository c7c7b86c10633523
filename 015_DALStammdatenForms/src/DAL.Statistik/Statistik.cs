/*
 * Holds one statistics record as public fields and writes it as one semicolon-separated CSV line.
 * The field order is set by Kopf() for the header and by the array in ToString for the values.
 * Nothing ties these two lists together, so adding, removing or reordering a field means changing
 * both, or the values drift under the wrong headings. ToString converts every value to text and
 * strips characters that would break the column or line structure.
 */
using System;

namespace DAL.Statistik
{
	/// <summary>
	/// Ein Statistiksatz des Statistik-Exports (CSVExportControl): eine Position eines Auftrags mit den Daten ihres
	/// Auftragskopfs, ihres Artikels und ihres Kunden; als Zeile der CSV-Datei (Felder durch ';' getrennt, in der
	/// Reihenfolge der Kopfzeile Kopf()).
	/// </summary>
	public class Statistik
	{
		#region Felder
		public string LKZ = "";
		public string Firma = "";
		public string RA_Code = "";
		public int Verwaltungsnummer;
		public int Positionsnummer;
		public string Textart = "";
		public int Textnummer;
		public string Artikelnummer = "";
		/// <summary>
		/// Lagerartikel, RabattKennzeichen and Rueckstand are single-letter flags that start as "N"
		/// until set; the other text fields start as "".
		/// </summary>
		public string Lagerartikel = "N";
		public double Bestellmenge;
		public double Menge;
		public double RueckstandsMenge;
		public double Preis;
		public double Verrechnungsmenge;
		public int Preiscode;
		public double Konditionenrabatt;
		public double Sonderrabatt;
		public int Vertreter1;
		public int Vertreter2;
		public double Provision;
		public string VerrechnungsmengeEinheit = "";
		public double UstKennzeichen;
		public int Erloeskonto;
		public int Warengruppe;
		public double Positionswert;
		public double MwstBetrag;
		public string Artikelbezeichnung = "";
		public string RabattKennzeichen = "N";
		public int Nachkommastellen;
		public string Rueckstand = "N";
		public string Adressart = "";
		public int Adressnummer;
		public string Landcode = "";
		public int Kundengruppe;
		public int Verkaufsgebiet;
		public double Einstandspreis;
		public int Rechnungsnummer;
		/// <summary>
		/// Left unset, this stays DateTime.MinValue, which ToString writes as 01.01.0001.
		/// </summary>
		public DateTime Rechnungsdatum;
		public int WKZ;
		public string Waehrungskurs = "";
		public double Auftragswert;
		public double Auftragsrabatt;
		public string Rechnungsart = "";
		public int Lieferantnummer;
		public string Bearbeiter = "";
		#endregion

		/// <summary>
		/// die Kopfzeile der CSV-Datei: die Namen der Felder
		/// </summary>
		public static string Kopf()
		{
			// 45 names with no trailing separator, in exactly the order of the value array in
			// ToString.
			return "LKZ;Firma;RA_Code;Verwaltungsnummer;Positionsnummer;Textart;Textnummer;Artikelnummer;Lagerartikel;Bestellmenge;Menge;"
				+ "RueckstandsMenge;Preis;Verrechnungsmenge;Preiscode;Konditionenrabatt;Sonderrabatt;Vertreter1;Vertreter2;Provision;"
				+ "VerrechnungsmengeEinheit;UstKennzeichen;Erloeskonto;Warengruppe;Positionswert;MwstBetrag;Artikelbezeichnung;"
				+ "RabattKennzeichen;Nachkommastellen;Rueckstand;Adressart;Adressnummer;Landcode;Kundengruppe;Verkaufsgebiet;"
				+ "Einstandspreis;Rechnungsnummer;Rechnungsdatum;WKZ;Waehrungskurs;Auftragswert;Auftragsrabatt;Rechnungsart;"
				+ "Lieferantnummer;Bearbeiter";
		}

		/// <summary>
		/// der Satz als Zeile der CSV-Datei (Texte ohne ';' und Zeilenumbrüche, das Rechnungsdatum als TT.MM.JJJJ)
		/// </summary>
		public override string ToString()
		{
			// Values are boxed in header order; the date gets a fixed dd.MM.yyyy format. Numbers
			// go through Convert.ToString, so they use the current culture's decimal separator,
			// for example 1,5 under a German culture.
			object[] Werte = new object[] { LKZ, Firma, RA_Code, Verwaltungsnummer, Positionsnummer, Textart, Textnummer, Artikelnummer,
				Lagerartikel, Bestellmenge, Menge, RueckstandsMenge, Preis, Verrechnungsmenge, Preiscode, Konditionenrabatt, Sonderrabatt,
				Vertreter1, Vertreter2, Provision, VerrechnungsmengeEinheit, UstKennzeichen, Erloeskonto, Warengruppe, Positionswert,
				MwstBetrag, Artikelbezeichnung, RabattKennzeichen, Nachkommastellen, Rueckstand, Adressart, Adressnummer, Landcode,
				Kundengruppe, Verkaufsgebiet, Einstandspreis, Rechnungsnummer, Rechnungsdatum.ToString("dd.MM.yyyy"), WKZ, Waehrungskurs,
				Auftragswert, Auftragsrabatt, Rechnungsart, Lieferantnummer, Bearbeiter };
			// One string per value, so the column count always equals the header's 45.
			string[] Felder = new string[Werte.Length];
			// ';' becomes a space so no value adds a column, CR is dropped and LF becomes a space
			// so the record stays on one line; "Cola; 0,5\r\nl" becomes "Cola  0,5 l".
			for (int i = 0; i < Werte.Length; i++)
				Felder[i] = Convert.ToString(Werte[i]).Replace(";", " ").Replace("\r", "").Replace("\n", " ");
			// Joined without a trailing ';', matching the header line.
			return string.Join(";", Felder);
		}
	}
}
