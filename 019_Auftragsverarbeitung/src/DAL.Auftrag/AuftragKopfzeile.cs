/*
 * Turns an order header and its positions into printed documents and their follow-up bookkeeping.
 * Order confirmation, delivery note and single invoice each compare the header's status number
 * with a threshold, fix a document number, and let a private Create_ method assemble addresses,
 * label lines and footer for a DBAL create command. They then clear the print flag, raise the
 * status and save. Single invoices end in AuftragAbschluss, which writes customer info. The
 * collective path sums many headers into one document, marks and stock-posts each, then writes
 * journal, account, open item, customer info and commission rows in one transaction.
 */
using System;

namespace DAL.Auftrag
{
  /// <summary>
  /// The header fields are read and written through the cast to KopfzeileItem used in every method.
  /// The three single-document methods return Guid.Empty instead of throwing when the header is
  /// empty or its status already passed the relevant step, so callers must test the returned ID
  /// before using it.
  /// </summary>
  public class AuftragKopfzeile : Kopfzeile
  {
    /// <summary>
    /// Creates a new empty order header
    /// </summary>
    /// <param name="FirmenStammdaten">Firmenstammdaten</param>
    /// <param name="VomArchiv">Für das Kopieren aus einem Archiv verwenden</param>
    public AuftragKopfzeile( DAL.Stammdaten.FirmenStammdaten FirmenStammdaten, bool VomArchiv )
      : base( FirmenStammdaten, VomArchiv ? DAL.Common.Kopfzeilenart.LieferscheinVomArchiv : DAL.Common.Kopfzeilenart.AuftragOhnePositionen )
    {
    }

    /// <summary>
    /// Produces the order confirmation and returns the new document ID, or Guid.Empty when nothing
    /// was done. The confirmation number must be set before Create_Auftragsbestätigung reads it.
    /// Status and flags are saved only after the document row exists, so an exception from the
    /// create step propagates before Update runs and the number drawn here is not saved by this
    /// method.
    /// </summary>
    public Guid AuftragsbestätigungErstellen( bool bMitPreis, bool bMitSumme )
    {
      // Nothing to print for an empty header; Guid.Empty tells the caller that no document was
      // made.
      if( Empty )
        return Guid.Empty;

      KopfzeileItem kz = (KopfzeileItem)this;

      // Status values are compared by their Nummer, which orders the workflow steps. A header
      // already at or past the printed confirmation step gets no second confirmation: with the
      // printed step numbered N, a status of N or higher returns Guid.Empty.
      if( kz.Status.Nummer >= FirmenStammdaten.Programmsteuerkonstanten.Auftragsbestätigung_gedruckt.Nummer )
        return Guid.Empty;

      // Only a zero number is replaced. A number already stored is kept, so a repeat call after a
      // failed save reuses it instead of drawing another.
      if( kz.Auftragsbestätigungsnummer == 0 )
      {
        // When the project constants string contains this marker, the confirmation reuses the
        // order's Verwaltungsnummer instead of consuming a number from the confirmation range.
        if( FirmenStammdaten.Projektschalter( DAL.Konstanten.ProjektschalterID.AllgemeinePorjektsKonstanten ).IndexOf( "VELNOLOR" ) != -1 )
        {
          kz.Auftragsbestätigungsnummer = kz.Verwaltungsnummer;
        }
        else
        {
          // Otherwise the next number is drawn from the confirmation range through GetBelegnummer.
          kz.Auftragsbestätigungsnummer = GetBelegnummer( FirmenStammdaten, DAL.Konfiguration.Belegart.Auftragsbestätigung );
        }
      }      

      // Builds the document with the number just fixed; the returned ID goes back to the caller
      // unchanged.
      Guid AB_ID = Create_Auftragsbestätigung( bMitPreis, bMitSumme );

      // Clears AB_Drucken once the document row exists.
      kz.AB_Drucken = false;

      // Raises the status only when it is lower, so this step never moves a header backwards in
      // the workflow.
      if( kz.Status.Nummer < FirmenStammdaten.Programmsteuerkonstanten.Auftragsbestätigung_gedruckt.Nummer )
        kz.Status = FirmenStammdaten.Programmsteuerkonstanten.Auftragsbestätigung_gedruckt;
      // A header without a VerwaltungsID receives a fresh Guid before saving, so the saved header
      // carries a non-empty ID.
      if( kz.VerwaltungsID == Guid.Empty )
        kz.VerwaltungsID = Guid.NewGuid();

      // Headers marked NotDatabaseUpdateable keep these changes only in memory; all others are
      // written. The Update override draws a Verwaltungsnummer first if it is still 0.
      if( kz.ItemState != DAL.Common.DALItemState.NotDatabaseUpdateable )
        Update();

      return AB_ID;
    }

    /// <summary>
    /// Produces the delivery note in the same order of steps as the confirmation: status check,
    /// number, document creation, flag, status, save. A missing number always comes from the
    /// delivery note range, with no project marker alternative, and forwarding data get the number
    /// before the document is built.
    /// </summary>
    public Guid LieferscheinErstellen( bool bMitPreis, bool bMitSumme )
    {
      if( Empty )
        return Guid.Empty;

      KopfzeileItem kz = (KopfzeileItem)this;

      // Stops once the status has reached the printed delivery note step; Guid.Empty signals that
      // nothing was created.
      if( kz.Status.Nummer >= FirmenStammdaten.Programmsteuerkonstanten.Lieferschein_gedruckt.Nummer )
        return Guid.Empty;

      // Only a zero number is replaced, so a note that already has a number keeps it on a repeat
      // call.
      if( kz.Lieferscheinnummer == 0 )
        kz.Lieferscheinnummer = GetBelegnummer( FirmenStammdaten, DAL.Konfiguration.Belegart.Lieferschein );

      Guid LS_ID;
      // When the order ships by forwarding agent and a positive number exists, the forwarding
      // header data receive the same delivery note number before the document is built, so both
      // records carry one number.
      if( Spedition && ( kz.Lieferscheinnummer > 0 ) )
      {
        SpeditionKopfDatenItem spziExt = (SpeditionKopfDatenItem)SpeditionKopfDaten;
        spziExt.Lieferscheinnummer = kz.Lieferscheinnummer;
      }

      // Creates the document row; its ID becomes the return value.
      LS_ID = Create_Lieferschein( bMitPreis, bMitSumme );

      kz.LS_Drucken = false;

      // Raises the status to the printed delivery note step unless it is already there or beyond.
      if( kz.Status.Nummer < FirmenStammdaten.Programmsteuerkonstanten.Lieferschein_gedruckt.Nummer )
        kz.Status = FirmenStammdaten.Programmsteuerkonstanten.Lieferschein_gedruckt;
      if( kz.VerwaltungsID == Guid.Empty )
        kz.VerwaltungsID = Guid.NewGuid();

      // Saved under the same NotDatabaseUpdateable rule as the confirmation.
      if( kz.ItemState != DAL.Common.DALItemState.NotDatabaseUpdateable )
        Update();

      return LS_ID;
    }

    #region Rechnung

    /// <summary>
    /// Convenience overload that discards the match code and number reported by the full overload.
    /// </summary>
    public Guid EinzelRechnungErstellen( DateTime Rechnungsdatum )
    {
      string REMatchCode = "";
      int Rechnungsnummer = 0;
      return EinzelRechnungErstellen( Rechnungsdatum, out REMatchCode, out Rechnungsnummer );
    }

    /// <summary>
    /// Produces a single invoice for this header. The out values start as a filler match code and 0
    /// and keep them on every early return, while Guid.Empty marks that nothing happened. On
    /// success the header ends with status RechnungsJournalsatz_erstellt, not Rechnung_gedruckt,
    /// because AuftragAbschluss advances it after this method sets the printed status.
    /// </summary>
    public Guid EinzelRechnungErstellen( DateTime Rechnungsdatum, out string REMatchCode, out int Rechnungsnummer )
    {
      // Filler returned when no invoice is created. On success Create_Rechnung overwrites it, in
      // each of its address branches, with the uppercase recipient name.
      REMatchCode = "ZZZZZZZZZZZZZZZ";
      Rechnungsnummer = 0;

      if( Empty )
        return Guid.Empty;

      KopfzeileItem kz = (KopfzeileItem)this;

      // Headers whose order type number is 5 are not invoiced by this method. It returns before
      // touching any header field.
      if( kz.Auftragsart.Nummer == 5 )
        return Guid.Empty;

      // Stops once the invoice step is reached, so a header cannot get a second invoice through
      // this path.
      if( kz.Status.Nummer >= FirmenStammdaten.Programmsteuerkonstanten.Rechnung_gedruckt.Nummer )
        return Guid.Empty;

      // Stores the caller's invoice date on the header first, because AuftragAbschluss later
      // derives its delivery and due dates from this field.
      kz.Rechnungsdatum = Rechnungsdatum;

      // For order type number 4 the delivery date replaces the caller's date, both on the header
      // and in the local variable, so the document and the header agree. Example: the caller
      // passes today and Lieferdatum lies three days back; both then carry the date three days
      // back.
      if( kz.Auftragsart.Nummer == 4 )
      {
        kz.Rechnungsdatum = kz.Lieferdatum;
        Rechnungsdatum = kz.Lieferdatum;
      }

      Guid RE_ID;
      // Seeds the ref number with any invoice number already on the header, so Create_Rechnung
      // draws a new one only when this is 0.
      Rechnungsnummer = kz.Rechnungsnummer;

      // Create_Rechnung may replace the number, under the project marker or when it is zero, and
      // reports it back through the ref parameter together with the match code.
      RE_ID = Create_Rechnung( ref Rechnungsnummer, Rechnungsdatum, out REMatchCode );

      // Writes the final number back before AuftragAbschluss, which passes kzi.Rechnungsnummer to
      // the customer info command.
      kz.Rechnungsnummer = Rechnungsnummer;
      kz.RE_Drucken = false;
      kz.Status = FirmenStammdaten.Programmsteuerkonstanten.Rechnung_gedruckt;
      if( kz.VerwaltungsID == Guid.Empty )
        kz.VerwaltungsID = Guid.NewGuid();

      // Must run after number and date are on the header. It saves the header, writes customer
      // info with these values and moves the status on to RechnungsJournalsatz_erstellt.
      AuftragAbschluss();

      if( kz.ItemState != DAL.Common.DALItemState.NotDatabaseUpdateable )
        Update();

      return RE_ID;
    }

    /// <summary>
    /// Same operation under another name; it forwards every argument to MonatsrechnungErstellen
    /// unchanged.
    /// </summary>
    static public Guid SammelrechnungErstellen( DAL.Stammdaten.FirmenStammdaten FirmenStammdaten, DateTime Rechnungsdatum, System.Collections.ArrayList Kopfzeilen, int Rechnungart,
                                                out string REMatchCode, out int Rechnungsnummer )
    {
      return MonatsrechnungErstellen( FirmenStammdaten, Rechnungsdatum, Kopfzeilen, Rechnungart, out REMatchCode, out Rechnungsnummer );
    }

