/*
 * Creates a printed Angebot document from an order header and returns the ID of the new document
 * row. AngebotErstellen checks the header status and fills in the offer number. Create_Angebot
 * then builds each text block of the document and writes them as one row through
 * CreateBelegCommand. The texts come from the header fields, the linked contact or billing
 * address, the form texts for the header's language, and the offer configuration for the order
 * type. After creation the status is raised to printed, and a header that is already stored is
 * saved through Update, which first draws a management number if none is set.
 */
namespace DAL.Auftrag
{
	using System;

	using DAL.Konfiguration;
	using DAL.Stammdaten;
	using DAL.Konstanten;
	using DAL.Common;
	using DAL.Common.DBAL;
	using DAL.Auftrag.DBAL;
	using DAL.Kontakte;
	using DAL.Rechnungsanschriften;



	/// <summary>
	/// Summary description for AngebotKopfzeile.
	/// </summary>
	public class AngebotKopfzeile : Kopfzeile
	{

		/// <summary>
		/// VomArchiv selects the archive header kind instead of the live offer kind; nothing else
		/// changes here.
		/// </summary>
		public AngebotKopfzeile(FirmenStammdaten FirmenStammdaten, bool VomArchiv) : base(FirmenStammdaten, VomArchiv ? Kopfzeilenart.ArchivAngebot : Kopfzeilenart.Angebot)
		{
		}

		public Guid AngebotErstellen(bool bMitPreis, bool bMitSumme)
		{
			// An empty header returns Guid.Empty, the same value as a refused call, so a caller
			// cannot tell the two cases apart from the result.
			if (this.Empty) return Guid.Empty;
            KopfzeileItem ktzi = this;

			// Once the status number has reached the printed-offer status, no document is created,
			// so calling this a second time does not produce a duplicate.
			if (ktzi.Status.Nummer >= FirmenStammdaten.Programmsteuerkonstanten.Angebot_gedruckt.Nummer)
				return Guid.Empty;

			// Zero means no offer number yet, so the management number is used as the printed
			// number; a non-zero number set earlier is kept.
			if (ktzi.Angebotsnummer == 0)
				ktzi.Angebotsnummer = ktzi.Verwaltungsnummer;

			Guid ID = this.Create_Angebot(bMitPreis, bMitSumme);

			if (ktzi.Status.Nummer < FirmenStammdaten.Programmsteuerkonstanten.Angebot_gedruckt.Nummer)
				ktzi.Status = FirmenStammdaten.Programmsteuerkonstanten.Angebot_gedruckt;

			// Only a header that is already stored is written back here; for a New header the
			// raised status and the offer number stay on the in-memory object.
			if (ktzi.ItemState != DALItemState.New)
				this.Update();

			return ID;
		}

