using DAL.Common;
using DAL.Konfiguration;
using DAL.Konstanten;
using DAL.Master;

namespace DAL.Stammdaten
{
    /// <summary>
    /// die Gesamtheit der Konfiguratioen: Formular- und Werbetexte
    /// </summary>
    public class Konfigurationen
    {
        /// <summary>
        /// sortierte WertListe "Kennung+Nummer"->Wert
        /// </summary>
        public KonfigurationViewList KonfigurationItemViews;
        /// <summary>
        /// sortierte WertListe "Kennung+Nummer"->Wert (Formulartexte)
        /// </summary>
        public KonfigurationViewList FormularTextItemViews;

        /// <summary>
        /// Replaces both lists as a whole; nothing is merged with the previous state. Every lookup
        /// below iterates KonfigurationItemViews, so they all throw while that field is still null.
        /// </summary>
        public void Refresh(KonfigurationViewList KonfigurationViewList, KonfigurationViewList FormularTextViews)
        {
            KonfigurationItemViews = KonfigurationViewList;
            FormularTextItemViews = FormularTextViews;
            return;
        }

        /// <summary>
        /// ermittelt die gültige KonfigurationItemView
        /// </summary>
        /// <param name="Kennung"></param>
        /// <param name="Nummer">Die Belegart oder die Sprache</param>
        /// <returns>Bezeichnung</returns>
        private KonfigurationItemView FindKonfigurationItemView(KonfigurationKennung Kennung, int Nummer)
        {
            // Lookup order: exact Kennung and Nummer first, then the number without its language
            // part (form and advertising texts only), otherwise Nummer 0, and finally the built-in
            // standard. Within each step the first matching entry in list order wins, so later
            // duplicates are never seen.
            foreach (KonfigurationItemView Value in KonfigurationItemViews)
                if (Value.Kennung == Kennung && Value.Nummer == Nummer) return Value;
            if (Kennung == KonfigurationKennung.Formulartext || Kennung == KonfigurationKennung.Werbetext)
            {
                // Nummer is Sprache * 1000 + Belegnummer, so the remainder drops the language.
                // Sprache 2 with Belegart 7 gives 2007 and falls back to 7, and a Werbetext number
                // 3000 falls back to 0. C# keeps the sign of the dividend, so a negative Nummer
                // stays negative here.
                int NurBelegNummer = Nummer % 1000;
                foreach (KonfigurationItemView Value in KonfigurationItemViews)
                    if (Value.Kennung == Kennung && Value.Nummer == NurBelegNummer) return Value;
                // Formular- und Werbetexte never reach StandardKonfigurationen. Without a stored
                // entry a new placeholder is returned, and only the Formulartext one keeps the
                // requested Nummer, including its language part.
                if (Kennung == KonfigurationKennung.Werbetext)
                    return new KonfigurationItemView(KonfigurationKennung.Werbetext, "Werbetext", "", 0);
                else
                    return new KonfigurationItemView(KonfigurationKennung.Formulartext, "Formulartext", Nummer);
            }
            // For every other Kennung, Nummer 0 is the general entry that applies to each
            // Auftragsart not configured separately.
            foreach (KonfigurationItemView Value in KonfigurationItemViews)
                if (Value.Kennung == Kennung && Value.Nummer == 0) return Value;
            return (KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[Kennung];
        }
        #region Geschäftsvorfallsteuerung

        /// <summary>
        /// die aktuelle Konfiguration für die Belegart
        /// </summary>
        public BelegeKonfigurationItemView Belege(KonstantenItemView Auftragsart)
        {
            // Without an Auftragsart the lookup starts at Nummer 0, so only the general entry or
            // the standard can apply.
            return new BelegeKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.Belege, Auftragsart != null ? Auftragsart.Nummer : 0));
        }

