namespace DAL.Vertreterprovisionen
{
	/// <summary>
	/// Sortierungen der Liste der Vertreterprovisionen.
	/// </summary>
	public enum VertreterprovisionenViewListSortColumns
	{
		Vertreter,
		Kunde,
		Preisliste,
		Warengruppe,
		Artikelnummer,
		Artikelbezeichnung,
		Artikelcode
	}
}
