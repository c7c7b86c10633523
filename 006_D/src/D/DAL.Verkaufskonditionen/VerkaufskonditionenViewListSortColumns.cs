namespace DAL.Verkaufskonditionen
{
	/// <summary>
	/// Sortierungen der Liste der Verkaufskonditionen.
	/// </summary>
	public enum VerkaufskonditionenViewListSortColumns
	{
		Kunde,
		Preisliste,
		Warengruppe,
		Artikelnummer,
		Artikelbezeichnung,
		Artikelcode
	}
}
