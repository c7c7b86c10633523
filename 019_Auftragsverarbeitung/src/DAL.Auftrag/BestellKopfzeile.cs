/*
 * Creates printed Bestellung documents (Belegart.BE) from an order header, following the same
 * steps as the offer variant. BestellungErstellen guards on the status and fills in the document
 * number. Create_Bestellung then builds and inserts the document, after which the status is raised
 * and a stored header is saved. Create_Bestellung builds the address, an information block with
 * dates, delivery week, phone and editor, and a lower block of conditions, several of them gated
 * by flags of the order configuration. Update assigns a management number from the BE sequence
 * when the header has none.
 */
namespace DAL.Auftrag
{
	using System;
	using System.Globalization;

	using DAL.Konfiguration;
	using DAL.Stammdaten;
	using DAL.Konstanten;
	using DAL.Common;
	using DAL.Common.DBAL;
	using DAL.Auftrag.DBAL;
	using DAL.Kontakte;

	/// <summary>
	/// Summary description for BestellKopfzeile.
	/// </summary>
	public class BestellKopfzeile : Kopfzeile
	{

		public BestellKopfzeile(FirmenStammdaten FirmenStammdaten) : base(FirmenStammdaten, Kopfzeilenart.Bestellung)
		{
		}

		public Guid BestellungErstellen()
		{
			if (this.Empty) return Guid.Empty;

            KopfzeileItem ktzi = this;

			// This is the same one-shot guard as for offers, checked against the
			// Bestellung-printed status.
			if (ktzi.Status.Nummer >= FirmenStammdaten.Programmsteuerkonstanten.Bestellung_gedruckt.Nummer)
				return Guid.Empty;

			// The document number is kept in Rechnungsnummer; a value of zero takes the management
			// number.
			if (ktzi.Rechnungsnummer == 0)
				ktzi.Rechnungsnummer = ktzi.Verwaltungsnummer;

			Guid ID = this.Create_Bestellung();

			if (ktzi.Status.Nummer < FirmenStammdaten.Programmsteuerkonstanten.Bestellung_gedruckt.Nummer)
				ktzi.Status = FirmenStammdaten.Programmsteuerkonstanten.Bestellung_gedruckt;

			// A New header is not saved here, so its raised status stays in memory only.
			if (ktzi.ItemState != DALItemState.New)
				this.Update();

			return ID;
		}

