/*
 * Writes the additional data row of an article. The column table is passed to the shared base
 * class, which builds the write commands and maps "Table" to the DataSet table
 * "Artikelzusatzdaten".
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Artikel.DBAL
{
	/// <summary>
	/// Schreibt die Zusatzdaten eines Artikels ($ARTIKELZUSATZDATEN$, DataSet-Tabelle "Artikelzusatzdaten").
	/// </summary>
	public class ArtikelzusatzdatenDataAdapter : ArtikelUntertabelleDataAdapter
	{
		private static readonly object[,] Spalten = new object[,]
			{
				{ "ID",							SqlDbType.UniqueIdentifier,	16 },
				{ "ArtikelID",					SqlDbType.UniqueIdentifier,	16 },
				{ "Gewicht",					SqlDbType.Float,			8 },
				{ "Mindestbestand",				SqlDbType.Float,			8 },
				{ "Höchstbestand",				SqlDbType.Float,			8 },
				{ "Bestellrhytmus",				SqlDbType.Int,				4 },
				{ "EAN_Nummer",					SqlDbType.NVarChar,			15 },
				{ "Tarifnummer",				SqlDbType.NVarChar,			15 },
				{ "Kalkulationszeit",			SqlDbType.Float,			8 },
				{ "VAR_Kosten",					SqlDbType.Float,			8 },
				{ "Vollkosten",					SqlDbType.Float,			8 },
				{ "Nettopreis",					SqlDbType.Float,			8 },
				{ "Materialzusammensetzung1",	SqlDbType.NVarChar,			29 },
				{ "Materialzusammensetzung2",	SqlDbType.NVarChar,			29 },
				{ "Breite",						SqlDbType.Float,			8 },
				{ "Ursprung",					SqlDbType.NVarChar,			20 },
				{ "TextcaAndrucken",			SqlDbType.Bit,				1 },
				{ "Gewichteinheit",				SqlDbType.UniqueIdentifier,	16 },
				{ "Gewichtmengeneinheit",		SqlDbType.UniqueIdentifier,	16 },
				{ "Bonus",						SqlDbType.Bit,				1 },
				{ "Materialart",				SqlDbType.UniqueIdentifier,	16 },
				{ "Oberflaeche",				SqlDbType.UniqueIdentifier,	16 },
				{ "Abriebgruppe",				SqlDbType.UniqueIdentifier,	16 },
				{ "Frostbestaendig",			SqlDbType.Bit,				1 },
				{ "GiftKlasse",					SqlDbType.NVarChar,			2 },
				{ "StueckProME",				SqlDbType.Float,			8 },
				{ "Stueckmengeneinheit",		SqlDbType.UniqueIdentifier,	16 },
				{ "HogastWarengruppe",			SqlDbType.Int,				4 }
			};

		/// <summary>
		/// The base constructor builds all commands from Spalten, so this body stays empty.
		/// </summary>
		public ArtikelzusatzdatenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen, "$ARTIKELZUSATZDATEN$", "Artikelzusatzdaten", Spalten)
		{
		}
	}
}