    /// <summary>
    /// Invoices several headers together in three passes. The first reads each header's amounts
    /// into running totals. The second, after the combined document exists, marks each header
    /// invoiced, saves it and posts its stock movement. A final database transaction writes the
    /// accounting rows. Header saves and stock postings happen before that transaction begins, so a
    /// rollback undoes only the rows written inside it. The list must hold at least one
    /// AuftragKopfzeile, because Create_Sammelrechnung reads element 0.
    /// </summary>
    static public Guid MonatsrechnungErstellen( DAL.Stammdaten.FirmenStammdaten FirmenStammdaten, DateTime Rechnungsdatum, System.Collections.ArrayList Kopfzeilen, int Rechnungart,
                                                out string REMatchCode, out int Rechnungsnummer )
    {
      // Initial out values. The match code is not assigned again in this method, so a normal
      // return always hands back this filler.
      REMatchCode = "ZZZZZZZZZZZZZZZ";
      Rechnungsnummer = 0;

#pragma warning disable IDE0059 // Unnecessary assignment of a value
      // New primary key for the journal row written inside the transaction.
      Guid Rechnungsjournal_ID = Guid.NewGuid();
      string Status = " ";
      int Rechnungsnr = Rechnungsnummer;
      DateTime Rechnungsdat = Rechnungsdatum;
      Guid KundenID = Guid.Empty;
      int Kundennummer = 0;
      Guid Währung = Guid.Empty;
      string Währungskurs = "";
      double USTBetrag = 0;
      double Bruttowert = 0;
      Guid Rechnungsart = Guid.Empty;
      Guid Auftragsart = Guid.Empty;
      // BezahltAm and Fällig start at the current time but are overwritten by each header in the
      // loop, so with a non-empty list the last header's values win.
      DateTime BezahltAm = DateTime.Now;
      double Zahlung = 0;
      double Skonto = 0;
      double BarRabatt = 0;
      double Abholrabatt = 0;
      double Zahlungsbetrag_Bar = 0;
      double Zahlungsbetrag_Scheck = 0;
      // Kredit, LKWCode, Gewicht and LKWWert keep these starting values; no later step changes
      // them before the journal insert.
      double Kredit = 0;
      double Bankeinzug = 0;
      string Bearbeiter = "";
      double Nachname = 0;
      double Retourgeld = 0;
      Guid Zahlungsbedingung = Guid.Empty;
      DateTime Fällig = DateTime.Now;
      string LKWCode = "0";
      double Gewicht = 0;
      double LKWWert = 0;
      string Text = "";
      int ALaufendeNummer = 0;
#pragma warning restore IDE0059 // Unnecessary assignment of a value

      // The LagerabbuchungBeiLSDruck setting is read once and passed to every stock posting in the
      // second pass.
      bool AbrechnungBeiRE = FirmenStammdaten.Konfigurationen.LagerabbuchungBeiLSDruck.Value;
      // One stock posting helper serves all headers in the second pass.
      DAL.Lagerbuchhaltung.LagerbewegungVerbuchen Lagerbuchhaltung = new DAL.Lagerbuchhaltung.LagerbewegungVerbuchen( FirmenStammdaten );
      foreach( AuftragKopfzeile kopfzeile in Kopfzeilen )
      {
        KopfzeileItem ki = (KopfzeileItem)kopfzeile;
        
        // Each header's stored invoice number overwrites the previous one. After the loop, the
        // last header's number goes to Create_Sammelrechnung, and a 0 there makes it draw a new
        // number.
        Rechnungsnummer = ki.Rechnungsnummer;
        ALaufendeNummer++;
        double Gesamtpreis = 0;
        double USTBetrag_Position = 0;
        double Wert_Position = 0;
        // Net value from delivered quantities, the same basis the combined document uses.
        Gesamtpreis = kopfzeile.NettoAuftragswert( Berechnungsgrundlage.Liefermenge );

        // A negative Auftragsrabatt is a percentage: -10 turns 200.00 into 200 * 90 / 100 =
        // 180.00.
        if( ki.Auftragsrabatt < 0 )
        {
          Gesamtpreis = ( Gesamtpreis * ( 100 + ki.Auftragsrabatt ) / 100 );
        }
        else
        {
          // A positive Auftragsrabatt is an amount. With BN_Preis set, the first tax line's rate
          // is taken out of it first: 12 at 20 gives 12 * 100 / 120 = 10, so 200.00 becomes
          // 190.00. Without tax lines or without BN_Preis, the amount is subtracted as it is.
          if( ki.BN_Preis )
          {
            USTPosition[] ustpositionen = kopfzeile.USTPositionen( Berechnungsgrundlage.Liefermenge );
            if( ustpositionen.Length > 0 )
              Gesamtpreis = ( Gesamtpreis - ( ki.Auftragsrabatt * 100 / ( 100 + ustpositionen[0].Umsatzsteuer ) ) );
            else
              Gesamtpreis = Gesamtpreis - ki.Auftragsrabatt;
          }
          else
            Gesamtpreis = Gesamtpreis - ki.Auftragsrabatt;
        }
        // Tax comes from USTBetrag on delivered quantities; the discount applied above does not
        // enter this figure.
        USTBetrag_Position = kopfzeile.USTBetrag( Berechnungsgrundlage.Liefermenge );
        // Gross for this header, summed into Bruttowert below.
        Wert_Position = Gesamtpreis + USTBetrag_Position;

        // Identifying fields are overwritten per header. The journal, account and customer info
        // rows therefore use the last header's customer, order type, currency and payment terms.
        Rechnungsart = ki.Rechnungsart.ID;
        KundenID = ki.Kunde.ID;
        Kundennummer = ki.Kunde.Nummer;
        Auftragsart = ki.Auftragsart.ID;
        Währung = ki.Währung.ID;
        // Money fields accumulate across headers, while Bearbeiter and Nachname take the last
        // header's value.
        USTBetrag += USTBetrag_Position;
        Bruttowert += Wert_Position;
        // TimeSpan(24, 0, 0, 0) is 24 days. BezahltAm lies 24 days before this header's stored
        // invoice date, which is still the old one, because headers are updated only in the second
        // loop.
        BezahltAm = ki.Rechnungsdatum - new TimeSpan( 24, 0, 0, 0 );
        Zahlung = 0;
        Skonto += ki.Skonto;
        BarRabatt += ki.Barrabatt;
        Abholrabatt += ki.Abholrabatt;
        Zahlungsbetrag_Bar += ki.Zahlungsbetrag_Bar;
        Zahlungsbetrag_Scheck += ki.Zahlungsbetrag_Scheck;
        Bankeinzug += ki.Bankeinzug;
        Bearbeiter = ki.Bearbeiter;
        Nachname = ki.Nachname;
        Retourgeld += ki.Retourgeld;
        Zahlungsbedingung = ki.Zahlungsbedingung.ID;
        // Due date: the Valutadatum when ValutadatumJN is set, else the invoice date, plus the
        // Tage3 days of the payment terms. With Tage3 = 30, a base date is moved 30 days on.
        DateTime Zahlungsdatum = ki.ValutadatumJN ? ki.Valutadatum : ki.Rechnungsdatum;
        Zahlungsdatum = Zahlungsdatum.AddDays( new DAL.Konstanten.ZahlungsbedingungenItemView( ki.Zahlungsbedingung ).Tage3 );
        Fällig = Zahlungsdatum;
        // Only the first header fills Text: its order type description, a semicolon, then surname
        // and first name trimmed together. Create_Kundenkonten and Create_OffenePosten cut it to
        // 50 characters when binding.
        if( Text == "" )
          Text = ki.Auftragsart.Bezeichnung + ";" + ( ki.Zuname + " " + ki.Vorname ).Trim();
        if( Text.Length > 50 )
          Text.Substring( 0, 50 );
        // The currency rate string comes from the first header with a non-empty one;
        // Create_KundenInfo later takes its first three characters.
        if( Währungskurs == "" )
          Währungskurs = ki.Währungskurs;
        if( Rechnungsart == Guid.Empty )
          Rechnungsart = ki.Rechnungsart.ID;
      }

      // Creates the combined document. The ref number comes back filled if it was 0, and
      // Rechnungsdatum becomes the document date.
      Guid ReturnGUID = Create_Sammelrechnung( ref Rechnungsnummer, Kopfzeilen, Rechnungart, Rechnungsdatum );
      // Copies for the journal and ledger inserts, which need the final number and date.
      Rechnungsnr = Rechnungsnummer;
      Rechnungsdat = Rechnungsdatum;

      // Second pass, now that the number exists: every header gets the shared date and number,
      // loses its pending-print flag and is marked invoiced.
      foreach( AuftragKopfzeile kopfzeile in Kopfzeilen )
      {
        KopfzeileItem kzi = (KopfzeileItem)kopfzeile;
        kzi.Rechnungsdatum = Rechnungsdatum;
        kzi.Rechnungsnummer = Rechnungsnummer;
        kzi.RE_Drucken = false;
        kzi.Status = FirmenStammdaten.Programmsteuerkonstanten.Rechnung_gedruckt;
        if( kzi.VerwaltungsID == Guid.Empty )
          kzi.VerwaltungsID = Guid.NewGuid();

        if( kzi.ItemState != DAL.Common.DALItemState.NotDatabaseUpdateable )
          kopfzeile.Update();

        // Posts the stock movement for each header with the setting read before the first loop.
        // This runs outside the transaction below and is not undone by its rollback.
        Lagerbuchhaltung.AuftragVerbuchen( kopfzeile, AbrechnungBeiRE );
      }

      // The journal, customer account, open item, customer info and commission writes share this
      // transaction, so they are committed together or not at all.
      System.Data.IDbTransaction transact = FirmenStammdaten.Database.ServerConnection.BeginTransaction();
      try
      {
        // Replaces any journal row with the same invoice number, then inserts the totals gathered
        // in the first loop.
        Create_Rechnungsjournaleintrag( FirmenStammdaten, transact, Rechnungsjournal_ID, Status, Rechnungsnr, Rechnungsdat, KundenID, Währung, USTBetrag, Bruttowert, Rechnungsart, BezahltAm, Zahlung, Skonto,
          BarRabatt, Abholrabatt, Zahlungsbetrag_Bar, Zahlungsbetrag_Scheck, Kredit, Bankeinzug, Bearbeiter, Nachname, Retourgeld, Zahlungsbedingung, Fällig, LKWCode, Gewicht, LKWWert );
        // Bruttowert is passed both as order value and as Soll, with Zahlung (0) as Haben.
        Create_Kundenkonten( FirmenStammdaten, transact, Kundennummer, Rechnungsdat, Rechnungsnr, Auftragsart, Text, Währung, Bruttowert, Währungskurs, Bruttowert, Zahlung );
        // Open item with the same values as the account row, plus Rechnungsdat as Bezahlt,
        // Zahlung, a Mahnzahl of 0 and the due date.
        Create_OffenePosten( FirmenStammdaten, transact, Kundennummer, Rechnungsdat, Rechnungsnr, Auftragsart, Text, Währung, Bruttowert, Währungskurs, Bruttowert, Zahlung, Rechnungsdat, Zahlung, 0, Fällig );
        // Substring(0, 3) throws when Währungskurs has fewer than three characters; the catch then
        // rolls back every write in this transaction.
        Create_KundenInfo( FirmenStammdaten, transact, KundenID, Rechnungsnr, Rechnungsdat, Währungskurs.Substring( 0, 3 ), Auftragsart, Rechnungsart );
        // Commission rows are computed from the order positions that carry this invoice number,
        // which the second pass has just saved.
        Create_Provisionen( FirmenStammdaten, transact, KundenID, Rechnungsnr, Rechnungsdat, Währung );
        // Commit precedes the status change below, so that change happens only after the ledger
        // writes succeed.
        transact.Commit();

        // Final status for each header, set only after the commit. Headers in
        // NotDatabaseUpdateable state get it in memory only.
        foreach( AuftragKopfzeile kopfzeile in Kopfzeilen )
        {
          KopfzeileItem ki = (KopfzeileItem)kopfzeile;
          ki.Status = FirmenStammdaten.Programmsteuerkonstanten.RechnungsJournalsatz_erstellt;
          if( ki.ItemState != DAL.Common.DALItemState.NotDatabaseUpdateable )
            kopfzeile.Update();
        }
      }
      catch
      {
        // Rolls back the open transaction and rethrows the original exception to the caller.
        transact.Rollback();
        throw;
      }

      // ID of the combined document created earlier.
      return ReturnGUID;
    }

