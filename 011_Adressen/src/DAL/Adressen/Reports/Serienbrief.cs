/*
 * Prints a list of address records loaded from a CSV file whose path comes from the company's
 * special-settings constants. The constructor sets the headings, loads the records through
 * SerienbrieflisteCSVCommand and builds a column layout, which depends on the sort criterion. The
 * base report calls Print once per page. The field iIndex carries the position of the next record
 * from one page to the next, is reset on page 1, and Print returns true while records remain. The
 * order of the values Print writes for a row must match the order of the columns built in
 * InitSpalten for the same criterion. Nothing in this class sorts the records, so the criterion
 * only chooses the heading text and the column layout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Drawing.Printing;

using DAL.Firmendaten;
using DAL.Common.Reports;

/*Was steckt denn in der CSV-Datei?

0"Nummer"
1"Anrede"
2"Persönliche Anrede"
3"Titel"
4"Zuname"
5"Vorname"
6"Zusatzname 2"
7"Zusatzname 3"
8"Strasse"
9"Land"
10"PLZ"
11"Ort"
12"Telefon"
13"FAX"
14"eMail"*/

namespace DAL.Adressen.Reports
{
    public class Serienbriefliste : StatistikReport
    {
        private FirmenDaten              firmenDaten;
        private SerienbrieflisteReportRestrictions  Kriterien;
        private List<SerienbrieflisteData> data;
        DateTime                         Datum = DateTime.Today;

        public Serienbriefliste(FirmenDaten fd, SerienbrieflisteReportRestrictions Kriterien) : base(fd)
        {
            this.firmenDaten = fd;
            this.Kriterien   = Kriterien;

            data = new List<SerienbrieflisteData>();

            // The heading shows today's date, not the date of the file that is read.
            Überschrift = "Adressen aus Datei 'Serienbriefdatei.csv' vom " + DateTime.Today.ToShortDateString();
            ListenbeschreibungText = "";
            Listenbeschreibung = "Sortiert nach: " + Kriterien.Sortierkriterium;

            DAL.Adressen.Reports.DBAL.SerienbrieflisteCSVCommand dbCommand = new DAL.Adressen.Reports.DBAL.SerienbrieflisteCSVCommand();

            // The cast throws InvalidCastException if fd is not a DAL.Stammdaten.FirmenStammdaten.
            var konstanten = ((DAL.Stammdaten.FirmenStammdaten)fd).Konstanten[Konstanten.KonstantenKennung.SpezielleEinstellungen];
            var serienbriefdateiPfad = "";
            foreach (Konstanten.KonstantenItemView item in konstanten)
            {
                // The constant item numbered 2 holds the file path. If several items carry that
                // number, the last one wins. If none does, the path stays "" and is passed to the
                // reader as it is.
                if (item.Nummer == 2)
                    serienbriefdateiPfad = item.wert;
            }
            this.data = dbCommand.SerienbriefdateiCSVLesen(serienbriefdateiPfad);


            // Print sets iIndex to 0 on page 1, so this value only matters until the first page is
            // printed.
            this.iIndex = this.data.Count;
            this.Spalten = this.InitSpalten();
        }

        /// <summary>
        /// Process.Start hands the path to the shell, which opens the file with the program
        /// associated with its extension.
        /// </summary>
        public void OpenExcelFile(string filePath)
        {
            Process.Start(filePath);
        }

        /// <summary>
        /// Prints one page starting at iIndex and returns true if another page is needed, or false
        /// once every record and the footer have been printed.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            object[] textItemsFirstLine;

            float y = Margins.Top;

            if (Pagenumber == 1)
            {
                iIndex = 0;
                y = DrawReportHeader(y);
            }
            y = DrawPageHeader(y);

