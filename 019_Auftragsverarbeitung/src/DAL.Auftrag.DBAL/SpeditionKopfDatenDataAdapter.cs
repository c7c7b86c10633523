/*
 * Reads and writes the shipping data of an order, keyed by ID for writing and by VerwaltungsNummer
 * for reading. All per-package column names live in one string, Spalten, which is split and
 * reformatted to build the insert list, the SET list and the parameters, so those three stay in
 * step. SetupFetch sets the number the select reads; the constructor calls it with 0.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using SqlParameter = global::DBAL.SQL.Client.SqlParameter;

namespace DAL.Auftrag.DBAL
{
	/// <summary>
	/// Liest und schreibt die Speditionsdaten eines Auftrags ($SPEDITIONKOPFDATEN$).
	/// </summary>
	public class SpeditionKopfDatenDataAdapter : DataAdapterBase
	{
		/// <summary>
		/// die Spalten der Absenderanschrift, der Strecke und der Packstücke
		/// </summary>
		private const string Spalten = "AbsenderID, Anrede, Zuname, Vorname, Name2, Name3, Strasse, Land, PLZ, Ort, Von, Nach, Beilagen, Zeichen1, Anzahl1, Inhalt1, Gewicht1, Zeichen2, Anzahl2, Inhalt2, Gewicht2, Zeichen3, Anzahl3, Inhalt3, Gewicht3, Zeichen4, Anzahl4, Inhalt4, Gewicht4, Zeichen5, Anzahl5, Inhalt5, Gewicht5, Zeichen6, Anzahl6, Inhalt6, Gewicht6";

		private static string SetSpalten
		{
			get
			{
				string s = "";
				foreach (string Spalte in Spalten.Split(new string[] { ", " }, StringSplitOptions.None))
					s += ", " + Spalte + " = @" + Spalte;
				return s;
			}
		}

		public SpeditionKopfDatenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection)
		{
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames("SELECT * FROM $SPEDITIONKOPFDATEN$ WHERE VerwaltungsNummer = @VerwaltungsNummer");
			SetupFetch(0);

			// Replace(", ", ", @") plus the leading "@" yields "@AbsenderID, @Anrede, ...", one
			// parameter per column in the same order.
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(
				"INSERT INTO $SPEDITIONKOPFDATEN$ (ID, VerwaltungsNummer, Lieferscheinnummer, Empfaenger, " + Spalten + ") VALUES (@ID, @VerwaltungsNummer, @Lieferscheinnummer, @Empfaenger, @" + Spalten.Replace(", ", ", @") + ")");
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(
				"UPDATE $SPEDITIONKOPFDATEN$ SET VerwaltungsNummer = @VerwaltungsNummer, Lieferscheinnummer = @Lieferscheinnummer, Empfaenger = @Empfaenger"
				+ SetSpalten + " WHERE ID = @ID");
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames("DELETE FROM $SPEDITIONKOPFDATEN$ WHERE ID = @ID");

			foreach (IDbCommand cmd in new IDbCommand[] { this.InsertCommand, this.UpdateCommand })
			{
				cmd.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
				cmd.Parameters.Add(new SqlParameter("@VerwaltungsNummer", SqlDbType.Int, 4, "VerwaltungsNummer"));
				cmd.Parameters.Add(new SqlParameter("@Lieferscheinnummer", SqlDbType.Int, 4, "Lieferscheinnummer"));
				cmd.Parameters.Add(new SqlParameter("@Empfaenger", SqlDbType.NText, 0, "Empfaenger"));
				// Types by name: AbsenderID uniqueidentifier, every Gewicht column float, all
				// others NVarChar with size 0.
				foreach (string Spalte in Spalten.Split(new string[] { ", " }, StringSplitOptions.None))
					cmd.Parameters.Add(new SqlParameter("@" + Spalte, Spalte == "AbsenderID" ? SqlDbType.UniqueIdentifier : Spalte.StartsWith("Gewicht") ? SqlDbType.Float : SqlDbType.NVarChar, 0, Spalte));
			}
			this.DeleteCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
		}

		public void SetupFetch(int Verwaltungsnummer)
		{
			this.SelectCommand.Parameters.Clear();
			this.SelectCommand.Parameters.Add(new SqlParameter("@VerwaltungsNummer", Verwaltungsnummer));
		}
	}
}
