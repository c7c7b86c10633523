/*
 * Builds the query for the commission list of one sales representative or of all of them, and
 * holds two lookup tables. The static constructor fills ColumnNames and SortColumns.
 * VertreterprovisionenViewList.IndexOf uses ColumnNames to turn a sort enum into a result column.
 * SortColumns goes to the base constructor as the ORDER BY text for each enum. The instance
 * constructor sets the SQL text, replaces its table placeholders and adds the number and direction
 * parameters.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Vertreterprovisionen.DBAL
{
	/// <summary>
	/// Liest die Provisionen eines Vertreters: der Vertreter wird über seine Nummer und die Richtung gefunden
	/// (Next/Following: der nächste, Previous: der vorige Vertreter mit Provisionen, nach dem letzten wieder der erste
	/// und umgekehrt; sonst genau dieser),
	/// die Nummer 0 ohne Richtung liefert die Provisionen aller Vertreter.
	/// </summary>
	public class VertreterprovisionenViewDataAdapter : DALItemViewDataAdapter
	{
		#region Felder
		public static readonly SortedList ColumnNames = new SortedList();
		public static readonly SortedList SortColumns = new SortedList();
		#endregion

		#region Konstruktoren
		static VertreterprovisionenViewDataAdapter()
		{
			ColumnNames[VertreterprovisionenViewListSortColumns.Vertreter] = "Vertreternummer";
			ColumnNames[VertreterprovisionenViewListSortColumns.Kunde] = "Kundennummer";
			ColumnNames[VertreterprovisionenViewListSortColumns.Preisliste] = "Preisliste";
			ColumnNames[VertreterprovisionenViewListSortColumns.Warengruppe] = "Warengruppe";
			ColumnNames[VertreterprovisionenViewListSortColumns.Artikelnummer] = "Artikelnummer";
			ColumnNames[VertreterprovisionenViewListSortColumns.Artikelbezeichnung] = "Artikelbezeichnung";
			ColumnNames[VertreterprovisionenViewListSortColumns.Artikelcode] = "Artikelcode";

			// Each sort key is followed by tie-breakers so rows that share the first column still
			// come in a fixed order; only the Vertreter and Kunde orders include all five
			// identifying columns.
			SortColumns[VertreterprovisionenViewListSortColumns.Vertreter] = "Vertreternummer, Kundennummer, Preisliste, Warengruppe, Artikelnummer";
			SortColumns[VertreterprovisionenViewListSortColumns.Kunde] = "Kundennummer, Preisliste, Warengruppe, Artikelnummer, Vertreternummer";
			SortColumns[VertreterprovisionenViewListSortColumns.Preisliste] = "Preisliste, Warengruppe, Artikelnummer, Kundennummer";
			SortColumns[VertreterprovisionenViewListSortColumns.Warengruppe] = "Warengruppe, Preisliste, Artikelnummer, Kundennummer";
			SortColumns[VertreterprovisionenViewListSortColumns.Artikelnummer] = "Artikelnummer, Preisliste, Warengruppe, Kundennummer";
			SortColumns[VertreterprovisionenViewListSortColumns.Artikelbezeichnung] = "Artikelbezeichnung, Preisliste, Warengruppe, Artikelnummer";
			SortColumns[VertreterprovisionenViewListSortColumns.Artikelcode] = "Artikelcode, Preisliste, Warengruppe, Artikelnummer";
		}

		/// <summary>
		/// The SELECT wraps every column in ISNULL or CASE, so VertreterprovisionenItemView can
		/// cast each one directly. Names are LTRIM of Zuname and Vorname, so an empty Zuname leaves
		/// just the Vorname. Warengruppe becomes STR(Nummer, 4) plus its text, so number 7 gives
		/// three spaces, then 7, a space and the Wert.
		/// </summary>
		public VertreterprovisionenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, int Vertreternummer, FetchDirection FetchDir)
			: base(DbConnection, Tabellennamen.Vertreterprovisionen, SortColumns)
		{
			// Next or Following picks the undeleted address with the lowest Nummer above
			// @Vertreternummer that has a commission, and Previous picks the highest below it. If
			// none is found, the search wraps to the first or last such address. Example: reps 10,
			// 20 and 30 have commissions; Next from 30 wraps to 10, and Previous from 10 wraps to
			// 30. Any other direction treats 0 as all reps and otherwise matches the exact number,
			// with no deletion or commission check. An unknown number leaves @VertreterID NULL and
			// returns no rows.
			this.da.SelectCommand.CommandText =
				"DECLARE @VertreterID uniqueidentifier\n"
				+ "DECLARE @Alle int\n"
				+ "SET @Alle = 0\n"
				+ "IF @Richtung = 'Next' OR @Richtung = 'Following'\n"
				+ "\tSET @VertreterID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE a.Nummer > @Vertreternummer AND (a.Gelöscht = 0 OR a.Gelöscht IS NULL)"
				+ " AND EXISTS (SELECT p.ID FROM $VERTRETERPROVISIONEN$ p WHERE p.VertreterID = a.ID) ORDER BY a.Nummer)\n"
				+ "IF @Richtung = 'Previous'\n"
				+ "\tSET @VertreterID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE a.Nummer < @Vertreternummer AND (a.Gelöscht = 0 OR a.Gelöscht IS NULL)"
				+ " AND EXISTS (SELECT p.ID FROM $VERTRETERPROVISIONEN$ p WHERE p.VertreterID = a.ID) ORDER BY a.Nummer DESC)\n"
				+ "IF @VertreterID IS NULL AND (@Richtung = 'Next' OR @Richtung = 'Following')\n"
				+ "\tSET @VertreterID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE (a.Gelöscht = 0 OR a.Gelöscht IS NULL)"
				+ " AND EXISTS (SELECT p.ID FROM $VERTRETERPROVISIONEN$ p WHERE p.VertreterID = a.ID) ORDER BY a.Nummer)\n"
				+ "IF @VertreterID IS NULL AND @Richtung = 'Previous'\n"
				+ "\tSET @VertreterID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE (a.Gelöscht = 0 OR a.Gelöscht IS NULL)"
				+ " AND EXISTS (SELECT p.ID FROM $VERTRETERPROVISIONEN$ p WHERE p.VertreterID = a.ID) ORDER BY a.Nummer DESC)\n"
				+ "IF @Richtung <> 'Next' AND @Richtung <> 'Following' AND @Richtung <> 'Previous'\n"
				+ "BEGIN\n"
				+ "\tIF @Vertreternummer = 0\n"
				+ "\t\tSET @Alle = 1\n"
				+ "\tELSE\n"
				+ "\t\tSET @VertreterID = (SELECT TOP 1 a.ID FROM $ADRESSEN$ a WHERE a.Nummer = @Vertreternummer)\n"
				+ "END\n"
				+ "SELECT p.ID, ISNULL(v.Nummer, 0) AS Vertreternummer,"
				+ " LTRIM(ISNULL(v.Zuname, '') + ' ' + ISNULL(v.Vorname, '')) AS Vertreter,"
				+ " ISNULL(k.Nummer, 0) AS Kundennummer,"
				+ " LTRIM(ISNULL(k.Zuname, '') + ' ' + ISNULL(k.Vorname, '')) AS Kunde,"
				+ " ISNULL(pl.Bezeichnung, '') AS Preisliste,"
				+ " CASE WHEN wg.ID IS NULL THEN '' ELSE STR(wg.Nummer, 4) + ' ' + ISNULL(wg.Wert, '') END AS Warengruppe,"
				+ " ISNULL(ar.Artikelnummer, '') AS Artikelnummer, ISNULL(ar.Bezeichnung, '') AS Artikelbezeichnung,"
				+ " ISNULL(ar.Artikelcode, '') AS Artikelcode\n"
				+ "FROM $VERTRETERPROVISIONEN$ p\n"
				+ "LEFT JOIN $ADRESSEN$ v ON v.ID = p.VertreterID\n"
				+ "LEFT JOIN $ADRESSEN$ k ON k.ID = p.KundeID\n"
				+ "LEFT JOIN $ARTIKEL$ ar ON ar.ID = p.ArtikelID\n"
				+ "LEFT JOIN $KONSTANTEN$ pl ON pl.ID = p.PreislisteID\n"
				+ "LEFT JOIN $KONSTANTEN$ wg ON wg.ID = p.WarengruppeID\n"
				+ "WHERE @Alle = 1 OR p.VertreterID = @VertreterID";
			// The SQL names its tables only through placeholders such as $ADRESSEN$, so this
			// replacement has to happen before the command runs.
			this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
			this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Vertreternummer", Vertreternummer));
			// FetchDir.ToString() yields the member name, so only members named exactly Next,
			// Following or Previous reach the navigation branches; every other member takes the
			// exact-number or all-reps path.
			this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Richtung", FetchDir.ToString()));
		}
		#endregion
	}
}
