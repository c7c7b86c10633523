using System;

namespace DAL.Berechtigungen
{
	/// <summary>
	/// Die Sortierungen der Berechtigungsliste.
	/// </summary>
	public enum BerechtigungenViewListSortColumns
	{
		Benutzername,
		Benutzerrolle,
		Kontakt
	}
}
