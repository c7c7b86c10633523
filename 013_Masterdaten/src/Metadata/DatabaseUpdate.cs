/*
 * Brings the database schema from the version stored in the master data up to the running
 * assembly's version, using SQL scripts embedded as manifest resources. The constructor collects
 * the database and per-company scripts newer than the stored version and orders them by version.
 * PerformUpdate runs each database script, then the post-update script, then the matching company
 * scripts once per company. It finally records the assembly version, all on a separate connection
 * inside one optional transaction.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Data;
using DBAL;
using DAL.Masterdaten;
using DAL.Masterdaten.DBAL;
using DBAL.SQL.Client;

namespace DAL.DatabaseUpdate
{
	public class DatabaseUpdate
	{
		protected AssemblyName AssemblyName;
		protected DBAL.Database Database;
		protected DAL.Masterdaten.MasterDaten MasterDaten;

		/// <summary>
		/// Keyed by the script name from "Update" onward, e.g. "Update.3.5.sql", with the full
		/// resource name as value; two resources giving the same key make Add throw.
		/// </summary>
		SortedList DatabaseUpdateSQLScripts = new SortedList(new ScriptNameComparer());
		SortedList FirmaUpdateSQLScripts = new SortedList(new ScriptNameComparer());

		private class ScriptNameComparer : IComparer
		{
			/// <summary>
			/// Compares the second and third dot-separated parts as integers, so "Update.3.10.sql"
			/// sorts after "Update.3.9.sql"; a non-numeric part makes int.Parse throw.
			/// </summary>
			public int Compare(object x, object y)
			{
				string[] a = ((string)x).Split('.');
				string[] b = ((string)y).Split('.');
				int c = int.Parse(a[1]).CompareTo(int.Parse(b[1]));
				if (c == 0)
					c = int.Parse(a[2]).CompareTo(int.Parse(b[2]));
				// Numerically equal names such as "Update.3.05.sql" and "Update.3.5.sql" are still
				// told apart by plain string comparison.
				if (c == 0)
					c = Comparer.Default.Compare(x, y);
				return c;
			}
		}

		public DatabaseUpdate(DBAL.Database Database, DAL.Masterdaten.MasterDaten MasterDaten, AssemblyName AssemblyName)
		{
			this.AssemblyName = AssemblyName;
			this.Database = Database;
			this.MasterDaten = MasterDaten;

			string[] resourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
			string ResourceName1 = Assembly.GetExecutingAssembly().GetName().Name + ".SqlScripts.DatabaseUpdate";
			string ResourceName2 = Assembly.GetExecutingAssembly().GetName().Name + ".SqlScripts.FirmaUpdate";
			foreach(string cur in resourceNames)
			{
				if((!cur.StartsWith(ResourceName1)) && (!cur.StartsWith(ResourceName2)))
					continue;
				if(!cur.EndsWith(".sql"))
					continue;

				// LastIndexOf finds the "Update" ending the folder name, so
				// "...SqlScripts.FirmaUpdate.3.5.sql" yields "Update.3.5.sql", the same key a
				// database script of that version gets.
				string ScriptName = cur.Substring(cur.LastIndexOf("Update"));
				string[] s = ScriptName.Split('.');
				int ScriptNameMajorVersion = int.Parse(s[1]);
				int ScriptNameMinorVersion = int.Parse(s[2]);

				// ignorieren, falls SkriptVersion sich auf einer niedrigeren Hauptnummer befindet
				if (ScriptNameMajorVersion < MasterDaten.Version.Major)
					continue;

				// ignorieren falls SkriptVersion sich auf der gleichen Hauptnummer aber auf einer tieferen Unternummer befindet
				if ((ScriptNameMajorVersion == MasterDaten.Version.Major) 
					&& (ScriptNameMinorVersion <= MasterDaten.Version.Minor))
					continue;

				if(cur.StartsWith(ResourceName1))
					DatabaseUpdateSQLScripts.Add(ScriptName, cur);
				else
					FirmaUpdateSQLScripts.Add(ScriptName, cur);
			}
		}


		#region Update Database Metadata

		/// <summary>
		/// Die neue Datenbankstruktur wird mit SQL-Scripts angelegt.
		/// </summary>
		public void PerformUpdate()
		{
            PerformUpdate(true);
        }

		/// <summary>
		/// Die neue Datenbankstruktur wird mit SQL-Scripts angelegt.
		/// </summary>
		/// <param name="WithTransaction"></param>
		public void PerformUpdate(bool WithTransaction)
		{
			// Proceeds only if the stored major.minor is strictly lower than the assembly's; an
			// already current database throws too.
			if (MasterDaten.Version.Major > AssemblyName.Version.Major)
				throw new Exception("Datenbankversion ist neuer als die Applikationsversion");

			if (MasterDaten.Version.Major == AssemblyName.Version.Major) 
				if(MasterDaten.Version.Minor >= AssemblyName.Version.Minor)
					throw new Exception("Datenbankversion ist neuer als die Applikationsversion");
		
			FirmaItemView[] Firmen = MasterDaten.Firmen;
			ServerConnectionInfo connectionInfo = Database.ServerConnection.Info;

			// A new connection is built from the existing login with a 300-second connect timeout
			// instead of reusing Database.ServerConnection.
			string connectionString = "user id=" + ServerConnection.QuoteValue(connectionInfo.LoginInfo.LoginName) + 
				";password=" + ServerConnection.QuoteValue(connectionInfo.LoginInfo.Password) + 
				";server=" + ServerConnection.QuoteValue(connectionInfo.Server) + ";Connect Timeout=300";
			
			ServerConnection serverConnection = 
				new ServerConnection(new DBAL.SQL.Client.SqlConnection(connectionString));

			serverConnection.Open();

			IDbTransaction UpdateTransaction = null;

			// Without a transaction UpdateTransaction stays null, and the commit and rollback
			// below are skipped.
			if(WithTransaction)
				UpdateTransaction = serverConnection.BeginTransaction();

			try
			{
				Assembly Ass = System.Reflection.Assembly.GetExecutingAssembly();

				// SortedList yields values in key order, so scripts run from the lowest version to
				// the highest.
				foreach (string cur in DatabaseUpdateSQLScripts.Values)
				{
					// System Datenbank updaten
						
					string Text = new StreamReader
						(Ass.GetManifestResourceStream(cur), System.Text.Encoding.Default).ReadToEnd();

					serverConnection.ExecuteSQLScript(Text, UpdateTransaction);


					// Postaktion laufen lassen
					string PostUpdateScript = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name + ".SqlScripts.PostDatabaseUpdate.sql";

					// The post-update script is executed again after every database script, not
					// once at the end.
					string PostUpdateText = new StreamReader
						(Ass.GetManifestResourceStream(PostUpdateScript), System.Text.Encoding.Default).ReadToEnd();
					
					serverConnection.ExecuteSQLScript(PostUpdateText, UpdateTransaction);

					string s = cur.Substring(cur.LastIndexOf("Update"));
					
					// A company script runs only if its resource name contains the current
					// database script's key; company scripts with no database script of the same
					// version are never executed.
					foreach(string s1 in FirmaUpdateSQLScripts.Values)
					{
						// s1 enthält den Ressourcennamen für ein Firmen-Updatescript

						if(s1.IndexOf(s) == -1)
							continue;

						foreach(FirmaItemView FirmaItem in Firmen)
						{
							// ReplaceTablenames adapts the script text to this company's prefix
							// and tables, so one script is executed once per company.
							Common.Tabellennamen tp = 
								new Common.Tabellennamen(FirmaItem.TabellenPräfix, FirmaItem.Adresstabelle, FirmaItem.Artikeltabelle, FirmaItem.Konstantentabelle, FirmaItem.Textbausteintabelle);
                            string s3 = new StreamReader(Ass.GetManifestResourceStream(s1), System.Text.Encoding.Default).ReadToEnd();
							s3 = tp.ReplaceTablenames(s3);
                            
                            serverConnection.ExecuteSQLScript(s3, UpdateTransaction);
						}
					}

				}

				// Written on the same connection and transaction, so the version row is rolled
				// back together with the scripts.
				PerformVersionUpdate(UpdateTransaction, serverConnection);

				if (UpdateTransaction != null)
					UpdateTransaction.Commit();
			}
			catch (Exception ex)
			{
				if (UpdateTransaction != null)
					UpdateTransaction.Rollback();

				throw ex;
			}
			finally
			{
				// Runs after commit or rethrow alike.
				serverConnection.Close();
			}
		}

		/// <summary>
		/// Inserts a row with the assembly version and today's date through
		/// Database.ServerConnection.
		/// </summary>
		public void PerformVersionUpdate(IDbTransaction UpdateTransaction)
		{
			DAL.Masterdaten.DBAL.VersionDataAdapter NewDataAdapter = 
				new DAL.Masterdaten.DBAL.VersionDataAdapter(Database.ServerConnection);

			if(UpdateTransaction != null)
				NewDataAdapter.InsertCommand.Transaction = UpdateTransaction;

			NewDataAdapter.AddVersion(AssemblyName.Version.ToString(), DateTime.Today);
		}

		/// <summary>
		/// Same insert on the given connection, as used by PerformUpdate.
		/// </summary>
		public void PerformVersionUpdate(IDbTransaction UpdateTransaction, ServerConnection ServerConnection)
		{
			DAL.Masterdaten.DBAL.VersionDataAdapter NewDataAdapter = 
				new DAL.Masterdaten.DBAL.VersionDataAdapter(ServerConnection);

			if(UpdateTransaction != null)
				NewDataAdapter.InsertCommand.Transaction = UpdateTransaction;

			NewDataAdapter.AddVersion(AssemblyName.Version.ToString(), DateTime.Today);
		}
		#endregion
    }
}
