/*
 * Builds the reader for the article list. A static sorted list maps each sort column to the ORDER
 * BY text and is handed to the base adapter. The constructor then writes the SELECT with table
 * placeholders and resolves them through Tabellennamen, optionally keeping only active articles.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Artikel.DBAL
{
	/// <summary>
	/// Liest die Artikelliste: alle nicht gelöschten Artikel (ID, Artikelnummer, MatchCode, Bezeichnung,
	/// Artikelcode, Nummer der Warengruppe, Aktiv, Gelöscht).
	/// </summary>
	public class ArtikelViewDataAdapter : DALItemViewDataAdapter
	{
		/// <summary>
		/// Keyed by ArtikelViewListSortColumns. Enum aliases such as ArtikelNr or Nummer share the
		/// value of Artikelnummer, so they find the same entry.
		/// </summary>
		public static readonly SortedList SortColumns;

		/// <summary>
		/// The static constructor runs before any instance constructor, so SortColumns is already
		/// filled when the constructor below passes it to the base class.
		/// </summary>
		static ArtikelViewDataAdapter()
		{
			SortColumns = new SortedList();
			SortColumns.Add(ArtikelViewListSortColumns.Artikelnummer, "Artikelnummer");
			// Artikelnummer is appended as a second key, so articles with the same MatchCode still
			// come out in a fixed order.
			SortColumns.Add(ArtikelViewListSortColumns.MatchCode, "MatchCode, Artikelnummer");
			SortColumns.Add(ArtikelViewListSortColumns.Bezeichnung, "Bezeichnung, Artikelnummer");
			SortColumns.Add(ArtikelViewListSortColumns.Artikelcode, "Artikelcode, Artikelnummer");
		}

		/// <summary>
		/// By default inactive articles are listed too.
		/// </summary>
		public ArtikelViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : this(DbConnection, Tabellennamen, false)
		{
		}

		/// <param name="NurAktive">nur aktive Artikel</param>
		public ArtikelViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, bool NurAktive) : base(DbConnection, Tabellennamen.Artikel, SortColumns)
		{
			// ISNULL turns missing texts into '' and a missing Warengruppe into 0. The LEFT JOIN
			// keeps articles without a Warengruppe. A NULL in Gelöscht counts as not deleted, and
			// a NULL in Aktiv counts as active.
			this.da.SelectCommand.CommandText =
				"SELECT a.ID, a.Artikelnummer, ISNULL(a.MatchCode, '') AS MatchCode, ISNULL(a.Bezeichnung, '') AS Bezeichnung, " +
				"ISNULL(a.Artikelcode, '') AS Artikelcode, ISNULL(wg.Nummer, 0) AS WarengruppeNummer, a.Aktiv, a.Gelöscht " +
				"FROM $ARTIKEL$ a LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe " +
				"WHERE (a.Gelöscht = 0 OR a.Gelöscht IS NULL)" + (NurAktive ? " AND (a.Aktiv = 1 OR a.Aktiv IS NULL)" : "") + " " +
				"ORDER BY a.Artikelnummer";
			// The $ARTIKEL$ and $KONSTANTEN$ placeholders are replaced only here, after the full
			// text is assembled.
			this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
		}
	}
}
