using System;
using System.Data;
using DAL.Common;
using DBAL.SQL.Client;

namespace DAL.Lagerbuchhaltung.DBAL
{
	/// <summary>
	/// Liefert die Bezeichnung der Stücklängenliste mit der höchsten Nummer eines Artikels (null, wenn er keine hat).
	/// </summary>
	public class GetLastStücklängenBezeichnungCommand : SqlCommand
	{
		public GetLastStücklängenBezeichnungCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen, Guid ArtikelID)
		{
			Connection = DbConnection;
			CommandText = Tabellennamen.ReplaceTablenames("SELECT TOP 1 Bezeichnung FROM $STÜCKLÄNGEN$ WHERE ArtikelID = @ArtikelID ORDER BY Nummer DESC");
			Parameters.Add(new SqlParameter("@ArtikelID", ArtikelID));
		}
	}
}
