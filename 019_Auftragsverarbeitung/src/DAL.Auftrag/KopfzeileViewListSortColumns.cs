using System;

namespace DAL.Auftrag
{
	/// <summary>
	/// Sortierungen der Belegliste (KopfzeileViewList). Namen, die verschiedene Programmteile für dieselbe
	/// Sortierung verwenden, haben denselben Wert.
	/// </summary>
	public enum KopfzeileViewListSortColumns
	{
		Verwaltungsnummer,
		Nummer = Verwaltungsnummer,
		Kundennummer,
		Zuname,
		Vorname,
		Auftragsart,
		Art = Auftragsart,
		Auftragsdatum,
		AufDatum = Auftragsdatum,
		NettoAuftragswert,
		Warenwert = NettoAuftragswert,
		Auftragsbestätigungsnummer,
		ABNr = Auftragsbestätigungsnummer,
		Lieferscheinnummer,
		LSNr = Lieferscheinnummer,
		Lieferdatum,
		LieferDatum = Lieferdatum,
		Rechnungsnummer,
		ReNr = Rechnungsnummer,
		Status,
		Bezeichnung
	}
}
