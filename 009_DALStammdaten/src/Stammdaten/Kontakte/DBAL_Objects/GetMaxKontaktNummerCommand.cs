/*
 * Queries the highest contact number in the table that replaces the $ADRESSEN$ placeholder.
 */
using System;

using System.Data;

using DBAL.SQL.Client;

using DAL.Common;



namespace DAL.Kontakte.DBAL

{

	/// <summary>

	/// Zusammenfassung für GetMaxKontaktNummerCommand.

	/// </summary>

	public class GetMaxKontaktNummerCommand : SqlCommand

	{

		public GetMaxKontaktNummerCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen)

		{

			Connection  = DbConnection;

			CommandText = "select MAX(Nummer) from $ADRESSEN$";

			CommandText = Tabellennamen.ReplaceTablenames(CommandText);

		}



		public int GetMaxKontaktNummer()

		{

			try

			{

				object oNummer = ExecuteScalar();

				// Returns 1 when the result is null, and also when the query or the cast to int
				// fails.
				return (oNummer == null) ? 1 : (int) oNummer;

			}

			catch (Exception)

			{

				return 1;

			}

		}

	}

}
