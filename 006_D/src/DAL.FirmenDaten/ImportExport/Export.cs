/*
 * Writes one text export file per item type from a database query. The constructor maps each
 * handled ImportExportItemTyp to a private method that lays out the fields of one line, and
 * ExportItems drives the run. ExportItems overwrites the file listed in Paths for the type, then
 * builds an ExportCommand from the server connection, the table names and the type's resource
 * name, limited to a number range. It reports the expected row count. For every reader row it
 * creates an ExportLine over the shared writer and that row, calls SkipColumn, lets the mapped
 * method write the fields, ends the line and reports progress. On failure the writer is closed
 * before the exception is rethrown, and closing the reader is attempted in every case.
 */
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.ImportExport.Forms;

namespace DAL.ImportExport
{
    public class Export : ImportExport
    {
        /// <summary>
        /// Holds the field-layout delegate for each item type, keyed by the ImportExportItemTyp
        /// enum value. ExportItems casts the entry back to ExportMethod and calls it for every row,
        /// so a type can only be exported once an entry for it has been registered here. A missing
        /// key gives null from the SortedList indexer.
        /// </summary>
        readonly SortedList ExportMethods = new SortedList();
        readonly SortedList ExportCommands = new SortedList();

        /// <summary>
        /// The path and the FirmenDaten instance go to the base class, which also supplies Paths,
        /// ResourceNames, the range bounds and the connection used by ExportItems. The constructor
        /// only fills the dispatch table.
        /// </summary>
        public Export(string Path, FirmenDaten fd)
            : base(Path, fd)
        {
            // Registering through the indexer replaces an existing entry for the same key instead
            // of throwing as SortedList.Add would, so registering a type a second time keeps the
            // later delegate.
            ExportMethods[ImportExportItemTyp.Konstanten] = new ExportMethod(Export_Konstanten);
            ExportMethods[ImportExportItemTyp.Kontakte] = new ExportMethod(Export_Kontakte);
            ExportMethods[ImportExportItemTyp.Kundendaten] = new ExportMethod(Export_Kundenzusatzdaten);
            ExportMethods[ImportExportItemTyp.Lieferantendaten] = new ExportMethod(Export_Lieferantenzusatzdaten);
            ExportMethods[ImportExportItemTyp.Vertreterprovisionen] = new ExportMethod(Export_Vertreterprovisionen);
            ExportMethods[ImportExportItemTyp.Rechnungsanschriften] = new ExportMethod(Export_Rechnungsanschriften);
            ExportMethods[ImportExportItemTyp.Kundeninfo] = new ExportMethod(Export_Kundeninfo);
            ExportMethods[ImportExportItemTyp.Artikel] = new ExportMethod(Export_Artikel);
            ExportMethods[ImportExportItemTyp.Artikelzusatzdaten] = new ExportMethod(Export_Artikelzusatzdaten);
            ExportMethods[ImportExportItemTyp.Einkaufspreise] = new ExportMethod(Export_ArtikelEinkaufspreise);
            ExportMethods[ImportExportItemTyp.Preislisten] = new ExportMethod(Export_ArtikelPreisliste);
            ExportMethods[ImportExportItemTyp.Einkaufskonditionen] = new ExportMethod(Export_Einkaufskondition);
            ExportMethods[ImportExportItemTyp.Verkaufskonditionen] = new ExportMethod(Export_Verkaufskondition);
            ExportMethods[ImportExportItemTyp.Artikelbatchnummern] = new ExportMethod(Export_ArtikelBatchnummer);
            ExportMethods[ImportExportItemTyp.Artikelstaffelpreise] = new ExportMethod(Export_Artikelstaffelpreise);
            ExportMethods[ImportExportItemTyp.Artikelfremdsprachen] = new ExportMethod(Export_Artikelfremdsprache);
            ExportMethods[ImportExportItemTyp.Textbausteine] = new ExportMethod(Export_Textbaustein);
            ExportMethods[ImportExportItemTyp.Aktivitäten] = new ExportMethod(Export_Aktivität);
            ExportMethods[ImportExportItemTyp.Lagermengen] = new ExportMethod(Export_Lagermengen);
            ExportMethods[ImportExportItemTyp.Lagerbewegungen] = new ExportMethod(Export_Lagerbewegungen);
            ExportMethods[ImportExportItemTyp.Stücklängen] = new ExportMethod(Export_Stücklängen);
        }

