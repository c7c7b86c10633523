/*
 * Builds a printable address list. The constructor runs a query built from the restriction object
 * and copies every result row, as strings, into an in-memory list. It also fixes the column layout
 * from the chosen sort criterion. Print is then called page by page: it walks the list with the
 * shared iIndex cursor, skips records whose address kind does not match the selection, and turns
 * each remaining record into an array of cell values that lines up with the column array. Because
 * the cursor and the printed-row counter live in fields, a page resumes where the previous one
 * stopped, and the count footer appears only on the last page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Adressen;
using DAL.Adressen.Reports.DBAL;


namespace DAL.Adressen.Reports
{
    /// <summary>
    /// Report over address rows built on StatistikReport. All database work happens in the
    /// constructor, so printing only reads the list filled there.
    /// </summary>
    public class Adressliste : StatistikReport
    {
        /// <summary>
        /// Company data, also handed to the base constructor. The constructor casts the same
        /// argument to FirmenStammdaten to reach the connection and table names, so an argument of
        /// another type makes that cast throw InvalidCastException.
        /// </summary>
        private FirmenDaten firmenDaten;
        /// <summary>
        /// Selection made by the caller. Sortierkriterium picks the fifth column's header in
        /// InitSpalten and its content in Print, AusgewaehlteAdressarten filters rows in Print, and
        /// the whole object is passed to the SQL command.
        /// </summary>
        private AdresslisteReportRestrictions Kriterien;
        /// <summary>
        /// Every row returned by the query, in the reader's order. It is filled once in the
        /// constructor, and Print only reads from it by index.
        /// </summary>
        private List<AdresslisteData> data;
        private DateTime Datum = DateTime.Today;
        /// <summary>
        /// Number of records actually drawn after the address-kind filter, summed across all pages
        /// of one run. Print resets it to zero after writing the footer, so a second run counts
        /// again from zero.
        /// </summary>
        private int Zeilenzaehler = 0;

        /// <summary>
        /// Loads the complete result set and sets the title texts before any page is printed.
        /// Exceptions from the query or from reading rows propagate out of the constructor, so no
        /// report object exists in that case.
        /// </summary>
        public Adressliste(FirmenDaten fd, AdresslisteReportRestrictions Kriterien)
            : base(fd)
        {
            this.firmenDaten = fd;
            this.Kriterien = Kriterien;
            this.data = new List<AdresslisteData>();

            // Uses today's date in the current culture's short date format, so the heading text
            // varies with the machine's regional settings.
            this.Überschrift = "Adressliste vom " + DateTime.Today.ToShortDateString();
            this.ListenbeschreibungText = "";
            // Shows the sort criterion text as is, e.g. "Sortiert nach: Ort/Adressnummer".
            this.Listenbeschreibung = "Sortiert nach: " + Kriterien.Sortierkriterium;

            // Query erstellen
            DAL.Adressen.Reports.DBAL.AdresslisteSQLCommand cmd = new DAL.Adressen.Reports.DBAL.AdresslisteSQLCommand(((FirmenStammdaten)fd).Database.ServerConnection, ((FirmenStammdaten)fd).Tabellennamen, Kriterien);

            // This class does no sorting of its own, so the printed order is exactly the order in
            // which this reader returns rows.
            IDataReader reader = cmd.ExecuteReader();
            AdresslisteData d;
            while (reader.Read())
            {
                // A fresh object per row is required because the list stores references; reusing
                // one instance would make every list entry show the last row.
                d = new AdresslisteData();

                // Convert.ToString turns DBNull into an empty string, so database NULLs arrive as
                // "" and the != "" checks in Print treat them as missing values.
                d.Adressnummer = Convert.ToString(reader["Adressnummer"]);
                d.Matchcode = Convert.ToString(reader["Matchcode"]);
                d.Zuname = Convert.ToString(reader["Zuname"]);
                d.Vorname = Convert.ToString(reader["Vorname"]);
                d.Strasse = Convert.ToString(reader["Strasse"]);
                d.Land = Convert.ToString(reader["Land"]);
                d.PLZ = Convert.ToString(reader["PLZ"]);
                d.Ort = Convert.ToString(reader["Ort"]);
                d.Telefon = Convert.ToString(reader["Telefon"]);
                d.Telefon2 = Convert.ToString(reader["Telefon2"]);
                d.FAX = Convert.ToString(reader["FAX"]);
                d.Mobiltelefon = Convert.ToString(reader["Mobiltelefon"]);
                d.eMail = Convert.ToString(reader["eMail"]);
                d.Homepage = Convert.ToString(reader["Homepage"]);
                d.Adressgruppe = Convert.ToString(reader["Adressgruppe"]);
                d.Adressart = Convert.ToString(reader["Adressart"]);
                data.Add(d);
            }
            // Closed once every row has been copied; nothing after this point touches the reader.
            reader.Close();

            // After this loop iIndex equals data.Count; Print sets it back to 0 when page 1 is
            // drawn, so this value is not what printing starts from.
            this.iIndex = 0;
            while (iIndex < data.Count)
            {
                iIndex++;
            } // while


            // The column array is fixed once per report. Print must fill exactly as many cells, in
            // the same order, as the array returned here, which is eleven entries.
            this.Spalten = InitSpalten();
        }

        /// <summary>
        /// Draws one page and returns true if the page filled up before the list ended (another
        /// page is needed), or false after the footer has been drawn. Only page 1 resets the cursor
        /// and draws the report header; every page draws the page header.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            object[] formattedArray;
            // y is the running vertical position. Each Draw call takes the current y and returns
            // the position below what it drew.
            float y = Margins.Top;

            // Resetting the cursor only on page 1 lets later pages continue from the record where
            // the previous page stopped, while a new run starting again at page 1 restarts from
            // the first record.
            if (Pagenumber == 1)
            {
                this.iIndex = 0;
                y = DrawReportHeader(y);
            }

            y = DrawPageHeader(y);

            // No initialiser on purpose: the loop continues from whatever iIndex the previous page
            // left behind.
            for (; iIndex < data.Count; iIndex++)
            {
                // Checked before drawing. If one StandardFont line would cross the bottom margin,
                // the page is closed with a rule and true is returned without advancing iIndex, so
                // this record becomes the first on the next page. Example: bottom 1000, y 990,
                // line height 14 gives 1004 > 1000, so the page ends.
                if ((y + TextHeight(StandardFont)) > Margins.Bottom)
                { // Listenende auf der Seite
                    y = DrawHorizontalLine(y);
                    return true; // Drucken fortsetzen.
                }

                AdresslisteData rec;
                rec = data[iIndex];

                // Each selection name maps to one exact, case-sensitive Adressart code; a record
                // with any other code is skipped via continue. Skipping still advances iIndex and
                // uses no vertical space. A selection text matching none of these names lets every
                // record through.
                if ((Kriterien.AusgewaehlteAdressarten == "Kunden") && (rec.Adressart != "K")) continue;
                if ((Kriterien.AusgewaehlteAdressarten == "Lieferanten") && (rec.Adressart != "L")) continue;
                if ((Kriterien.AusgewaehlteAdressarten == "Vertreter") && (rec.Adressart != "V")) continue;
                if ((Kriterien.AusgewaehlteAdressarten == "Mitarbeiter") && (rec.Adressart != "M")) continue;
                if ((Kriterien.AusgewaehlteAdressarten == "Interessenten") && (rec.Adressart != "I")) continue;
                if ((Kriterien.AusgewaehlteAdressarten == "Kontaktpersonen") && (rec.Adressart != "Kontaktperson")) continue;
                // Matches only a code consisting of a single space; an empty Adressart is not
                // accepted by this selection.
                if ((Kriterien.AusgewaehlteAdressarten == "frei Adressen") && (rec.Adressart != " ")) continue;
                // The only combined selection; it accepts either "K" or "L".
                if ((Kriterien.AusgewaehlteAdressarten == "Kunden und Lieferanten") && (rec.Adressart != "K" && rec.Adressart != "L")) continue;


                // Incremented only after the filter, so the footer reports rows actually printed,
                // not rows read.
                Zeilenzaehler++;

                // Combined address for the last column. Land, PLZ and Ort are each added with a
                // trailing space when non-empty, then one more space and the street. Example: Land
                // "D", PLZ "12345", Ort "X", Strasse "Y 1" gives "D 12345 X  Y 1" with two spaces
                // before the street; with all three empty it is " Y 1".
                string strasse = "";
                if (rec.Land != "") strasse += rec.Land + " ";
                if (rec.PLZ != "") strasse += rec.PLZ + " ";
                if (rec.Ort != "") strasse += rec.Ort + " ";
                strasse += " " + rec.Strasse;

                // Value for the Land/PLZ/Ort sort. Land and PLZ get a trailing space only when
                // present, and Ort always ends the string, e.g. "D 12345 X", or "X" alone.
                string adresse = "";
                if (rec.Land != "") adresse += rec.Land + " ";
                if (rec.PLZ != "") adresse += rec.PLZ + " ";
                adresse += rec.Ort;

                // Value for the PLZ/Ort sort, e.g. "12345 X", or just the Ort when PLZ is empty.
                string plzort = "";
                if (rec.PLZ != "") plzort += rec.PLZ + " ";
                plzort += rec.Ort;

                // Zeile drucken
                if (Kriterien.Sortierkriterium == "Adressgruppe/Adressnummer")
                {
                    // Every branch builds eleven cells in InitSpalten's order: code, spacer,
                    // number, spacer, criterion cell, spacer, Zuname, spacer, Vorname, spacer,
                    // combined address. Only the fifth cell differs. A non-empty Adressnummer is
                    // converted to int, so a non-numeric or too-large value throws FormatException
                    // or OverflowException here; an empty one stays "".
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Adressgruppe,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};
                }
                else if (Kriterien.Sortierkriterium == "Matchcode/Adressnummer")
                {
                    // Matchcode sort puts the Matchcode in the criterion cell.
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Matchcode,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "Name/Adressnummer")
                {
                    // Name sort shows the Matchcode in the criterion cell, matching the
                    // "Matchcode" header InitSpalten uses for this criterion.
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Matchcode,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "Vorname/Adressnummer")
                {
                    // Same cell layout as the Name sort, with the Matchcode in the fifth cell.
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Matchcode,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "Strasse/PLZ/Ort")
                {
                    // Shows the raw street in the criterion cell, while the last cell still
                    // contains the combined address that also ends with the street.
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Strasse,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "Land/PLZ/Ort")
                {
                    // Uses the Land/PLZ/Ort string built above.
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                adresse,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "PLZ/Ort/Adressnummer")
                {
                    // Uses the PLZ/Ort string built above.
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                plzort,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "Ort/Adressnummer")
                {
                    // Only the Ort goes into the criterion cell, without PLZ or Land.
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Ort,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "Telefon/Name/Adressnummer")
                {
                    // This branch and the Telefon2, Mobiltelefon, FAX, eMail and Homepage branches
                    // below each place just that one field in the criterion cell; the rest of the
                    // row is unchanged.
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Telefon,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "Telefon2/Name/Adressnummer")
                {
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Telefon2,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "Mobiltelefon/Name/Adressnummer")
                {
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Mobiltelefon,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "FAX/Name/Adressnummer")
                {
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.FAX,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "eMail/Name/Adressnummer")
                {
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.eMail,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else if (Kriterien.Sortierkriterium == "Homepage/Name/Adressnummer")
                {
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Homepage,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }
                else
                {
                    // Any other criterion text shows the Matchcode, the same content used for the
                    // Matchcode sort, matching the "Matchcode" header of InitSpalten's fallback.
                    formattedArray = new object[] {
                                rec.Adressart,
                                " ",
                                (rec.Adressnummer != "" ? Convert.ToInt32(rec.Adressnummer) : (object)""),
                                " ",
                                rec.Matchcode,
                                " ",
                                rec.Zuname,
                                " ",
                                rec.Vorname,
                                " ",
                                strasse};

                }


                // Lays the cells out against the column array at the current y in SmallFont and
                // returns the next y. The for loop then advances iIndex past this record.
                y = DrawItemsLine(formattedArray, SmallFont, y);
            } // for

            // Reached only after every record has been handled: a 5-unit gap, a closing rule, then
            // the count line.
            y += 5;
            y = DrawHorizontalLine(y);
            // Example footer: "42 Sätze gelistet" when 42 records passed the filter across all
            // pages.
            y = DrawTextLine(Zeilenzaehler + " Sätze gelistet", StandardFont, y);
            // Cleared so that printing the report again counts from zero; the cursor itself is
            // reset by the page-1 branch.
            Zeilenzaehler = 0;

            // False tells the caller that no further page follows.
            return false; // Kein Druckvorgang mehr starten
        } // Print






        /// <summary>
        /// Builds the eleven columns whose order Print's cell arrays follow. Widths are 7, 1, 10,
        /// 1, 40, 1, 50, 1, 30, 1, 65, totalling 207. Only the fifth column's header changes with
        /// Sortierkriterium. "Nr." uses sfRight, which pairs with the int Print puts into that
        /// cell; the text columns use sfLeftTrim.
        /// </summary>
        private Spalte[] InitSpalten()
        {
            Spalte[] spalten;

            if (Kriterien.Sortierkriterium == "Adressgruppe/Adressnummer")
            {
                // The one-wide " " columns are spacers that match the " " cells Print inserts
                // between values.
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adressgruppe", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Matchcode/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Matchcode", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Matchcode", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Vorname/Artikelnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Matchcode", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Strasse/PLZ/Ort")
            {
                // The header reads "Strasse" because Print puts the raw street into this cell for
                // this criterion.
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Strasse", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Land/PLZ/Ort")
            {
                // The header matches the combined Land/PLZ/Ort string Print builds for this sort.
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Land/PLZ/Ort", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "PLZ/Ort/Adressnummer")
            {
                // The header matches the PLZ/Ort string Print builds for this sort.
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("PLZ/Ort", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Ort/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Ort", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Telefon/Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Telefon", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Telefon2/Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Telefon2", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Mobiltelefon/Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Mobiltelefon", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "FAX/Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("FAX", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "eMail/Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("eMail", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Homepage/Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Homepage", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Preisliste/Name/Adressnummer")
            {
                // This branch and the three after it only set the header label; the content of the
                // fifth cell for a given criterion is chosen in Print.
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Preisliste", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Branche/Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Branche", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Kundengruppe/Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Kundengruppe", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else if (Kriterien.Sortierkriterium == "Verkaufsgebiet/Name/Adressnummer")
            {
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Verkaufsgebiet", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }
            else
            {
                // Fallback for any unrecognised criterion text: the Matchcode header, which lines
                // up with Print's fallback row content.
                spalten = new Spalte[] { 
                            new Spalte("Art", 7, false, sfLeft),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Nr.", 10, false, sfRight),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Matchcode", 40, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Zuname", 50, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Vorname", 30, false, true, sfLeftTrim),
                            new Spalte(" ", 1, false, false, sfLeft),
                            new Spalte("Adresse", 65, false, false, sfLeftTrim)};
            }

            // Returned to the constructor, which stores it in Spalten before any page is printed.
            return spalten;
        } // InitSpalten
    }
}
