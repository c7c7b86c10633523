/*
 * Builds an SQL command from a script embedded as a resource in the executing assembly. It appends
 * a fixed ORDER BY, replaces the table names, then binds the eight range bounds of the
 * restrictions as parameters. The connection is taken over as given.
 */
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Lagerbuchhaltung.Reports.DBAL
{
	/// <summary>
	/// Liest die Bestände der Lagerbestandsliste: Bestand je Artikel und Lager in den Bereichen der Restriktionen, sortiert
	/// nach Artikelnummer und Lager.
	/// </summary>
	public class LagerbestandslisteSQLCommand : SqlCommand
	{
		#region Konstruktoren
		public LagerbestandslisteSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, LagerbestandslisteRestrictions restrictions)
			: base()
		{
			this.Connection = DBConnection;

			// If no resource has this manifest name, GetManifestResourceStream returns null and
			// the StreamReader constructor throws.
			string resource = "Reports.SqlScripts.Lagerbestandsliste.Reader.sql";
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			// The script is decoded with Encoding.Default, so its bytes must match that encoding.
			this.CommandText = new StreamReader(myAssembly.GetManifestResourceStream(resource), Encoding.Default).ReadToEnd();
			// Appended before the table-name replacement; the script must end where an ORDER BY is
			// valid and use the aliases a and lm.
			this.CommandText += " ORDER BY a.Artikelnummer, lm.Lagernummer";
			this.CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

			this.Parameters.Clear();
			// Lager and Warengruppe bounds are bound exactly as the restrictions hold them.
			this.Parameters.Add(new SqlParameter("@LAGERVON", restrictions.LagerVon));
			this.Parameters.Add(new SqlParameter("@LAGERBIS", restrictions.LagerBis));
			this.Parameters.Add(new SqlParameter("@WARENGRUPPEVON", restrictions.WarengruppeVon));
			this.Parameters.Add(new SqlParameter("@WARENGRUPPEBIS", restrictions.WarengruppeBis));
			// Missing text bounds become empty strings.
			this.Parameters.Add(new SqlParameter("@ARTIKELVON", restrictions.ArtikelVon ?? ""));
			this.Parameters.Add(new SqlParameter("@ARTIKELBIS", restrictions.ArtikelBis ?? ""));
			this.Parameters.Add(new SqlParameter("@LAGERPLATZVON", restrictions.LagerplatzVon ?? ""));
			this.Parameters.Add(new SqlParameter("@LAGERPLATZBIS", restrictions.LagerplatzBis ?? ""));
		}
		#endregion
	}
}
