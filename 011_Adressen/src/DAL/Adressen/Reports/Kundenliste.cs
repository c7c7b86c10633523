/*
 * Builds a printable customer address list. The constructor runs KundenlisteSQLCommand with the
 * given restrictions and copies every result row into an in-memory list of KundenlisteData. It
 * also sets the heading, a description naming the sort criterion, and an 11-column layout. Print
 * is then called page by page: it draws the report header on page 1, the page header on every
 * page, and rows starting at the shared iIndex until the page is full, returning true while rows
 * remain. The sort criterion string is compared separately in InitSpalten and in Print to decide
 * what the column at index 4 shows, so both lists of strings have to be kept in step. Rows are
 * printed in the order the query returns them; no sorting or filtering happens in this class.
 */
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Adressen.Reports.DBAL;
using System;
using System.Collections.Generic;

namespace DAL.Adressen.Reports
{

    /// <summary>
    /// Report over customer addresses built on StatistikReport, whose members (Margins, fonts,
    /// Spalten, iIndex and the Draw helpers) are used here but declared in the base classes. All
    /// database work happens in the constructor, so an instance holds a fixed snapshot of the rows
    /// taken at construction, and later Print calls only read that snapshot.
    /// </summary>
    public class Kundenliste : StatistikReport
    {

        #region Membervariablen
        /// <summary>
        /// Company data passed to the constructor. The same object is also handed to the base
        /// constructor and cast to FirmenStammdaten to reach the database connection and table
        /// names.
        /// </summary>
        private FirmenDaten firmenDaten;

        /// <summary>
        /// Filter and sort restrictions. Sortierkriterium is read once in the constructor for the
        /// description and columns, and again on every Print call, so changing it after
        /// construction would make the row cells disagree with the column headers that were built
        /// once.
        /// </summary>
        private KundenlisteReportRestrictions Kriterien;
        /// <summary>
        /// Every row read by the constructor, kept in reader order. Print walks it by the inherited
        /// iIndex and uses its Count for the closing total, so the list must not change between
        /// pages.
        /// </summary>
        private List<KundenlisteData> data;

        private DateTime Datum = DateTime.Today;

        #endregion

        #region Konstruktoren und Destruktor
        /// <summary>
        /// Requires fd to be a FirmenStammdaten at runtime, because both the server connection and
        /// the table names are taken through that cast; any other FirmenDaten type throws
        /// InvalidCastException before the query runs. The query executes here, so constructing the
        /// report already costs a full database read.
        /// </summary>
        public Kundenliste(FirmenDaten fd, KundenlisteReportRestrictions Kriterien)
            : base(fd)
        {
            firmenDaten = fd;

            this.Kriterien = Kriterien;
            data = new List<KundenlisteData>();

            // The date is taken when the object is built, so a report constructed just before
            // midnight and printed just after still shows the earlier day in its heading.
            Überschrift = "Kundenliste vom " + DateTime.Today.ToShortDateString();
            ListenbeschreibungText = "";
            // The criterion is shown exactly as passed, e.g. "Sortiert nach:
            // PLZ/Ort/Adressnummer". The same string later selects both the column header and the
            // cell contents at index 4.
            Listenbeschreibung = "Sortiert nach: " + Kriterien.Sortierkriterium;
            // Kriterien goes into the command as well, so which rows appear and in what order is
            // decided by the query; nothing below re-sorts or filters the rows it receives.
            KundenlisteSQLCommand Command = new KundenlisteSQLCommand(((FirmenStammdaten)fd).Database.ServerConnection, ((FirmenStammdaten)fd).Tabellennamen, Kriterien);

            System.Data.IDataReader rdr = Command.ExecuteReader();
            KundenlisteData item;
            // Reads every result row in one pass and keeps it in memory, so the connection is
            // needed only here and not while pages are printed. Each row becomes a new
            // KundenlisteData object; none is reused between iterations.
            while (rdr.Read())
            {
                item = new KundenlisteData();

                // Convert.ToString turns a DBNull column into an empty string, and the != "" tests
                // in Print rely on that. Every field is stored as text, including the address
                // number, which Print only converts to an integer when drawing.
                item.Adressnummer = Convert.ToString(rdr["Adressnummer"]);
                item.Matchcode = Convert.ToString(rdr["Matchcode"]);
                item.Zuname = Convert.ToString(rdr["Zuname"]);
                item.Vorname = Convert.ToString(rdr["Vorname"]);
                item.Strasse = Convert.ToString(rdr["Strasse"]);
                item.Land = Convert.ToString(rdr["Land"]);
                item.PLZ = Convert.ToString(rdr["PLZ"]);
                item.Ort = Convert.ToString(rdr["Ort"]);
                item.Telefon = Convert.ToString(rdr["Telefon"]);
                item.Mobiltelefon = Convert.ToString(rdr["Mobiltelefon"]);
                item.eMail = Convert.ToString(rdr["eMail"]);
                item.Adressgruppe = Convert.ToString(rdr["Adressgruppe"]);
                item.Adressart = Convert.ToString(rdr["Adressart"]);
                item.Preisliste = Convert.ToString(rdr["Preisliste"]);
                item.Branche = Convert.ToString(rdr["Branche"]);
                item.Kundengruppe = Convert.ToString(rdr["Kundengruppe"]);
                item.Verkaufsgebiet = Convert.ToString(rdr["Verkaufsgebiet"]);
                item.Vertreter1 = Convert.ToString(rdr["Vertreter1"]);
                item.Vertreter2 = Convert.ToString(rdr["Vertreter2"]);

                data.Add(item);
            }

            // Closes the reader once all rows have been copied; from here on the report works only
            // on the list.
            rdr.Close();

            // Leaves iIndex equal to the number of rows. Print sets it back to 0 on page 1 before
            // drawing anything, so this value is never the starting row of a printed page.
            iIndex = 0;
            while (iIndex < data.Count)
            {
                iIndex++;
            }

            // Built only after Kriterien is assigned, because InitSpalten branches on its
            // Sortierkriterium; the result is stored once in the inherited Spalten and not rebuilt
            // by Print.
            Spalten = InitSpalten();
        }
        #endregion