        /// <summary>
        /// Every Export_ method receives the ExportLine for the current row after SkipColumn has
        /// been called on it. The order of its Write calls is the order of fields in the written
        /// line, so inserting, removing or swapping a call shifts every later field. Here that is
        /// two strings around one integer, ending in a (4000) string.
        /// </summary>
        void Export_Konstanten(ExportLine _ExportLine)
        {
            _ExportLine.WriteString(15);
            _ExportLine.WriteInteger(4);
            _ExportLine.WriteString(100);
            _ExportLine.WriteString(4000);
        }

        void Export_Kontakte(ExportLine _ExportLine)
        {
            // A contact field comes first, then text fields. Three WriteBool calls sit near the
            // end, and the line closes with a (12000) string, the largest string argument in this
            // class.
            _ExportLine.WriteKontakt();
            _ExportLine.WriteString(45);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            // The (3), (8), (30) string triple between the two runs of six (35) strings also
            // appears in Export_Rechnungsanschriften.
            _ExportLine.WriteString(3);
            _ExportLine.WriteString(8);
            _ExportLine.WriteString(30);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(50);
            _ExportLine.WriteString(50);
            _ExportLine.WriteString(40);
            _ExportLine.WriteString(20);
            _ExportLine.WriteString(20);
            _ExportLine.WriteBool();
            _ExportLine.WriteString(50);
            _ExportLine.WriteBool();
            _ExportLine.WriteBool();
            _ExportLine.WriteString(12000);
        }
        void Export_Kundenzusatzdaten(ExportLine _ExportLine)
        {
            // Fields come in this order: a contact, nine constants, four (2) integers, two more
            // contacts, then mixed fields. Constants are written through WriteKonst with the
            // KonstantenKennung that names their kind.
            _ExportLine.WriteKontakt(); // KundenNr.
            _ExportLine.WriteKonst(KonstantenKennung.Mandant);
            _ExportLine.WriteKonst(KonstantenKennung.Land);
            _ExportLine.WriteKonst(KonstantenKennung.Zahlungsbedingung);
            _ExportLine.WriteKonst(KonstantenKennung.Lieferbedingung);
            _ExportLine.WriteKonst(KonstantenKennung.Versandart);
            _ExportLine.WriteKonst(KonstantenKennung.Preisgruppe);
            _ExportLine.WriteKonst(KonstantenKennung.Umsatzsteuergruppe);
            _ExportLine.WriteKonst(KonstantenKennung.Währung);
            _ExportLine.WriteInteger(2);
            _ExportLine.WriteInteger(2);
            _ExportLine.WriteInteger(2);
            _ExportLine.WriteInteger(2);
            _ExportLine.WriteKontakt();
            _ExportLine.WriteKontakt();
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteKonst(KonstantenKennung.Sprache);
            _ExportLine.WriteString(15);
            _ExportLine.WriteKonst(KonstantenKennung.Briefanrede);
            _ExportLine.WriteInteger(5);
            _ExportLine.WriteString(12);
            _ExportLine.WriteInteger(8);
            _ExportLine.WriteKonst(KonstantenKennung.ExportKunde);
            _ExportLine.WriteKonst(KonstantenKennung.Bonitätseinstufung);
            _ExportLine.WriteKonst(KonstantenKennung.MahnauftragVorschlag);
            _ExportLine.WriteKonst(KonstantenKennung.Mahnstufe);
            _ExportLine.WriteBool();
            _ExportLine.WriteInteger(4);
            _ExportLine.WriteString(20);
            _ExportLine.WriteBool();
            _ExportLine.WriteString(30);
            _ExportLine.WriteString(30);
            _ExportLine.WriteString(30);
        }
        void Export_Lieferantenzusatzdaten(ExportLine _ExportLine)
        {
            // Built like the customer variant, but it uses ZahlungsbedingungLieferant in place of
            // Zahlungsbedingung, has no Lieferbedingung, and is much shorter. The two layouts are
            // separate and can be changed independently.
            _ExportLine.WriteKontakt(); // KundenNr.
            _ExportLine.WriteKonst(KonstantenKennung.Mandant);
            _ExportLine.WriteKonst(KonstantenKennung.Land);
            _ExportLine.WriteKonst(KonstantenKennung.ZahlungsbedingungLieferant);
            _ExportLine.WriteKonst(KonstantenKennung.Versandart);
            _ExportLine.WriteKonst(KonstantenKennung.Preisgruppe);
            _ExportLine.WriteKonst(KonstantenKennung.Umsatzsteuergruppe);
            _ExportLine.WriteKonst(KonstantenKennung.Währung);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteKonst(KonstantenKennung.Sprache);
            _ExportLine.WriteInteger(2);
            _ExportLine.WriteString(10);
            _ExportLine.WriteKonst(KonstantenKennung.Ansprechpartner);
            _ExportLine.WriteKonst(KonstantenKennung.MahnauftragVorschlag);
        }
        void Export_Vertreterprovisionen(ExportLine _ExportLine)
        {
            // Two contact fields lead, then Mandant and Artikelgruppe constants, a (20) string and
            // two dates. Ten amounts follow: five written with WriteDouble(13, 3), then five with
            // WriteDouble(5, 2).
            _ExportLine.WriteKontakt();
            _ExportLine.WriteKontakt();
            _ExportLine.WriteKonst(KonstantenKennung.Mandant);
            _ExportLine.WriteKonst(KonstantenKennung.Artikelgruppe);
            _ExportLine.WriteString(20);
            _ExportLine.WriteDate();
            _ExportLine.WriteDate();
            _ExportLine.WriteDouble(13, 3);
            _ExportLine.WriteDouble(13, 3);
            _ExportLine.WriteDouble(13, 3);
            _ExportLine.WriteDouble(13, 3);
            _ExportLine.WriteDouble(13, 3);
            _ExportLine.WriteDouble(5, 2);
            _ExportLine.WriteDouble(5, 2);
            _ExportLine.WriteDouble(5, 2);
            _ExportLine.WriteDouble(5, 2);
            _ExportLine.WriteDouble(5, 2);
        }
        void Export_Rechnungsanschriften(ExportLine _ExportLine)
        {
            // Two contact fields are followed by the same run of six (35) strings and the (3),
            // (8), (30) triple as in Export_Kontakte. The line ends with a (15) string.
            _ExportLine.WriteKontakt();
            _ExportLine.WriteKontakt();
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(35);
            _ExportLine.WriteString(3);
            _ExportLine.WriteString(8);
            _ExportLine.WriteString(30);
            _ExportLine.WriteString(15);
        }
        void Export_Kundeninfo(ExportLine _ExportLine)
        {
            // Unlike the other types exported over the contact range in ExportItems, this line
            // does not start with WriteKontakt. Its first field is a plain WriteInteger(8).
            _ExportLine.WriteInteger(8); // KundenNr
            _ExportLine.WriteInteger(8); // Verwaltung
            _ExportLine.WriteDate();     // Datum
            _ExportLine.WriteDouble(11, 3);  // Stunde
            _ExportLine.WriteKonst(KonstantenKennung.Währung); // Währung
            _ExportLine.WriteDouble(11, 2);  // Betrag
            _ExportLine.WriteDouble(11, 2);  // Erlöswert
            // The unlabelled fields after the existing comments run on to two constants and a
            // closing (4000) string.
            _ExportLine.WriteInteger(8);
            _ExportLine.WriteInteger(4);
            _ExportLine.WriteString(20);
            _ExportLine.WriteBool();
            _ExportLine.WriteDouble(5, 2);
            _ExportLine.WriteDouble(5, 2);
            _ExportLine.WriteKonst(KonstantenKennung.Aktion);
            _ExportLine.WriteKonst(KonstantenKennung.ExportKunde);
            _ExportLine.WriteString(4000);
        }

