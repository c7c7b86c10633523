using System;

namespace DAL.Konstanten
{
	/// <summary>
	/// Die Projektschalter: Konstanten der Kennung PRJSCHALTER, deren Nummer der Schalter ist und deren Wert
	/// die Einstellung (meist Kürzel wie "SPEDITION", "MIBEDOR", "FLIESEN", oder "J"/"N"); s. FirmenStammdaten.Projektschalter.
	/// Die Nummern 0 bis 105 sind die von DAL.Konstante.ProjektschalterID; TopIdNNN ist der Schalter NNN.
	/// Namen, die verschiedene Programmteile für denselben Schalter verwenden, haben denselben Wert.
	/// </summary>
	public enum ProjektschalterID
	{
		ProgrammUpdateDurchführen = 0,
		AuftragsrabattArt = 1,
		BranchenspezifischeAnpassung = 2,
		KundenspezifischeAnpassung = 99,
		PositLieferMengeAnzeigen = 101,
		AuftragsBezeichnungAnzeigen = 102,
		InventurMenge0 = 103,
		DatenEinlesenAb = 104,
		PositionsPreisNichtNeuBerechnen = 105,

		/// <summary>Kürzel der kundenspezifischen Abläufe (VELNOLOR, MIBEDOR, SELSATRO, WESTHOF)</summary>
		TopId151 = 151,
		AllgemeinePorjektsKonstanten = TopId151,
		/// <summary>Speditionsdaten zu den Aufträgen ("SPEDITION")</summary>
		Spediteur = 152,
		/// <summary>Rechnungsbelegtexte aus der Lieferung (Angebot und Bestellung: "MIBEDOR")</summary>
		Rechnungsbelegtext_aus_der_Lieferung = 153,
		/// <summary>Kennung der kundenspezifischen Eigenschaften ("FLIESEN": kein gleitender Einstandspreis)</summary>
		CustomProperties_Kennung = 154,
		/// <summary>Artikelnummern mit Präfix ("FLIESEN")</summary>
		PrefixArtikelIDs = 155,
		AnzeigeMitFM = 156,
		BelegReportEinstellungen = 157,
		Report_Druckformat = 158,
		Auf_hinweis_bei_Garantie = 159,
		PositionKopierenRotieren = 160,
		Produktion02 = 161,
		Rechnung_an_Empf = 162,
		Rechnung_an_Empfänger = Rechnung_an_Empf,
		DAL = 163,
		TopId164 = 164
	}
}