    /// <summary>
    /// Writes one invoice journal row inside the caller's transaction. Deleting by invoice number
    /// first means a repeated run for the same number replaces its row instead of adding a second
    /// one.
    /// </summary>
    private static void Create_Rechnungsjournaleintrag( DAL.Stammdaten.FirmenStammdaten FirmenStammdaten, System.Data.IDbTransaction transact, Guid _rejournalid, string _status, int _rechnungsnummer, DateTime _rechnungsdatum,
                                                        Guid _kundenid, Guid _waehrung, double _ustbetrag, double _bruttobetrag, Guid _rechnungsart, DateTime _bezahltam, double _zahlung, double _skonto,
                                                        double _barrabatt, double _abholrabatt, double _zahlungsbetrag_bar, double _zahlungsbetrag_scheck, double _kredit, double _bankeinzug, string _bearbeiter,
                                                        double _nachname, double _retourgeld, Guid _zahlungsbedingung, DateTime _faellig, string _lkwcode, double _gewicht, double _lkwwert )
    {
#pragma warning disable CA2100 // Review SQL queries for security vulnerabilities
      // ReplaceTablenames turns the $RECHNUNGSJOURNAL$ placeholder into the real table name. The
      // delete runs in the same transaction as the insert, so both succeed or fail together.
      string delsql = "DELETE FROM $RECHNUNGSJOURNAL$ WHERE Rechnungsnummer=" + Convert.ToString( _rechnungsnummer );
      delsql = FirmenStammdaten.Tabellennamen.ReplaceTablenames( delsql );

      FirmenStammdaten.Database.ExecuteSQLQuery( delsql, transact );

      global::DBAL.SQL.Client.SqlCommand cmd = new global::DBAL.SQL.Client.SqlCommand();
      cmd.Connection = FirmenStammdaten.Database.ServerConnection;
      // 300 second timeout, the value used by every command in this file.
      cmd.CommandTimeout = 300;
      cmd.Transaction = transact;
      cmd.CommandText = "INSERT INTO $RECHNUNGSJOURNAL$ (ID,Status,Rechnungsnummer,Rechnungsdatum,KundenID,USTBetrag,Bruttowert,Währung,Rechnungsart,BezahltAm,Zahlung,Skonto,BarRabatt,Abholrabatt,Zahlungsbetrag_Bar,Zahlungsbetrag_Scheck,Kredit,Bankeinzug,Bearbeiter,Nachname,Retourgeld,Zahlungsbedingung,Fällig,LKWCode,Gewicht,LKWWert)" +
        "VALUES(@ID,@Status,@Rechnungsnummer,@Rechnungsdatum,@KundenID,@USTBetrag,@Bruttowert,@Währung,@Rechnungsart,@BezahltAm,@Zahlung,@Skonto,@BarRabatt,@Abholrabatt,@Zahlungsbetrag_Bar,@Zahlungsbetrag_Scheck,@Kredit,@Bankeinzug,@Bearbeiter,@Nachname,@Retourgeld,@Zahlungsbedingung,@Fällig,@LKWCode,@Gewicht,@LKWWert)";

      // Placeholder resolved once the full statement text is assembled.
      cmd.CommandText = FirmenStammdaten.Tabellennamen.ReplaceTablenames( cmd.CommandText );
      cmd.Parameters.Clear();
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@ID", _rejournalid ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Status", _status ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Rechnungsnummer", _rechnungsnummer ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Rechnungsdatum", _rechnungsdatum ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@KundenID", _kundenid ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@USTBetrag", _ustbetrag ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Bruttowert", _bruttobetrag ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Währung", _waehrung ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Rechnungsart", _rechnungsart ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@BezahltAm", _bezahltam ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Zahlung", _zahlung ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Skonto", _skonto ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@BarRabatt", _barrabatt ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Abholrabatt", _abholrabatt ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Zahlungsbetrag_Bar", _zahlungsbetrag_bar ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Zahlungsbetrag_Scheck", _zahlungsbetrag_scheck ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Kredit", _kredit ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Bankeinzug", _bankeinzug ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Bearbeiter", _bearbeiter ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Nachname", _nachname ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Retourgeld", _retourgeld ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Zahlungsbedingung", _zahlungsbedingung ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Fällig", _faellig ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@LKWCode", _lkwcode ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Gewicht", _gewicht ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@LKWWert", _lkwwert ) );
#pragma warning restore CA2100 // Review SQL queries for security vulnerabilities
      // Executes within the caller's transaction; no result is read.
      cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Writes one customer account booking for a document number: delete any earlier booking with
    /// that Beleg_Nummer, then insert with a fresh ID. Konto receives the customer number.
    /// </summary>
    private static void Create_Kundenkonten( DAL.Stammdaten.FirmenStammdaten FirmenStammdaten, System.Data.IDbTransaction transact, int Konto, DateTime Beleg_Datum, int Beleg_Nummer, Guid AuftragsartID,
                                             string Text, Guid WährungID, double Auftragswert, string Kurs, double Soll, double Haben )
    {
#pragma warning disable CA2100 // Review SQL queries for security vulnerabilities
      // The delete matches Beleg_Nummer alone, so it removes rows with that number whatever their
      // Konto.
      string delsql = "DELETE FROM $KUNDENKONTEN$ WHERE Beleg_Nummer=" + Convert.ToString( Beleg_Nummer );
      delsql = FirmenStammdaten.Tabellennamen.ReplaceTablenames( delsql );

      FirmenStammdaten.Database.ExecuteSQLQuery( delsql, transact );

      global::DBAL.SQL.Client.SqlCommand cmd = new global::DBAL.SQL.Client.SqlCommand();
      cmd.Connection = FirmenStammdaten.Database.ServerConnection;
      cmd.CommandTimeout = 300;
      cmd.Transaction = transact;
      cmd.CommandText = "INSERT INTO $KUNDENKONTEN$ (ID,Konto,Beleg_Datum,Beleg_Nummer,AuftragsartID,Text,WährungID,Auftragswert,Kurs,Soll,Haben)" +
        "VALUES(@ID,@Konto,@Beleg_Datum,@Beleg_Nummer,@AuftragsartID,@Text,@WährungID,@Auftragswert,@Kurs,@Soll,@Haben)";
      cmd.CommandText = FirmenStammdaten.Tabellennamen.ReplaceTablenames( cmd.CommandText );
      cmd.Parameters.Clear();
      Guid ID = Guid.NewGuid();
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@ID", ID ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Konto", Konto ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Beleg_Datum", Beleg_Datum ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Beleg_Nummer", Beleg_Nummer ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@AuftragsartID", AuftragsartID ) );
      // Text is cut to its first 50 characters; a 62 character text keeps characters 1 to 50.
      if( Text.Length > 50 )
        cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Text", Text.Substring( 0, 50 ) ) );
      else
        cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Text", Text ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@WährungID", WährungID ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Auftragswert", Auftragswert ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Kurs", Kurs ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Soll", Soll ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Haben", Haben ) );
#pragma warning restore CA2100 // Review SQL queries for security vulnerabilities
      cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Same delete-then-insert pattern as Create_Kundenkonten, for the open item table, with
    /// additional payment, reminder count and due date columns.
    /// </summary>
    private static void Create_OffenePosten( DAL.Stammdaten.FirmenStammdaten FirmenStammdaten, System.Data.IDbTransaction transact, int Konto, DateTime Beleg_Datum, int Beleg_Nummer, Guid AuftragsartID,
                                             string Text, Guid WährungID, double Auftragswert, string Kurs, double Soll, double Haben, DateTime Bezahlt, double Zahlung, int Mahnzahl, DateTime Fällig )
    {
#pragma warning disable CA2100 // Review SQL queries for security vulnerabilities
      string delsql = "DELETE FROM $OFFENEPOSTEN$ WHERE Beleg_Nummer=" + Convert.ToString( Beleg_Nummer );
      delsql = FirmenStammdaten.Tabellennamen.ReplaceTablenames( delsql );

      FirmenStammdaten.Database.ExecuteSQLQuery( delsql, transact );

      global::DBAL.SQL.Client.SqlCommand cmd = new global::DBAL.SQL.Client.SqlCommand();
      cmd.Connection = FirmenStammdaten.Database.ServerConnection;
      cmd.CommandTimeout = 300;
      cmd.Transaction = transact;
      cmd.CommandText = "INSERT INTO $OFFENEPOSTEN$ (ID,Konto,Beleg_Datum,Beleg_Nummer,AuftragsartID,Text,WährungID,Auftragswert,Kurs,Soll,Haben,Bezahlt,Zahlung,Mahnzahl,Fällig)" +
                             "VALUES(@ID,@Konto,@Beleg_Datum,@Beleg_Nummer,@AuftragsartID,@Text,@WährungID,@Auftragswert,@Kurs,@Soll,@Haben,@Bezahlt,@Zahlung,@Mahnzahl,@Fällig)";
      cmd.CommandText = FirmenStammdaten.Tabellennamen.ReplaceTablenames( cmd.CommandText );
      cmd.Parameters.Clear();
      Guid ID = Guid.NewGuid();
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@ID", ID ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Konto", Konto ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Beleg_Datum", Beleg_Datum ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Beleg_Nummer", Beleg_Nummer ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@AuftragsartID", AuftragsartID ) );
      // Same 50 character cut as in Create_Kundenkonten.
      if( Text.Length > 50 )
        cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Text", Text.Substring( 0, 50 ) ) );
      else
        cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Text", Text ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@WährungID", WährungID ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Auftragswert", Auftragswert ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Kurs", Kurs ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Soll", Soll ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Haben", Haben ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Bezahlt", Bezahlt ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Zahlung", Zahlung ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Mahnzahl", Mahnzahl ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Fällig", Fällig ) );
