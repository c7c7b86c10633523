/*
 * Prints an address list read from a CSV file whose path comes from the SystemStatus constants.
 * The constructor loads all rows once into data and sets the column layout by the sort criterion.
 * Print is then called with each page number and walks data with the shared iIndex cursor. It
 * returns true while rows remain and false after the count line. InitSpalten and Print must agree
 * on the same nine slots for each criterion: the 'Name/Adressnummer' layout has a Matchcode slot
 * left blank, and the other layout has a Telefon slot at the end.
 */
using System;
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Stammdaten.Mitarbeiter;
using DAL.Adressen.Reports.DBAL;
using DAL.Konstanten;
using System.Collections.Generic;


namespace DAL.Adressen.Reports
{
	/// <summary>
	/// Summary description for AdressenCSVliste.
	/// </summary>
	public class AdressenCSVliste : StatistikReport
	{
        private FirmenDaten firmenDaten;
		private AdressenCSVlisteReportRestrictions Kriterien;
		/// <summary>
		/// Rows read from the CSV file; filled once in the constructor and only read by Print.
		/// </summary>
		private List<AdressenCSVlisteData> data;
		private DateTime	Datum = System.DateTime.Today;

		public AdressenCSVliste(FirmenDaten fd, AdressenCSVlisteReportRestrictions Kriterien) : base(fd)
		{
			firmenDaten = fd;

			this.Kriterien = Kriterien;
			data = new List<AdressenCSVlisteData>();

			Überschrift = "Adressliste aus Datei 'Adressendatei.csv' vom " + System.DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "";
			Listenbeschreibung = "Sortiert nach: " + Kriterien.Sortierkriterium;

			AdressenCSVlisteCSVCommand Rep = new AdressenCSVlisteCSVCommand();
			// The file path is the value of the SystemStatus constant with number 3; if several
			// match the last one wins, and if none matches the path stays empty and is passed on
			// as such.
			KonstantenViewList Kv= fd.Konstanten[KonstantenKennung.SystemStatus];
			string pfadCSVdatei = "";
			foreach (KonstantenItemView Ki in Kv)
			{
				if (Ki.Nummer == 3)
					pfadCSVdatei = Ki.wert;
			}
			data = Rep.AdressenCSVdateiLesen(pfadCSVdatei);
			// iIndex is set to the row count here, but Print resets it to 0 on page 1 before
			// drawing any row.
			iIndex = data.Count;
			
			Spalten = InitSpalten();
		}


 
		/// <summary>
		/// open excel file to work with the data
		/// </summary>
		/// <param name="filePath"></param>
		public void OpenExcelFile(string filePath)
		{
			// Process.Start with only a path hands it to the shell, so the file opens in whatever
			// program the system associates with its extension.
			System.Diagnostics.Process.Start(filePath);
		}

