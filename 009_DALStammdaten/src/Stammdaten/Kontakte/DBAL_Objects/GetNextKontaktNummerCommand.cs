/*
 * Finds the lowest free contact number that directly follows an existing one. With numbers 1, 2, 3
 * and 5 the candidates are 2, 3, 4 and 6; 4 and 6 are free, so 4 is returned. A gap below the
 * smallest number is not found: with 2 and 3 the result is 4.
 */
using System;

using System.Data;

using DBAL.SQL.Client;

using DAL.Common;



namespace DAL.Kontakte.DBAL

{

	/// <summary>

	/// Zusammenfassung für GetNextKontaktNummerCommand.

	/// </summary>

	public class GetNextKontaktNummerCommand : SqlCommand

	{

		public GetNextKontaktNummerCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen)

		{

			Connection  = DbConnection;

			CommandText = "select min(Nummer + 1) from $ADRESSEN$ where Nummer + 1 NOT IN (select Nummer from $ADRESSEN$)";

			CommandText = Tabellennamen.ReplaceTablenames(CommandText);

		}



		public int GetNextKontaktNummer()

		{

			try

			{

				object oNummer = ExecuteScalar();

				// A null result gives -1, while a failing query or cast gives 1.
				return (oNummer == null) ? -1 : (int) oNummer;

			}

			catch (Exception)

			{

				return 1;

			}

		}

	}

}
