/*
 * Builds a printed supplier list from the database. The constructor runs
 * LieferantenlisteSQLCommand with the given restrictions, copies every returned row into a list of
 * LieferantenlisteData, sets the title and sort description, and picks a column layout from the
 * sort criterion. Print is then called once per page; it draws rows starting at the inherited
 * cursor iIndex until the page is full, and the next call resumes at that row. Print and
 * InitSpalten branch on the same Sortierkriterium strings, so the fifth value of each printed row
 * lines up with the column whose heading names it. All data is read at construction, so the report
 * shows the database as it was when the object was built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Data.OleDb;
using DAL.Common.Reports;
using DAL.Adressen.Reports.DBAL;
using DAL.Firmendaten;
using DAL.Stammdaten;



namespace DAL.Adressen.Reports {
    /// <summary>
    /// Margins, the fonts, the Draw helpers and the row cursor iIndex are not declared here and
    /// come from the base class; iIndex is the only state carried from one Print call to the next.
    /// </summary>
    public class Lieferantenliste: StatistikReport {
        /// <summary>
        /// Used in the constructor to get the server connection and table names for the query.
        /// </summary>
        FirmenDaten firmenDaten;
	    private DateTime Datum = DateTime.Today;
        /// <summary>
        /// Read by the constructor, Print and InitSpalten for the sort criterion. It is also handed
        /// to the SQL command. This class never reorders rows, so they print in the order the
        /// reader returns them.
        /// </summary>
        private LieferantenlisteReportRestrictions Kriterien;
        /// <summary>
        /// Filled once in the constructor. Print indexes into it with iIndex, and its Count is the
        /// figure in the closing line.
        /// </summary>
        private List<LieferantenlisteData> data;

        /// <summary>
        /// The query runs synchronously inside the constructor, so building the report costs one
        /// database round trip. Any exception from the command, the reader or a column lookup
        /// propagates out of the constructor. The base constructor receives the same company data
        /// first.
        /// </summary>
        public Lieferantenliste(FirmenDaten fd, LieferantenlisteReportRestrictions Kriterien): base(fd) {
            this.firmenDaten = fd;
            this.Kriterien = Kriterien;
            this.data = new List<LieferantenlisteData>();


           
                // The date is taken once at construction, so the title keeps the day the object
                // was built even if printing happens later.
                Überschrift = "Lieferantenliste vom " + DateTime.Today.ToShortDateString();
              
                 ListenbeschreibungText = "";
              

                // Echoes the raw criterion string, for example "Sortiert nach: Ort/Adressnummer".
                // The same string selects the layout in InitSpalten and the row values in Print.
                this.Listenbeschreibung="Sortiert nach: "+Kriterien.Sortierkriterium;
               


                // The command receives the criteria as well as the table names, so any filtering
                // or ordering depends on what it builds from them.
                LieferantenlisteSQLCommand Command = new LieferantenlisteSQLCommand(firmenDaten.Database.ServerConnection, firmenDaten.Tabellennamen, Kriterien);
                
                IDataReader dr = Command.ExecuteReader();
            LieferantenlisteData tmp;
                // Each row read becomes one list entry. A query with no rows leaves the list
                // empty; Print then draws the headers and "0 Sätze gelistet".
                while (dr.Read()) {
                    // A fresh object per row, because the list keeps a reference to each one.
                    tmp = new LieferantenlisteData();
                    // Convert.ToString turns a database NULL (DBNull) into an empty string. That
                    // is why Print tests fields against "" and never null. Each column name used
                    // here must exist in what the command selects.
                    tmp.Adressnummer = Convert.ToString(dr["Adressnummer"]);
                    tmp.Matchcode = Convert.ToString(dr["Matchcode"]);
                    tmp.Zuname = Convert.ToString(dr["Zuname"]);
                    tmp.Vorname = Convert.ToString(dr["Vorname"]);
                    tmp.Strasse = Convert.ToString(dr["Strasse"]);
                    tmp.Land = Convert.ToString(dr["Land"]);
                    tmp.PLZ = Convert.ToString(dr["PLZ"]);
                    tmp.Ort = Convert.ToString(dr["Ort"]);
                    tmp.Telefon = Convert.ToString(dr["Telefon"]);
                    tmp.Mobiltelefon = Convert.ToString(dr["Mobiltelefon"]);
                    tmp.eMail = Convert.ToString(dr["eMail"]);
                    tmp.Adressgruppe = Convert.ToString(dr["Adressgruppe"]);
                    tmp.Adressart = Convert.ToString(dr["Adressart"]);
                    tmp.Preisliste = Convert.ToString(dr["Preisliste"]);
                    tmp.Branche = Convert.ToString(dr["Branche"]);
                    tmp.Lieferantengruppe = Convert.ToString(dr["Lieferantengruppe"]);
                    

                    data.Add(tmp);
                }


                // Every row is already copied into data at this point, so nothing later reads from
                // the reader.
                dr.Close();
                
                // This loop only leaves iIndex equal to data.Count. Print sets it back to 0 on
                // page 1 before any row is drawn.
                iIndex = 0;
                while (iIndex < data.Count) {
                    iIndex++;
                }
                // The layout is chosen after the criterion is known. It must stay in step with the
                // arrays Print builds: eleven entries in the same order, with the varying value
                // fifth.
                this.Spalten = this.InitSpalten();
		
           
        }

        /// <summary>
        /// Draws one page starting at row iIndex. It returns true when it stops because the next
        /// row would pass the bottom margin, leaving iIndex on that undrawn row so the next call
        /// starts there. It returns false only after the last row and the footer are drawn. Page 1
        /// resets the cursor and adds the report header, so printing again from page 1 starts from
        /// the first row.
        /// </summary>
        protected override bool Print(int Pagenumber) {
            object[] tmp;
            // Each Draw call takes the current vertical position, and its result becomes the new
            // position for the next element.
            float tmpVPos = Margins.Top;
            if (Pagenumber == 1) {
                iIndex = 0;
                tmpVPos = DrawReportHeader(tmpVPos);
            }
            // Drawn on every page; on page 1 it follows the report header.
            tmpVPos = DrawPageHeader(tmpVPos); 
            // The increment part of this for statement draws the row that the body placed in tmp
            // and then advances iIndex. A row is therefore drawn and counted only after the body
            // has built it. An early return from the body skips both steps, so the row is printed
            // on the next page.
            for (; iIndex < data.Count; tmpVPos = DrawItemsLine(tmp, MLReport.SmallFont, tmpVPos), iIndex++) {
                // The fit test measures the standard font, while rows are drawn in the small font.
                // With an empty list the body never runs, and the footer follows the page header
                // directly.
                if (tmpVPos + TextHeight(MLReport.StandardFont) > Margins.Bottom) {
                    // A rule closes each full page under its last row before Print returns.
                    tmpVPos = DrawHorizontalLine(tmpVPos);
                    return true;
                }
                LieferantenlisteData r = (LieferantenlisteData)(data[iIndex]);
                // Full address for the last column. Each non-empty part adds itself plus a space,
                // then another space and the street follow. For example, Land "AT", PLZ "1010",
                // Ort "Wien", Strasse "Ring 1" gives "AT 1010 Wien  Ring 1", with two spaces
                // before the street. With only a street, it gives " Ring 1".
                string tmp1 = "";
                if (r.Land != "") tmp1 = tmp1 + r.Land + " ";
                if (r.PLZ != "") tmp1 = tmp1 + r.PLZ + " ";
                if (r.Ort != "") tmp1 = tmp1 + r.Ort + " ";
                tmp1 = tmp1 + " " + r.Strasse;

                // Value for the Land/PLZ/Ort sort. The same example gives "AT 1010 Wien", and with
                // no Land it gives "1010 Wien". Ort is appended without a test, so an empty Ort
                // leaves a trailing space after PLZ.
                string tmp2 = "";
                if (r.Land != "") tmp2 = tmp2 + r.Land + " ";
                if (r.PLZ != "") tmp2 = tmp2 + r.PLZ + " ";
                tmp2 = tmp2 + r.Ort;

                // Value for the PLZ/Ort sort. The example gives "1010 Wien", and an empty PLZ
                // gives just "Wien".
                string tmp3 = "";
                if (r.PLZ != "") tmp3 = tmp3 + r.PLZ + " ";
                tmp3 = tmp3 + r.Ort;

                // Only the fifth entry differs between branches; the other ten are the same
                // everywhere, with " " at each separator position. Because + binds tighter than
                // !=, the test reads ("" + Adressnummer) != "". A non-empty number is converted to
                // a boxed int for the right-aligned "Nr." column ("00042" prints as 42), and a
                // non-numeric value throws FormatException. An empty number prints as "". Any
                // unmatched criterion falls to the final else, which shows Matchcode.
                if (this.Kriterien.Sortierkriterium == "Adressgruppe/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Adressgruppe, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Matchcode/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Matchcode, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }

                else if (this.Kriterien.Sortierkriterium == "Name/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Matchcode, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Name/Preisliste/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Preisliste, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Name/Branche/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Branche, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Name/Lieferantengruppe/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Lieferantengruppe, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Vorname/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Matchcode, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Strasse/PLZ/Ort") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Strasse, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Land/PLZ/Ort") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", tmp2, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "PLZ/Ort/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", tmp3, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Ort/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Ort, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Telefon/Name/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Telefon, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Mobiltelefon/Name/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Mobiltelefon, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "eMail/Name/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.eMail, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Preisliste/Name/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Preisliste, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Branche/Name/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Branche, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                else if (this.Kriterien.Sortierkriterium == "Lieferantengruppe/Name/Adressnummer") { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Lieferantengruppe, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }
                
                
                else { tmp = new object[] { r.Adressart, " ", ("" + r.Adressnummer != "" ? (object)Convert.ToInt32(r.Adressnummer) : ""), " ", r.Matchcode, " ", r.Zuname, " ", r.Vorname, " ", tmp1 }; }

                

            }
            // Leaves a five-unit gap before the closing rule and count.
            tmpVPos = tmpVPos + 5;
            tmpVPos = DrawHorizontalLine(tmpVPos);
            // Counts the whole list, not just this page's rows. For example, 37 suppliers print
            // "37 Sätze gelistet" on the last page only.
            tmpVPos = DrawTextLine("" + data.Count +" Sätze gelistet", MLReport.StandardFont, tmpVPos);
            // This is the only path that returns false, and it runs once the cursor has passed the
            // last row.
            return false;


        }

        /// <summary>
        /// Returns the eleven-column layout for the current criterion. Widths are 7, 1, 10, 1, 40,
        /// 1, 50, 1, 30, 1 and 65, totalling 207. Only the fifth heading varies between branches.
        /// Width 10 for "Nr." holds any non-negative Int32, e.g. 2147483647.
        /// </summary>
        private Common.Reports.Spalte[] InitSpalten() {
            Common.Reports.Spalte[] spalten;
            if (this.Kriterien.Sortierkriterium == "Adressgruppe/Adressnummer") {
                // The width-1 columns headed " " act as separators and match the " " entries Print
                // puts at the same positions.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adressgruppe", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Matchcode/Adressnummer") {
                // Heading for the Matchcode value Print supplies for this criterion.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Matchcode", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Name/Adressnummer") {
                // Sorting by name still shows Matchcode in the fifth column, which matches Print's
                // branch for this string.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Matchcode", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Name/Preisliste/Adressnummer") {
                // Preisliste appears in the fifth column for both Preisliste criteria.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Preisliste", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Name/Branche/Adressnummer") {
                // Heading for the Branche value; the Branche/Name/Adressnummer branch below uses
                // the same layout.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Branche", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Name/Lieferantengruppe/Adressnummer") {
                // Heading for the Lieferantengruppe value; the Lieferantengruppe/Name/Adressnummer
                // branch uses the same layout.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Lieferantengruppe", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }

            
            else if (this.Kriterien.Sortierkriterium == "Vorname/Artikelnummer") {
                // This test uses "Vorname/Artikelnummer", while Print tests
                // "Vorname/Adressnummer". A "Vorname/Adressnummer" report lands in the final else
                // here. That branch has the same Matchcode layout as this one, so the headings and
                // values still agree.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Matchcode", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Strasse/PLZ/Ort") {
                // With this criterion the street appears twice: in this column and at the end of
                // the Adresse value built from tmp1.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Strasse", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Land/PLZ/Ort") {
                // Heading for tmp2, which Print fills with the non-empty Land and PLZ plus Ort,
                // joined by spaces.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Land/PLZ/Ort", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "PLZ/Ort/Adressnummer") {
                // Heading for tmp3, which holds PLZ and Ort only.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("PLZ/Ort", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Ort/Adressnummer") {
                // Heading for the plain Ort field.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Ort", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Telefon/Name/Adressnummer") {
                // Heading for the Telefon value Print places fifth for this criterion.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Telefon", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Mobiltelefon/Name/Adressnummer") {
                // Heading for the Mobiltelefon value.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Mobiltelefon", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "eMail/Name/Adressnummer") {
                // Heading for the eMail value. Addresses longer than the width of 40 depend on how
                // the column trims.
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("eMail", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Preisliste/Name/Adressnummer") {
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Preisliste", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Branche/Name/Adressnummer") {
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Branche", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else if (this.Kriterien.Sortierkriterium == "Lieferantengruppe/Name/Adressnummer") {
                spalten = new Common.Reports.Spalte[] { 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false, MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Lieferantengruppe", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		        };
            }
            else { 
                // Default layout for any other criterion, including an unrecognised or empty
                // string. It matches Print's final else, which also shows Matchcode.
                spalten = new Common.Reports.Spalte[]{ 
			        new Common.Reports.Spalte("Art", 7, false, MLReport.sfLeft),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Nr.", 10, false,  MLReport.sfRight),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Matchcode", 40, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Zuname", 50, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Vorname", 30, false, true, MLReport.sfLeftTrim),
			        new Common.Reports.Spalte(" ", 1, false, false, MLReport.sfLeft),
			        new Common.Reports.Spalte("Adresse", 65, false, false, MLReport.sfLeftTrim)
		};
            }
            // A new array is built on each call; the constructor stores it in Spalten.
            return spalten;
        }
    }
    
}
