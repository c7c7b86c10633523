/*
 * Wraps one order position row and keeps its quantities, prices and rebates consistent with the
 * article, the order header and the company settings. A line is built in one of three ways: from a
 * stored row, resolving its GUID columns into lookup views; from an article; or from a text block.
 * The two new-line constructors first run the private constructor, which copies defaults from the
 * order header. UpdatePreisKondition takes the unit price and condition rebate from the
 * highest-ranking price source that matches. The Bestellmenge setter snaps the quantity, resets
 * backlog and delivery and calls UpdatePreisKondition again. The _Artikel and _Währung fields
 * carry the article and the order currency between these steps, and the Rechensätze methods turn
 * the stored values into line amounts through Position.
 */
using System;
using System.Data;

using DAL.Common;
using DAL.Konstanten;
using DAL.Artikel;
using DAL.Textbausteine;
using DAL.Vertreterprovisionen;
using DAL.Verkaufskonditionen;
using DAL.Einkaufskonditionen;
using DAL.Kontakte;
using DAL.Lagerbuchhaltung;

namespace DAL.Auftrag
{
    /// <summary>
    /// Values live in the underlying DataRow reached through the base indexer; only BruttoNetto,
    /// the Lieferschein fields and the public fields below are held in the object itself.
    /// </summary>
    public class PositionszeileItem : DALItemRow, IComparable
    {
        #region IComparable-Implementierung
        /// <summary>
        /// Orders lines by Positionsnummer: the result is the difference of the two numbers, e.g.
        /// 30 against 10 gives 20, so this line sorts after. An argument that is not a
        /// PositionszeileItem throws on the cast, and null throws when its number is read.
        /// </summary>
        public int CompareTo(object obj)
        {
            return (this.Positionsnummer - ((PositionszeileItem)obj).Positionsnummer);
        }
        #endregion

        #region Vorbelegungen
        /// <summary>
        /// Delivery-note number and date are kept in fields rather than in the row, and no
        /// constructor sets them, so every newly built item starts with these defaults.
        /// </summary>
        private int lieferscheinnummer = 0;
        private DateTime lieferscheindatum = new DateTime(2000, 1, 1);
        /// <summary>
        /// Filled by the constructors and UpdateArtikelfremdsprachen; the article constructor
        /// copies FremdSprachenBezeichnung into Text.
        /// </summary>
        public string FremdSprachenBezeichnung = "";
        public string FremdSprachenMengenEinheit = "";
        #endregion

        #region Vorbelegung aus anderen Objekten
        /// <summary>
        /// A value other than 1 replaces the article's Verrechnungsmenge in the article constructor
        /// and turns off the quantity snapping in the Bestellmenge setter.
        /// </summary>
        public double PreiscodeVerrechnungsmenge = 1;
        public bool PreiscodeFixpreis = false;
        /// <summary>
        /// Backing field of BruttoNetto, which decides whether Preis is read and written as a gross
        /// amount.
        /// </summary>
        private bool bruttonettopreise = false;
        /// <summary>
        /// Copied from the company master data; when true and a nonzero price exists, a quantity
        /// change keeps the price instead of finding it again.
        /// </summary>
        private bool positionsPreisNichtNeuBerechnen = false;
        #endregion

        #region private Methoden
        /// <summary>
        /// Names the purchase price sources; UpdatePreisKondition chooses among them through its
        /// if-chain, not through the numeric values of these members.
        /// </summary>
        private enum EINKAUFS_PREISINFO_POSITION
        {
            Einkaufskonditionen_Fixpreis,
            Einkaufspreiseintrag,
            Artikeldaten
        }

        /// <summary>
        /// Sales counterpart; the chain in UpdatePreisKondition ranks Artikeldaten lowest, then
        /// Preislisteneintrag, then Staffelpreis, with Verkaufskonditionen_Fixpreis highest.
        /// </summary>
        private enum VERKAUFS_PREISINFO_POSITION
        {
            Verkaufskonditionen_Fixpreis,
            Staffelpreis,
            Preislisteneintrag,
            Artikeldaten
        }

        /// <summary>
        /// Article object used for price lookups and foreign-language texts; it stays null for work
        /// orders and text-block lines, which makes UpdatePreisKondition,
        /// UpdateArtikelfremdsprachen and UpdateArtikelzusatzdaten return at once.
        /// </summary>
        readonly DAL.Artikel.Artikel _Artikel = null;
        /// <summary>
        /// Currency of the order; UpdatePreisKondition compares its ID with the article's currency
        /// before it uses staffel or master-data prices.
        /// </summary>
        KonstantenItemView _Währung = null;
        #endregion