        #region Reportmethoden

        /// <summary>
        /// Draws one page and returns true when rows are left over, false once the last row and the
        /// total line have been drawn. Progress lives in the inherited iIndex, so pages have to be
        /// requested in order starting at 1; a call for a later page without the earlier ones
        /// simply continues from wherever iIndex currently stands.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            object[] Row;
            // Vertical position on the page, starting at the top margin. Each Draw helper takes
            // the current position, and its result becomes the new one, so the order of the calls
            // below is the order things appear top to bottom.
            float yHöhe = Margins.Top;
            if (Pagenumber == 1)
            {
                // Restarting at the first row here means every run that begins with page 1 prints
                // the whole list again, regardless of where an earlier run left iIndex.
                iIndex = 0;

                // The report header, with the heading and the criterion description, appears only
                // on the first page.
                yHöhe = DrawReportHeader(yHöhe);
            }

            // The page header is drawn on every page, on page 1 directly below the report header.
            yHöhe = DrawPageHeader(yHöhe);

            // The loop variable is the shared iIndex rather than a local, so the row where this
            // loop stops is the row the next page begins with.
            for (; iIndex < data.Count; ++iIndex)
            {
                // When the next row would pass the bottom margin, the page is closed with a line
                // and true is returned before iIndex is incremented, so the row that did not fit
                // becomes the first row of the next page. The test measures with StandardFont
                // while rows are drawn with SmallFont.
                if (yHöhe + TextHeight(StandardFont) > Margins.Bottom)
                {
                    yHöhe = DrawHorizontalLine(yHöhe);
                    return true;
                }

                KundenlisteData current = (KundenlisteData)data[iIndex];

                // Full address for the last column. Each of Land, PLZ and Ort is added only when
                // non-empty and followed by a space, so missing parts leave no gaps, e.g. Land
                // empty, PLZ "1010", Ort "Wien" gives "1010 Wien ".
                string adresse = "";
                if (current.Land != "")
                    adresse += current.Land + " ";
                if (current.PLZ != "")
                    adresse += current.PLZ + " ";
                if (current.Ort != "")
                    adresse += current.Ort + " ";
                // The street is always appended after one more space, so with Land "AT", PLZ
                // "1010", Ort "Wien" and street "Ring 1" the text is "AT 1010 Wien" then two
                // spaces then "Ring 1"; with all four fields empty it is a single space.
                adresse += " " + current.Strasse;

                // Same parts without the street and without a space after Ort, e.g. "AT 1010
                // Wien"; used only for the Land/PLZ/Ort criterion.
                string landPLZOrt = "";
                if (current.Land != "")
                    landPLZOrt += current.Land + " ";
                if (current.PLZ != "")
                    landPLZOrt += current.PLZ + " ";
                landPLZOrt += current.Ort;

                // PLZ and Ort only, e.g. "1010 Wien", or just "Wien" when PLZ is empty; used only
                // for PLZ/Ort/Adressnummer.
                string PLZOrt = "";
                if (current.PLZ != "")
                    PLZOrt += current.PLZ + " ";
                PLZOrt += current.Ort;

                // An empty number stays an empty string in the Nr. column. Any other value is
                // converted to int, which drops leading zeros ("00042" prints as 42) and throws
                // FormatException for text that is not a whole number, stopping the page at that
                // row.
                object adressnummer = "";
                if (current.Adressnummer != "")
                    adressnummer = Convert.ToInt32(current.Adressnummer);

                {
                    // Each branch builds 11 cells that match the 11 columns from InitSpalten by
                    // position: Art, number, one criterion-dependent value, Zuname, Vorname and
                    // the address, with a single-space cell between each pair. Only the cell at
                    // index 4 varies. "Name/Adressnummer", "Vorname/Adressnummer" and any
                    // unrecognised string put the matchcode there; "Vertreter/Name/Adressnummer"
                    // puts Vertreter1, the same field as "Name/Vertreter1/Adressnummer".
                    if (Kriterien.Sortierkriterium == "Adressgruppe/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Adressgruppe, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Matchcode/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Matchcode, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Name/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Matchcode, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Name/Preisliste/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Preisliste, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Name/Branche/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Branche, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Name/Kundengruppe/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Kundengruppe, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Name/Verkaufsgebiet/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Verkaufsgebiet, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Name/Vertreter1/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Vertreter1, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Name/Vertreter2/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Vertreter2, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Vorname/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Matchcode, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Strasse/PLZ/Ort")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Strasse, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Land/PLZ/Ort")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", landPLZOrt, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "PLZ/Ort/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", PLZOrt, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Ort/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Ort, " ", current.Zuname, " ", current.Vorname, " ", adresse };

                    else if (Kriterien.Sortierkriterium == "Telefon/Name/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Telefon, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Mobiltelefon/Name/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Mobiltelefon, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "eMail/Name/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.eMail, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Preisliste/Name/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Preisliste, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Branche/Name/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Branche, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Kundengruppe/Name/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Kundengruppe, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Verkaufsgebiet/Name/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Verkaufsgebiet, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else if (Kriterien.Sortierkriterium == "Vertreter/Name/Adressnummer")
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Vertreter1, " ", current.Zuname, " ", current.Vorname, " ", adresse };
                    else
                        Row = new object[] { current.Adressart, " ", adressnummer, " ", current.Matchcode, " ", current.Zuname, " ", current.Vorname, " ", adresse };

                    // Draws the cells with SmallFont and moves yHöhe down. Cells are paired with
                    // Spalten by index, so adding or removing a cell here needs the matching
                    // change at the same index in every branch of InitSpalten.
                    yHöhe = DrawItemsLine(Row, SmallFont, yHöhe);
                }
            }
            // Reached only after every row has been drawn: a small gap, a closing line, then the
            // total below it.
            yHöhe += 5;
            yHöhe = DrawHorizontalLine(yHöhe);

