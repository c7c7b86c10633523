/*
 * Builds the SQL commands for one entry of the program settings table, which is found by Kennung
 * and Nummer and written by its ID. Every statement goes through ReplaceTablenames, which turns
 * the $PROGRAMMEINSTELLUNGEN$ placeholder into the real table name. The select parameters are
 * rebuilt by SetupFetch before each read, and the write commands are bound to row columns by name.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;

namespace DAL.Konfiguration.DBAL
{
	/// <summary>
	/// Liest und schreibt einen Eintrag der Konfigurationstabelle ($PROGRAMMEINSTELLUNGEN$).
	/// </summary>
	public class KonfigurationDataAdapter : DataAdapterBase
	{
		public KonfigurationDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection)
		{
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(
				"SELECT ID, Kennung, Nummer, Bezeichnung, Wert FROM $PROGRAMMEINSTELLUNGEN$ WHERE Kennung = @Kennung AND Nummer = @Nummer");
			// Gives the select command both parameters at once. Callers set the real Kennung and
			// Nummer through SetupFetch before filling.
			SetupFetch(KonfigurationKennung.Kundendatenkonfigurationen, -1);

			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(
				"INSERT INTO $PROGRAMMEINSTELLUNGEN$ (ID, Kennung, Nummer, Bezeichnung, Wert) VALUES (@ID, @Kennung, @Nummer, @Bezeichnung, @Wert)");
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(
				"UPDATE $PROGRAMMEINSTELLUNGEN$ SET Kennung = @Kennung, Nummer = @Nummer, Bezeichnung = @Bezeichnung, Wert = @Wert WHERE ID = @ID");
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames("DELETE FROM $PROGRAMMEINSTELLUNGEN$ WHERE ID = @ID");

			// Insert and Update get the same five parameters, each bound to the row column of the
			// same name. The Update WHERE clause uses @ID.
			foreach (IDbCommand cmd in new IDbCommand[] { this.InsertCommand, this.UpdateCommand })
			{
				cmd.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
				cmd.Parameters.Add(new SqlParameter("@Kennung", SqlDbType.Int, 4, "Kennung"));
				cmd.Parameters.Add(new SqlParameter("@Nummer", SqlDbType.Int, 4, "Nummer"));
				cmd.Parameters.Add(new SqlParameter("@Bezeichnung", SqlDbType.NVarChar, 100, "Bezeichnung"));
				cmd.Parameters.Add(new SqlParameter("@Wert", SqlDbType.NText, 0, "Wert"));
			}
			// Delete needs only the ID.
			this.DeleteCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
		}

		/// <summary>
		/// der Eintrag mit Kennung und Nummer
		/// </summary>
		public void SetupFetch(KonfigurationKennung Kennung, int Nummer)
		{
			// Clearing first keeps repeated calls from piling up duplicate @Kennung and @Nummer
			// parameters.
			this.SelectCommand.Parameters.Clear();
			// The enum is passed as its int value to match the Int column.
			this.SelectCommand.Parameters.Add(new SqlParameter("@Kennung", (int)Kennung));
			this.SelectCommand.Parameters.Add(new SqlParameter("@Nummer", Nummer));
		}
	}
}