		/// <summary>
		/// Returns true when the page is full and rows remain, so another page is requested; iIndex
		/// carries the position from one call to the next.
		/// </summary>
		protected override bool Print(int Pagenumber)
		{

			float CurrY = Margins.Top;
			// Page 1 restarts the cursor, so printing the report again starts from the first row.
			if(Pagenumber == 1)
			{
				iIndex = 0;

				// Kopf drucken
				CurrY = DrawReportHeader(CurrY);
			}

			//Überschriften drucken
			CurrY = DrawPageHeader(CurrY);

			// Kundendatensätze ausdrucken
			while(iIndex < data.Count)
			{
				// Checken, ob es auf die Seite noch passt
				if(CurrY + TextHeight(StandardFont) > Margins.Bottom)
				{
					// A page that breaks mid-list ends with a rule line; the current row is not
					// consumed and is printed first on the next page.
					CurrY = DrawHorizontalLine(CurrY);
					return true;
				}
				// Daten-Items
				AdressenCSVlisteData AktData = data[iIndex];
				// Land, PLZ and Ort are each added only when non-empty, with a trailing space,
				// then one more space precedes the street: Land 'D', PLZ '12345', Ort 'Berlin',
				// Strasse 'Hauptstr. 1' gives 'D 12345 Berlin  Hauptstr. 1' with two spaces before
				// the street.
				string Adresse = "";
				if(AktData.Land != "")
					Adresse += AktData.Land + " ";
				if(AktData.PLZ != "")
					Adresse += AktData.PLZ + " ";
				if(AktData.Ort != "")
					Adresse += AktData.Ort + " ";
				Adresse += " ";
				Adresse += AktData.Strasse;

				string Adresse1 = "";

				if(AktData.Land != "")
					Adresse1 += AktData.Land + " ";
				if(AktData.PLZ != "")
					Adresse1 += AktData.PLZ + " ";
				Adresse1 += AktData.Ort;

				string PLZOrt = "";
				if(AktData.PLZ != "")
					PLZOrt += AktData.PLZ + " ";
				PLZOrt += AktData.Ort;

				object[] Items;
				// This string must match the test in InitSpalten, since both pick the same layout
				// and item slots line up with column slots by index.
				if(Kriterien.Sortierkriterium == "Name/Adressnummer")
				{
					Items = new object[9];
					if (AktData.Nummer != "")
					{
						// Convert.ToInt32 throws on text that is not a whole number, so a
						// non-empty Nummer must be numeric; an empty one prints as blank.
						Items[0] = Convert.ToInt32(AktData.Nummer);
					}
					else
						Items[0] = "";
					Items[1] = " ";
					// Slot 2 is the Matchcode column, which this report leaves blank.
					Items[2] = "";
					Items[3] = " ";
					Items[4] = AktData.Zuname;
					Items[5] = " ";
					Items[6] = AktData.Vorname;
					Items[7] = " ";
 					Items[8] = Adresse;
				}
				else
				{
					Items = new object[9];
					if (AktData.Nummer != "")
					{
						Items[0] = Convert.ToInt32(AktData.Nummer);
					}
					else
						Items[0] = "";
					Items[1] = " ";
					Items[2] = AktData.Zuname;
					Items[3] = " ";
					Items[4] = AktData.Vorname;
					Items[5] = " ";
					Items[6] = Adresse;
					Items[7] = " ";
					Items[8] = AktData.Telefon;
				}
				// Einzelne Zeile drucken
				CurrY = DrawItemsLine(Items, 
					SmallFont, 
					CurrY);
				
				iIndex++;
			}
			// After the last row come a small gap, a rule line and the total count of all rows in
			// data, not just those on this page; returning false ends the report.
			CurrY += 5;
			CurrY = DrawHorizontalLine(CurrY);
			CurrY = DrawTextLine(data.Count.ToString() + " Sätze gelistet", StandardFont, CurrY);

			return false;
		}
		/// <summary>
		/// The one-character ' ' columns are spacers between the data columns, matching the ' '
		/// items Print puts in the odd slots.
		/// </summary>
		private Spalte[] InitSpalten()
		{
			Spalte[] Spalten; 
			if (Kriterien.Sortierkriterium == "Name/Adressnummer")
			{
				Spalten = new Spalte[9];
				Spalten[0] = new Spalte("Nr.", 10, false, sfRight); 
				Spalten[1] = new Spalte(" ", 1, false, false, sfLeft);
				Spalten[2] = new Spalte("Matchcode", 40, false, true, sfLeftTrim); 
				Spalten[3] = new Spalte(" ", 1, false, false, sfLeft);
				Spalten[4] = new Spalte("Zuname", 50, false,true, sfLeftTrim);
				Spalten[5] = new Spalte(" ", 1, false, false, sfLeft);
				Spalten[6] = new Spalte("Vorname", 30, false,true, sfLeftTrim);
				Spalten[7] = new Spalte(" ", 1, false, false, sfLeft);
				Spalten[8] = new Spalte("Adresse",	65, false, false, sfLeftTrim);
			}
			else
			{
				Spalten = new Spalte[9];
				Spalten[0] = new Spalte("Nr.", 10, false, sfRight);
				Spalten[1] = new Spalte(" ", 1, false, false, sfLeft);
				Spalten[2] = new Spalte("Zuname", 50, false, true, sfLeftTrim); 
				Spalten[3] = new Spalte(" ", 1, false, false, sfLeft);
				Spalten[4] = new Spalte("Vorname", 30, false, true, sfLeftTrim);
				Spalten[5] = new Spalte(" ", 1, false, false, sfLeft);
				Spalten[6] = new Spalte("Adresse", 65, false, false, sfLeftTrim);
				Spalten[7] = new Spalte(" ", 1, false, false, sfLeft);
				Spalten[8] = new Spalte("Telefon", 65, false, false, sfLeftTrim);
			}
			return Spalten;
		}
	}
}
