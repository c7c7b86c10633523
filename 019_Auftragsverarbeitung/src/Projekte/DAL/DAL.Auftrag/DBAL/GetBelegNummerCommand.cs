/*
 * Builds a SQL command that reads a document number from an embedded script. It points the script
 * at the header table, archive table and number column that belong to the given Belegart.
 * Placeholders are substituted first, table tokens are then resolved by Tabellennamen, and
 * LastIndex is bound as the only parameter.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Common;
using DBAL.SQL.Client;
using DAL.Konfiguration;

namespace DAL.Auftrag.DBAL 
{
	public class GetBelegNummerCommand: SqlCommand
	{
		public GetBelegNummerCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen, Belegart _Belegart, int LastIndex)
		{
			base.Connection = DbConnection;
			
			base.CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Auftragsbearbeitung.SqlScripts.Beleg.GetNummer.sql"),Encoding.Default).ReadToEnd();

			// AU, AB, LI and RE share the order and archive tokens and differ only in the number
			// column. BE and RP use the same token for both the header and the archive table. Any
			// Belegart not listed keeps the raw $KOPFZEILE$, $ARCHIVKOPFZEILE$ and $COL$
			// placeholders.
			switch (_Belegart)
			{
				case Belegart.AN:
					base.CommandText = base.CommandText.Replace("$KOPFZEILE$","$ANGEBOTE$");
					base.CommandText = base.CommandText.Replace("$ARCHIVKOPFZEILE$","$ARCHIVANGEBOTE$");
					// $COL$ receives a plain column name, not another $…$ token.
					base.CommandText = base.CommandText.Replace("$COL$","Angebotsnummer");
					break;
					
				case Belegart.BE:
					base.CommandText = base.CommandText.Replace("$KOPFZEILE$","$BESTELLUNGEN$");
					base.CommandText = base.CommandText.Replace("$ARCHIVKOPFZEILE$","$BESTELLUNGEN$");
					base.CommandText = base.CommandText.Replace("$COL$","Verwaltungsnummer");
					break;

				case Belegart.AU:
					base.CommandText = base.CommandText.Replace("$KOPFZEILE$","$AUFTRÄGE$");
					base.CommandText = base.CommandText.Replace("$ARCHIVKOPFZEILE$","$ARCHIVAUFTRÄGE$");
					base.CommandText = base.CommandText.Replace("$COL$","Verwaltungsnummer");
					break;

				case Belegart.AB:
					base.CommandText = base.CommandText.Replace("$KOPFZEILE$","$AUFTRÄGE$");
					base.CommandText = base.CommandText.Replace("$ARCHIVKOPFZEILE$","$ARCHIVAUFTRÄGE$");
					base.CommandText = base.CommandText.Replace("$COL$","Auftragsbestätigungsnummer");
					break;
					
				case Belegart.LI:
					base.CommandText = base.CommandText.Replace("$KOPFZEILE$","$AUFTRÄGE$");
					base.CommandText = base.CommandText.Replace("$ARCHIVKOPFZEILE$","$ARCHIVAUFTRÄGE$");
					base.CommandText = base.CommandText.Replace("$COL$","Lieferscheinnummer");
					break;

				case Belegart.RE:
					base.CommandText = base.CommandText.Replace("$KOPFZEILE$","$AUFTRÄGE$");
					base.CommandText = base.CommandText.Replace("$ARCHIVKOPFZEILE$","$ARCHIVAUFTRÄGE$");
					base.CommandText = base.CommandText.Replace("$COL$","Rechnungsnummer");
					break;

				case Belegart.RP:
					base.CommandText = base.CommandText.Replace("$KOPFZEILE$","$MATERIAL$");
					base.CommandText = base.CommandText.Replace("$ARCHIVKOPFZEILE$","$MATERIAL$");
					base.CommandText = base.CommandText.Replace("$COL$","Verwaltungsnummer");
					break;
			}
			
			// This is applied after the switch, so the tokens inserted there are part of the text
			// it receives.
			base.CommandText = Tabellennamen.ReplaceTablenames(base.CommandText);

			base.Parameters.Add(new SqlParameter("@LastIndex", LastIndex));
		}
	}
}
