/*
 * Maps every name used for a sort or search column to one numeric value. An alias has the same
 * value as its main member, so any of its names selects the same column. Each main member without
 * an initializer takes the value of the member before it plus one.
 */
using System;

namespace DAL.Kontakte
{
	/// <summary>
	/// Sortier- und Suchspalten einer AdressenViewList (AdressenViewDataAdapter.ColumnNames, SortColumns).
	/// Die Namen der verschiedenen Programmteile für dieselbe Spalte haben denselben Wert.
	/// </summary>
	public enum AdressenViewListSortColumns
	{
		KontaktNummer,
		Kontaktnummer = KontaktNummer,
		Nummer = KontaktNummer,
		Adressnummer = KontaktNummer,
		Kontonummer = KontaktNummer,
		KundenNr = KontaktNummer,
		Kundennummer = KontaktNummer,
		KundenID = KontaktNummer,
		KD = KontaktNummer,
		thnummer = KontaktNummer,

		/// <summary>
		/// The previous member, thnummer, equals KontaktNummer (0), so Adressart is 1 and MatchCode
		/// is 2. Counting on like this gives Mobiltelefon 12, Adresse 13 and KurzCompare 14.
		/// Inserting a member shifts every later value.
		/// </summary>
		Adressart,
		AdressgruppenArtText = Adressart,

		MatchCode,
		Matchcode = MatchCode,
		thmatchcode = MatchCode,

		Adressgruppe,
		AdressgruppenKurzText = Adressgruppe,
		KontaktGruppe = Adressgruppe,
		KundengruppeCompare = Adressgruppe,
		thadressgruppe = Adressgruppe,

		PLZ,
		thplz = PLZ,

		Ort,
		thort = Ort,

		Zuname,
		ZUN = Zuname,
		thname = Zuname,

		Vorname,
		VOR = Vorname,
		thvorname = Vorname,

		Telefon,
		TelefonCompare = Telefon,
		thtelefon = Telefon,

		Email,
		EMail = Email,
		eMail = Email,
		EmailCompare = Email,
		thmail = Email,

		Strasse,
		thstrasse = Strasse,

		Land,
		Landnation = Land,
		thland = Land,

		Mobiltelefon,
		MobiltelCompare = Mobiltelefon,
		thmobiltelefon = Mobiltelefon,

		/// <summary>
		/// Adresse and KurzCompare have no aliases. They take the two values after Mobiltelefon.
		/// </summary>
		Adresse,
		KurzCompare
	}
}