        #region Öffentliche Methoden
        /// <param name="Vertreter1">Kontakteview Vertreter</param>
        /// <param name="Vertreter2">Kontakteview Vertreter</param>
        /// <param name="Lieferant">Kontakteview Lieferant des Artikels</param>
        /// <param name="Konstanten">Vollständige Konstantenliste</param>
        /// <param name="Artikel">Artikelliste</param>
        /// <param name="Textbausteine">Textbausteinliste</param>
        /// <param name="dr">Datensatz zur Positionszeileview</param>
        /// <param name="Stücklängen">Datensatz zur Stücklängenview</param>
        /// <param name="fd">enthält Belegungen bzgl. der Kondition/MWST-Berechnung </param>
        /// <param name="Waehrung">Währung des Vorganges</param>
        /// <param name="Datum">Belegdatum</param>
        /// <param name="KopfzeileArt">Kopfzeilenart</param>
        /// <param name="BruttoNettoPreise">Bruttopreis-Flag</param>
        public PositionszeileItem(DataRow drPositionszeileItem,
                                  KontakteItemView Vertreter1, KontakteItemView Vertreter2, KontakteItemView Lieferant,
                                  KonstantenViewList Konstanten, ArtikelViewList Artikel, TextbausteineViewList Textbausteine,
                                  StücklängenItemView Stücklängen, Stammdaten.FirmenStammdaten fd,
                                  KonstantenItemView Waehrung, KontakteItemView Kunde, KonstantenItemView Preisliste,
                                  DateTime Datum, Kopfzeilenart KopfzeileArt, bool BruttoNettoPreise)
            : base(drPositionszeileItem)
        {
            // These debug-only checks require a row that already belongs to its table and is
            // neither newly added nor deleted; release builds skip them.
            System.Diagnostics.Debug.Assert(drPositionszeileItem.RowState != DataRowState.Detached);
            System.Diagnostics.Debug.Assert(drPositionszeileItem.RowState != DataRowState.Added);
            System.Diagnostics.Debug.Assert(drPositionszeileItem.RowState != DataRowState.Deleted);

            positionsPreisNichtNeuBerechnen = fd.PositionsPreisNichtNeuBerechnen;

            // GUID columns are resolved through the lookup lists; an unknown key falls back to an
            // empty placeholder view instead of null.
            LKZ = Konstanten[(Guid)this["LKZ"]] ?? KonstantenItemView.Leer;
            // Guid.Empty means no unit; only a set key is looked up, and that lookup has no
            // placeholder fallback.
            if ((Guid)this["VerrechnungsmengeEinheit"] != Guid.Empty)
            {
                VerrechnungsmengeEinheit = Konstanten[(Guid)this["VerrechnungsmengeEinheit"]];
                FremdSprachenMengenEinheit = VerrechnungsmengeEinheit.Bezeichnung;
            }
            else
            {
                VerrechnungsmengeEinheit = KonstantenItemView.Leer;
                FremdSprachenMengenEinheit = "";
            }
            // Unlike the new-line constructors, the currency comes from the caller rather than
            // from an order header.
            _Währung = Waehrung;
            Warengruppe = Konstanten[(Guid)this["Warengruppe"]] ?? KonstantenItemView.Leer;
            Preiscode = Konstanten[(Guid)this["Preiscode"]] ?? KonstantenItemView.Leer;
            Textbaustein = Textbausteine[(Guid)this["Textbaustein"]] ?? Stammdaten.Standardwerte.KeinText;
            // this.Artikel is the view property, while the plain name Artikel here is the article
            // list parameter; the GUID is read before the property is assigned.
            this.Artikel = Artikel[(Guid)this["ArtikelID"]] ?? ArtikelItemView.KeinArtikel;


            BruttoNetto = BruttoNettoPreise;

            // Work orders get no article object, so no prices are looked up for them. Purchase
            // orders (Bestellung) load purchase data, and every other kind loads sales data using
            // the first representative.
            if (KopfzeileArt != Kopfzeilenart.Arbeitsauftrag)
            {
                _Artikel = new DAL.Artikel.Artikel(fd);

                if (KopfzeileArt != Kopfzeilenart.Bestellung)
                    _Artikel.RefreshVerkauf(this.Artikel, Kunde, Vertreter1, Preisliste, Datum);
                else
                    _Artikel.RefreshEinkauf(this.Artikel, Kunde, Preisliste, Datum);
            }

            this.Vertreter1 = Vertreter1;
            this.Vertreter2 = Vertreter2;
            this.Lieferant = Lieferant;
            this.Stücklängen = Stücklängen;

            Lager = Konstanten[(Guid)this["Lager"]] ?? KonstantenItemView.Leer;
            // Takes the base-language article name; foreign-language names are filled in only by
            // UpdateArtikelfremdsprachen.
            FremdSprachenBezeichnung = this.Artikel.Bezeichnung;
            FibuJN = false;
            // Runs after every assignment above, so all of them are covered by it.
            AcceptChanges();
        }

