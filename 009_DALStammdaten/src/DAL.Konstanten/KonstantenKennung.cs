using System;

namespace DAL.Konstanten
{
	/// <summary>
	/// Die Kennungen der Konstantentabelle. Konstanten.Kennung ordnet jeder Kennung ihren Text in der Spalte
	/// Kennung zu. Namen, die verschiedene Programmteile für dieselbe Kennung verwenden, haben denselben Wert.
	/// </summary>
	public enum KonstantenKennung
	{
		#region Adressen
		Adressart = 1,
		Anrede = 2,
		Branche = 3,
		Kundengruppe = 4,
		Verkaufsgebiet = 5,
		Lieferantengruppe = 6,
		Werbecode = 7,
		Land = 8,
		Nationen = Land,
		Sprache = 9,
		Briefanrede = 10,
		Bonitätseinstufung = 11,
		Mahnstufe = 12,
		MahnauftragVorschlag = 13,
		ExportKunde = 14,
		Bankverbindungstext = 15,
		AktivitätStatus = 16,
		Aktivitätsbeschreibung = 17,
		Mandant = 18,
		Lieferant = 19,
		Ansprechpartner = 20,
		#endregion

		#region Verkauf und Einkauf
		Preisliste = 30,
		Preisgruppe = Preisliste,
		Zahlungsbedingung = 31,
		ZahlungsbedingungLieferant = 32,
		Lieferbedingung = 33,
		Versandart = 34,
		Währung = 35,
		Auftragsart = 36,
		Bestellart = 37,
		Rechnungsart = 38,
		Leitkennziffer = 39,
		Preiscode = 40,
		Dokumentenart = 41,
		Kopfzeilenart = 42,
		Durchführungsart_Angebot = 43,
		#endregion

		#region Buchhaltung
		Umsatzsteuergruppe = 50,
		Umsatzsteuerschlüssel = 51,
		Umsatzsteuerbefreiungstext = 52,
		Erlöskonto = 53,
		Erlöskontogruppe = 54,
		Wareneingangskonto = 55,
		Wareneinkaufskontogruppe = 56,
		Sammelkennzeichen = 57,
		FibuJahr = 58,
		FibuMandant = 59,
		FibuPfad = 60,
		FibuVersion = 61,
		#endregion

		#region Artikel und Lager
		Warengruppe = 70,
		Warengruppen = Warengruppe,
		Artikelgruppe = Warengruppe,
		Mengeneinheit = 71,
		Einheit = Mengeneinheit,
		Lagernummer = 72,
		Lager = Lagernummer,
		Lagerbewegung = 73,
		Bewegungsart = Lagerbewegung,
		Artikeltyp = 74,
		Einsatzstoff = 75,
		Abmessungseinheit = 76,
		Gewichtseinheit = 77,
		Längeneinheit = 78,
		Statistik = 79,
		Etikettennummer = 80,
		Aktion = 81,
		#endregion

		#region Programmsteuerung
		Benutzerrolle = 90,
		Programmschalter = 91,
		Projektschalter = 92,
		PFADNAME = 93,
		Pfadnamen = 94,
		Dateiverzeichnis = 95,
		// die Pfade der Exportdateien (PFADNAME 2: Serienbriefdatei, 3: Adressendatei) lesen Programmteile unter diesen Namen
		Benutzerfilter = PFADNAME,
		Exporttype = PFADNAME,
		SystemStatus = PFADNAME,
		SpezielleEinstellungen = PFADNAME,
		Schnittstelle = 98,
		APPLICATIONSETTINGS = 101,
		#endregion

		#region einzelne Konstanten (ohne eigene Kennung in der Tabelle)
		KeinPreiscode = 200,
		// die Vorgabe einer Kennung: ihre Konstante mit der kleinsten Nummer (s. Standardwerte)
		WarengruppenDefault = Warengruppe,
		MengeneinheitenDefault = Mengeneinheit,
		LagernummerLagerhauptlager = Lagernummer,
		LagerbewegungWareneingang = Lagerbewegung,
		AuftragsartAllgemein = Auftragsart,
		Bestellvorschlag978 = 206
		#endregion
	}
}