        void Export_Artikel(ExportLine _ExportLine)
        {
            // The article line is the longest layout in this class. It opens with text fields,
            // then mixes constants, amounts, dates and a long run of booleans. The position of
            // every call matters, because each shift moves all later fields of the line.
            _ExportLine.WriteString(20);
            _ExportLine.WriteString(45);
            _ExportLine.WriteString(15);
            _ExportLine.WriteString(15);
            _ExportLine.WriteString(1000);
            _ExportLine.WriteString(20);
            _ExportLine.WriteKonst(KonstantenKennung.Artikelgruppe);
            _ExportLine.WriteKonst(KonstantenKennung.Lager);
            _ExportLine.WriteString(6);
            _ExportLine.WriteDouble(8, 3);
            _ExportLine.WriteKonst(KonstantenKennung.Einheit);
            _ExportLine.WriteInteger(2);
            _ExportLine.WriteBool();
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDate();
            _ExportLine.WriteDouble(8, 3);
            _ExportLine.WriteKonst(KonstantenKennung.Einheit);
            _ExportLine.WriteKonst(KonstantenKennung.Lieferant);
            _ExportLine.WriteKonst(KonstantenKennung.Dokumentenart);
            _ExportLine.WriteBool();
            _ExportLine.WriteBool();
            _ExportLine.WriteBool();
            _ExportLine.WriteBool();
            _ExportLine.WriteBool();
            _ExportLine.WriteBool();
            _ExportLine.WriteKonst(KonstantenKennung.Artikeltyp);
            _ExportLine.WriteBool();
            _ExportLine.WriteBool();
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteKonst(KonstantenKennung.Währung);
            _ExportLine.WriteDouble(7, 3);
            _ExportLine.WriteBool();
            _ExportLine.WriteKonst(KonstantenKennung.Ansprechpartner);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteKonst(KonstantenKennung.Einsatzstoff);
            _ExportLine.WriteInteger(4);
            _ExportLine.WriteBool();
            _ExportLine.WriteBool();
            _ExportLine.WriteString(20);
            _ExportLine.WriteString(15);
            _ExportLine.WriteInteger(7);
            _ExportLine.WriteBool();
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteBool();
            _ExportLine.WriteBool();
            _ExportLine.WriteDouble(11, 2);
            // This is the only WriteString call in this class that passes two extra boolean
            // arguments. What they change is decided inside ExportLine.
            _ExportLine.WriteString(20, true, false);
            _ExportLine.WriteBool();
            _ExportLine.WriteKonst(KonstantenKennung.Schnittstelle);
            _ExportLine.WriteDouble(11, 2);
            // The line ends with a (4000) string, as Export_Konstanten and Export_Kundeninfo do.
            _ExportLine.WriteString(4000);
        }

