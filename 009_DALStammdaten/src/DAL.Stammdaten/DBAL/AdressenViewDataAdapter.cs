/*
 * Builds the SELECT statements for a read-only list of addresses and hands them to the
 * DALItemViewDataAdapter base together with a table of sort orders. Each constructor starts from a
 * fixed query that skips deleted rows and rows with Nummer 0 or below, then narrows it in one of
 * four ways: by FibuKZ and the address kinds K and L, not at all, or by a list of
 * AdressenSelektion ranges. The range filters are assembled as SQL text with quotes doubled by
 * SqlText. Table placeholders such as $ADRESSEN$ are replaced last, once the whole statement is
 * built.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konstanten;
using DBAL.SQL.Client;

namespace DAL.Kontakte.DBAL
{
	/// <summary>
	/// Zusammenfassende Beschreibung von AdressenDataAdapter.
	/// </summary>
	public class AdressenViewDataAdapter : DALItemViewDataAdapter
	{
		#region SortColumns
		/// <summary>
		/// Maps each AdressenViewListSortColumns value to the name of a single result column.
		/// </summary>
		public static readonly SortedList ColumnNames;
		/// <summary>
		/// Maps each AdressenViewListSortColumns value to a full ordering clause; this list is
		/// passed to the base constructor by every constructor. Each entry leads with the chosen
		/// column and adds tie-breakers, so rows with equal PLZ, for example, still come out
		/// ordered by Ort, Strasse, Zuname and Vorname.
		/// </summary>
		public static readonly SortedList SortColumns;
		/// <summary>
		/// Fills both lists once per process. SortedList.Add throws on a duplicate key, so every
		/// enum value may be added only once to each list.
		/// </summary>
		static AdressenViewDataAdapter()
		{
			ColumnNames = new SortedList();
			SortColumns = new SortedList();

			ColumnNames.Add(AdressenViewListSortColumns.KontaktNummer	, "Nummer");
			ColumnNames.Add(AdressenViewListSortColumns.Adressart		, "Adressart");
			ColumnNames.Add(AdressenViewListSortColumns.MatchCode		, "MatchCode" );
			ColumnNames.Add(AdressenViewListSortColumns.Adressgruppe	, "Adressgruppe" );
			ColumnNames.Add(AdressenViewListSortColumns.PLZ				, "PLZ" );
			ColumnNames.Add(AdressenViewListSortColumns.Ort				, "Ort" );
			ColumnNames.Add(AdressenViewListSortColumns.Zuname			, "Zuname" );
			ColumnNames.Add(AdressenViewListSortColumns.Vorname			, "Vorname" );
			ColumnNames.Add(AdressenViewListSortColumns.Telefon			, "Telefon" );
			ColumnNames.Add(AdressenViewListSortColumns.Email			, "Email" );
			SortColumns.Add(AdressenViewListSortColumns.KontaktNummer	, "Nummer, Zuname, Vorname, Land, PLZ, Ort, Strasse");
			SortColumns.Add(AdressenViewListSortColumns.Adressart		, "Adressart, Nummer, Zuname, Vorname, Land, PLZ, Ort, Strasse");
			SortColumns.Add(AdressenViewListSortColumns.MatchCode		, "MatchCode, Zuname, Vorname, Land, PLZ, Ort, Strasse");
			SortColumns.Add(AdressenViewListSortColumns.Adressgruppe	, "Adressgruppe, Zuname, Vorname, Land, PLZ, Ort, Strasse");
			SortColumns.Add(AdressenViewListSortColumns.PLZ				, "PLZ, Ort, Strasse, Zuname, Vorname");
			SortColumns.Add(AdressenViewListSortColumns.Ort				, "Ort, PLZ, Strasse, Zuname, Vorname");
			SortColumns.Add(AdressenViewListSortColumns.Zuname			, "Zuname, Vorname, Land, PLZ, Ort, Strasse");
			SortColumns.Add(AdressenViewListSortColumns.Vorname			, "Vorname, Zuname, Land, PLZ, Ort, Strasse");
			SortColumns.Add(AdressenViewListSortColumns.Telefon			, "Telefon, Zuname, Vorname, Land, PLZ, Ort, Strasse");
			SortColumns.Add(AdressenViewListSortColumns.Email			, "Email, Zuname, Vorname, Land, PLZ, Ort, Strasse");
		}
		#endregion

		/// <summary>
		/// Makes a value fit between single quotes in SQL text by doubling each quote, so O'Brien
		/// becomes O''Brien; null turns into an empty string, which then compares as the lowest
		/// bound.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

        #region Constructor

		/// <summary>
		/// Lists only addresses of kind K or L whose FibuKZ equals the flag passed in.
		/// </summary>
		public AdressenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, bool FibuKZ)
			: base(DbConnection, Tabellennamen.Adressen, SortColumns)
		{
			// The WHERE clause opens two parentheses and closes only one here; the outer one is
			// closed by the FibuKZ text appended next, so both branches below must keep that
			// closing parenthesis.
			da.SelectCommand.CommandText = "SELECT ID, Nummer, MatchCode, Adressgruppe, Adressart, Anrede, PersönlicheAnrede, Titel, Zuname, Vorname, Name2, Name3, Land, PLZ, Ort, Strasse, Telefon, Telefon2, Mobiltelefon, Gelöscht, Fax, eMail, Homepage FROM $ADRESSEN$ WHERE ((Gelöscht = 0) AND (Nummer > 0) AND (Adressart='K' OR Adressart='L')";
			// OPTION (FAST 1000) is a SQL Server hint that tunes the plan to return the first 1000
			// rows quickly.
			if (FibuKZ) da.SelectCommand.CommandText += " AND FibuKZ=1) OPTION (FAST 1000)";
			else        da.SelectCommand.CommandText += " AND FibuKZ=0) OPTION (FAST 1000)";
			// Runs after all text is appended so that every placeholder in the finished statement
			// is resolved.
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}

		/// <summary>
		/// Lists every address that is not deleted and has a positive Nummer, with no further
		/// filter.
		/// </summary>
		public AdressenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen.Adressen, SortColumns)
		{
			da.SelectCommand.CommandText = "SELECT ID, Nummer, MatchCode, Adressgruppe, Adressart, Anrede, PersönlicheAnrede, Titel, Zuname, Vorname, Name2, Name3, Land, PLZ, Ort, Strasse, Telefon, Telefon2, Mobiltelefon, Gelöscht, Fax, eMail, Homepage FROM $ADRESSEN$ WHERE Gelöscht = 0 AND Nummer > 0 OPTION (FAST 1000)";
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}

		/// <summary>
		/// Each AdressenSelektion in the list becomes one bracketed group of AND conditions, and
		/// the groups are ORed, so a row is listed if it fits any group. The joins to customer
		/// extras, constants and the two representative addresses are left outer joins, so
		/// addresses without such data are still returned.
		/// </summary>
		public AdressenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, ArrayList AdressartSelektion)
			: base(DbConnection, Tabellennamen.Adressen, SortColumns)
		{
			da.SelectCommand.CommandText = "SELECT a.ID, a.Nummer, a.MatchCode, a.Adressgruppe, a.Adressart, a.Anrede, a.PersönlicheAnrede, a.Titel, a.Zuname, a.Vorname, a.Name2, a.Name3, a.Land, a.PLZ, a.Ort, a.Strasse, a.Telefon, a.Telefon2, a.Mobiltelefon, a.Gelöscht, a.Fax, a.eMail, a.Homepage FROM $ADRESSEN$ as a left outer join $KUNDENZUSATZDATEN$ as kd ON a.id 		= kd.KontaktID left outer join $KONSTANTEN$ as pl ON kd.Preisliste 	= pl.ID left outer join $KONSTANTEN$ as br ON kd.Branche 		= br.ID left outer join $KONSTANTEN$ as kg ON kd.Kundengruppe 	= kg.ID left outer join $KONSTANTEN$ as vg ON kd.Verkaufsgebiet = vg.ID left outer join $ADRESSEN$ as vt1 ON kd.Vertreter1ID 	= vt1.ID left outer join $ADRESSEN$ as vt2 ON kd.Vertreter2ID 	= vt2.ID WHERE a.Gelöscht = 0 AND a.Nummer > 0 $FILTEREXPRESSION$";
			string filterexpression = "";
			// An empty list leaves filterexpression empty, and the query then returns every
			// undeleted address with a positive Nummer.
			for (int i = 0; i < AdressartSelektion.Count ; i++)
				{
				AdressenSelektion ks = (AdressenSelektion)AdressartSelektion[i];
				// The first group opens with "(" and each later one with "OR ("; the matching ")"
				// is appended at the end of the loop body.
				filterexpression += (i == 0 ? "(" : "OR (");
				filterexpression = filterexpression + "a.Nummer >= " + ks.AdresseVon.ToString() +
					" AND a.Nummer <= " + ks.AdresseBis.ToString();
				// Each text range is inclusive at both ends and compares strings, so PLZ 1000 to
				// 1999 also takes in '10000' because it sorts between them.
				filterexpression = filterexpression + " AND a.Adressart ='" + SqlText(ks.Adressart.Wert) + "'";
				filterexpression = filterexpression + " AND a.Adressgruppe >= '" + SqlText(ks.AdressgruppeVon) + "' AND a.Adressgruppe <= '" + SqlText(ks.AdressgruppeBis) + "'";
				filterexpression = filterexpression + " AND a.Matchcode >= '" + SqlText(ks.MatchcodeVon) + "' AND a.Matchcode <= '" + SqlText(ks.MatchcodeBis) + "'";
				filterexpression = filterexpression + " AND a.Zuname >= '" + SqlText(ks.ZunameVon) + "' AND a.Zuname <= '" + SqlText(ks.ZunameBis) + "'";
				filterexpression = filterexpression + " AND a.Vorname >= '" + SqlText(ks.VornameVon) + "' AND a.Vorname <= '" + SqlText(ks.VornameBis) + "'";
				filterexpression = filterexpression + " AND a.Strasse >= '" + SqlText(ks.StrasseVon) + "' AND a.Strasse <= '" + SqlText(ks.StrasseBis) + "'";
				filterexpression = filterexpression + " AND a.Land >= '" + SqlText(ks.LandVon) + "' AND a.Land <= '" + SqlText(ks.LandBis) + "'";
				filterexpression = filterexpression + " AND a.PLZ >= '" + SqlText(ks.PLZVon) + "' AND a.PLZ <= '" + SqlText(ks.PLZBis) + "'";
				filterexpression = filterexpression + " AND a.Ort >= '" + SqlText(ks.OrtVon) + "' AND a.Ort <= '" + SqlText(ks.OrtBis) + "'";
				if (ks.WerbeCodes != null)
				{
					// Rows marked 'X' pass regardless of the codes chosen; an empty WerbeCodes
					// list leaves only that test.
					filterexpression += "AND (a.WerbeCodes = 'X'";
					foreach (KonstantenItemView kiv in ks.WerbeCodes)
						filterexpression = filterexpression + " OR CHARINDEX(' " + kiv.Nummer.ToString() + " ', ' ' + a.WerbeCodes) <> 0";
					filterexpression += ")";
                }
                // The customer conditions apply only to groups of kind K and use the joined
                // constants and representatives.
                if ((ks.Adressart != null) && ks.Adressart.Wert == "K")
                {
                    // ISNULL lets a missing value pass both bounds: with no price list the lower
                    // test compares 999999 and the upper test compares 0, so the row passes
                    // whenever PreislisteVon is at most 999999 and PreislisteBis is at least 0.
                    filterexpression = filterexpression + " AND ISNULL(pl.Nummer, 999999) >= " + ks.PreislisteVon.Nummer.ToString() + " AND ISNULL(pl.Nummer, 0) <= " + ks.PreislisteBis.Nummer.ToString();
                    filterexpression = filterexpression + " AND ISNULL(br.Nummer, 999999) >= " + ks.BrancheVon.Nummer.ToString() + " AND ISNULL(br.Nummer, 0) <= " + ks.BrancheBis.Nummer.ToString();
                    filterexpression = filterexpression + " AND ISNULL(kg.Nummer, 999999) >= " + ks.KundengruppeVon.Nummer.ToString() + " AND ISNULL(kg.Nummer, 0) <= " + ks.KundengruppeBis.Nummer.ToString();
                    filterexpression = filterexpression + " AND ISNULL(vg.Nummer, 999999) >= " + ks.VerkaufsgebietVon.Nummer.ToString() + " AND ISNULL(vg.Nummer, 0) <= " + ks.VerkaufsgebietBis.Nummer.ToString();
                    // A row passes the representative test if either the first or the second
                    // representative falls within VertreterVon to VertreterBis.
                    filterexpression = filterexpression + " AND (";
                    filterexpression = filterexpression + "(ISNULL(vt1.Nummer, 999999) >= " + ks.VertreterVon.ToString() + " AND ISNULL(vt1.Nummer, 0) <= " + ks.VertreterBis.ToString() + ") OR ";
                    filterexpression = filterexpression + "(ISNULL(vt2.Nummer, 999999) >= " + ks.VertreterVon.ToString() + " AND ISNULL(vt2.Nummer, 0) <= " + ks.VertreterBis.ToString() + "))";
				}
				filterexpression += ")";
				}
			// The groups are wrapped once more and prefixed with AND so they combine with the
			// fixed conditions; with no groups the placeholder is simply removed.
			da.SelectCommand.CommandText = da.SelectCommand.CommandText.Replace("$FILTEREXPRESSION$", filterexpression != "" ? "AND (" + filterexpression + ")" : "");
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}

		/// <summary>
		/// Works like the previous constructor, except that each group selects a range of address
		/// kinds, AdressartVon to AdressartBis, which is resolved against the numbered entries in
		/// Adressarten.
		/// </summary>
		public AdressenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, ArrayList AdressartSelektion, KonstantenViewList Adressarten)
			: base(DbConnection, Tabellennamen.Adressen, SortColumns)
		{
			da.SelectCommand.CommandText = "SELECT a.ID, a.Nummer, a.MatchCode, a.Adressgruppe, a.Adressart, a.Anrede, a.PersönlicheAnrede, a.Titel, a.Zuname, a.Vorname, a.Name2, a.Name3, a.Land, a.PLZ, a.Ort, a.Strasse, a.Telefon, a.Telefon2, a.Mobiltelefon, a.Gelöscht, a.Fax, a.eMail, a.Homepage FROM $ADRESSEN$ as a left outer join $KUNDENZUSATZDATEN$ as kd ON a.id 		= kd.KontaktID left outer join $KONSTANTEN$ as pl ON kd.Preisliste 	= pl.ID left outer join $KONSTANTEN$ as br ON kd.Branche 		= br.ID left outer join $KONSTANTEN$ as kg ON kd.Kundengruppe 	= kg.ID left outer join $KONSTANTEN$ as vg ON kd.Verkaufsgebiet = vg.ID left outer join $ADRESSEN$ as vt1 ON kd.Vertreter1ID 	= vt1.ID left outer join $ADRESSEN$ as vt2 ON kd.Vertreter2ID 	= vt2.ID WHERE a.Gelöscht = 0 AND a.Nummer > 0 $FILTEREXPRESSION$";
			string filterexpression = "";
			for (int i = 0; i < AdressartSelektion.Count; i++)
			{
				AdressenSelektion ks = (AdressenSelektion)AdressartSelektion[i];
				filterexpression += (i == 0 ? "(" : "OR (");
				filterexpression = filterexpression + "a.Nummer >= " + ks.AdresseVon.ToString() +
					" AND a.Nummer <= " + ks.AdresseBis.ToString();
				KonstantenItemView kivvon, kivbis;
				// Orders the two bounds by Nummer so that a range given backwards still works;
				// with equal numbers both variables end up holding the same value.
				if (ks.AdressartVon.Nummer < ks.AdressartBis.Nummer)
				{
					kivvon = ks.AdressartVon;
					kivbis = ks.AdressartBis;
				}
				else
				{
					kivvon = ks.AdressartBis;
					kivbis = ks.AdressartVon;
				}
				string add = "";
				foreach(KonstantenItemView adresse in Adressarten)
				{    
					// Takes every kind whose Nummer lies within the range, both ends included; for
					// bounds 2 and 4 the kinds numbered 2, 3 and 4 are taken.
					if((adresse.Nummer >=kivvon.Nummer) && (!(adresse.Nummer > kivbis.Nummer)))
					{
						add = add + " a.Adressart ='" + SqlText(adresse.Wert)+"' OR ";
					}
				}
				// If no kind falls in the range, no kind condition is added and the group does not
				// restrict by kind.
				if(add != "")
				{
					// Cuts the trailing "OR " left by the loop: " a.Adressart ='K' OR  a.Adressart
					// ='L' OR " becomes " a.Adressart ='K' OR  a.Adressart ='L' ", which is then
					// wrapped in AND ( ).
					add = add.Substring(0, add.Length-3);
					add = " AND (" + add + ")";
					filterexpression += add;
				}
				filterexpression = filterexpression + " AND a.Adressgruppe >= '" + SqlText(ks.AdressgruppeVon) + "' AND a.Adressgruppe <= '" + SqlText(ks.AdressgruppeBis) + "'";
				filterexpression = filterexpression + " AND a.Matchcode >= '" + SqlText(ks.MatchcodeVon) + "' AND a.Matchcode <= '" + SqlText(ks.MatchcodeBis) + "'";
				filterexpression = filterexpression + " AND a.Zuname >= '" + SqlText(ks.ZunameVon) + "' AND a.Zuname <= '" + SqlText(ks.ZunameBis) + "'";
				filterexpression = filterexpression + " AND a.Vorname >= '" + SqlText(ks.VornameVon) + "' AND a.Vorname <= '" + SqlText(ks.VornameBis) + "'";
				filterexpression = filterexpression + " AND a.Strasse >= '" + SqlText(ks.StrasseVon) + "' AND a.Strasse <= '" + SqlText(ks.StrasseBis) + "'";
				filterexpression = filterexpression + " AND a.Land >= '" + SqlText(ks.LandVon) + "' AND a.Land <= '" + SqlText(ks.LandBis) + "'";
				filterexpression = filterexpression + " AND a.PLZ >= '" + SqlText(ks.PLZVon) + "' AND a.PLZ <= '" + SqlText(ks.PLZBis) + "'";
				filterexpression = filterexpression + " AND a.Ort >= '" + SqlText(ks.OrtVon) + "' AND a.Ort <= '" + SqlText(ks.OrtBis) + "'";
				if (ks.WerbeCodes != null)
				{
					filterexpression += "AND (a.WerbeCodes = 'X'";
					foreach (KonstantenItemView kiv in ks.WerbeCodes)
						filterexpression = filterexpression + " OR CHARINDEX(' " + kiv.Nummer.ToString() + " ', ' ' + a.WerbeCodes) <> 0";
					filterexpression += ")";
				}
				// The customer conditions are added when either bound's Wert is "K", so a range
				// from K to some other kind also filters on customer data.
				if(ks.AdressartVon.Wert == "K" | ks.AdressartBis.Wert == "K")
				{
					// Here a missing price list, branch, customer group or sales area is replaced
					// by 99999 for the lower test, so it passes only when the lower bound is at
					// most 99999; the representative tests below still use 999999.
					filterexpression = filterexpression + " AND ISNULL(pl.Nummer, 99999) >= " + ks.PreislisteVon.Nummer.ToString() + " AND ISNULL(pl.Nummer, 0) <= " + ks.PreislisteBis.Nummer.ToString();
					filterexpression = filterexpression + " AND ISNULL(br.Nummer, 99999) >= " + ks.BrancheVon.Nummer.ToString() + " AND ISNULL(br.Nummer, 0) <= " + ks.BrancheBis.Nummer.ToString();
					filterexpression = filterexpression + " AND ISNULL(kg.Nummer, 99999) >= " + ks.KundengruppeVon.Nummer.ToString() + " AND ISNULL(kg.Nummer, 0) <= " + ks.KundengruppeBis.Nummer.ToString();
					filterexpression = filterexpression + " AND ISNULL(vg.Nummer, 99999) >= " + ks.VerkaufsgebietVon.Nummer.ToString() + " AND ISNULL(vg.Nummer, 0) <= " + ks.VerkaufsgebietBis.Nummer.ToString();
					filterexpression = filterexpression + " AND (";
					filterexpression = filterexpression + "(ISNULL(vt1.Nummer, 999999) >= " + ks.VertreterVon.ToString() + " AND ISNULL(vt1.Nummer, 0) <= " + ks.VertreterBis.ToString() + ") OR ";
					filterexpression = filterexpression + "(ISNULL(vt2.Nummer, 999999) >= " + ks.VertreterVon.ToString() + " AND ISNULL(vt2.Nummer, 0) <= " + ks.VertreterBis.ToString() + "))";
				}
				filterexpression += ")";
			}
			// Same final step as the previous constructor: wrap the groups or drop the
			// placeholder, then resolve the table names.
			da.SelectCommand.CommandText = da.SelectCommand.CommandText.Replace("$FILTEREXPRESSION$", filterexpression != "" ? "AND (" + filterexpression + ")" : "");
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}
        #endregion
	}
}
