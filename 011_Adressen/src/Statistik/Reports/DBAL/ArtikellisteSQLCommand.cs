/*
 * Builds the query for the article list from a SQL script embedded in the assembly. It appends the
 * ORDER BY chosen by the sort criterion, maps the table names and binds the ten range bounds as
 * parameters. The command is ready to execute once the constructor returns.
 */
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Statistik.Reports.DBAL
{
	/// <summary>
	/// Liest die Artikel der Artikelliste: die Artikel in den Bereichen der Restriktionen, sortiert nach dem Sortierkriterium.
	/// </summary>
	public class ArtikellisteSQLCommand : SqlCommand
	{
		public ArtikellisteSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, ArtikellisteReportRestrictions restrictions)
			: base()
		{
			this.Connection = DBConnection;

			string resource = "Reports.SqlScripts.Artikelliste.Reader.sql";
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			// GetManifestResourceStream returns null for an unknown resource name, and
			// StreamReader then throws ArgumentNullException; the script is read with the system's
			// default code page.
			this.CommandText = new StreamReader(myAssembly.GetManifestResourceStream(resource), Encoding.Default).ReadToEnd();

			// The criterion must match one of these texts exactly; any other value, null included,
			// sorts by Artikelnummer. ISNULL sorts articles without a Warengruppe as group 0, and
			// Artikelnummer ends each order so rows with equal keys keep a fixed order.
			if (restrictions.Sortierkriterium == "Artikelcode") this.CommandText += " ORDER BY art.Artikelcode, art.Artikelnummer";
			else if (restrictions.Sortierkriterium == "Matchcode") this.CommandText += " ORDER BY art.MatchCode, art.Artikelnummer";
			else if (restrictions.Sortierkriterium == "Warengruppe/Artikelcode") this.CommandText += " ORDER BY ISNULL(wg.Nummer, 0), art.Artikelcode, art.Artikelnummer";
			else if (restrictions.Sortierkriterium == "Warengruppe/Artikelnummer") this.CommandText += " ORDER BY ISNULL(wg.Nummer, 0), art.Artikelnummer";
			else if (restrictions.Sortierkriterium == "Warengruppe/Bezeichnung") this.CommandText += " ORDER BY ISNULL(wg.Nummer, 0), art.Bezeichnung, art.Artikelnummer";
			else this.CommandText += " ORDER BY art.Artikelnummer";

			// Runs after the ORDER BY is appended, so the whole text, sort clause included, passes
			// through the table name mapping.
			this.CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

			// Cleared first so the command holds exactly these ten parameters.
			this.Parameters.Clear();
			this.Parameters.Add(new SqlParameter("@ARTIKELVON", restrictions.ArtikelVon));
			this.Parameters.Add(new SqlParameter("@ARTIKELBIS", restrictions.ArtikelBis));
			this.Parameters.Add(new SqlParameter("@WARENGRUPPEVON", restrictions.WarengruppeVon));
			this.Parameters.Add(new SqlParameter("@WARENGRUPPEBIS", restrictions.WarengruppeBis));
			this.Parameters.Add(new SqlParameter("@MATCHCODEVON", restrictions.MatchcodeVon));
			this.Parameters.Add(new SqlParameter("@MATCHCODEBIS", restrictions.MatchcodeBis));
			this.Parameters.Add(new SqlParameter("@ARTIKELCODEVON", restrictions.ArtikelcodeVon));
			this.Parameters.Add(new SqlParameter("@ARTIKELCODEBIS", restrictions.ArtikelcodeBis));
			this.Parameters.Add(new SqlParameter("@BEZEICHNUNGVON", restrictions.ArtikelbezeichnungVon));
			this.Parameters.Add(new SqlParameter("@BEZEICHNUNGBIS", restrictions.ArtikelbezeichnungBis));
		}
	}
}
