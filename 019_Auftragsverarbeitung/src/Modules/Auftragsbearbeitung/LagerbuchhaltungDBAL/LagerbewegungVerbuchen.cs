/*
 * Turns the article positions of an order into stock movement records of type Warenabgang.
 * AuftragVerbuchen first deletes the movements stored under the order's VerwaltungsID. For a
 * deletion it then writes each stock position twice with opposite signs so the pair nets to zero,
 * and for a save it writes each stock position once. AuftragLoeschen and the two-argument
 * AuftragVerbuchen are fixed flag combinations of the four-argument method. One Lagerbewegung and
 * one Artikel object are reused for all positions, with New() before and Update() after each
 * record.
 */
using System;

using DAL.Artikel;
using DAL.Auftrag;
using DAL.Konstanten;
using DAL.Stammdaten;

namespace DAL.Lagerbuchhaltung
{
    public class LagerbewegungVerbuchen 
    {
		/// <summary>
		/// Supplies the connection, table names and program constants used for every record
		/// written.
		/// </summary>
		private FirmenStammdaten FirmenStammdaten;

        public LagerbewegungVerbuchen(FirmenStammdaten FirmenStammdaten)
		{
            this.FirmenStammdaten = FirmenStammdaten;
		}

        /// <summary>
        /// Deletion only: invoice date and number identify the records, and no new movements are
        /// saved.
        /// </summary>
        public void AuftragLoeschen(AuftragKopfzeile auftrag)
        {
            AuftragVerbuchen(auftrag, false, false, true);
        }

