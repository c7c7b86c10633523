/*
 * Reads a semicolon-separated text file into a list of AdressenCSVlisteData records, one record
 * per line. A line is used only if it has at least 17 fields, and each field is taken by its
 * position. Any exception while opening or reading the file is shown to the user in a message box,
 * and the records read up to that point are still returned. When more than one record was read,
 * the first one is removed before the list is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using DBAL.SQL.Client;

using DAL.Common;

namespace DAL.Adressen.Reports.DBAL
{
    public class AdressenCSVlisteCSVCommand
    {
        public AdressenCSVlisteCSVCommand()
        {
        }

        /// <summary>
        /// Returns the parsed records, or an empty list if the file can't be opened. The caller
        /// gets no exception, because every failure inside the read loop is caught and shown as a
        /// message.
        /// </summary>
        public List<AdressenCSVlisteData> AdressenCSVdateiLesen(string FileName)
        {
            List<AdressenCSVlisteData> alleDaten = new List<AdressenCSVlisteData>();
            String sLine = "", aktuellerWert = "";
            Int32 Fehlerzeile = 0, Spalte;
            string[] tokens;

            //////////////////////////////////
            //Datei einlesen
            try
            {
                FileStream   CSVUmschlüsselungsDatei;
                StreamReader streamCSVUmschlüsselungsDatei;

                CSVUmschlüsselungsDatei = new FileStream(FileName, FileMode.Open);
                // Encoding.Default decodes the file with the system's default code page, so
                // umlauts come out right only if the file was written in that same encoding.
                streamCSVUmschlüsselungsDatei = new StreamReader(CSVUmschlüsselungsDatei, System.Text.Encoding.Default);

                // Peek returns -1 at the end of the stream, so the loop ends after the last line
                // without needing a separate end-of-file check.
                while (streamCSVUmschlüsselungsDatei.Peek() != -1)
                {
                    Fehlerzeile++;
                    sLine = streamCSVUmschlüsselungsDatei.ReadLine();
                    if (sLine == null)
                        continue;
                    tokens = sLine.Split(new char[] { ';' });
                    // Field 16 (eMail) is the highest index read, so any shorter line is skipped
                    // silently instead of throwing IndexOutOfRangeException. Fields beyond index
                    // 16 are ignored.
                    if (tokens.Length < 17)
                        continue;

                    Spalte = 0;

                    aktuellerWert = tokens[Spalte]; // Spalte 0 , Zugriff "Nummer"
                    String nummer = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 1 , Zugriff "Anrede"
                    String anrede = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 2 , Zugriff "Persönliche Anrede"
                    String persönlicheAnrede = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 3 , Zugriff "Titel"
                    String titel = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 4 , Zugriff "Zuname"
                    String zuname = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 5 , Zugriff "Vorname"
                    String vorname = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 6 , Zugriff "Zusatzname 2"
                    String name2 = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 7 , Zugriff "Zusatzname 3"
                    String name3 = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 8, Zugriff "Land"
                    String land = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 9, Zugriff "PLZ"
                    String plz = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 10, Zugriff "Ort"
                    String ort = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 11 , Zugriff "Strasse"
                    String strasse = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 12, Zugriff "Telefon"
                    String telefon = aktuellerWert;

                    // Spalte is 12 at this point, so adding 3 gives 15. Fields 13 and 14 are read
                    // past and never stored.
                    aktuellerWert = tokens[Spalte += 3]; // Spalte 15, Zugriff "FAX" (13 Telefon2, 14 Mobiltelefon)
                    String fax = aktuellerWert;

                    aktuellerWert = tokens[++Spalte]; // Spalte 16, Zugriff "eMail"
                    String email = aktuellerWert;

                    alleDaten.Add(new AdressenCSVlisteData()
                    {
                        Nummer = nummer,
                        Anrede = anrede,
                        PersönlicheAnrede = persönlicheAnrede,
                        Titel = titel,
                        Zuname = zuname,
                        Vorname = vorname,
                        Name2 = name2,
                        Name3 = name3,
                        Strasse = strasse,
                        Land = land,
                        PLZ = plz,
                        Ort = ort,
                        Telefon = telefon,
                        Fax = fax,
                        eMail = email
                    });
                }
                streamCSVUmschlüsselungsDatei.Close();

            }
            catch (Exception Ex)
            {
                // After the message is shown, the method goes on and returns whatever was added to
                // alleDaten before the failure.
                MessageBox.Show(Ex.Message);
            }
            // The first record is dropped only when there are at least two. For example, 3 parsed
            // lines return 2 records, but a file with a single valid line returns that line
            // unchanged.
            if (alleDaten.Count > 1)
            {
                alleDaten.RemoveAt(0);
            }

            return alleDaten;

        }
    }
}
