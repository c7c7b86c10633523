/*
 * Writes the position rows of one document back to the position table of a head type. The Spalten
 * table drives everything: the constructor walks it once to build the column list, the value list
 * and the SET list, and adds a matching parameter to the insert and update commands, so one entry
 * there changes all of them together. The table mapping makes reads and writes use the DataSet
 * table "Positionszeilen".
 */
using System;
using System.Data;
using System.Data.Common;
using DAL.Common;
using DAL.Common.DBAL;
using SqlParameter = global::DBAL.SQL.Client.SqlParameter;

namespace DAL.Auftrag.DBAL
{
	/// <summary>
	/// Schreibt die Positionszeilen eines Belegs (Tabelle "Positionszeilen" des DataSets) in die Positionstabelle
	/// der Kopfzeilenart: neue Zeilen einfügen, geänderte ändern, gelöschte löschen.
	/// </summary>
	public class PositionszeilenDataAdapter : DataAdapterBase
	{
		#region Spalten
		/// <summary>
		/// Spalten der Positionstabellen ($AUFTRAGSPOSITIONEN$, $ARCHIVAUFTRAGSPOSITIONEN$, $ANGEBOTSPOSITIONEN$, ...) mit Typ und Länge.
		/// </summary>
		internal static readonly object[,] Spalten = new object[,]
			{
				{ "ID",							SqlDbType.UniqueIdentifier,	16 },
				{ "Auftrag",					SqlDbType.UniqueIdentifier,	16 },
				{ "Positionsnummer",			SqlDbType.Int,				4 },
				{ "LKZ",						SqlDbType.UniqueIdentifier,	16 },
				{ "Textbaustein",				SqlDbType.UniqueIdentifier,	16 },
				{ "ArtikelID",					SqlDbType.UniqueIdentifier,	16 },
				{ "Text",						SqlDbType.NText,			0 },
				{ "Lagerartikel",				SqlDbType.Bit,				1 },
				{ "Bestellmenge",				SqlDbType.Float,			8 },
				{ "Liefermenge",				SqlDbType.Float,			8 },
				{ "Rückstandsmenge",			SqlDbType.Float,			8 },
				{ "Preis",						SqlDbType.Float,			8 },
				{ "Einstandspreis",				SqlDbType.Float,			8 },
				{ "Nettopreis",					SqlDbType.Float,			8 },
				{ "Verrechnungsmenge",			SqlDbType.Float,			8 },
				{ "Verrechnungsamenge",			SqlDbType.Float,			8 },
				{ "VerrechnungsmengeEinheit",	SqlDbType.UniqueIdentifier,	16 },
				{ "Konditionenrabatt",			SqlDbType.Float,			8 },
				{ "Sonderrabatt",				SqlDbType.Float,			8 },
				{ "Rabattfähig",				SqlDbType.Bit,				1 },
				{ "Biersteuer",					SqlDbType.Float,			8 },
				{ "Provision",					SqlDbType.Float,			8 },
				{ "Umsatzsteuer",				SqlDbType.Float,			8 },
				{ "MWST_BETR",					SqlDbType.Float,			8 },
				{ "Vertreter1",					SqlDbType.UniqueIdentifier,	16 },
				{ "Vertreter2",					SqlDbType.UniqueIdentifier,	16 },
				{ "LieferantID",				SqlDbType.UniqueIdentifier,	16 },
				{ "Stücklängen",				SqlDbType.UniqueIdentifier,	16 },
				{ "Warengruppe",				SqlDbType.UniqueIdentifier,	16 },
				{ "Preiscode",					SqlDbType.UniqueIdentifier,	16 },
				{ "Lager",						SqlDbType.UniqueIdentifier,	16 },
				{ "Lagerplatz",					SqlDbType.NVarChar,			6 },
				{ "Erlöskonto",					SqlDbType.Int,				4 },
				{ "Nachkommastellen",			SqlDbType.Int,				4 },
				{ "Rechnungsnummer",			SqlDbType.Int,				4 },
				{ "Batchnummer",				SqlDbType.Int,				4 },
				{ "Teilprojekt",				SqlDbType.NVarChar,			255 },
				{ "Bemerkung",					SqlDbType.NVarChar,			1000 },
				{ "ProduktionsID",				SqlDbType.NVarChar,			30 },
				{ "RÜCK_ST",					SqlDbType.Bit,				1 },
				{ "Regieleistung",				SqlDbType.Bit,				1 },
				{ "Erfassungsdatum",			SqlDbType.DateTime,			8 },
				{ "Datum",						SqlDbType.DateTime,			8 },
				{ "FibuJN",						SqlDbType.Bit,				1 },
				{ "HogastJN",					SqlDbType.Bit,				1 }
			};
		#endregion

		#region Konstruktion
		public PositionszeilenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, Kopfzeilenart Art) : base(DbConnection)
		{
			// die Positionszeilen stehen im DataSet des Belegs in der Tabelle "Positionszeilen"
			((DataTableMappingCollection)this.TableMappings).Add("Table", "Positionszeilen");

			// Rows of one document, ordered by position number with ID as tie breaker; reading a
			// document needs @Auftrag set to its ID, since it starts at Guid.Empty.
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames("SELECT * FROM $AUFTRAGSPOSITIONEN$ WHERE Auftrag = @Auftrag ORDER BY Positionsnummer, ID", Art);
			this.SelectCommand.Parameters.Add(new SqlParameter("@Auftrag", Guid.Empty));

			string Liste = "", Werte = "", Zuweisungen = "";
			// Each pass appends one column to three strings, with ", " before every entry but the
			// first; after ID and Auftrag they read "[ID], [Auftrag]", "@ID, @Auftrag" and "[ID] =
			// @ID, [Auftrag] = @Auftrag".
			for (int i = 0; i < Spalten.GetLength(0); i++)
			{
				string Spalte = (string)Spalten[i, 0];
				Liste += (i == 0 ? "" : ", ") + "[" + Spalte + "]";
				Werte += (i == 0 ? "" : ", ") + "@" + Spalte;
				Zuweisungen += (i == 0 ? "" : ", ") + "[" + Spalte + "] = @" + Spalte;
				// Insert and update each get a new parameter object from Parameter(i).
				this.InsertCommand.Parameters.Add(Parameter(i));
				this.UpdateCommand.Parameters.Add(Parameter(i));
			}
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames("INSERT INTO $AUFTRAGSPOSITIONEN$ (" + Liste + ") VALUES (" + Werte + ")", Art);
			// The SET list contains ID too; SET and WHERE both read @ID, so the key is written
			// back with its own value.
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames("UPDATE $AUFTRAGSPOSITIONEN$ SET " + Zuweisungen + " WHERE (ID = @ID)", Art);
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames("DELETE FROM $AUFTRAGSPOSITIONEN$ WHERE (ID = @ID)", Art);
			// Delete needs only the key, taken from the row's ID column.
			this.DeleteCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
		}

		/// <summary>
		/// Builds the parameter for row i of Spalten: "@" plus the column name, its SqlDbType and
		/// size, and the column name as source column, so values come from the DataRow column of
		/// the same name.
		/// </summary>
		private static SqlParameter Parameter(int i)
		{
			string Spalte = (string)Spalten[i, 0];
			return new SqlParameter("@" + Spalte, (SqlDbType)Spalten[i, 1], (int)Spalten[i, 2], Spalte);
		}
		#endregion
	}
}
