/*
 * Writes the foreign-language texts of an article. The shared base class turns the column list
 * into write commands for $ARTIKELFREMDSPRACHE$ and maps them to "FremdSprachen".
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Artikel.DBAL
{
	/// <summary>
	/// Schreibt die Fremdsprachensätze eines Artikels ($ARTIKELFREMDSPRACHE$, DataSet-Tabelle "FremdSprachen").
	/// </summary>
	public class FremdSprachenDataAdapter : ArtikelUntertabelleDataAdapter
	{
		/// <summary>
		/// Sprache is an ID. The two unit columns are short texts of up to 4 characters, not IDs.
		/// </summary>
		private static readonly object[,] Spalten = new object[,]
			{
				{ "ID",							SqlDbType.UniqueIdentifier,	16 },
				{ "ArtikelID",					SqlDbType.UniqueIdentifier,	16 },
				{ "Sprache",					SqlDbType.UniqueIdentifier,	16 },
				{ "Bezeichnung",				SqlDbType.NVarChar,			1000 },
				{ "Verpackungsmengeeinheit",	SqlDbType.NVarChar,			4 },
				{ "Verrechnungsmengeeinheit",	SqlDbType.NVarChar,			4 }
			};

		public FremdSprachenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen, "$ARTIKELFREMDSPRACHE$", "FremdSprachen", Spalten)
		{
		}
	}
}
