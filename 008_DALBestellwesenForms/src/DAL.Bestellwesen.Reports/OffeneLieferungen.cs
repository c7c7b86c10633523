/*
 * Reads the embedded script OffeneLieferungen.sql and appends an ORDER BY chosen by the sort
 * criterion. It then resolves the table names, binds the six range bounds and fills a new
 * DataTable with the result. OffeneLieferungenReport turns that table into printed rows.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Firmendaten;
using DBAL.SQL.Client;

namespace DAL.Bestellwesen.Reports
{
	/// <summary>
	/// Die offenen Lieferungen: Positionen der Bestellungen mit offener Menge.
	/// </summary>
	public class OffeneLieferungen
	{
		/// <summary>
		/// die offenen Positionen in den Bereichen, nach Lieferantennummer oder Lieferdatum sortiert, dann nach
		/// Bestellnummer und Position
		/// </summary>
		public static DataTable GetOffeneLieferungen(FirmenDaten fd, OffeneLieferungRestrictions res)
		{
			SqlCommand cmd = new SqlCommand(new StreamReader(Assembly.GetExecutingAssembly().
				GetManifestResourceStream("DAL.Bestellwesen.SqlScripts.OffeneLieferungen.sql"), Encoding.Default).ReadToEnd(), fd.Database.ServerConnection);
			// The ORDER BY is appended to the script text, so the script must end in a query that
			// accepts it and must use the aliases k, l and p. Only the exact string "Lieferdatum"
			// sorts by date. Any other value, null included, sorts by supplier number.
			if (res.Sortierkriterium == "Lieferdatum")
				cmd.CommandText += " ORDER BY k.Lieferdatum, k.Verwaltungsnummer, p.Positionsnummer";
			else
				cmd.CommandText += " ORDER BY l.Nummer, k.Verwaltungsnummer, p.Positionsnummer";
			cmd.CommandText = fd.Tabellennamen.ReplaceTablenames(cmd.CommandText);
			cmd.Parameters.Add(new SqlParameter("@LieferantVon", res.LieferantVon));
			cmd.Parameters.Add(new SqlParameter("@LieferantBis", res.LieferantBis));
			cmd.Parameters.Add(new SqlParameter("@DatumVon", res.DatumVon));
			cmd.Parameters.Add(new SqlParameter("@DatumBis", res.DatumBis));
			cmd.Parameters.Add(new SqlParameter("@AuftragVon", res.AuftragVon));
			cmd.Parameters.Add(new SqlParameter("@AuftragBis", res.AuftragBis));

			// A data adapter on the command fills the table, and the table's columns come from the
			// result set.
			DataTable OffeneLieferungen = new DataTable("OffeneLieferungen");
			new global::SqlServerStandIn.SqlDataAdapter(cmd).Fill(OffeneLieferungen);
			return OffeneLieferungen;
		}
	}
}