        /// <summary>
        /// Positionszeileview wird neu hinzugefügt
        /// </summary>
        /// <param name="drPositionszeileItem"></param>
        /// <param name="Positionsnummer"></param>
        /// <param name="Kunde"></param>
        /// <param name="Auftrag"></param>
        /// <param name="Artikel"></param>
        /// <param name="Datum"></param>
        /// <param name="lager"></param>
        /// <param name="fd">enthält Belegungen bzgl. der Kondition/MWST-Berechnung und des Lagers</param>
        /// <param name="Preisliste">Preisliste des Kunden</param>
        public PositionszeileItem(DataRow drPositionszeileItem, int Positionsnummer, Kontakt Kunde, KopfzeileItem Auftrag, DAL.Artikel.Artikel Artikel, DateTime Datum, KonstantenItemView lager, Stammdaten.FirmenStammdaten fd, KonstantenItemView Preisliste)
            : this(drPositionszeileItem, Positionsnummer, Kunde, Auftrag, Datum, fd)
        {
            // The new-line constructors expect a row not yet attached to a table; like the others,
            // this check runs only in debug builds.
            System.Diagnostics.Debug.Assert(drPositionszeileItem.RowState == DataRowState.Detached);

            positionsPreisNichtNeuBerechnen = fd.PositionsPreisNichtNeuBerechnen;

            // Set before any price or text call below, since UpdatePreisKondition and
            // UpdateArtikelfremdsprachen return early while it is null.
            _Artikel = Artikel;
            _Währung = Auftrag.Währung;

            this.Artikel = new ArtikelItemView((ArtikelItem)Artikel);
            ArtikelItem a = (ArtikelItem)Artikel;
            VerrechnungsmengeEinheit = a.VerrechnungsmengeEinheit;
            FremdSprachenMengenEinheit = VerrechnungsmengeEinheit.Bezeichnung;
            Warengruppe = a.Warengruppe;
            Preiscode = a.Preiscode;
            // The tax rate is chosen from the article's tax key by the order's tax group. It is
            // set before any price, because the Preis conversions and the master-data price path
            // divide by it.
            UmsatzsteuerschlüsselView ustsview = new UmsatzsteuerschlüsselView(a.Umsatzsteuerschlüssel);
            Umsatzsteuer = ustsview[Auftrag.Umsatzsteuergruppe.Wert];
            // Rabattfähig must be set before UpdatePreisKondition runs, because the
            // Konditionenrabatt setter drops nonzero values while it is false.
            Rabattfähig = a.Rabatt;

            Nachkommastellen = a.Nachkommastellen;
            Lagerartikel = a.Lagerartikel;

            PreiscodeVerrechnungsmenge = a.PreiscodeVerrechnungsmenge;
            PreiscodeFixpreis = a.PreiscodeFixpreis;

            // A price-code quantity other than 1 wins, e.g. 100 makes Verrechnungsmenge 100 even
            // if the article says 1.
            if (PreiscodeVerrechnungsmenge != 1)
                Verrechnungsmenge = PreiscodeVerrechnungsmenge;
            else
                Verrechnungsmenge = a.Verrechnungsmenge;

            Verrechnungsamenge = a.Verpackungsmenge;
            // Rückstandsmenge is written first so that the Liefermenge cap sees the new backlog.
            // The Bestellmenge setter then overwrites both, and when its snapping rule applies it
            // rounds the 1 down to a multiple of Verrechnungsmenge.
            Rückstandsmenge = 1;
            Liefermenge = 1;
            Bestellmenge = 1;
            Biersteuer = a.Biersteuer;
            Lagerplatz = a.Lagerplatz;
            Lager = lager;
            ProduktionsID = "";
            Sonderrabatt = 0;

            // Runs after the quantities and the tax rate are set, since conditions are read for
            // Bestellmenge and the master-data path divides by Umsatzsteuer; force bypasses the
            // keep-price flag.
            UpdatePreisKondition(true);

            // Nettopreis and Einstandspreis come straight from the article; the price finding
            // above does not touch them.
            Nettopreis = Artikel.Artikelzusatzdaten.Nettopreis;
            Einstandspreis = a.Einstandspreis;

            FibuJN = false;

            // Sales articles get their text, commission and revenue account from sales data; any
            // other article is handled as a purchase line.
            if (Artikel.Verkauf == true)
            {
                Textbaustein = a.Text;

                // Needs _Artikel and this.Artikel to be set; it fills FremdSprachenBezeichnung,
                // which then becomes the line text.
                UpdateArtikelfremdsprachen(Auftrag.Sprache);

                Text = FremdSprachenBezeichnung;

                VertreterprovisionenItem vpitem = Artikel.AktuelleVertreterprovision;
                // Commission is taken for the current quantity only when a commission entry exists
                // and the first representative is present with a nonzero number; otherwise it is
                // zero.
                if (vpitem != null && Vertreter1 != null && Vertreter1.Nummer != 0)
                    Provision = vpitem.Provision(Bestellmenge);
                else
                    Provision = 0;

                ErlöskontoView vkview = new ErlöskontoView(a.Erlöskonto);
                // The revenue account is chosen from the article's account set by the value of the
                // order's account group.
                Erlöskonto = vkview[Auftrag.Erlöskontogruppe.Wert];
            }
            else
            {
                Textbaustein = Stammdaten.Standardwerte.KeinText;
                Provision = 0;
                WareneingangskontoView waview = new WareneingangskontoView(a.Wareneinkaufskonto);
                // Purchase lines take the account from the goods-receipt accounts, indexed by the
                // account group itself rather than by its Wert.
                Erlöskonto = waview[Auftrag.Erlöskontogruppe];
                KontakteItemView kv = new KontakteItemView((KontakteItem)Kunde);
                // Reloads the purchase data using the customer contact, then prices the line again
                // so that the fresh condition and purchase-price entry are used.
                _Artikel.RefreshEinkauf(this.Artikel, kv, Preisliste, Datum);

                UpdatePreisKondition(true);

                // With a purchase-price entry, the text is the supplier's designation. When the
                // supplier article number is set, a new line follows with a configured form text
                // in the order's language and that number.
                EinkaufspreisItem eitem = _Artikel.AktuellerEinkaufspreis;
                if (eitem != null)
                {
                    Text = eitem.Lieferant_Bezeichnung;

                    if (eitem.Lieferant_Artikelnummer != "")
                        Text = Text + "\n" + fd.Konfigurationen.Formulartext(178, Auftrag.Sprache.Nummer).Wert.Trim() +
                        " " + eitem.Lieferant_Artikelnummer;
                }
                else
                {
                    // Without a purchase-price entry, the text falls back to the article name in
                    // the order's language.
                    UpdateArtikelfremdsprachen(Auftrag.Sprache);
                    Text = FremdSprachenBezeichnung;
                }
            }
        }

        /// <summary>
        /// Positionszeileview mit Textbaustein wird new
        /// </summary>
        /// <param name="drPositionszeileItem"></param>
        /// <param name="Positionsnummer"></param>
        /// <param name="Kunde"></param>
        /// <param name="Auftrag"></param>
        /// <param name="Textbaustein"></param>
        /// <param name="datum"></param>
        /// <param name="fd">enthält Belegungen bzgl. der Kondition/MWST-Berechnung</param>
        public PositionszeileItem(DataRow drPositionszeileItem, int Positionsnummer, Kontakt Kunde, KopfzeileItem Auftrag, DAL.Textbausteine.Textbausteine Textbaustein, Stammdaten.Standardwerte Standardwerte, DateTime Datum, Stammdaten.FirmenStammdaten fd)
            : this(drPositionszeileItem, Positionsnummer, Kunde, Auftrag, Datum, fd)
        {
            System.Diagnostics.Debug.Assert(drPositionszeileItem.RowState == DataRowState.Detached);

            positionsPreisNichtNeuBerechnen = fd.PositionsPreisNichtNeuBerechnen;

            TextbausteineItem txitem = (TextbausteineItem)Textbaustein;

            // A text-block line has no article and no currency, so every article-driven method
            // becomes a no-op and the prices stay as set here.
            this.Textbaustein = new TextbausteineItemView(txitem);
            this.Artikel = ArtikelItemView.KeinArtikel;
            _Artikel = null;
            _Währung = null;
            VerrechnungsmengeEinheit = txitem.Mengeneinheit;
            Warengruppe = txitem.Warengruppe;
            Preiscode = Standardwerte[KonstantenKennung.KeinPreiscode];
            Biersteuer = 0;
            FremdSprachenBezeichnung = "";
            FremdSprachenMengenEinheit = "";
            UmsatzsteuerschlüsselView ustsview = new UmsatzsteuerschlüsselView(txitem.Umsatzsteuerschlüssel);
            Umsatzsteuer = ustsview[Auftrag.Umsatzsteuergruppe.Wert];
            // With Rabattfähig true, both rebates can be edited later; it is set before the rebate
            // fields below.
            Rabattfähig = true;
            Lagerartikel = false;
            // Nachkommastellen and Verrechnungsmenge are set before Bestellmenge, whose setter
            // rounds with the first and snaps to the second; with Verrechnungsmenge 1 no snapping
            // happens.
            Nachkommastellen = 2;
            Verrechnungsmenge = 1;
            Verrechnungsamenge = 1;
            Rückstandsmenge = 1;
            Liefermenge = 1;
            Bestellmenge = 1;
            // Zero stays zero whether Preis is treated as gross or net.
            Preis = 0;
            Nettopreis = 0;
            Einstandspreis = 0;
            Text = txitem.Text;
            Lagerplatz = "";
            Konditionenrabatt = 0;
            Sonderrabatt = 0;
            Provision = 0;
            Lager = KonstantenItemView.Leer;
            ProduktionsID = "";
            ErlöskontoView vkview = new ErlöskontoView(txitem.Erlöskonto);
            Erlöskonto = vkview[Auftrag.Erlöskontogruppe.Wert];
            FibuJN = false;
        }