		private Guid Create_Angebot(bool MitPreis, bool MitSumme)
		{
            KopfzeileItem ktzi = this;
            double dTextOben, ETextKlein, dBrutto;
		    string Waehrung;

            // The offer configuration depends on the order type; it supplies the blank lines
            // between positions and the flag that moves the phone number.
            BelegKonfigurationItemView bkv = FirmenStammdaten.Konfigurationen.Angebot(ktzi.Auftragsart);

            int Nummer = ktzi.Angebotsnummer;
			int iParagrafLeerzeilen = bkv.LeerzeilenZwischenPositionen;

			// Positionszeilen XML aufbereiten
			string PositionszeilenXML = this.GetPositionszeilenXML(Belegart.Angebot, Berechnungsgrundlage.Liefermenge, ktzi.Sprache);
            
			// Adresse mit etwaigem Briefkopf aufbereiten

		    string Rcpt = "";

		    // Stays empty unless the recipient differs from the header's own address; in that case
		    // it carries the header address as a second address block.
		    string Anschriftblockmonteur = "";
		    string Anschriftblocktelefon;
			// The recipient comes from one of three sources: a contact chosen by
			// RechnungsanschriftID, the header address itself when that ID is the customer's, or
			// the invoice recipient's billing-address record.
			if (ktzi.RechnungsanschriftID != Guid.Empty)
			{
				// spezielle Anschrift
				if (ktzi.RechnungsanschriftID != ktzi.Kunde.ID)
				{
					DAL.Kontakte.Kontakt tmpKontakt = new DAL.Kontakte.Kontakt(FirmenStammdaten);
					tmpKontakt.Refresh(ktzi.RechnungsanschriftID);
                    KontakteItem tmpKontaktItem = tmpKontakt;
                    Rcpt = SetupAnschrift(FirmenStammdaten, "", tmpKontaktItem.Anrede, tmpKontaktItem.Zuname, tmpKontaktItem.Vorname,
								  tmpKontaktItem.Name2, tmpKontaktItem.Name3, tmpKontaktItem.Strasse, tmpKontaktItem.Land, tmpKontaktItem.PLZ, tmpKontaktItem.Ort, ktzi.Sprache.Nummer);

					Anschriftblockmonteur = SetupAnschrift(FirmenStammdaten, "", ktzi.Anrede, ktzi.Zuname, ktzi.Vorname, ktzi.Name2, ktzi.Name3, ktzi.Strasse, ktzi.Land, ktzi.PLZ, ktzi.Ort, ktzi.Sprache.Nummer);
					// The trimmed parts are joined with the mobile marker, so when both numbers
					// are empty the result is "M:" rather than empty, and it still passes the
					// non-empty check further down.
					Anschriftblocktelefon = (tmpKontaktItem.Telefon.Trim() + " M: " + tmpKontaktItem.Mobiltelefon.Trim()).Trim();
				}
				else
				{
					Rcpt = SetupAnschrift(FirmenStammdaten, "", ktzi.Anrede, ktzi.Zuname, ktzi.Vorname, ktzi.Name2, ktzi.Name3, ktzi.Strasse, ktzi.Land, ktzi.PLZ, ktzi.Ort, ktzi.Sprache.Nummer);
					Anschriftblocktelefon = (ktzi.Kunde.Telefon.Trim() + " M: " + ktzi.Kunde.Mobiltelefon.Trim()).Trim();
				}
			}
			else
			{
				Rechnungsanschriften ktzrcpt = new Rechnungsanschriften(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen);
				// Without an invoice recipient ID nothing is loaded, so ktzrcpt stays empty and
				// the header's customer address is used below.
				if (ktzi.Rechnungsempfänger.ID != Guid.Empty) ktzrcpt.Refresh(ktzi.Rechnungsempfänger.ID);

				if (ktzrcpt.Empty) // kunde
				{
					Rcpt = SetupAnschrift(FirmenStammdaten, "", ktzi.Anrede, ktzi.Zuname, ktzi.Vorname, ktzi.Name2, ktzi.Name3, ktzi.Strasse, ktzi.Land, ktzi.PLZ, ktzi.Ort, ktzi.Sprache.Nummer);
					Anschriftblocktelefon = (ktzi.Kunde.Telefon.Trim() + " M: " + ktzi.Kunde.Mobiltelefon.Trim()).Trim();
				}
				else // rechnungsanschrift
				{
					RechnungsanschriftenItem tmpKontaktItem = ktzrcpt;
					Rcpt = SetupAnschrift(FirmenStammdaten, "", tmpKontaktItem.Anrede, tmpKontaktItem.Zuname, tmpKontaktItem.Vorname,
						tmpKontaktItem.Name2, tmpKontaktItem.Name3, tmpKontaktItem.Strasse, tmpKontaktItem.Land, tmpKontaktItem.PLZ, tmpKontaktItem.Ort, ktzi.Sprache.Nummer);
					Anschriftblocktelefon = (tmpKontaktItem.Anschrift.Telefon.Trim() + " M: " + tmpKontaktItem.Anschrift.Mobiltelefon.Trim()).Trim();
					Anschriftblockmonteur = SetupAnschrift(FirmenStammdaten, "", ktzi.Anrede, ktzi.Zuname, ktzi.Vorname, ktzi.Name2, ktzi.Name3, ktzi.Strasse, ktzi.Land, ktzi.PLZ, ktzi.Ort, ktzi.Sprache.Nummer);
				}
			}

		    string Senders = "";
		    // Form texts are looked up by number in the header's language and trimmed; they label
		    // the lines of the sender block.
		    string Anschdatum = FirmenStammdaten.Konfigurationen.Formulartext(107, ktzi.Sprache.Nummer).Wert.Trim();
            string Anschnummer = FirmenStammdaten.Konfigurationen.Formulartext(103, ktzi.Sprache.Nummer).Wert.Trim();
            string Anschbear = FirmenStammdaten.Konfigurationen.Formulartext(165, ktzi.Sprache.Nummer).Wert.Trim();

			// The sender block is label/value pairs, one item per line: date label, offer date,
			// number label, customer number.
			Senders = Senders + Anschdatum + "\n" + ktzi.Angebotsdatum.ToShortDateString() + "\n" + Anschnummer + "\n" + ktzi.Kunde.Nummer + "\n";
			string Projektschalterrechnung = FirmenStammdaten.Projektschalter(ProjektschalterID.Rechnungsbelegtext_aus_der_Lieferung);

			// When the project switch text contains this marker, the customer's phone and mobile
			// go into the sender block if configured, and the phone for the intro text is cleared
			// so it is not printed twice.
			if (Projektschalterrechnung.IndexOf("MIBEDOR") != -1)
			{
				if (bkv[BelegKonfigId.TelefonErsetztVertreter]) 
				{
                    Senders = Senders + ktzi.Kunde.Telefon + "\n \n";
                    Senders = Senders + ktzi.Kunde.Mobiltelefon + "\n ";
				}
				Anschriftblocktelefon = "";
			}


			if (ktzi.Bearbeiter.Trim() != "") Senders = Senders + Anschbear + "\n" + ktzi.Bearbeiter.Trim() + "\n";

			// Infoblock unten (t) aus Stammdaten und Konfigurationstabelle
			// ext und intext noch anhängen
		    string t = "";
		    string extInfoblock = FirmenStammdaten.Konfigurationen.Formulartext(Belegart.Angebot, ktzi.Sprache.Nummer).Wert;
            ZahlungsbedingungenItemView zahlbed = new ZahlungsbedingungenItemView(ktzi.Zahlungsbedingung);

            string Anschztg = FirmenStammdaten.Konfigurationen.Formulartext(122, ktzi.Sprache.Nummer).Wert.Trim();
                string Anschltg = FirmenStammdaten.Konfigurationen.Formulartext(123, ktzi.Sprache.Nummer).Wert.Trim();
            string Anschvsa = FirmenStammdaten.Konfigurationen.Formulartext(124, ktzi.Sprache.Nummer).Wert.Trim();
            string mwstbef = FirmenStammdaten.Konfigurationen.Formulartext(176, ktzi.Sprache.Nummer).Wert.Trim();
            string mwstbefe = FirmenStammdaten.Konfigurationen.Formulartext(177, ktzi.Sprache.Nummer).Wert.Trim();
			// A space is added only after a non-empty label, so an empty label does not put a
			// blank in front of the value.
			if (Anschztg != "") Anschztg += " ";
			if (Anschltg != "") Anschltg += " ";
            if (Anschvsa != "") Anschvsa += " ";

			// Each condition line is added only when its text is not blank, and each one starts
			// with a newline, which is why the first newline is removed afterwards.
			if (zahlbed.ToStringSprache(mwstbef,mwstbefe).Trim() != "") 
				t = t + "\n" + Anschztg + zahlbed.ToStringSprache(mwstbef, mwstbefe);
			if (ktzi.Lieferbedingung.Bezeichnung.Trim() != "") 
				t = t + "\n" + Anschltg + ktzi.Lieferbedingung.Bezeichnung;
			if (ktzi.Versandart.Bezeichnung.Trim() != "") 
				t = t + "\n" + Anschvsa + ktzi.Versandart.Bezeichnung;
			if (this.Bankverbindungstext.Trim() != "")
				t = t + "\n" + this.Bankverbindungstext;
			if (extInfoblock.Trim() != "") 
				t = t + "\n" + extInfoblock;

			// Löscht die führende Leerzeile am Anfang des Textes
			if (t.Length > 1)
				if (t.Substring(0,1) == "\n") 
					t = t.Substring(1);



		    string StrssatzUST = "" ;
			string StrbruttoAuftragswert = "";

			// For each tax rate, the net and tax amounts are added as two lines; Math.Abs drops
			// the sign, so a net of -100 prints as 100.
			foreach (USTPosition uSTPosition in this.USTPositionen(Berechnungsgrundlage.Liefermenge))
				StrssatzUST = StrssatzUST + Math.Abs(uSTPosition.Netto) + "\n" + Math.Abs(uSTPosition.Umsatzsteuer) + "\n";

			System.Collections.SortedList AW = this.BruttoAuftragswerte(Berechnungsgrundlage.Liefermenge);
			// SortedList returns its keys in sorted order; each value must be a boxed double, or
			// the cast throws.
			foreach(string key in AW.Keys)
				StrbruttoAuftragswert = StrbruttoAuftragswert + key + "\n" + Math.Abs((double) AW[key]) + "\n";

			// Common Dinge
			Kopfzeile.GetCommonBelegInfo(FirmenStammdaten, ktzi.Sprache.Nummer, out Waehrung, out dTextOben, out dBrutto, out ETextKlein);

			string UstIDNr = "";
			// The VAT ID is printed unless the exemption text number is 2.
			if (ktzi.Umsatzsteuerbefreiungstext.Nummer != 2) UstIDNr = ktzi.UID_Nr;

			// Eintexte
			string einleitungstext = "";

			// Intextchen fürn Monteur
            if (bkv[BelegKonfigId.TelefonErsetztVertreter] && Anschriftblocktelefon != "")
			{
				einleitungstext += (FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b179_IhrAnsprechpartner, ktzi.Sprache.Nummer).Wert.Trim() + " " + Anschriftblocktelefon).Trim();
			}