        /// <summary>
        /// Normal booking: old movements are replaced by one new movement per stock position.
        /// </summary>
        public void AuftragVerbuchen(AuftragKopfzeile auftrag, bool BelegDatumIstLieferdatum)
        {
            AuftragVerbuchen(auftrag, BelegDatumIstLieferdatum, true, false);            
        }
        public void AuftragVerbuchen(AuftragKopfzeile auftrag, bool BelegDatumIstLieferdatum, bool NeuSpeichern, bool Auftragloeschen)
        {
            // The header view supplies Auftragsart, numbers, dates, currency and customer for all
            // positions.
            KopfzeileItem  KopfzeileItem = auftrag;
            Lagerbewegung  lagerbewegung = new Lagerbewegung(FirmenStammdaten);
            Artikel.Artikel Artikel = new Artikel.Artikel(FirmenStammdaten); 

            // Order types numbered 10 or higher invert the sign of every quantity. Example with
            // Liefermenge 5: type 3 books -5 in the normal record, type 12 books +5.
            bool NegativeLagerbestände = KopfzeileItem.Auftragsart.Nummer >= 10;

            // Every record, the cancelling ones included, carries the Warenabgang record type.
            KonstantenItemView Satzart = FirmenStammdaten.Programmsteuerkonstanten.Warenabgang;

            // Removing the order's existing movements first keeps a repeated booking from counting
            // the same delivery twice; an order with an empty VerwaltungsID skips this and also
            // the deletion block below.
            if (KopfzeileItem.VerwaltungsID != Guid.Empty)
            {
                DBAL.LagerbewegungDeleteAuftrag cmdDeleteAuftrag = new DBAL.LagerbewegungDeleteAuftrag(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen, KopfzeileItem.VerwaltungsID);
                cmdDeleteAuftrag.ExecuteNonQuery();
            }         

            // For a deletion, each stock position gets a pair of records, first with the normal
            // sign and then reversed, so the pair sums to zero. Example: type 3, Liefermenge 5
            // gives -5 then +5.
            if (Auftragloeschen && KopfzeileItem.VerwaltungsID != Guid.Empty)
            {
                foreach (PositionszeileItem pos in auftrag.PositionszeileList)
                {
                    // Only article positions are booked; every other position type is skipped.
                    if (pos.Typ != PositionszeilenTyp.Artikel)
                        continue;

                    // The shared Artikel object is reloaded per position; if no article can be
                    // loaded (Empty), the position is skipped before any record is started.
                    Artikel.Refresh(pos.Artikel);

                    if (Artikel.Empty)
                        continue;

                    ArtikelItem ArtikelItem = Artikel;

                    // Positions not flagged as stock articles create no movement, even when the
                    // article was found.
                    if (!pos.Lagerartikel)
                        continue;

                    // New() starts a fresh record, which is then filled through the item; Update()
                    // at the end of the block writes it.
                    lagerbewegung.New();
                    LagerbewegungItem item = lagerbewegung;

                    item.Satzart                = Satzart;
                    item.Lager					= pos.Lager;
                    item.ProduktionsID			= pos.ProduktionsID;
                    item.Lagerplatz				= pos.Lagerplatz;
                    item.ZusatzID				= "";

                    item.Auftragsart			= KopfzeileItem.Auftragsart;
                    item.Auftragsnummer		    = KopfzeileItem.Verwaltungsnummer;
                    item.VerwaltungsID			= KopfzeileItem.VerwaltungsID;
                    item.LieferantView          = KopfzeileItem.Kunde;

                    // The flag decides which document dates and numbers the record: delivery date
                    // and delivery note number, or invoice date and invoice number; .Date drops
                    // the time of day.
                    if (BelegDatumIstLieferdatum)
                    {
                        item.Datum			    = KopfzeileItem.Lieferdatum.Date;
                        item.Belegnummer            = KopfzeileItem.Lieferscheinnummer;
                    }
                    else
                    {
                        item.Datum			    = KopfzeileItem.Rechnungsdatum.Date;
                        item.Belegnummer            = KopfzeileItem.Rechnungsnummer;
                    }

                    // A document number of 0 falls back to the invoice number, or to
                    // Verwaltungsnummer when that is 0 as well. Example: delivery note 0 and
                    // invoice 120 give 120; both 0 give Verwaltungsnummer.
                    if (item.Belegnummer == 0)
                        if (KopfzeileItem.Rechnungsnummer == 0 )
                            item.Belegnummer = KopfzeileItem.Verwaltungsnummer;
                        else
                            item.Belegnummer = KopfzeileItem.Rechnungsnummer;

                    item.Warengruppe			= ArtikelItem.Warengruppe;

                    // Article fields come from the freshly loaded article, while price and
                    // discounts below come from the position.
                    item.Artikel				= new ArtikelItemView(ArtikelItem);
                    item.ArtikelBezeichnung	    = ArtikelItem.Bezeichnung;
                    item.Teilenummer			= ArtikelItem.Teilenummer;

                    // Sign follows NegativeLagerbestände; this is the first record of the pair.
                    item.Menge				    = NegativeLagerbestände ? pos.Liefermenge : -pos.Liefermenge;
                    item.Einkaufspreis			= ArtikelItem.Einkaufspreis;
                    item.Währungskurs			= KopfzeileItem.Währung.Wert;
                    item.VerrechnungsmengeEinheit = ArtikelItem.VerrechnungsmengeEinheit;
                    item.Verrechnungsmenge		= ArtikelItem.Verrechnungsmenge;
                    item.Einkaufsfaktor		    = ArtikelItem.EK_Faktor;
                    // Surcharge, goods purchase account and customer order are written as 0 for
                    // these movements.
                    item.Nachschlag			    = 0;
                    item.ZusatzID				= "";

                    item.VK_Preis				= pos.Preis;
                    item.Konditionenrabatt      = pos.Konditionenrabatt;
                    item.Sonderrabatt		    = pos.Sonderrabatt;

                    item.Wareneinkaufskonto	    = 0;
                    item.Kundenauftrag		    = 0;

                    lagerbewegung.Update();

                    // 2. der gleiche Eintrag nut eben Negativ, das ergibt dann nachher auch den gelöschten / korrigierten Lieferschein !!!!

                    lagerbewegung.New();
                    // The item is taken again after New(), as for the first record.
                    item = lagerbewegung;

                    item.Satzart                = Satzart;
                    item.Lager					= pos.Lager;
                    item.ProduktionsID			= pos.ProduktionsID;
                    item.Lagerplatz				= pos.Lagerplatz;
                    item.ZusatzID				= "";

                    item.Auftragsart			= KopfzeileItem.Auftragsart;
                    item.Auftragsnummer		    = KopfzeileItem.Verwaltungsnummer;
                    item.VerwaltungsID			= KopfzeileItem.VerwaltungsID;
                    item.LieferantView          = KopfzeileItem.Kunde;

                    if (BelegDatumIstLieferdatum)
                    {
                        item.Datum			    = KopfzeileItem.Lieferdatum.Date;
                        item.Belegnummer            = KopfzeileItem.Lieferscheinnummer;
                    }
                    else
                    {
                        item.Datum			    = KopfzeileItem.Rechnungsdatum.Date;
                        item.Belegnummer            = KopfzeileItem.Rechnungsnummer;
                    }

                    if (item.Belegnummer == 0)
                        if (KopfzeileItem.Rechnungsnummer == 0 )
                            item.Belegnummer = KopfzeileItem.Verwaltungsnummer;
                        else
                            item.Belegnummer = KopfzeileItem.Rechnungsnummer;

                    item.Warengruppe			= ArtikelItem.Warengruppe;

                    item.Artikel				= new ArtikelItemView(ArtikelItem);
                    item.ArtikelBezeichnung	    = ArtikelItem.Bezeichnung;
                    item.Teilenummer			= ArtikelItem.Teilenummer;

                    // Opposite sign to the first record of the pair, so the two cancel out.
                    item.Menge				    = NegativeLagerbestände ? -pos.Liefermenge : pos.Liefermenge;
                    item.Einkaufspreis			= ArtikelItem.Einkaufspreis;
                    item.Währungskurs			= KopfzeileItem.Währung.Wert;
                    item.VerrechnungsmengeEinheit = ArtikelItem.VerrechnungsmengeEinheit;
                    item.Verrechnungsmenge		= ArtikelItem.Verrechnungsmenge;
                    item.Einkaufsfaktor		    = ArtikelItem.EK_Faktor;
                    item.Nachschlag			    = 0;
                    item.ZusatzID				= "";

                    item.VK_Preis				= pos.Preis;
                    item.Konditionenrabatt		= pos.Konditionenrabatt;
                    item.Sonderrabatt		    = pos.Sonderrabatt;

                    item.Wareneinkaufskonto	    = 0;
                    item.Kundenauftrag		    = 0;

                    lagerbewegung.Update();
                }
            }

            // Writes one record per stock position, with the same filters, fields and
            // document-number fallback as the deletion block.
            if (NeuSpeichern)
            {
                foreach (PositionszeileItem pos in auftrag.PositionszeileList)
                {
                    if (pos.Typ != PositionszeilenTyp.Artikel)
                        continue;

                    Artikel.Refresh(pos.Artikel);

                    if (Artikel.Empty)
                        continue;

                    ArtikelItem ArtikelItem = Artikel;

                    if (!pos.Lagerartikel)
                        continue;

                    lagerbewegung.New();
                    LagerbewegungItem item = lagerbewegung;

                    item.Satzart = Satzart;
                    item.Lager = pos.Lager;
                    item.ProduktionsID = pos.ProduktionsID;
                    item.Lagerplatz = pos.Lagerplatz;
                    item.ZusatzID = "";

                    item.Auftragsart = KopfzeileItem.Auftragsart;
                    item.Auftragsnummer = KopfzeileItem.Verwaltungsnummer;
                    item.VerwaltungsID = KopfzeileItem.VerwaltungsID;
                    item.LieferantView = KopfzeileItem.Kunde;
                    
                    if (BelegDatumIstLieferdatum)
                    {
                        item.Datum			= KopfzeileItem.Lieferdatum.Date;
                        item.Belegnummer    = KopfzeileItem.Lieferscheinnummer;
                    }
                    else
                    {
                        item.Datum			= KopfzeileItem.Rechnungsdatum.Date;
                        item.Belegnummer    = KopfzeileItem.Rechnungsnummer;
                    }

                    if (item.Belegnummer == 0)
                        if (KopfzeileItem.Rechnungsnummer == 0)
                            item.Belegnummer = KopfzeileItem.Verwaltungsnummer;
                        else
                            item.Belegnummer = KopfzeileItem.Rechnungsnummer;

                    item.Warengruppe = ArtikelItem.Warengruppe;

                    item.Artikel = new ArtikelItemView(ArtikelItem);
                    item.ArtikelBezeichnung = ArtikelItem.Bezeichnung;
                    item.Teilenummer = ArtikelItem.Teilenummer;

                    // Same sign rule as the first deletion record: type 3 with Liefermenge 5 gives
                    // -5, type 12 gives +5.
                    item.Menge = NegativeLagerbestände ? pos.Liefermenge : -pos.Liefermenge;
                    item.Einkaufspreis = ArtikelItem.Einkaufspreis;
                    item.Währungskurs = KopfzeileItem.Währung.Wert;
                    item.VerrechnungsmengeEinheit = ArtikelItem.VerrechnungsmengeEinheit;
                    item.Verrechnungsmenge = ArtikelItem.Verrechnungsmenge;
                    item.Einkaufsfaktor = ArtikelItem.EK_Faktor;
                    item.Nachschlag = 0;
                    item.ZusatzID = "";

                    item.VK_Preis = pos.Preis;
                    item.Konditionenrabatt = pos.Konditionenrabatt;
                    item.Sonderrabatt = pos.Sonderrabatt;

                    item.Wareneinkaufskonto = 0;
                    item.Kundenauftrag = 0;

                    // Writes the record before the next position starts a new one with New().
                    lagerbewegung.Update();
                }
            }
        }
	}
}
