using System;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;

namespace DAL.Berechtigungen.DBAL
{
	/// <summary>
	/// Liest die Berechtigung eines Benutzers mit seiner Rolle und seinem Kontakt (der Adresse des Benutzers).
	/// Ohne Kontakt in den Berechtigungen ist die Ergebnismenge leer.
	/// </summary>
	public class BenutzerViewDataAdapter : DALItemViewDataAdapter
	{
		public BenutzerViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, string Benutzername) : base(DbConnection, Tabellennamen.Berechtigungen, null)
		{
			da.SelectCommand.CommandText = "SELECT b.Benutzerrolle, a.ID, a.Nummer, a.MatchCode, a.Adressgruppe, a.Adressart, a.Anrede, a.PersönlicheAnrede, a.Titel, a.Zuname, a.Vorname, a.Name2, a.Name3, a.Land, a.PLZ, a.Ort, a.Strasse, a.Telefon, a.Telefon2, a.Mobiltelefon, a.Gelöscht, a.Fax, a.eMail, a.Homepage FROM $BERECHTIGUNGEN$ as b INNER JOIN $ADRESSEN$ as a ON a.ID = b.Kontakt WHERE b.Benutzername = @Benutzername";
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
			da.SelectCommand.Parameters.Add(new SqlParameter("@Benutzername", Benutzername));
		}
	}
}
