/*
 * Builds the list query for the purchase conditions of a single supplier. The static constructor
 * fills display and sort column tables keyed by EinkaufskonditionenViewListSortColumns. The
 * constructor writes a T-SQL batch that first picks the supplier and then selects that supplier's
 * conditions. The supplier number and fetch direction are written into the command text rather
 * than passed as parameters, so each instance is fixed to one supplier step, and moving to another
 * supplier takes a new adapter.
 */
using System;
using System.Data;
using System.Collections;

using DAL.Common.DBAL;
using DAL.Common;
using System.Data.SqlTypes;

namespace DAL.Einkaufskonditionen.DBAL
{
        
	/// <summary>
	/// Zusammenfassung für EinkaufskonditionenViewDataAdapter.
	/// </summary>
    public class EinkaufskonditionenViewDataAdapter : DALItemViewDataAdapter
    {
        public static readonly SortedList ColumnNames;
        public static readonly SortedList SortColumns;

        static EinkaufskonditionenViewDataAdapter()
        {
            ColumnNames = new SortedList();
            SortColumns = new SortedList();

            // Indexer assignment, unlike SortedList.Add, overwrites a repeated key instead of
            // throwing.
            ColumnNames[EinkaufskonditionenViewListSortColumns.Preisliste] = "Preisliste";
            ColumnNames[EinkaufskonditionenViewListSortColumns.Warengruppe] = "Warengruppe";
            ColumnNames[EinkaufskonditionenViewListSortColumns.Artikelnummer] = "Artikelnummer";
            ColumnNames[EinkaufskonditionenViewListSortColumns.Artikelbezeichnung] = "Artikelbezeichnung";
            ColumnNames[EinkaufskonditionenViewListSortColumns.Artikelcode] = "Artikelcode";
            // Each ORDER BY list starts with the chosen column and adds the others as
            // tie-breakers; the Artikelcode order leaves out Artikelnummer.
            SortColumns[EinkaufskonditionenViewListSortColumns.Preisliste] = "Preisliste, Warengruppe, Artikelnummer, Artikelbezeichnung";
            SortColumns[EinkaufskonditionenViewListSortColumns.Warengruppe] = "Warengruppe, Preisliste, Artikelnummer, Artikelbezeichnung";
            SortColumns[EinkaufskonditionenViewListSortColumns.Artikelnummer] = "Artikelnummer, Preisliste, Warengruppe, Artikelbezeichnung";
            SortColumns[EinkaufskonditionenViewListSortColumns.Artikelbezeichnung] = "Artikelbezeichnung, Preisliste, Warengruppe, Artikelnummer";
            SortColumns[EinkaufskonditionenViewListSortColumns.Artikelcode] = "Artikelcode, Preisliste, Warengruppe, Artikelbezeichnung";
        }


        #region EinkaufskonditionenViewDataAdapter

        public EinkaufskonditionenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, Int32 Lieferantennummer, FetchDirection FetchDir) : base(DbConnection, Tabellennamen.Einkaufskonditionen, SortColumns)
        {
            {
                // 'curr' picks the supplier whose address Nummer equals the given number, 'next'
                // the lowest higher one and 'prev' the highest lower one, each only among
                // non-deleted addresses with at least one condition. If nothing is found, 'next'
                // wraps to the lowest Nummer above 0 and 'prev' to the highest below
                // Int32.MaxValue; 'curr' has no fallback. For example, if 120 is the highest
                // supplier number, 'next' from 120 wraps to the first supplier. Warengruppe is
                // STR(Nummer, 4), right-aligned in four characters, then a space and Wert, so 7
                // becomes "   7" before the space.
                this.da.SelectCommand.CommandText = "DECLARE @KontatktID uniqueidentifier\n"
                    + "IF '$FETCHDIR$' = 'curr' BEGIN SET @KontatktID = (select TOP 1 a.ID from $ADRESSEN$ as a, $EINKAUFSKONDITIONEN$ as ek where a.Nummer = $KONTAKTNUMMER$ and ek.LieferantID = a.ID and a.Gelöscht = 0 order by a.Nummer ASC) END\n"
                    + "IF '$FETCHDIR$' = 'next' BEGIN SET @KontatktID = (select TOP 1 a.ID from $ADRESSEN$ as a, $EINKAUFSKONDITIONEN$ as ek where a.Nummer > $KONTAKTNUMMER$ and ek.LieferantID = a.ID and a.Gelöscht = 0 order by a.Nummer ASC) END\n"
                    + "IF '$FETCHDIR$' = 'prev' BEGIN SET @KontatktID = (select TOP 1 a.ID from $ADRESSEN$ as a, $EINKAUFSKONDITIONEN$ as ek where a.Nummer < $KONTAKTNUMMER$ and ek.LieferantID = a.ID and a.Gelöscht = 0 order by a.Nummer DESC) END\n"
                    + "IF(@KontatktID IS NULL OR @KontatktID = '{00000000-0000-0000-0000-000000000000}')\n"
                    + "BEGIN\n"
                    + "\tIF '$FETCHDIR$' = 'next' BEGIN SET @KontatktID = (select TOP 1 a.ID from $ADRESSEN$ as a, $EINKAUFSKONDITIONEN$ as ek where a.Nummer > 0 and ek.LieferantID = a.ID and a.Gelöscht = 0 order by a.Nummer ASC) END\n"
                    + "\tIF '$FETCHDIR$' = 'prev' BEGIN SET @KontatktID = (select TOP 1 a.ID from $ADRESSEN$ as a, $EINKAUFSKONDITIONEN$ as ek where a.Nummer < 2147483647 and ek.LieferantID = a.ID and a.Gelöscht = 0 order by a.Nummer DESC) END\n"
                    + "END\n"
                    + "SELECT $EINKAUFSKONDITIONEN$.ID, KonstantePreisliste.Bezeichnung as Preisliste, Warengruppe = STR(KonstanteWarengruppe.Nummer, 4) + ' ' + KonstanteWarengruppe.Wert, Artikel.Artikelnummer as Artikelnummer, Artikel.Bezeichnung as Artikelbezeichnung, Artikel.Artikelcode as Artikelcode\n"
                    + "FROM $EINKAUFSKONDITIONEN$, $ARTIKEL$ as Artikel, $KONSTANTEN$ as KonstantePreisliste, $KONSTANTEN$ as KonstanteWarengruppe\n"
                    + "WHERE ArtikelID = Artikel.ID AND PreislisteID = KonstantePreisliste.ID AND WarengruppeID = KonstanteWarengruppe.ID AND LieferantID = @KontatktID";
                // The supplier number is inserted as its decimal string, before table names are
                // replaced.
                this.da.SelectCommand.CommandText = this.da.SelectCommand.CommandText.Replace("$KONTAKTNUMMER$", Lieferantennummer.ToString());
                // The enum name is padded with four spaces, cut to four characters and
                // lower-cased, so names starting with Next, Prev or Curr give "next", "prev" and
                // "curr". A name shorter than four letters, say "Up", gives "up  ", matches no
                // branch and leaves @KontatktID NULL, so the final SELECT returns no rows.
                this.da.SelectCommand.CommandText = this.da.SelectCommand.CommandText.Replace("$FETCHDIR$", (FetchDir.ToString() + "    ").Substring(0, 4).ToLower());

                // Table placeholders are resolved last, after both value substitutions.
                this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
            }

        }

        #endregion
    }

}
