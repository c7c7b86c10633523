/*
 * Assembles a complete SQL query for the employee list report inside the constructor, so a new
 * instance is ready to execute. The base statement comes from an SQL script embedded in the
 * executing assembly. An ORDER BY clause chosen by the restriction's Sortierkriterium is appended,
 * and the whole text then passes through Tabellennamen.ReplaceTablenames. Last, 28 named
 * parameters take their values from the restriction's von/bis fields. The order matters: the
 * table-name rewrite runs after the sort clause is added, so it sees the appended text too, and
 * parameters are bound only once the text is final.
 */
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DBAL.SQL.Client;
using DAL.Common;

namespace DAL.Adressen.Reports.DBAL
{
	/// <summary>
	/// Derives from SqlCommand of DBAL.SQL.Client and adds no members of its own, so callers run it
	/// like any other command of that type.
	/// </summary>
	public class MitarbeiterlisteSQLCommand : SqlCommand
	{
		public MitarbeiterlisteSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen, MitarbeiterlisteReportRestrictions restrictions)
			: base()
		{
			this.Connection = DBConnection;

			// The name is matched case-sensitively against the assembly's manifest resources. If
			// none matches, GetManifestResourceStream returns null and the StreamReader
			// constructor throws ArgumentNullException, so construction fails before any sort
			// clause or parameter is set.
			string resource = "Reports.SqlScripts.Mitarbeiterliste.Reader.sql";
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			// Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET
			// Core and later. Non-ASCII characters in the script therefore decode correctly only
			// if the file was saved in that encoding.
			this.CommandText = new System.IO.StreamReader(myAssembly.GetManifestResourceStream(resource), Encoding.Default).ReadToEnd();

			// Matching is an exact, case-sensitive string comparison, and a null or unlisted
			// Sortierkriterium appends no ORDER BY at all. Each clause starts with a space so it
			// does not fuse with the script's last token. The script must end where an ORDER BY
			// may follow and must define the aliases adr and mitarb. Every clause ends with
			// adr.Nummer as a tie-breaker. Example: "Kürzel/Name/Adressnummer" appends " ORDER BY
			// mitarb.Kürzel, adr.Zuname, adr.Vorname, adr.Nummer".
			if (restrictions.Sortierkriterium == "Adressnummer") this.CommandText += " ORDER BY adr.Nummer";
			else if (restrictions.Sortierkriterium == "Adressgruppe/Adressnummer") this.CommandText += " ORDER BY adr.Adressgruppe, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Matchcode/Adressnummer") this.CommandText += " ORDER BY adr.Matchcode, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Name/Adressnummer") this.CommandText += " ORDER BY adr.Zuname, adr.Vorname, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Name/Kürzel/Adressnummer") this.CommandText += " ORDER BY adr.Zuname, adr.Vorname, mitarb.Kürzel, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Vorname/Adressnummer") this.CommandText += " ORDER BY adr.Vorname, adr.Zuname, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Strasse/PLZ/Ort") this.CommandText += " ORDER BY adr.Strasse, adr.PLZ, adr.Ort, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Land/PLZ/Ort") this.CommandText += " ORDER BY adr.Land, adr.PLZ, adr.Ort, adr.Nummer";
			else if (restrictions.Sortierkriterium == "PLZ/Ort/Adressnummer") this.CommandText += " ORDER BY adr.PLZ, adr.Ort, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Ort/Adressnummer") this.CommandText += " ORDER BY adr.Ort, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Telefon/Name/Adressnummer") this.CommandText += " ORDER BY adr.Telefon, adr.Zuname, adr.Vorname, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Mobiltelefon/Name/Adressnummer") this.CommandText += " ORDER BY adr.Mobiltelefon, adr.Zuname, adr.Vorname, adr.Nummer";
			else if (restrictions.Sortierkriterium == "eMail/Name/Adressnummer") this.CommandText += " ORDER BY adr.eMail, adr.Zuname, adr.Vorname, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Kürzel/Name/Adressnummer") this.CommandText += " ORDER BY mitarb.Kürzel, adr.Zuname, adr.Vorname, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Geburtsdatum/Name/Adressnummer") this.CommandText += " ORDER BY mitarb.Geburtsdatum, adr.Zuname, adr.Vorname, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Eintrittsdatum/Name/Adressnummer") this.CommandText += " ORDER BY mitarb.Eintrittsdatum, adr.Zuname, adr.Vorname, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Austrittsdatum/Name/Adressnummer") this.CommandText += " ORDER BY mitarb.Austrittsdatum, adr.Zuname, adr.Vorname, adr.Nummer";
			else if (restrictions.Sortierkriterium == "Bemerkung1/Name/Adressnummer") this.CommandText += " ORDER BY mitarb.Bemerkung1, adr.Zuname, adr.Vorname, adr.Nummer";

			this.CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

			// Each @-name must match a placeholder in the script. Values are passed as parameters,
			// so no restriction value is spliced into the SQL text; only Sortierkriterium selects
			// fixed clause text.
			this.Parameters.Clear();
			this.Parameters.Add(new SqlParameter("@ADRESSEVON", restrictions.AdresseVon));
			this.Parameters.Add(new SqlParameter("@ADRESSEBIS", restrictions.AdresseBis));
			this.Parameters.Add(new SqlParameter("@ADRESSARTVON", restrictions.AdressartVon));
			this.Parameters.Add(new SqlParameter("@ADRESSARTBIS", restrictions.AdressartBis));
			this.Parameters.Add(new SqlParameter("@ADRESSGRUPPEVON", restrictions.AdressgruppeVon));
			this.Parameters.Add(new SqlParameter("@ADRESSGRUPPEBIS", restrictions.AdressgruppeBis));
			this.Parameters.Add(new SqlParameter("@MATCHCODEVON", restrictions.MatchcodeVon));
			this.Parameters.Add(new SqlParameter("@MATCHCODEBIS", restrictions.MatchcodeBis));
			this.Parameters.Add(new SqlParameter("@ZUNAMEVON", restrictions.ZunameVon));
			this.Parameters.Add(new SqlParameter("@ZUNAMEBIS", restrictions.ZunameBis));
			this.Parameters.Add(new SqlParameter("@VORNAMEVON", restrictions.VornameVon));
			this.Parameters.Add(new SqlParameter("@VORNAMEBIS", restrictions.VornameBis));
			this.Parameters.Add(new SqlParameter("@STRASSEVON", restrictions.StrasseVon));
			this.Parameters.Add(new SqlParameter("@STRASSEBIS", restrictions.StrasseBis));
			this.Parameters.Add(new SqlParameter("@LANDVON", restrictions.LandVon));
			this.Parameters.Add(new SqlParameter("@LANDBIS", restrictions.LandBis));
			this.Parameters.Add(new SqlParameter("@PLZVON", restrictions.PLZVon));
			this.Parameters.Add(new SqlParameter("@PLZBIS", restrictions.PLZBis));
			this.Parameters.Add(new SqlParameter("@ORTVON", restrictions.OrtVon));
			this.Parameters.Add(new SqlParameter("@ORTBIS", restrictions.OrtBis));
			this.Parameters.Add(new SqlParameter("@TELEFONVON", restrictions.TelefonVon));
			this.Parameters.Add(new SqlParameter("@TELEFONBIS", restrictions.TelefonBis));
			this.Parameters.Add(new SqlParameter("@TELEFON2VON", restrictions.Telefon2Von));
			this.Parameters.Add(new SqlParameter("@TELEFON2BIS", restrictions.Telefon2Bis));
			this.Parameters.Add(new SqlParameter("@MOBILTELEFONVON", restrictions.MobiltelefonVon));
			this.Parameters.Add(new SqlParameter("@MOBILTELEFONBIS", restrictions.MobiltelefonBis));
			this.Parameters.Add(new SqlParameter("@EMAILVON", restrictions.eMailVon));
			this.Parameters.Add(new SqlParameter("@EMAILBIS", restrictions.eMailBis));
		}
	}
}