        /// <summary>
        /// neue DataRowView wird vorbelegt
        /// </summary>
        /// <param name="Positionsnummer"></param>
        /// <param name="Kunde"></param>
        /// <param name="Auftrag"></param>
        /// <param name="drPositionszeileItem">zugrundeliegende Datalayer-DataRow</param>
        /// <param name="Datum">Belegdatum</param>
        /// <param name="fd">enthält Belegungen bzgl. der Kondition/MWST-Berechnung</param>
        private PositionszeileItem(DataRow drPositionszeileItem, int Positionsnummer, Kontakt Kunde, KopfzeileItem Auftrag, DateTime Datum, Stammdaten.FirmenStammdaten fd)
            : base(drPositionszeileItem)
        {
            System.Diagnostics.Debug.Assert(drPositionszeileItem.RowState == DataRowState.Detached);

            positionsPreisNichtNeuBerechnen = fd.PositionsPreisNichtNeuBerechnen;

            // Stores the header as a view in the Auftrag column. The public constructors run after
            // this body and overwrite several of these fields, such as the currency.
            this["Auftrag"] = new KopfzeileItemView(Auftrag);
            this.Positionsnummer = Positionsnummer;
            _Währung = Auftrag.Währung;
            LKZ = Auftrag.Status;
            BruttoNetto = Auftrag.BN_Preis;
            // When the customer has no extra data, both representatives become KeineAdresse.
            Vertreter1 = (Kunde.Kundenzusatzdaten == null) ? KontakteItemView.KeineAdresse : Kunde.Kundenzusatzdaten.Vertreter1;
            Vertreter2 = (Kunde.Kundenzusatzdaten == null) ? KontakteItemView.KeineAdresse : Kunde.Kundenzusatzdaten.Vertreter2;
            Lieferant = KontakteItemView.KeineAdresse;
            // Stücklängen is set to Empty before any Bestellmenge is written, so the setter's
            // comparison with GesamtMenge reads a defined value.
            Stücklängen = StücklängenItemView.Empty;
            // The rebate setter accepts zero without reading Rabattfähig, which has no value yet
            // at this point.
            Konditionenrabatt = 0;
            MWST_BETR = 0;
            RÜCK_ST = false;
            // Erfassungsdatum is the local clock at creation, while Datum is the document date
            // passed in.
            Erfassungsdatum = DateTime.Now;
            this.Datum = Datum;
            Rechnungsnummer = 0;
            Batchnummer = 0;
            Teilprojekt = "";
            Regieleistung = false;
            Bemerkung = "";
            ProduktionsID = "";
            Lager = KonstantenItemView.Leer;
            FremdSprachenMengenEinheit = "";
            FibuJN = false;
        }

        /// <summary>
        /// Positionszeile: Artikelfremdsprachen
        /// </summary>
        /// <param name="FremdSprache">Fremdsprache</param>
        public void UpdateArtikelfremdsprachen(KonstantenItemView FremdSprache)
        {
            // The unit is reset to the base unit's name first, so it is updated even when the
            // method returns below.
            FremdSprachenMengenEinheit = VerrechnungsmengeEinheit.Bezeichnung;

            // No article object, an empty article or a null language leaves the designation
            // unchanged.
            if (_Artikel == null || _Artikel.Empty)
                return;

            if (FremdSprache == null)
                return;

            // The base-language name is the default; language number 0 keeps it.
            FremdSprachenBezeichnung = this.Artikel.Bezeichnung;

            if (FremdSprache.Nummer == 0)
                return;

            // Every entry for the language is visited. Non-blank fields override, so a later
            // matching entry wins over an earlier one.
            foreach (FremdSpracheItem fsitem in _Artikel.FremdSprachen)
            {
                if (fsitem.Sprache == FremdSprache)
                {
                    if (fsitem.Bezeichnung.Trim() != "") FremdSprachenBezeichnung = fsitem.Bezeichnung;
                    if (fsitem.VerrechnungsmengeEinheit.Trim() != "") FremdSprachenMengenEinheit = fsitem.VerrechnungsmengeEinheit;
                }
            }
        }

