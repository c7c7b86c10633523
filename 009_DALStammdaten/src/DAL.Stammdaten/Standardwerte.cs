using System.Collections;
using DAL.Common;
using DAL.Konstanten;
using DAL.Rechnungsanschriften;
using DAL.Textbausteine;

namespace DAL.Stammdaten
{
    /// <summary>
    /// Die gerade gültigen Konstanten
    /// </summary>
    public class Standardwerte
    {
        /// <summary>
        /// Sortierte Liste aller Konstanten
        /// </summary>
        private SortedList Konstanten;

        /// <summary>
        /// Leere Rechnungsanschrift (kann in SQL nicht einfach als null rausgegeben werden)
        /// </summary>
        public static readonly RechnungsanschriftenItemView KeineRechnungsanschrift = RechnungsanschriftenItemView.Leer;
        /// <summary>
        /// Konto für 'kein Verrechnungskonto gewünscht'
        /// </summary>
        public readonly int VerrechnungskontoFIBU = 0;
        /// <summary>
        /// die Standard-Währung
        /// </summary>
        public KonstantenItemView StandardWährung = null;
        /// <summary>
        /// der Umsatzsteuerbefreiungstext für Geschäfte im Inland
        /// </summary>
        public KonstantenItemView USTBefreiungstextInnland = null;
        /// <summary>
        /// der Umsatzsteuerbefreiungstext für Geschäfte mit EU-Kunden
        /// </summary>
        public KonstantenItemView USTBefreiungstextEU = null;
        /// <summary>
        /// der Umsatzsteuerbefreiungstext für Geschäfte mit Kunden im Drittland
        /// </summary>
        public KonstantenItemView USTBefreiungstextDrittland = null;
        /// <summary>
        /// Keine Warengruppenbegrenzung
        /// </summary>
        public static readonly KonstantenItemView AlleWarengruppen = new KonstantenItemView("Alle", "");
        /// <summary>
        /// Kein Texteditorinhalt
        /// </summary>
        public static readonly TextbausteineItemView KeinText = new TextbausteineItemView("kein Text");

        /// <summary>
        /// erzeuge ein neues Standardwerte-Objekt
        /// </summary>
        /// <param name="AlleKonstanten">Alle Konstanten-ItemViews</param>
        public Standardwerte(KonstantenViewList AlleKonstanten)
        {
            // Arbeitsbereich definieren
            Konstanten = new SortedList();
            // First pass: for each Kennung, keep the constant with the smallest Nummer. For
            // example, Währung entries with Nummer 3 and 1 leave 1. On equal Nummer the later item
            // replaces the earlier one. Items whose Kennung is not in Konstanten.Kennung are
            // skipped.
            foreach (KonstantenItemView Item in AlleKonstanten)
            {
                // KennungIndex besorgen
                int KennungsIndex = DAL.Konstanten.Konstanten.Kennung.IndexOfValue(Item.Kennung);
                if (KennungsIndex == -1)
                {
                }
                else
                {
                    // Sortierung besorgen
                    KonstantenKennung Sortierung = (KonstantenKennung)DAL.Konstanten.Konstanten.Kennung.GetKey(KennungsIndex);
                    // Wert nachschauen
                    KonstantenItemView ConstList = (KonstantenItemView)this.Konstanten[Sortierung];
                    // s. sortierte Liste auf null prüfen
                    if (ConstList == null)
                    {
                        this.Konstanten[Sortierung] = Item;
                        continue;
                    }
                    // die kleinere Nummer soll gewinnen
                    if (ConstList.Nummer < Item.Nummer) continue;

                    this.Konstanten[Sortierung] = Item;
                }
            }
            // Second pass: Umsatzsteuerbefreiungstext Nummer 0, 1 and 2 go to Inland, EU and
            // Drittland, and other numbers are ignored. A field stays null if its number is
            // absent, and for repeated numbers the last item wins.
            foreach (KonstantenItemView Item in AlleKonstanten)
            {
                // KennungIndex besorgen
                int KennungsIndex = DAL.Konstanten.Konstanten.Kennung.IndexOfValue(Item.Kennung);
                if (KennungsIndex == -1)
                {
                }
                else
                {
                    // Sortierung besorgen
                    KonstantenKennung Sortierung = (KonstantenKennung)DAL.Konstanten.Konstanten.Kennung.GetKey(KennungsIndex);
                    switch (Sortierung)
                    {
                        case KonstantenKennung.Umsatzsteuerbefreiungstext:
                            if (Item.Nummer == 0) this.USTBefreiungstextInnland = Item;
                            if (Item.Nummer == 1) this.USTBefreiungstextEU = Item;
                            if (Item.Nummer == 2) this.USTBefreiungstextDrittland = Item;
                            break;
                    }
                }
            }
            // StandardWährung is null when no Währung constant was read. Bestellvorschlag978 is
            // always overwritten with the chosen Bestellart, or with KonstantenItemView.Leer when
            // there is none, so it is never null.
            StandardWährung = this[KonstantenKennung.Währung];
            // die Bestellart der Bestellungen aus dem Bestellvorschlag: die Standard-Bestellart
            this.Konstanten[KonstantenKennung.Bestellvorschlag978] = this[KonstantenKennung.Bestellart] ?? KonstantenItemView.Leer;
        }

        /// <summary>
        /// die Konstante einer bestimmten Kennung
        /// </summary>
        public KonstantenItemView this[KonstantenKennung Kennung]
        {
            // SortedList returns null for a missing key, so a Kennung without a constant gives
            // null rather than an exception.
            get { return (KonstantenItemView)this.Konstanten[Kennung]; }
        }
    }
}
