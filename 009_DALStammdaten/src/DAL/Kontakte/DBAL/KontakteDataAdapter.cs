/*
 * Builds the data adapter for contact records. The fetch query and a separate command for
 * contact-person advertising codes are read from SQL scripts embedded in the assembly, while the
 * insert, update and delete statements for the address table are written inline. Every command
 * text is passed through Tabellennamen.ReplaceTablenames before use. SetupFetch resets the fetch
 * parameters, so callers set direction, number, user and search ID before each fill through the
 * base adapter. The fetch returns ten result sets that the table mappings route into named
 * DataTables, two of which carry the same names (Lieferantendaten, Mitarbeiterdaten) that the
 * supplier and employee adapters in this folder are mapped to.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;


namespace DAL.Kontakte.DBAL
{
	/// <summary>
	/// Declares only the extra command and the fetch setup; the select, insert, update and delete
	/// commands and the wrapped _DbDataAdapter are used here without being declared, so they come
	/// from DataAdapterBase.
	/// </summary>
	public class KontakteDataAdapter : DAL.Common.DBAL.DataAdapterBase
	{
		/// <summary>
		/// Kept apart from the adapter's four commands; being private to this class, it is run only
		/// by UpdateAnsprechpartnerWerbecodes and never as part of an adapter update, though it
		/// uses the same connection passed to the constructor.
		/// </summary>
		private System.Data.IDbCommand UpdateAnsprechpartnerWerbeCodesCommand;

		/// <summary>
		/// After construction every command has its final text. The mappings at the end are
		/// positional: Table is the first result set of Fetch.sql, Table1 the second, up to Table9
		/// the tenth. So the script has to return its result sets in the order Kontakte,
		/// Ansprechpartner, Kundendaten, Vertreter1, Vertreter2, Lieferantendaten,
		/// Mitarbeiterdaten, Aktivität, Erfasser, Verantwortlicher, or rows land in the wrong
		/// DataTable.
		/// </summary>
		public KontakteDataAdapter(System.Data.IDbConnection DbConnection, DAL.Common.Tabellennamen Tabellennamen)
		 : base(DbConnection)
		{
			//#Region "Insert, Update, Delete, Fetch"
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

			// UpdateAnsprechpartnerWerbeCodesCommand
			string updateFaelligkeitenResourcename = assembly.GetName().Name +
				".SqlScripts.Kontakt.UpdateAPWC.sql";

			// The resource name is the assembly's simple name followed by the script path, so an
			// assembly named X looks for X.SqlScripts.Kontakt.UpdateAPWC.sql. If no resource of
			// that name is embedded, GetManifestResourceStream returns null and the StreamReader
			// constructor throws, so the adapter cannot be built.
			this.UpdateAnsprechpartnerWerbeCodesCommand = new global::DBAL.SQL.Client.SqlCommand();
			this.UpdateAnsprechpartnerWerbeCodesCommand.Connection = DbConnection;
			// The whole script becomes one command text, decoded with Encoding.Default, so it may
			// hold several statements.
			this.UpdateAnsprechpartnerWerbeCodesCommand.CommandText =
				new System.IO.StreamReader(
					assembly.GetManifestResourceStream(updateFaelligkeitenResourcename),
					System.Text.Encoding.Default)
				.ReadToEnd();
			// The placeholder rewrite has to run on the loaded text and not on the resource name,
			// so it comes after the read.
			this.UpdateAnsprechpartnerWerbeCodesCommand.CommandText =
				Tabellennamen.ReplaceTablenames(this.UpdateAnsprechpartnerWerbeCodesCommand.CommandText);



			// Same resource naming scheme as above; this script supplies the select text for the
			// base adapter's fill.
			System.String resourcename = assembly.GetName().Name + ".SqlScripts.Kontakt.Fetch.sql";
			this.SelectCommand.CommandText =
				new System.IO.StreamReader(
					assembly.GetManifestResourceStream(resourcename),
					System.Text.Encoding.Default)
				.ReadToEnd();
			// Right after this, SetupFetch is called with placeholder arguments. That way the
			// select command already carries all four parameters before any caller picks real
			// values.
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.SelectCommand.CommandText);



			// Insertbefehl erstellen
			this.SetupFetch(-1, DAL.Common.DBAL.FetchDirection.Current,Guid.Empty, Guid.Empty);

			// The column list and the VALUES list have to stay in the same order, and each @name
			// needs a parameter added below. Each of the 27 parameters names its DataRow source
			// column as its last argument, and that is how the adapter takes values from the row
			// being inserted.
			this.InsertCommand.CommandText =
				"INSERT INTO $ADRESSEN$(ID, Nummer, MatchCode, Titel, Anrede, Zuname, Vorname, Strasse, Land, " +
				"PLZ, Ort, Name2, Name3, Telefon, Telefon2, Mobiltelefon, FAX, eMail, Homepage, " +
				"PersönlicheAnrede, Adressgruppe, Adressart, Bemerkung, Gelöscht, " +
				"WerbeCodes, WichtigeBemerkung, FibuKZ" +
				") " +
				"VALUES (@ID, @Nummer, @MatchCode, @Titel, @Anrede, @Zuname, @Vorname, @Strasse, @Land, @PLZ, " +
				"@Ort, @Name2, @Name3, @Telefon, @Telefon2, @Mobiltelefon, @FAX, @eMail, @Homepage, " +
				"@PersönlicheAnrede, @Adressgruppe, @Adressart, @Bemerkung, @Gelöscht, " +
				"@WerbeCodes, @WichtigeBemerkung, @FibuKZ" +
				")";
			// Sizes follow the SQL types: 16 bytes for UniqueIdentifier, 4 for Int, 1 for Bit, and
			// character counts for NVarChar, such as 45 for MatchCode or 3 for Land.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Nummer", System.Data.SqlDbType.Int, 4, "Nummer"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@MatchCode", System.Data.SqlDbType.NVarChar, 45, "MatchCode"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Titel", System.Data.SqlDbType.NVarChar, 35, "Titel"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anrede", System.Data.SqlDbType.NVarChar, 35, "Anrede"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Zuname", System.Data.SqlDbType.NVarChar, 35, "Zuname"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Vorname", System.Data.SqlDbType.NVarChar, 35, "Vorname"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Strasse", System.Data.SqlDbType.NVarChar, 35, "Strasse"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Land", System.Data.SqlDbType.NVarChar, 3, "Land"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@PLZ", System.Data.SqlDbType.NVarChar, 8, "PLZ"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Ort", System.Data.SqlDbType.NVarChar, 30, "Ort"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Name2", System.Data.SqlDbType.NVarChar, 35, "Name2"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Name3", System.Data.SqlDbType.NVarChar, 35, "Name3"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Telefon", System.Data.SqlDbType.NVarChar, 35, "Telefon"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Telefon2", System.Data.SqlDbType.NVarChar, 35, "Telefon2"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Mobiltelefon", System.Data.SqlDbType.NVarChar, 35, "Mobiltelefon"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FAX", System.Data.SqlDbType.NVarChar, 35, "FAX"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@eMail", System.Data.SqlDbType.NVarChar, 50, "eMail"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Homepage", System.Data.SqlDbType.NVarChar, 50, "Homepage"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@PersönlicheAnrede", System.Data.SqlDbType.NVarChar, 40, "PersönlicheAnrede"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Adressgruppe", System.Data.SqlDbType.NVarChar, 20, "Adressgruppe"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Adressart", System.Data.SqlDbType.NVarChar, 20, "Adressart"));
			// 1073741823 is 2^30 − 1, the largest NVarChar length, so Bemerkung is not capped at a
			// short fixed width like the other text columns.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bemerkung", System.Data.SqlDbType.NVarChar, 1073741823, "Bemerkung"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Gelöscht", System.Data.SqlDbType.Bit, 1, "Gelöscht"));
			// This WerbeCodes is a plain string of up to 50 characters on the address row. It is
			// separate from the contact-person codes sent as XML through
			// UpdateAnsprechpartnerWerbecodes.
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WerbeCodes", System.Data.SqlDbType.NVarChar, 50, "WerbeCodes"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WichtigeBemerkung", System.Data.SqlDbType.Bit, 1, "WichtigeBemerkung"));
			this.InsertCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FibuKZ", System.Data.SqlDbType.Bit, 1, "FibuKZ"));



			// Updatebefehl erstellen
			this.UpdateCommand.CommandText =
				"UPDATE $ADRESSEN$ SET ID = @ID, Nummer = @Nummer, MatchCode = @MatchCode, Titel = @Titel, " +
				"Anrede = @Anrede, Zuname = @Zuname, Vorname = @Vorname, Strasse = @Strasse, Land = @Land, " +
				"PLZ = @PLZ, Ort = @Ort, Name2 = @Name2, Name3 = @Name3, Telefon = @Telefon, " +
				"Telefon2 = @Telefon2, Mobiltelefon = @Mobiltelefon, FAX = @FAX, eMail = @eMail, Homepage = @Homepage, " +
				"PersönlicheAnrede = @PersönlicheAnrede, Adressgruppe = @Adressgruppe, Adressart = @Adressart, " +
				"Bemerkung = @Bemerkung, Gelöscht = @Gelöscht, " +
				"WerbeCodes = @WerbeCodes, WichtigeBemerkung = @WichtigeBemerkung, FibuKZ = @FibuKZ " +
				"WHERE (ID = @ID)";
			// The update writes every column, ID included, and finds the row by @ID. Because one
			// @ID parameter serves both SET and WHERE, the row is located by the same value it
			// writes, so this command cannot change a contact's key. The parameters repeat the
			// insert list one to one, so a column added to one command needs the same change in
			// the other.
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Nummer", System.Data.SqlDbType.Int, 4, "Nummer"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@MatchCode", System.Data.SqlDbType.NVarChar, 45, "MatchCode"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Titel", System.Data.SqlDbType.NVarChar, 35, "Titel"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Anrede", System.Data.SqlDbType.NVarChar, 35, "Anrede"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Zuname", System.Data.SqlDbType.NVarChar, 35, "Zuname"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Vorname", System.Data.SqlDbType.NVarChar, 35, "Vorname"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Strasse", System.Data.SqlDbType.NVarChar, 35, "Strasse"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Land", System.Data.SqlDbType.NVarChar, 3, "Land"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@PLZ", System.Data.SqlDbType.NVarChar, 8, "PLZ"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Ort", System.Data.SqlDbType.NVarChar, 30, "Ort"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Name2", System.Data.SqlDbType.NVarChar, 35, "Name2"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Name3", System.Data.SqlDbType.NVarChar, 35, "Name3"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Telefon", System.Data.SqlDbType.NVarChar, 35, "Telefon"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Telefon2", System.Data.SqlDbType.NVarChar, 35, "Telefon2"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Mobiltelefon", System.Data.SqlDbType.NVarChar, 35, "Mobiltelefon"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FAX", System.Data.SqlDbType.NVarChar, 35, "FAX"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@eMail", System.Data.SqlDbType.NVarChar, 50, "eMail"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Homepage", System.Data.SqlDbType.NVarChar, 50, "Homepage"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@PersönlicheAnrede", System.Data.SqlDbType.NVarChar, 40, "PersönlicheAnrede"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Adressgruppe", System.Data.SqlDbType.NVarChar, 20, "Adressgruppe"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Adressart", System.Data.SqlDbType.NVarChar, 20, "Adressart"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bemerkung", System.Data.SqlDbType.NVarChar, 1073741823, "Bemerkung"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Gelöscht", System.Data.SqlDbType.Bit, 1, "Gelöscht"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WerbeCodes", System.Data.SqlDbType.NVarChar, 50, "WerbeCodes"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WichtigeBemerkung", System.Data.SqlDbType.Bit, 1, "WichtigeBemerkung"));
			this.UpdateCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FibuKZ", System.Data.SqlDbType.Bit, 1, "FibuKZ"));

			// Deletebefehl erstellen
			this.DeleteCommand.CommandText =
				"DELETE FROM $ADRESSEN$ WHERE (ID = @ID)" +
				"DELETE FROM $MITARBEITERZUSATZDATEN$ WHERE KontaktID = @ID\n" +
				"DELETE FROM $LIEFERANTENZUSATZDATEN$ WHERE KontaktID = @ID\n" +
				"DELETE FROM $KUNDENZUSATZDATEN$ WHERE KontaktID = @ID";
			// The four statements go out as one batch that shares this single @ID. The address row
			// is removed by its ID, then employee, supplier and customer extra-data rows are
			// removed wherever their KontaktID equals it. Deleting a contact this way also clears
			// the rows that the supplier and employee adapters write.
			this.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", System.Data.SqlDbType.UniqueIdentifier, 16, "ID"));

			// Rewritten only now, once all three texts are built. Only the text is replaced, so
			// the parameters added above stay attached.
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(this.InsertCommand.CommandText);
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(this.UpdateCommand.CommandText);
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(this.DeleteCommand.CommandText);
			//#End Region

			//#Region "TableMappings"
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table", "Kontakte"));
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table1", "Ansprechpartner"));
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table2", "Kundendaten"));
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table3", "Vertreter1"));
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table4", "Vertreter2"));
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table5", "Lieferantendaten"));
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table6", "Mitarbeiterdaten"));
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table7", "Aktivität"));
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table8", "Erfasser"));
			((System.Collections.IList)(this._DbDataAdapter.TableMappings)).Add(new System.Data.Common.DataTableMapping("Table9", "Verantwortlicher"));
			//#End Region
		}

		public void SetupFetch(int KontaktNummer, DAL.Common.DBAL.FetchDirection FetchDirection, Guid BenutzerID, Guid KontaktID)
		{
			this.SelectCommand.Parameters.Clear();
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FetchDirection", FetchDirection.ToString()));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@KontaktNummer", KontaktNummer));

			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@BenutzerID", BenutzerID));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@SucheID", KontaktID));

		}

		public void UpdateAnsprechpartnerWerbecodes(Guid KontaktID, string xml)
		{
			UpdateAnsprechpartnerWerbeCodesCommand.Parameters.Clear();
			UpdateAnsprechpartnerWerbeCodesCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@KontaktID", KontaktID));
			UpdateAnsprechpartnerWerbeCodesCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@APWCXml", xml));
			UpdateAnsprechpartnerWerbeCodesCommand.ExecuteNonQuery();
		}
	}
}
