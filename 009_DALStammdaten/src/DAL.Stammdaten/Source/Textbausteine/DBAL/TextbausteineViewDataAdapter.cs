/*
 * Sets up the list adapter for Textbausteine: a select of five columns with a fixed initial order,
 * plus two static lookups. The lookups translate a TextbausteineViewListSortColumns value into a
 * single column name or an ORDER BY list, and SortColumns is handed to the base class.
 */
using System;
using System.Data;
using System.Collections;

using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;

namespace DAL.Textbausteine.DBAL
{
	public class TextbausteineViewDataAdapter: DALItemViewDataAdapter
	{
		#region Datenfelder
		public static readonly SortedList SortColumns;
		public static readonly SortedList ColumnNames;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// The static constructor runs before any instance is created, so SortColumns is filled by
		/// the time the instance constructors pass it to base.
		/// </summary>
		static TextbausteineViewDataAdapter()
		{
			SortColumns = new SortedList();
			ColumnNames = new SortedList();
		
			ColumnNames[TextbausteineViewListSortColumns.Kennung] = "Kennung";
			ColumnNames[TextbausteineViewListSortColumns.Nummer] = "Nummer";
			ColumnNames[TextbausteineViewListSortColumns.Bezeichnung] = "Bezeichnung";
			ColumnNames[TextbausteineViewListSortColumns.Text] = "Text";

			// Each sort list ends with extra columns as tie-breakers. For example, sorting by
			// Bezeichnung orders equal names by Kennung and then by Nummer.
			SortColumns[TextbausteineViewListSortColumns.Kennung] = "Kennung, Nummer";
			SortColumns[TextbausteineViewListSortColumns.Nummer] = "Nummer, Kennung";
			SortColumns[TextbausteineViewListSortColumns.Bezeichnung] = "Bezeichnung, Kennung, Nummer";
			SortColumns[TextbausteineViewListSortColumns.Text] = "Text, Kennung, Nummer";
		}

		public TextbausteineViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen): base(DbConnection, Tabellennamen.Textbausteine, SortColumns)
		{	
			// Kommando Select
			da.SelectCommand.CommandText = "SELECT ID, Kennung, Nummer, Bezeichnung, Text FROM $TEXTBAUSTEINE$ ORDER BY Kennung, Nummer";
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}

		/// <summary>
		/// This is the same query as above, but the rows are ordered by Nummer first and Kennung
		/// second.
		/// </summary>
		public TextbausteineViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, Guid ID) : base(DbConnection, Tabellennamen.Textbausteine, SortColumns)
		{
			// Kommando Select
			da.SelectCommand.CommandText = "SELECT ID, Kennung, Nummer, Bezeichnung, Text FROM $TEXTBAUSTEINE$ ORDER BY Nummer, Kennung";
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}
		#endregion
	}
}
