/*
 * Builds the data adapter for Textbausteine rows. It has one select by ID, inline insert, update
 * and delete statements bound to DataRow columns, and a separate scalar command that finds the
 * highest Nummer for a given Kennung. Table placeholders are resolved through Tabellennamen once
 * in the constructor. Before a fill, a caller sets the ID with SetupFetch. GetMaxNummer can be
 * called independently and returns 0 instead of throwing.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.Common;
using DBAL.SQL.Client;

using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Textbausteine.DBAL
{
	public class TextbausteineDataAdapter: DataAdapterBase
	{
		/// <summary>
		/// This command is kept apart from the adapter's four commands, so querying the maximum
		/// leaves SelectCommand and its parameters untouched.
		/// </summary>
		private IDbCommand GetMaxTextbausteinNummerCommand;

		public TextbausteineDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen): base(DbConnection)
		{
			Assembly a = Assembly.GetExecutingAssembly();

			// Kommandos initialisieren
			GetMaxTextbausteinNummerCommand = new SqlCommand();
			GetMaxTextbausteinNummerCommand.Connection = DbConnection;
			// Its placeholder is replaced at once, while the adapter commands get theirs in the
			// block further down.
			GetMaxTextbausteinNummerCommand.CommandText = Tabellennamen.ReplaceTablenames("SELECT MAX(Nummer) FROM $TEXTBAUSTEINE$ WHERE Kennung = @Kennung");
						
			SelectCommand.CommandText = "SELECT * FROM $TEXTBAUSTEINE$ WHERE ID = @TextbausteinID";
			// SetupFetch only touches parameters, so the select text keeps $TEXTBAUSTEINE$ until
			// it is replaced below. This call only makes sure @TextbausteinID exists before any
			// fill.
			SetupFetch(Guid.Empty);

			InsertCommand.CommandText = "INSERT INTO $TEXTBAUSTEINE$(ID, Kennung, Nummer, Warengruppe, Umsatzsteuerschlüssel, Erlöskonto, Mengeneinheit, Text, Bezeichnung) VALUES (@ID, @Kennung, @Nummer, @Warengruppe, @Umsatzsteuerschlüssel, @Erlöskonto, @Mengeneinheit, @Text, @Bezeichnung)";
			InsertCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
			InsertCommand.Parameters.Add(new SqlParameter("@Kennung", SqlDbType.NVarChar, 15, "Kennung"));
			InsertCommand.Parameters.Add(new SqlParameter("@Nummer", SqlDbType.Int, 4, "Nummer"));
			InsertCommand.Parameters.Add(new SqlParameter("@Warengruppe", SqlDbType.UniqueIdentifier, 16, "Warengruppe"));
			InsertCommand.Parameters.Add(new SqlParameter("@Umsatzsteuerschlüssel", SqlDbType.UniqueIdentifier, 16, "Umsatzsteuerschlüssel"));
			InsertCommand.Parameters.Add(new SqlParameter("@Erlöskonto", SqlDbType.UniqueIdentifier, 16, "Erlöskonto"));
			InsertCommand.Parameters.Add(new SqlParameter("@Mengeneinheit", SqlDbType.UniqueIdentifier, 16, "Mengeneinheit"));
			// The size 1073741823 equals 2^30 − 1, the character limit of an nvarchar(max) column.
			InsertCommand.Parameters.Add(new SqlParameter("@Text", SqlDbType.NVarChar, 1073741823, "Text"));
			InsertCommand.Parameters.Add(new SqlParameter("@Bezeichnung", SqlDbType.NVarChar, 50, "Bezeichnung"));

			// ID is written back with the value of the same @ID parameter that selects the row, so
			// the key stays unchanged.
			UpdateCommand.CommandText = "UPDATE $TEXTBAUSTEINE$ SET ID = @ID, Kennung = @Kennung, Nummer = @Nummer, Warengruppe = @Warengruppe, Umsatzsteuerschlüssel = @Umsatzsteuerschlüssel, Erlöskonto = @Erlöskonto, Mengeneinheit = @Mengeneinheit, Text = @Text, Bezeichnung = @Bezeichnung WHERE (ID = @ID)";
			UpdateCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Kennung", SqlDbType.NVarChar, 15, "Kennung"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Nummer", SqlDbType.Int, 4, "Nummer"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Warengruppe", SqlDbType.UniqueIdentifier, 16, "Warengruppe"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Umsatzsteuerschlüssel", SqlDbType.UniqueIdentifier, 16, "Umsatzsteuerschlüssel"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Erlöskonto", SqlDbType.UniqueIdentifier, 16, "Erlöskonto"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Mengeneinheit", SqlDbType.UniqueIdentifier, 16, "Mengeneinheit"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Text", SqlDbType.NVarChar, 1073741823, "Text"));
			UpdateCommand.Parameters.Add(new SqlParameter("@Bezeichnung", SqlDbType.NVarChar, 50, "Bezeichnung"));

			DeleteCommand.CommandText = "DELETE FROM $TEXTBAUSTEINE$ WHERE (ID = @ID)";
			DeleteCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));

			#region Tabellennamen einsetzen
			// Unlike the Rechnungsanschriften adapter, the select text here is inline and is
			// resolved together with the write statements.
			SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(SelectCommand.CommandText);
			InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(InsertCommand.CommandText);
			UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(UpdateCommand.CommandText);
			DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(DeleteCommand.CommandText);
			#endregion

			#region Tabellennamen zuordnen
			// Up to five result sets are mapped by position to Textbausteine and four further
			// table names. A fill that returns fewer sets leaves the remaining mappings unused.
			_DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table", "Textbausteine"));
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table1", "Warengruppe"));
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table2", "Umsatzsteuerschlüssel"));
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table3", "Erlöskonto"));
            _DbDataAdapter.TableMappings.Add(new System.Data.Common.DataTableMapping("Table4", "Mengeneinheit"));
            #endregion
		}

		public void SetupFetch(Guid TextbausteinID)
		{
			// Clearing first keeps repeated calls from stacking several @TextbausteinID parameters
			// on the shared select command.
			SelectCommand.Parameters.Clear();
			SelectCommand.Parameters.Add(new SqlParameter("@TextbausteinID", TextbausteinID));
		}
		
		/// <summary>
		/// Returns the highest Nummer stored for the given Kennung. For example, rows with that
		/// Kennung numbered 3 and 7 give 7.
		/// </summary>
		public int GetMaxNummer(string Kennung)
		{			
			// Nächste Nummer erfragen
			GetMaxTextbausteinNummerCommand.Parameters.Clear();
			// The command object is reused across calls, so its parameter list is cleared and
			// refilled each time.
			GetMaxTextbausteinNummerCommand.Parameters.Add(new SqlParameter("@Kennung", Kennung));
			try
			{
				// MAX over no matching rows yields SQL NULL, which ExecuteScalar returns as
				// DBNull. Convert.ToInt32 throws on DBNull, and the catch turns that into 0.
				object oResult = GetMaxTextbausteinNummerCommand.ExecuteScalar();
				return Convert.ToInt32(oResult);
			}
			catch(Exception)
			{
				// Every exception, including a database error, ends here with the same 0 as a
				// Kennung without rows, so callers cannot tell the two cases apart.
				return 0;
			}
		
		}
	}
}