			// Intextchen vom Vertreter
			if (ktzi.VertreterAndruckenJN) 
			{
				DAL.Kontakte.Kontakt tmpk = new DAL.Kontakte.Kontakt(FirmenStammdaten);
				// Loads the customer's contact by customer number to reach its first
				// representative; only a representative with a non-zero number is printed.
				tmpk.Refresh(ktzi.Kunde.Nummer, FetchDirection.Equal);

                if (tmpk.Kundenzusatzdaten.Vertreter1 != null &&
					tmpk.Kundenzusatzdaten.Vertreter1.Nummer != 0)
				{
					// The newline only separates this from earlier text, so an empty intro gets no
					// leading blank line.
					if (einleitungstext.Trim() != "") einleitungstext += "\n";

					einleitungstext = einleitungstext + 
                        FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b160_IhrAnsprechpartner, ktzi.Sprache.Nummer).Wert.Trim() + " " + 
						tmpk.Kundenzusatzdaten.Vertreter1.Vorname + " " + tmpk.Kundenzusatzdaten.Vertreter1.Zuname;

					if (tmpk.Kundenzusatzdaten.Vertreter1.Telefon.Trim() != "")
					{
						einleitungstext = einleitungstext + "  " +
                            FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b161_Telefon, ktzi.Sprache.Nummer).Wert.Trim() + " " + tmpk.Kundenzusatzdaten.Vertreter1.Telefon;
					}