        /// <summary>
        /// Parameterless overload that always forces recalculation.
        /// </summary>
        private void UpdatePreisKondition()
        {
            UpdatePreisKondition(true);
        }
        /// <summary>
        /// Positionszeile: Preis und Konditionenrabatt
        /// </summary>
        private void UpdatePreisKondition(bool force)
        {
            // Lines without an article object, such as work orders and text blocks, keep whatever
            // price they have.
            if (_Artikel == null || _Artikel.Empty)
                return;

            // wenn der Preis größer als 0 ist und der Preis nicht neu berechnet werden soll (ungültigt)
            if (Preis != 0 && positionsPreisNichtNeuBerechnen && !force)
            {
                // Only this path keeps a price; with the flag off, force true or a zero price, the
                // price finding below always runs.
                return;
            }

            // The same article object, cast to ArtikelItem, supplies the currency and the
            // master-data prices.
            ArtikelItem a = (ArtikelItem)_Artikel;
            if (_Artikel.Verkauf == true)
            {
                VerkaufskonditionenItem vkitem = _Artikel.AktuelleVerkaufskondition;
                PreislisteItem plitem = _Artikel.AktuellePreisliste;
                ArtikelstaffelpreiseItem aspitem = _Artikel.Artikelstaffelpreise;

                // Each later check overrides the earlier choice, so the last matching source wins:
                // a fixed condition price beats a staffel price, which beats a price list entry,
                // which beats master data.
                VERKAUFS_PREISINFO_POSITION pos = VERKAUFS_PREISINFO_POSITION.Artikeldaten;

                if (plitem != null)
                    pos = VERKAUFS_PREISINFO_POSITION.Preislisteneintrag;

                // A staffel price counts only in the order's currency and only when its price for
                // the current quantity is nonzero; otherwise the choice stays with the price list
                // or master data.
                if (a.Währung.ID == _Währung.ID && aspitem.Verkaufspreis(Bestellmenge) != 0)
                    pos = VERKAUFS_PREISINFO_POSITION.Staffelpreis;
                // A condition with no price for this quantity is not chosen here, but the lower
                // cases still take its rebate.
                if (vkitem != null && vkitem.Verkaufspreis(Bestellmenge) != 0)
                    pos = VERKAUFS_PREISINFO_POSITION.Verkaufskonditionen_Fixpreis;

                switch (pos)
                {
                    case VERKAUFS_PREISINFO_POSITION.Verkaufskonditionen_Fixpreis:
                        //Fall 1: der Artikel ist mit einen Preis in den Konditionen für den jeweiligen Auftrag verzeichnet
                        Preis = vkitem.Verkaufspreis(Bestellmenge);
                        // vkitem cannot be null here, because this case is chosen only when it
                        // exists.
                        Konditionenrabatt = (vkitem != null) ? vkitem.Rabatt(Bestellmenge) : 0;
                        break;
                    case VERKAUFS_PREISINFO_POSITION.Staffelpreis:
                        //Fall 2: der Artikel ist mit einen Preis in der Staffelpreisliste für den jeweiligen Auftrag verzeichnet
                        Preis = aspitem.Verkaufspreis(Bestellmenge);
                        Konditionenrabatt = (vkitem != null) ? vkitem.Rabatt(Bestellmenge) : 0;   //für den Artikel sind u.U. Konditionen vorhanden, sodaß der Preis abgezogen werden muß
                        break;
                    case VERKAUFS_PREISINFO_POSITION.Preislisteneintrag:
                        //Fall 3: der Artikel ist mit einen Preis in der Preisliste für den jeweiligen Auftrag verzeichnet
                        Preis = plitem.Verkaufspreis;
                        Konditionenrabatt = (vkitem != null) ? vkitem.Rabatt(Bestellmenge) : 0;   //für den Artikel sind u.U. Konditionen vorhanden, sodaß der Preis abgezogen werden muß
                        break;
                    case VERKAUFS_PREISINFO_POSITION.Artikeldaten:
                        //Fall 4: der Preis und Rabatt wird aus der Artikeldateninfo genommen
                        if (a.Währung.ID == _Währung.ID)// wenn die Währung des Artikels mit der Währung des Auftrages übereinstimmt
                        {
                            // Gross master prices are turned into net, e.g. 119 at 19 percent
                            // gives 119 * 100 / 119 = 100. PreisNetto is written directly, so the
                            // line's own gross/net flag plays no part.
                            if (a.BN_Verkaufspreis == true)
                                PreisNetto = a.Verkaufspreis * (100 / (100 + Umsatzsteuer));
                            else
                                PreisNetto = a.Verkaufspreis;

                            Konditionenrabatt = (vkitem != null) ? vkitem.Rabatt(Bestellmenge) : 0;//für den Artikel sind u.U. Konditionen vorhanden, sodaß der Preis abgezogen werden muß
                        }
                        else
                        {//ansonsten wird er nicht in der Position angezeigt werden. dann müßte der Preis von Hand eingetragen werden
                            Preis = 0;
                            Konditionenrabatt = 0;
                        }
                        break;
                }
            }//.... --------------> Ende Verkaufspreisfindung
            else
            {
                EinkaufskonditionenItem ekitem = _Artikel.AktuelleEinkaufskondition;
                EinkaufspreisItem epitem = _Artikel.AktuellerEinkaufspreis;

                EINKAUFS_PREISINFO_POSITION pos = EINKAUFS_PREISINFO_POSITION.Artikeldaten;

                // The purchase side uses the same rule that the last match wins: a condition price
                // beats a purchase-price entry, which beats master data.
                if (epitem != null)
                    pos = EINKAUFS_PREISINFO_POSITION.Einkaufspreiseintrag;

                // As on the sales side, a condition without a price for this quantity only
                // supplies the rebate.
                if ((ekitem != null) && (ekitem.Einkaufspreis(Bestellmenge) != 0))
                    pos = EINKAUFS_PREISINFO_POSITION.Einkaufskonditionen_Fixpreis;

                switch (pos)
                {
                    case EINKAUFS_PREISINFO_POSITION.Einkaufskonditionen_Fixpreis:
                        //Fall 1: der Artikel ist mit einen Preis in den Konditionen für den jeweiligen Auftrag verzeichnet
                        Preis = ekitem.Einkaufspreis(Bestellmenge);
                        Konditionenrabatt = (ekitem != null) ? ekitem.Rabatt(Bestellmenge) : 0;
                        break;
                    case EINKAUFS_PREISINFO_POSITION.Einkaufspreiseintrag:
                        //Fall 2: der Artikel ist mit einen Preis in der Preisliste verzeichnet
                        Preis = epitem.Einkaufspreis;
                        // A purchase-price entry also overrides the line's billing unit and its
                        // Verrechnungsamenge.
                        VerrechnungsmengeEinheit = epitem.VerrechnungsmengeEinheit;
                        Verrechnungsamenge = epitem.Verrechnungsmenge;
                        Konditionenrabatt = (ekitem != null) ? ekitem.Rabatt(Bestellmenge) : 0;
                        break;
                    case EINKAUFS_PREISINFO_POSITION.Artikeldaten:
                        //Fall 3: der Preis und Rabatt wird aus der Artikeldateninfo genommen

                        if (a.Währung.ID == _Währung.ID)// wenn die Währung des Artikels mit der Währung des Auftrages übereinstimmt
                        {
                            // Same gross-to-net conversion as on the sales side, applied to the
                            // purchase price.
                            if (a.BN_Einkaufspreis == true)
                                PreisNetto = a.Einkaufspreis * (100 / (100 + Umsatzsteuer));
                            else
                                PreisNetto = a.Einkaufspreis;

                            Konditionenrabatt = (ekitem != null) ? ekitem.Rabatt(Bestellmenge) : 0;
                        }
                        else
                        {//ansonsten wird er nicht in der Position angezeigt werden. dann müßte der Preis von Hand eingetragen werden
                            Preis = 0;
                            Konditionenrabatt = 0;
                        }
                        break;
                }
            }//.... --------------> Ende Einkaufspreisfindung

            // Final guard: a line that is not discountable ends with a zero condition rebate,
            // whatever source was used.
            if (Rabattfähig == false)
                Konditionenrabatt = 0;
        }

