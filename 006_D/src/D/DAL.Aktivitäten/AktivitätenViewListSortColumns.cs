namespace DAL.Aktivitäten
{
	/// <summary>
	/// Sortierungen der Liste der Aktivitäten (der Name erscheint in der Listenbeschreibung des Berichts).
	/// </summary>
	public enum AktivitätenViewListSortColumns
	{
		Termin,
		Adresse,
		Verantwortlicher,
		Status,
		Beschreibung
	}
}
