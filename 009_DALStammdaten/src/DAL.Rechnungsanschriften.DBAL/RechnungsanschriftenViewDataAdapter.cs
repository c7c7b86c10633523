/*
 * Configures the list adapter for billing addresses. The static constructor maps each sort column
 * to its result column name and to an ORDER BY text with tie-breakers. The instance constructor
 * builds a SELECT that joins each billing-address row to two address rows: the customer through
 * KundenID and the linked address through AnschriftID. SortColumns is passed to the base class,
 * and the query's table placeholders go through Tabellennamen before use.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Rechnungsanschriften.DBAL
{
	/// <summary>
	/// Liest die Rechnungsanschriften aller Kunden für die RechnungsanschriftenViewList
	/// (die Liste eines Kunden filtert nach seiner Kontaktnummer).
	/// </summary>
	public class RechnungsanschriftenViewDataAdapter : DALItemViewDataAdapter
	{
		#region SortColumns
		/// <summary>
		/// The keys are boxed enum values, so lookups must use
		/// RechnungsanschriftenViewListSortColumns values and not plain ints.
		/// </summary>
		public static readonly SortedList ColumnNames;
		public static readonly SortedList SortColumns;

		static RechnungsanschriftenViewDataAdapter()
		{
			ColumnNames = new SortedList();
			SortColumns = new SortedList();

			ColumnNames[RechnungsanschriftenViewListSortColumns.Kontaktnummer]		= "Kontaktnummer";
			ColumnNames[RechnungsanschriftenViewListSortColumns.Anschriftnummer]	= "Anschriftnummer";
			ColumnNames[RechnungsanschriftenViewListSortColumns.Zuname]				= "Zuname";
			ColumnNames[RechnungsanschriftenViewListSortColumns.Vorname]			= "Vorname";
			ColumnNames[RechnungsanschriftenViewListSortColumns.Strasse]			= "Strasse";
			ColumnNames[RechnungsanschriftenViewListSortColumns.Land]				= "Land";
			ColumnNames[RechnungsanschriftenViewListSortColumns.PLZ]				= "PLZ";
			ColumnNames[RechnungsanschriftenViewListSortColumns.Ort]				= "Ort";

			// Each text lists the chosen column first, then the tie-breakers. Sorting by PLZ, for
			// example, orders rows with equal PLZ by Ort, then Strasse, Zuname and Vorname.
			SortColumns[RechnungsanschriftenViewListSortColumns.Kontaktnummer]		= "Kontaktnummer, Anschriftnummer, Zuname, Vorname";
			SortColumns[RechnungsanschriftenViewListSortColumns.Anschriftnummer]	= "Anschriftnummer, Kontaktnummer, Zuname, Vorname";
			SortColumns[RechnungsanschriftenViewListSortColumns.Zuname]				= "Zuname, Vorname, Land, PLZ, Ort, Strasse";
			SortColumns[RechnungsanschriftenViewListSortColumns.Vorname]			= "Vorname, Zuname, Land, PLZ, Ort, Strasse";
			SortColumns[RechnungsanschriftenViewListSortColumns.Strasse]			= "Strasse, Zuname, Vorname";
			SortColumns[RechnungsanschriftenViewListSortColumns.Land]				= "Land, PLZ, Ort, Strasse, Zuname, Vorname";
			SortColumns[RechnungsanschriftenViewListSortColumns.PLZ]				= "PLZ, Ort, Strasse, Zuname, Vorname";
			SortColumns[RechnungsanschriftenViewListSortColumns.Ort]				= "Ort, PLZ, Strasse, Zuname, Vorname";
		}
		#endregion

		#region Konstruktoren
		public RechnungsanschriftenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen.Rechnungsanschriften, SortColumns)
		{
			// ISNULL turns missing name and place fields into empty strings. The inner joins drop
			// any row whose KundenID or AnschriftID matches no address. The Gelöscht filter
			// applies to the customer row k only.
			da.SelectCommand.CommandText =
				"SELECT r.ID, k.Nummer AS Kontaktnummer, a.Nummer AS Anschriftnummer, " +
				"ISNULL(r.Zuname, '') AS Zuname, ISNULL(r.Vorname, '') AS Vorname, ISNULL(r.Strasse, '') AS Strasse, " +
				"ISNULL(r.Land, '') AS Land, ISNULL(r.PLZ, '') AS PLZ, ISNULL(r.Ort, '') AS Ort, " +
				"r.KundenID AS KontaktID, r.AnschriftID " +
				"FROM $RECHNUNGSANSCHRIFTEN$ AS r " +
				"INNER JOIN $ADRESSEN$ AS k ON k.ID = r.KundenID " +
				"INNER JOIN $ADRESSEN$ AS a ON a.ID = r.AnschriftID " +
				"WHERE k.Gelöscht = 0 " +
				"ORDER BY k.Nummer, a.Nummer, r.Zuname, r.Vorname";
			// Must follow the assignment above, because it rewrites that query text with the names
			// from Tabellennamen.
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}
		#endregion
	}
}