        /// <summary>
        /// aktualisiert Verkaufspreis und Einstandspreis im Artikelstamm
        /// </summary>
        public void UpdateArtikelzusatzdaten()
        {
            // Lines without an article object have nothing to write back.
            if (_Artikel == null || _Artikel.Empty)
                return;

            ArtikelItem a = (ArtikelItem)_Artikel;

            // The line's net price is converted into the form the article stores, e.g. net 100 at
            // 19 percent becomes 119 for a gross-price article.
            double VKPreis = 0;
            if (a.BN_Verkaufspreis == true)
                VKPreis = this.PreisNetto * ((100 + Umsatzsteuer) / 100);
            else
                VKPreis = this.PreisNetto;

            // Both prices are compared exactly; when neither changed, the article is not updated.
            if (a.Verkaufspreis == VKPreis && a.Einstandspreis == Einstandspreis)
                return;

            a.Verkaufspreis = VKPreis;
            a.Einstandspreis = Einstandspreis;

            _Artikel.Update();
        }
        #endregion Öffentliche Methoden

        #region Public Attribute und Properties
        #region normale Member
        /// <summary>
        /// Each property below reads and writes one column through the base indexer and casts the
        /// value. Unless a getter catches the error, a value of another type in the column makes
        /// that getter throw.
        /// </summary>
        public KonstantenItemView LKZ
        {
            get { return (KonstantenItemView)this["LKZ"]; }
            set { this["LKZ"] = value; }
        }
        public int Positionsnummer
        {
            get { return (int)this["Positionsnummer"]; }
            set { this["Positionsnummer"] = value; }
        }
        public TextbausteineItemView Textbaustein
        {
            get { return (TextbausteineItemView)this["Textbaustein"]; }
            set { this["Textbaustein"] = value; }
        }
        public ArtikelItemView Artikel
        {
            get { return (ArtikelItemView)this["ArtikelID"]; }
            set { this["ArtikelID"] = value; }
        }
        public bool Lagerartikel
        {
            get { return (bool)this["Lagerartikel"]; }
            set { this["Lagerartikel"] = value; }
        }
        public double Bestellmenge
        {
            // Any failing cast, e.g. a DBNull value in a fresh row, reads as 0.
            get { try { return (double)this["Bestellmenge"]; } catch { return 0; } }
            set
            {
                try
                {
                    // Setting the current value again returns early, so no rounding, reset or
                    // repricing takes place.
                    if (this.Bestellmenge == value)
                        return;
                }
                catch { }

                // The old quantity feeds the force argument below.
                double altmenge = Bestellmenge;

                // Kept true while the dependent fields change, then cleared at the end and
                // followed by a single RaiseEventStateChanged.
                SuspendEventStateChanged = true;

                double bestellmenge = 0;
                int sign = System.Math.Sign(value);
                // Snapping applies only when Verrechnungsmenge is neither 1 nor 0 and no
                // price-code quantity overrides it.
                if (this.Verrechnungsmenge != 1 && this.Verrechnungsmenge != 0 && this.PreiscodeVerrechnungsmenge == 1) // nur durch 2,3,4,... '0' mod 1
                {
                    // Rounds the magnitude down to a whole multiple and restores the sign. With
                    // Verrechnungsmenge 3, for example, 7 gives 6, -7 gives -6 and 2 gives 0.
                    double bm = (double)System.Math.Floor(System.Math.Abs(value) / Verrechnungsmenge);
                    value = Verrechnungsmenge * bm;
                    bestellmenge = value * sign;
                }
                else
                    bestellmenge = value;

                // Betrag.Round uses the line's Nachkommastellen, so that value must be set before
                // the first quantity is written.
                this["Bestellmenge"] = Betrag.Round(bestellmenge, this.Nachkommastellen);
                // Backlog and delivery quantity both follow the new order quantity; backlog is
                // written first because Liefermenge is capped at it.
                Rückstandsmenge = Bestellmenge;
                Liefermenge = Bestellmenge;

                // Piece lengths that no longer match the total are dropped, e.g. lengths totalling
                // 7 that were snapped to 6 are cleared.
                if (Bestellmenge != Stücklängen.GesamtMenge)
                    Stücklängen = DAL.Lagerbuchhaltung.StücklängenItemView.Empty;

                // With the keep-price flag set and a nonzero price, nothing is repriced; otherwise
                // the price is found again for the new quantity.
                UpdatePreisKondition(((altmenge == 0) && (!positionsPreisNichtNeuBerechnen)));

                SuspendEventStateChanged = false;

                RaiseEventStateChanged();
            }
        }
        public double Liefermenge
        {
            get { return (double)this["Liefermenge"]; }
            set
            {
                // Caps delivery at the backlog, e.g. a backlog of 5 with input 8 stores 5.
                if (value > Rückstandsmenge)
                    value = Rückstandsmenge;

                this["Liefermenge"] = value;
            }
        }
        public double Rückstandsmenge
        {
            get { return (double)this["Rückstandsmenge"]; }
            set { this["Rückstandsmenge"] = value; }
        }
        public double GelieferteMenge
        {
            // E.g. ordered 10, backlog 6, delivering 2 gives 6.
            get { return Bestellmenge - Rückstandsmenge + Liefermenge; }
        }
        public double Preis
        {
            // The row stores only the net price. With BruttoNetto set, Preis adds tax, e.g. net
            // 100 at 19 percent reads as 119, and the setter divides it back out.
            get
            {
                if (this.BruttoNetto == true)
                    return this.PreisNetto * (100 + Umsatzsteuer) / 100;
                else
                    return this.PreisNetto;
            }
            set
            {
                if (this.BruttoNetto == true)
                    this.PreisNetto = value * 100 / (100 + Umsatzsteuer);
                else
                    this.PreisNetto = value;
            }
        }
        public double PreisNetto
        {
            // A missing or non-double value reads as 0.
            get { try { return (double)this["Preis"]; } catch { return 0; } }
            set { this["Preis"] = value; }
        }
        public bool BruttoNetto
        {
            // Held in the object, not the row; the constructors set it from their parameter or
            // from the order header.
            get { return this.bruttonettopreise; }
            set { this.bruttonettopreise = value; }
        }
        public double Einstandspreis
        {
            get { return (double)this["Einstandspreis"]; }
            set { this["Einstandspreis"] = value; }
        }
        public double Nettopreis
        {
            get { return (double)this["Nettopreis"]; }
            set { this["Nettopreis"] = value; }
        }
        public double Verrechnungsmenge
        {
            get { return (double)this["Verrechnungsmenge"]; }
            set { this["Verrechnungsmenge"] = value; }
        }
        public double Verrechnungsamenge
        {
            get { return (double)this["Verrechnungsamenge"]; }
            set { this["Verrechnungsamenge"] = value; }
        }
        public KonstantenItemView VerrechnungsmengeEinheit
        {
            get { return (KonstantenItemView)this["VerrechnungsmengeEinheit"]; }
            set { this["VerrechnungsmengeEinheit"] = value; }
        }
        public double Konditionenrabatt
        {
            get { return (double)this["Konditionenrabatt"]; }
            set
            {
                // A nonzero rebate is ignored without notice on a line that is not discountable,
                // while zero is always stored.
                if (value != 0 && Rabattfähig == false)
                    return;

                this["Konditionenrabatt"] = value;
            }
        }
        public double Sonderrabatt
        {
            get { return (double)this["Sonderrabatt"]; }
            set
            {
                // Same rule as Konditionenrabatt.
                if (value != 0 && Rabattfähig == false)
                    return;

                this["Sonderrabatt"] = value;
            }
        }
        public double Biersteuer
        {
            get
            {
                double ss = (double)this["Biersteuer"];
                return ss;
            }
            set { this["Biersteuer"] = value; }
        }
        public int Lieferscheinnummer
        {
            get { return lieferscheinnummer; }
            set { lieferscheinnummer = value; }
        }
        public DateTime Lieferscheindatum
        {
            get { return lieferscheindatum; }
            set { lieferscheindatum = value; }
        }

