/*
 * Holds one invoice position from a customer's history, read once from a DataRow and exposed
 * through read-only properties. Required columns are cast directly, so a missing column or a
 * DBNull value there throws. On DBNull, the order kind falls back to 0 and the order title to
 * "Rechnung". The delivery note, invoice kind and article code columns are read only when the
 * table has them. Two properties derive their values: Bezeichnung trims trailing line breaks, and
 * Positionswert flips the sign for some order kinds.
 */
using System;

using DAL.Common;

using System.Data;

using DAL.Artikel;





namespace DAL.Kontakte

{

	/// <summary>

	/// Bezeichnung des Containers: KundeninfoItemView

	/// </summary>

	public class KundeninfoItemView : DALItemView

	{

		private DateTime rechnungsDatum;

		private int rechnungsNummer;

		private int auftragsart;

		private string auftragsbezeichnung;

		private int positionsNummer;

		private string bezeichnung;

		private double menge;

		private string währung;

		private string artikelNummer;

		private double preis;

		private double positionswert;

		private double konditionenRabatt;

		private double sonderRabatt;

		private int lieferscheinnummer;

		private int rechnungsart;

		private string rechnungsartbezeichnung;

		private string artikelcode; 



		public KundeninfoItemView(DataRow drKundeninfo) : base(drKundeninfo)

		{

			// Defaults for the optional invoice-kind columns, which may be absent or DBNull below.
			rechnungsart = 0;

			rechnungsartbezeichnung = "";



			rechnungsDatum = (DateTime) drKundeninfo["Rechnungsdatum"];

			rechnungsNummer = (int) drKundeninfo["Rechnungsnummer"];

			if (drKundeninfo["aufartNummer"] != System.DBNull.Value) auftragsart = (int) drKundeninfo["aufartNummer"];

			else auftragsart = 0;

			if (drKundeninfo["Auftragsbezeichnung"] != System.DBNull.Value) auftragsbezeichnung = (string) drKundeninfo["Auftragsbezeichnung"];

			else auftragsbezeichnung = "Rechnung";

			positionsNummer = (int) drKundeninfo["Positionsnummer"];



			// The stored article number passes through ArtikelnummerConverter.ToView before it is
			// kept.
			artikelNummer = ArtikelnummerConverter.ToView((string) drKundeninfo["Artikelnummer"]);



			bezeichnung = (string) drKundeninfo["Bezeichnung"];

			menge = (double) drKundeninfo["Menge"];

			währung = (string) drKundeninfo["Währung"];

			preis = (double) drKundeninfo["Einzelpreis"];

			positionswert = (double) drKundeninfo["Positionswert"];

			sonderRabatt = (double) drKundeninfo["Sonderrabatt"];

			konditionenRabatt = (double) drKundeninfo["Konditionenrabatt"];

			// Each optional column is read only when Columns.IndexOf returns a position above 0;
			// otherwise the default stays. Convert.ToInt32 accepts any numeric column type.
			if (drKundeninfo.Table.Columns.IndexOf("Lieferscheinnummer") > 0) lieferscheinnummer = Convert.ToInt32(drKundeninfo["Lieferscheinnummer"]);

			else lieferscheinnummer = 0;

			if (drKundeninfo.Table.Columns.IndexOf("RechnungsartNummer") > 0) 

			{

				if (drKundeninfo["RechnungsartNummer"] != System.DBNull.Value)  rechnungsart = Convert.ToInt32(drKundeninfo["RechnungsartNummer"]);

			}

			if (drKundeninfo.Table.Columns.IndexOf("Rechnungsartbezeichnung") > 0) 

			{

				if (drKundeninfo["Rechnungsartbezeichnung"] != System.DBNull.Value) rechnungsartbezeichnung = Convert.ToString(drKundeninfo["Rechnungsartbezeichnung"]);

			}

			// Stays empty unless the Artikelcode column exists and holds a value.
			artikelcode = "";

			if (drKundeninfo.Table.Columns.IndexOf("Artikelcode") > 0) 

			{

				if (drKundeninfo["Artikelcode"] != System.DBNull.Value)  artikelcode = Convert.ToString(drKundeninfo["Artikelcode"]);

			}



		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Rechnungsdatum																	//

		////////////////////////////////////////////////////////////////////////////////////////

		public DateTime Rechnungsdatum

		{

			get { return rechnungsDatum; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Rechnungsnummer																	//

		////////////////////////////////////////////////////////////////////////////////////////

		public int Rechnungsnummer

		{

			get { return rechnungsNummer; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Auftragsart																		//

		////////////////////////////////////////////////////////////////////////////////////////

		public int Auftragsart

		{

			get { return auftragsart; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Auftragsbezeichnung																//

		////////////////////////////////////////////////////////////////////////////////////////

		public string Auftragsbezeichnung

		{

			get { return auftragsbezeichnung; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Positionsnummer																	//

		////////////////////////////////////////////////////////////////////////////////////////

		public int Positionsnummer

		{

			get { return positionsNummer; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Bezeichnung																		//

		////////////////////////////////////////////////////////////////////////////////////////

		public string Bezeichnung

		{

			get 

			{ 

				// Removes "\r\n" pairs from the end until none is left, so "Text\r\n\r\n" becomes
				// "Text". A lone "\n" or "\r" at the end is kept, and an empty text is returned at
				// once.
				string s = bezeichnung;

				bool  flag = true;

				while (flag)

				{

					if (s != "")

					{

						if (s.EndsWith("\r\n")) s = s.Substring(0, s.Length - 2);

						else flag = false;

					} 

					else flag = false;

				}

				return s;

			}

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Menge																			//

		////////////////////////////////////////////////////////////////////////////////////////

		public double Menge

		{

			get { return menge; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Währung																			//

		////////////////////////////////////////////////////////////////////////////////////////

		public string  Währung

		{

			get { return währung; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Artikelnummer																	//

		////////////////////////////////////////////////////////////////////////////////////////

		public string Artikelnummer

		{

			get { return artikelNummer; }

		}



		public string ArtikelCode

		{

			get { return artikelcode; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Preis																			//

		////////////////////////////////////////////////////////////////////////////////////////

		public double Preis

		{

			get { return preis; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Konditionenrabatt																//

		////////////////////////////////////////////////////////////////////////////////////////

		public double Konditionenrabatt

		{

			get { return konditionenRabatt; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Sonderrabatt																	//

		////////////////////////////////////////////////////////////////////////////////////////

		public double Sonderrabatt

		{

			get { return sonderRabatt; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Positionswert																	//

		////////////////////////////////////////////////////////////////////////////////////////

		public double Positionswert

		{

			get 

			{ 

				// Order kinds above 10 return the stored value negated, so kind 12 with 50.0 gives
				// -50.0. Kind 0, the default when the column is DBNull, keeps the sign.
				if (auftragsart > 10) return positionswert * -1.0; 

				return positionswert;

			}

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Lieferscheinnummer																//

		////////////////////////////////////////////////////////////////////////////////////////

		public int Lieferscheinnummer

		{

			get { return lieferscheinnummer; }

		}



		////////////////////////////////////////////////////////////////////////////////////////

		//	Rechnungsart																	//

		////////////////////////////////////////////////////////////////////////////////////////

		public int Rechnungsart

		{

			get { return rechnungsart; }

		}



		/////////////////////////////////////////////////////////////////////////////////////////

		//	Rechnungsartbezeichnung															//

		/////////////////////////////////////////////////////////////////////////////////////////

		public string Rechnungsartbezeichnung

		{

			get { return rechnungsartbezeichnung; }

		}

	}

}
