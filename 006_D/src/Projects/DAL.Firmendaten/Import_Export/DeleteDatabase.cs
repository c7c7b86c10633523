/*
 * Runs an embedded SQL script on the server behind the given company data's connection, inside one
 * transaction. It opens a second connection with the same login and server, swaps table names into
 * the script, then commits or rolls back before closing.
 */
using System;
using System.Text;
using System.Reflection;
using System.IO;
using DBAL.SQL.Client;
using System.Data;

namespace DAL.ImportExport
{
	public class DeleteDatabase
	{
		private DAL.Firmendaten.FirmenDaten _FirmenDaten = null;
		public DeleteDatabase(DAL.Firmendaten.FirmenDaten fd)
		{
			_FirmenDaten = fd;
		}

		public void ExecuteDelete()
		{
			DBAL.ServerConnectionInfo info = _FirmenDaten.Database.ServerConnection.Info;

			// Only the user, password and server are carried over, each quoted; the Connect
			// Timeout is in seconds.
			string connectionstring = "user id=" + DBAL.ServerConnection.QuoteValue(((DBAL.UserInfo)info.LoginInfo).LoginName) + ";password=" + DBAL.ServerConnection.QuoteValue(info.LoginInfo.Password) + ";server=" + DBAL.ServerConnection.QuoteValue(info.Server) + ";Connect Timeout=300";
			DBAL.ServerConnection srv = new DBAL.ServerConnection(new DBAL.SQL.Client.SqlConnection(connectionstring));
			srv.Open();

			Assembly assembly = Assembly.GetExecutingAssembly();
			// Stream aus Ressourcendatei lesen
			string ressourceString = assembly.GetName().Name + ".SqlScripts.DeleteDatabase.sql";
			string sqlheader = new StreamReader(assembly.GetManifestResourceStream(ressourceString), Encoding.Default).ReadToEnd();
			// The table names are substituted before the script runs.
			sqlheader = _FirmenDaten.Tabellennamen.ReplaceTablenames(sqlheader);
			IDbTransaction trans = null;
			trans = srv.BeginTransaction();
			try
			{
				srv.ExecuteSQLScript(sqlheader, trans);
				if (trans != null)
					trans.Commit();
			}
			catch (Exception ex)
			{
				// Undoes any partial work, then passes the error on to the caller.
				if (trans != null)
					trans.Rollback();
				throw ex;
			}
			finally
			{
                // Runs after both success and failure, so this separate connection is closed
                // either way.
                srv.Close();
			}
		}
	}
}
