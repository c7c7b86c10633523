/*
 * Builds an SQL batch that first picks one customer, or all customers, from Kundennummer and
 * FetchDir, then lists that customer's sales conditions with customer name, price list, product
 * group and article data. The direction arrives as the enum name in @Richtung, and the batch
 * branches on the strings Next, Following and Previous. The static maps give each
 * VerkaufskonditionenViewListSortColumns value its result column for searching and its ORDER BY
 * list for the base.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Verkaufskonditionen.DBAL
{
	/// <summary>
	/// Liest die Verkaufskonditionen eines Kunden: der Kunde wird über seine Nummer und die Richtung gefunden
	/// (Next/Following: der nächste, Previous: der vorige Kunde mit Verkaufskonditionen, nach dem letzten wieder der erste
	/// und umgekehrt; sonst genau dieser),
	/// die Nummer 0 ohne Richtung liefert die Konditionen aller Kunden.
	/// </summary>
	public class VerkaufskonditionenViewDataAdapter : DALItemViewDataAdapter
	{
		#region Felder
		/// <summary>
		/// Result column per sort value, used by the list's IndexOf.
		/// </summary>
		public static readonly SortedList ColumnNames = new SortedList();
		public static readonly SortedList SortColumns = new SortedList();
		#endregion

		#region Konstruktoren
		static VerkaufskonditionenViewDataAdapter()
		{
			ColumnNames[VerkaufskonditionenViewListSortColumns.Kunde] = "Kundennummer";
			ColumnNames[VerkaufskonditionenViewListSortColumns.Preisliste] = "Preisliste";
			ColumnNames[VerkaufskonditionenViewListSortColumns.Warengruppe] = "Warengruppe";
			ColumnNames[VerkaufskonditionenViewListSortColumns.Artikelnummer] = "Artikelnummer";
			ColumnNames[VerkaufskonditionenViewListSortColumns.Artikelbezeichnung] = "Artikelbezeichnung";
			ColumnNames[VerkaufskonditionenViewListSortColumns.Artikelcode] = "Artikelcode";

			// Each order starts with the chosen column, then falls back to price list, product
			// group and article, so ties stay grouped.
			SortColumns[VerkaufskonditionenViewListSortColumns.Kunde] = "Kundennummer, Preisliste, Warengruppe, Artikelnummer";
			SortColumns[VerkaufskonditionenViewListSortColumns.Preisliste] = "Preisliste, Warengruppe, Artikelnummer, Kundennummer";
			SortColumns[VerkaufskonditionenViewListSortColumns.Warengruppe] = "Warengruppe, Preisliste, Artikelnummer, Kundennummer";
			SortColumns[VerkaufskonditionenViewListSortColumns.Artikelnummer] = "Artikelnummer, Preisliste, Warengruppe, Kundennummer";
			SortColumns[VerkaufskonditionenViewListSortColumns.Artikelbezeichnung] = "Artikelbezeichnung, Preisliste, Warengruppe, Artikelnummer";
			SortColumns[VerkaufskonditionenViewListSortColumns.Artikelcode] = "Artikelcode, Preisliste, Warengruppe, Artikelnummer";
		}

		public VerkaufskonditionenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, int Kundennummer, FetchDirection FetchDir)
			: base(DbConnection, Tabellennamen.Verkaufskonditionen, SortColumns)
		{
			// Example, with customers that have conditions numbered 10, 20 and 30: 20 with Next
			// gives 30; 30 with Next finds nothing higher and wraps to 10; 10 with Previous wraps
			// to 30. Both the step and the wrap skip deleted addresses and those without
			// conditions. With no direction, 0 sets @Alle and returns every customer's conditions.
			// Any other number takes the address with exactly that number, without those two
			// tests; if none matches, @KundeID stays NULL and the final WHERE returns no rows.
			this.da.SelectCommand.CommandText =
				"DECLARE @KundeID uniqueidentifier\n"
				+ "DECLARE @Alle int\n"
				+ "SET @Alle = 0\n"
				+ "IF @Richtung = 'Next' OR @Richtung = 'Following'\n"
				+ "\tSET @KundeID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE a.Nummer > @Kundennummer AND (a.Gelöscht = 0 OR a.Gelöscht IS NULL)"
				+ " AND EXISTS (SELECT k.ID FROM $VERKAUFSKONDITIONEN$ k WHERE k.KundeID = a.ID) ORDER BY a.Nummer)\n"
				+ "IF @Richtung = 'Previous'\n"
				+ "\tSET @KundeID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE a.Nummer < @Kundennummer AND (a.Gelöscht = 0 OR a.Gelöscht IS NULL)"
				+ " AND EXISTS (SELECT k.ID FROM $VERKAUFSKONDITIONEN$ k WHERE k.KundeID = a.ID) ORDER BY a.Nummer DESC)\n"
				+ "IF @KundeID IS NULL AND (@Richtung = 'Next' OR @Richtung = 'Following')\n"
				+ "\tSET @KundeID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE (a.Gelöscht = 0 OR a.Gelöscht IS NULL)"
				+ " AND EXISTS (SELECT k.ID FROM $VERKAUFSKONDITIONEN$ k WHERE k.KundeID = a.ID) ORDER BY a.Nummer)\n"
				+ "IF @KundeID IS NULL AND @Richtung = 'Previous'\n"
				+ "\tSET @KundeID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE (a.Gelöscht = 0 OR a.Gelöscht IS NULL)"
				+ " AND EXISTS (SELECT k.ID FROM $VERKAUFSKONDITIONEN$ k WHERE k.KundeID = a.ID) ORDER BY a.Nummer DESC)\n"
				+ "IF @Richtung <> 'Next' AND @Richtung <> 'Following' AND @Richtung <> 'Previous'\n"
				+ "BEGIN\n"
				+ "\tIF @Kundennummer = 0\n"
				+ "\t\tSET @Alle = 1\n"
				+ "\tELSE\n"
				+ "\t\tSET @KundeID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE a.Nummer = @Kundennummer)\n"
				+ "END\n"
				+ "SELECT k.ID, ISNULL(a.Nummer, 0) AS Kundennummer,"
				+ " LTRIM(ISNULL(a.Zuname, '') + ' ' + ISNULL(a.Vorname, '')) AS Kunde,"
				+ " ISNULL(pl.Bezeichnung, '') AS Preisliste,"
				+ " CASE WHEN wg.ID IS NULL THEN '' ELSE STR(wg.Nummer, 4) + ' ' + ISNULL(wg.Wert, '') END AS Warengruppe,"
				+ " ISNULL(ar.Artikelnummer, '') AS Artikelnummer, ISNULL(ar.Bezeichnung, '') AS Artikelbezeichnung,"
				+ " ISNULL(ar.Artikelcode, '') AS Artikelcode\n"
				+ "FROM $VERKAUFSKONDITIONEN$ k\n"
				+ "LEFT JOIN $ADRESSEN$ a ON a.ID = k.KundeID\n"
				+ "LEFT JOIN $ARTIKEL$ ar ON ar.ID = k.ArtikelID\n"
				+ "LEFT JOIN $KONSTANTEN$ pl ON pl.ID = k.PreislisteID\n"
				+ "LEFT JOIN $KONSTANTEN$ wg ON wg.ID = k.WarengruppeID\n"
				+ "WHERE @Alle = 1 OR k.KundeID = @KundeID";
			// Resolves every $...$ placeholder, including those inside the subqueries.
			this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
			this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Kundennummer", Kundennummer));
			// FetchDir.ToString() gives the enum member name, which must match the literals in the
			// batch; any other member behaves like no direction.
			this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Richtung", FetchDir.ToString()));
		}
		#endregion
	}
}
