/*
 * Imports fixed-width text records into the database, one record type per run, on a background
 * thread. The constructor maps each ImportExportItemTyp to a parser method. ImportItems stores the
 * reader and type in fields, reports the expected record count and starts ImportThread.
 * ImportThread builds one ImportCommand for the type. For each record it creates an ImportLine,
 * clears the command's parameters and calls the mapped parser, which reads the fields in order,
 * skips keys outside the configured ranges, binds parameters and runs the command through
 * ExecuteImportCommand. The command returns 0 or a negative code, which the parser turns into an
 * ImportException with a German message; ImportThread collects these per type and logs the failing
 * record.
 */
using System;
using System.IO;
using System.Collections;
using System.Threading;
using System.Data;
using System.Text;

using DAL.ImportExport.Forms;

namespace DAL.ImportExport {
    /// <summary>
    /// The range bounds KontaktVon/KontaktBis and ArtikelVon/ArtikelBis, Paths, ResourceNames,
    /// FirmenDaten, ImportExportServerConnection, the log helpers and the Fire events used below
    /// are not declared in this class. The class itself adds the per-type parsers and the threaded
    /// read loop.
    /// </summary>
    public class Import : ImportExport {
        /// <summary>
        /// Record type of the import in progress. The private ImportItems writes it before the
        /// thread starts and ImportThread reads it, so only one import may run on an instance at a
        /// time.
        /// </summary>
        private ImportExportItemTyp ItemTyp;
        /// <summary>
        /// Reader shared with ImportThread the same way as ItemTyp; ImportThread closes it once the
        /// input is exhausted. It stays null until the first ImportItems call.
        /// </summary>
        private TextReader sr = null;
        /// <summary>
        /// Failures of the last run per record type, keyed by ImportExportItemTyp, each value an
        /// ArrayList of ImportException. ImportThread replaces the list for its own type at start,
        /// so a repeated run of one type discards that type's earlier failures while other types
        /// keep theirs. The list is filled on the worker thread, so read it only after the returned
        /// Thread has finished.
        /// </summary>
        public SortedList ImportExceptions = new SortedList();

        /// <summary>
        /// Dispatch table from ImportExportItemTyp to the parser that reads one record and runs the
        /// command, filled once in the constructor. For a type without an entry, ImportThread gets
        /// null when it looks up the parser.
        /// </summary>
        private SortedList ImportMethods = new SortedList();

        #region Konstruktor

        /// <summary>
        /// Hands path and company data to the base, then registers one parser for each of the
        /// twenty-one record types below. A new type needs an entry here, an entry in ResourceNames
        /// for its command and an entry in ImportLine.Lengths for its field widths, because
        /// ImportThread and ImportItems look up all three by the same key.
        /// </summary>
        public Import(string Path, DAL.Firmendaten.FirmenDaten fd)
            : base(Path, fd) {
                ImportMethods[ImportExportItemTyp.Konstanten] = new ImportMethod(Import_Konstanten);
                ImportMethods[ImportExportItemTyp.Kontakte] = new ImportMethod(Import_Kontakte);
                // Keys and method names do not always match: Kundendaten is parsed by
                // Import_Kundenzusatzdaten and Lieferantendaten by Import_Lieferantenzusatzdaten.
                ImportMethods[ImportExportItemTyp.Kundendaten] = new ImportMethod(Import_Kundenzusatzdaten);
                ImportMethods[ImportExportItemTyp.Lieferantendaten] = new ImportMethod(Import_Lieferantenzusatzdaten);
                ImportMethods[ImportExportItemTyp.Vertreterprovisionen] = new ImportMethod(Import_Vertreterprovisionen);
                ImportMethods[ImportExportItemTyp.Rechnungsanschriften] = new ImportMethod(Import_Rechnungsanschriften);
                ImportMethods[ImportExportItemTyp.Kundeninfo] = new ImportMethod(Import_Kundeninfo);
                ImportMethods[ImportExportItemTyp.Artikel] = new ImportMethod(Import_Artikel);
                ImportMethods[ImportExportItemTyp.Artikelzusatzdaten] = new ImportMethod(Import_Artikelzusatzdaten);
                ImportMethods[ImportExportItemTyp.Einkaufspreise] = new ImportMethod(Import_ArtikelEinkaufspreise);
                ImportMethods[ImportExportItemTyp.Preislisten] = new ImportMethod(Import_ArtikelPreisliste);
                ImportMethods[ImportExportItemTyp.Einkaufskonditionen] = new ImportMethod(Import_Einkaufskondition);
                ImportMethods[ImportExportItemTyp.Verkaufskonditionen] = new ImportMethod(Import_Verkaufskondition);
                ImportMethods[ImportExportItemTyp.Artikelbatchnummern] = new ImportMethod(Import_ArtikelBatchnummer);
                ImportMethods[ImportExportItemTyp.Artikelstaffelpreise] = new ImportMethod(Import_Artikelstaffelpreise);
                ImportMethods[ImportExportItemTyp.Artikelfremdsprachen] = new ImportMethod(Import_Artikelfremdsprache);
                ImportMethods[ImportExportItemTyp.Textbausteine] = new ImportMethod(Import_Textbaustein);
                ImportMethods[ImportExportItemTyp.Aktivitäten] = new ImportMethod(Import_Aktivität);
                ImportMethods[ImportExportItemTyp.Lagermengen] = new ImportMethod(Import_Lagermengen);
                ImportMethods[ImportExportItemTyp.Lagerbewegungen] = new ImportMethod(Import_Lagerbewegungen);
                ImportMethods[ImportExportItemTyp.Stücklängen] = new ImportMethod(Import_Stücklängen);
            }

        #endregion

        /// <summary>
        /// Runs the command and unboxes its single scalar as an int. That int is the status code
        /// every parser switches on, with 0 meaning success. Any exception becomes an
        /// ImportException for the current line with one generic message, and the original
        /// exception is not kept. This covers a database error, a null scalar and a scalar of
        /// another numeric type such as long, which unboxing to int rejects.
        /// </summary>
        private int ExecuteImportCommand(IDbCommand cmd, ImportLine CurrentImportLine) {
            try {
                return (int)cmd.ExecuteScalar();
            }
            catch (Exception) {
                throw new ImportException(CurrentImportLine, "Allgemeiner Fehler beim Import der Zeile.");
            }
        }

        /// <summary>
        /// Parses the article number text only for the range check; callers still bind the padded
        /// text. int.Parse with its default style accepts surrounding whitespace and a sign, so "
        /// 42 " gives 42. Letters, an empty or blank field, or a value above Int32.MaxValue throw,
        /// and the catch turns that into an ImportException that quotes the raw text.
        /// </summary>
        private int ArtikelnummerLesen(string ArtikelnummerS, ImportLine CurrentImportLine) {
            try {
                return int.Parse(ArtikelnummerS);
            }
            catch (Exception) {
                throw new ImportException(CurrentImportLine, "Ungültige Artikelnummer " + ArtikelnummerS);
            }
        }

        /// <summary>
        /// Imports one constant keyed by Kennung and Nummer. Kennung and Nummer are kept in locals
        /// only so that the messages can quote the key.
        /// </summary>
        private void Import_Konstanten(ImportCommand cmd, ImportLine CurrentImportLine) {
            string Kennung = CurrentImportLine.ReadString(15);
            cmd["@Kennung"] = Kennung;
            int Nummer = CurrentImportLine.ReadInteger(4);
            cmd["@Nummer"] = Nummer;
            cmd["@Bezeichnung"] = CurrentImportLine.ReadString(100);
            cmd["@Wert"] = CurrentImportLine.ReadString(4000);
            // Always false, so imported rows are never marked as tax constants. Code -1 reports
            // that the key already belongs to a tax constant and -2 that an ordinary constant with
            // that key exists.
            cmd["@Steuerkonstante"] = false;
            // This switch pattern repeats in every parser. A code without a case, including any
            // positive value, falls through without an exception, so the line counts as imported.
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Die Steuerkonstante " + Kennung + " " + Nummer.ToString() + " existiert bereits und darf nicht geändert werden");
                case -2:
                    throw new ImportException(CurrentImportLine, "Die Konstante " + Kennung + " " + Nummer.ToString() + " existiert bereits");
            }
        }

