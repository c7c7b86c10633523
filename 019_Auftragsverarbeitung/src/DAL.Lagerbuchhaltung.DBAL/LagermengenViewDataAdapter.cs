/*
 * Reads the stock of one article for each warehouse and production ID. The static constructor maps
 * each sort value to a display column (ColumnNames) and to an ORDER BY list (SortColumns), and the
 * base receives the latter. The instance constructor decides whether the argument is a GUID or an
 * article number, and builds the filter to match.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;

namespace DAL.Lagerbuchhaltung.DBAL
{
	/// <summary>
	/// Liest den Bestand eines Artikels je Lager und ProduktionsID ($LAGERMENGEN$).
	/// </summary>
	public class LagermengenViewDataAdapter : DALItemViewDataAdapter
	{
		#region Spaltenkonstanten
		/// <summary>
		/// Sortierkriterium -> Spaltenname
		/// </summary>
		public static readonly SortedList ColumnNames;

		/// <summary>
		/// Sortierkriterium -> Sortierspalten
		/// </summary>
		protected static readonly SortedList SortColumns;

		/// <summary>
		/// Only the three distinct enum values are added, because InventurstichtagId equals
		/// ProduktionsID and SortedList.Add throws on a duplicate key.
		/// </summary>
		static LagermengenViewDataAdapter()
		{
			ColumnNames = new SortedList();
			SortColumns = new SortedList();

			ColumnNames.Add(DAL.Lagerbuchhaltung.LagermengenViewListSortColumns.Lagernummer, "Lagernummer");
			ColumnNames.Add(DAL.Lagerbuchhaltung.LagermengenViewListSortColumns.ProduktionsID, "ProduktionsID");
			ColumnNames.Add(DAL.Lagerbuchhaltung.LagermengenViewListSortColumns.Bestand, "Bestand");

			// The extra columns break ties, so Bestand sorting orders equal stocks by warehouse
			// and then by production ID.
			SortColumns.Add(DAL.Lagerbuchhaltung.LagermengenViewListSortColumns.Lagernummer, "Lagernummer, ProduktionsID");
			SortColumns.Add(DAL.Lagerbuchhaltung.LagermengenViewListSortColumns.ProduktionsID, "ProduktionsID, Lagernummer");
			SortColumns.Add(DAL.Lagerbuchhaltung.LagermengenViewListSortColumns.Bestand, "Bestand, Lagernummer, ProduktionsID");
		}
		#endregion

		#region Konstruktor
		/// <summary>
		/// Bestand eines Artikels je Lager und ProduktionsID.
		/// </summary>
		/// <param name="ArtikelID">ID des Artikels (als Text) oder seine Artikelnummer (wie in der Datenbank)</param>
		/// <param name="MitBestand0">auch Lager und ProduktionsIDs, deren Bestand 0 ist</param>
		public LagermengenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, string ArtikelID, bool MitBestand0)
			: base(DbConnection, Tabellennamen.Lagermengen, SortColumns)
		{
			Guid ID = Guid.Empty;
			bool IstID = true;
			// new Guid throws for any text not in GUID form, and for null, so in those cases the
			// argument is taken as an article number.
			try
			{
				ID = new Guid(ArtikelID);
			}
			catch (Exception)
			{
				IstID = false;
			}

			SqlCommand cmd = (SqlCommand)da.SelectCommand;
			cmd.CommandText = "SELECT lm.ID, ISNULL(lm.Lagernummer, 0) AS Lagernummer, ISNULL(lm.ProduktionsID, '') AS ProduktionsID, ISNULL(lm.Bestand, 0) AS Bestand"
				+ " FROM $LAGERMENGEN$ AS lm";
			if (IstID)
			{
				cmd.CommandText += " WHERE lm.ArtikelID = @ArtikelID";
				cmd.Parameters.Add(new SqlParameter("@ArtikelID", ID));
			}
			else
			{
				// A join on the article table is needed only here, because the number is stored
				// there and not in the stock table.
				cmd.CommandText += " JOIN $ARTIKEL$ AS a ON a.ID = lm.ArtikelID WHERE a.Artikelnummer = @Artikelnummer";
				// null becomes "", so a missing argument matches only articles whose number is
				// empty.
				cmd.Parameters.Add(new SqlParameter("@Artikelnummer", ArtikelID == null ? "" : ArtikelID));
			}
			// Appending with AND works because both branches above already end in a WHERE clause.
			if (!MitBestand0)
				cmd.CommandText += " AND ISNULL(lm.Bestand, 0) <> 0";
			cmd.CommandText += " ORDER BY Lagernummer, ProduktionsID";
			cmd.CommandText = Tabellennamen.ReplaceTablenames(cmd.CommandText);
		}
		#endregion
	}
}