#pragma warning restore CA2100 // Review SQL queries for security vulnerabilities
      cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Copies every position line of the printed invoice into the customer info table. The INSERT
    /// ... SELECT joins the invoice document to its positions by BelegID and keeps those whose
    /// Belegnummer equals the invoice number. It adds customer, date, currency code, order type and
    /// invoice type from parameters, fixes Garantie to 0 and gives each row NEWID().
    /// </summary>
    private static void Create_KundenInfo( DAL.Stammdaten.FirmenStammdaten FirmenStammdaten, System.Data.IDbTransaction transact, Guid KundenID,
                              int Rechnungsnummer, DateTime Rechnungsdatum, string Währung, Guid Auftragsart, Guid Rechnungsart )
    {
#pragma warning disable CA2100 // Review SQL queries for security vulnerabilities
      string delsql = "DELETE FROM $KUNDENINFO$ WHERE Rechnungsnummer=" + Convert.ToString( Rechnungsnummer );
      delsql = FirmenStammdaten.Tabellennamen.ReplaceTablenames( delsql );

      FirmenStammdaten.Database.ExecuteSQLQuery( delsql, transact );

      global::DBAL.SQL.Client.SqlCommand cmd = new global::DBAL.SQL.Client.SqlCommand();
      cmd.Connection = FirmenStammdaten.Database.ServerConnection;
      cmd.CommandTimeout = 300;
      cmd.Transaction = transact;
      // The invoice document must already exist under this Belegnummer. Otherwise the select finds
      // no rows and nothing is inserted, without an error.
      cmd.CommandText = "INSERT INTO $KUNDENINFO$ SELECT ID=NEWID(),"
        + "KundenID=@KundenID," + "Rechnungsnummer=@Rechnungsnummer," + "Rechnungsdatum=@Rechnungsdatum,"
        + "Bezeichnung = bpr.Text," + "Menge=bpr.Menge," + "Währung=@Währung,"
        + "Einzelpreis=bpr.Preis," + "Positionswert=bpr.Positionspreis,"
        + "Lieferscheinnummer=bpr.Lieferscheinnummer," + "Positionsnummer=bpr.Positionsnummer,"
        + "Artikelnummer=bpr.Artikelnummer," + "Garantie=0," + "Konditionenrabatt=bpr.Konditionenrabatt,"
        + "Sonderrabatt=bpr.Sonderrabatt,"
        + "Auftragsart=@Auftragsart, "
        + "Rechnungsart=@RechnungsartID "
        + "FROM $BELEGE_RE$ as br, $BELEGE_RE_POSITIONEN$ as bpr " +
          "WHERE bpr.BelegID = br.ID " +
          "AND br.Belegnummer=@Rechnungsnummer ";
      cmd.CommandText = FirmenStammdaten.Tabellennamen.ReplaceTablenames( cmd.CommandText );
      cmd.Parameters.Clear();
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@KundenID", KundenID ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Rechnungsnummer", Rechnungsnummer ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Rechnungsdatum", Rechnungsdatum ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Währung", Währung ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Auftragsart", Auftragsart ) );
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@RechnungsartID", Rechnungsart ) );
#pragma warning restore CA2100 // Review SQL queries for security vulnerabilities
      cmd.ExecuteNonQuery();
    }

    /// <summary>
    /// Computes commission per representative and article for one invoice and writes one row per
    /// pair, after deleting earlier rows for that invoice number.
    /// </summary>
    private static void Create_Provisionen( DAL.Stammdaten.FirmenStammdaten FirmenStammdaten, System.Data.IDbTransaction transact, Guid KundenID, int Rechnungsnummer, DateTime Rechnungsdatum, Guid WährungID )
    {
#pragma warning disable CA2100 // Review SQL queries for security vulnerabilities
      string delsql = "DELETE FROM $PROVISIONEN$ WHERE Rechnungsnummer=" + Convert.ToString( Rechnungsnummer );
      delsql = FirmenStammdaten.Tabellennamen.ReplaceTablenames( delsql );

      FirmenStammdaten.Database.ExecuteSQLQuery( delsql, transact );

      // Reads the positions of every order carrying this invoice number that have a Vertreter1.
      // Sorting puts equal representative and article pairs next to each other.
      string selectsql =
        "SELECT ap.Vertreter1 as Vertreter1, ap.ArtikelID as ArtikelID," +
        "ap.Preis as Preis,ap.Liefermenge as Liefermenge," +
        "ap.Verrechnungsmenge as Verrechnungsmenge,ap.Konditionenrabatt as Konditionenrabatt," +
        "ap.Sonderrabatt as Sonderrabatt,ap.Biersteuer as Biersteuer,ap.Provision as Provision " +
        "FROM $AUFTRAGSPOSITIONEN$ as ap, $AUFTRÄGE$ as a " +
        "WHERE (ap.Auftrag = a.ID AND a.Rechnungsnummer =@Rechnungsnummer AND ap.Vertreter1 IS NOT NULL) " +
        "ORDER BY ap.Vertreter1, ap.ArtikelID";

      global::DBAL.SQL.Client.SqlCommand cmd = new global::DBAL.SQL.Client.SqlCommand();
      cmd.CommandText = FirmenStammdaten.Tabellennamen.ReplaceTablenames( selectsql );
      cmd.Connection = FirmenStammdaten.Database.ServerConnection;
      cmd.Transaction = transact;
      cmd.CommandTimeout = 300;
      cmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Rechnungsnummer", Rechnungsnummer ) );
      // The reader runs on the same connection and transaction and is closed before the inserts
      // below use that connection.
      System.Data.IDataReader reader = cmd.ExecuteReader();

      System.Collections.ArrayList ProvisionsDaten = new System.Collections.ArrayList();
      System.Collections.Hashtable Summen = new System.Collections.Hashtable();
      while( reader.Read() )
      {
        // The key joins representative and article ID with a bar, as in 'V|A'. The part before the
        // bar is parsed back with new Guid below, so Vertreter1 must read as a Guid.
        string s = Convert.ToString( reader["Vertreter1"] ) + "|" + Convert.ToString( reader["ArtikelID"] );
        // Position.Positionswert turns price, both quantities, the two discounts and Biersteuer
        // into the line value.
        double Wert = Position.Positionswert( Convert.ToDouble( reader["Preis"] ), Convert.ToDouble( reader["Liefermenge"] ), Convert.ToDouble( reader["Verrechnungsmenge"] ),
          Convert.ToDouble( reader["Konditionenrabatt"] ), Convert.ToDouble( reader["Sonderrabatt"] ), Convert.ToDouble( reader["Biersteuer"] ) );
        double[] Summe = (double[])Summen[s];
        // The first occurrence of a key creates its two-slot sum and records the key.
        // ProvisionsDaten therefore lists each key once, in first-seen order.
        if( Summe == null )
        {
          Summe = new double[2];
          Summen[s] = Summe;
          ProvisionsDaten.Add( s );
        }
        // Slot 0 sums line values; slot 1 sums value times commission percent. Example: 150 at 4
        // and 50 at 2 under one key give 200 and 6 + 1 = 7.
        Summe[0] += Wert;
        Summe[1] += Wert * Convert.ToDouble( reader["Provision"] ) / 100;
      }
      reader.Close();

      global::DBAL.SQL.Client.SqlCommand prcmd = new global::DBAL.SQL.Client.SqlCommand();
      prcmd.Connection = FirmenStammdaten.Database.ServerConnection;
      prcmd.CommandTimeout = 300;
      prcmd.Transaction = transact;
      prcmd.CommandText = "INSERT INTO $PROVISIONEN$ (ID,VertreterID,KundenID,Rechnungsnummer,Rechnungsdatum,Provision,Positionswert,WährungID)" +
        "VALUES (@ID,@VertreterID,@KundenID,@Rechnungsnummer,@Rechnungsdatum,@Provision,@Positionswert,@WährungID)";
      prcmd.CommandText = FirmenStammdaten.Tabellennamen.ReplaceTablenames( prcmd.CommandText );

      // One insert per key, reusing the prepared command with freshly cleared parameters.
      foreach( string s in ProvisionsDaten )
      {
        string[] w = s.Split( "|".ToCharArray() );
        double[] Summe = (double[])Summen[s];
        // Only the representative part of the key is stored; the article part served only for
        // grouping.
        Guid VertreterID = new Guid( w[0] );
        double Posiitionswert = Summe[0];

        prcmd.Parameters.Clear();
        Guid ID = Guid.NewGuid();

        prcmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@ID", ID ) );
        prcmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@VertreterID", VertreterID ) );
        prcmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@KundenID", KundenID ) );
        prcmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Rechnungsnummer", Rechnungsnummer ) );
        prcmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Rechnungsdatum", Rechnungsdatum ) );
        // The commission sum is rounded with Betrag.Round, while the position value sum is stored
        // as summed.
        prcmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Provision", Betrag.Round( Summe[1] ) ) );
        prcmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@Positionswert", Posiitionswert ) );
        prcmd.Parameters.Add( new global::DBAL.SQL.Client.SqlParameter( "@WährungID", WährungID ) );
        prcmd.ExecuteNonQuery();
      }
#pragma warning restore CA2100 // Review SQL queries for security vulnerabilities
    }

    /// <summary>
    /// Finishes an invoiced order. It recomputes discounted net and gross by the same rule as
    /// MonatsrechnungErstellen, saves the header, writes customer info through
    /// CreateKundeninfoCommand and sets status RechnungsJournalsatz_erstellt. It reads
    /// Rechnungsnummer, Rechnungsdatum and Rechnungsart from the header, so these must be set
    /// beforehand, as EinzelRechnungErstellen does.
    /// </summary>
    public void AuftragAbschluss()
    {
      if( Empty )
        return;

      KopfzeileItem kzi = (KopfzeileItem)this;

      // Position snapshot as XML: one Pos element per position with ID, Preis and Lieferwert
      // attributes under a Root element. The numbers are written with ToString() and so follow the
      // current culture's number format.
      System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
      xd.LoadXml( "<Root/>" );
      foreach( PositionszeileItem pos in PositionszeileList )
      {
        System.Xml.XmlElement xePos = xd.CreateElement( "Pos" );
        xePos.SetAttribute( "ID", pos.ID.ToString() );
        xePos.SetAttribute( "Preis", pos.Preis.ToString() );
        xePos.SetAttribute( "Lieferwert", pos.Lieferwert.ToString() );
        xd.DocumentElement.AppendChild( xePos );
      }

      // Same discount rule as the collective path: a negative Auftragsrabatt is a percentage, a
      // positive one an amount, with the first tax rate taken out when BN_Preis is set.
      double Wert = NettoAuftragswert( Berechnungsgrundlage.Liefermenge );

      if( kzi.Auftragsrabatt < 0 )
      {
        Wert = Wert * ( 100 + kzi.Auftragsrabatt ) / 100;
      }
      else
      {
        if( kzi.BN_Preis )
        {
          USTPosition[] ustpositionen = this.USTPositionen( Berechnungsgrundlage.Liefermenge );
          if( ustpositionen.Length > 0 )
            Wert = Wert - kzi.Auftragsrabatt * 100 / ( 100 + ustpositionen[0].Umsatzsteuer );
          else
            Wert = Wert - kzi.Auftragsrabatt;
        }
        else
          Wert = Wert - kzi.Auftragsrabatt;
      }

      double USTBetrag = this.USTBetrag( Berechnungsgrundlage.Liefermenge );

      double Bruttowert = Wert + USTBetrag;
      DAL.Auftrag.DBAL.CreateKundeninfoCommand cki = new DAL.Auftrag.DBAL.CreateKundeninfoCommand( FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen );
      // Due date from Valutadatum or Rechnungsdatum, plus Tage3 days, as in the collective path.
      DateTime Zahlungsdatum = kzi.ValutadatumJN ? kzi.Valutadatum : kzi.Rechnungsdatum;
      Zahlungsdatum = Zahlungsdatum.AddDays( new DAL.Konstanten.ZahlungsbedingungenItemView( kzi.Zahlungsbedingung ).Tage3 );
      DateTime _Lieferdatum;
      double Barzahlung = 0;
      // Order type number 4 counts the full gross as Barzahlung and uses the invoice date as
      // delivery date. Other types get no cash amount and a delivery date 24 days before the
      // invoice date.
      if( kzi.Auftragsart.Nummer == 4 )
      {
        _Lieferdatum = kzi.Rechnungsdatum;
        Barzahlung = Bruttowert;
      }
      else
      {
        _Lieferdatum = kzi.Rechnungsdatum - new TimeSpan( 24, 0, 0, 0 );
        Barzahlung = 0;
      }

      // Saves first, so the header row and any Verwaltungsnummer drawn by Update exist before the
      // customer info refers to _DALItem.ID.
      Update();
      // Hands over header ID, invoice number, tax, gross, the derived dates, the position XML, the
      // cash amount and the invoice type.
      cki.CreateKundeninfo( _DALItem.ID, kzi.Rechnungsnummer, USTBetrag, Bruttowert, _Lieferdatum, Zahlungsdatum, xd.InnerXml, Barzahlung, kzi.Rechnungsart.ID );

      // The new status is written by a second Update after the customer info exists.
      kzi.Status = FirmenStammdaten.Programmsteuerkonstanten.RechnungsJournalsatz_erstellt;
      Update();
    }

    #endregion

    /// <summary>
    /// Assembles the order confirmation and creates it through CreateBelegCommand, returning the
    /// new document ID. Values come from the BelegKonfiguration for the order type,
    /// language-specific form texts and the header. Belegnummer must already be set by
    /// AuftragsbestätigungErstellen.
    /// </summary>
    private Guid Create_Auftragsbestätigung( bool MitPreis, bool MitSumme )
    {
      KopfzeileItem kz = (KopfzeileItem)this;
      double AdressfeldLeerzeilen;
      double AdressfeldEinzug;
      double Kopftextzeilen;
      string Kopftext;

      DAL.Konfiguration.BelegKonfigurationItemView BKI = FirmenStammdaten.Konfigurationen.Auftragsbestätigung( kz.Auftragsart );

      string ProjektKonstanten = FirmenStammdaten.Projektschalter( DAL.Konstanten.ProjektschalterID.AllgemeinePorjektsKonstanten );

      // Read, not assigned: a 0 here is passed on as it is.
      int Belegnummer = kz.Auftragsbestätigungsnummer;
      int LeerzeilenZwischenPositionen = BKI.LeerzeilenZwischenPositionen;

      // Positions rendered for the confirmation type, with delivered quantities, in the header's
      // language.
      string PositionszeilenXml = GetPositionszeilenXML( DAL.Konfiguration.Belegart.Auftragsbestätigung, Berechnungsgrundlage.Liefermenge, kz.Sprache );

      // Tax lines as alternating text lines: absolute Netto, newline, absolute Umsatzsteuer; Netto
      // -120 with Umsatzsteuer 20 gives '120\n20\n'. Gross values follow as key and absolute
      // amount pairs in SortedList key order.
      string USTValuestring = "";
      string BruttoValuestring = "";
      foreach( USTPosition ust in USTPositionen( Berechnungsgrundlage.Liefermenge ) )
        USTValuestring = USTValuestring + Math.Abs( ust.Netto ).ToString() + "\n" + Math.Abs( ust.Umsatzsteuer ).ToString() + "\n";
      System.Collections.SortedList BruttoList = BruttoAuftragswerte( Berechnungsgrundlage.Liefermenge );
      foreach( string s in BruttoList.Keys )
        BruttoValuestring = BruttoValuestring + s + "\n" + Math.Abs( (double)BruttoList[s] ).ToString() + "\n";

      // Header text and address field layout values for the header's language.
      Kopfzeile.GetCommonBelegInfo( FirmenStammdaten, kz.Sprache.Nummer,
        out Kopftext, out Kopftextzeilen, out AdressfeldLeerzeilen, out AdressfeldEinzug );

      string Konto = "";
      string RechnungsanschriftText = "";
      string Kontakttext = "";
      string REMatchCode = "";
      // The header's UID_Nr goes into the match code slot unless the tax exemption text number is
      // 2; an invoice address below may replace it.
      if( kz.Umsatzsteuerbefreiungstext.Nummer != 2 )
        REMatchCode = kz.UID_Nr;

      // Address choice. A RechnungsanschriftID that differs from the customer loads that contact
      // as recipient and moves the order address into Konto. An ID equal to the customer prints
      // the order address. No ID falls back to the Rechnungsempfänger record, or to the order
      // address when that record is empty.
      if( kz.RechnungsanschriftID != Guid.Empty )
      {
        if( kz.RechnungsanschriftID != kz.Kunde.ID )
        {
          DAL.Kontakte.Kontakt Kontakt = new DAL.Kontakte.Kontakt( FirmenStammdaten );
          Kontakt.Refresh( kz.RechnungsanschriftID );
          DAL.Kontakte.KontakteItem kontakt = Kontakt;
          RechnungsanschriftText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kontakt.Anrede, kontakt.Zuname, kontakt.Vorname, kontakt.Name2, kontakt.Name3,
            kontakt.Strasse, kontakt.Land, kontakt.PLZ, kontakt.Ort, kz.Sprache.Nummer );
          Kontakttext = ( kontakt.Telefon.Trim() + " M: " + kontakt.Mobiltelefon.Trim() ).Trim();
          REMatchCode = Kontakt.Kundenzusatzdaten.UID_NR;
          Konto = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
        }
        else
        {
          RechnungsanschriftText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
          Kontakttext = ( kz.Kunde.Telefon.Trim() + " M: " + kz.Kunde.Mobiltelefon.Trim() ).Trim();
        }
      }
      else
      {
        DAL.Rechnungsanschriften.Rechnungsanschriften RA = new DAL.Rechnungsanschriften.Rechnungsanschriften( FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen );
        if( kz.Rechnungsempfänger.ID != Guid.Empty )
          RA.Refresh( kz.Rechnungsempfänger.ID );

        // RA stays empty when Rechnungsempfänger has no ID, because Refresh is then not called.
        if( RA.Empty )
        {
          RechnungsanschriftText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
          Kontakttext = ( kz.Kunde.Telefon.Trim() + " M: " + kz.Kunde.Mobiltelefon.Trim() ).Trim();
        }
        else
        {
          DAL.Rechnungsanschriften.RechnungsanschriftenItem RI = RA;
          RechnungsanschriftText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", RI.Anrede, RI.Zuname, RI.Vorname, RI.Name2, RI.Name3, RI.Strasse, RI.Land, RI.PLZ, RI.Ort, kz.Sprache.Nummer );
          Kontakttext = ( RI.Anschrift.Telefon.Trim() + " M: " + RI.Anschrift.Mobiltelefon.Trim() ).Trim();
          REMatchCode = RI.UID_Nr;
          Konto = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
        }
      }

      // Belegtext is a sequence of label and value lines, each ending in '\n'; the customer entry
      // adds 'label\n1234\n' for customer 1234.
      string Belegtext = "";

      string Belegnummertext = FirmenStammdaten.Konfigurationen.Formulartext( 101, kz.Sprache.Nummer ).Wert.Trim();
      string AB_Datumtext = FirmenStammdaten.Konfigurationen.Formulartext( 108, kz.Sprache.Nummer ).Wert.Trim();
      string Auftragsdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 110, kz.Sprache.Nummer ).Wert.Trim();  //Auftragsdatumtext
      string Wertstellungsdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 109, kz.Sprache.Nummer ).Wert.Trim();
      string Kundennummertext = FirmenStammdaten.Konfigurationen.Formulartext( 103, kz.Sprache.Nummer ).Wert.Trim();
      string Bearbeitertext = FirmenStammdaten.Konfigurationen.Formulartext( 165, kz.Sprache.Nummer ).Wert.Trim();
      string Lieferabwickungstext = FirmenStammdaten.Konfigurationen.Formulartext( 111, kz.Sprache.Nummer ).Wert.Trim();      //Lieferabwickungstext
      string Datumtext = FirmenStammdaten.Konfigurationen.Formulartext( 169, kz.Sprache.Nummer ).Wert.Trim();       //DatumText

      // Flags on BKI decide which optional entries appear, in this fixed order.
      if( BKI[DAL.Konfiguration.BelegKonfigId.VerwaltungsID] )
        Belegtext = Belegtext + Belegnummertext + "\n" + kz.Verwaltungsnummer.ToString() + "\n";
      if( BKI[DAL.Konfiguration.BelegKonfigId.Auftragsdatum] )
        Belegtext = Belegtext + Auftragsdatumtext + "\n" + kz.Auftragsdatum.ToShortDateString() + "\n";
      // The confirmation date is the print date, DateTime.Today, not a stored header date.
      Belegtext = Belegtext + AB_Datumtext + "\n" + DateTime.Today.ToShortDateString() + "\n";//Druckdatum
      if( kz.ValutadatumJN )
        Belegtext = Belegtext + Wertstellungsdatumtext + "\n" + kz.Valutadatum.ToShortDateString() + "\n";
      Belegtext = Belegtext + Kundennummertext + "\n" + kz.Kunde.Nummer.ToString() + "\n";

      // With this project marker and the TelefonVertreter flag, the customer's phone and mobile
      // numbers go into Belegtext. Kontakttext is cleared in either case, so the footer gets no
      // contact line.
      if( ProjektKonstanten.IndexOf( "MIBEDOR" ) != -1 )
      {
        //Telefonnummer im Feld Bearbeiter kommt vom Ansprechpartner
        if( BKI[DAL.Konfiguration.BelegKonfigId.TelefonVertreter] )
        {
          Belegtext = Belegtext + kz.Kunde.Telefon + "\n \n";
          Belegtext = Belegtext + kz.Kunde.Mobiltelefon + "\n ";
        }
        Kontakttext = "";
      }

      // Bearbeiter appears only when it has non-blank text.
      if( kz.Bearbeiter.Trim() != "" )
        Belegtext = Belegtext + Bearbeitertext + "\n" + kz.Bearbeiter.Trim() + "\n";

      // Delivery date section. If any position's Teilprojekt parses as a date with a year above
      // 2000, the header delivery date is left out entirely.
      if( BKI[DAL.Konfiguration.BelegKonfigId.Lieferdatum] )
      {
        bool ErsatzLieferdatumText = false;
        foreach( PositionszeileItem posi in PositionszeileList )
        {
          DateTime DatumTest;
          try
          {
            // Convert.ToDateTime throws on text that is not a date, and the catch maps that case
            // to a year that fails the test. A null Teilprojekt gives DateTime.MinValue, which
            // fails it too.
            DatumTest = Convert.ToDateTime( posi.Teilprojekt );
          }
          catch
          {
            DatumTest = new DateTime( 2000, 1, 1 );
          }
          if( DatumTest.Year > 2000 )
          {
            ErsatzLieferdatumText = true;
            break;
          }
        }

        if( ErsatzLieferdatumText == false )
        {
          // Either the plain delivery date, or the calendar week form prefixed by form text 180
          // plus a space when that text is non-empty.
          if( BKI[DAL.Konfiguration.BelegKonfigId.Lieferdatum_NichtLKWDATUM] )
          {
            Belegtext = Belegtext + Datumtext + "\n" + kz.Lieferdatum.ToShortDateString() + "\n";
          }
          else            //Lkw-Datum but defined by KWXX#DATUM
          {
            string Kalenderwoche = FirmenStammdaten.Konfigurationen.Formulartext( 180, kz.Sprache.Nummer ).Wert.Trim();
            if( Kalenderwoche.Length > 0 )
              Kalenderwoche = Kalenderwoche + " ";

            System.Globalization.GregorianCalendar gcal = new System.Globalization.GregorianCalendar();
            DateTime dt = kz.Lieferdatum;

            // GetWeekOfYear with FirstFourDayWeek and Monday can return 53 for the last days of
            // December even when those days belong to week 1 of the next year.
            int KW = gcal.GetWeekOfYear( dt, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday );

            // Correction: if the date one week later falls in week 2, this date is in week 1.
            // Example: a Monday returns 53 and the next Monday returns 2, so KW becomes 1.
            if( KW > 52 )
            {
              DateTime dtNaechsteWoche = dt.AddDays( 7 );
              int _KW = gcal.GetWeekOfYear( dtNaechsteWoche, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday );

              if( _KW == 2 )
              {
                KW = 1;
              }
            }
            // Week 1 found in December belongs to the next year, so the printed year is dt.Year +
            // 1 and the text reads as week 1 of that year.
            if( KW == 1 && dt.Month == 12 )
            {
              int jahr = dt.Year + 1;
              Belegtext = Belegtext + Datumtext + "\n" + Kalenderwoche + KW.ToString() + "/" + jahr.ToString() + "\n";
            }
            else
            {
              Belegtext = Belegtext + Datumtext + "\n" + Kalenderwoche + KW.ToString() + "/" + dt.Year.ToString() + "\n";
            }
          }
        }
      }

      // Additional text: the form text for the confirmation type, combined with the configured
      // common text by GetCommonZusatztext.
      string Zusatztext = FirmenStammdaten.Konfigurationen.Formulartext( DAL.Konfiguration.Belegart.Auftragsbestätigung, kz.Sprache.Nummer ).Wert;
      string Zusatztext_combi = GetCommonZusatztext( BKI, Zusatztext );

      // Footer lines are joined by '\n' in this order: contact phone line, representative line,
      // Einleitungstext.
      string Fusszeile = "";
      if( BKI[DAL.Konfiguration.BelegKonfigId.TelefonVertreter] && ( Kontakttext != "" ) )
      {
        Fusszeile += ( FirmenStammdaten.Konfigurationen.Formulartext( 179, kz.Sprache.Nummer ).Wert.Trim() + " " + Kontakttext ).Trim();
      }

      // Representative data come from the customer's contact record, looked up by customer number.
      // A null Vertreter1, or one with number 0, adds nothing.
      if( kz.VertreterAndruckenJN )
      {
        //Vertreter-Daten laden
        DAL.Kontakte.Kontakt KontaktV = new DAL.Kontakte.Kontakt( FirmenStammdaten );
        KontaktV.Refresh( kz.Kunde.Nummer, DAL.Common.DBAL.FetchDirection.Equal );

        if( ( KontaktV.Kundenzusatzdaten.Vertreter1 != null ) && ( KontaktV.Kundenzusatzdaten.Vertreter1.Nummer != 0 ) )
        {
          // A newline separates the representative line from an earlier contact line only when one
          // exists.
          if( Fusszeile.Trim() != "" ) Fusszeile += "\n";
          Fusszeile = Fusszeile + FirmenStammdaten.Konfigurationen.Formulartext( 160, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Vorname + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Zuname;
          if( KontaktV.Kundenzusatzdaten.Vertreter1.Telefon.Trim() != "" )
          {
            Fusszeile = Fusszeile + "  " + FirmenStammdaten.Konfigurationen.Formulartext( 161, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Telefon;
          }
          if( KontaktV.Kundenzusatzdaten.Vertreter1.Fax.Trim() != "" )
          {
            Fusszeile = Fusszeile + "  " + FirmenStammdaten.Konfigurationen.Formulartext( 162, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Fax;
          }
        }
      }

      // Einleitungstext ends the footer, or forms it alone when nothing came before.
      if( kz.Einleitungstext.Trim() != "" )
      {
        if( Fusszeile.Trim() == "" )
          Fusszeile = kz.Einleitungstext;
        else
          Fusszeile = Fusszeile + "\n" + kz.Einleitungstext;
      }

      // Konto and the recipient text fill the two address slots. MitPreis fills the slot that
      // Create_Rechnung fills with USTDruckenJN, and MitSumme the last slot. All amounts use
      // delivered quantities.
      DAL.Auftrag.DBAL.CreateBelegCommand cb = new DAL.Auftrag.DBAL.CreateBelegCommand( FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen,
        kz.Auftragsart, DAL.Konfiguration.Belegart.Auftragsbestätigung, kz.Verwaltungsnummer, Belegnummer, DateTime.Today, Konto, RechnungsanschriftText,
        Zusatztext_combi, Belegtext, Kopftextzeilen, LeerzeilenZwischenPositionen, AdressfeldLeerzeilen, AdressfeldEinzug, MitPreis,
        Kopftext, BruttoAuftragswert( Berechnungsgrundlage.Liefermenge ), kz.Auftragsrabatt, USTBetrag( Berechnungsgrundlage.Liefermenge ),
        new DAL.Konstanten.WährungsView( kz.Währung ).Hauptwährung, kz.Umsatzsteuerbefreiungstext.Wert, USTValuestring, BruttoValuestring,
        PositionszeilenXml, REMatchCode, Fusszeile, FirmenStammdaten, kz.Sprache.Nummer, kz.BN_Preis, kz.Auftragsart.Nummer, kz.Rechnungsart.Nummer, MitSumme );
      // ExecuteScalar yields the new document ID; the cast throws unless the command returns a
      // Guid.
      return (Guid)cb.ExecuteScalar();
    }

    /// <summary>
    /// Assembles the delivery note like the confirmation, with these differences. The delivery
    /// address is the order address in every case. An invoice address is filled only when it
    /// differs from the customer or comes from a Rechnungsempfänger record. There is no delivery
    /// date, Valuta or Teilprojekt section.
    /// </summary>
    private Guid Create_Lieferschein( bool MitPreis, bool MitSumme )
    {
      KopfzeileItem kz = (KopfzeileItem)this;
      double AdressfeldLeerzeilen;
      double AdressfeldEinzug;
      double Kopftextzeilen;
      string Kopftext;

      DAL.Konfiguration.BelegKonfigurationItemView BKI = FirmenStammdaten.Konfigurationen.Lieferschein( kz.Auftragsart );

      string ProjektKonstanten = FirmenStammdaten.Projektschalter( DAL.Konstanten.ProjektschalterID.AllgemeinePorjektsKonstanten );

      int Belegnummer = kz.Lieferscheinnummer;
      int LeerzeilenZwischenPositionen = BKI.LeerzeilenZwischenPositionen;

      string PositionszeilenXml = GetPositionszeilenXML( DAL.Konfiguration.Belegart.Lieferschein, Berechnungsgrundlage.Liefermenge, kz.Sprache );

      string USTValuestring = "";
      string BruttoValuestring = "";
      foreach( USTPosition ust in USTPositionen( Berechnungsgrundlage.Liefermenge ) )
        USTValuestring = USTValuestring + Math.Abs( ust.Netto ).ToString() + "\n" + Math.Abs( ust.Umsatzsteuer ).ToString() + "\n";
      System.Collections.SortedList BruttoList = BruttoAuftragswerte( Berechnungsgrundlage.Liefermenge );
      foreach( string s in BruttoList.Keys )
        BruttoValuestring = BruttoValuestring + s + "\n" + Math.Abs( (double)BruttoList[s] ).ToString() + "\n";

      Kopfzeile.GetCommonBelegInfo( FirmenStammdaten, kz.Sprache.Nummer,
        out Kopftext, out Kopftextzeilen, out AdressfeldLeerzeilen, out AdressfeldEinzug );

      string Rechnungsanschrift = "";
      string Lieferanschrift = "";
      string Kontakttext = "";
      string REMatchCode = "";

      // Lieferanschrift and Kontakttext come from the order header and its customer whatever the
      // invoice address.
      Lieferanschrift = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
        kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
      Kontakttext = ( kz.Kunde.Telefon.Trim() + " M: " + kz.Kunde.Mobiltelefon.Trim() ).Trim();

      if( kz.Umsatzsteuerbefreiungstext.Nummer != 2 )
        REMatchCode = kz.UID_Nr;

      // When RechnungsanschriftID equals the customer, Rechnungsanschrift stays empty; it also
      // stays empty when no Rechnungsempfänger record loads.
      if( kz.RechnungsanschriftID != Guid.Empty )
      {
        if( kz.RechnungsanschriftID != kz.Kunde.ID )
        {
          DAL.Kontakte.Kontakt Kontakt = new DAL.Kontakte.Kontakt( FirmenStammdaten );
          Kontakt.Refresh( kz.RechnungsanschriftID );
          DAL.Kontakte.KontakteItem kontakt = Kontakt;
          Rechnungsanschrift = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kontakt.Anrede, kontakt.Zuname, kontakt.Vorname, kontakt.Name2, kontakt.Name3,
            kontakt.Strasse, kontakt.Land, kontakt.PLZ, kontakt.Ort, kz.Sprache.Nummer );
        }
      }
      else
      {
        DAL.Rechnungsanschriften.Rechnungsanschriften RA = new DAL.Rechnungsanschriften.Rechnungsanschriften( FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen );
        if( kz.Rechnungsempfänger.ID != Guid.Empty )
          RA.Refresh( kz.Rechnungsempfänger.ID );

        if( !RA.Empty )
        {
          DAL.Rechnungsanschriften.RechnungsanschriftenItem RI = RA;
          Rechnungsanschrift = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", RI.Anrede, RI.Zuname, RI.Vorname, RI.Name2, RI.Name3,
            RI.Strasse, RI.Land, RI.PLZ, RI.Ort, kz.Sprache.Nummer );
        }
      }

      string Belegtext = "";

      string Belegnummertext = FirmenStammdaten.Konfigurationen.Formulartext( 101, kz.Sprache.Nummer ).Wert.Trim();

      string Lieferdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 108, kz.Sprache.Nummer ).Wert.Trim();   //Lieferdatumtext
      string Auftragsdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 110, kz.Sprache.Nummer ).Wert.Trim();  //Auftragsdatumtext
      string Kundennummertext = FirmenStammdaten.Konfigurationen.Formulartext( 103, kz.Sprache.Nummer ).Wert.Trim();
      string Bearbeitertext = FirmenStammdaten.Konfigurationen.Formulartext( 165, kz.Sprache.Nummer ).Wert.Trim();

      if( BKI[DAL.Konfiguration.BelegKonfigId.VerwaltungsID] )
        Belegtext = Belegtext + Belegnummertext + "\n" + kz.Verwaltungsnummer.ToString() + "\n";
      if( BKI[DAL.Konfiguration.BelegKonfigId.Auftragsdatum] )
        Belegtext = Belegtext + Auftragsdatumtext + "\n" + kz.Auftragsdatum.ToShortDateString() + "\n";
      // Form text 108 labels today's date here; the confirmation uses the same text id for its
      // print date line.
      Belegtext = Belegtext + Lieferdatumtext + "\n" + DateTime.Today.ToShortDateString() + "\n";
      Belegtext = Belegtext + Kundennummertext + "\n" + kz.Kunde.Nummer.ToString() + "\n";

      if( ProjektKonstanten.IndexOf( "MIBEDOR" ) != -1 )
      {
        //Telefonnummer im Feld Bearbeiter kommt vom Ansprechpartner
        if( BKI[DAL.Konfiguration.BelegKonfigId.TelefonVertreter] )
        {
          Belegtext = Belegtext + kz.Kunde.Telefon + "\n \n";
          Belegtext = Belegtext + kz.Kunde.Mobiltelefon + "\n ";
        }
        Kontakttext = "";
      }

      if( kz.Bearbeiter.Trim() != "" )
        Belegtext = Belegtext + Bearbeitertext + "\n" + kz.Bearbeiter.Trim() + "\n";

      string Zusatztext = FirmenStammdaten.Konfigurationen.Formulartext( DAL.Konfiguration.Belegart.Lieferschein, kz.Sprache.Nummer ).Wert;
      string Zusatztext_combi = GetCommonZusatztext( BKI, Zusatztext );

      string Fusszeile = "";
      if( BKI[DAL.Konfiguration.BelegKonfigId.TelefonVertreter] && ( Kontakttext != "" ) )
      {
        Fusszeile += ( FirmenStammdaten.Konfigurationen.Formulartext( 179, kz.Sprache.Nummer ).Wert.Trim() + " " + Kontakttext ).Trim();
      }

      if( kz.VertreterAndruckenJN )
      {
        //Vertreter-Daten laden
        DAL.Kontakte.Kontakt KontaktV = new DAL.Kontakte.Kontakt( FirmenStammdaten );
        KontaktV.Refresh( kz.Kunde.Nummer, DAL.Common.DBAL.FetchDirection.Equal );

        if( ( KontaktV.Kundenzusatzdaten.Vertreter1 != null ) && ( KontaktV.Kundenzusatzdaten.Vertreter1.Nummer != 0 ) )
        {
          if( Fusszeile.Trim() != "" ) Fusszeile += "\n";
          Fusszeile = Fusszeile + FirmenStammdaten.Konfigurationen.Formulartext( 160, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Vorname + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Zuname;
          if( KontaktV.Kundenzusatzdaten.Vertreter1.Telefon.Trim() != "" )
          {
            Fusszeile = Fusszeile + "  " + FirmenStammdaten.Konfigurationen.Formulartext( 161, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Telefon;
          }
          if( KontaktV.Kundenzusatzdaten.Vertreter1.Fax.Trim() != "" )
          {
            Fusszeile = Fusszeile + "  " + FirmenStammdaten.Konfigurationen.Formulartext( 162, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Fax;
          }
        }
      }

      if( kz.Einleitungstext.Trim() != "" )
      {
        if( Fusszeile.Trim() == "" )
          Fusszeile = kz.Einleitungstext;
        else
          Fusszeile = Fusszeile + "\n" + kz.Einleitungstext;
      }

      // Rechnungsanschrift fills the slot the confirmation fills with Konto, and Lieferanschrift
      // the recipient slot.
      DAL.Auftrag.DBAL.CreateBelegCommand cb = new DAL.Auftrag.DBAL.CreateBelegCommand( FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen,
        kz.Auftragsart, DAL.Konfiguration.Belegart.Lieferschein, kz.Verwaltungsnummer, Belegnummer, DateTime.Today, Rechnungsanschrift, Lieferanschrift,
        Zusatztext_combi, Belegtext, Kopftextzeilen, LeerzeilenZwischenPositionen, AdressfeldLeerzeilen, AdressfeldEinzug, MitPreis,
        Kopftext, BruttoAuftragswert( Berechnungsgrundlage.Liefermenge ), kz.Auftragsrabatt, USTBetrag( Berechnungsgrundlage.Liefermenge ),
        new DAL.Konstanten.WährungsView( kz.Währung ).Hauptwährung, kz.Umsatzsteuerbefreiungstext.Wert, USTValuestring, BruttoValuestring,
        PositionszeilenXml, REMatchCode, Fusszeile, FirmenStammdaten, kz.Sprache.Nummer, kz.BN_Preis, kz.Auftragsart.Nummer, kz.Rechnungsart.Nummer, MitSumme );
      return (Guid)cb.ExecuteScalar();
    }

    /// <summary>
    /// Overload that dates the invoice today.
    /// </summary>
    private Guid Create_Rechnung( ref int Belegnummer, out string REMatchCode )
    {
      return Create_Rechnung( ref Belegnummer, DateTime.Today, out REMatchCode );
    }

    /// <summary>
    /// Assembles a single invoice and creates it through CreateBelegCommand. It fixes the number
    /// and passes it back through the ref parameter: the Verwaltungsnummer under the project
    /// marker, else the existing number or the next from the invoice range. It returns an uppercase
    /// recipient name as match code. Belegdatum is printed and used as the document date.
    /// </summary>
    private Guid Create_Rechnung( ref int Belegnummer, DateTime Belegdatum, out string REMatchCode )
    {
      KopfzeileItem kz = (KopfzeileItem)this;
      double AdressfeldLeerzeilen;
      double AdressfeldEinzug;
      double Kopftextzeilen;
      string Kopftext;

      string ProjektKonstanten = FirmenStammdaten.Projektschalter( DAL.Konstanten.ProjektschalterID.AllgemeinePorjektsKonstanten );

      // Under this marker the invoice number is the Verwaltungsnummer, even when the caller passed
      // another number.
      if( ProjektKonstanten.IndexOf( "MIBEDOR" ) != -1 )
        Belegnummer = kz.Verwaltungsnummer;

      // A zero number, passed in or taken from a zero Verwaltungsnummer, is drawn from the invoice
      // range.
      if( Belegnummer == 0 )
        Belegnummer = GetBelegnummer( FirmenStammdaten, DAL.Konfiguration.Belegart.Rechnung );

      DAL.Konfiguration.BelegKonfigurationItemView BKI = FirmenStammdaten.Konfigurationen.Rechnung( kz.Auftragsart );

      int LeerzeilenZwischenPositionen = BKI.LeerzeilenZwischenPositionen;

      string PositionszeilenXml = GetPositionszeilenXML( DAL.Konfiguration.Belegart.Rechnung, Berechnungsgrundlage.Liefermenge, kz.Sprache );

      string Konto = "";
      string RechnungsempfängerText = "";
      string Kontakttext = "";
      // -1 means not yet known. Any value below 1 falls back to the customer number before
      // printing.
      int RechnungsanschriftKdNr = -1;

      string UIDNR = "";

      if( kz.Umsatzsteuerbefreiungstext.Nummer != 2 )
        UIDNR = kz.UID_Nr;

      if( kz.RechnungsanschriftID != Guid.Empty )
      {
        if( kz.RechnungsanschriftID != kz.Kunde.ID )
        {
          DAL.Kontakte.Kontakt Kontakt = new DAL.Kontakte.Kontakt( FirmenStammdaten );
          Kontakt.Refresh( kz.RechnungsanschriftID );
          DAL.Kontakte.KontakteItem kontakt = Kontakt;
          RechnungsempfängerText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kontakt.Anrede, kontakt.Zuname, kontakt.Vorname, kontakt.Name2, kontakt.Name3,
            kontakt.Strasse, kontakt.Land, kontakt.PLZ, kontakt.Ort, kz.Sprache.Nummer );
          RechnungsanschriftKdNr = kontakt.Kontaktnummer;
          // Match code: trimmed Zuname, Vorname, Name2 and Name3 joined by spaces and uppercased.
          // 'Ab', 'Cd', '' and '' give 'AB CD  ', with the trailing spaces from the empty parts
          // kept.
          REMatchCode = ( kontakt.Zuname.Trim() + " " + kontakt.Vorname.Trim() + " " + kontakt.Name2.Trim() + " " + kontakt.Name3.Trim() ).ToUpper();
          Kontakttext = ( kontakt.Telefon.Trim() + " M: " + kontakt.Mobiltelefon.Trim() ).Trim();
          // The contact's additional data supply the UID, replacing the header's one.
          UIDNR = Kontakt.Kundenzusatzdaten.UID_NR;
          Konto = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
        }
        else
        {
          RechnungsempfängerText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
          REMatchCode = ( kz.Zuname.Trim() + " " + kz.Vorname.Trim() + " " + kz.Name2.Trim() + " " + kz.Name3.Trim() ).ToUpper();
          RechnungsanschriftKdNr = kz.Kunde.Nummer;
          Kontakttext = ( kz.Kunde.Telefon.Trim() + " M: " + kz.Kunde.Mobiltelefon.Trim() ).Trim();
        }
      }
      else
      {
        DAL.Rechnungsanschriften.Rechnungsanschriften RAI = new DAL.Rechnungsanschriften.Rechnungsanschriften( FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen );
        if( kz.Rechnungsempfänger.ID != Guid.Empty )
          RAI.Refresh( kz.Rechnungsempfänger.ID );

        if( RAI.Empty )
        {
          RechnungsempfängerText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
          REMatchCode = ( kz.Zuname.Trim() + " " + kz.Vorname.Trim() + " " + kz.Name2.Trim() + " " + kz.Name3.Trim() ).ToUpper();
          RechnungsanschriftKdNr = kz.Kunde.Nummer;
          Kontakttext = ( kz.Kunde.Telefon.Trim() + " M: " + kz.Kunde.Mobiltelefon.Trim() ).Trim();
        }
        else
        {
          DAL.Rechnungsanschriften.RechnungsanschriftenItem RA = RAI;
          RechnungsempfängerText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", RA.Anrede, RA.Zuname, RA.Vorname, RA.Name2, RA.Name3,
            RA.Strasse, RA.Land, RA.PLZ, RA.Ort, kz.Sprache.Nummer );
          REMatchCode = ( RA.Zuname.Trim() + " " + RA.Vorname.Trim() + " " + RA.Name2.Trim() + " " + RA.Name3.Trim() ).ToUpper();
          RechnungsanschriftKdNr = RA.Anschrift.Nummer;
          Kontakttext = ( RA.Anschrift.Telefon.Trim() + " M: " + RA.Anschrift.Mobiltelefon.Trim() ).Trim();
          UIDNR = RA.UID_Nr;
          Konto = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
        }
      }

      string Belegtext = "";

      string Belegnummertext = FirmenStammdaten.Konfigurationen.Formulartext( 101, kz.Sprache.Nummer ).Wert.Trim();

      string Auftragsnummertext = FirmenStammdaten.Konfigurationen.Formulartext( 106, kz.Sprache.Nummer ).Wert.Trim();
      string Auftragsdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 110, kz.Sprache.Nummer ).Wert.Trim();
      string Belegdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 103, kz.Sprache.Nummer ).Wert.Trim();
      string Wertstellungsdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 109, kz.Sprache.Nummer ).Wert.Trim();
      string Lieferdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 111, kz.Sprache.Nummer ).Wert.Trim();
      string Druckdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 112, kz.Sprache.Nummer ).Wert.Trim();
      string Bearbeitertext = FirmenStammdaten.Konfigurationen.Formulartext( 165, kz.Sprache.Nummer ).Wert.Trim();

      if( BKI[DAL.Konfiguration.BelegKonfigId.VerwaltungsID] )
        Belegtext = Belegtext + Belegnummertext + "\n" + kz.Verwaltungsnummer.ToString() + "\n";
      if( BKI[DAL.Konfiguration.BelegKonfigId.Auftragsnummer] )
        Belegtext = Belegtext + Auftragsnummertext + "\n" + kz.Auftragsdatum.ToShortDateString() + "\n";
      if( kz.ValutadatumJN )
        Belegtext = Belegtext + Wertstellungsdatumtext + "\n" + kz.Valutadatum.ToShortDateString() + "\n";

      // Delivery date logic as in the confirmation, but without the Teilprojekt check.
      if( BKI[DAL.Konfiguration.BelegKonfigId.Lieferdatum] )
      {
        if( BKI[DAL.Konfiguration.BelegKonfigId.Lieferdatum_NichtLKWDATUM] )
        {
          Belegtext = Belegtext + Lieferdatumtext + "\n" + kz.Lieferdatum.ToShortDateString() + "\n";
        }
        else
        {
          string Kalenderwoche = FirmenStammdaten.Konfigurationen.Formulartext( 180, kz.Sprache.Nummer ).Wert.Trim();
          if( Kalenderwoche.Length > 0 )
            Kalenderwoche = Kalenderwoche + " ";

          System.Globalization.GregorianCalendar gcal = new System.Globalization.GregorianCalendar();
          DateTime dt = kz.Lieferdatum;

          int KW = gcal.GetWeekOfYear( dt, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday );

          if( KW > 52 )
          {
            DateTime dtNaechsteWoche = dt.AddDays( 7 );
            int _KW = gcal.GetWeekOfYear( dtNaechsteWoche, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday );

            if( _KW == 2 )
            {
              KW = 1;
            }
          }
          if( KW == 1 && dt.Month == 12 )
          {
            int jahr = dt.Year + 1;
            Belegtext = Belegtext + Lieferdatumtext + "\n" + Kalenderwoche + KW.ToString() + "/" + jahr.ToString() + "\n";
          }
          else
          {
            Belegtext = Belegtext + Lieferdatumtext + "\n" + Kalenderwoche + KW.ToString() + "/" + dt.Year.ToString() + "\n";
          }
        }
      }

      // Falls back to the customer number; a contact number of 0 prints the customer number
      // instead.
      if( RechnungsanschriftKdNr < 1 )
        RechnungsanschriftKdNr = kz.Kunde.Nummer;

      // The print date line shows Belegdatum, which EinzelRechnungErstellen may have set to the
      // delivery date.
      Belegtext = Belegtext + Druckdatumtext + "\n" + Belegdatum.ToShortDateString() + "\n";
      // The label from form text 103 precedes the recipient's customer number, as the customer
      // number lines do in the other builders.
      Belegtext = Belegtext + Belegdatumtext + "\n" + RechnungsanschriftKdNr.ToString() + "\n";

      if( ProjektKonstanten.IndexOf( "MIBEDOR" ) != -1 )
      {
        //Telefonnummer im Feld Bearbeiter kommt vom Ansprechpartner
        if( BKI[DAL.Konfiguration.BelegKonfigId.TelefonVertreter] )
        {
          Belegtext = Belegtext + kz.Kunde.Telefon + "\n \n";
          Belegtext = Belegtext + kz.Kunde.Mobiltelefon + "\n ";
        }
        Kontakttext = "";
      }

      if( kz.Bearbeiter.Trim() != "" )
        Belegtext = Belegtext + Bearbeitertext + "\n" + kz.Bearbeiter.Trim() + "\n";

      // A gross of zero or below selects the credit note text from the Gutschrift form type. Only
      // under the SELSATRO marker is it combined with the common text; otherwise it is used alone.
      string Zusatztext = "";
      if( BruttoAuftragswert( Berechnungsgrundlage.Liefermenge ) > 0 )
      {
        string Zusziteext = FirmenStammdaten.Konfigurationen.Formulartext( DAL.Konfiguration.Belegart.Rechnung, kz.Sprache.Nummer ).Wert;
        Zusatztext = GetCommonZusatztext( BKI, Zusziteext );
      }
      else
      {
        if( ProjektKonstanten.IndexOf( "SELSATRO" ) != -1 )
        {
          string gutschriftZusatztext = FirmenStammdaten.Konfigurationen.Formulartext( DAL.Konfiguration.Belegart.Gutschrift, kz.Sprache.Nummer ).Wert;
          Zusatztext = GetCommonZusatztext( BKI, gutschriftZusatztext );
        }
        else
        {
          Zusatztext = FirmenStammdaten.Konfigurationen.Formulartext( DAL.Konfiguration.Belegart.Gutschrift, kz.Sprache.Nummer ).Wert;
        }
      }

      // Tax and total printing are always switched on for invoices.
      bool USTDruckenJN = true;
      bool Summeendruck = true;
      string USTValuestring = "";
      string BruttoValuestring = "";
      foreach( USTPosition ust in USTPositionen( Berechnungsgrundlage.Liefermenge ) )
        USTValuestring = USTValuestring + Math.Abs( ust.Netto ).ToString() + "\n" + Math.Abs( ust.Umsatzsteuer ).ToString() + "\n";
      System.Collections.SortedList BruttoList = BruttoAuftragswerte( Berechnungsgrundlage.Liefermenge );
      foreach( string s in BruttoList.Keys )
        BruttoValuestring = BruttoValuestring + s + "\n" + Math.Abs( (double)BruttoList[s] ).ToString() + "\n";

      Kopfzeile.GetCommonBelegInfo( FirmenStammdaten, kz.Sprache.Nummer,
        out Kopftext, out Kopftextzeilen, out AdressfeldLeerzeilen, out AdressfeldEinzug );

      string Fusszeile = "";
      if( BKI[DAL.Konfiguration.BelegKonfigId.TelefonVertreter] && ( Kontakttext != "" ) )
      {
        Fusszeile += ( FirmenStammdaten.Konfigurationen.Formulartext( 179, kz.Sprache.Nummer ).Wert.Trim() + " " + Kontakttext ).Trim();
      }

      if( kz.VertreterAndruckenJN )
      {
        //Vertreter-Daten laden
        DAL.Kontakte.Kontakt KontaktV = new DAL.Kontakte.Kontakt( FirmenStammdaten );
        KontaktV.Refresh( kz.Kunde.Nummer, DAL.Common.DBAL.FetchDirection.Equal );

        if( ( KontaktV.Kundenzusatzdaten.Vertreter1 != null ) && ( KontaktV.Kundenzusatzdaten.Vertreter1.Nummer != 0 ) )
        {
          if( Fusszeile.Trim() != "" ) Fusszeile += "\n";
          Fusszeile = Fusszeile + FirmenStammdaten.Konfigurationen.Formulartext( 160, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Vorname + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Zuname;
          if( KontaktV.Kundenzusatzdaten.Vertreter1.Telefon.Trim() != "" )
          {
            Fusszeile = Fusszeile + "  " + FirmenStammdaten.Konfigurationen.Formulartext( 161, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Telefon;
          }
          if( KontaktV.Kundenzusatzdaten.Vertreter1.Fax.Trim() != "" )
          {
            Fusszeile = Fusszeile + "  " + FirmenStammdaten.Konfigurationen.Formulartext( 162, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Fax;
          }
        }
      }

      if( kz.Einleitungstext.Trim() != "" )
      {
        if( Fusszeile.Trim() == "" )
          Fusszeile = kz.Einleitungstext;
        else
          Fusszeile = Fusszeile + "\n" + kz.Einleitungstext;
      }

      // UIDNR goes into the slot that the other documents fill with their REMatchCode variable.
      DAL.Auftrag.DBAL.CreateBelegCommand cb = new DAL.Auftrag.DBAL.CreateBelegCommand( FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen,
        kz.Auftragsart, DAL.Konfiguration.Belegart.Rechnung, kz.Verwaltungsnummer, Belegnummer, Belegdatum, Konto, RechnungsempfängerText,
        Zusatztext, Belegtext, Kopftextzeilen, LeerzeilenZwischenPositionen, AdressfeldLeerzeilen, AdressfeldEinzug, USTDruckenJN,
        Kopftext, BruttoAuftragswert( Berechnungsgrundlage.Liefermenge ), kz.Auftragsrabatt, USTBetrag( Berechnungsgrundlage.Liefermenge ),
        new DAL.Konstanten.WährungsView( kz.Währung ).Hauptwährung, kz.Umsatzsteuerbefreiungstext.Wert, USTValuestring, BruttoValuestring,
        PositionszeilenXml, UIDNR, Fusszeile, FirmenStammdaten, kz.Sprache.Nummer, kz.BN_Preis, kz.Auftragsart.Nummer, kz.Rechnungsart.Nummer, Summeendruck );

      return (Guid)cb.ExecuteScalar();
    }

    /// <summary>
    /// Overload that dates the collective invoice today.
    /// </summary>
    private static Guid Create_Sammelrechnung( ref int Belegnummer, System.Collections.ArrayList Kopfzeilen, int Rechnungsart )
    {
      return Create_Sammelrechnung( ref Belegnummer, Kopfzeilen, Rechnungsart, DateTime.Today );
    }

    /// <summary>
    /// Builds one invoice document for several headers. Address, language, configuration, currency
    /// and discount come from the first header in the list; amounts, tax lines and positions are
    /// merged from all. Rechnungsart 2 condenses equal positions and lists the delivery dates.
    /// Other values keep every position and stamp it with its delivery note number and date.
    /// </summary>
    private static Guid Create_Sammelrechnung( ref int Belegnummer, System.Collections.ArrayList Kopfzeilen, int Rechnungsart, DateTime Belegdatum )
    {
      // An empty list throws here, and every element must be an AuftragKopfzeile.
      AuftragKopfzeile firstKopfzeile = (AuftragKopfzeile)Kopfzeilen[0];
      KopfzeileItem kz = (KopfzeileItem)firstKopfzeile;
      DAL.Stammdaten.FirmenStammdaten FirmenStammdaten = firstKopfzeile.FirmenStammdaten;

      // A zero number draws the next invoice number; the ref passes it back to
      // MonatsrechnungErstellen.
      if( Belegnummer == 0 )
        Belegnummer = GetBelegnummer( FirmenStammdaten, DAL.Konfiguration.Belegart.Rechnung );

      DAL.Konfiguration.BelegKonfigurationItemView BKI = FirmenStammdaten.Konfigurationen.Rechnung( kz.Auftragsart );

      string ProjektKonstanten = FirmenStammdaten.Projektschalter( DAL.Konstanten.ProjektschalterID.AllgemeinePorjektsKonstanten );

      string Konto = "";
      string RechnungsempfängerText = "";
      string Kontakttext = "";
      string Lieferdatumtext = "";
      int RechnungsanschriftKdNr = -1;

      string UIDNR = "";

      if( kz.Umsatzsteuerbefreiungstext.Nummer != 2 )
        UIDNR = kz.UID_Nr;

      if( kz.RechnungsanschriftID != Guid.Empty ) //gibt es eine Rechnungsanschrift außerhalb vom Kontakt
      {
        if( kz.RechnungsanschriftID != kz.Kunde.ID )  //ist die Rechnungsanschrift vom Kontakt verschieden?
        {
          DAL.Kontakte.Kontakt Kontakt = new DAL.Kontakte.Kontakt( FirmenStammdaten );
          Kontakt.Refresh( kz.RechnungsanschriftID );
          DAL.Kontakte.KontakteItem kontakt = Kontakt;
          RechnungsempfängerText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kontakt.Anrede, kontakt.Zuname, kontakt.Vorname, kontakt.Name2, kontakt.Name3,
            kontakt.Strasse, kontakt.Land, kontakt.PLZ, kontakt.Ort, kz.Sprache.Nummer );
          RechnungsanschriftKdNr = kontakt.Kontaktnummer;
          Kontakttext = ( kontakt.Telefon.Trim() + " M: " + kontakt.Mobiltelefon.Trim() ).Trim();
          UIDNR = Kontakt.Kundenzusatzdaten.UID_NR;
          Konto = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
        }
        else
        {
          RechnungsempfängerText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
          RechnungsanschriftKdNr = kz.Kunde.Nummer;
          Kontakttext = ( kz.Kunde.Telefon.Trim() + " M: " + kz.Kunde.Mobiltelefon.Trim() ).Trim();
        }
      }
      else
      {
        DAL.Rechnungsanschriften.Rechnungsanschriften RI = new DAL.Rechnungsanschriften.Rechnungsanschriften( FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen );
        if( kz.Rechnungsempfänger.ID != Guid.Empty )
          RI.Refresh( kz.Rechnungsempfänger.ID );

        if( RI.Empty )
        {
          RechnungsempfängerText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
          RechnungsanschriftKdNr = kz.Kunde.Nummer;
          Kontakttext = ( kz.Kunde.Telefon.Trim() + " M: " + kz.Kunde.Mobiltelefon.Trim() ).Trim();
        }
        else
        {
          DAL.Rechnungsanschriften.RechnungsanschriftenItem ri = RI;
          RechnungsempfängerText = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", ri.Anrede, ri.Zuname, ri.Vorname, ri.Name2, ri.Name3, ri.Strasse, ri.Land, ri.PLZ, ri.Ort, kz.Sprache.Nummer );
          RechnungsanschriftKdNr = ri.Anschrift.Nummer;
          Kontakttext = ( ri.Anschrift.Telefon.Trim() + " M: " + ri.Anschrift.Mobiltelefon.Trim() ).Trim();
          UIDNR = ri.UID_Nr;
          Konto = Kopfzeile.SetupAnschrift( FirmenStammdaten, "", kz.Anrede, kz.Zuname, kz.Vorname, kz.Name2, kz.Name3,
            kz.Strasse, kz.Land, kz.PLZ, kz.Ort, kz.Sprache.Nummer );
        }
      }

      string Belegtext = "";

      string Belegdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 103, kz.Sprache.Nummer ).Wert.Trim();
      string Druckdatumtext = FirmenStammdaten.Konfigurationen.Formulartext( 112, kz.Sprache.Nummer ).Wert.Trim();
      string Bearbeitertext = FirmenStammdaten.Konfigurationen.Formulartext( 165, kz.Sprache.Nummer ).Wert.Trim();

      if( RechnungsanschriftKdNr < 1 )
        RechnungsanschriftKdNr = kz.Kunde.Nummer;

      // Unlike a single invoice, there are no Verwaltungsnummer, order date, Valuta or delivery
      // date lines. Delivery dates reach the command separately as Lieferdatumtext.
      Belegtext = Belegtext + Druckdatumtext + "\n" + Belegdatum.ToShortDateString() + "\n";
      Belegtext = Belegtext + Belegdatumtext + "\n" + RechnungsanschriftKdNr.ToString() + "\n";

      if( ProjektKonstanten.IndexOf( "MIBEDOR" ) != -1 )
      {
        //Telefonnummer im Feld Bearbeiter kommt vom Ansprechpartner
        if( BKI[DAL.Konfiguration.BelegKonfigId.TelefonVertreter] )
        {
          Belegtext = Belegtext + kz.Kunde.Telefon + "\n \n";
          Belegtext = Belegtext + kz.Kunde.Mobiltelefon + "\n ";
        }
        Kontakttext = "";
      }

      if( kz.Bearbeiter.Trim() != "" )
        Belegtext = Belegtext + Bearbeitertext + "\n" + kz.Bearbeiter.Trim() + "\n";

      bool USTDruckenJN = true;
      bool Summeendruck = true;
      double AdressfeldLeerzeilen = 0;
      double AdressfeldEinzug = 0;
      double Kopftextzeilen = 0;
      string Kopftext = "";
      Kopfzeile.GetCommonBelegInfo( FirmenStammdaten, kz.Sprache.Nummer,
        out Kopftext, out Kopftextzeilen, out AdressfeldLeerzeilen, out AdressfeldEinzug );
      // Totals across all headers, used as the document's gross and tax in place of a single
      // header's values.
      double MonatsrechnungBruttoSumme = 0;
      double MonatsrechnungUSTSumme = 0;
      string Zusatztext = "";

      // netto sums net per Umsatzsteuer key; brutto sums gross per key in sorted order. The two
      // Hashtables keyed by position item hold the ordered and delivered quantities for each line
      // in MonatspositionList.
      System.Collections.Hashtable netto = new System.Collections.Hashtable();
      System.Collections.SortedList brutto = new System.Collections.SortedList();
      System.Collections.ArrayList MonatspositionList = new System.Collections.ArrayList();

      System.Collections.Hashtable Monatsmengen = new System.Collections.Hashtable();

      System.Collections.Hashtable LSmengen = new System.Collections.Hashtable();       //für monatsrechnung, mengen für die zugehörigen positionen!

      foreach( AuftragKopfzeile _kz in Kopfzeilen )
      {
        MonatsrechnungBruttoSumme += _kz.BruttoAuftragswert( Berechnungsgrundlage.Liefermenge );
        MonatsrechnungUSTSumme += _kz.USTBetrag( Berechnungsgrundlage.Liefermenge );

        foreach( USTPosition ust in _kz.USTPositionen( Berechnungsgrundlage.Liefermenge ) )
        {
          // Example: headers with Netto 100 and 50 under the same key 20 leave netto[20] = 150.
          if( !netto.ContainsKey( ust.Umsatzsteuer ) )
            netto.Add( ust.Umsatzsteuer, 0.0 );
          netto[ust.Umsatzsteuer] = (double)netto[ust.Umsatzsteuer] + ust.Netto;
        }

        System.Collections.SortedList BruttoValuestringSL = _kz.BruttoAuftragswerte( Berechnungsgrundlage.Liefermenge );
        // Keys must be strings, as the cast when building BruttoValuestring requires.
        foreach( System.Collections.DictionaryEntry de in _kz.BruttoAuftragswerte( Berechnungsgrundlage.Liefermenge ) )
        {
          if( !brutto.ContainsKey( de.Key ) )
            brutto.Add( de.Key, 0.0 );
          brutto[de.Key] = (double)brutto[de.Key] + (double)de.Value;
        }

        if( Rechnungsart == 2 )
        {
          KopfzeileItem kzextitem = (KopfzeileItem)_kz;

          if( kzextitem != null )
          {
            // Delivery dates are formatted dd.MM.yy and added once each with a leading ', '; the
            // first two characters are cut after the loop.
            string monat = ( kzextitem.Lieferdatum.ToString( "dd.MM.yy" ) );
            if( Lieferdatumtext.IndexOf( monat ) == -1 ) { Lieferdatumtext = Lieferdatumtext + ", " + monat; }
          }

          foreach( PositionszeileItem posi in _kz.PositionszeileList )
          {
            bool add_this_posi = false;

            // A position merges into an earlier line when ArtikelnummerDB, Text and Preis match,
            // the earlier line's Liefermenge is not negative, and both discounts match. Example:
            // two headers with the same article at 2.50 and quantities 3 and 4 yield one line with
            // 7.
            foreach( PositionszeileItem exkz_posi in MonatspositionList )
            {
              if( exkz_posi.Artikel.ArtikelnummerDB == posi.Artikel.ArtikelnummerDB & exkz_posi.Text == posi.Text & exkz_posi.Preis == posi.Preis )
              {
                // An earlier line with negative Liefermenge never takes further merges.
                if( exkz_posi.Liefermenge >= 0 )
                {
                  if( exkz_posi.Konditionenrabatt == posi.Konditionenrabatt & exkz_posi.Sonderrabatt == posi.Sonderrabatt )
                  {
                    add_this_posi = true;
                    // Summed quantities go into the dictionaries. The earlier position item's own
                    // Bestellmenge and Liefermenge stay unchanged.
                    Monatsmengen[exkz_posi] = (double)Monatsmengen[exkz_posi] + posi.Bestellmenge;
                    LSmengen[exkz_posi] = (double)LSmengen[exkz_posi] + posi.Liefermenge;
                    break;
                  }
                }
              }
            }
            // No match: this position starts a new line with its own quantities.
            if( add_this_posi == false )
            {
              Monatsmengen[posi] = posi.Bestellmenge;
              LSmengen[posi] = posi.Liefermenge;
              MonatspositionList.Add( posi );
            }
          }
        }
        else
        {
          foreach( PositionszeileItem posi in _kz.PositionszeileList )
          {
            // Without merging, each position is stamped in place with its header's delivery note
            // number and date, which the XML below prints per line.
            posi.Lieferscheinnummer = ( (KopfzeileItem)_kz ).Lieferscheinnummer;
            posi.Lieferscheindatum = ( (KopfzeileItem)_kz ).Lieferdatum;
            Monatsmengen[posi] = posi.Bestellmenge;
            LSmengen[posi] = posi.Liefermenge;
            MonatspositionList.Add( posi );
          }
        }
      }

      // Drops the leading ', ' of the first date, so ', A, B' becomes 'A, B'.
      if( Lieferdatumtext.Length > 2 )
        Lieferdatumtext = Lieferdatumtext.Substring( 2 );

      // Position XML from the merged lines and their summed quantities, rendered in the first
      // header's language.
      System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
      xd.LoadXml( "<Root/>" );
      foreach( PositionszeileItem pos in MonatspositionList )
      {
        Kopfzeile.SetupSammelrechnungPositionszeileXML( xd, pos, (double)Monatsmengen[pos], (double)LSmengen[pos],
          DAL.Konfiguration.Belegart.Rechnung, Berechnungsgrundlage.Liefermenge,
          FirmenStammdaten, pos.Lieferscheinnummer, pos.Lieferscheindatum, kz.Sprache );
      }

      string USTValuestring = "";
      string BruttoValuestring = "";
      // netto is a Hashtable, so the order of tax lines is unspecified; brutto is a SortedList and
      // comes out in key order.
      foreach( System.Collections.DictionaryEntry de in netto )
        USTValuestring = USTValuestring + Math.Abs( (double)de.Value ).ToString() + "\n" + Math.Abs( (double)de.Key ).ToString() + "\n";
      foreach( System.Collections.DictionaryEntry de in brutto )
        BruttoValuestring = BruttoValuestring + (string)de.Key + "\n" + Math.Abs( (double)de.Value ).ToString() + "\n";
      int LeerzeilenZwischenPositionen = BKI.LeerzeilenZwischenPositionen;
      string PositionszeilenXml = xd.InnerXml;

      // Same invoice versus credit note text choice as Create_Rechnung, decided by the summed
      // gross.
      if( MonatsrechnungBruttoSumme > 0 )
      {
        string _Zusatztext = FirmenStammdaten.Konfigurationen.Formulartext( DAL.Konfiguration.Belegart.Rechnung, kz.Sprache.Nummer ).Wert;
        // GetCommonZusatztext is an instance method, so this static method runs it on the first
        // header.
        Zusatztext = firstKopfzeile.GetCommonZusatztext( BKI, _Zusatztext );
      }
      else
      {
        if( ProjektKonstanten.IndexOf( "SELSATRO" ) != -1 )
        {
          string _Zusatztext = FirmenStammdaten.Konfigurationen.Formulartext( DAL.Konfiguration.Belegart.Gutschrift, kz.Sprache.Nummer ).Wert;
          Zusatztext = firstKopfzeile.GetCommonZusatztext( BKI, _Zusatztext );
        }
        else
        {
          Zusatztext = FirmenStammdaten.Konfigurationen.Formulartext( DAL.Konfiguration.Belegart.Gutschrift, kz.Sprache.Nummer ).Wert;
        }
      }

      string Fusszeile = "";
      if( BKI[DAL.Konfiguration.BelegKonfigId.TelefonVertreter] && ( Kontakttext != "" ) )
      {
        Fusszeile += ( FirmenStammdaten.Konfigurationen.Formulartext( 179, kz.Sprache.Nummer ).Wert.Trim() + " " + Kontakttext ).Trim();
      }

      if( kz.VertreterAndruckenJN )
      {
        //Vertreter-Daten laden
        DAL.Kontakte.Kontakt KontaktV = new DAL.Kontakte.Kontakt( FirmenStammdaten );
        KontaktV.Refresh( kz.Kunde.Nummer, DAL.Common.DBAL.FetchDirection.Equal );

        if( ( KontaktV.Kundenzusatzdaten.Vertreter1 != null ) && ( KontaktV.Kundenzusatzdaten.Vertreter1.Nummer != 0 ) )
        {
          if( Fusszeile.Trim() != "" ) Fusszeile += "\n";
          Fusszeile = Fusszeile + FirmenStammdaten.Konfigurationen.Formulartext( 160, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Vorname + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Zuname;
          if( KontaktV.Kundenzusatzdaten.Vertreter1.Telefon.Trim() != "" )
          {
            Fusszeile = Fusszeile + "  " + FirmenStammdaten.Konfigurationen.Formulartext( 161, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Telefon;
          }
          if( KontaktV.Kundenzusatzdaten.Vertreter1.Fax.Trim() != "" )
          {
            Fusszeile = Fusszeile + "  " + FirmenStammdaten.Konfigurationen.Formulartext( 162, kz.Sprache.Nummer ).Wert.Trim() + " " + KontaktV.Kundenzusatzdaten.Vertreter1.Fax;
          }
        }
      }

      if( kz.Einleitungstext.Trim() != "" )
      {
        if( Fusszeile.Trim() == "" )
          Fusszeile = kz.Einleitungstext;
        else
          Fusszeile = Fusszeile + "\n" + kz.Einleitungstext;
      }

      // CreateSammelBelegCommand takes the summed gross and tax, plus Lieferdatumtext. The
      // Verwaltungsnummer, Auftragsrabatt, currency and type numbers are the first header's.
      DAL.Auftrag.DBAL.CreateSammelBelegCommand cb = new DAL.Auftrag.DBAL.CreateSammelBelegCommand( FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen,
        kz.Auftragsart, DAL.Konfiguration.Belegart.Rechnung, kz.Verwaltungsnummer, Belegnummer, Belegdatum, Konto, RechnungsempfängerText, Zusatztext,
        Belegtext, Kopftextzeilen, LeerzeilenZwischenPositionen, AdressfeldLeerzeilen, AdressfeldEinzug, USTDruckenJN,
        Kopftext, MonatsrechnungBruttoSumme, kz.Auftragsrabatt, MonatsrechnungUSTSumme,
        new DAL.Konstanten.WährungsView( kz.Währung ).Hauptwährung, kz.Umsatzsteuerbefreiungstext.Wert, USTValuestring, BruttoValuestring,
        PositionszeilenXml, UIDNR, Fusszeile, FirmenStammdaten, kz.Sprache.Nummer, kz.BN_Preis, kz.Auftragsart.Nummer, kz.Rechnungsart.Nummer, Lieferdatumtext, Summeendruck );
      return (Guid)cb.ExecuteScalar();
    }

    /// <summary>
    /// Saving draws a Verwaltungsnummer from the order range when it is still 0, so a header saved
    /// here gets one before base.Update runs. Empty headers are not saved.
    /// </summary>
    public override void Update()
    {
      if( Empty )
        return;
      KopfzeileItem kz = (KopfzeileItem)this;
      if( kz.Verwaltungsnummer == 0 )
      {
        int Verwaltungsnummer = 0;
        Verwaltungsnummer = GetBelegnummer( FirmenStammdaten, DAL.Konfiguration.Belegart.Auftrag );
        kz.Verwaltungsnummer = Verwaltungsnummer;
      }
      base.Update();
    }

    /// <summary>
    /// Replaces this header with a copy of another one. Clear runs first, so an empty source leaves
    /// this object cleared. Copy creates the new header as kind AuftragOhnePositionen with the
    /// given compress flag. Refresh then reloads this object by the copy's Verwaltungsnummer.
    /// </summary>
    public void New( Kopfzeile kz, bool CompressPositions, DAL.Stammdaten.FirmenStammdaten FirmenStammdaten )
    {
      Clear();
      if( kz.Empty ) // keine sinnvolle Eingabe möglich 
        return;

      DAL.Kontakte.KontakteItemView ki = ( (KopfzeileItem)kz ).Kunde;

      KopfzeileItemView kzitemview = kz.Copy( ki, DAL.Common.Kopfzeilenart.AuftragOhnePositionen, CompressPositions, FirmenStammdaten );

      Refresh( kzitemview.Verwaltungsnummer, FirmenStammdaten.Konstanten );
    }
  }
}
