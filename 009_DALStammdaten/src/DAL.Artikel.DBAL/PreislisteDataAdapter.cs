/*
 * Writes an article's price list entries. The base class builds the commands from the column list
 * and maps them to "Preislisten".
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Artikel.DBAL
{
	/// <summary>
	/// Schreibt die Preislisteneinträge eines Artikels ($PREISLISTEN$, DataSet-Tabelle "Preislisten").
	/// </summary>
	public class PreislisteDataAdapter : ArtikelUntertabelleDataAdapter
	{
		/// <summary>
		/// Preisliste and VerrechnungsmengeEinheit hold IDs. GueltigAb is a DateTime, and ID keys
		/// the UPDATE and the DELETE.
		/// </summary>
		private static readonly object[,] Spalten = new object[,]
			{
				{ "ID",							SqlDbType.UniqueIdentifier,	16 },
				{ "ArtikelID",					SqlDbType.UniqueIdentifier,	16 },
				{ "Preisliste",					SqlDbType.UniqueIdentifier,	16 },
				{ "GueltigAb",					SqlDbType.DateTime,			8 },
				{ "Verrechnungsmenge",			SqlDbType.Float,			8 },
				{ "VerrechnungsmengeEinheit",	SqlDbType.UniqueIdentifier,	16 },
				{ "Verkaufspreis",				SqlDbType.Float,			8 }
			};

		public PreislisteDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen, "$PREISLISTEN$", "Preislisten", Spalten)
		{
		}
	}
}
