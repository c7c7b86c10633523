/*
 * Builds the database command for the customer list report. It loads the query text from a
 * resource embedded in the executing assembly and appends an ORDER BY clause picked by the
 * restrictions' sort criterion. It then rewrites table names in the combined text and binds a
 * from/to pair of parameters for each filter field. All of this happens in the constructor, so the
 * object is fully set up once it exists and no further calls are needed before handing it to a
 * reader.
 */
using System.Text;
using System.Data;
using System.Reflection;
using System.IO;
using DBAL.SQL.Client;

namespace DAL.Adressen.Reports.DBAL
{
    /// <summary>
    /// Derives from the SqlCommand in DBAL.SQL.Client and only sets the inherited Connection,
    /// CommandText and Parameters.
    /// </summary>
    public class KundenlisteSQLCommand : SqlCommand
    {
        /// <summary>
        /// The restrictions object supplies the sort criterion and every range bound. Tabellennamen
        /// maps the table names used in the script to the ones this database actually has.
        /// </summary>
        public KundenlisteSQLCommand(IDbConnection DBConnection, DAL.Common.Tabellennamen Tabellennamen, KundenlisteReportRestrictions restrictions)
        {
            // The connection is only assigned here and never opened, so the caller must open it
            // before executing the command.
            Connection = DBConnection;

            //*****************************************************
            //die SQL-Unterprogramme für die Datenbankanbindung
            //*****************************************************
            var manifestResourceName = "Reports.SqlScripts.Kundenliste.Reader.sql";
            // The resource name must match the embedded script's name exactly, or
            // GetManifestResourceStream returns null and the StreamReader constructor throws
            // ArgumentNullException. Encoding.Default decodes the script with the platform's
            // default encoding, so any non-ASCII characters in the script depend on it.
            CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResourceName), Encoding.Default).ReadToEnd();

