using System;
using System.Data;
using DAL.Common;
using DBAL.SQL.Client;

namespace DAL.Lagerbuchhaltung.DBAL
{
	/// <summary>
	/// Liefert die höchste Nummer aller Stücklängenlisten (DBNull, wenn es keine gibt).
	/// </summary>
	public class GetMaxStücklängenNummerCommand : SqlCommand
	{
		public GetMaxStücklängenNummerCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen)
		{
			Connection = DbConnection;
			CommandText = Tabellennamen.ReplaceTablenames("SELECT MAX(Nummer) FROM $STÜCKLÄNGEN$");
		}
	}
}
