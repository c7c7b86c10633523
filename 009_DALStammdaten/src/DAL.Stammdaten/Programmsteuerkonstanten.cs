using DAL.Common;
using DAL.Konstanten;

namespace DAL.Stammdaten
{
    /// <summary>
    /// viele konstanten-Definitionen, die das Programmverhalten steuern
    /// </summary>
    public class Programmsteuerkonstanten
    {
        /// <summary>
        /// Die Adressarten Kunde
        /// </summary>
        public KonstantenItemView Adresse_Kunde;
        /// <summary>
        /// Die Adressarten Interessent
        /// </summary>
        public KonstantenItemView Adresse_Interessent;
        /// <summary>
        /// Die Adressarten Lieferanten
        /// </summary>
        public KonstantenItemView Adresse_Liefernat;
        /// <summary>
        /// Die Adressarten Vertreter
        /// </summary>
        public KonstantenItemView Adresse_Vertreter;
        /// <summary>
        /// Die Adressarten Mitarbeiter
        /// </summary>
        public KonstantenItemView Adresse_Mitarbeiter;
        /// <summary>
        /// gibt Sammelrechnung als Rechnungsart an
        /// </summary>
        public KonstantenItemView Sammelrechnung = null;
        /// <summary>
        /// gibt Einzelrechnung als Rechnungsart an
        /// </summary>
        public KonstantenItemView Einzelrechnung = null;
        /// <summary>
        /// gibt Angebot_erfasst als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Angebot_erfasst = null;
        /// <summary>
        /// gibt Angebot_gedruckt als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Angebot_gedruckt = null;
        /// <summary>
        /// gibt Angebot_ist_Auftrag als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Angebot_ist_Auftrag = null;
        /// <summary>
        /// gibt Angebot_ist_archiviert als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Angebot_ist_archiviert = null;
        /// <summary>
        /// gibt Auftrag_erfasst als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Auftrag_erfasst = null;
        /// <summary>
        /// gibt Auftragsbestätigung_gedruckt als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Auftragsbestätigung_gedruckt = null;
        /// <summary>
        /// gibt Lieferschein_gedruckt als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Lieferschein_gedruckt = null;
        /// <summary>
        /// gibt Auftrag_für_Fakturierung_frei als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Auftrag_für_Fakturierung_frei = null;
        /// <summary>
        /// gibt Rechnung_gedruckt als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Rechnung_gedruckt = null;
        /// <summary>
        /// gibt RechnungsJournalsatz_erstellt als Leitkennziffer an
        /// </summary>
        public KonstantenItemView RechnungsJournalsatz_erstellt = null;
        /// <summary>
        /// gibt Buchungssatz_erstellt als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Buchungssatz_erstellt = null;
        /// <summary>
        /// gibt Statistiksatz_erstellt als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Statistiksatz_erstellt = null;
        /// <summary>
        /// gibt Lagerbewegungssatz_erstellt als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Lagerbewegungssatz_erstellt = null;
        /// <summary>
        /// gibt Bestellung_erfasst als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Bestellung_erfasst = null;
        /// <summary>
        /// gibt Bestellung_gedruckt als Leitkennziffer an
        /// </summary>
        public KonstantenItemView Bestellung_gedruckt = null;
        /// <summary>
        /// gibt Warenzugang als Lagerbewegungsart an
        /// </summary>
        public KonstantenItemView Warenzugang = null;
        /// <summary>
        /// gibt Warenabgang als Lagerbewegungsart an
        /// </summary>
        public KonstantenItemView Warenabgang = null;
        /// <summary>
        /// gibt Wareneinsatz als Lagerbewegungsart an
        /// </summary>
        public KonstantenItemView Wareneinsatz = null;
        /// <summary>
        /// gibt Fremdarbeiten als Lagerbewegungsart an
        /// </summary>
        public KonstantenItemView Fremdarbeiten = null;
        /// <summary>
        /// gibt Korrektur_Lagerplatz als Lagerbewegungsart an
        /// </summary>
        public KonstantenItemView Korrektur_Lagerplatz = null;
        /// <summary>
        /// gibt Korrektur_Lagerbestand als Lagerbewegungsart an
        /// </summary>
        public KonstantenItemView Korrektur_Lagerbestand = null;
        /// <summary>
        /// gibt Korrektur_Artikelbestand als Lagerbewegungsart an
        /// </summary>
        public KonstantenItemView Korrektur_Artikelbestand = null;
        /// <summary>
        /// gibt Inventurdifferenz als Lagerbewegungsart an
        /// </summary>
        public KonstantenItemView Inventurdifferenz = null;