		private Guid Create_Bestellung()
		{
            KopfzeileItem ktzi = this;
		    double daETextOben;
		    double daETextUnten;
		    double daBrutto;
		    string Waehrung;

            BelegKonfigurationItemView bkv = FirmenStammdaten.Konfigurationen.Bestellung(ktzi.Auftragsart);		
			string Projektschalterrechnung = FirmenStammdaten.Projektschalter(ProjektschalterID.Rechnungsbelegtext_aus_der_Lieferung);
			int Nummer = ktzi.Rechnungsnummer;
			int iParagrafLeerzeilen = bkv.LeerzeilenZwischenPositionen;

			// Positionszeilen XML aufbereiten
			string PositionszeilenXML = this.GetPositionszeilenXML(Belegart.BE, Berechnungsgrundlage.Liefermenge, ktzi.Sprache);

			// Adresse mit etwaigem Briefkopf aufbereiten
			string Anschrift = "";
			string Anschriftblocktelefon ="";

			// adresse
			Anschrift = Kopfzeile.SetupAnschrift(FirmenStammdaten, "", ktzi.Anrede, ktzi.Zuname, ktzi.Vorname, 
												ktzi.Name2, ktzi.Name3, ktzi.Strasse, ktzi.Land, ktzi.PLZ, ktzi.Ort, ktzi.Sprache.Nummer);

			// Joined with a plain space character, so when both numbers are empty the trimmed
			// result is empty and the contact line below is skipped.
			Anschriftblocktelefon = (ktzi.Kunde.Telefon.Trim() + ' ' + ktzi.Kunde.Mobiltelefon.Trim()).Trim();

			// Infoblock oben
			string Infoblock = "";
			// An empty string fills the second address slot of the command, the slot where the
			// offer passes its separate header address.
			string leerzeile = "";
            string Anschreiben = FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b101_Auftragsnummer, ktzi.Sprache.Nummer).Wert.Trim();
            string Anschddatum = FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b106_Datum, ktzi.Sprache.Nummer).Wert.Trim();
            string Anschlief = FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b102_Lieferdatum, ktzi.Sprache.Nummer).Wert.Trim();
            string Anschbear = FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b165_Bearbeiter, ktzi.Sprache.Nummer).Wert.Trim();
            string Anschauftragsalternative = FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b111_ErsatzAuftragsdatum, ktzi.Sprache.Nummer).Wert.Trim();
            string Anschnummer = FirmenStammdaten.Konfigurationen.Formulartext(103, ktzi.Sprache.Nummer).Wert.Trim();

			// The info block starts with label/value line pairs for the order date and the
			// customer number.
			Infoblock = Infoblock + Anschddatum + "\n" + ktzi.Auftragsdatum.ToShortDateString() + "\n" + Anschnummer + "\n" + ktzi.Kunde.Nummer + "\n";

			// The delivery line appears only when the configuration asks for it; the KW flag then
			// selects the plain delivery date, and otherwise a calendar week is printed.
			if (bkv[BelegKonfigId.Lieferdatum])
			{
                if (bkv[BelegKonfigId.KW])
				{
                    Infoblock = Infoblock + Anschauftragsalternative + "\n" + ktzi.Lieferdatum.ToShortDateString() + "\n";
				}
				else
				{
                    string Anschkw = FirmenStammdaten.Konfigurationen.Formulartext(FormulartextID.b180_KW,ktzi.Sprache.Nummer).Wert.Trim();
					if (Anschkw.Length > 0) Anschkw += " ";
					
					// KW
					GregorianCalendar gc = new GregorianCalendar();
                    DateTime dtLief = ktzi.Lieferdatum;
					// Week number with FirstFourDayWeek and Monday as the first day; for some
					// late-December days this returns 53 even though that week is already week 1
					// of the next year.
					int KW = gc.GetWeekOfYear(dtLief, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
					// The week seven days later tells the cases apart: if it is 2, the current
					// week is week 1 of the new year; if it is 1, the current week really is 53
					// and stays so.
					if (KW > 52)
					{
						DateTime dtNaechsteWoche = dtLief.AddDays(7);
						int NeueKW = gc.GetWeekOfYear(dtNaechsteWoche, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
						if (NeueKW == 2)
						{
							KW = 1;
						}
					}
					// A week 1 in December belongs to the next year, so the printed year is
					// incremented; for example, KW 1 in December of year N prints as 1/N+1.
					if (KW == 1 && dtLief.Month == 12)
					{
						int Jahr = dtLief.Year + 1;
						Infoblock = Infoblock + Anschauftragsalternative + "\n" + Anschkw + KW.ToString() + "/" + Jahr.ToString() + "\n";
					}
					else
					{
						Infoblock = Infoblock + Anschauftragsalternative + "\n" + Anschkw + KW.ToString() + "/" + dtLief.Year.ToString() + "\n";
					}
				}
            }

			// Telefonnummer je nach Projektschalter an anderer Stelle ausgeben
			if (Projektschalterrechnung.IndexOf("MIBEDOR") != -1)
			{
				if (bkv[BelegKonfigId.TelefonErsetztVertreter]) 
				{
                    Infoblock = Infoblock + ktzi.Kunde.Telefon + "\n \n";
                    Infoblock = Infoblock + ktzi.Kunde.Mobiltelefon + "\n ";
				}
				// Cleared so that the phone does not also appear in the intro text below.
				Anschriftblocktelefon = "";
			}


			//Bearbeiter
            if (ktzi.Bearbeiter.Trim() != "") Infoblock = Infoblock + Anschbear + "\n" + ktzi.Bearbeiter.Trim() + "\n";

			// Infoblock unten (t) aus Stammdaten und Konfigurationstabelle
			// ext und intext noch anhängen
			string t = "";
            ZahlungsbedingungenItemView zahlbed = new ZahlungsbedingungenItemView(ktzi.Zahlungsbedingung);

			string Anschztg = FirmenStammdaten.Konfigurationen.Formulartext(122,ktzi.Sprache.Nummer).Wert.Trim();
            string Anschltg = FirmenStammdaten.Konfigurationen.Formulartext(123, ktzi.Sprache.Nummer).Wert.Trim();
            string Anschvsa = FirmenStammdaten.Konfigurationen.Formulartext(124, ktzi.Sprache.Nummer).Wert.Trim();
            string mwstbef = FirmenStammdaten.Konfigurationen.Formulartext(176, ktzi.Sprache.Nummer).Wert.Trim();
            string mwstbefe = FirmenStammdaten.Konfigurationen.Formulartext(177, ktzi.Sprache.Nummer).Wert.Trim();
			if (Anschztg != "") Anschztg += " ";
			if (Anschltg != "") Anschltg += " ";
            if (Anschvsa != "") Anschvsa += " ";
	
			// Unlike the offer, each condition line also needs its configuration flag, and the
			// payment line checks the term's Bezeichnung, not its formatted text.
			if (bkv[BelegKonfigId.Zahlungsbedingung] && ktzi.Zahlungsbedingung.Bezeichnung.Trim() != "") 
				t = t + "\n" + Anschztg + zahlbed.ToStringSprache(mwstbef, mwstbefe);
			if (bkv[BelegKonfigId.Lieferbedingung] && ktzi.Lieferbedingung.Bezeichnung.Trim() != "") 
				t = t + "\n" + Anschltg + ktzi.Lieferbedingung.Bezeichnung;
			if (bkv[BelegKonfigId.Versandart] && ktzi.Versandart.Bezeichnung.Trim() != "") 
				t = t + "\n" + Anschvsa + ktzi.Versandart.Bezeichnung;

			// The footer text is taken from the Auftrag document type, not from BE.
			string extInfoblock = FirmenStammdaten.Konfigurationen.Formulartext(Belegart.Auftrag, ktzi.Sprache.Nummer).Wert;
			if (extInfoblock.Trim() != "") t = t + "\n" + extInfoblock;

			// Löscht die führende Leerzeile am Anfang des Textes
			if (t.Length > 1)
				if (t.Substring(0,1) == "\n") 
					t = t.Substring(1);

			// mehrwertsteuersituation
			bool MitMwStZeilen = true;
			bool MitSumme = true;
			// keine mwst bei 2 - drittangebot und 3 - vorproject
            if (ktzi.Auftragsart.Nummer > 1)
			{
				// MitMwStZeilen goes to the command in the same slot where the offer passes its
				// price flag.
				MitMwStZeilen = false;
				MitSumme = false;
			}

			// steuerspiele für die Wertzeilen
			string UStStrings = "";
			string BruttoAuftragswertStrings = "";

			// Net and tax amounts per rate are added as line pairs without sign, so -50 prints as
			// 50.
			foreach (USTPosition uSTPosition in this.USTPositionen(Berechnungsgrundlage.Liefermenge))
				UStStrings = UStStrings + Math.Abs(uSTPosition.Netto) + "\n" + Math.Abs(uSTPosition.Umsatzsteuer) + "\n";

			System.Collections.SortedList AW = this.BruttoAuftragswerte(Berechnungsgrundlage.Liefermenge);
            // Keys come in sorted order, and each value must be a boxed double for the cast to
            // succeed.
            foreach (string key in AW.Keys)
				BruttoAuftragswertStrings = BruttoAuftragswertStrings + key + "\n" + Math.Abs((double) AW[key]) + "\n";




			// Common Dinge
			Kopfzeile.GetCommonBelegInfo(FirmenStammdaten, ktzi.Sprache.Nummer, out Waehrung, out daETextOben, out daBrutto, out daETextUnten);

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

			// The header's own intro text follows the phone line, separated by a newline only when
			// both are present.
			if (ktzi.Einleitungstext.Trim() != "")
				if (einleitungstext.Trim() == "")
					einleitungstext = ktzi.Einleitungstext;
				else
					einleitungstext = einleitungstext + "\n" + ktzi.Einleitungstext;

			// Datenbankeintrag
            CreateBelegCommand cr = new CreateBelegCommand(FirmenStammdaten.Database.ServerConnection,
                                                          FirmenStammdaten.Tabellennamen,
														  ktzi.Auftragsart,
														  Belegart.BE,
														  ktzi.Verwaltungsnummer,
														  Nummer,
														  System.DateTime.Today,
														  leerzeile,
														  Anschrift,
														  t,
														  Infoblock,
														  daETextOben,
														  iParagrafLeerzeilen,
														  daBrutto,
														  daETextUnten,
														  MitMwStZeilen,
														  Waehrung,
														  this.BruttoAuftragswert(Berechnungsgrundlage.Liefermenge),
														  ktzi.Auftragsrabatt,
														  this.USTBetrag(Berechnungsgrundlage.Liefermenge),
														  new WährungsView(ktzi.Währung).Hauptwährung,
														  ktzi.Umsatzsteuerbefreiungstext.Wert,
														  UStStrings,
														  BruttoAuftragswertStrings,
														  PositionszeilenXML,
														  UstIDNr,
														  einleitungstext,
														  FirmenStammdaten,
														  ktzi.Sprache.Nummer,
														  ktzi.BN_Preis,
														  ktzi.Auftragsart.Nummer,
														  ktzi.Rechnungsart.Nummer,
														  MitSumme);

			// The new row ID comes back as a scalar; a null or non-Guid result makes the unboxing
			// cast throw.
			Guid id = (Guid) cr.ExecuteScalar();

			return id;
		}

		public override void Update()
		{
			if (this.Empty) return;
            KopfzeileItem ktzi = this;

            if (ktzi.Verwaltungsnummer == 0)
			{
				int intNeueNummer = 0;
				// The number is drawn from the BE sequence, separate from the one offers use.
				intNeueNummer = GetBelegnummer(FirmenStammdaten, Belegart.BE);
				ktzi.Verwaltungsnummer = intNeueNummer;
			}

			base.Update();
		}


	}
}
