/*
 * Reads one open item by ID and writes back only its Mahnzahl. SetupFetch replaces the select
 * parameters, so call it with the wanted ID before each fetch; the constructor primes it with
 * Guid.Empty. The update takes @Mahnzahl and @ID from the row's columns of those names.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using SqlParameter = global::DBAL.SQL.Client.SqlParameter;

namespace DAL.Rechnungsjournal.DBAL
{
	/// <summary>
	/// Liest einen offenen Posten ($OFFENEPOSTEN$) und schreibt seinen Mahnzähler.
	/// </summary>
	public class OffenePostenDataAdapter : DataAdapterBase
	{
		public OffenePostenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection)
		{
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames("SELECT * FROM $OFFENEPOSTEN$ WHERE ID = @ID");
			SetupFetch(Guid.Empty);

			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames("UPDATE $OFFENEPOSTEN$ SET Mahnzahl = @Mahnzahl WHERE ID = @ID");
			this.UpdateCommand.Parameters.Add(new SqlParameter("@Mahnzahl", SqlDbType.Int, 4, "Mahnzahl"));
			this.UpdateCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
		}

		public void SetupFetch(Guid ID)
		{
			this.SelectCommand.Parameters.Clear();
			this.SelectCommand.Parameters.Add(new SqlParameter("@ID", ID));
		}
	}
}
