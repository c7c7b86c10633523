/*
 * Three adapters bind the master_benutzer, master_version and master_tabellen tables to their base
 * class by filling in its select, insert, update and delete commands. Each constructor sets the
 * SQL text, adds one parameter per placeholder and maps the default result table "Table" to the
 * real table name. Rows are keyed by a uniqueidentifier ID, and update and delete find the row by
 * that ID. VersionDataAdapter can also insert a row at once with values it is given.
 */
using System;
using System.Data;
using System.Data.Common;
using DBAL.SQL.Client;
using DAL.Common.DBAL;
using DAL.Masterdaten.DBAL;

namespace DAL.Masterdaten.DBAL
{
	/// <summary>
	/// Adapter for master_benutzer, holding ID, Benutzername and Passwort per row, read in name
	/// order.
	/// </summary>
	public class BenutzerDataAdapter : DataAdapterBase
	{
		public BenutzerDataAdapter(IDbConnection DbConnection) : base(DbConnection)
		{
			// 
			// selectCommand
			// 
			base.SelectCommand.CommandText = "select * from master_benutzer order by Benutzername";

			// 
			// insertCommand
			// 
			base.InsertCommand.CommandText = @"INSERT INTO master_benutzer(ID, Benutzername, Passwort) VALUES (@ID, @Benutzername, @Passwort)";
			// Each parameter gives name, SQL type, size and column name. The order matches the
			// placeholders in the INSERT text.
			base.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID",System.Data.SqlDbType.UniqueIdentifier,16, "ID"));
			base.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Benutzername",System.Data.SqlDbType.NVarChar,35, "Benutzername"));
			base.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Passwort",System.Data.SqlDbType.NVarChar,35, "Passwort"));

			// 
			// updateCommand
			// 
			base.UpdateCommand.CommandText = @"UPDATE master_benutzer SET ID = @ID, Benutzername = @Benutzername, Passwort = @Passwort WHERE (ID = @ID)";
			// @ID is used in both SET and WHERE, so the update writes back the same ID it matched
			// and cannot change a row's key.
			base.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID",System.Data.SqlDbType.UniqueIdentifier,16, "ID"));
			base.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Benutzername",System.Data.SqlDbType.NVarChar,35, "Benutzername"));
			base.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Passwort",System.Data.SqlDbType.NVarChar,35, "Passwort"));

			// 
			// deleteCommand
			// 
			base.DeleteCommand.CommandText = @"DELETE FROM master_benutzer WHERE (ID = @ID)";
			base.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID",System.Data.SqlDbType.UniqueIdentifier,16, "ID"));

			// Maps the default source table name "Table" that a fill produces onto
			// master_benutzer, so results land in a table of that name.
			_DbDataAdapter.TableMappings.Add(new DataTableMapping("Table","master_benutzer"));
		}
	}
}

namespace DAL.Masterdaten.DBAL
{
	/// <summary>
	/// Adapter for master_version. Version is NVarChar, so the DESC sort compares text: "9" comes
	/// before "10".
	/// </summary>
	public class VersionDataAdapter : DataAdapterBase
	{
		public VersionDataAdapter(IDbConnection DbConnection) : base(DbConnection)
		{
			// 
			// selectCommand
			// 
			base.SelectCommand.CommandText = "select * from master_version order by Version DESC";

			// 
			// insertCommand
			// 
			base.InsertCommand.CommandText = @"INSERT INTO master_version(
												ID, Version, Datum)
												VALUES (@ID, @Version, @Datum)";
			base.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID",System.Data.SqlDbType.UniqueIdentifier,16, "ID"));
			base.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Version",System.Data.SqlDbType.NVarChar,100, "Version"));
			base.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Datum",System.Data.SqlDbType.DateTime,8, "Datum"));

			// 
			// updateCommand
			// 
			base.UpdateCommand.CommandText = @"UPDATE master_version
												 SET ID = @ID, Version = @Version, Datum = @Datum 
												WHERE (ID = @ID)";
			base.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID",System.Data.SqlDbType.UniqueIdentifier,16, "ID"));
			base.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Version",System.Data.SqlDbType.NVarChar,100, "Version"));
			base.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Datum",System.Data.SqlDbType.DateTime,8, "Datum"));

			// 
			// deleteCommand
			// 
			base.DeleteCommand.CommandText = @"DELETE FROM master_version WHERE (ID = @ID)";
			base.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID",System.Data.SqlDbType.UniqueIdentifier,16, "ID"));

			_DbDataAdapter.TableMappings.Add(new DataTableMapping("Table","master_version"));
		}

		/// <summary>
		/// Inserts one version row at once with a fresh Guid as ID, without going through a
		/// DataTable.
		/// </summary>
		public void AddVersion(string Version, DateTime Datum)
		{
			// 
			// insertCommand
			// 
			this.InsertCommand.CommandText = @"INSERT INTO master_version(
												ID, Version, Datum)
												VALUES (@ID, @Version, @Datum)";
			// Clearing first stops the constructor's column-bound parameters from sitting beside
			// these ones under the same names. After this call InsertCommand keeps these three
			// fixed-value parameters, not the constructor's.
			this.InsertCommand.Parameters.Clear();
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", Guid.NewGuid()));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Version", Version));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Datum", Datum));

			// Runs on the connection given to the constructor. The number of affected rows is
			// discarded.
			this.InsertCommand.ExecuteNonQuery();
		}
	}
}

namespace DAL.Masterdaten.DBAL
{
	/// <summary>
	/// Adapter for master_tabellen, whose rows pair a Typ with a Name, read in name order.
	/// </summary>
	public class TabellenDataAdapter : DataAdapterBase 
	{
		public TabellenDataAdapter(IDbConnection DbConnection) 
			: base(DbConnection)
		{
			// 
			// selectCommand
			// 
			base.SelectCommand.CommandText = "select * from master_tabellen order by Name";

			// 
			// insertCommand
			// 
			base.InsertCommand.CommandText = @"INSERT INTO master_tabellen(
					ID, Typ, Name) 
					VALUES (@ID, @Typ, @Name)";

			base.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID",System.Data.SqlDbType.UniqueIdentifier,16, "ID"));
			// Typ is stored as text of up to 35 characters.
			base.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Typ",System.Data.SqlDbType.NVarChar,35, "Typ"));
			base.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Name",System.Data.SqlDbType.NVarChar,35, "Name"));

			// 
			// updateCommand
			// 
			base.UpdateCommand.CommandText = @"UPDATE master_tabellen 
				SET ID = @ID, Typ = @Typ, Name = @Name
				WHERE (ID = @ID)";

			base.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID",System.Data.SqlDbType.UniqueIdentifier,16, "ID"));
			base.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Typ",System.Data.SqlDbType.NVarChar,35, "Typ"));
			base.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Name",System.Data.SqlDbType.NVarChar,35, "Name"));

			// 
			// deleteCommand
			// 
			base.DeleteCommand.CommandText = @"DELETE FROM master_tabellen WHERE (ID = @ID)";
			base.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID",System.Data.SqlDbType.UniqueIdentifier,16, "ID"));

			_DbDataAdapter.TableMappings.Add(new DataTableMapping("Table","master_tabellen"));
		}
	}
}
