/*
 * Builds the data adapter for Rechnungsanschrift rows. The two select queries come from embedded
 * SQL scripts, while the insert, update and delete statements are written inline and bound to
 * DataRow columns. All statements have their $...$ table placeholders replaced through
 * Tabellennamen. Both SetupFetch overloads share the one SelectCommand and replace its text and
 * parameters, so a caller such as Rechnungsanschriften.Refresh calls one of them right before
 * filling. The table mappings name up to three result sets of a fill Rechnungsanschrift, Kunde and
 * Anschrift.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Reflection;
using DBAL.SQL.Client;

using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Rechnungsanschriften.DBAL
{
	/// <summary>
	/// Diese Klasse übernimmt alle datenbanktechnischen Vorgänge für die Tabelle Rechnungsanschrift.
	/// </summary>
	public class RechnungsanschriftenDataAdapter: DataAdapterBase
	{
		#region Datenfelder
		/// <summary>
		/// Mit diesem SQL Statement werden die benötigten Datenfelder für die RechnungsanschriftView eingelesen.
		/// </summary>
		private string sqlFetch = "";

		/// <summary>
		/// Mit diesem SQL Statement werden die benötigten Datenfelder für die Rechnungsanschrift eingelesen.
		/// </summary>
		private string sqlFetchID = "";
		#endregion
		
		#region Konstruktoren
		/// <summary>
		/// Initialisiert den Adapter mit den notwendigen Verbindungsingormationen und den benötigten Tabellennamen.
		/// </summary>
		/// <param name="DbConnection">Datenbankconnection.</param>
		/// <param name="Tabellennamen">Klasse mit den verwendeten Tabellennamen..</param>
		public RechnungsanschriftenDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen): base(DbConnection)
		{
			Assembly a = Assembly.GetExecutingAssembly();

			// Scriptdateien einlesen
			// Select Kunde ID
			string ResourceName;
			// Resource names are the assembly's simple name followed by the dotted folder path of
			// the script inside the project.
			ResourceName = a.GetName().Name + ".SqlScripts.Rechnungsanschrift.Fetch.sql";
			// If no resource has this name, GetManifestResourceStream returns null and the
			// StreamReader constructor throws, so the adapter cannot be built without both
			// scripts. The text is decoded with Encoding.Default, so non-ASCII characters in the
			// script depend on that encoding.
			sqlFetch = new StreamReader(a.GetManifestResourceStream(ResourceName), Encoding.Default).ReadToEnd();
			// Placeholders are replaced once here, so SetupFetch later only switches between the
			// two finished texts.
			sqlFetch = Tabellennamen.ReplaceTablenames(sqlFetch);
			
			//Select eigentliche Kontaktdaten
			ResourceName = a.GetName().Name + ".SqlScripts.Rechnungsanschrift.FetchID.sql";
			// This is the query for a single Rechnungsanschrift, which SetupFetch(Guid) binds
			// through @RechnungsanschriftID.
			sqlFetchID = new StreamReader(a.GetManifestResourceStream(ResourceName), Encoding.Default).ReadToEnd();
			sqlFetchID = Tabellennamen.ReplaceTablenames(sqlFetchID);


			SelectCommand.CommandText = sqlFetch;
			// SetupFetch(Guid) overwrites the text just set with sqlFetchID. After construction,
			// the select command is therefore the single-ID query bound to Guid.Empty.
			SetupFetch(Guid.Empty);

			// Command Insert
			InsertCommand.CommandText = "INSERT INTO $RECHNUNGSANSCHRIFTEN$(ID, KundenID, AnschriftID, Anrede, Zuname, Vorname, Name2, Name3, Strasse, Land, PLZ, Ort, UID_NR) VALUES (@ID, @KundenID, @AnschriftID, @Anrede, @Zuname, @Vorname, @Name2, @Name3, @Strasse, @Land, @PLZ, @Ort, @UID_NR)";
			
			// The last argument names the DataRow column the parameter is bound to when the
			// adapter writes changed rows. The sizes (35, 3, 8, 30 and 15) give each NVarChar
			// parameter its length.
			InsertCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
			InsertCommand.Parameters.Add(new SqlParameter("@KundenID", SqlDbType.UniqueIdentifier, 16, "KundenID"));
			InsertCommand.Parameters.Add(new SqlParameter("@AnschriftID", SqlDbType.UniqueIdentifier, 16, "AnschriftID"));
			InsertCommand.Parameters.Add(new SqlParameter("@Anrede", SqlDbType.NVarChar, 35, "Anrede"));
			InsertCommand.Parameters.Add(new SqlParameter("@Zuname", SqlDbType.NVarChar, 35, "Zuname"));
			InsertCommand.Parameters.Add(new SqlParameter("@Vorname", SqlDbType.NVarChar, 35, "Vorname"));
			InsertCommand.Parameters.Add(new SqlParameter("@Name2", SqlDbType.NVarChar, 35, "Name2"));
			InsertCommand.Parameters.Add(new SqlParameter("@Name3", SqlDbType.NVarChar, 35, "Name3"));
			InsertCommand.Parameters.Add(new SqlParameter("@Strasse", SqlDbType.NVarChar, 35, "Strasse"));
			InsertCommand.Parameters.Add(new SqlParameter("@Land", SqlDbType.NVarChar, 3, "Land"));
			InsertCommand.Parameters.Add(new SqlParameter("@PLZ", SqlDbType.NVarChar, 8, "PLZ"));
			InsertCommand.Parameters.Add(new SqlParameter("@Ort", SqlDbType.NVarChar, 30, "Ort"));
			InsertCommand.Parameters.Add(new SqlParameter("@UID_NR", SqlDbType.NVarChar, 15, "UID_NR"));
			
			// Command Update
			UpdateCommand.CommandText = "UPDATE $RECHNUNGSANSCHRIFTEN$ SET ID = @ID, KundenID = @KundenID, AnschriftID = @AnschriftID, Anrede = @Anrede, Zuname = @Zuname, Vorname = @Vorname, Name2 = @Name2, Name3 = @Name3, Strasse = @Strasse, Land = @Land, PLZ = @PLZ, Ort = @Ort, UID_NR = @UID_NR WHERE (ID = @ID)";
			
			// ID is written back with the value of the same @ID parameter that selects the row, so
			// the key itself stays unchanged.
			UpdateCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
			UpdateCommand.Parameters.Add(new SqlParameter("@KundenID", SqlDbType.UniqueIdentifier, 16, "KundenID"));
			UpdateCommand.Parameters.Add(new SqlParameter("@AnschriftID", SqlDbType.UniqueIdentifier, 16, "AnschriftID"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Anrede", SqlDbType.NVarChar, 35, "Anrede"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Zuname", SqlDbType.NVarChar, 35, "Zuname"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Vorname", SqlDbType.NVarChar, 35, "Vorname"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Name2", SqlDbType.NVarChar, 35, "Name2"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Name3", SqlDbType.NVarChar, 35, "Name3"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Strasse", SqlDbType.NVarChar, 35, "Strasse"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Land", SqlDbType.NVarChar, 3, "Land"));
			UpdateCommand.Parameters.Add(new SqlParameter("@PLZ", SqlDbType.NVarChar, 8, "PLZ"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Ort", SqlDbType.NVarChar, 30, "Ort"));
			UpdateCommand.Parameters.Add(new SqlParameter("@UID_NR", SqlDbType.NVarChar, 15, "UID_NR"));
			
			// Command Delete
			DeleteCommand.CommandText = "DELETE FROM $RECHNUNGSANSCHRIFTEN$ WHERE (ID = @ID)";
			
			// Deletes need only the key column.
			DeleteCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
			
			#region Tabellennamen einsetzen
			// Unlike the select scripts, the write statements hold $RECHNUNGSANSCHRIFTEN$ until
			// these three lines run.
			InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(InsertCommand.CommandText);
			UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(UpdateCommand.CommandText);
			DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(DeleteCommand.CommandText);
			#endregion

			// TableMappings
			_DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table", "Rechnungsanschrift"));
			// Result sets are mapped by position: the first goes to Rechnungsanschrift, the second
			// to Kunde and the third to Anschrift. After a successful fill,
			// Rechnungsanschriften.Refresh reads Rows[0] of Kunde and Anschrift, so each fetch has
			// to return all three sets in this order.
			_DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table1", "Kunde"));
			_DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table2", "Anschrift"));
		}
		#endregion				

		/// <summary>
		/// Diese Methode stellt alle Parameter für den DataAdapter zum ausführen des SQL Statements für das Erfragen einer einzelnen Rechnungsanschrift.
		/// </summary>
		public void SetupFetch(Guid RechnungsanschriftID)
		{
			// Both overloads share SelectCommand, and clearing first keeps the other overload's
			// parameters from staying on the command.
			SelectCommand.Parameters.Clear();

			// This switches back to the single-ID script, since the other overload may have left
			// sqlFetch in place.
			SelectCommand.CommandText = sqlFetchID;
			SelectCommand.Parameters.Add(new SqlParameter("@RechnungsanschriftID", RechnungsanschriftID));
		}

		/// <summary>
		/// Diese Methode stellt alle Parameter für den DataAdapter zum ausführen des SQL Statements für das Erfragen der Rechnungsanschriften einer Anschrift zum sortieren.
		/// </summary>
		public void SetupFetch(int Anschriftnummer, FetchDirection Fetch)
		{
			// Clearing first removes a @RechnungsanschriftID parameter left by the Guid overload.
			SelectCommand.Parameters.Clear();

			SelectCommand.CommandText = sqlFetch;
			// Rechnungsanschriften.Refresh(FetchDirection) passes the Kunde number of the loaded
			// item here, or 0 when no item is loaded.
			SelectCommand.Parameters.Add(new SqlParameter("@RechnungsanschriftNr", Anschriftnummer));
			// ToString on an enum yields the member name, so the script receives the name as a
			// string and not the numeric value.
			SelectCommand.Parameters.Add(new SqlParameter("@FetchDirection", Fetch.ToString()));			
		}
	}
}