        /// <summary>
        /// Imports one address record. The address number is read first so that a record outside
        /// KontaktVon..KontaktBis returns before any parameter is bound or the command runs. Both
        /// bounds are inclusive: with 1000..1999, the numbers 999 and 2000 are skipped and 1000 and
        /// 1999 are imported.
        /// </summary>
        private void Import_Kontakte(ImportCommand cmd, ImportLine CurrentImportLine) {
            int AdressNr = CurrentImportLine.ReadInteger(8);
            // Returning here leaves the later fields unread through this ImportLine. ImportThread
            // takes the next record with a new ImportLine.
            if (AdressNr < KontaktVon || AdressNr > KontaktBis) {
                return;
            }
            // From here on, each Read call takes the next field, so these lines must follow the
            // record layout. Moving, adding or dropping one shifts every later field of the
            // record.
            cmd["@Nummer"] = AdressNr;
            cmd["@MatchCode"] = CurrentImportLine.ReadString(45);
            cmd["@Titel"] = CurrentImportLine.ReadString(35);
            cmd["@Anrede"] = CurrentImportLine.ReadString(35);
            cmd["@Zuname"] = CurrentImportLine.ReadString(35);
            cmd["@Vorname"] = CurrentImportLine.ReadString(35);
            cmd["@Strasse"] = CurrentImportLine.ReadString(35);
            cmd["@Land"] = CurrentImportLine.ReadString(3);
            cmd["@PLZ"] = CurrentImportLine.ReadString(8);
            cmd["@Ort"] = CurrentImportLine.ReadString(30);
            cmd["@Name2"] = CurrentImportLine.ReadString(35);
            cmd["@Name3"] = CurrentImportLine.ReadString(35);
            cmd["@Telefon"] = CurrentImportLine.ReadString(35);
            cmd["@Telefon2"] = CurrentImportLine.ReadString(35);
            cmd["@Mobiltelefon"] = CurrentImportLine.ReadString(35);
            cmd["@Fax"] = CurrentImportLine.ReadString(35);
            cmd["@eMail"] = CurrentImportLine.ReadString(50);
            cmd["@Homepage"] = CurrentImportLine.ReadString(50);
            cmd["@PersönlicheAnrede"] = CurrentImportLine.ReadString(40);
            cmd["@Adressgruppe"] = CurrentImportLine.ReadString(20);
            cmd["@Adressart"] = CurrentImportLine.ReadString(20);
            // The two duplicate codes below tell an existing live address (-1) from an existing
            // deleted one (-2).
            bool Gelöscht = CurrentImportLine.ReadBool();
            cmd["@Gelöscht"] = Gelöscht;
            cmd["@WerbeCodes"] = CurrentImportLine.ReadString(50);
            cmd["@WichtigeBemerkung"] = CurrentImportLine.ReadBool();
            cmd["@FibuKZ"] = CurrentImportLine.ReadBool();
            // The remark is the widest field of the layout, 12000 wide, and it is read last.
            cmd["@Bemerkung"] = CurrentImportLine.ReadString(12000);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Die Adresse " + AdressNr.ToString() + " existiert bereits");
                case -2:
                    throw new ImportException(CurrentImportLine, "Die gelöschte Adresse " + AdressNr.ToString() + " existiert bereits");
            }
        }

        /// <summary>
        /// Imports customer-specific data for an address. Most lookup fields are read into locals
        /// because the command reports which reference failed with a code from -1 to -17, and the
        /// message quotes the value that was read. Code -18 means data for this customer already
        /// exists. For example, an unknown Währung value of 99 makes the command return -9, and the
        /// message becomes "Ungültige Währung 99".
        /// </summary>
        private void Import_Kundenzusatzdaten(ImportCommand cmd, ImportLine CurrentImportLine) {
            int Kundennummer = CurrentImportLine.ReadInteger(8);
            if (Kundennummer < KontaktVon || Kundennummer > KontaktBis) {
                return;
            }
            cmd["@Kundennummer"] = Kundennummer;
            int Preisliste = CurrentImportLine.ReadInteger(4);
            cmd["@Preisliste"] = Preisliste;
            int Branche = CurrentImportLine.ReadInteger(4);
            cmd["@Branche"] = Branche;
            int Kundengruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Kundengruppe"] = Kundengruppe;
            int Verkaufsgebiet = CurrentImportLine.ReadInteger(4);
            cmd["@Verkaufsgebiet"] = Verkaufsgebiet;
            int Versandart = CurrentImportLine.ReadInteger(4);
            cmd["@Versandart"] = Versandart;
            int Lieferbedingung = CurrentImportLine.ReadInteger(4);
            cmd["@Lieferbedingung"] = Lieferbedingung;
            int Zahlungsbedingung = CurrentImportLine.ReadInteger(4);
            cmd["@Zahlungsbedingung"] = Zahlungsbedingung;
            int Währung = CurrentImportLine.ReadInteger(4);
            cmd["@Währung"] = Währung;
            // These four counts are bound without a local, and no case below refers to them.
            cmd["@Anzahl_Rechnungen"] = CurrentImportLine.ReadInteger(2);
            cmd["@Anzahl_Auftragsbest"] = CurrentImportLine.ReadInteger(2);
            cmd["@Anzahl_Lieferscheine"] = CurrentImportLine.ReadInteger(2);
            cmd["@Anzahl_Angebote"] = CurrentImportLine.ReadInteger(2);
            int Vertreter1 = CurrentImportLine.ReadInteger(8);
            cmd["@Vertreter1"] = Vertreter1;
            int Vertreter2 = CurrentImportLine.ReadInteger(8);
            cmd["@Vertreter2"] = Vertreter2;
            cmd["@VerrechnungskontoFIBU"] = CurrentImportLine.ReadInteger(6);
            int Sprache = CurrentImportLine.ReadInteger(4);
            cmd["@Sprache"] = Sprache;
            cmd["@UID_NR"] = CurrentImportLine.ReadString(15);
            int Bankverbindungstext = CurrentImportLine.ReadInteger(4);
            cmd["@Bankverbindungstext"] = Bankverbindungstext;
            cmd["@BLZ"] = CurrentImportLine.ReadInteger(5);
            cmd["@Konto"] = CurrentImportLine.ReadString(12);
            cmd["@Kreditlimit"] = CurrentImportLine.ReadInteger(8);
            int Rechnungsart = CurrentImportLine.ReadInteger(4);
            cmd["@Rechnungsart"] = Rechnungsart;
            int Erlöskontogruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Erlöskontogruppe"] = Erlöskontogruppe;
            int Umsatzsteuergruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Umsatzsteuergruppe"] = Umsatzsteuergruppe;
            int Umsatzsteuerbefreiungstext = CurrentImportLine.ReadInteger(4);
            cmd["@Umsatzsteuerbefreiungstext"] = Umsatzsteuerbefreiungstext;
            cmd["@Pfandberechnen"] = CurrentImportLine.ReadBool();
            cmd["@HogastMNR"] = CurrentImportLine.ReadInteger(4);
            cmd["@HogastGLN"] = CurrentImportLine.ReadString(20);
            cmd["@BN_Preis"] = CurrentImportLine.ReadBool();
            cmd["@FASteuernummer"] = CurrentImportLine.ReadString(30);
            cmd["@Abgabenkonto"] = CurrentImportLine.ReadString(30);
            cmd["@Vollmacht"] = CurrentImportLine.ReadString(30);
            // One execution returns one code, so a line with several bad references reports only
            // one of them and must be corrected and imported again to surface the next.
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Kunde " + Kundennummer.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültige Preisliste " + Preisliste.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültige Branche " + Branche.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültige Kundengruppe " + Kundengruppe.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Ungültiges Verkaufsgebiet " + Verkaufsgebiet.ToString());
                case -6:
                    throw new ImportException(CurrentImportLine, "Ungültige Versandart " + Versandart.ToString());
                case -7:
                    throw new ImportException(CurrentImportLine, "Ungültige Lieferbedingung " + Lieferbedingung.ToString());
                case -8:
                    throw new ImportException(CurrentImportLine, "Ungültige Zahlungsbedingung " + Zahlungsbedingung.ToString());
                case -9:
                    throw new ImportException(CurrentImportLine, "Ungültige Währung " + Währung.ToString());
                case -10:
                    throw new ImportException(CurrentImportLine, "Ungültiger Vertreter1 " + Vertreter1.ToString());
                case -11:
                    throw new ImportException(CurrentImportLine, "Ungültiger Vertreter2 " + Vertreter2.ToString());
                case -12:
                    throw new ImportException(CurrentImportLine, "Ungültige Sprache " + Sprache.ToString());
                case -13:
                    throw new ImportException(CurrentImportLine, "Ungültige Rechnungsart " + Rechnungsart.ToString());
                case -14:
                    throw new ImportException(CurrentImportLine, "Ungültige Erlöskontogruppe " + Erlöskontogruppe.ToString());
                case -15:
                    throw new ImportException(CurrentImportLine, "Ungültige Umsatzsteuergruppe " + Umsatzsteuergruppe.ToString());
                case -16:
                    throw new ImportException(CurrentImportLine, "Ungültiger Bankverbindungstext " + Bankverbindungstext.ToString());
                case -17:
                    throw new ImportException(CurrentImportLine, "Ungültiger Umsatzsteuerbefreiungstext " + Umsatzsteuerbefreiungstext.ToString());
                case -18:
                    throw new ImportException(CurrentImportLine, "Kundenzusatzdaten " + Kundennummer.ToString() + " existieren bereits");
            }
        }

        /// <summary>
        /// Supplier counterpart of Import_Kundenzusatzdaten, with its own code numbering. The same
        /// field can carry a different code here: Währung is -9 for customers but -8 for suppliers,
        /// and the duplicate case is -12 rather than -18. The two switches therefore cannot be
        /// shared.
        /// </summary>
        private void Import_Lieferantenzusatzdaten(ImportCommand cmd, ImportLine CurrentImportLine) {
            int Lieferantnummer = CurrentImportLine.ReadInteger(8);
            if (Lieferantnummer < KontaktVon || Lieferantnummer > KontaktBis) {
                return;
            }
            cmd["@Lieferantennummer"] = Lieferantnummer;
            int Preisliste = CurrentImportLine.ReadInteger(4);
            cmd["@Preisliste"] = Preisliste;
            int Branche = CurrentImportLine.ReadInteger(4);
            cmd["@Branche"] = Branche;
            int Lieferantengruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Lieferantengruppe"] = Lieferantengruppe;
            int Versandart = CurrentImportLine.ReadInteger(4);
            cmd["@Versandart"] = Versandart;
            int Lieferbedingung = CurrentImportLine.ReadInteger(4);
            cmd["@Lieferbedingung"] = Lieferbedingung;
            int Zahlungsbedingung = CurrentImportLine.ReadInteger(4);
            cmd["@Zahlungsbedingung"] = Zahlungsbedingung;
            int Währung = CurrentImportLine.ReadInteger(4);
            cmd["@Währung"] = Währung;
            cmd["@VerrechnungskontoFIBU"] = CurrentImportLine.ReadInteger(6);
            int Sprache = CurrentImportLine.ReadInteger(4);
            cmd["@Sprache"] = Sprache;
            cmd["@AnzahlBestellformulare"] = CurrentImportLine.ReadInteger(2);
            // Read as a 10-wide string, not as an integer, and no case below refers to it.
            cmd["@Kundennummer"] = CurrentImportLine.ReadString(10);
            int Wareneinkaufskontogruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Wareneinkaufskontogruppe"] = Wareneinkaufskontogruppe;
            int Umsatzsteuergruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Umsatzsteuergruppe"] = Umsatzsteuergruppe;
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Lieferant " + Lieferantnummer.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültige Preisliste " + Preisliste.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültige Branche " + Branche.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültige Lieferantengruppe " + Lieferantengruppe.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Ungültige Versandart " + Versandart.ToString());
                case -6:
                    throw new ImportException(CurrentImportLine, "Ungültige Lieferbedingung" + Lieferbedingung.ToString());
                case -7:
                    throw new ImportException(CurrentImportLine, "Ungültige Zahlungsbedingung " + Zahlungsbedingung.ToString());
                case -8:
                    throw new ImportException(CurrentImportLine, "Ungültige Währung " + Währung.ToString());
                case -9:
                    throw new ImportException(CurrentImportLine, "Ungültige Sprache " + Sprache.ToString());
                case -10:
                    throw new ImportException(CurrentImportLine, "Ungültige Wareneinkaufskontogruppe " + Wareneinkaufskontogruppe.ToString());
                case -11:
                    throw new ImportException(CurrentImportLine, "Ungültige Umsatzsteuergruppe " + Umsatzsteuergruppe.ToString());
                case -12:
                    throw new ImportException(CurrentImportLine, "Lieferantenzusatzdaten " + Lieferantnummer.ToString() + " existieren bereits");
            }
        }

        /// <summary>
        /// Imports a commission row for a representative. Only the representative number is
        /// range-checked; the customer number is bound without any range test.
        /// </summary>
        private void Import_Vertreterprovisionen(ImportCommand cmd, ImportLine CurrentImportLine) {
            int Vertreternummer = CurrentImportLine.ReadInteger(8);
            if (Vertreternummer < KontaktVon || Vertreternummer > KontaktBis) {
                return;
            }
            cmd["@Vertreternummer"] = Vertreternummer;
            int Kundennummer = CurrentImportLine.ReadInteger(8);
            cmd["@Kundennummer"] = Kundennummer;
            int Preisliste = CurrentImportLine.ReadInteger(4);
            cmd["@Preisliste"] = Preisliste;
            int Warengruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Warengruppe"] = Warengruppe;
            // This number is padded to 20 characters with leading zeros but not parsed, so "4711"
            // becomes sixteen zeros followed by 4711. Non-numeric text is padded and sent as it
            // is, and only the command's -5 can reject it. A value of 20 or more characters is
            // left unchanged by PadLeft.
            string Artikelnummer = CurrentImportLine.ReadString(20).PadLeft(20, Convert.ToChar("0"));
            cmd["@Artikelnummer"] = Artikelnummer;
            cmd["@GültigVon"] = CurrentImportLine.ReadDate();
            cmd["@GültigBis"] = CurrentImportLine.ReadDate();
            // Five quantity thresholds followed by five commission values. The thresholds and
            // values are paired by their suffixes 1 to 5, not by read order.
            cmd["@Bis_Menge_1"] = CurrentImportLine.ReadDouble(13, 3);
            cmd["@Bis_Menge_2"] = CurrentImportLine.ReadDouble(13, 3);
            cmd["@Bis_Menge_3"] = CurrentImportLine.ReadDouble(13, 3);
            cmd["@Bis_Menge_4"] = CurrentImportLine.ReadDouble(13, 3);
            cmd["@Bis_Menge_5"] = CurrentImportLine.ReadDouble(13, 3);
            cmd["@Provision_1"] = CurrentImportLine.ReadDouble(5, 2);
            cmd["@Provision_2"] = CurrentImportLine.ReadDouble(5, 2);
            cmd["@Provision_3"] = CurrentImportLine.ReadDouble(5, 2);
            cmd["@Provision_4"] = CurrentImportLine.ReadDouble(5, 2);
            cmd["@Provision_5"] = CurrentImportLine.ReadDouble(5, 2);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Kunde " + Kundennummer.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültiger Vertreter " + Vertreternummer.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültige Preisliste " + Preisliste.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültige Warengruppe " + Warengruppe.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + Artikelnummer);
                case -6:
                    throw new ImportException(CurrentImportLine, "Vertreterprovision existiert bereits");
            }
        }

        /// <summary>
        /// Imports a billing address for a customer. Only the customer number is range-checked.
        /// </summary>
        private void Import_Rechnungsanschriften(ImportCommand cmd, ImportLine CurrentImportLine) {
            int Kundennummer = CurrentImportLine.ReadInteger(8);
            if (Kundennummer < KontaktVon || Kundennummer > KontaktBis) {
                return;
            }
            cmd["@Kundennummer"] = Kundennummer;
            int Adressnummer = CurrentImportLine.ReadInteger(8);
            // The second number is bound as @Anschriftnummer, and code -2 reports it as an invalid
            // reference.
            cmd["@Anschriftnummer"] = Adressnummer;
            cmd["@Anrede"] = CurrentImportLine.ReadString(35);
            cmd["@Zuname"] = CurrentImportLine.ReadString(35);
            cmd["@Vorname"] = CurrentImportLine.ReadString(35);
            cmd["@Name2"] = CurrentImportLine.ReadString(35);
            cmd["@Name3"] = CurrentImportLine.ReadString(35);
            cmd["@Strasse"] = CurrentImportLine.ReadString(35);
            cmd["@Land"] = CurrentImportLine.ReadString(3);
            cmd["@PLZ"] = CurrentImportLine.ReadString(8);
            cmd["@Ort"] = CurrentImportLine.ReadString(30);
            cmd["@UID_Nr"] = CurrentImportLine.ReadString(15);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Kunde " + Kundennummer.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültiger Verweis auf Anschrift " + Adressnummer.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Rechnungsanschrift existiert bereits");
            }
        }

        /// <summary>
        /// Imports one invoice position from a customer's history. Only the customer number is
        /// range-checked.
        /// </summary>
        private void Import_Kundeninfo(ImportCommand cmd, ImportLine CurrentImportLine) {
            int Kundennummer = CurrentImportLine.ReadInteger(8);
            if (Kundennummer < KontaktVon || Kundennummer > KontaktBis) {
                return;
            }
            cmd["@Kundennummer"] = Kundennummer;
            cmd["@Rechnungsnummer"] = CurrentImportLine.ReadInteger(8);
            cmd["@Rechnungsdatum"] = CurrentImportLine.ReadDate();
            cmd["@Menge"] = CurrentImportLine.ReadDouble(11, 3);
            int Währung = CurrentImportLine.ReadInteger(4);
            cmd["@Währung"] = Währung;
            cmd["@Einzelpreis"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Positionswert"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Lieferscheinnummer"] = CurrentImportLine.ReadInteger(8);
            cmd["@Positionsnummer"] = CurrentImportLine.ReadInteger(4);
            // Padded like the other article numbers but neither parsed nor checked against
            // ArtikelVon..ArtikelBis, so a position for an article outside that range is still
            // imported.
            cmd["@Artikelnummer"] = CurrentImportLine.ReadString(20).PadLeft(20, Convert.ToChar("0"));
            cmd["@Garantie"] = CurrentImportLine.ReadBool();
            cmd["@Konditionenrabatt"] = CurrentImportLine.ReadDouble(5, 2);
            cmd["@Sonderrabatt"] = CurrentImportLine.ReadDouble(5, 2);
            int Auftragsart = CurrentImportLine.ReadInteger(4);
            cmd["@Auftragsart"] = Auftragsart;
            int Rechnungsart = CurrentImportLine.ReadInteger(4);
            cmd["@Rechnungsart"] = Rechnungsart;
            cmd["@Bezeichnung"] = CurrentImportLine.ReadString(4000);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Verweis auf die Adresse " + Kundennummer.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültiger Verweis auf die Währung " + Währung.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültiger Verweis auf die Auftragsart " + Auftragsart.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültiger Verweis auf die Rechnungsart " + Rechnungsart.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Kundeninfosatz bereits vorhanden ");
            }
        }

        /// <summary>
        /// Imports one article master record. The number is read as text, parsed by
        /// ArtikelnummerLesen for the range check and then padded for the database and the
        /// messages. With ArtikelVon 100 and ArtikelBis 200, "150" passes and is bound as seventeen
        /// zeros followed by 150. "250" is skipped. "1A" throws before any other field is read.
        /// </summary>
        private void Import_Artikel(ImportCommand cmd, ImportLine CurrentImportLine) {
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }

            // Messages for codes -13 and -14 quote this padded form, not the text as read.
            string ArtikelnummerP = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            cmd["@Artikelnummer"] = ArtikelnummerP;
            cmd["@MatchCode"] = CurrentImportLine.ReadString(45);
            cmd["@Teilenummer"] = CurrentImportLine.ReadString(15);
            cmd["@Siehenummer"] = CurrentImportLine.ReadString(15);
            cmd["@Bezeichnung"] = CurrentImportLine.ReadString(1000);
            cmd["@Kassabezeichnung"] = CurrentImportLine.ReadString(20);
            int Warengruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Warengruppe"] = Warengruppe;
            int Lager = CurrentImportLine.ReadInteger(4);
            cmd["@Lager"] = Lager;
            cmd["@Lagerplatz"] = CurrentImportLine.ReadString(6);
            cmd["@Verpackungsmenge"] = CurrentImportLine.ReadDouble(8, 3);
            int VerpackungsmengeEinheit = CurrentImportLine.ReadInteger(4);
            cmd["@VerpackungsmengeEinheit"] = VerpackungsmengeEinheit;
            cmd["@Nachkommastellen"] = CurrentImportLine.ReadInteger(2);
            cmd["@Rabatt"] = CurrentImportLine.ReadBool();
            cmd["@Verkaufspreis"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Verkaufspreisdatum"] = CurrentImportLine.ReadDate();
            cmd["@Verrechnungsmenge"] = CurrentImportLine.ReadDouble(8, 3);
            int VerrechnungsmengeEinheit = CurrentImportLine.ReadInteger(4);
            cmd["@VerrechnungsmengeEinheit"] = VerrechnungsmengeEinheit;
            int Umsatzsteuerschlüssel = CurrentImportLine.ReadInteger(4);
            cmd["@Umsatzsteuerschlüssel"] = Umsatzsteuerschlüssel;
            int Erlöskonto = CurrentImportLine.ReadInteger(4);
            cmd["@Erlöskonto"] = Erlöskonto;
            cmd["@Hersteller"] = CurrentImportLine.ReadBool();
            cmd["@Lagerartikel"] = CurrentImportLine.ReadBool();
            cmd["@Teillieferung"] = CurrentImportLine.ReadBool();
            cmd["@Rückstand"] = CurrentImportLine.ReadBool();
            cmd["@Seriennummer"] = CurrentImportLine.ReadBool();
            cmd["@Etikettendruck"] = CurrentImportLine.ReadBool();
            int Etikettenformular = CurrentImportLine.ReadInteger(4);
            cmd["@Etikettenformular"] = Etikettenformular;
            cmd["@BN_Verkaufspreis"] = CurrentImportLine.ReadBool();
            cmd["@BN_Einkaufspreis"] = CurrentImportLine.ReadBool();
            cmd["@Einkaufspreis"] = CurrentImportLine.ReadDouble(11, 2);
            // This is the currency of the purchase price; code -8 reports it. Its message has no
            // space before the number.
            int Währung = CurrentImportLine.ReadInteger(4);
            cmd["@Währung"] = Währung;
            cmd["@EK_Faktor"] = CurrentImportLine.ReadDouble(7, 3);
            cmd["@Aktiv"] = CurrentImportLine.ReadBool();
            int Wareneinkaufskontogruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Wareneinkaufskontogruppe"] = Wareneinkaufskontogruppe;
            cmd["@Garantiepreis"] = CurrentImportLine.ReadDouble(11, 2);
            int Preiscode = CurrentImportLine.ReadInteger(4);
            cmd["@Preiscode"] = Preiscode;
            cmd["@Batchnummer"] = CurrentImportLine.ReadInteger(4);
            cmd["@ESTVERW"] = CurrentImportLine.ReadBool();
            cmd["@CENR"] = CurrentImportLine.ReadBool();
            cmd["@Katalog"] = CurrentImportLine.ReadString(20);
            // TextKennung and TextNummer together name a text block, and code -11 quotes both.
            // TextNummer has width 7, the same as Nummer in Import_Textbaustein.
            string TextKennung = CurrentImportLine.ReadString(15);
            cmd["@TextKennung"] = TextKennung;
            int TextNummer = CurrentImportLine.ReadInteger(7);
            cmd["@TextNummer"] = TextNummer;
            bool Gelöscht = CurrentImportLine.ReadBool();
            cmd["@Gelöscht"] = Gelöscht;
            cmd["@Einstandspreis"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Internetartikel"] = CurrentImportLine.ReadBool();
            cmd["@EinzelstueckVerwaltung"] = CurrentImportLine.ReadBool();
            cmd["@Biersteuer"] = CurrentImportLine.ReadDouble(11, 2);
            // Artikelcode is the only field in this record read with ReadStringOhneTrim instead of
            // ReadString.
            cmd["@Artikelcode"] = CurrentImportLine.ReadStringOhneTrim(20);
            cmd["@WichtigeBemerkung"] = CurrentImportLine.ReadBool();
            int Statistik = CurrentImportLine.ReadInteger(4);
            cmd["@Statistik"] = Statistik;
            cmd["@Litermenge"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Bemerkung"] = CurrentImportLine.ReadString(4000);
            // Codes -1 to -12 each name one failed lookup. -13 and -14 report an existing live or
            // deleted article with the same number.
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültige Warengruppe " + Warengruppe.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültiges Lager " + Lager.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültige Verpackungsmengeeinheit " + VerpackungsmengeEinheit.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültige Verrechnungsmengeeinheit " + VerrechnungsmengeEinheit.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Ungültiger Umsatzsteuerschlüssel " + Umsatzsteuerschlüssel.ToString());
                case -6:
                    throw new ImportException(CurrentImportLine, "Ungültiges Erlöskonto " + Erlöskonto.ToString());
                case -7:
                    throw new ImportException(CurrentImportLine, "Ungültiges Etikettenformular " + Etikettenformular.ToString());
                case -8:
                    throw new ImportException(CurrentImportLine, "Ungültige Währung" + Währung.ToString());
                case -9:
                    throw new ImportException(CurrentImportLine, "Ungültige Wareneinkaufskontogruppe " + Wareneinkaufskontogruppe.ToString());
                case -10:
                    throw new ImportException(CurrentImportLine, "Ungültiger Preiscode " + Preiscode.ToString());
                case -11:
                    throw new ImportException(CurrentImportLine, "Ungültiger Textbaustein " + TextKennung + " " + TextNummer.ToString());
                case -12:
                    throw new ImportException(CurrentImportLine, "Ungültiger StatistikCode " + Statistik.ToString());
                case -13:
                    throw new ImportException(CurrentImportLine, "Artikel " + ArtikelnummerP + " existiert bereits");
                case -14:
                    throw new ImportException(CurrentImportLine, "Gelöschter Artikel " + ArtikelnummerP + " existiert bereits");
            }
        }

        /// <summary>
        /// Imports supplementary data for an article, which must already exist or the command
        /// returns -1. It uses the same read, parse, range-check and pad sequence as
        /// Import_Artikel.
        /// </summary>
        private void Import_Artikelzusatzdaten(ImportCommand cmd, ImportLine CurrentImportLine) {
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }

            string ArtikelnummerP = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            cmd["@Artikelnummer"] = ArtikelnummerP;
            cmd["@Gewicht"] = CurrentImportLine.ReadDouble(7, 2);
            cmd["@Mindestbestand"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Höchstbestand"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Bestellrhytmus"] = CurrentImportLine.ReadInteger(2);
            cmd["@EAN_Nummer"] = CurrentImportLine.ReadString(15);
            cmd["@Tarifnummer"] = CurrentImportLine.ReadString(15);
            cmd["@Kalkulationszeit"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@VAR_Kosten"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Vollkosten"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Nettopreis"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Materialzusammensetzung1"] = CurrentImportLine.ReadString(29);
            cmd["@Materialzusammensetzung2"] = CurrentImportLine.ReadString(29);
            cmd["@Breite"] = CurrentImportLine.ReadDouble(7, 2);
            cmd["@Ursprung"] = CurrentImportLine.ReadString(20);
            cmd["@TextcaAndrucken"] = CurrentImportLine.ReadBool();
            // The unit and material fields are kept in locals because codes -2 to -7 quote them.
            // The code order does not follow the read order: Stueckmengeneinheit, read last, has
            // code -4, before Materialart at -5.
            int Gewichteinheit = CurrentImportLine.ReadInteger(4);
            cmd["@Gewichteinheit"] = Gewichteinheit;
            int Gewichtmengeneinheit = CurrentImportLine.ReadInteger(4);
            cmd["@Gewichtmengeneinheit"] = Gewichtmengeneinheit;
            cmd["@Bonus"] = CurrentImportLine.ReadBool();
            int Materialart = CurrentImportLine.ReadInteger(4);
            cmd["@Materialart"] = Materialart;
            int Oberflaeche = CurrentImportLine.ReadInteger(4);
            cmd["@Oberflaeche"] = Oberflaeche;
            int Abriebgruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Abriebgruppe"] = Abriebgruppe;
            cmd["@Frostbestaendig"] = CurrentImportLine.ReadBool();
            cmd["@GiftKlasse"] = CurrentImportLine.ReadString(2);
            cmd["@StueckProME"] = CurrentImportLine.ReadDouble(11, 3);
            int Stueckmengeneinheit = CurrentImportLine.ReadInteger(4);
            cmd["@Stueckmengeneinheit"] = Stueckmengeneinheit;
            cmd["@HogastWarengruppe"] = CurrentImportLine.ReadInteger(4);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + ArtikelnummerP);
                case -2:
                    throw new ImportException(CurrentImportLine, "Artikelzusatzdaten Gewichteinheit " + Gewichteinheit.ToString() + " unbekannt.");
                case -3:
                    throw new ImportException(CurrentImportLine, "Artikelzusatzdaten Gewichtmengeneinheit " + Gewichtmengeneinheit.ToString() + " unbekannt.");
                case -4:
                    throw new ImportException(CurrentImportLine, "Artikelzusatzdaten Stückmengeneinheit " + Stueckmengeneinheit.ToString() + " unbekannt");
                case -5:
                    throw new ImportException(CurrentImportLine, "Artikelzusatzdaten Materialart " + Materialart.ToString() + " unbekannt.");
                case -6:
                    throw new ImportException(CurrentImportLine, "Artikelzusatzdaten Oberfläche " + Oberflaeche.ToString() + " unbekannt.");
                case -7:
                    throw new ImportException(CurrentImportLine, "Artikelzusatzdaten Abriebgruppe " + Abriebgruppe.ToString() + " unbekannt.");
                case -8:
                    throw new ImportException(CurrentImportLine, "Artikelzusatzdaten " + ArtikelnummerP + " existieren bereits.");
            }

        }

        /// <summary>
        /// Imports a supplier's purchase price for an article. The article number is range-checked.
        /// The supplier number is not compared with KontaktVon..KontaktBis, and only the command's
        /// -2 reports an unknown supplier.
        /// </summary>
        private void Import_ArtikelEinkaufspreise(ImportCommand cmd, ImportLine CurrentImportLine) {
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }
            string ArtikelnummerP = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            cmd["@Artikelnummer"] = ArtikelnummerP;
            int Lieferantnummer = CurrentImportLine.ReadInteger(8);
            cmd["@Lieferantennummer"] = Lieferantnummer;
            cmd["@Lieferant_Matchcode"] = CurrentImportLine.ReadString(45);
            cmd["@Lieferant_Artikelnummer"] = CurrentImportLine.ReadString(20);
            cmd["@Lieferant_Bezeichnung"] = CurrentImportLine.ReadString(1000);
            cmd["@Produzent"] = CurrentImportLine.ReadString(30);
            cmd["@Einkaufspreis"] = CurrentImportLine.ReadDouble(11, 2);
            int Währung = CurrentImportLine.ReadInteger(4);
            cmd["@Währung"] = Währung;
            // Read as 7 wide here, while Import_Artikel and Import_ArtikelPreisliste read their
            // Verrechnungsmenge as 8 wide.
            cmd["@Verrechnungsmenge"] = CurrentImportLine.ReadDouble(7, 2);
            int VerrechnungsmengeEinheit = CurrentImportLine.ReadInteger(4);
            cmd["@VerrechnungsmengeEinheit"] = VerrechnungsmengeEinheit;
            cmd["@VerrechnungsAMenge"] = CurrentImportLine.ReadDouble(7, 2);
            cmd["@Einkaufsfaktor"] = CurrentImportLine.ReadDouble(7, 3);
            cmd["@Verkaufsfaktor"] = CurrentImportLine.ReadDouble(7, 3);
            cmd["@Lieferant_Einkaufspreis"] = CurrentImportLine.ReadDouble(12, 3);
            cmd["@Lieferant_Einstandspreis"] = CurrentImportLine.ReadDouble(12, 3);
            cmd["@Lieferant_Bemerkung"] = CurrentImportLine.ReadString(50);
            cmd["@Datum"] = CurrentImportLine.ReadDate();
            cmd["@EAN_Nummer"] = CurrentImportLine.ReadString(15);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + ArtikelnummerP);
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültiger Lieferant " + Lieferantnummer.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültige Währung " + Währung.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültige Verrechnungsmengeeinheit " + VerrechnungsmengeEinheit.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Einkaufspreis für " + ArtikelnummerP + " existiert bereits.");
            }
        }

        /// <summary>
        /// Imports one price-list entry for an article, valid from the date read next. Code -4
        /// reports an entry that already exists.
        /// </summary>
        private void Import_ArtikelPreisliste(ImportCommand cmd, ImportLine CurrentImportLine) {
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }

            string ArtikelnummerP = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            cmd["@Artikelnummer"] = ArtikelnummerP;
            int Preisliste = CurrentImportLine.ReadInteger(4);
            cmd["@Preisliste"] = Preisliste;
            cmd["@GueltigAb"] = CurrentImportLine.ReadDate();
            cmd["@Verrechnungsmenge"] = CurrentImportLine.ReadDouble(8, 3);
            int VerrechnungsmengeEinheit = CurrentImportLine.ReadInteger(4);
            cmd["@VerrechnungsmengeEinheit"] = VerrechnungsmengeEinheit;
            cmd["@Verkaufspreis"] = CurrentImportLine.ReadDouble(11, 2);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + ArtikelnummerP);
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültige Preisliste " + Preisliste.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültige Verrechnungsmengeeinheit " + VerrechnungsmengeEinheit.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Preislisteneintrag existiert bereits.");
            }
        }

        /// <summary>
        /// Imports a purchase condition. Supplier, price list and goods group are read before the
        /// article, and the supplier is not range-checked. Messages quote the parsed integer, so a
        /// field "0042" appears as 42, while the bound value is the padded text.
        /// </summary>
        private void Import_Einkaufskondition(ImportCommand cmd, ImportLine CurrentImportLine) {
            int Lieferantnummer = CurrentImportLine.ReadInteger(8);
            cmd["@Lieferantnummer"] = Lieferantnummer;
            int Preisliste = CurrentImportLine.ReadInteger(4);
            cmd["@Preisliste"] = Preisliste;
            int Warengruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Warengruppe"] = Warengruppe;
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            // Unlike the other article imports, article number 0 passes even when ArtikelVon is
            // above 0. With ArtikelVon 100 and ArtikelBis 200: 0 passes, 50 is skipped, 150 passes
            // and 250 is skipped. A negative number is not 0 and lies below 100, so it is skipped
            // too.
            if ((Artikelnummer != 0 && Artikelnummer < ArtikelVon) || Artikelnummer > ArtikelBis) {
                return;
            }
            cmd["@Artikelnummer"] = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            cmd["@GültigVon"] = CurrentImportLine.ReadDate();
            DateTime GültigBis = CurrentImportLine.ReadDate();
            // Compared with DateTime.Now, which includes the time of day. A GültigBis dated today
            // with a midnight time part is already earlier than Now, so the line is skipped. The
            // skip happens after @GültigVon is bound but before the command runs, and it raises no
            // error.
            if (GültigBis < DateTime.Now) {
                return;
            }
            cmd["@GültigBis"] = GültigBis;
            // Five quantity thresholds, then five discounts, then five prices, each group read in
            // suffix order 1 to 5.
            cmd["@Bis_Menge_1"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Bis_Menge_2"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Bis_Menge_3"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Bis_Menge_4"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Bis_Menge_5"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Rabatt_1"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Rabatt_2"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Rabatt_3"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Rabatt_4"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Rabatt_5"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Einkaufspreis_1"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Einkaufspreis_2"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Einkaufspreis_3"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Einkaufspreis_4"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Einkaufspreis_5"] = CurrentImportLine.ReadDouble(11, 2);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + Artikelnummer.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültiger Lieferant " + Lieferantnummer.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültige Preisliste " + Preisliste.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültige Warengruppe " + Warengruppe.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Einkaufskonditioneneintrag existiert bereits.");
                case -6:
                    throw new ImportException(CurrentImportLine, "Artikel " + Artikelnummer.ToString() + " bereits mehrfach geändert.");
            }
        }

        private void Import_Verkaufskondition(ImportCommand cmd, ImportLine CurrentImportLine) {
            int Kundennummer = CurrentImportLine.ReadInteger(8);
            cmd["@Kundenummer"] = Kundennummer;
            int Preisliste = CurrentImportLine.ReadInteger(4);
            cmd["@Preisliste"] = Preisliste;
            int Warengruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Warengruppe"] = Warengruppe;
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if ((Artikelnummer != 0 && Artikelnummer < ArtikelVon) || Artikelnummer > ArtikelBis) {
                return;
            }
            cmd["@Artikelnummer"] = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            cmd["@GültigVon"] = CurrentImportLine.ReadDate();
            DateTime GültigBis = CurrentImportLine.ReadDate();
            if (GültigBis < DateTime.Now) {
                return;
            }
            cmd["@GültigBis"] = GültigBis;
            cmd["@Bis_Menge_1"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Bis_Menge_2"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Bis_Menge_3"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Bis_Menge_4"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Bis_Menge_5"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Rabatt_1"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Rabatt_2"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Rabatt_3"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Rabatt_4"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Rabatt_5"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Verkaufspreis_1"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Verkaufspreis_2"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Verkaufspreis_3"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Verkaufspreis_4"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Verkaufspreis_5"] = CurrentImportLine.ReadDouble(11, 2);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + Artikelnummer.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültiger Kunde " + Kundennummer.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültige Preisliste " + Preisliste.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültige Warengruppe " + Warengruppe.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Verkaufskonditioneneintrag exisitert bereits.");
            }
        }

        /// <summary>
        /// Imports a batch number for an article. Its messages quote the article number as read,
        /// without padding, while the bound value is padded.
        /// </summary>
        private void Import_ArtikelBatchnummer(ImportCommand cmd, ImportLine CurrentImportLine) {
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }
            cmd["@Artikelnummer"] = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            int Batchnummer = CurrentImportLine.ReadInteger(10);
            cmd["@Batchnummer"] = Batchnummer;
            cmd["@MatchCode"] = CurrentImportLine.ReadString(45);
            cmd["@Bezeichnung"] = CurrentImportLine.ReadString(1000);
            cmd["@ErstelltAm"] = CurrentImportLine.ReadDate();
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + ArtikelnummerS);
                case -2:
                    throw new ImportException(CurrentImportLine, "Artikelbatchnummern " + ArtikelnummerS + " " + Batchnummer.ToString() + " existiert bereits.");
            }
        }

        /// <summary>
        /// Imports up to ten quantity-break prices for an article, read as pairs in the order
        /// quantity, then price. Ab_MengeN belongs to PreisN.
        /// </summary>
        private void Import_Artikelstaffelpreise(ImportCommand cmd, ImportLine CurrentImportLine) {
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }
            cmd["@Artikelnummer"] = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            cmd["@Ab_Menge1"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis1"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Ab_Menge2"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis2"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Ab_Menge3"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis3"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Ab_Menge4"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis4"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Ab_Menge5"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis5"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Ab_Menge6"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis6"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Ab_Menge7"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis7"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Ab_Menge8"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis8"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Ab_Menge9"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis9"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Ab_Menge10"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@Preis10"] = CurrentImportLine.ReadDouble(11, 2);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + ArtikelnummerS);
                case -2:
                    throw new ImportException(CurrentImportLine, "Artikelstaffelpreise für " + ArtikelnummerS + " existieren bereits.");
            }
        }

        /// <summary>
        /// Imports an article description in another language for one language number. Code -3 for
        /// an unknown language follows the duplicate code -2.
        /// </summary>
        private void Import_Artikelfremdsprache(ImportCommand cmd, ImportLine CurrentImportLine) {
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }
            cmd["@Artikelnummer"] = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            int Sprache = CurrentImportLine.ReadInteger(4);
            cmd["@Sprache"] = Sprache;
            cmd["@Bezeichnung"] = CurrentImportLine.ReadString(1000);
            // Both unit fields are read and bound here as 4-wide strings, while Import_Artikel
            // reads its units as integers.
            cmd["@Verpackungsmengeeinheit"] = CurrentImportLine.ReadString(4);
            cmd["@Verrechnungsmengeeinheit"] = CurrentImportLine.ReadString(4);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + ArtikelnummerS);
                case -2:
                    throw new ImportException(CurrentImportLine, "Artikelfremdsprache für Artikel " + ArtikelnummerS + "existiert bereits.");
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültige Sprache " + Sprache.ToString());
            }
        }

        /// <summary>
        /// Imports a text block keyed by Kennung and Nummer. No range check applies, so every
        /// record reaches the command.
        /// </summary>
        private void Import_Textbaustein(ImportCommand cmd, ImportLine CurrentImportLine) {
            string Kennung = CurrentImportLine.ReadString(15);
            cmd["@Kennung"] = Kennung;
            int Nummer = CurrentImportLine.ReadInteger(7);
            cmd["@Nummer"] = Nummer;
            int Warengruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Warengruppe"] = Warengruppe;
            int UmsatzsteuerSchlüssel = CurrentImportLine.ReadInteger(4);
            cmd["@Umsatzsteuerschlüssel"] = UmsatzsteuerSchlüssel;
            int Erlöskonto = CurrentImportLine.ReadInteger(4);
            cmd["@Erlöskonto"] = Erlöskonto;
            int Mengeneinheit = CurrentImportLine.ReadInteger(4);
            cmd["@Mengeneinheit"] = Mengeneinheit;
            cmd["@Bezeichnung"] = CurrentImportLine.ReadString(50);
            cmd["@Text"] = CurrentImportLine.ReadString(3000);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültige Warengruppe " + Warengruppe.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültiger Umsatzsteuerschlüssel " + UmsatzsteuerSchlüssel.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültiges Erlöskonto " + Erlöskonto.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültige Mengeneinheit " + Mengeneinheit.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Texbaustein " + Kennung + " " + Nummer.ToString() + "existiert bereits");
            }
        }

        /// <summary>
        /// Imports an activity that refers to up to three addresses. All fields are read before the
        /// range check.
        /// </summary>
        private void Import_Aktivität(ImportCommand cmd, ImportLine CurrentImportLine) {
            cmd["@ErfassungsDatum"] = CurrentImportLine.ReadDate();
            int Erfasser = CurrentImportLine.ReadInteger(8);
            cmd["@Beschreibung"] = CurrentImportLine.ReadString(35);
            cmd["@Termin"] = CurrentImportLine.ReadDate();
            int Verantwortlicher = CurrentImportLine.ReadInteger(8);
            int Kunde = CurrentImportLine.ReadInteger(8);
            int Status = CurrentImportLine.ReadInteger(4);
            cmd["@Bemerkung"] = CurrentImportLine.ReadString(3000);
            // The record is skipped only when Erfasser, Verantwortlicher and Kunde all lie outside
            // KontaktVon..KontaktBis, so one address in range is enough. With range 1000..1999,
            // Erfasser 5, Verantwortlicher 1200 and Kunde 0 is imported.
            if ((Erfasser < KontaktVon || Erfasser > KontaktBis) && (Verantwortlicher < KontaktVon || Verantwortlicher > KontaktBis) && (Kunde < KontaktVon || Kunde > KontaktBis)) {
                return;
            }
            // The numeric references are bound only after the check. The parameters bound earlier
            // do no harm on a skip, because the command has not run and ImportThread clears them
            // for the next record.
            cmd["@Status"] = Status;
            cmd["@Erfasser"] = Erfasser;
            cmd["@Verantwortlicher"] = Verantwortlicher;
            // Kunde is bound as @Kontakt, and code -3 reports it as the customer's address.
            cmd["@Kontakt"] = Kunde;
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Verweis auf die Adresse des Erfassers " + Erfasser.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültiger Verweis auf die Adresse des Verantwortlichen " + Verantwortlicher.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Ungültiger Verweis auf die Adresse des Kunden " + Kunde.ToString());
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültiger Verweis auf den Aktivitätsstatus mit der Nummer " + Status.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Die Aktivität existiert bereits.");
            }
        }

        /// <summary>
        /// Imports the stock quantity of an article in one warehouse. Code -3 reports that a
        /// quantity for this article already exists.
        /// </summary>
        private void Import_Lagermengen(ImportCommand cmd, ImportLine CurrentImportLine) {
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }
            string ArtikelnummerP = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            cmd["@Artikelnummer"] = ArtikelnummerP;
            int Lager = CurrentImportLine.ReadInteger(4);
            cmd["@Lager"] = Lager;
            cmd["@Bestand"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@ProduktionsID"] = CurrentImportLine.ReadString(30);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + ArtikelnummerS);
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültige Lagernummer " + Lager.ToString());
                case -3:
                    throw new ImportException(CurrentImportLine, "Lagermenge für " + ArtikelnummerS + "bereits vorhanden ");
            }
        }

        /// <summary>
        /// Imports one stock movement, with two range checks at different points of the record. The
        /// supplier number is checked after four fields and the article number after twenty more,
        /// so either check can end the record early.
        /// </summary>
        private void Import_Lagerbewegungen(ImportCommand cmd, ImportLine CurrentImportLine) {
            int Satzart = CurrentImportLine.ReadInteger(4);
            cmd["@Satzart"] = Satzart;
            cmd["@Datum"] = CurrentImportLine.ReadDate();
            int Lager = CurrentImportLine.ReadInteger(4);
            cmd["@Lager"] = Lager;
            cmd["@Lagerplatz"] = CurrentImportLine.ReadString(6);
            int Lieferantnummer = CurrentImportLine.ReadInteger(8);
            // A supplier number outside KontaktVon..KontaktBis skips the movement even when its
            // article lies in range.
            if (Lieferantnummer < KontaktVon || Lieferantnummer > KontaktBis) {
                return;
            }
            cmd["@Lieferantennummer"] = Lieferantnummer;
            cmd["@Auftragsnummer"] = CurrentImportLine.ReadInteger(6);
            int Warengruppe = CurrentImportLine.ReadInteger(4);
            cmd["@Warengruppe"] = Warengruppe;
            cmd["@ArtikelBezeichnung"] = CurrentImportLine.ReadString(1000);
            cmd["@Teilenummer"] = CurrentImportLine.ReadString(15);
            cmd["@Menge"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@EK_Preis"] = CurrentImportLine.ReadDouble(12, 3);
            // Bound under this name, without the leading @ that every other parameter name in this
            // class has.
            cmd["Währungskurs"] = CurrentImportLine.ReadString(100);
            int VerrechnungsmengeEinheit = CurrentImportLine.ReadInteger(4);
            cmd["@VerrechnungsmengeEinheit"] = VerrechnungsmengeEinheit;
            cmd["@Verrechnungsmenge"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@EK_Faktor"] = CurrentImportLine.ReadDouble(7, 3);
            cmd["@Nachschlag"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Zuschlag"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@VK_Preis"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Konditionenrabatt"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Sonderrabatt"] = CurrentImportLine.ReadDouble(6, 2);
            cmd["@Wareneinkaufskonto"] = CurrentImportLine.ReadInteger(6);
            cmd["@Kundenauftrag"] = CurrentImportLine.ReadInteger(6);
            cmd["@ZusatzID"] = CurrentImportLine.ReadString(20);
            // The article number comes late in this layout. A non-numeric value raises the
            // ArtikelnummerLesen error only after all earlier fields have been read and bound.
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }
            cmd["@Artikelnummer"] = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            int Auftragsart = CurrentImportLine.ReadInteger(4);
            cmd["@Auftragsart"] = Auftragsart;
            cmd["@ProduktionsID"] = CurrentImportLine.ReadString(30);
            cmd["@Belegnummer"] = CurrentImportLine.ReadInteger(8);
            int Lagerbewegungsnummer = CurrentImportLine.ReadInteger(8);
            // The movement number is bound as @Verwaltungsnummer.
            cmd["@Verwaltungsnummer"] = Lagerbewegungsnummer;
            cmd["@ES_Preis"] = CurrentImportLine.ReadDouble(11, 3);
            cmd["@DKZ"] = CurrentImportLine.ReadInteger(1);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültige Satzart/LAGERBEW " + Satzart.ToString());
                case -2:
                    throw new ImportException(CurrentImportLine, "Ungültige Lagernummer " + Lager.ToString());
                case -3:
                    // This message quotes no number. The supplier number is the only address
                    // number this method binds.
                    throw new ImportException(CurrentImportLine, "Ungültige Adressnummer ");
                case -4:
                    throw new ImportException(CurrentImportLine, "Ungültige Warengruppe " + Warengruppe.ToString());
                case -5:
                    throw new ImportException(CurrentImportLine, "Ungültige VerrechnungsmengeEinheit " + VerrechnungsmengeEinheit.ToString());
                case -6:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + ArtikelnummerS);
                case -7:
                    throw new ImportException(CurrentImportLine, "Ungültige Auftragsart/AUFTRAGART " + Auftragsart.ToString());
                // Code -8 leaves the switch like 0. No exception is raised, and ImportThread
                // reports the line as imported.
                case -8:
                    break;
                case -9:
                    throw new ImportException(CurrentImportLine, "Lagerbewegung von " + ArtikelnummerS + " bereits vorhanden");
            }
        }

        /// <summary>
        /// Imports piece lengths for an article: a description, a number, fifteen pairs read as
        /// piece count then quantity, and a weight. The method has no access modifier, so it is
        /// private like the other parsers.
        /// </summary>
        void Import_Stücklängen(ImportCommand cmd, ImportLine CurrentImportLine) {
            string ArtikelnummerS = CurrentImportLine.ReadString(20);
            int Artikelnummer = ArtikelnummerLesen(ArtikelnummerS, CurrentImportLine);
            if (Artikelnummer < ArtikelVon || Artikelnummer > ArtikelBis) {
                return;
            }
            cmd["@Artikelnummer"] = ArtikelnummerS.PadLeft(20, Convert.ToChar("0"));
            cmd["@Bezeichnung"] = CurrentImportLine.ReadString(30);
            cmd["@Nummer"] = CurrentImportLine.ReadInteger(6);
            cmd["@Stueck1"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge1"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck2"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge2"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck3"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge3"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck4"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge4"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck5"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge5"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck6"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge6"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck7"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge7"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck8"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge8"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck9"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge9"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck10"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge10"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck11"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge11"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck12"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge12"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck13"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge13"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck14"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge14"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Stueck15"] = CurrentImportLine.ReadInteger(6);
            cmd["@Menge15"] = CurrentImportLine.ReadDouble(11, 2);
            cmd["@Gewicht"] = CurrentImportLine.ReadDouble(11, 2);
            switch (ExecuteImportCommand(cmd, CurrentImportLine)) {
                case 0:
                    break;
                case -1:
                    throw new ImportException(CurrentImportLine, "Ungültiger Artikel " + ArtikelnummerS);
                case -2:
                    throw new ImportException(CurrentImportLine, "Stücklängen für " + ArtikelnummerS + " existiert bereits.");
            }
        }

        /// <summary>
        /// Common start for both public overloads. It stores the reader and type for ImportThread,
        /// adds up the field widths that ImportLine.Lengths holds for the type, and reports Length
        /// / RecordLength as the expected record count before starting the thread.
        /// </summary>
        private Thread ImportItems(TextReader sr, ImportExportItemTyp ItemTyp, int Length) {
            this.sr = sr;
            this.ItemTyp = ItemTyp;
            int RecordLength = 0;
            // ImportLine.Lengths holds an int[] of widths per type. A type without an entry gives
            // null, and this foreach then throws on the calling thread.
            foreach (int Length1 in (int[])ImportLine.Lengths[ItemTyp]) {
                RecordLength += Length1;
            }
            // A 12000-character input with widths summing to 400 reports 30 records, and integer
            // division drops any partial record. Widths summing to 0 throw DivideByZeroException.
            // The count only feeds FireImportExportItemCount; the loop stops when the reader is
            // exhausted, not after this many records.
            FireImportExportItemCount(ItemTyp, Length / RecordLength);
            // The thread is started and returned at once. Callers must Join it before reading
            // ImportExceptions, and must not start another import on this instance until it ends,
            // since that would overwrite sr and ItemTyp.
            Thread T = new Thread(new ThreadStart(ImportThread));
            T.Start();
            return T;
        }

        /// <summary>
        /// Imports text held in memory. The string's length is the character count used for the
        /// record estimate.
        /// </summary>
        public Thread ImportItems(ImportExportItemTyp ItemTyp, string s) {
            return ImportItems(new StringReader(s), ItemTyp, s.Length);
        }

        /// <summary>
        /// Opens the file registered in Paths for the type with Encoding.Default. The stream's byte
        /// length is passed as the length, which equals the character count only when each
        /// character takes one byte. ImportThread closes the reader, not this method.
        /// </summary>
        public Thread ImportItems(ImportExportItemTyp ItemTyp) {
            StreamReader sr = new StreamReader((string)Paths[ItemTyp], Encoding.Default);
            return ImportItems(sr, ItemTyp, (int)sr.BaseStream.Length);
        }

        /// <summary>
        /// Thread body. It reads records until the reader has no more characters, reports each
        /// record once through FireImportExportStatus and logs a failure count at the end. Only
        /// ImportException is caught inside the loop; any other exception leaves the loop and the
        /// thread before the readers and logs are closed.
        /// </summary>
        public void ImportThread() {
            OpenLogFile();
            // Second log that receives only failure descriptions. The writer is created without
            // append, so each run overwrites the descriptions left by the previous one.
            StreamWriter swException = new StreamWriter(@"C:\GalleLin Daten\log.log");
            WriteLogMessage("Import von " + ItemTyp.ToString());
            int CurrentLineNumber = 0;
            // Replaces any list kept for this type from an earlier run.
            ImportExceptions[ItemTyp] = new ArrayList();
            int cnt = 0;
            // One command serves the whole run, built from the connection, the table names and
            // this type's resource name; only its parameters change per record.
            ImportCommand cmd = new ImportCommand(ImportExportServerConnection, FirmenDaten.Tabellennamen, (string)ResourceNames[ItemTyp]);
            // Null when the type has no entry in ImportMethods. The first call then throws an
            // exception that is not an ImportException and ends the thread.
            ImportMethod I = (ImportMethod)ImportMethods[ItemTyp];
            // Peek returns -1 at the end of the input. Because this is the loop's only end test,
            // the loop relies on each ImportLine construction consuming input from sr.
            while (sr.Peek() != -1) {
                try {
                    // CurrentLineNumber++ passes the old value, so the first record is number 0
                    // and the count advances even when the record fails.
                    ImportLine CurrentImportLine = new ImportLine(sr, ItemTyp, FirmenDaten, CurrentLineNumber++);
                    // Removes the previous record's parameters, so a parser never sends a value
                    // left over from an earlier line.
                    cmd.Parameters.Clear();
                    I(cmd, CurrentImportLine);
                    // Also reached when a parser returned early for a key outside its range, so
                    // skipped records are reported as successful.
                    FireImportExportStatus(ItemTyp, true);
                }
                catch (ImportException ie) {
                    ((ArrayList)ImportExceptions[ItemTyp]).Add(ie);
                    // The raw record text goes to the log opened by OpenLogFile, and the message
                    // goes to the second writer.
                    swLog.WriteLine(ie.ImportLine.Line);
                    swException.WriteLine(ie.Description);
                    FireImportExportStatus(ItemTyp, false);
                    // Counts failed records only. Skipped and successful records are not counted.
                    ++cnt;
                }
            }
            WriteLogMessage(cnt.ToString() + " Fehler beim Importieren von " + ItemTyp.ToString() + " Zeilen.");
            // Closing sr also closes the file stream opened by the file overload of ImportItems.
            sr.Close();
            swException.Close();
            CloseLogFile();
        }
    }
}
