/*
 * Builds the four commands of a data adapter for one document kind. The select text comes from an
 * embedded SQL script whose result sets are mapped in order to named tables, and three public
 * SetupFetch overloads choose whether to fetch by ID, by number, or by customer and number,
 * optionally stepping to the next or previous document. Insert and update are generated from the
 * Spalten table, so a column added there appears in both statements and their parameters at once;
 * delete removes the positions before the header. Every table placeholder is replaced through
 * Tabellennamen for the given kind.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL.Common;
using DAL.Common.DBAL;
using SqlParameter = global::DBAL.SQL.Client.SqlParameter;

namespace DAL.Auftrag.DBAL
{
	/// <summary>
	/// DataAdapter für einen Beleg: liest den Kopf mit Kunde, Rechnungsempfänger und Positionen
	/// (SqlScripts.Kopfzeile.Fetch.sql) und schreibt die Kopfzeile in die Tabelle der Kopfzeilenart.
	/// </summary>
	public class KopfzeileDataAdapter : DataAdapterBase
	{
		#region Spalten
		/// <summary>
		/// Spalten der Kopfzeilentabellen ($AUFTRÄGE$, $ARCHIVAUFTRÄGE$, $ANGEBOTE$, $ARCHIVANGEBOTE$, $BESTELLUNGEN$, $MATERIAL$) mit Typ und Länge.
		/// </summary>
		internal static readonly object[,] Spalten = new object[,]
			{
				{ "ID",							SqlDbType.UniqueIdentifier,	16 },
				{ "KundenID",					SqlDbType.UniqueIdentifier,	16 },
				{ "Status",						SqlDbType.UniqueIdentifier,	16 },
				{ "Verwaltungsnummer",			SqlDbType.Int,				4 },
				{ "Angebotsnummer",				SqlDbType.Int,				4 },
				{ "Auftragsbestätigungsnummer",	SqlDbType.Int,				4 },
				{ "Lieferscheinnummer",			SqlDbType.Int,				4 },
				{ "Rechnungsnummer",			SqlDbType.Int,				4 },
				{ "Angebotsdatum",				SqlDbType.DateTime,			8 },
				{ "Auftragsdatum",				SqlDbType.DateTime,			8 },
				{ "Zuname",						SqlDbType.NVarChar,			35 },
				{ "Vorname",					SqlDbType.NVarChar,			35 },
				{ "FibuJN",						SqlDbType.Bit,				1 },
				{ "HogastJN",					SqlDbType.Bit,				1 },
				{ "VerwaltungsID",				SqlDbType.UniqueIdentifier,	16 },
				{ "Rechnungsempfänger",			SqlDbType.UniqueIdentifier,	16 },
				{ "RechnungsanschriftID",		SqlDbType.UniqueIdentifier,	16 },
				{ "Auftragsart",				SqlDbType.UniqueIdentifier,	16 },
				{ "Rechnungsart",				SqlDbType.UniqueIdentifier,	16 },
				{ "Währung",					SqlDbType.UniqueIdentifier,	16 },
				{ "Währungskurs",				SqlDbType.NVarChar,			100 },
				{ "Sprache",					SqlDbType.UniqueIdentifier,	16 },
				{ "Umsatzsteuerbefreiungstext",	SqlDbType.UniqueIdentifier,	16 },
				{ "Zahlungsbedingung",			SqlDbType.UniqueIdentifier,	16 },
				{ "Lieferbedingung",			SqlDbType.UniqueIdentifier,	16 },
				{ "Versandart",					SqlDbType.UniqueIdentifier,	16 },
				{ "Bankverbindungstext",		SqlDbType.UniqueIdentifier,	16 },
				{ "Preisliste",					SqlDbType.UniqueIdentifier,	16 },
				{ "Umsatzsteuergruppe",			SqlDbType.UniqueIdentifier,	16 },
				{ "Erlöskontogruppe",			SqlDbType.UniqueIdentifier,	16 },
				{ "Lieferdatum",				SqlDbType.DateTime,			8 },
				{ "Rechnungsdatum",				SqlDbType.DateTime,			8 },
				{ "Valutadatum",				SqlDbType.DateTime,			8 },
				{ "LetztesSpeicherdatum",		SqlDbType.DateTime,			8 },
				{ "AB_Drucken",					SqlDbType.Bit,				1 },
				{ "LS_Drucken",					SqlDbType.Bit,				1 },
				{ "RE_Drucken",					SqlDbType.Bit,				1 },
				{ "Sofortdruck",				SqlDbType.Bit,				1 },
				{ "BN_Preis",					SqlDbType.Bit,				1 },
				{ "ValutadatumJN",				SqlDbType.Bit,				1 },
				{ "VertreterAndruckenJN",		SqlDbType.Bit,				1 },
				{ "ANPreisJN",					SqlDbType.Bit,				1 },
				{ "ANSummeJN",					SqlDbType.Bit,				1 },
				{ "Auftragsrabatt",				SqlDbType.Float,			8 },
				{ "Auftragswert",				SqlDbType.Float,			8 },
				{ "Skonto",						SqlDbType.Float,			8 },
				{ "Barrabatt",					SqlDbType.Float,			8 },
				{ "Abholrabatt",				SqlDbType.Float,			8 },
				{ "Zahlungsbetrag_Bar",			SqlDbType.Float,			8 },
				{ "Zahlungsbetrag_Scheck",		SqlDbType.Float,			8 },
				{ "Bankeinzug",					SqlDbType.Float,			8 },
				{ "Nachname",					SqlDbType.Float,			8 },
				{ "Retourgeld",					SqlDbType.Float,			8 },
				{ "Anzahl_Rechnungen",			SqlDbType.Int,				4 },
				{ "Anzahl_Lieferscheine",		SqlDbType.Int,				4 },
				{ "Anzahl_Auftragsbest",		SqlDbType.Int,				4 },
				{ "Anzahl_Angebote",			SqlDbType.Int,				4 },
				{ "Verrechnungskonto",			SqlDbType.Int,				4 },
				{ "Anrede",						SqlDbType.NVarChar,			35 },
				{ "Name2",						SqlDbType.NVarChar,			35 },
				{ "Name3",						SqlDbType.NVarChar,			35 },
				{ "Strasse",					SqlDbType.NVarChar,			35 },
				{ "Land",						SqlDbType.NVarChar,			3 },
				{ "PLZ",						SqlDbType.NVarChar,			8 },
				{ "Ort",						SqlDbType.NVarChar,			35 },
				{ "UID_Nr",						SqlDbType.NVarChar,			20 },
				{ "Bezeichnung",				SqlDbType.NVarChar,			50 },
				{ "Bearbeiter",					SqlDbType.NVarChar,			20 },
				{ "Einleitungstext",			SqlDbType.NText,			0 }
			};

		/// <summary>
		/// Ergebnismengen des Fetch-Skripts in ihrer Reihenfolge.
		/// </summary>
		private static readonly string[] Ergebnisse = new string[]
			{
				"Kopfzeile", "Kunde", "Rechnungsempfänger", "Positionszeilen", "Vertreter1", "Vertreter2", "Lieferant", "Stücklängen"
			};
		#endregion

		#region Konstruktion
		public KopfzeileDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, Kopfzeilenart Art) : base(DbConnection)
		{
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			string resourcename = "DAL.Auftragsbearbeitung.SqlScripts.Kopfzeile.Fetch.sql";
			// The script is read with the system default encoding; its placeholders are then
			// replaced for the kind Art, so the same script serves each kind.
			this.SelectCommand.CommandText =
				new System.IO.StreamReader(assembly.GetManifestResourceStream(resourcename), System.Text.Encoding.Default).ReadToEnd();
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.SelectCommand.CommandText, Art);

			DataTableMappingCollection Mappings = (DataTableMappingCollection)this.TableMappings;
			// Result sets arrive as Table, Table1, Table2 and so on; mapping them in order onto
			// Ergebnisse means the script must return its eight sets in exactly this order, e.g.
			// the fourth set, Table3, fills Positionszeilen.
			for (int n = 0; n < Ergebnisse.Length; n++)
				Mappings.Add(n == 0 ? "Table" : "Table" + n, Ergebnisse[n]);

			// A fetch by empty ID is set up so the select command has its full parameter set
			// before any public overload is called.
			this.SetupFetch(Guid.Empty);

			// For the first two columns the three strings become "[ID], [KundenID]", "@ID,
			// @KundenID" and "[ID] = @ID, [KundenID] = @KundenID".
			string Liste = "", Werte = "", Zuweisungen = "";
			for (int i = 0; i < Spalten.GetLength(0); i++)
			{
				string Spalte = (string)Spalten[i, 0];
				Liste += (i == 0 ? "" : ", ") + "[" + Spalte + "]";
				Werte += (i == 0 ? "" : ", ") + "@" + Spalte;
				Zuweisungen += (i == 0 ? "" : ", ") + "[" + Spalte + "] = @" + Spalte;
				// Parameter(i) is called once per command, so insert and update each hold their
				// own parameter objects.
				this.InsertCommand.Parameters.Add(Parameter(i));
				this.UpdateCommand.Parameters.Add(Parameter(i));
			}
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames("INSERT INTO $AUFTRÄGE$ (" + Liste + ") VALUES (" + Werte + ")", Art);
			// The update writes every column, ID included, and finds the row by the @ID parameter
			// bound to the ID source column.
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames("UPDATE $AUFTRÄGE$ SET " + Zuweisungen + " WHERE (ID = @ID)", Art);
			// die Positionen gehören zum Kopf und werden mit ihm gelöscht
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(
				"DELETE FROM $AUFTRAGSPOSITIONEN$ WHERE Auftrag = @ID; DELETE FROM $AUFTRÄGE$ WHERE (ID = @ID)", Art);
			// The single parameter reads the row's ID and serves both statements of the delete.
			this.DeleteCommand.Parameters.Add(new SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
		}

		private static SqlParameter Parameter(int i)
		{
			string Spalte = (string)Spalten[i, 0];
			// Name, type and size come from row i, and the source column equals the column name,
			// so row values bind by name; the NText column has size 0.
			return new SqlParameter("@" + Spalte, (SqlDbType)Spalten[i, 1], (int)Spalten[i, 2], Spalte);
		}
		#endregion

		#region SetupFetch
		private void SetupFetch(string Suchart, Guid ID, Guid KundeID, int Verwaltungsnummer, FetchDirection Direction)
		{
			// Parameters are cleared and re-added on each call, so the last SetupFetch call
			// decides what the next fetch returns.
			this.SelectCommand.Parameters.Clear();
			this.SelectCommand.Parameters.Add(new SqlParameter("@Suchart", Suchart));
			this.SelectCommand.Parameters.Add(new SqlParameter("@ID", ID));
			this.SelectCommand.Parameters.Add(new SqlParameter("@KundeID", KundeID));
			this.SelectCommand.Parameters.Add(new SqlParameter("@Verwaltungsnummer", Verwaltungsnummer));
			// The direction is passed as its enum name string.
			this.SelectCommand.Parameters.Add(new SqlParameter("@FetchDirection", Direction.ToString()));
		}

		/// <summary>
		/// der Beleg des Kunden mit der Verwaltungsnummer, oder der nächste/vorige Beleg des Kunden
		/// </summary>
		public void SetupFetch(Guid KundeID, int Verwaltungsnummer, FetchDirection Direction)
		{
			// The ID is not used in this search and is passed as Guid.Empty.
			SetupFetch("Kunde", Guid.Empty, KundeID, Verwaltungsnummer, Direction);
		}

		/// <summary>
		/// der Beleg mit der Verwaltungsnummer, oder der nächste/vorige Beleg
		/// </summary>
		public void SetupFetch(int Verwaltungsnummer, FetchDirection Direction)
		{
			// Neither ID nor customer is used in this search; both are passed as Guid.Empty.
			SetupFetch("Nummer", Guid.Empty, Guid.Empty, Verwaltungsnummer, Direction);
		}

		/// <summary>
		/// der Beleg mit der ID
		/// </summary>
		public void SetupFetch(Guid ID)
		{
			// A fetch by ID ignores the number and always asks for the exact match with
			// FetchDirection.Equal.
			SetupFetch("ID", ID, Guid.Empty, 0, FetchDirection.Equal);
		}
		#endregion
	}
}
