/*
 * Builds a data adapter that fetches one collective document as two tables, header and positions,
 * from an embedded script keyed by @BelegID. The constructor loads the script, registers an
 * empty-Guid parameter and the table mappings, maps the placeholders for the Belegart and resolves
 * the table tokens. SetupFetch swaps in the ID to fetch.
 */
using System;
using DAL.Common.DBAL;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Data.Common;
using DAL.Common;
using DBAL.SQL.Client;
using DAL.Konfiguration;

namespace DAL.Auftrag.DBAL 
{
	public class SammelBelegDataAdapter : DataAdapterBase
	{
        public SammelBelegDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, Belegart _Belegart) : base(DbConnection)
		{
			base.SelectCommand.CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Auftragsbearbeitung.SqlScripts.Auftrag.FetchSammelBeleg.sql"),Encoding.Default).ReadToEnd();
			// Ensures @BelegID exists from construction on. A later SetupFetch call replaces it.
			SetupFetch(Guid.Empty);	
			// The script's first result set lands in Kopfzeile and its second in Positionszeilen,
			// via the default names Table and Table1 that the adapter assigns.
			_DbDataAdapter.TableMappings.Add(new DataTableMapping("Table", "Kopfzeile"));
			_DbDataAdapter.TableMappings.Add(new DataTableMapping("Table1", "Positionszeilen"));
			
			switch (_Belegart)
			{
				case Belegart.AN:
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_KOPFZEILEN$","$BELEGE_AN$");
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_POSITIONEN$","$BELEGE_AN_POSITIONEN$");
					break;
					
				case Belegart.BE:
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_KOPFZEILEN$","$BELEGE_BE$");
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_POSITIONEN$","$BELEGE_BE_POSITIONEN$");
					break;

				case Belegart.AB:
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_KOPFZEILEN$","$BELEGE_AB$");
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_POSITIONEN$","$BELEGE_AB_POSITIONEN$");
					break;
					
				case Belegart.LI:
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_KOPFZEILEN$","$BELEGE_LI$");
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_POSITIONEN$","$BELEGE_LI_POSITIONEN$");
					break;

				// Credit notes and both list types read from the same RE tables. AU and RP have no
				// case here, so their placeholders stay unchanged.
				case Belegart.Gutschrift:
				case Belegart.Rechnungsliste:
				case Belegart.Abrechnungsliste:
				case Belegart.RE:
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_KOPFZEILEN$","$BELEGE_RE$");
					base.SelectCommand.CommandText = base.SelectCommand.CommandText.Replace("$BELEG_POSITIONEN$","$BELEGE_RE_POSITIONEN$");
					break;
			}
			
			base.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(base.SelectCommand.CommandText);
		}

		public void SetupFetch(Guid BelegID)
		{
			// Clearing first keeps exactly one @BelegID, so repeated calls with new IDs do not
			// pile up parameters.
			base.SelectCommand.Parameters.Clear();
			base.SelectCommand.Parameters.Add(new SqlParameter("@BelegID", BelegID));
		}
	}
}