            // The comparisons are exact and case-sensitive, so the caller's strings must match
            // these literals as written, including "Verreter1" and "Verreter2". A null or unknown
            // criterion appends nothing, and the rows keep whatever order the script gives. Each
            // clause starts with a space so it does not fuse with the last token of the script.
            // Most clauses end with adr.Nummer as a tie-breaker; for example,
            // "Name/Preisliste/Adressnummer" gives ORDER BY adr.Zuname, adr.Vorname,
            // prl.Bezeichnung, adr.Nummer. The aliases adr, prl, branche, kgrp, verkgeb, vert1 and
            // vert2 must exist in the script's joins. The sort text comes only from these fixed
            // literals, never from the input string itself.
            if (restrictions.Sortierkriterium == "Kundennummer")
                this.CommandText += " ORDER BY adr.Nummer";
            else if (restrictions.Sortierkriterium == "Adressgruppe/Adressnummer")
                this.CommandText += " ORDER BY adr.Adressgruppe, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Matchcode/Adressnummer")
                this.CommandText += " ORDER BY adr.Matchcode, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Name/Adressnummer")
                this.CommandText += " ORDER BY adr.Zuname, adr.Vorname, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Name/Preisliste/Adressnummer")
                this.CommandText += " ORDER BY adr.Zuname, adr.Vorname, prl.Bezeichnung, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Name/Branche/Adressnummer")
                this.CommandText += " ORDER BY adr.Zuname, adr.Vorname, branche.Wert, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Name/Kundengruppe/Adressnummer")
                this.CommandText += " ORDER BY adr.Zuname, adr.Vorname, kgrp.Wert, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Name/Verkaufsgebiet/Adressnummer")
                this.CommandText += " ORDER BY adr.Zuname, adr.Vorname, verkgeb.Wert, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Name/Verreter1/Adressnummer")
                this.CommandText += " ORDER BY adr.Zuname, adr.Vorname, vert1.Matchcode, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Name/Verreter2/Adressnummer")
                this.CommandText += " ORDER BY adr.Zuname, adr.Vorname, vert2.Matchcode, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Vorname/Adressnummer")
                this.CommandText += " ORDER BY adr.Vorname, adr.Zuname, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Strasse/PLZ/Ort")
                this.CommandText += " ORDER BY adr.Strasse, adr.PLZ, adr.Ort, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Land/PLZ/Ort")
                this.CommandText += " ORDER BY adr.Land, adr.PLZ, adr.Ort, adr.Nummer";
            else if (restrictions.Sortierkriterium == "PLZ/Ort/Adressnummer")
                this.CommandText += " ORDER BY adr.PLZ, adr.Ort, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Ort/Adressnummer")
                this.CommandText += " ORDER BY adr.Ort, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Telefon/Name/Adressnummer")
                this.CommandText += " ORDER BY adr.Telefon, adr.Zuname, adr.Vorname, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Mobiltelefon/Name/Adressnummer")
                this.CommandText += " ORDER BY adr.Mobiltelefon, adr.Zuname, adr.Vorname, adr.Nummer";
            else if (restrictions.Sortierkriterium == "eMail/Name/Adressnummer")
                this.CommandText += " ORDER BY adr.eMail, adr.Zuname, adr.Vorname, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Preisliste/Name/Adressnummer")
                this.CommandText += " ORDER BY prl.Bezeichnung, adr.Zuname, adr.Vorname, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Branche/Name/Adressnummer")
                this.CommandText += " ORDER BY branche.Wert, adr.Zuname, adr.Vorname, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Kundengruppe/Name/Adressnummer")
                this.CommandText += " ORDER BY kgrp.Wert, adr.Zuname, adr.Vorname, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Verkaufsgebiet/Name/Adressnummer")
                this.CommandText += " ORDER BY verkgeb.Wert, adr.Zuname, adr.Vorname, adr.Nummer";
            else if (restrictions.Sortierkriterium == "Vertreter/Name/Adressnummer")
                this.CommandText += " ORDER BY vert1.MatchCode, adr.Zuname, adr.Vorname, adr.Nummer";

            // This runs after the sort clause is appended, so the replacement sees the complete
            // text, ORDER BY included.
            this.CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

            // Clearing first guarantees the collection holds exactly the 36 parameters added
            // below.
            this.Parameters.Clear();
            // Each filter field gets a Von (from) and a Bis (to) bound, added as parameters rather
            // than spliced into the text. The names must match the placeholders in the embedded
            // script, and the script decides how each bound is compared.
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
            // The PLZ bounds are passed as whatever type the restrictions property has. The
            // comparison semantics for postal codes therefore follow that type and the script.
            this.Parameters.Add(new SqlParameter("@PLZVON", restrictions.PLZVon));
            this.Parameters.Add(new SqlParameter("@PLZBIS", restrictions.PLZBis));
            this.Parameters.Add(new SqlParameter("@ORTVON", restrictions.OrtVon));
            this.Parameters.Add(new SqlParameter("@ORTBIS", restrictions.OrtBis));
            this.Parameters.Add(new SqlParameter("@TELEFONVON", restrictions.TelefonVon));
            this.Parameters.Add(new SqlParameter("@TELEFONBIS", restrictions.TelefonBis));
            this.Parameters.Add(new SqlParameter("@MOBILTELEFONVON", restrictions.MobiltelefonVon));
            this.Parameters.Add(new SqlParameter("@MOBILTELEFONBIS", restrictions.MobiltelefonBis));
            this.Parameters.Add(new SqlParameter("@EMAILVON", restrictions.eMailVon));
            this.Parameters.Add(new SqlParameter("@EMAILBIS", restrictions.eMailBis));
            this.Parameters.Add(new SqlParameter("@PREISLISTEVON", restrictions.PreislisteVon));
            this.Parameters.Add(new SqlParameter("@PREISLISTEBIS", restrictions.PreislisteBis));
            this.Parameters.Add(new SqlParameter("@BRANCHEVON", restrictions.BrancheVon));
            this.Parameters.Add(new SqlParameter("@BRANCHEBIS", restrictions.BrancheBis));
            this.Parameters.Add(new SqlParameter("@KUNDENGRUPPEVON", restrictions.KundengruppeVon));
            this.Parameters.Add(new SqlParameter("@KUNDENGRUPPEBIS", restrictions.KundengruppeBis));
            this.Parameters.Add(new SqlParameter("@VERKAUFSGEBIETVON", restrictions.VerkaufsgebietVon));
            this.Parameters.Add(new SqlParameter("@VERKAUFSGEBIETBIS", restrictions.VerkaufsgebietBis));
            // The Vertreter pair is the last one bound. Sorting can use either vert1 or vert2, but
            // there is only this one range for representatives, and which join it filters is set
            // by the script.
            this.Parameters.Add(new SqlParameter("@VERTRETERVON", restrictions.VertreterVon));
            this.Parameters.Add(new SqlParameter("@VERTRETERBIS", restrictions.VertreterBis));
        }
    }
}
