/*
 * Prints a list of activities, one line per entry with date, contact, remark, person responsible
 * and status. The constructor copies the entries of the passed view list into Aktivitäten and sets
 * the five columns. Print is called with each page number, uses iIndex to resume where the
 * previous page stopped, returns true while entries remain and ends with the report footer's
 * result.
 */
using System;
using System.Collections;

using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Kontakte;

namespace DAL.Aktivitäten.Reports
{
	/// <summary>
	/// Summary description for AktivitätenReport.
	/// </summary>
	public class AktivitätenReport : MLReport
	{
		#region Construction

		protected System.Collections.ArrayList Aktivitäten = new System.Collections.ArrayList();
		
		public AktivitätenReport(AktivitätenViewList AktivitätenViewList, KontakteItemView Verantwortlicher)
		{
			Überschrift = "Aktivitätenübersicht vom " + System.DateTime.Today.ToLongDateString();

			// Items füllen
			Listenbeschreibung = AktivitätenViewList.SortColumn.ToString() + "\n" + AktivitätenViewList.Description;

			foreach(AktivitätenItemView AktivitätenItemView in AktivitätenViewList)
				Aktivitäten.Add(AktivitätenItemView);

			// Spalten
			
			Spalten = new Spalte[5];
			Spalten[0] = new Spalte("Datum", 20, false, sfLeftTrim);
			Spalten[1] = new Spalte("Name", 30, false, sfLeftTrim);
			Spalten[2] = new Spalte("Text", 0, true, true, sfLeftTrim);
			Spalten[3] = new Spalte("Verantwortlicher", 30, false, sfLeftTrim);
			Spalten[4] = new Spalte("Status", 25, false, sfLeftTrim);

		}
		#endregion
		#region Drucken

		protected override bool Print(int Pagenumber)
		{
			// auf der ersten Seite alles initialisieren
			if(Pagenumber == 1)
				iIndex = 0;

			float CurrY = Margins.Top;
			if(Pagenumber == 1)
			
				// Kopf drucken
				CurrY = DrawReportHeader(CurrY);

			//Überschriften drucken
			CurrY = DrawPageHeader(CurrY);

			// neu anfangende Datensätze drucken
			float newCurrY = DrawCutItems(StandardFont, CurrY);
			// DrawCutItems returns a Y below its start only if it drew something, and only then is
			// a 3-unit gap added.
			if(newCurrY > CurrY)
			    CurrY = newCurrY + 3;

            // Aktivitäten ausdrucken
            while(iIndex < Aktivitäten.Count)
			{
				// Checken, ob es auf die Seite noch passt
				if(CurrY + TextHeight(StandardFont) > Margins.Bottom)
					return true;
				// Daten-Items
				AktivitätenItemView AktivitätenItemView = (AktivitätenItemView)Aktivitäten[iIndex];

				string[] Items = new string[5];
				Items[0] = AktivitätenItemView.Termin.ToShortDateString();
				Items[1] = AktivitätenItemView.Kontakt;
				Items[2] = AktivitätenItemView.Bemerkung;
				Items[3] = AktivitätenItemView.Verantwortlicher;
				// Substring(4) drops the first four characters of the status text and throws if it
				// is shorter than four characters.
				Items[4] = AktivitätenItemView.Status.Substring(4);
				// Einzelne Zeile drucken
				CurrY = DrawItemsLine(Items, 
					SmallFont, 
					CurrY);

				// A 3-unit gap separates entries; iIndex advances only after the line is drawn, so
				// an entry that did not fit is retried on the next page.
				CurrY += 3;
				iIndex++;

			}
			if(iIndex < Aktivitäten.Count)
				return true;

			return DrawReportFooter(CurrY);
		}
		#endregion
	}
}
