/*
 * Loads its SQL text from the embedded resource ExportSerienbrief.sql, read with the system
 * default encoding. It then replaces the table-name placeholders with the company's names and runs
 * on the given connection.
 */
using System.Data;

using System.IO;

using System.Text;

using System.Reflection;

using DBAL.SQL.Client;

using DAL.Common;



namespace DAL.Kontakte.DBAL

{
	public class ExportSerienbriefCommand : SqlCommand

	{

		public ExportSerienbriefCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen)

		{

			Connection  = DbConnection;

			CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Kontakte.SqlScripts.ExportSerienbrief.sql"), Encoding.Default).ReadToEnd();



			CommandText = Tabellennamen.ReplaceTablenames(CommandText);

		}



		public void Select()

		{

		}

	}

}
