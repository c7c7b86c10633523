/*
 * Gives each entry of the configuration table its key number; entries with the same Kennung are
 * told apart by their Nummer. The numbers are grouped in blocks of ten, with gaps between the
 * blocks.
 */
using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die Kennungen der Konfigurationstabelle ($PROGRAMMEINSTELLUNGEN$); der Zahlenwert steht in der Spalte Kennung.
	/// </summary>
	public enum KonfigurationKennung
	{
		#region Texte
		/// <summary>
		/// Formulartext and Werbetext have no entry in
		/// KonfigurationItemView.StandardKonfigurationen; every other member here has one.
		/// </summary>
		Formulartext = 1,
		Werbetext = 2,
		#endregion

		#region Geschäftsvorfallsteuerung
		Belege = 10,
		Sofortdruck = 11,
		DatumAlsLieferdatum = 12,
		GedruckteRechnungÄnderbar = 13,
		ValutadatumJN = 14,
		LagerabbuchungBeiLSDruck = 15,
		Einzelstückverwaltung = 16,
		PreisAnfangPos = 17,
		VertreterAndrucken = 18,
		#endregion

		#region Druckerkonfiguration
		Angebot = 20,
		Auftragsbestätigung = 21,
		Lieferschein = 22,
		Rechnung = 23,
		Bestellung = 24,
		Beleganzahl = 25,
		Rechnungsliste = 26,
		Abrechnungsliste = 27,
		Beleg = 28,
		#endregion

		#region andere Konfigurationen
		FirmenlogoPfad = 30,
		Firmenlogo2Pfad = 31,
		TA_ResetRückstandsmengen = 40,
		TA_DeleteIndividualtexte = 41,
		TA_AufträgeArchivieren = 42,
		/// <summary>
		/// die Belegnummernzähler (Nummer = Belegart)
		/// </summary>
		Kundendatenkonfigurationen = 50
		#endregion
	}
}
