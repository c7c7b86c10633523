/*
 * Reads a semicolon-separated text file into a list of SerienbrieflisteData, one entry for each
 * line that has at least 15 fields. When more than one entry was read, the first is dropped as a
 * header row. Any exception is shown in a message box, and the entries read up to that point are
 * still returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DAL.Adressen.Reports.DBAL
{
	public class SerienbrieflisteCSVCommand
	{
        public List<SerienbrieflisteData> SerienbriefdateiCSVLesen(string FileName)
        {
            List<SerienbrieflisteData> AnschreibenListe = new List<SerienbrieflisteData>();
            FileStream fsr = null;
            StreamReader sr = null;

            try
            {
                fsr = new FileStream(FileName, FileMode.Open);
                sr = new StreamReader(fsr, Encoding.Default);

                int i = 0;
                // Peek returns -1 at the end of the stream, which ends the loop.
                while (sr.Peek() != -1)
                {
                    i++;
                    string Zeile = sr.ReadLine();

                    if (Zeile != null)
                    {
                        string[] Felder = Zeile.Split(';');
                        // Lines with fewer than 15 fields are skipped silently, and any fields
                        // after the fifteenth are ignored.
                        if (Felder.Length < 15)
                            continue;
                        string nummer = Felder[0];
                        string anrede = Felder[1];
                        string persoenlichAnrede = Felder[2];
                        string titel = Felder[3];
                        string name = Felder[4];
                        string vorname = Felder[5];
                        string name2 = Felder[6];
                        string name3 = Felder[7];
                        string strasse = Felder[8];
                        // In the file, column 9 holds the country and column 10 the postal code,
                        // so the read order differs from the order of the properties.
                        string plz = Felder[10];
                        string land = Felder[9];
                        string ort = Felder[11];
                        string telefon = Felder[12];
                        string telefax = Felder[13];
                        string email = Felder[14];

                        SerienbrieflisteData tmpAnschreiben = new SerienbrieflisteData();
                        tmpAnschreiben.Nummer = nummer;
						tmpAnschreiben.Anrede = anrede;
						tmpAnschreiben.PersönlicheAnrede = persoenlichAnrede;
						tmpAnschreiben.Titel = titel;
                        tmpAnschreiben.Zuname = name;
                        tmpAnschreiben.Vorname = vorname;
                        tmpAnschreiben.Name2 = name2;
                        tmpAnschreiben.Name3 = name3;
                        tmpAnschreiben.Strasse = strasse;
                        tmpAnschreiben.Land = land;
                        tmpAnschreiben.PLZ = plz;
                        tmpAnschreiben.Ort = ort;
                        tmpAnschreiben.Telefon = telefon;
                        tmpAnschreiben.Fax = telefax;
                        tmpAnschreiben.eMail = email;

                        AnschreibenListe.Add(tmpAnschreiben);
                    }
                }

                sr.Close();
            }
            catch (Exception e)
            {
                // The error is reported to the user instead of being rethrown, so the caller
                // cannot tell a failed read from a short file.
                MessageBox.Show(e.Message);
            }
            
            // The header row is only removed when at least two entries exist. A file with a single
            // valid line keeps that line as data.
            if(AnschreibenListe.Count > 1)
            {
                AnschreibenListe.RemoveAt(0);
            }

            return AnschreibenListe;
        }
	}
}
