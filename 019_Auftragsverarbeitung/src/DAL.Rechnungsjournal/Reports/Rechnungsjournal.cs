/*
 * Prints the chosen journal entries as a paged list with gross and VAT totals, and writes the same
 * entries to a semicolon-separated file. The constructor copies the entries and sums both amounts
 * once, so later changes to the source list do not reach the report. Print draws one page,
 * starting at iIndex, which is kept between calls; page 1 resets it and draws the report header.
 * Print returns true when the page fills up before all rows or the totals fit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Rechnungsjournal.Reports
{
	/// <summary>
	/// Das Rechnungsjournal: die gewählten Journaleinträge mit Brutto- und Umsatzsteuerbetrag und ihren Summen;
	/// dieselben Zeilen lassen sich als CSV-Datei speichern.
	/// </summary>
	public class Rechnungsjournal : MLReport
	{
		#region Membervariablen
		private List<RechnungsjournalItemView> _Einträge = new List<RechnungsjournalItemView>();
		private double _SummeBrutto = 0;
		private double _SummeUST = 0;
		#endregion

		#region Konstruktoren
		public Rechnungsjournal(FirmenDaten fd, RechnungsjournalViewList Einträge)
		{
			Überschrift = "Rechnungsjournal vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = fd.Bezeichnung;
			Listenbeschreibung = Einträge.Description;

			foreach (RechnungsjournalItemView Eintrag in Einträge)
			{
				this._Einträge.Add(Eintrag);
				this._SummeBrutto += Eintrag.Bruttowert;
				this._SummeUST += Eintrag.USTBetrag;
			}

			// The order here must match the ten values of each row built in Print and of the
			// totals line.
			Spalten = new Spalte[] {
				new Spalte("RE-Nr", 14, false, sfRight),
				new Spalte("RE-Datum", 20, false, sfRight),
				new Spalte("Kunde", 16, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Name", 0, true, sfLeftTrim),
				new Spalte("Währung", 18, false, sfLeft),
				new Spalte("Bruttowert", 24, false, sfRight),
				new Spalte("USt-Betrag", 22, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Rechnungsart", 26, false, sfLeftTrim)};
		}
		#endregion

		#region Reportmethoden
		protected override bool Print(int Pagenumber)
		{
			float y = Margins.Top;
			if (Pagenumber == 1)
			{
				iIndex = 0;
				y = DrawReportHeader(y);
			}
			y = DrawPageHeader(y);
			y += 4;

			for (; iIndex < this._Einträge.Count; iIndex++)
			{
				// Stops before a row that would cross the bottom margin and leaves iIndex on that
				// row, so the next page starts with it.
				if (y + TextHeight(SmallFont) + 2 > Margins.Bottom)
					return true;
				RechnungsjournalItemView rec = this._Einträge[iIndex];
				object[] Row = new object[] {
					rec.Rechnungsnummer, rec.Rechnungsdatum.ToShortDateString(), rec.Kundennummer, " ", (rec.Zuname + " " + rec.Vorname).Trim(),
					rec.Währung, MengenString(rec.Bruttowert, 2), MengenString(rec.USTBetrag, 2), " ", rec.Rechnungsart };
				y = DrawItemsLine(Row, SmallFont, y, 2f);
			}

			// Summen
			if (y + 2 * TextHeight(SmallFont) + 10 > Margins.Bottom)
				return true;
			// Reaching this line means every row has been drawn. If the rule and totals did not
			// fit, the return above left iIndex at Count, so the next page draws only the totals.
			y = DrawHorizontalLine(y);
			// The totals fill the Name, Währung, Bruttowert and USt-Betrag columns. E.g. three
			// entries of 100.00 and 19.00 print "3 Rechnungen", "Summe", 300 and 57.
			y = DrawItemsLine(new object[] { "", "", "", "", this._Einträge.Count.ToString() + " Rechnungen", "Summe",
				MengenString(this._SummeBrutto, 2), MengenString(this._SummeUST, 2), "", "" }, SmallFontBold, y, 2f);
			return DrawReportFooter(y + 2);
		}
		#endregion

		#region CSV
		/// <summary>
		/// speichert die Einträge als CSV-Datei (Semikolon getrennt, mit Überschriftszeile)
		/// </summary>
		public void Save(string FileName)
		{
			// Overwrites any existing file and writes in the platform's default encoding.
			using (StreamWriter Sw = new StreamWriter(FileName, false, System.Text.Encoding.Default))
			{
				Sw.WriteLine("Rechnungsnummer;Rechnungsdatum;Kundennummer;Zuname;Vorname;Währung;Bruttowert;USTBetrag;Rechnungsart");
				foreach (RechnungsjournalItemView rec in this._Einträge)
				{
					// Semicolons are removed from text fields so they cannot split a record.
					// Amounts use the current culture's decimal separator, so 1234.5 becomes
					// 1234,50 under German settings.
					Sw.WriteLine(string.Join(";", new string[] {
						rec.Rechnungsnummer.ToString(), rec.Rechnungsdatum.ToShortDateString(), rec.Kundennummer.ToString(),
						rec.Zuname.Replace(";", ""), rec.Vorname.Replace(";", ""), rec.Währung.Replace(";", ""),
						rec.Bruttowert.ToString("0.00"), rec.USTBetrag.ToString("0.00"), rec.Rechnungsart.Replace(";", "") }));
				}
			}
		}
		#endregion
	}
}