					if (tmpk.Kundenzusatzdaten.Vertreter1.Fax.Trim() != "")
					{
						einleitungstext = einleitungstext + "  " +
                            FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b162_Fax, ktzi.Sprache.Nummer).Wert.Trim() + " " + tmpk.Kundenzusatzdaten.Vertreter1.Fax;
					}
				}

			}

			// The header's own intro text comes last, after the phone and representative lines.
			if (ktzi.Einleitungstext.Trim() != "")
				if (einleitungstext.Trim() == "")
					einleitungstext = ktzi.Einleitungstext;
				else
					einleitungstext = einleitungstext + "\n" + ktzi.Einleitungstext;

			// Datenbankeintrag
            CreateBelegCommand cr = new CreateBelegCommand(FirmenStammdaten.Database.ServerConnection,
                                                          FirmenStammdaten.Tabellennamen,
														  ktzi.Auftragsart,
														  Belegart.Angebot,
														  ktzi.Verwaltungsnummer,
														  Nummer,
														  System.DateTime.Today,
														  Anschriftblockmonteur,
														  Rcpt,
														  t,
														  Senders,
														  dTextOben,
														  iParagrafLeerzeilen,
			                                              dBrutto,
			                                              ETextKlein,
														  MitPreis,
														  Waehrung,
														  this.BruttoAuftragswert(Berechnungsgrundlage.Liefermenge),
														  ktzi.Auftragsrabatt,
														  this.USTBetrag(Berechnungsgrundlage.Liefermenge),
														  new WährungsView(ktzi.Währung).Hauptwährung,
														  ktzi.Umsatzsteuerbefreiungstext.Wert,
														  StrssatzUST,
														  StrbruttoAuftragswert,
														  PositionszeilenXML,
														  UstIDNr,
														  einleitungstext,
														  FirmenStammdaten,
														  ktzi.Sprache.Nummer,
														  ktzi.BN_Preis,
														  ktzi.Auftragsart.Nummer,
														  ktzi.Rechnungsart.Nummer,
														  MitSumme);

			// ExecuteScalar returns the new row ID; the unboxing cast throws if the command
			// returns null or a value that is not a Guid.
			Guid id = (Guid) cr.ExecuteScalar();

			return id;
		}

		/// <summary>
		/// Before saving, draws a new management number from the offer sequence when none is set,
		/// so a stored header always leaves here with a number.
		/// </summary>
		public override void Update()
		{
			if (this.Empty) return;
            KopfzeileItem ti = this;

            if (ti.Verwaltungsnummer == 0)
			{
				int intNeueNummer = 0;
				intNeueNummer = GetBelegnummer(FirmenStammdaten, Belegart.Angebot);
				ti.Verwaltungsnummer = intNeueNummer;
			}

			base.Update();
		}





	}
}
