/*
 * Writes the purchase price rows of an article, one per supplier entry. The column list goes to
 * the shared base class, which creates the insert, update and delete commands and the table
 * mapping to "Einkaufspreise".
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Artikel.DBAL
{
	/// <summary>
	/// Schreibt die Einkaufspreise eines Artikels ($EINKAUFSPREISE$, DataSet-Tabelle "Einkaufspreise").
	/// </summary>
	public class EinkaufspreisDataAdapter : ArtikelUntertabelleDataAdapter
	{
		private static readonly object[,] Spalten = new object[,]
			{
				{ "ID",							SqlDbType.UniqueIdentifier,	16 },
				{ "ArtikelID",					SqlDbType.UniqueIdentifier,	16 },
				{ "Lieferant",					SqlDbType.UniqueIdentifier,	16 },
				{ "Lieferant_Matchcode",		SqlDbType.NVarChar,			45 },
				{ "Lieferant_Artikelnummer",	SqlDbType.NVarChar,			20 },
				{ "Lieferant_Bezeichnung",		SqlDbType.NVarChar,			1000 },
				{ "Produzent",					SqlDbType.NVarChar,			30 },
				{ "Einkaufspreis",				SqlDbType.Float,			8 },
				{ "Währung",					SqlDbType.UniqueIdentifier,	16 },
				{ "Verrechnungsmenge",			SqlDbType.Float,			8 },
				{ "VerrechnungsmengeEinheit",	SqlDbType.UniqueIdentifier,	16 },
				{ "VerrechnungsAMenge",			SqlDbType.Float,			8 },
				{ "Einkaufsfaktor",				SqlDbType.Float,			8 },
				{ "Verkaufsfaktor",				SqlDbType.Float,			8 },
				{ "Lieferant_Einkaufspreis",	SqlDbType.Float,			8 },
				{ "Lieferant_Einstandspreis",	SqlDbType.Float,			8 },
				{ "Lieferant_Bemerkung",		SqlDbType.NVarChar,			50 },
				{ "Datum",						SqlDbType.DateTime,			8 },
				{ "EAN_Nummer",					SqlDbType.NVarChar,			15 }
			};

		/// <summary>
		/// All work happens in the base constructor.
		/// </summary>
		public EinkaufspreisDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen, "$EINKAUFSPREISE$", "Einkaufspreise", Spalten)
		{
		}
	}
}
