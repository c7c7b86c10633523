using System;
using DBAL.SQL.Client;

using System.Data;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Rechnungsanschriften.DBAL
{
	/// <summary>
	/// Diese KLasse übernimmt alle datenbanktechnischen Vorgänge für das Abrufen der UID Nummer eines Kunden.
	/// </summary>
	public class GetUIDNummerCommand: SqlCommand
	{
		/// <summary>
		/// Initialisiert den Adapter mit den notwendigen Verbindungsingormationen und den benötigten Tabellennamen.
		/// </summary>
		/// <param name="DbConnection">Datenbankconnection.</param>
		/// <param name="Tabellennamen">Klasse mit den verwendeten Tabellennamen..</param>
		public GetUIDNummerCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen)
		{
			base.Connection = DbConnection;
			base.CommandText = "select UID_NR from $KUNDENZUSATZDATEN$ where KontaktID = @KontaktID";
			base.CommandText = Tabellennamen.ReplaceTablenames(base.CommandText);
		}

		/// <summary>
		/// Ruft die UIDNr des Kunden mit der entsprechenden ID.
		/// </summary>
		/// <param name="ID">ID des Kunden.</param>
		public string GetUIDNummer(Guid ID)
		{
			try
			{
				base.Parameters.Clear();
				base.Parameters.Add(new SqlParameter("@KontaktID", ID));
				object oResult = base.ExecuteScalar();
				return (oResult == null? "": (string)oResult);
			}
			catch(Exception)
			{
				return "";
			}
		}
	}
}