        void Export_Artikelzusatzdaten(ExportLine _ExportLine)
        {
            // Einheit constants are written at three separate positions in this line. Two of them
            // are next to each other and are told apart only by the existing comment on the second
            // one.
            _ExportLine.WriteString(20);
            _ExportLine.WriteDouble(7, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(2);
            _ExportLine.WriteString(15);
            _ExportLine.WriteString(15);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteString(29);
            _ExportLine.WriteString(29);
            _ExportLine.WriteDouble(7, 2);
            _ExportLine.WriteString(20);
            _ExportLine.WriteBool();
            _ExportLine.WriteKonst(KonstantenKennung.Einheit);
            _ExportLine.WriteKonst(KonstantenKennung.Einheit); //Lagereinheit
            _ExportLine.WriteBool();
            _ExportLine.WriteKonst(KonstantenKennung.Längeneinheit); //Länge
            _ExportLine.WriteKonst(KonstantenKennung.Abmessungseinheit);
            _ExportLine.WriteKonst(KonstantenKennung.Gewichtseinheit); //Gewicht
            _ExportLine.WriteBool();
            _ExportLine.WriteString(2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteKonst(KonstantenKennung.Einheit);
            _ExportLine.WriteKonst(KonstantenKennung.Artikelgruppe);
        }

        void Export_ArtikelEinkaufspreise(ExportLine _ExportLine)
        {
            // The purchase price line puts a contact directly after the leading (20) string. The
            // (30) string marked as Bestellnummer comes after three text fields.
            _ExportLine.WriteString(20);
            _ExportLine.WriteKontakt();
            _ExportLine.WriteString(45);
            _ExportLine.WriteString(20);
            _ExportLine.WriteString(1000);
            _ExportLine.WriteString(30);   // Bestellnummer
            _ExportLine.WriteDouble(11, 2); // Preis
            _ExportLine.WriteKonst(KonstantenKennung.Währung);
            _ExportLine.WriteDouble(7, 2);  // Rabatt
            _ExportLine.WriteKonst(KonstantenKennung.Einheit);
            _ExportLine.WriteDouble(7, 2);  // Dekungsbeitrag1 Betrag
            _ExportLine.WriteDouble(7, 3);  // Dekungsbeitrag1 Satz
            _ExportLine.WriteDouble(7, 3);  // Dekungsbeitrag2 Satz
            _ExportLine.WriteDouble(12, 3);
            _ExportLine.WriteDouble(12, 3);
            _ExportLine.WriteString(50);
            _ExportLine.WriteDate();
            _ExportLine.WriteString(15);
        }
        void Export_ArtikelPreisliste(ExportLine _ExportLine)
        {
            // Six fields: a (20) string, a Mandant constant, a date, an (8, 3) amount, an Einheit
            // constant and an (11, 2) amount.
            _ExportLine.WriteString(20);
            _ExportLine.WriteKonst(KonstantenKennung.Mandant);
            _ExportLine.WriteDate();
            _ExportLine.WriteDouble(8, 3);
            _ExportLine.WriteKonst(KonstantenKennung.Einheit);
            _ExportLine.WriteDouble(11, 2);
        }

        void Export_Einkaufskondition(ExportLine _ExportLine)
        {
            // Export_Verkaufskondition writes exactly the same sequence of calls. It is a contact,
            // two constants, a (20) string, two dates, and three blocks of five amounts using (11,
            // 3), (6, 2) and (11, 2). A change to one layout is not carried over to the other.
            _ExportLine.WriteKontakt();
            _ExportLine.WriteKonst(KonstantenKennung.Mandant);
            _ExportLine.WriteKonst(KonstantenKennung.Artikelgruppe);
            _ExportLine.WriteString(20);
            _ExportLine.WriteDate();
            _ExportLine.WriteDate();
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
        }
        void Export_Verkaufskondition(ExportLine _ExportLine)
        {
            // This is the same field sequence as Export_Einkaufskondition, kept as its own method
            // and registered under Verkaufskonditionen.
            _ExportLine.WriteKontakt();
            _ExportLine.WriteKonst(KonstantenKennung.Mandant);
            _ExportLine.WriteKonst(KonstantenKennung.Artikelgruppe);
            _ExportLine.WriteString(20);
            _ExportLine.WriteDate();
            _ExportLine.WriteDate();
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
        }

        void Export_ArtikelBatchnummer(ExportLine _ExportLine)
        {
            // Five fields: a (20) string, a (10) integer, (45) and (1000) strings, and a closing
            // date.
            _ExportLine.WriteString(20);
            _ExportLine.WriteInteger(10);
            _ExportLine.WriteString(45);
            _ExportLine.WriteString(1000);
            _ExportLine.WriteDate();
        }

        void Export_Artikelstaffelpreise(ExportLine _ExportLine)
        {
            // After the (20) string come ten pairs, each written as an (11, 3) amount followed by
            // an (11, 2) amount. That makes twenty amounts, and a pair dropped or doubled changes
            // the field count of every line.
            _ExportLine.WriteString(20);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(11, 2);
        }
        void Export_Artikelfremdsprache(ExportLine _ExportLine)
        {
            // A (20) string, a Sprache constant, a (1000) string and two closing (4) strings.
            _ExportLine.WriteString(20);
            _ExportLine.WriteKonst(KonstantenKennung.Sprache);
            _ExportLine.WriteString(1000);
            _ExportLine.WriteString(4);
            _ExportLine.WriteString(4);
        }

        void Export_Textbaustein(ExportLine _ExportLine)
        {
            // Textbausteine has a registered method but no case in the switch in ExportItems. Its
            // command range is therefore left as ExportCommand sets it.
            _ExportLine.WriteString(15);
            _ExportLine.WriteInteger(7);
            _ExportLine.WriteKonst(KonstantenKennung.Artikelgruppe);
            _ExportLine.WriteKonst(KonstantenKennung.Lieferant);
            _ExportLine.WriteKonst(KonstantenKennung.Dokumentenart);
            _ExportLine.WriteKonst(KonstantenKennung.Einheit);
            _ExportLine.WriteString(50);
            _ExportLine.WriteString(3000);
        }
        void Export_Aktivität(ExportLine _ExportLine)
        {
            // Aktivitäten is also absent from the switch in ExportItems, so no Von or Bis is
            // assigned for it. The line starts with a date and ends with a (3000) string.
            _ExportLine.WriteDate();
            _ExportLine.WriteInteger(8);
            _ExportLine.WriteString(35);
            _ExportLine.WriteDate();
            _ExportLine.WriteInteger(8);
            _ExportLine.WriteInteger(8);
            _ExportLine.WriteInteger(4);
            _ExportLine.WriteString(3000);
        }

        void Export_Lagermengen(ExportLine _ExportLine)
        {
            // Four fields: a (20) string, a Lager constant, an (11, 2) amount, and a (30) string
            // described by the existing comment.
            _ExportLine.WriteString(20);
            _ExportLine.WriteKonst(KonstantenKennung.Lager);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteString(30); //Artikel Alter Artikelnummer
        }

        void Export_Lagerbewegungen(ExportLine _ExportLine)
        {
            // The stock movement line starts with a constant and a date rather than the (20)
            // string that begins most other article-range layouts.
            _ExportLine.WriteKonst(KonstantenKennung.Bewegungsart);
            _ExportLine.WriteDate();
            _ExportLine.WriteKonst(KonstantenKennung.Lager);    //Auslagernde Stelle
            _ExportLine.WriteString(6);
            _ExportLine.WriteKontakt();
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteKonst(KonstantenKennung.Artikelgruppe);
            _ExportLine.WriteString(1000);
            _ExportLine.WriteString(15);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(12, 3);
            _ExportLine.WriteString(100);
            _ExportLine.WriteKonst(KonstantenKennung.Einheit);
            _ExportLine.WriteDouble(11, 3);
            _ExportLine.WriteDouble(7, 3);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteDouble(6, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteString(20);
            _ExportLine.WriteString(20);
            _ExportLine.WriteKonst(KonstantenKennung.Aktion);
            _ExportLine.WriteString(30);
            _ExportLine.WriteInteger(8);
            // This is the only WriteVerwaltungsID call in this class. It is followed by the only
            // WriteDouble with 4 as its second argument, and the line ends with a WriteInteger(1).
            _ExportLine.WriteVerwaltungsID();
            _ExportLine.WriteDouble(11, 4);
            _ExportLine.WriteInteger(1);
        }

        void Export_Stücklängen(ExportLine _ExportLine)
        {
            // The layout is two strings, then a single (6) integer. Fourteen pairs follow, each a
            // (6) integer and an (11, 2) amount, and one trailing (11, 2) amount closes the line,
            // giving fifteen integers and fifteen amounts in total.
            _ExportLine.WriteString(20);
            _ExportLine.WriteString(30);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteInteger(6);
            _ExportLine.WriteDouble(11, 2);
            _ExportLine.WriteDouble(11, 2);
        }

        /// <summary>
        /// Bearbeitung starten
        /// </summary>
        public void ExportItems(ImportExportItemTyp ItemTyp)
        {
            //Datei überschreiben!

            StreamWriter s = new StreamWriter((string)Paths[ItemTyp], false, Encoding.Default);

            // The writer opened just above is created with append set to false, so an earlier file
            // at that path is truncated. It uses Encoding.Default, whose code page depends on the
            // machine and runtime. The command gets the server connection,
            // FirmenDaten.Tabellennamen and the resource name the base class holds for this type.
            var cmd = new ExportCommand(ImportExportServerConnection, FirmenDaten.Tabellennamen, (string)ResourceNames[ItemTyp]);

            // The switch sets Von and Bis before cmd.RowCount and cmd.ExecuteReader are called, so
            // both run only after the range is in place. Types with no case keep the range
            // ExportCommand starts with.
            switch (ItemTyp)
            {
                // Konstanten ignores the user bounds and uses the fixed range 0 to 999999.
                case ImportExportItemTyp.Konstanten:
                    cmd.Von = 0;
                    cmd.Bis = 999999;
                    break;
                case ImportExportItemTyp.Kontakte:
                case ImportExportItemTyp.Kundendaten:
                case ImportExportItemTyp.Lieferantendaten:
                case ImportExportItemTyp.Vertreterprovisionen:
                case ImportExportItemTyp.Rechnungsanschriften:
                case ImportExportItemTyp.Kundeninfo:
                    // The lower contact bound is raised to at least 1. For example, KontaktVon 0
                    // or -5 becomes 1 and KontaktVon 250 stays 250, while KontaktBis is taken
                    // unchanged.
                    cmd.Von = KontaktVon < 1 ? 1 : KontaktVon;
                    cmd.Bis = KontaktBis;
                    break;
                case ImportExportItemTyp.Artikel:
                case ImportExportItemTyp.Artikelzusatzdaten:
                case ImportExportItemTyp.Einkaufspreise:
                case ImportExportItemTyp.Preislisten:
                case ImportExportItemTyp.Einkaufskonditionen:
                case ImportExportItemTyp.Verkaufskonditionen:
                case ImportExportItemTyp.Artikelbatchnummern:
                case ImportExportItemTyp.Artikelstaffelpreise:
                case ImportExportItemTyp.Artikelfremdsprachen:
                case ImportExportItemTyp.Lagermengen:
                case ImportExportItemTyp.Lagerbewegungen:
                case ImportExportItemTyp.Stücklängen:
                    // Article-range types pass ArtikelVon and ArtikelBis through unchanged, with
                    // no clamping as on the contact side.
                    cmd.Von = ArtikelVon;
                    cmd.Bis = ArtikelBis;
                    break;
            }

            // The count is reported before any row is read. It is the value of cmd.RowCount, not
            // the number of lines actually written.
            FireImportExportItemCount(ItemTyp, cmd.RowCount);

            // The delegate is only invoked inside the loop, so for a type with no entry the null
            // is never called when the reader returns no rows.
            var method = (ExportMethod)ExportMethods[ItemTyp];

            // rdr starts as null. If ExecuteReader throws, rdr.Close in the finally block then
            // fails on null, and the empty catch there absorbs that error so the original
            // exception still propagates.
            IDataReader rdr = null;
            try
            {
                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    // A fresh ExportLine is built for every row, but all of them share the same
                    // StreamWriter. Rows therefore accumulate in one file in reader order.
                    var e = new ExportLine(s, FirmenDaten, rdr);
                    // SkipColumn runs before the type's method on every line, so no field method
                    // has to deal with it.
                    e.SkipColumn();
                    // The mapped method writes all fields of the current row.
                    method(e);
                    // WriteLn closes the line after the fields, so one reader row becomes one
                    // output line.
                    e.WriteLn();
                    // Progress is reported once per written row with true, after the line is
                    // complete.
                    FireImportExportStatus(ItemTyp, true);
                }
            }
            catch (System.Exception)
            {
                // On any failure the writer is closed, which flushes what it has buffered, and
                // throw rethrows the same exception. Lines already written stay in the truncated
                // file, and the Flush and Close at the end of the method are skipped.
                s.Close();
                throw;
            }
            finally
            {
                // The finally block runs after the catch block on failure, and after the loop on
                // success.
                try
                {
                    // Errors from closing the reader are ignored, including the null case when
                    // ExecuteReader never returned.
                    rdr.Close();
                }
                catch (System.Exception)
                { }
            }

            // This is reached only when every row has been written. Flush pushes buffered text to
            // the file, and Close then releases the file handle.
            s.Flush();
            s.Close();
        }
    }
}
