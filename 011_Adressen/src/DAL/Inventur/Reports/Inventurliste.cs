/*
 * Prints a stock-taking list. The constructor queries inventory rows for the given ranges of
 * store, store place, product group and article number at a cut-off date, keeps the rows whose
 * difference value reaches a threshold, and builds the description text. InitReport lays out one
 * or two header rows from the public flags Differenzrechnung and AbwertungDrucken. Print is called
 * with each page number, draws each entry as one or two lines, keeps group and grand totals, and
 * inserts a group subtotal on each product group change when sorted by store place name. The
 * cursor iIndex and all totals are fields, so they survive page breaks.
 */
using System;
using System.Data;
using System.Collections;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Konstanten;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Stammdaten.Produkt;
using DAL.Stammdaten.Mitarbeiter;
using DAL.Inventur.DBAL;

namespace DAL.Inventur.Reports
{
	/// <summary>
	/// Summary description for Inventurliste.
	/// </summary>
	public class Inventurliste : MLReport
	{
		/// <summary>
		/// Filtered rows in query order; fixed once the constructor ends.
		/// </summary>
		private InventurItemView[] Inventureinträge;
		private KonstantenViewList Warengruppen;
		private Spalte[]	Spalten1;
		/// <summary>
		/// Group of the rows being summed; InitReport sets it to -1 so that an empty list is
		/// recognised at the end of Print.
		/// </summary>
		private int Warengruppe = 0;

		/// <summary>
		/// Running totals of the current product group, cleared after each subtotal block.
		/// </summary>
		private double 		Sum_BestandAlt;
		private double 		Sum_Inventurmenge;
		private double 		Sum_Differenzmenge;
		private double 		Sum_WertAlt;
		private double 		Sum_InventurWert;
		private double 		Sum_DifferenzWert;
		private double 		Sum_AbwertungWert;

		/// <summary>
		/// Running totals over all printed rows, cleared on page 1 and after the grand total block.
		/// </summary>
		private double 		Ges_Sum_BestandAlt;
		private double 		Ges_Sum_Inventurmenge;
		private double 		Ges_Sum_Differenzmenge;
		private double 		Ges_Sum_WertAlt;
		private double 		Ges_Sum_InventurWert;
		private double 		Ges_Sum_DifferenzWert;
		private double 		Ges_Sum_AbwertungWert;

		/// <summary>
		/// Both flags change the column count and which values go into slots 6 to 9, so they must
		/// be set before InitReport builds the columns.
		/// </summary>
		public bool				Differenzrechnung = false;
		public bool				AbwertungDrucken = false;
		/// <summary>
		/// Set in the constructor when sorting by store place name; only then are group subtotals
		/// printed.
		/// </summary>
		private bool			Absummieren = false;

