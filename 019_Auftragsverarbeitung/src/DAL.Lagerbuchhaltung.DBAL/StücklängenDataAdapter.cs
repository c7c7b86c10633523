/*
 * Reads and writes one piece-length list. The select runs two statements in one batch, returning
 * the list row as "Table" and its article as "Table1", which is mapped to "Artikel". The static
 * constructor builds the column table (ID, ArtikelID, Nummer, Bezeichnung, fifteen Stueck/Menge
 * pairs, Gewicht), and the instance constructor uses it to generate the insert, update and delete
 * commands and their parameters.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;

namespace DAL.Lagerbuchhaltung.DBAL
{
	/// <summary>
	/// DataAdapter für eine Stücklängenliste: liest die Zeile aus $STÜCKLÄNGEN$ (Tabelle "Table") und
	/// ihren Artikel (Tabelle "Artikel") und schreibt die Zeile.
	/// </summary>
	public class StücklängenDataAdapter : DataAdapterBase
	{
		#region Spalten
		/// <summary>
		/// Spalten von $STÜCKLÄNGEN$ mit Typ und Länge.
		/// </summary>
		private static readonly object[,] Spalten;

		static StücklängenDataAdapter()
		{
			// 35 rows are exactly 4 fixed columns, 15 pairs and Gewicht.
			Spalten = new object[35, 3];
			Spalten[0, 0] = "ID";			Spalten[0, 1] = SqlDbType.UniqueIdentifier;	Spalten[0, 2] = 16;
			Spalten[1, 0] = "ArtikelID";	Spalten[1, 1] = SqlDbType.UniqueIdentifier;	Spalten[1, 2] = 16;
			Spalten[2, 0] = "Nummer";		Spalten[2, 1] = SqlDbType.Int;				Spalten[2, 2] = 4;
			Spalten[3, 0] = "Bezeichnung";	Spalten[3, 1] = SqlDbType.NVarChar;			Spalten[3, 2] = 30;
			for (int i = 1; i < 16; i++)
			{
				// The index is 2 + 2i for the count and 3 + 2i for the length, so i = 1 fills rows
				// 4 and 5 ("Stueck1", "Menge1") and i = 15 fills rows 32 and 33, leaving row 34
				// for Gewicht.
				Spalten[2 + 2 * i, 0] = "Stueck" + i.ToString();	Spalten[2 + 2 * i, 1] = SqlDbType.Int;		Spalten[2 + 2 * i, 2] = 4;
				Spalten[3 + 2 * i, 0] = "Menge" + i.ToString();		Spalten[3 + 2 * i, 1] = SqlDbType.Float;	Spalten[3 + 2 * i, 2] = 8;
			}
			Spalten[34, 0] = "Gewicht";		Spalten[34, 1] = SqlDbType.Float;			Spalten[34, 2] = 8;
		}
		#endregion

		#region Konstruktor
		public StücklängenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection)
		{
			// Both statements use the same @ID, so the single parameter set by SetupFetch filters
			// both result sets.
			this.SelectCommand.CommandText =
				"SELECT * FROM $STÜCKLÄNGEN$ WHERE ID = @ID\n"
				+ "SELECT s.ArtikelID AS ID, a.Artikelnummer, a.MatchCode, a.Bezeichnung, a.Artikelcode"
				+ " FROM $STÜCKLÄNGEN$ AS s LEFT JOIN $ARTIKEL$ AS a ON a.ID = s.ArtikelID WHERE s.ID = @ID";
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.SelectCommand.CommandText);
			// Gives the select an @ID before a caller has chosen a row.
			this.SetupFetch(Guid.Empty);

			((DataTableMappingCollection)this.TableMappings).Add("Table1", "Artikel");

			// Liste and Werte include ID ("ID, ArtikelID, …" and "@ID, @ArtikelID, …"), while
			// Zuweisungen skips it so the key stays out of the SET list.
			string Liste = "", Werte = "", Zuweisungen = "";
			for (int i = 0; i < Spalten.GetLength(0); i++)
			{
				string Spalte = (string)Spalten[i, 0];
				Liste += (i == 0 ? "" : ", ") + Spalte;
				Werte += (i == 0 ? "" : ", ") + "@" + Spalte;
				if (i > 0) Zuweisungen += (i == 1 ? "" : ", ") + Spalte + " = @" + Spalte;
				this.InsertCommand.Parameters.Add(Parameter(i));
				this.UpdateCommand.Parameters.Add(Parameter(i));
			}
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames("INSERT INTO $STÜCKLÄNGEN$ (" + Liste + ") VALUES (" + Werte + ")");
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames("UPDATE $STÜCKLÄNGEN$ SET " + Zuweisungen + " WHERE ID = @ID");
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames("DELETE FROM $STÜCKLÄNGEN$ WHERE ID = @ID");
			// Deleting needs only the key parameter from row 0.
			this.DeleteCommand.Parameters.Add(Parameter(0));
		}
		#endregion

		private static SqlParameter Parameter(int i)
		{
			string Spalte = (string)Spalten[i, 0];
			// Type, size and source column come from row i, so the adapter fills each parameter
			// from the DataRow column of the same name.
			return new SqlParameter("@" + Spalte, (SqlDbType)Spalten[i, 1], (int)Spalten[i, 2], Spalte);
		}

		/// <summary>
		/// Die Stücklängenliste mit dieser ID lesen.
		/// </summary>
		public void SetupFetch(Guid ID)
		{
			// Clearing first keeps @ID unique when this is called more than once.
			this.SelectCommand.Parameters.Clear();
			this.SelectCommand.Parameters.Add(new SqlParameter("@ID", ID));
		}
	}
}
