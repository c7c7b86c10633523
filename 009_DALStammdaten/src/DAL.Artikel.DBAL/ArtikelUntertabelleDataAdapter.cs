using System;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Artikel.DBAL
{
	/// <summary>
	/// Gemeinsame Basis der DataAdapter für die Untertabellen eines Artikels: Insert-, Update- und
	/// Deletebefehl über alle Spalten der Tabelle; "Table" wird der DataSet-Tabelle des Artikels zugeordnet.
	/// Gelesen werden die Untertabellen mit dem Artikel (ArtikelDataAdapter).
	/// </summary>
	public abstract class ArtikelUntertabelleDataAdapter : DataAdapterBase
	{
		/// <param name="Tabelle">Platzhalter der Tabelle, z.B. $PREISLISTEN$</param>
		/// <param name="DataSetTabelle">Name der Tabelle im DataSet des Artikels</param>
		/// <param name="Spalten">je Spalte: Name, SqlDbType, Länge</param>
		protected ArtikelUntertabelleDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, string Tabelle, string DataSetTabelle, object[,] Spalten)
			: base(DbConnection)
		{
			//#Region "Insert, Update, Delete"
			string Liste = "", Werte = "", Zuweisungen = "";
			for (int i = 0; i < Spalten.GetLength(0); i++)
			{
				string Spalte = (string) Spalten[i, 0];
				Liste += (i == 0 ? "" : ", ") + Spalte;
				Werte += (i == 0 ? "" : ", ") + "@" + Spalte;
				Zuweisungen += (i == 0 ? "" : ", ") + Spalte + " = @" + Spalte;
				this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@" + Spalte, (SqlDbType) Spalten[i, 1], (int) Spalten[i, 2], Spalte));
				this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@" + Spalte, (SqlDbType) Spalten[i, 1], (int) Spalten[i, 2], Spalte));
			}
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames("INSERT INTO " + Tabelle + "(" + Liste + ") VALUES (" + Werte + ")");
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames("UPDATE " + Tabelle + " SET " + Zuweisungen + " WHERE (ID = @ID)");
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames("DELETE FROM " + Tabelle + " WHERE (ID = @ID)");
			this.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
			//#End Region
			//#Region "TableMappings"
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table", DataSetTabelle));
			//#End Region
		}
	}
}