		public Inventurliste(FirmenDaten fd, KonstantenItemView LagerVon, KonstantenItemView LagerBis, KonstantenItemView WarengruppVon, KonstantenItemView WarengruppeBis, string LagerplatzVon, string LagerplatzBis, string ArtikelnummerVon, string ArtikelnummerBis, DateTime Inventurstichtag, double Differenzwert, InventurViewListSortColumns SortColumn)
		{
			Überschrift = " Inventurliste vom " + System.DateTime.Today.ToShortDateString();
			Warengruppen = fd.Konstanten.Warengruppen;

			ListenbeschreibungText = "Inventurstichtag:";
			Listenbeschreibung = Inventurstichtag.ToLongDateString();
			if(LagerVon == LagerBis)
				Listenbeschreibung += "\nLager: " + LagerVon.Nummer + " " + LagerVon.Bezeichnung;
			else
				Listenbeschreibung += "\nLager von "+ LagerVon.Nummer + " bis " + LagerBis.Nummer;

			Listenbeschreibung += "\nLagerplatz von " + LagerplatzVon + " bis " + LagerplatzBis;
			Listenbeschreibung += "\nWarengruppe von " + WarengruppVon.Nummer + " bis " + WarengruppeBis.Nummer;
			Listenbeschreibung += "\nArtikel von " + ArtikelnummerVon.ToString() + " bis " + ArtikelnummerBis.ToString();
			ArrayList	Lager = new ArrayList();

			InventurlisteSQLCommand SQLCommand = new InventurlisteSQLCommand(fd.Database.ServerConnection,
																			fd.Tabellennamen, 
																			LagerVon.Nummer,
																			LagerBis.Nummer,
																			WarengruppVon.Nummer,
																			WarengruppeBis.Nummer,
																			LagerplatzVon,
																			LagerplatzBis,
																			ArtikelnummerVon,
																			ArtikelnummerBis, Inventurstichtag, Differenzwert, SortColumn);
			IDataReader DataReader = SQLCommand.ExecuteReader();

			try
			{
				while(DataReader.Read())
				{
					object[] arr = new object[DataReader.FieldCount];
					DataReader.GetValues(arr);
					// A row whose view cannot be built from the reader is dropped and reading goes
					// on with the next one.
					try
					{
						InventurItemView InventurItemView = new InventurItemView(DataReader);
						// Rows are kept when the magnitude of their difference value is at least
						// the threshold: with a threshold of 10, a row with -12.5 is kept and one
						// with 9.99 is dropped; a threshold of 0 keeps every row.
						if(Math.Abs(InventurItemView.Differenzwert) >= Differenzwert)
							Lager.Add(InventurItemView);
					}
					catch
					{
					}
				}
			}
			finally
			{
				// Closed in finally so the reader is released even if reading throws.
				DataReader.Close();
			}
			if(SortColumn == InventurViewListSortColumns.LagerplatzBezeichnung || SortColumn == InventurViewListSortColumns.LagerplatzBezeichnungdesc)
				Absummieren = true;


			Inventureinträge = (InventurItemView[])Lager.ToArray(typeof(InventurItemView));

		}
		protected override void InitReport()
		{
			// Spalten initialisieren

			Spalten = new Spalte[6 + (Differenzrechnung ? 3 : 2) + (AbwertungDrucken ? 1 : 0)];
			Spalten1 = null;

			int Index = 0;
			Spalten[Index++] = new Spalte("WGR", 9, false, sfRight);
			Spalten[Index++] = new Spalte("", 2, false, sfRight);
			Spalten[Index++] = new Spalte("LG-PL.", 18, false, sfLeftTrim);
			Spalten[Index++] = new Spalte("Artikel", 15, false, sfRight);
			Spalten[Index++] = new Spalte("Bezeichnung", 0, true, true, sfLeftTrim);
			Spalten[Index++] = new Spalte("Inventurpreis", 22, false, sfRight);
			if (Differenzrechnung == false)
			{
				Spalten[Index++] = new Spalte("Inventurmenge", 22, false, sfRight);
				Spalten[Index++] = new Spalte("Inventurwert", 22, false, sfRight);
				if (AbwertungDrucken == true)
					Spalten[Index++] = new Spalte("Abwertungswert", 22, false, sfRight);
			}
			else
			{
				Spalten[Index++] = new Spalte("Bestand ALT", 22, false, sfRight);
				Spalten[Index++] = new Spalte("Inventurmenge", 22, false, sfRight);
				Spalten[Index++] = new Spalte("Differenzmenge", 22, false, sfRight);
				if (AbwertungDrucken == true)
					Spalten[Index++] = new Spalte("Abwertung %", 22, false, sfRight);
			}


			// zweite Zeile

			if(Differenzrechnung == true)
			{
				// The second header row has the same length as the first, so slot i means the same
				// column in both rows; it labels the second line of each entry.
				Spalten1 = new Spalte[Spalten.Length];
				Index = 0;
				Spalten1[Index++] = new Spalte("", 9, false, sfRight);
				Spalten1[Index++] = new Spalte("", 2, false, sfRight);
				Spalten1[Index++] = new Spalte("Prod-ID", 18, false, sfLeftTrim);
				Spalten1[Index++] = new Spalte("", 15, false, sfRight);
				Spalten1[Index++] = new Spalte("", 0, true, true, sfLeftTrim);
				Spalten1[Index++] = new Spalte("Bemerkung", 22, false, sfRight);
				Spalten1[Index++] = new Spalte("Wert ALT", 22, false, sfRight);
				Spalten1[Index++] = new Spalte("Inventurwert", 22, false, sfRight);
				Spalten1[Index++] = new Spalte("Differenzwert", 22, false, sfRight);
				if (AbwertungDrucken == true)
					Spalten1[Index++] = new Spalte("Abwertungswert", 22, false, sfRight);
			}
			else
			{
				// Without Differenzrechnung only Prod-ID is labelled, since the production id is
				// the only thing a second line can show.
				Spalten1 = new Spalte[Spalten.Length];
				Index = 0;
				Spalten1[Index++] = new Spalte("", 10, false, sfRight);
				Spalten1[Index++] = new Spalte("", 2, false, sfRight);
				Spalten1[Index++] = new Spalte("Prod-ID", 15, false, sfLeftTrim);
				Spalten1[Index++] = new Spalte("", 15, false, sfRight);
				Spalten1[Index++] = new Spalte("", 0, true, true, sfLeftTrim);
				Spalten1[Index++] = new Spalte("", 22, false, sfRight);
				Spalten1[Index++] = new Spalte("", 22, false, sfRight);
				Spalten1[Index++] = new Spalte("", 22, false, sfRight);
				if (AbwertungDrucken == true)
					Spalten1[Index++] = new Spalte("", 22, false, sfRight);
			}
			// -1 marks that no group has been seen; Print replaces it with the first row's group.
			Warengruppe = -1;
		}

