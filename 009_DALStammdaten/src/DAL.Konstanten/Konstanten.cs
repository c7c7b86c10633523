/*
 * Maps each KonstantenKennung to the fixed text that marks its rows in the Kennung column of the
 * constants table. The table is filled once, in the static constructor, before the first access.
 * Because KonstantenKennung gives aliases the same value as their main name, a lookup through an
 * alias such as Nationen or Preisgruppe finds the entry for Land or Preisliste. Kennungen with no
 * entry here, such as KeinPreiscode or Bestellvorschlag978, give null from the indexer.
 */
using System;
using System.Collections;

namespace DAL.Konstanten
{
	/// <summary>
	/// Der Text der Spalte Kennung in der Konstantentabelle zu jeder KonstantenKennung.
	/// </summary>
	public class Konstanten
	{
		/// <summary>
		/// KonstantenKennung -> Kennung (Text der Konstantentabelle, höchstens 15 Zeichen)
		/// </summary>
		public static readonly SortedList Kennung;

		/// <summary>
		/// Runs once, before Kennung is first read. Every entry is set through the indexer rather
		/// than Add, so a key set twice keeps its last text instead of throwing.
		/// </summary>
		static Konstanten()
		{
			// A SortedList keeps its keys in the numeric order of the enum values. Enumerating it
			// therefore yields Adressart (1) first and APPLICATIONSETTINGS (101) last, whatever
			// order the assignments below are written in.
			Kennung = new SortedList();
			#region Adressen
			// The texts are literal strings, not built from the member names. Renaming an enum
			// member therefore leaves the stored text unchanged, and a text must change only
			// together with the rows in the table.
			Kennung[KonstantenKennung.Adressart]					= "ADRESSART";
			Kennung[KonstantenKennung.Anrede]						= "ANREDE";
			Kennung[KonstantenKennung.Branche]						= "BRANCHE";
			Kennung[KonstantenKennung.Kundengruppe]					= "KUNDENGRP";
			Kennung[KonstantenKennung.Verkaufsgebiet]				= "VERKGEB";
			Kennung[KonstantenKennung.Lieferantengruppe]			= "LIEFGRP";
			Kennung[KonstantenKennung.Werbecode]					= "WERBECODE";
			Kennung[KonstantenKennung.Land]							= "LAND";
			Kennung[KonstantenKennung.Sprache]						= "SPRACHE";
			Kennung[KonstantenKennung.Briefanrede]					= "BRIEFANREDE";
			// In the texts, umlauts are written out as two letters, as in BONITAET here and in
			// WAEHRUNG and LAENGENEINH below.
			Kennung[KonstantenKennung.Bonitätseinstufung]			= "BONITAET";
			Kennung[KonstantenKennung.Mahnstufe]					= "MAHNSTUFE";
			Kennung[KonstantenKennung.MahnauftragVorschlag]			= "MAHNVORSCHLAG";
			Kennung[KonstantenKennung.ExportKunde]					= "EXPORTKUNDE";
			Kennung[KonstantenKennung.Bankverbindungstext]			= "BANKTEXT";
			Kennung[KonstantenKennung.AktivitätStatus]				= "AKTSTATUS";
			Kennung[KonstantenKennung.Aktivitätsbeschreibung]		= "AKTBESCH";
			Kennung[KonstantenKennung.Mandant]						= "MANDANT";
			Kennung[KonstantenKennung.Lieferant]					= "LIEFERANT";
			Kennung[KonstantenKennung.Ansprechpartner]				= "ANSPRECHPART";
			#endregion
			#region Verkauf und Einkauf
			Kennung[KonstantenKennung.Preisliste]					= "PREISLISTE";
			Kennung[KonstantenKennung.Zahlungsbedingung]			= "ZAHLBED";
			Kennung[KonstantenKennung.ZahlungsbedingungLieferant]	= "ZAHLBEDLIEF";
			Kennung[KonstantenKennung.Lieferbedingung]				= "LIEFBED";
			Kennung[KonstantenKennung.Versandart]					= "VERSART";
			Kennung[KonstantenKennung.Währung]						= "WAEHRUNG";
			Kennung[KonstantenKennung.Auftragsart]					= "AUFTRAGART";
			Kennung[KonstantenKennung.Bestellart]					= "BESTART";
			// The underscore is part of the stored text, as in UST_GRP and UST_SCHL below.
			Kennung[KonstantenKennung.Rechnungsart]					= "RECH_ART";
			Kennung[KonstantenKennung.Leitkennziffer]				= "LEITKZ";
			Kennung[KonstantenKennung.Preiscode]					= "PREISCODE";
			Kennung[KonstantenKennung.Dokumentenart]				= "DOKART";
			Kennung[KonstantenKennung.Kopfzeilenart]				= "KOPFZEILENART";
			Kennung[KonstantenKennung.Durchführungsart_Angebot]		= "DURCHFART";
			#endregion
			#region Buchhaltung
			Kennung[KonstantenKennung.Umsatzsteuergruppe]			= "UST_GRP";
			Kennung[KonstantenKennung.Umsatzsteuerschlüssel]		= "UST_SCHL";
			Kennung[KonstantenKennung.Umsatzsteuerbefreiungstext]	= "UST_BEFR";
			Kennung[KonstantenKennung.Erlöskonto]					= "ERLKONTO";
			Kennung[KonstantenKennung.Erlöskontogruppe]				= "ERLKTOGRP";
			Kennung[KonstantenKennung.Wareneingangskonto]			= "WEKONTO";
			Kennung[KonstantenKennung.Wareneinkaufskontogruppe]		= "WEKTOGRP";
			Kennung[KonstantenKennung.Sammelkennzeichen]			= "SAMMELKZ";
			Kennung[KonstantenKennung.FibuJahr]						= "FIBUJAHR";
			Kennung[KonstantenKennung.FibuMandant]					= "FIBUMANDANT";
			Kennung[KonstantenKennung.FibuPfad]						= "FIBUPFAD";
			Kennung[KonstantenKennung.FibuVersion]					= "FIBUVERSION";
			#endregion
			#region Artikel und Lager
			Kennung[KonstantenKennung.Warengruppe]					= "WARENGRP";
			Kennung[KonstantenKennung.Mengeneinheit]				= "MENGENEINH";
			Kennung[KonstantenKennung.Lagernummer]					= "LAGERNR";
			Kennung[KonstantenKennung.Lagerbewegung]				= "LAGERBEW";
			Kennung[KonstantenKennung.Artikeltyp]					= "ARTIKELTYP";
			Kennung[KonstantenKennung.Einsatzstoff]					= "EINSATZSTOFF";
			Kennung[KonstantenKennung.Abmessungseinheit]			= "ABMESSEINH";
			Kennung[KonstantenKennung.Gewichtseinheit]				= "GEWICHTEINH";
			Kennung[KonstantenKennung.Längeneinheit]				= "LAENGENEINH";
			Kennung[KonstantenKennung.Statistik]					= "STATISTIK";
			Kennung[KonstantenKennung.Etikettennummer]				= "ETIKETTNR";
			Kennung[KonstantenKennung.Aktion]						= "AKTION";
			#endregion
			#region Programmsteuerung
			Kennung[KonstantenKennung.Benutzerrolle]				= "BROLLE";
			Kennung[KonstantenKennung.Programmschalter]				= "PROGSCHALTER";
			Kennung[KonstantenKennung.Projektschalter]				= "PRJSCHALTER";
			// PFADNAME (93) and Pfadnamen (94) are separate Kennungen whose texts differ only by
			// the final N. The aliases Benutzerfilter, Exporttype, SystemStatus and
			// SpezielleEinstellungen all resolve to this entry, PFADNAME.
			Kennung[KonstantenKennung.PFADNAME]						= "PFADNAME";
			Kennung[KonstantenKennung.Pfadnamen]					= "PFADNAMEN";
			Kennung[KonstantenKennung.Dateiverzeichnis]				= "DATEIVERZ";
			Kennung[KonstantenKennung.Schnittstelle]				= "SCHNITTSTELLE";
			// Here the stored text APPSETTINGS is shorter than the enum name.
			Kennung[KonstantenKennung.APPLICATIONSETTINGS]			= "APPSETTINGS";
			#endregion
		}
	}
}
