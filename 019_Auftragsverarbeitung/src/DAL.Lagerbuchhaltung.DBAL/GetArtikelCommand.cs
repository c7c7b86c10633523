/*
 * Two SQL commands for the stock tables: one finds the ID of an article through its stock
 * movement's ZusatzID, the other deletes an order's stock movements with a script loaded from an
 * embedded resource. Both swap table placeholders for real names before binding their single
 * parameter.
 */
using System;
using System.Data;

using DBAL.SQL.Client;
using DAL.Common;

using System.IO;
using System.Reflection;
using System.Text;


namespace DAL.Lagerbuchhaltung.DBAL
{
	public class GetArtikelCommand : SqlCommand
	{
        public GetArtikelCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen, string ZusatzID)
		{
			Connection	= DbConnection;
			// The join matches on Artikelnummer, and Top 1 returns a single ID even when several
			// movements share the ZusatzID.
			CommandText	= "select Top 1 a.ID from $ARTIKEL$ as a, $LAGERBEWEGUNGEN$ as lb where lb.ZusatzID = @ZusatzID AND a.Artikelnummer = lb.Artikelnummer";

            CommandText	= Tabellennamen.ReplaceTablenames(CommandText);

            // A null ZusatzID is bound as an empty string.
            Parameters.Add(new SqlParameter("@ZusatzID", ZusatzID ?? ""));
		}
	}
    public class LagerbewegungDeleteAuftrag : SqlCommand
    {
        public LagerbewegungDeleteAuftrag(IDbConnection DbConnection, Tabellennamen Tabellennamen, Guid AuftragsID)
        {
            Connection = DbConnection;

            CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Auftragsbearbeitung.SqlScripts.Lagerbewegung.DeleteAuftrag.sql"), Encoding.Default).ReadToEnd();

            CommandText = Tabellennamen.ReplaceTablenames(CommandText);

            // The AuftragsID Guid is bound under the name @VerwaltungsID, which the loaded script
            // must use.
            Parameters.Add(new SqlParameter("@VerwaltungsID", AuftragsID));
        }
    }
}