            while (iIndex < this.data.Count)
            {
                // When the next line would run past the bottom margin, the page is closed with a
                // rule and true is returned. iIndex is not advanced, so the same record starts the
                // next page.
                if ((y + TextHeight(StandardFont)) > Margins.Bottom)
                {
                    y = DrawHorizontalLine(y);
                    return true;
                }

                // This local variable hides the field of the same name, which is why the list is
                // reached through this.data.
                var data = this.data[iIndex];
                var adr = "";
                // The address is built from the non-empty parts only. For example, Land "D", PLZ
                // "12345", Ort "Musterstadt" and Strasse "Hauptstr. 1" give "D 12345 Musterstadt
                // Hauptstr. 1". The space added after Ort and the one added before Strasse always
                // produce two spaces there.
                if (data.Land != "")
                    adr += data.Land + " ";
                if (data.PLZ != "")
                    adr += data.PLZ + " ";
                if (data.Ort != "")
                    adr += data.Ort + " ";
                adr += " " + data.Strasse;

                var ort = "";
                if (data.Land != "")
                    ort += data.Land + " ";
                if (data.PLZ != "")
                    ort += data.PLZ + " ";
                ort += data.Ort;

                var adrPLZOrt = "";
                if (data.PLZ != "")
                    adrPLZOrt += data.PLZ + " ";
                adrPLZOrt += data.Ort;

                if (this.Kriterien.Sortierkriterium == "Name/Adressnummer")
                {
                    // These nine values match the nine columns of this layout. The Matchcode
                    // column gets "" because the CSV records have no matchcode. A Nummer that is
                    // not an integer makes Convert.ToInt32 throw FormatException.
                    textItemsFirstLine = new object[]
                        {
                         data.Nummer != ""
                         ? Convert.ToInt32(data.Nummer)
                         : (object)"", 
                         " ",
                         "",
                         " ",
                         data.Zuname,
                         " ",
                         data.Vorname,
                         " ",
                         adr};
                }
                else
                {
                    // This layout puts Telefon last in place of Matchcode and still has nine
                    // values for nine columns.
                    textItemsFirstLine = new object[]
                        {
                         data.Nummer != ""
                         ? Convert.ToInt32(data.Nummer)
                         : (object)"", 
                         " ",
                         data.Zuname,
                         " ",
                         data.Vorname,
                         " ",
                         adr,
                         " ",
                         data.Telefon};
                }
                y = DrawItemsLine(textItemsFirstLine, SmallFont, y);

                iIndex++;
            }
            // The footer states how many records there are in total, not how many were printed on
            // this page.
            y += 5f;
            y = DrawHorizontalLine(y);
            y = DrawTextLine(this.data.Count.ToString() + " Sätze gelistet", StandardFont, y);

            return false; // Kein zusätzlicher Seitenvorschub.
        }

        /// <summary>
        /// Both branches build nine columns, alternating data columns with one-character spacer
        /// columns, and the order is tied to the object arrays built in Print.
        /// </summary>
        private DAL.Common.Reports.Spalte[] InitSpalten()
        {
            DAL.Common.Reports.Spalte[] Spalten;

            if (this.Kriterien.Sortierkriterium == "Name/Adressnummer")
            {
                Spalten = new DAL.Common.Reports.Spalte[9];

                Spalten[0] = new DAL.Common.Reports.Spalte("Nr.", 10, false, DAL.Common.Reports.MLReport.sfRight);
                Spalten[1] = new DAL.Common.Reports.Spalte(" ", 1, false, false, DAL.Common.Reports.MLReport.sfLeft);
                Spalten[2] = new DAL.Common.Reports.Spalte("Matchcode", 40, false, true, DAL.Common.Reports.MLReport.sfLeftTrim);
                Spalten[3] = new DAL.Common.Reports.Spalte(" ", 1, false, false, DAL.Common.Reports.MLReport.sfLeft);
                Spalten[4] = new DAL.Common.Reports.Spalte("Zuname", 50, false, true, DAL.Common.Reports.MLReport.sfLeftTrim);
                Spalten[5] = new DAL.Common.Reports.Spalte(" ", 1, false, false, DAL.Common.Reports.MLReport.sfLeft);
                Spalten[6] = new DAL.Common.Reports.Spalte("Vorname", 30, false, true, DAL.Common.Reports.MLReport.sfLeftTrim);
                Spalten[7] = new DAL.Common.Reports.Spalte(" ", 1, false, false, DAL.Common.Reports.MLReport.sfLeft);
                Spalten[8] = new DAL.Common.Reports.Spalte("Adresse", 65, false, false, DAL.Common.Reports.MLReport.sfLeftTrim);
            }
            else
            {
                Spalten = new DAL.Common.Reports.Spalte[9];

                Spalten[0] = new DAL.Common.Reports.Spalte("Nr.", 10, false, DAL.Common.Reports.MLReport.sfRight);
                Spalten[1] = new DAL.Common.Reports.Spalte(" ", 1, false, false, DAL.Common.Reports.MLReport.sfLeft);
                Spalten[2] = new DAL.Common.Reports.Spalte("Zuname", 50, false, true, DAL.Common.Reports.MLReport.sfLeftTrim);
                Spalten[3] = new DAL.Common.Reports.Spalte(" ", 1, false, false, DAL.Common.Reports.MLReport.sfLeft);
                Spalten[4] = new DAL.Common.Reports.Spalte("Vorname", 30, false, true, DAL.Common.Reports.MLReport.sfLeftTrim);
                Spalten[5] = new DAL.Common.Reports.Spalte(" ", 1, false, false, DAL.Common.Reports.MLReport.sfLeft);
                Spalten[6] = new DAL.Common.Reports.Spalte("Adresse", 65, false, false, DAL.Common.Reports.MLReport.sfLeftTrim);
                Spalten[7] = new DAL.Common.Reports.Spalte(" ", 1, false, false, DAL.Common.Reports.MLReport.sfLeft);
                Spalten[8] = new DAL.Common.Reports.Spalte("Telefon", 65, false, false, DAL.Common.Reports.MLReport.sfLeftTrim);
            }

            return Spalten;
        }

    }
}