        /// <summary>
        /// die aktuelle Konfiguration für den Sofortdruck
        /// </summary>
        public JaNeinKonfigurationItemView Sofortdruck(KonstantenItemView Auftragsart)
        {
            return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.Sofortdruck, Auftragsart != null ? Auftragsart.Nummer : 0));
        }

        /// <summary>
        /// die akutelle Konfiguration zum Setzen des Lieferdatums auf das Aufagsdatum
        /// </summary>
        public JaNeinKonfigurationItemView DatumAlsLieferdatumVorschlagen(KonstantenItemView Auftragsart)
        {
            return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.DatumAlsLieferdatum, Auftragsart != null ? Auftragsart.Nummer : 0));
        }

        /// <summary>
        /// die aktuelle Konfiguration zum nachträglichen Ändern von gedruckten Rechnungen
        /// </summary>
        public JaNeinKonfigurationItemView GedruckteRechnungÄnderbar(KonstantenItemView Auftragsart)
        {
            return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.GedruckteRechnungÄnderbar, Auftragsart != null ? Auftragsart.Nummer : 0));
        }

        /// <summary>
        /// die aktuelle Konfiguration zum Drucken des Valutadatums
        /// </summary>
        public JaNeinKonfigurationItemView Valutadatum(KonstantenItemView Auftragsart)
        {
            return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.ValutadatumJN, Auftragsart != null ? Auftragsart.Nummer : 0));
        }

        /// <summary>
        /// die aktuelle Konfiguration zum Abbuchen beim Druck des lieferscheins
        /// </summary>
        public JaNeinKonfigurationItemView LagerabbuchungBeiLSDruck
        {
            // There is no per-Auftragsart variant here. Only the general entry or the standard
            // counts.
            get { return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.LagerabbuchungBeiLSDruck, 0)); }
        }

        /// <summary>
        /// die aktuelle Konfiguration, ob individuelle Einkaufspreise erfasst werden
        /// </summary>
        public JaNeinKonfigurationItemView Einzelstückverwaltung
        {
            get { return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.Einzelstückverwaltung, 0)); }
        }

        /// <summary>
        /// die aktuelle Konfiguration, ob Preise in beliebiger Höhe ohne Vorwarnung geändert werden dürfen
        /// </summary>
        public JaNeinKonfigurationItemView PreisAnfangPos
        {
            get { return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.PreisAnfangPos, 0)); }
        }

        /// <summary>
        /// die aktuelle Konfiguration, ob der Austellername gedruckt wird
        /// </summary>
        public JaNeinKonfigurationItemView VertreterAndrucken(KonstantenItemView Auftragsart)
        {
            return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.VertreterAndrucken, Auftragsart != null ? Auftragsart.Nummer : 0));
        }
        #endregion

        #region Druckerkonfiguration

        /// <summary>
        /// Konfiguration des Belegdrucks für Angebotsbelege
        /// </summary>
        public BelegKonfigurationItemView Angebot(KonstantenItemView Auftragsart)
        {
            KonfigurationItemView Konfig = FindKonfigurationItemView(KonfigurationKennung.Angebot, Auftragsart != null ? Auftragsart.Nummer : 0);
            KonfigurationItemView Standard = (KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.Angebot];
            // The value is trimmed and, if it is shorter than the standard, filled up with the
            // standard's tail, so every position the standard defines is present. For example, 3
            // configured characters and a 5-character standard give the 3 configured ones followed
            // by standard characters 4 and 5. A value at least as long as the standard is kept as
            // trimmed.
            Konfig.Wert = Konfig.Wert.Trim();
            if (Konfig.Wert.Length < Standard.Wert.Length) Konfig.Wert += Standard.Wert.Substring(Konfig.Wert.Length);
            return new BelegKonfigurationItemView(Konfig);
        }

        /// <summary>
        /// Konfiguration des Belegdrucks für Auftragsbestätigungen
        /// </summary>
        public BelegKonfigurationItemView Auftragsbestätigung(KonstantenItemView Auftragsart)
        {
            KonfigurationItemView Konfig = FindKonfigurationItemView(KonfigurationKennung.Auftragsbestätigung, Auftragsart != null ? Auftragsart.Nummer : 0);
            KonfigurationItemView Standard = (KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.Auftragsbestätigung];
            // Same trimming and padding as for Angebot, against the Auftragsbestätigung standard.
            Konfig.Wert = Konfig.Wert.Trim();
            if (Konfig.Wert.Length < Standard.Wert.Length) Konfig.Wert += Standard.Wert.Substring(Konfig.Wert.Length);
            return new BelegKonfigurationItemView(Konfig);
        }

        /// <summary>
        /// Konfiguration des Belegdrucks für Lieferscheine
        /// </summary>
        public BelegKonfigurationItemView Lieferschein(KonstantenItemView Auftragsart)
        {
            KonfigurationItemView Konfig = FindKonfigurationItemView(KonfigurationKennung.Lieferschein, Auftragsart != null ? Auftragsart.Nummer : 0);
            KonfigurationItemView Standard = (KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.Lieferschein];
            // Same trimming and padding as for Angebot, against the Lieferschein standard.
            Konfig.Wert = Konfig.Wert.Trim();
            if (Konfig.Wert.Length < Standard.Wert.Length) Konfig.Wert += Standard.Wert.Substring(Konfig.Wert.Length);
            return new BelegKonfigurationItemView(Konfig);
        }

        /// <summary>
        /// Konfiguration des Belegdrucks für Rechnungen
        /// </summary>
        public BelegKonfigurationItemView Rechnung(KonstantenItemView Auftragsart)
        {
            KonfigurationItemView Konfig = FindKonfigurationItemView(KonfigurationKennung.Rechnung, Auftragsart != null ? Auftragsart.Nummer : 0);
            KonfigurationItemView Standard = (KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.Rechnung];
            // Same trimming and padding as for Angebot, against the Rechnung standard.
            Konfig.Wert = Konfig.Wert.Trim();
            if (Konfig.Wert.Length < Standard.Wert.Length) Konfig.Wert += Standard.Wert.Substring(Konfig.Wert.Length);
            return new BelegKonfigurationItemView(Konfig);
        }

        /// <summary>
        /// Konfiguration des Belegdrucks für Bestellungen
        /// </summary>
        public BelegKonfigurationItemView Bestellung(KonstantenItemView Auftragsart)
        {
            KonfigurationItemView Konfig = FindKonfigurationItemView(KonfigurationKennung.Bestellung, Auftragsart != null ? Auftragsart.Nummer : 0);
            KonfigurationItemView Standard = (KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[KonfigurationKennung.Bestellung];
            // Same trimming and padding as for Angebot, against the Bestellung standard.
            Konfig.Wert = Konfig.Wert.Trim();
            if (Konfig.Wert.Length < Standard.Wert.Length) Konfig.Wert += Standard.Wert.Substring(Konfig.Wert.Length);
            return new BelegKonfigurationItemView(Konfig);
        }

        /// <summary>
        /// die aktuelle Konfiguration der Anzahl der zu druckenden Exemplare
        /// </summary>
        public BeleganzahlKonfigurationItemView Beleganzahl()
        {
            return new BeleganzahlKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.Beleganzahl, 0));
        }
        #endregion

        #region Formular- und Werbetexte

        /// <summary>
        /// Werbetext zu einem Angebot
        /// </summary>
        /// <param name="Sprache">Nummer der verwendeten Sprache</param>
        /// <returns>ein Konfigurationsobjekt</returns>
        public KonfigurationItemView Werbetext(int Sprache)
        {
            // Only the language part is set. If no text exists for this language, the fallback
            // ends at Werbetext number 0: Sprache 3 gives 3000, then 0.
            return FindKonfigurationItemView(KonfigurationKennung.Werbetext, Sprache * 1000);
        }

        /// <summary>
        /// Formularkopftext zu einer belegart
        /// </summary>
        /// <param name="Belegart">die Belegart zu der ein Kopftext gesucht wird</param>
        /// <returns>ein Konfigurationsobjekt</returns>
        public KonfigurationItemView Formulartext(Belegart Belegart)
        {
            // Without a language the number is the plain Belegart, which is the entry for language
            // 0.
            return FindKonfigurationItemView(KonfigurationKennung.Formulartext, (int)Belegart);
        }

        /// <summary>
        /// Formularkopftext zu einer belegart
        /// </summary>
        /// <param name="Belegart">die Belegart zu der ein Kopftext gesucht wird</param>
        /// <param name="Sprache">Nummer der verwendeten Sprache</param>
        /// <returns>ein Konfigurationsobjekt</returns>
        public KonfigurationItemView Formulartext(Belegart Belegart, int Sprache)
        {
            return Formulartext((int)Belegart, Sprache);
        }
        public KonfigurationItemView Formulartext(int Nummer, int Sprache)
        {
            // Nummer must stay below 1000, otherwise it runs into the language part. Nummer 5 with
            // Sprache 2 gives 2005 and falls back to 5, but Nummer 1005 with Sprache 1 gives 2005
            // as well.
            return FindKonfigurationItemView(KonfigurationKennung.Formulartext, Sprache * 1000 + Nummer);
        }

        /// <summary>
        /// Formularkopftext zu einer Nummer
        /// </summary>
        /// <param name="Nummer">die Nummer des Textes</param>
        /// <returns>ein Konfigurationsobjekt</returns>
        public KonfigurationItemView FormulartextNr(int Nummer)
        {
            // Nummer is passed unchanged, so it may already contain a language part. The fallback
            // through % 1000 still applies.
            return FindKonfigurationItemView(KonfigurationKennung.Formulartext, Nummer);
        }
        #endregion

        #region andere Konfigurationen

        /// <summary>
        /// der Pfad zu einem Firmenlogo
        /// </summary>
        public KonfigurationItemView FirmenLogo
        {
            // Only the general entry or the standard applies; there is no Auftragsart dependency.
            get { return FindKonfigurationItemView(KonfigurationKennung.FirmenlogoPfad, 0); }
        }

        /// <summary>
        /// der Pfad zu einem 2. Firmenlogo
        /// </summary>
        public KonfigurationItemView FirmenLogo2
        {
            get { return FindKonfigurationItemView(KonfigurationKennung.Firmenlogo2Pfad, 0); }
        }


        /// <summary>
        /// Ersetzt beim Übernehmen in die Rechnung die Rückstandsmengen der Auftragsbestätigung oder des Lieferscheins
        /// durch die aktuellen berechneten Mengen. (damit wird Lagerabbuchung bei Rechnung oder bei Auftragsbestätigung
        /// möglich).
        /// </summary>
        public JaNeinKonfigurationItemView ResetRückstandsmengen
        {
            // Read with Nummer 0 only, like the other TA_ switches below.
            get { return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.TA_ResetRückstandsmengen, 0)); }
        }

        /// <summary>
        /// Löscht beim verschieben von Angebot nach AB oder von AB nach Lieferschein die Individualtexte des Ausgangsbelegs
        /// </summary>
        public JaNeinKonfigurationItemView DeleteIndividualtexte
        {
            get { return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.TA_DeleteIndividualtexte, 0)); }
        }

        /// <summary>
        /// Löschen von Angebot nach AB oder von AB nach Lieferschein, bzw Angebot oder Ab nach Rechnung den Ausgangsbeleg löschen?
        /// </summary>
        public JaNeinKonfigurationItemView AufträgeArchivieren
        {
            get { return new JaNeinKonfigurationItemView(FindKonfigurationItemView(KonfigurationKennung.TA_AufträgeArchivieren, 0)); }
        }
        #endregion
    }
}