		protected override float DrawPageHeader(float Y)
		{
			// Page 1 gets the report header from Print instead of a page number.
			if(PageNumber != 1)
				Y = DrawPageNumber(Y);
			Y = DrawHorizontalLine(Y);
			Y = DrawItemsLine(Spalten, SmallFontBold, Y);
			if(Spalten1 != null)
				Y = DrawItemsLine(Spalten1, SmallFontBold, Y);
			Y = DrawHorizontalLine(Y);
			return Y;
		}


		/// <summary>
		/// Returns -1 without drawing anything when three lines plus 5 units do not fit, so the
		/// caller can break the page and retry.
		/// </summary>
		private float DrawSummierung(float CurrY)
		{
			//Checken ob genug Platz vorhanden ist
			if(CurrY + TextHeight(StandardFont) * 3 + (5) > Margins.Bottom)
				return -1;
			CurrY = DrawHorizontalLine(CurrY);
			//Bezeichnung der Warengruppe heraussuchen
			string WarengruppenName = "";
			// The label uses the group's Bezeichnung from the Warengruppen constants, or stays
			// empty if no constant has that number.
			foreach(KonstantenItemView K in Warengruppen)
				if(K.Nummer == Warengruppe)
				{
					WarengruppenName = K.Bezeichnung;
					break;
				}
			// Its Y result is not taken, so the label shares the line with the first totals row,
			// whose slots 0 to 5 stay empty.
			DrawTextLine("Summe " + WarengruppenName, SmallFont, CurrY, sfLeft);
			
			string[] Items1 = new string[Spalten.Length];				
			// With Differenzrechnung two rows are printed, quantities then values, under the two
			// header rows; slot 9 exists only when AbwertungDrucken added the tenth column.
			if(Differenzrechnung)
			{
				Items1[6] = MengenString(Sum_BestandAlt, 2);
				Items1[7] = MengenString(Sum_Inventurmenge, 2);
				Items1[8] = MengenString(Sum_Differenzmenge, 2);

				CurrY = DrawItemsLine(Items1, SmallFont, CurrY);
				Items1[6] = MengenString(Sum_WertAlt, 2);
				Items1[7] = MengenString(Sum_InventurWert, 2);
				Items1[8] = MengenString(Sum_DifferenzWert, 2);
				if (AbwertungDrucken == true)
					Items1[9] = MengenString(Sum_AbwertungWert, 2);

				CurrY = DrawItemsLine(Items1, SmallFont, CurrY);
				CurrY = DrawHorizontalLine(CurrY);
			}
			else
			{
				// Without Differenzrechnung one row fills the Inventurmenge, Inventurwert and, if
				// present, Abwertungswert columns.
				Items1[6] = MengenString(Sum_Inventurmenge, 2);
				Items1[7] = MengenString(Sum_InventurWert, 2);
				if (AbwertungDrucken == true)
					Items1[8] = MengenString(Sum_AbwertungWert, 2);

				CurrY = DrawItemsLine(Items1, SmallFont, CurrY);
			}
			CurrY += 5;

			// Cleared only after drawing, so a -1 return above leaves the totals intact for the
			// retry.
			Sum_BestandAlt = 0;
			Sum_Inventurmenge = 0;
			Sum_Differenzmenge = 0;
			Sum_WertAlt = 0;
			Sum_InventurWert = 0;
			Sum_DifferenzWert = 0;
			Sum_AbwertungWert = 0;


			return CurrY;
		}
		/// <summary>
		/// Same space rule and layout as DrawSummierung, but for the totals over all rows under the
		/// label Gesamtsumme.
		/// </summary>
		private float DrawGesamtSummierung(float CurrY)
		{
			//Checken ob genug Platz vorhanden ist
			if(CurrY + TextHeight(StandardFont) * 3 + (5) > Margins.Bottom)
				return -1;
			CurrY = DrawHorizontalLine(CurrY);
			//Bezeichnung der Warengruppe heraussuchen
			string WarengruppenName = "";
			foreach(KonstantenItemView K in Warengruppen)
				if(K.Nummer == Warengruppe)
				{
					WarengruppenName = K.Bezeichnung;
					break;
				}

			DrawTextLine("Gesamtsumme", SmallFont, CurrY, sfLeft);

			string[] Items1 = new string[Spalten.Length];	
			if(Differenzrechnung)
			{
				Items1[6] = MengenString(Ges_Sum_BestandAlt, 2);
				Items1[7] = MengenString(Ges_Sum_Inventurmenge, 2);
				Items1[8] = MengenString(Ges_Sum_Differenzmenge, 2);

				CurrY = DrawItemsLine(Items1, SmallFont, CurrY);
				Items1[6] = MengenString(Ges_Sum_WertAlt, 2);
				Items1[7] = MengenString(Ges_Sum_InventurWert, 2);
				Items1[8] = MengenString(Ges_Sum_DifferenzWert, 2);
				if (AbwertungDrucken == true)
					Items1[9] = MengenString(Ges_Sum_AbwertungWert, 2);

				CurrY = DrawItemsLine(Items1, SmallFont, CurrY);
				CurrY = DrawHorizontalLine(CurrY);
			}
			else
			{
				Items1[6] = MengenString(Ges_Sum_Inventurmenge, 2);
				Items1[7] = MengenString(Ges_Sum_InventurWert, 2);
				if (AbwertungDrucken == true)
					Items1[8] = MengenString(Ges_Sum_AbwertungWert, 2);

				CurrY = DrawItemsLine(Items1, SmallFont, CurrY);
			}
			CurrY += 5;

			Ges_Sum_BestandAlt = 0;
			Ges_Sum_Inventurmenge = 0;
			Ges_Sum_Differenzmenge = 0;
			Ges_Sum_WertAlt = 0;
			Ges_Sum_InventurWert = 0;
			Ges_Sum_DifferenzWert = 0;
			Ges_Sum_AbwertungWert = 0;

			return CurrY;
		}
		protected override bool Print(int Pagenumber)
		{
			// Page 1 starts over with the cursor and all totals at zero, so printing the report
			// twice gives the same figures.
			if(Pagenumber == 1)
			{
				iIndex = 0;
				// Summen initialisieren
				Sum_BestandAlt = 0;
				Sum_Inventurmenge = 0;
				Sum_Differenzmenge = 0;
				Sum_WertAlt = 0;
				Sum_InventurWert = 0;
				Sum_DifferenzWert = 0;
				Sum_AbwertungWert = 0;
				Ges_Sum_BestandAlt = 0;
				Ges_Sum_Inventurmenge = 0;
				Ges_Sum_Differenzmenge = 0;
				Ges_Sum_WertAlt = 0;
				Ges_Sum_InventurWert = 0;
				Ges_Sum_DifferenzWert = 0;
				Ges_Sum_AbwertungWert = 0;
			}
			float CurrY = Margins.Top;
			if(Pagenumber == 1)
				// Kopf drucken
				CurrY = DrawReportHeader(CurrY);

			//Überschriften drucken
			CurrY = DrawPageHeader(CurrY);

			CurrY += 4;

			// neu anfangende Datensätze drucken
			float newCurrY = DrawCutItems(StandardFont, CurrY);
			if(newCurrY > CurrY)
				CurrY = newCurrY + 4;

			// Lagerdatensätze ausdrucken
			while(iIndex < Inventureinträge.Length)
			{
				// The first row sets the starting group, replacing the -1 from InitReport.
				if(iIndex == 0)
					Warengruppe = Inventureinträge[0].Warengruppe;
				// Checken, ob es auf die Seite noch passt
				if(CurrY + TextHeight(StandardFont) * 2 > Margins.Bottom)
					return true;

				InventurItemView InventurItemView = Inventureinträge[iIndex];

				// Daten-Items
				object[] Items = new object[Spalten.Length];
				// On a group change, the previous group's subtotal is drawn before this row. If it
				// does not fit, Print returns without advancing iIndex or changing Warengruppe, so
				// the next page detects the same change and draws the subtotal first.
				if(InventurItemView.Warengruppe != Warengruppe && Absummieren == true)
				{
					CurrY += 2;	// Abstand vor der Summenzeile
					newCurrY = DrawSummierung(CurrY);
					if(newCurrY == -1)
						return true;

					Warengruppe = InventurItemView.Warengruppe;
					CurrY = newCurrY;
				}
				//jetzt alle Spalten eintragen
				Items[4] = InventurItemView.Bezeichnung;
				float Height = DrawItemsLine(Items, 
					SmallFont, 
					CurrY, 
					0);
				Items[0] = InventurItemView.Warengruppe;
				Items[1] = "";
				Items[2] = InventurItemView.Lagerplatz;
				Items[3] = InventurItemView.Artikelnummer;
				Items[4] = "";
				Items[5] = MengenString(InventurItemView.InventurPreis, 2);

				// With Differenzrechnung the first line holds old stock, counted quantity and
				// difference quantity, and the second line holds production id, remark and the
				// matching values.
				if(Differenzrechnung)
				{
					Items[6] = MengenString(InventurItemView.Bestand, 2);
					Items[7] = MengenString(InventurItemView.Inventurbestand, 2);
					Items[8] = MengenString(InventurItemView.Differenzmenge, 2);
					if (AbwertungDrucken == true)
						Items[9] = MengenString(InventurItemView.Abwertung, 2);
				}
				else
				{
					Items[6] = MengenString(InventurItemView.Inventurbestand, 2);
					Items[7] = MengenString(InventurItemView.Inventurwert, 2);
					if (AbwertungDrucken == true)
						Items[8] = MengenString(InventurItemView.Abwertungwert, 2);
				}

				// Einzelne Zeile drucken
				CurrY = DrawItemsLine(Items, 
					SmallFont, 
					CurrY, 
					0);
				if(Differenzrechnung)
				{
					Items[0] = "";
					Items[1] = "";
					Items[2] = InventurItemView.ProduktionsID;
					Items[3] = "";
					Items[4] = "";
					Items[5] = InventurItemView.Bemerkung;
					Items[6] = MengenString(InventurItemView.WertAlt, 2);
					Items[7] = MengenString(InventurItemView.Inventurwert, 2);
					Items[8] = MengenString(InventurItemView.Differenzwert, 2);
					if (AbwertungDrucken == true)
						Items[9] = MengenString(InventurItemView.Abwertungwert, 2);

					
					CurrY = DrawItemsLine(Items, 
						SmallFont, 
						CurrY, 
						0);
				}
				else
				{
					// Without Differenzrechnung a second line appears only for entries that have a
					// production id.
					if(InventurItemView.ProduktionsID != "")
					{
						Items[0] = "";
						Items[1] = "";
						Items[2] = InventurItemView.ProduktionsID;
						Items[3] = "";
						Items[4] = "";
						Items[5] = "";
						Items[6] = "";
						Items[7] = "";
						if (AbwertungDrucken == true)
							Items[8] = "";
					
						CurrY = DrawItemsLine(Items, 
							SmallFont, 
							CurrY, 
							0);
					}
				}
				// The next entry starts below whichever ends lower, the name or the value lines: a
				// name ending at Y 120 and value lines ending at 112 give 120.
				CurrY = Math.Max(CurrY, Height);

				//Summen aktualisieren
				if(InventurItemView.Warengruppe == Warengruppe)
				{
					Sum_BestandAlt 		+= InventurItemView.Bestand;
					Sum_Inventurmenge 	+= InventurItemView.Inventurbestand;
					Sum_Differenzmenge	+= InventurItemView.Differenzmenge;
					Sum_WertAlt			+= InventurItemView.WertAlt;
					Sum_InventurWert 	+= InventurItemView.Inventurwert;
					Sum_DifferenzWert	+= InventurItemView.Differenzwert;
					Sum_AbwertungWert	+= InventurItemView.Abwertungwert;
				}
				// Grand totals take every row.
				Ges_Sum_BestandAlt 		+= InventurItemView.Bestand;
				Ges_Sum_Inventurmenge	+= InventurItemView.Inventurbestand;
				Ges_Sum_Differenzmenge	+= InventurItemView.Differenzmenge;
				Ges_Sum_WertAlt			+= InventurItemView.WertAlt;
				Ges_Sum_InventurWert 	+= InventurItemView.Inventurwert;
				Ges_Sum_DifferenzWert	+= InventurItemView.Differenzwert;
				Ges_Sum_AbwertungWert	+= InventurItemView.Abwertungwert;

				CurrY += 2;
				iIndex++;

			}
			if(iIndex < Inventureinträge.Length)
				return true;
			// After the last row the final group's subtotal is drawn; Warengruppe still at -1
			// means there were no rows, so no subtotal is drawn.
			if(Absummieren == true && Warengruppe != -1)
			{			
				CurrY = DrawSummierung(CurrY);
				if(CurrY == -1)
					return true;
			}
			// Gesamtsumme drucken
			CurrY = DrawGesamtSummierung(CurrY);
			if(CurrY == -1)
				return true;

			// The footer decides the result only after both total blocks have fit.
			return DrawReportFooter(CurrY);
		}
	}
}
