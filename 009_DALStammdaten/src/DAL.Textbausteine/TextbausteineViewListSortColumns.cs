using System;

namespace DAL.Textbausteine
{
	/// <summary>
	/// Die Sortierungen der Textbausteinliste.
	/// </summary>
	public enum TextbausteineViewListSortColumns
	{
		Kennung,
		Nummer,
		Bezeichnung,
		Text
	}
}
