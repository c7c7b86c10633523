/*
 * Writes the tiered price rows of an article. The column table is handed to
 * ArtikelUntertabelleDataAdapter, which builds the INSERT, UPDATE and DELETE commands with one
 * parameter per entry.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Artikel.DBAL
{
	/// <summary>
	/// Schreibt die Staffelpreise eines Artikels ($ARTIKELSTAFFELPREIS$, DataSet-Tabelle "Artikelstaffelpreise").
	/// </summary>
	public class ArtikelstaffelpreiseDataAdapter : ArtikelUntertabelleDataAdapter
	{
		private static readonly object[,] Spalten = new object[,]
			{
				{ "ID",				SqlDbType.UniqueIdentifier,	16 },
				{ "ArtikelID",		SqlDbType.UniqueIdentifier,	16 },
				{ "Ab_Menge1",		SqlDbType.Float,			8 },
				{ "Preis1",			SqlDbType.Float,			8 },
				{ "Ab_Menge2",		SqlDbType.Float,			8 },
				{ "Preis2",			SqlDbType.Float,			8 },
				{ "Ab_Menge3",		SqlDbType.Float,			8 },
				{ "Preis3",			SqlDbType.Float,			8 },
				{ "Ab_Menge4",		SqlDbType.Float,			8 },
				{ "Preis4",			SqlDbType.Float,			8 },
				{ "Ab_Menge5",		SqlDbType.Float,			8 },
				{ "Preis5",			SqlDbType.Float,			8 },
				{ "Ab_Menge6",		SqlDbType.Float,			8 },
				{ "Preis6",			SqlDbType.Float,			8 },
				{ "Ab_Menge7",		SqlDbType.Float,			8 },
				{ "Preis7",			SqlDbType.Float,			8 },
				{ "Ab_Menge8",		SqlDbType.Float,			8 },
				{ "Preis8",			SqlDbType.Float,			8 },
				{ "Ab_Menge9",		SqlDbType.Float,			8 },
				{ "Preis9",			SqlDbType.Float,			8 },
				{ "Ab_Menge10",		SqlDbType.Float,			8 },
				{ "Preis10",		SqlDbType.Float,			8 }
			};

		/// <summary>
		/// Table placeholder and DataSet table name are fixed here.
		/// </summary>
		public ArtikelstaffelpreiseDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen, "$ARTIKELSTAFFELPREIS$", "Artikelstaffelpreise", Spalten)
		{
		}
	}
}
