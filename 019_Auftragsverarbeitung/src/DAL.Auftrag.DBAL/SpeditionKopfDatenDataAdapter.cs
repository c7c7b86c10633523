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
		public SpeditionKopfDatenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection)
		{
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames("SELECT * FROM $SPEDITIONKOPFDATEN$ WHERE VerwaltungsNummer = @VerwaltungsNummer");
			SetupFetch(0);

			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(
				"INSERT INTO $SPEDITIONKOPFDATEN$ (ID, VerwaltungsNummer, Lieferscheinnummer, Empfaenger) VALUES (@ID, @VerwaltungsNummer, @Lieferscheinnummer, @Empfaenger)");
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(
				"UPDATE $SPEDITIONKOPFDATEN$ SET VerwaltungsNummer = @VerwaltungsNummer, Lieferscheinnummer = @Lieferscheinnummer, Empfaenger = @Empfaenger WHERE ID = @ID");
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames("DELETE FROM $SPEDITIONKOPFDATEN$ WHERE ID = @ID");

			foreach (IDbCommand cmd in new IDbCommand[] { this.InsertCommand, this.UpdateCommand })
			{
				cmd.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
				cmd.Parameters.Add(new SqlParameter("@VerwaltungsNummer", SqlDbType.Int, 4, "VerwaltungsNummer"));
				cmd.Parameters.Add(new SqlParameter("@Lieferscheinnummer", SqlDbType.Int, 4, "Lieferscheinnummer"));
				cmd.Parameters.Add(new SqlParameter("@Empfaenger", SqlDbType.NText, 0, "Empfaenger"));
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
