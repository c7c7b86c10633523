/*
 * Feeds the list of Berechtigungen. A static table of sort orders keyed by
 * BerechtigungenViewListSortColumns is handed to the base adapter, and the constructor sets a
 * select that resolves each row's role name and contact name.
 */
using System.Data;
using System.Collections;
using DAL.Common.DBAL;
using DAL.Common;

namespace DAL.Berechtigungen.DBAL
{
	/// <summary>
	/// Zusammenfassung für BerechtigungenViewDataAdapter
	/// </summary>
    public class BerechtigungenViewDataAdapter : DALItemViewDataAdapter
    {
        /// <summary>
        /// ColumnNames maps each sort key to its display column. SortColumns maps it to a full
        /// ORDER BY list, where the remaining columns break ties.
        /// </summary>
        public static readonly SortedList ColumnNames;
        public static readonly SortedList SortColumns;

        static BerechtigungenViewDataAdapter()
        {
            ColumnNames = new SortedList();
            SortColumns = new SortedList();

            // SortedList.Add throws on a repeated key, so each enum value may appear only once
            // here.
            ColumnNames.Add(BerechtigungenViewListSortColumns.Benutzername, "Benutzername");
            ColumnNames.Add(BerechtigungenViewListSortColumns.Benutzerrolle, "Benutzerrolle");
            ColumnNames.Add(BerechtigungenViewListSortColumns.Kontakt, "Kontakt");
            SortColumns.Add(BerechtigungenViewListSortColumns.Benutzername, "Benutzername, Benutzerrolle, Kontakt");
            SortColumns.Add(BerechtigungenViewListSortColumns.Benutzerrolle, "Benutzerrolle, Benutzername, Kontakt");
            SortColumns.Add(BerechtigungenViewListSortColumns.Kontakt, "Kontakt, Benutzername, Benutzerrolle");
        }

        #region BerechtigungenViewDataAdapter(DbConnection DbConnection, Tabellennamen Tabellennamen)

        public BerechtigungenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection, Tabellennamen.Berechtigungen, SortColumns)
        {
            // The joins are written in the WHERE clause. A Berechtigung is therefore left out of
            // the view when its Kontakt has no address row or its role has no BROLLE constant
            // entry. Kontakt comes back as surname and first name joined by a space, not as an ID.
            this.da.SelectCommand.CommandText = "SELECT $BERECHTIGUNGEN$.ID, Benutzername, Benutzerrolle, Rollenbezeichnung = Konstanten.Bezeichnung, Kontakt = AdresseKontakt.Zuname + ' ' + AdresseKontakt.Vorname FROM $BERECHTIGUNGEN$, $ADRESSEN$ as AdresseKontakt, $KONSTANTEN$ as Konstanten WHERE AdresseKontakt.ID = Kontakt AND Konstanten.Kennung = 'BROLLE' AND Konstanten.Wert = Benutzerrolle";
            this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
        }

        #endregion
    }

}