        /// <summary>
        /// erzeuge ein neues Programmsteuerkonstanten-Objekt
        /// </summary>
        public Programmsteuerkonstanten(KonstantenViewList AlleKonstanten)
        {
            // Every constant whose Kennung and Nummer match a case below is bound to its field;
            // all other constants are ignored. A field whose constant is absent from
            // AlleKonstanten stays null, so callers must check it before use. If the list holds
            // the same Kennung and Nummer twice, the later item overwrites the earlier one.
            foreach (KonstantenItemView Item in AlleKonstanten)
            {
                // Kennungen are compared as strings against the Konstanten.Kennung table. The four
                // checks are independent ifs, so each item is tested against all of them.
                if (Item.Kennung == (string)DAL.Konstanten.Konstanten.Kennung[KonstantenKennung.Adressart])
                {
                    // Number 4 is Mitarbeiter and 5 is Vertreter, which is not the order of the
                    // fields declared above.
                    switch (Item.Nummer)
                    {
                        case 1: Adresse_Kunde = Item;
                            break;
                        case 2: Adresse_Interessent = Item;
                            break;
                        case 3: Adresse_Liefernat = Item;
                            break;
                        case 4: Adresse_Mitarbeiter = Item;
                            break;
                        case 5: Adresse_Vertreter = Item;
                            break;
                        default: break;
                    }
                }
                if (Item.Kennung == (string)DAL.Konstanten.Konstanten.Kennung[KonstantenKennung.Rechnungsart])
                {
                    // Number 0 is Einzelrechnung and 1 is Sammelrechnung. Any other Rechnungsart
                    // leaves both fields untouched.
                    switch (Item.Nummer)
                    {
                        case 0: Einzelrechnung = Item;
                            break;
                        case 1: Sammelrechnung = Item;
                            break;
                        default: break;
                    }
                }
                if (Item.Kennung == (string)DAL.Konstanten.Konstanten.Kennung[KonstantenKennung.Leitkennziffer])
                {
                    // The Leitkennziffern are grouped by tens: 11 to 14 for Angebote, 20 to 28 for
                    // the Auftrag up to the follow-up records, and 40 to 41 for Bestellungen.
                    // Numbers in between are not bound to any field.
                    switch (Item.Nummer)
                    {
                        case 11: Angebot_erfasst = Item;
                            break;
                        case 12: Angebot_gedruckt = Item;
                            break;
                        case 13: Angebot_ist_Auftrag = Item;
                            break;
                        case 14: Angebot_ist_archiviert = Item;
                            break;
                        case 20: Auftrag_erfasst = Item;
                            break;
                        case 21: Auftragsbestätigung_gedruckt = Item;
                            break;
                        case 22: Lieferschein_gedruckt = Item;
                            break;
                        case 23: Auftrag_für_Fakturierung_frei = Item;
                            break;
                        case 24: Rechnung_gedruckt = Item;
                            break;
                        case 25: RechnungsJournalsatz_erstellt = Item;
                            break;
                        case 26: Buchungssatz_erstellt = Item;
                            break;
                        case 27: Statistiksatz_erstellt = Item;
                            break;
                        case 28: Lagerbewegungssatz_erstellt = Item;
                            break;
                        case 40: Bestellung_erfasst = Item;
                            break;
                        case 41: Bestellung_gedruckt = Item;
                            break;
                        default: break;
                    }
                }
                if (Item.Kennung == (string)DAL.Konstanten.Konstanten.Kennung[KonstantenKennung.Lagerbewegung])
                {
                    // Numbers 40 and 41 also occur among the Leitkennziffern. They do not clash
                    // because only items with the Lagerbewegung Kennung reach this switch.
                    switch (Item.Nummer)
                    {
                        case 40: Warenzugang = Item;
                            break;
                        case 41: Warenabgang = Item;
                            break;
                        case 42: Wareneinsatz = Item;
                            break;
                        case 43: Fremdarbeiten = Item;
                            break;
                        case 50: Korrektur_Lagerplatz = Item;
                            break;
                        case 51: Korrektur_Lagerbestand = Item;
                            break;
                        case 52: Korrektur_Artikelbestand = Item;
                            break;
                        case 60: Inventurdifferenz = Item;
                            break;
                        default: break;
                    }
                }
            }
        }
    }
}