        #endregion




        #region Felder aus den Stammdaten des Artikels
        #region Vertreter

        /// <summary>
        /// Kontakt: Vertreter 1
        /// </summary>
        public KontakteItemView Vertreter1
        {
            get { return (KontakteItemView)this["Vertreter1"]; }
            set { this["Vertreter1"] = value; }
        }

        /// <summary>
        /// Kontakt: Vertreter 2
        /// </summary>
        public KontakteItemView Vertreter2
        {
            get { return (KontakteItemView)this["Vertreter2"]; }
            set { this["Vertreter2"] = value; }
        }
        #endregion

        /// <summary>
        /// Lieferant des Artikels
        /// </summary>
        public KontakteItemView Lieferant
        {
            // Backed by the LieferantID column.
            get { return (KontakteItemView)this["LieferantID"]; }
            set { this["LieferantID"] = value; }
        }
        public StücklängenItemView Stücklängen
        {
            get { return (StücklängenItemView)this["Stücklängen"]; }
            set
            {
                // A non-empty length set pushes its total into Bestellmenge. That setter may snap
                // the total and then clear the lengths again if the totals differ; Empty never
                // writes back, so the two setters do not loop.
                this["Stücklängen"] = value;
                if (value != StücklängenItemView.Empty && this.Bestellmenge != value.GesamtMenge)
                    this.Bestellmenge = value.GesamtMenge;
            }
        }
        /// <summary>
        /// angefallene Provision - entspricht der zugeordneten Vertreterprovision im Artikel mal Bestellmenge
        /// </summary>
        public double Provision
        {
            // Within this class it is set only by the constructors; the Bestellmenge setter does
            // not recompute it.
            get { return (double)this["Provision"]; }
            set { this["Provision"] = value; }
        }
        /// <summary>
        /// aktueller Umsatzsteuersatz
        /// </summary>
        public double Umsatzsteuer
        {
            // A percentage, e.g. 19; the price conversions divide or multiply by 100 +
            // Umsatzsteuer over 100.
            get { return (double)this["Umsatzsteuer"]; }
            set { this["Umsatzsteuer"] = value; }
        }
        /// <summary>
        /// entspricht der Erlöskontogruppe/Wareneinkaufskonto des Artikels
        /// </summary>
        public int Erlöskonto
        {
            // Holds a revenue account for sales lines and a goods-receipt account for purchase
            // lines.
            get { return (int)this["Erlöskonto"]; }
            set { this["Erlöskonto"] = value; }
        }
        /// <summary>
        /// entspricht der Warengruppe des Artikels
        /// </summary>
        public KonstantenItemView Warengruppe
        {
            get { return (KonstantenItemView)this["Warengruppe"]; }
            set { this["Warengruppe"] = value; }
        }


        #endregion Felder aus den Stammdaten des Artikels