            // The total is data.Count, the whole result, not the rows on this page. With 250 rows
            // it reads "250 Sätze gelistet" on the last page; with no rows the loop never runs and
            // page 1 shows only the headers, the line and "0 Sätze gelistet".
            yHöhe = DrawTextLine(data.Count.ToString() + " Sätze gelistet", StandardFont, yHöhe);

            // false means no further page is needed; true is returned only from the page-full
            // check inside the loop.
            return false;
        }

        #endregion

        #region private Funktionen
        /// <summary>
        /// Returns the 11-column layout for the current Sortierkriterium. Every branch is the same
        /// except for the header text at index 4: widths are 7, 1, 10, 1, 40, 1, 50, 1, 30, 1 and
        /// 65, totalling 207, and the one-wide columns at odd indexes pair with the single-space
        /// cells Print places between values.
        /// </summary>
        private Spalte[] InitSpalten()
        {

            Spalte[] Spalten;
            // The strings compared here have to stay identical to those in Print, since each
            // method decides on its own which field belongs at index 4, and an unmatched string
            // falls through to the Matchcode layout in both.
            if (Kriterien.Sortierkriterium == "Adressgruppe/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Nr. is the only right-aligned column, so the integer address numbers from Print
                // line up on their last digit.
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Header of the variable column; its text is the only thing that distinguishes
                // this branch from the others.
                Spalten[4] = new Spalte("Adressgruppe", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // The address column is the widest at 65; the text Print puts here starts with
                // Land, PLZ and Ort and ends with the street.
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Matchcode/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // For Matchcode/Adressnummer, Print fills this column with the matchcode itself.
                Spalten[4] = new Spalte("Matchcode", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Name/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Name/Adressnummer shows Matchcode here rather than a name, and Print likewise
                // puts the matchcode into this cell for this criterion; the name already appears
                // in the Zuname and Vorname columns.
                Spalten[4] = new Spalte("Matchcode", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Name/Preisliste/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with the price list field for this criterion.
                Spalten[4] = new Spalte("Preisliste", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Name/Branche/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with the Branche field for this criterion.
                Spalten[4] = new Spalte("Branche", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Name/Kundengruppe/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with the Kundengruppe field for this criterion.
                Spalten[4] = new Spalte("Kundengruppe", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Name/Verkaufsgebiet/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with the Verkaufsgebiet field for this criterion.
                Spalten[4] = new Spalte("Verkaufsgebiet", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Name/Vertreter1/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with Vertreter1 for this criterion.
                Spalten[4] = new Spalte("Vertreter1", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Name/Vertreter2/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with Vertreter2 for this criterion.
                Spalten[4] = new Spalte("Vertreter2", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Vorname/Artikelnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[4] = new Spalte("Matchcode", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Strasse/PLZ/Ort")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // With this criterion the street appears on its own in column 4 and is repeated at
                // the end of the Adresse column after Land, PLZ and Ort.
                Spalten[4] = new Spalte("Strasse", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }
            else if (Kriterien.Sortierkriterium == "Land/PLZ/Ort")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Header for the combined landPLZOrt text that Print builds for this criterion,
                // e.g. "AT 1010 Wien".
                Spalten[4] = new Spalte("Land/PLZ/Ort", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "PLZ/Ort/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Header for the combined PLZOrt text Print builds for this criterion, e.g. "1010
                // Wien".
                Spalten[4] = new Spalte("PLZ/Ort", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "Ort/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with Ort alone, without PLZ or Land.
                Spalten[4] = new Spalte("Ort", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "Telefon/Name/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with the Telefon field for this criterion.
                Spalten[4] = new Spalte("Telefon", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "Mobiltelefon/Name/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with the Mobiltelefon field for this criterion.
                Spalten[4] = new Spalte("Mobiltelefon", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "eMail/Name/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with the eMail field for this criterion.
                Spalten[4] = new Spalte("eMail", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "Preisliste/Name/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Print fills this column with the price list field, as in the Name/Preisliste
                // branch.
                Spalten[4] = new Spalte("Preisliste", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "Branche/Name/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[4] = new Spalte("Branche", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "Kundengruppe/Name/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[4] = new Spalte("Kundengruppe", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "Verkaufsgebiet/Name/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[4] = new Spalte("Verkaufsgebiet", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else if (Kriterien.Sortierkriterium == "Vertreter/Name/Adressnummer")
            {
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                // Header reads Vertreter, and Print fills it from Vertreter1 for this criterion,
                // the same field shown for Name/Vertreter1/Adressnummer.
                Spalten[4] = new Spalte("Vertreter", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            else
            {
                // Fallback for any Sortierkriterium not matched above, including null or an empty
                // string, since the == comparisons are false for both; it shows Matchcode, the
                // same as the final else branch in Print.
                Spalten = new Spalte[11];
                Spalten[0] = new Spalte("Art", 7, false, MLReport.sfLeft);
                Spalten[1] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[2] = new Spalte("Nr.", 10, false, MLReport.sfRight);
                Spalten[3] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[4] = new Spalte("Matchcode", 40, false, true, MLReport.sfLeftTrim);
                Spalten[5] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[6] = new Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim);
                Spalten[7] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[8] = new Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim);
                Spalten[9] = new Spalte(" ", 1, false, false, MLReport.sfLeft);
                Spalten[10] = new Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim);
            }

            // A new array is built on every call; the constructor calls this once and stores the
            // result in Spalten.
            return Spalten;
        }

        #endregion

    }
}
