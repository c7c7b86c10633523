/*
 * Builds a printed staff list. The constructor runs a query built from the given restrictions,
 * copies every row into a list of string records and fixes the column layout. Print then draws
 * those records page by page. The sort key string in the restrictions drives three things that
 * must stay in step: the description line, the column set from InitSpalten and the value placed in
 * the fifth cell of each printed row. Print resumes each page from the inherited row cursor iIndex
 * and resets it only on page one, so pages must be requested in order, starting at one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Adressen.Reports.DBAL;
using System.Data;

namespace DAL.Adressen.Reports
{
    /// <summary>
    /// Derives from StatistikReport, which supplies Überschrift, Listenbeschreibung, Spalten,
    /// Margins, iIndex, the fonts and the Draw helpers used here; this class adds only the
    /// criteria, the row list and the per-key layout.
    /// </summary>
    public class Mitarbeiterliste : DAL.Common.Reports.StatistikReport
    {
        #region variables

        DAL.Firmendaten.FirmenDaten firmenDaten;

        /// <summary>
        /// Passed on whole to the query command; of its members this class reads only
        /// Sortierkriterium. It is compared by exact, case-sensitive string equality, so a value
        /// that matches none of the listed keys falls through to the Matchcode layout in both Print
        /// and InitSpalten.
        /// </summary>
        private MitarbeiterlisteReportRestrictions Kriterien;
        /// <summary>
        /// Holds one entry per row returned by the query. It is filled once in the constructor and
        /// afterwards only read by Print, where its Count is both the loop bound and the total
        /// printed in the footer.
        /// </summary>
        private List<MitarbeiterlisteData> data;

        #endregion

        DateTime Datum = DateTime.Today;

        #region constructors

        /// <summary>
        /// Does all data loading up front: when the constructor returns, the query has run, the
        /// reader is closed and the columns are fixed, so Print never touches the database. The fd
        /// argument is cast to FirmenStammdaten for its connection and table names, so passing a
        /// FirmenDaten of any other type makes the cast throw InvalidCastException.
        /// </summary>
        public Mitarbeiterliste(Firmendaten.FirmenDaten fd, MitarbeiterlisteReportRestrictions Kriterien)
            : base(fd)
        {
            firmenDaten = fd;
            this.Kriterien = Kriterien;
            data = new List<MitarbeiterlisteData>();
            // The date is taken when the object is built, so a report constructed before midnight
            // and printed after it still shows the earlier day.
            Überschrift = "Mitarbeiterliste vom " + DateTime.Today.ToShortDateString();
            ListenbeschreibungText = "";
            // Shows the raw sort key, for example "Sortiert nach: Ort/Adressnummer". The same
            // string later selects the columns and the fifth cell, so a key's wording must match
            // the literals in InitSpalten and Print exactly.
            Listenbeschreibung = "Sortiert nach: " + Kriterien.Sortierkriterium;

            // The command receives the whole restriction object, so it decides which rows come
            // back and in what order. The list below keeps the reader's order unchanged, and Print
            // does not sort.
            MitarbeiterlisteSQLCommand cmd = new MitarbeiterlisteSQLCommand(((FirmenStammdaten)fd).Database.ServerConnection,((FirmenStammdaten)fd).Tabellennamen, Kriterien);

            IDataReader dr = cmd.ExecuteReader();

            MitarbeiterlisteData aData;

            // Read returns false once past the last row. An empty result leaves the list empty,
            // and Print then draws only the headers, the separator and "0 Sätze gelistet".
            while (dr.Read())
            {
                aData = new MitarbeiterlisteData();

                // Convert.ToString turns a DBNull column value into an empty string, so every
                // field ends up as a non-null string; Print relies on this when it compares fields
                // with "". Each column name read here must exist in the result set, otherwise the
                // reader's indexer throws.
                aData.Adressnummer = Convert.ToString(dr["Adressnummer"]);
                aData.Matchcode = Convert.ToString(dr["Matchcode"]);
                aData.Zuname = Convert.ToString(dr["Zuname"]);
                aData.Vorname = Convert.ToString(dr["Vorname"]);
                aData.Strasse = Convert.ToString(dr["Strasse"]);
                aData.Land = Convert.ToString(dr["Land"]);
                aData.PLZ = Convert.ToString(dr["PLZ"]);
                aData.Ort = Convert.ToString(dr["Ort"]);
                aData.Telefon = Convert.ToString(dr["Telefon"]);
                aData.Telefon2 = Convert.ToString(dr["Telefon2"]);
                aData.Mobiltelefon = Convert.ToString(dr["Mobiltelefon"]);
                aData.eMail = Convert.ToString(dr["eMail"]);
                aData.Adressgruppe = Convert.ToString(dr["Adressgruppe"]);
                aData.Adressart = Convert.ToString(dr["Adressart"]);
                aData.Kürzel = Convert.ToString(dr["Kürzel"]);
                // Dates are stored as whatever text Convert.ToString produces for the column
                // value. When the column holds a DateTime, that text follows the current culture
                // and includes the time part, and it is printed exactly as stored.
                aData.Geburtsdatum = Convert.ToString(dr["Geburtsdatum"]);
                aData.Eintrittsdatum = Convert.ToString(dr["Eintrittsdatum"]);
                aData.Austrittsdatum = Convert.ToString(dr["Austrittsdatum"]);
                aData.Bemerkung1 = Convert.ToString(dr["Bemerkung1"]);

                data.Add(aData);
            }
            // Closing here releases the reader before any printing starts; nothing below reads
            // from it again.
            dr.Close();

            iIndex = 0;
            while (iIndex < data.Count)
            {
                iIndex++;
            }

            // Columns are built last because InitSpalten reads Kriterien, which is assigned above.
            // Every layout it returns has eleven entries, matching the eleven-cell arrays Print
            // builds for each row.
            Spalten = InitSpalten();

        }
        #endregion
        #region methods

        /// <summary>
        /// Draws one page and reports whether another is needed. It returns true when it stops
        /// because the next line would not fit, and false after the last row and the footer have
        /// been drawn. It continues from the inherited iIndex, so rows printed on earlier pages are
        /// skipped without any page arithmetic.
        /// </summary>
        protected override bool Print(int Pagenumber)
        {
            // Assigned in every branch of the chain below, including the final else, so it is
            // always set before DrawItemsLine uses it.
            object[] aItems;

            // Each page starts at the top margin. Every draw helper returns the next free y
            // position, which is passed on to the following call.
            float yPos = Margins.Top;

            // Only page one resets the cursor and draws the report header, so printing the same
            // object again from page one starts over at the first row.
            if (Pagenumber == 1)
            {
                iIndex = 0;
                yPos = DrawReportHeader(yPos);
            }
            // The page header is drawn on every page, on page one below the report header.
            yPos = DrawPageHeader(yPos);

            // Hier wird gedruckt, entweder alle Sätze oder bis das Ende der Seite erreicht ist.
            while (iIndex < data.Count)
            {
                // Zeile vorher ist fertig, nur noch die Abstandslinie
                if (yPos + TextHeight(StandardFont) > Margins.Bottom)
                {
                    // Reached when a further StandardFont line would cross the bottom margin, even
                    // though rows are drawn in SmallFont. The separator closes the page, and
                    // iIndex still points at the first unprinted row.
                    yPos = DrawHorizontalLine(yPos);
                    // Returning true leaves iIndex unchanged, so the row that did not fit is the
                    // first one drawn on the next page.
                    return true;

                }

                // iIndex is below data.Count here, so the index is in range.
                MitarbeiterlisteData aData = data[iIndex];

                // aName is the address cell in the last column: Land, PLZ and Ort, each followed
                // by a space when non-empty, then a space and the street. For Land "A", PLZ
                // "1010", Ort "Wien" and Strasse "Ring 1" it becomes "A 1010 Wien  Ring 1", with
                // two spaces before the street; with all three empty it is " Ring 1".
                string aName = "";
                if (aData.Land != "")
                    aName += aData.Land + " ";
                if (aData.PLZ != "")
                    aName += aData.PLZ + " ";
                if (aData.Ort != "")
                    aName += aData.Ort + " ";
                aName += " " + aData.Strasse;

                // aName2 is the Land/PLZ/Ort value without the street and with no space after Ort,
                // for example "A 1010 Wien". Only the Land/PLZ/Ort branch uses it.
                string aName2 = "";
                if (aData.Land != "")
                    aName2 += aData.Land + " ";
                if (aData.PLZ != "")
                    aName2 += aData.PLZ + " ";
                aName2 += aData.Ort;

                // aName3 drops the country, giving for example "1010 Wien", or just the Ort when
                // PLZ is empty. Only the PLZ/Ort/Adressnummer branch uses it.
                string aName3 = "";
                if (aData.PLZ != "")
                    aName3 += aData.PLZ + " ";
                aName3 += aData.Ort;

                // Every branch builds the same eleven cells and differs only in the fifth (index
                // 4). The single-space strings at the odd positions fill the spacer columns, and
                // positions must line up one to one with the Spalte array from InitSpalten;
                // reordering one without the other shifts every value under the wrong header.
                if (Kriterien.Sortierkriterium == "Adressgruppe/Adressnummer")
                {
                    // The address number is converted to int for the Nr. column, whose Spalte uses
                    // sfRight, and an empty number becomes an empty cell. A non-empty value that
                    // is not an integer makes Convert.ToInt32 throw FormatException, and one
                    // outside the Int32 range throws OverflowException, either of which ends
                    // printing.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Adressgruppe,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Matchcode/Adressnummer")
                {
                    // The Matchcode key puts the Matchcode in the fifth cell, the same row the
                    // final else builds.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Matchcode,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }

                else if (Kriterien.Sortierkriterium == "Name/Adressnummer")
                {
                    // Sorting by name also shows the Matchcode in the fifth cell, because Zuname
                    // and Vorname already have their own columns.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Matchcode,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Name/Kürzel/Adressnummer")
                {
                    // The Name/Kürzel key shows the Kürzel; the Kürzel/Name/Adressnummer branch
                    // further down builds an identical row.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Kürzel,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Vorname/Adressnummer")
                {
                    // Sorting by first name also shows the Matchcode, because Vorname is printed
                    // in its own column anyway.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Matchcode,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }

                else if (Kriterien.Sortierkriterium == "Strasse/PLZ/Ort")
                {
                    // The street sort shows the bare Strasse; the same street also appears at the
                    // end of the address cell.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Strasse,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Land/PLZ/Ort")
                {
                    // Shows aName2, the combined country, postcode and town text, under the
                    // "Land/PLZ/Ort" header.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aName2,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "PLZ/Ort/Adressnummer")
                {
                    // Shows aName3, postcode and town without the country, under the "PLZ/Ort"
                    // header.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aName3,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }

                else if (Kriterien.Sortierkriterium == "Ort/Adressnummer")
                {
                    // Shows only the town; postcode and country remain visible in the address
                    // cell.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Ort,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }

                else if (Kriterien.Sortierkriterium == "Telefon/Name/Adressnummer")
                {
                    // Shows the first phone number under the "Telefon" header.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Telefon,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Mobiltelefon/Name/Adressnummer")
                {
                    // Shows the mobile number under the "Mobiltelefon" header.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Mobiltelefon,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "eMail/Name/Adressnummer")
                {
                    // Shows the e-mail address; long addresses must fit the same column as every
                    // other fifth-cell value.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.eMail,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Kürzel/Name/Adressnummer")
                {
                    // Shows the Kürzel, the same row as the Name/Kürzel/Adressnummer branch.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Kürzel,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Geburtsdatum/Name/Adressnummer")
                {
                    // Shows the birth date as the text stored by the constructor, not a separately
                    // formatted date.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Geburtsdatum,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Eintrittsdatum/Name/Adressnummer")
                {
                    // Shows the entry date text as stored by the constructor.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Eintrittsdatum,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Austrittsdatum/Name/Adressnummer")
                {
                    // Shows the leaving date text; a DBNull value in the database prints as an
                    // empty cell.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Austrittsdatum,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else if (Kriterien.Sortierkriterium == "Bemerkung1/Name/Adressnummer")
                {
                    // Shows the first remark field under the "Bemerkung1" header.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Bemerkung1,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }
                else
                {
                    // Any key not matched above, including an empty string, gets the Matchcode
                    // row, which matches the else layout in InitSpalten.
                    aItems = new object[] { aData.Adressart,
                                            " ",
                                            aData.Adressnummer != "" ? (object)Convert.ToInt32(aData.Adressnummer) : "" ,
                                            " ",
                                            aData.Matchcode,
                                            " ",
                                            aData.Zuname,
                                            " ",
                                            aData.Vorname,
                                            " ",
                                            aName };
                }

                // DrawItemsLine lays the cells out against the current Spalten and returns the y
                // position below the row. iIndex is advanced only after the row has been drawn, so
                // no row is skipped or printed twice across a page break.
                yPos = DrawItemsLine(aItems, SmallFont, yPos);
                iIndex++;
            }
            // Reached only after every row has been drawn. A 5-unit gap, a separator and the total
            // follow, for example "37 Sätze gelistet" for 37 rows; the count covers the whole
            // list, not just the rows on this page.
            yPos += 5;
            yPos = DrawHorizontalLine(yPos);
            yPos = DrawTextLine(data.Count.ToString() + " Sätze gelistet", StandardFont, yPos);

            // False tells the caller that this was the last page.
            return false;
        }
        #endregion

        #region Mitarbeiterliste
        /// <summary>
        /// Returns the eleven-column layout for the current sort key. The Art and Nr. columns and
        /// the Zuname, Vorname and Adresse columns are the same in every branch; only the header of
        /// the fifth column changes to name the sort field. The numeric second arguments add up to
        /// 207 in each layout (7, 1, 10, 1, 40, 1, 50, 1, 30, 1, 65).
        /// </summary>
        private Spalte[] InitSpalten()
        {
            Spalte[] spalten;            

            //  Mitarbeiterliste

            if (Kriterien.Sortierkriterium == "Adressgruppe/Adressnummer")
            {
                // Column order here fixes how Print's arrays are read: index 2 is the number with
                // sfRight, index 4 is the variable field, and the one-unit " " columns at the odd
                // indices separate the rest. The first two columns use the four-argument Spalte
                // constructor, the others the five-argument one.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f,false,false,sfLeft),
                                         new Spalte("Nr.",10f,false,sfRight) ,
                                         new Spalte(" ",1f,false,false,sfLeft),
                                         new Spalte("Adressgruppe",40f,false,true,sfLeftTrim),
                                         new Spalte(" ",1f,false,false,sfLeft),
                                         new Spalte("Zuname",50f,false,true,sfLeftTrim),
                                         new Spalte(" ",1f,false,false,sfLeft),
                                         new Spalte("Vorname",30f,false,true,sfLeftTrim),
                                         new Spalte(" ",1f,false,false,sfLeft),
                                         new Spalte("Adresse",65f,false,false,sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Matchcode/Adressnummer")
            {
                // The Matchcode key's layout, identical to the fallback at the end.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Matchcode",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Name/Adressnummer")
            {
                // Sorting by name keeps the Matchcode header, matching the fifth cell Print fills
                // for this key.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Matchcode",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Name/Kürzel/Adressnummer")
            {
                // Puts the Kürzel header over the fifth column, as in the Kürzel/Name/Adressnummer
                // branch.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Kürzel",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Vorname/Artikelnummer")
            {
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Matchcode",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Strasse/PLZ/Ort")
            {
                // The header names the street, which Print also appends to the address column.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Strasse",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Land/PLZ/Ort")
            {
                // The header names the combined text that Print builds as aName2.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Land/PLZ/Ort",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "PLZ/Ort/Adressnummer")
            {
                // The header names the postcode-and-town text that Print builds as aName3.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("PLZ/Ort",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Ort/Adressnummer")
            {
                // The town-only header for the Ort/Adressnummer key.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Ort",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Telefon/Name/Adressnummer")
            {
                // The phone-number header; Print fills it from Telefon.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Telefon",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Mobiltelefon/Name/Adressnummer")
            {
                // The mobile-number header; Print fills it from Mobiltelefon.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Mobiltelefon",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "eMail/Name/Adressnummer")
            {
                // The e-mail header, the same width as every other fifth column.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("eMail",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Kürzel/Name/Adressnummer")
            {
                // The Kürzel header, identical to the Name/Kürzel/Adressnummer layout.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Kürzel",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Geburtsdatum/Name/Adressnummer")
            {
                // The birth-date header over the date text as stored by the constructor.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Geburtsdatum",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Eintrittsdatum/Name/Adressnummer")
            {
                // The entry-date header for the Eintrittsdatum key.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Eintrittsdatum",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Austrittsdatum/Name/Adressnummer")
            {
                // The leaving-date header for the Austrittsdatum key.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Austrittsdatum",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }else if (Kriterien.Sortierkriterium == "Bemerkung1/Name/Adressnummer")
            {
                // The first-remark header for the Bemerkung1 key.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Bemerkung1",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }
            else
            {
                // Fallback for any key not listed, identical to the Matchcode layout, so an
                // unrecognised Sortierkriterium still gets headers that match the row Print's
                // final else builds.
                spalten = new Spalte[] { new Spalte("Art", 7f, false, sfLeft) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Nr.",10f, false, sfRight) ,
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Matchcode",40f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Zuname",50f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Vorname",30f, false, true,  sfLeftTrim),
                                         new Spalte(" ",1f, false, false, sfLeft),
                                         new Spalte("Adresse",65f, false, false, sfLeftTrim)
                };

            }
            return spalten;
        }
        #endregion
    }
}