        #region Optionale Eingabefelder
        public double MWST_BETR
        {
            get { return (double)this["MWST_BETR"]; }
            set { this["MWST_BETR"] = value; }
        }
        /// <summary>
        /// Wenn der Artikeltext aus einem Textbaustein herkommt
        /// </summary>
        public string Text
        {
            get { return (string)this["Text"]; }
            set { this["Text"] = value; }
        }
        /// <summary>
        /// Ist Aktivierungsflag für Konditionenrabatt
        /// </summary>
        public bool Rabattfähig
        {
            // Read by both rebate setters and at the end of UpdatePreisKondition.
            get { return (bool)this["Rabattfähig"]; }
            set { this["Rabattfähig"] = value; }
        }
        /// <summary>
        /// entspricht dem einzustellenden Nachkommastellen des Artikels
        /// </summary>
        public int Nachkommastellen
        {
            // Used by the Bestellmenge setter to round the quantity.
            get { return (int)this["Nachkommastellen"]; }
            set { this["Nachkommastellen"] = value; }
        }
        /// <summary>
        /// immer false
        /// </summary>
        public bool RÜCK_ST
        {
            get { return (bool)this["RÜCK_ST"]; }
            set { this["RÜCK_ST"] = value; }
        }
        /// <summary>
        /// wann erstellt
        /// </summary>
        public DateTime Erfassungsdatum
        {
            get { return (DateTime)this["Erfassungsdatum"]; }
            set { this["Erfassungsdatum"] = value; }
        }
        /// <summary>
        /// gleiches Datum wie Belegdatum
        /// </summary>
        public DateTime Datum
        {
            get { return (DateTime)this["Datum"]; }
            set { this["Datum"] = value; }
        }
        /// <summary>
        /// Lagerplatz aus Artikel nachrichtlich
        /// </summary>
        public string Lagerplatz
        {
            get { return (string)this["Lagerplatz"]; }
            set { this["Lagerplatz"] = value; }
        }
        /// <summary>
        /// Wird bei spätere Rechnungslegung belegt. Bei verschiedenen Rechnungsnummern ist Sammelrechnung möglich
        /// </summary>
        public int Rechnungsnummer
        {
            get { return (int)this["Rechnungsnummer"]; }
            set { this["Rechnungsnummer"] = value; }
        }

        public KonstantenItemView Preiscode
        {
            get { return (KonstantenItemView)this["Preiscode"]; }
            set { this["Preiscode"] = value; }
        }
        /// <summary>
        /// allgemeine Batchnummer: Lieferschein, Rechnung, Rechnung, Bestellung
        /// </summary>
        public int Batchnummer
        {
            get { return (int)this["Batchnummer"]; }
            set { this["Batchnummer"] = value; }
        }
        /// <summary>
        /// Teilprojekt
        /// </summary>
        public string Teilprojekt
        {
            get { return (string)this["Teilprojekt"]; }
            set { this["Teilprojekt"] = value; }
        }
        /// <summary>
        /// Bemerkung
        /// </summary>
        public string Bemerkung
        {
            get { return (string)this["Bemerkung"]; }
            set { this["Bemerkung"] = value; }
        }
        /// <summary>
        /// Produktionsid
        /// </summary>
        public string ProduktionsID
        {
            get { return (string)this["ProduktionsID"]; }
            set { this["ProduktionsID"] = value; }
        }
        /// <summary>
        /// Regie-Leistungsposition?
        /// </summary>
        public bool Regieleistung
        {
            get { return (bool)this["Regieleistung"]; }
            set { this["Regieleistung"] = value; }
        }
        /// <summary>
        /// noch nicht an Fibu übergeben (true)
        /// </summary>
        public bool FibuJN
        {
            // Every constructor sets it to false.
            get { return (bool)this["FibuJN"]; }
            set { this["FibuJN"] = value; }
        }
        /// <summary>
        /// Letzter Lagerplatz des Artikels in der Produktion
        /// </summary>
        public KonstantenItemView Lager
        {
            get { return (KonstantenItemView)this["Lager"]; }
            set { this["Lager"] = value; }
        }
        #endregion zusätzliche Eingabefelder


        /// <summary>
        /// Derived from the article and text-block IDs each time it is read.
        /// </summary>
        public PositionszeilenTyp Typ { get { return DAL.Auftrag.Position.Typ(this.Artikel.ID, this.Textbaustein.ID); } }
        #endregion

        #region Rechensätze

        public double Positionspreis(Berechnungsgrundlage b)
        {
            // A Berechnungsgrundlage value of 0 selects Bestellmenge and any other value selects
            // Liefermenge; the methods below use the same rule.
            return DAL.Auftrag.Position.Positionspreis(this.Preis, (int)b == 0 ? this.Bestellmenge : this.Liefermenge, Verrechnungsmenge);
        }

        public double KonditionenrabattWert(Berechnungsgrundlage b)
        {
            // Calls Positionspreis first for the same basis.
            return DAL.Auftrag.Position.KonditionenrabattWert(this.Positionspreis(b), this.Konditionenrabatt);
        }

        public double BiersteuerWert(Berechnungsgrundlage b)
        {
            return DAL.Auftrag.Position.BiersteuerWert(this.Positionspreis(b), (int)b == 0 ? this.Bestellmenge : this.Liefermenge, this.Biersteuer);
        }

        public double SonderrabattWert(Berechnungsgrundlage b)
        {
            // The special rebate receives the condition rebate amount as well as the base price.
            return DAL.Auftrag.Position.SonderrabattWert(this.Positionspreis(b), this.KonditionenrabattWert(b), this.Sonderrabatt);
        }

        public double Positionswert(Berechnungsgrundlage b)
        {
            // Uses Preis, so the result follows the BruttoNetto setting, whereas
            // PositionswertNetto below uses the stored net price.
            return DAL.Auftrag.Position.Positionswert(this.Preis, (int)b == 0 ? this.Bestellmenge : this.Liefermenge, Verrechnungsmenge, Konditionenrabatt, Sonderrabatt, Biersteuer);
        }

        public double PositionswertNetto(Berechnungsgrundlage b)
        {
            return DAL.Auftrag.Position.Positionswert(this.PreisNetto, (int)b == 0 ? this.Bestellmenge : this.Liefermenge, Verrechnungsmenge, Konditionenrabatt, Sonderrabatt, Biersteuer);
        }

        /// <summary>
        /// Line value at the order quantity; Lieferwert below gives the value at the delivery
        /// quantity.
        /// </summary>
        public double Bestellwert
        {
            get { return this.Positionswert(Berechnungsgrundlage.Bestellmenge); }
        }
        public double Lieferwert
        {
            get { return this.Positionswert(Berechnungsgrundlage.Liefermenge); }
        }
        #endregion rechensätze

        public override string ToString()
        {
            // Position number, a new line, then the line text.
            return "Pos.Nr. " + this.Positionsnummer.ToString() + "\n" + this.Text;
        }
    }
}
