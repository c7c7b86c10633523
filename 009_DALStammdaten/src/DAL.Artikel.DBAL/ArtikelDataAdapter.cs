/*
 * Configures a data adapter for articles. The select command runs the embedded Fetch script, whose
 * first nine result sets always map to fixed tables and which adds more depending on the search
 * mode. The insert and update commands are generated from the Spalten table. One of the public
 * setup methods has to be called before each fill to set search mode, parameters and table
 * mappings together, and these settings stay on the adapter until the next call. A separate
 * command reads the highest article number.
 */
using System;
using System.Data;
using System.Data.Common;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Artikel.DBAL
{
	/// <summary>
	/// DataAdapter für einen Artikel: liest den Artikel mit seinen Untertabellen (SqlScripts.Artikel.Fetch.sql)
	/// und schreibt die Artikelzeile ($ARTIKEL$).
	/// </summary>
	public class ArtikelDataAdapter : DataAdapterBase
	{
		/// <summary>
		/// Spalten von $ARTIKEL$ mit Typ und Länge.
		/// </summary>
		private static readonly object[,] Spalten = new object[,]
			{
				{ "ID",							SqlDbType.UniqueIdentifier,	16 },
				{ "Artikelnummer",				SqlDbType.NVarChar,			20 },
				{ "MatchCode",					SqlDbType.NVarChar,			45 },
				{ "Teilenummer",				SqlDbType.NVarChar,			15 },
				{ "Siehenummer",				SqlDbType.NVarChar,			15 },
				{ "Bezeichnung",				SqlDbType.NVarChar,			1000 },
				{ "Kassabezeichnung",			SqlDbType.NVarChar,			20 },
				{ "Warengruppe",				SqlDbType.UniqueIdentifier,	16 },
				{ "Lager",						SqlDbType.UniqueIdentifier,	16 },
				{ "Lagerplatz",					SqlDbType.NVarChar,			6 },
				{ "Verpackungsmenge",			SqlDbType.Float,			8 },
				{ "VerpackungsmengeEinheit",	SqlDbType.UniqueIdentifier,	16 },
				{ "Nachkommastellen",			SqlDbType.Int,				4 },
				{ "Rabatt",						SqlDbType.Bit,				1 },
				{ "Verkaufspreis",				SqlDbType.Float,			8 },
				{ "Verkaufspreisdatum",			SqlDbType.DateTime,			8 },
				{ "Verrechnungsmenge",			SqlDbType.Float,			8 },
				{ "VerrechnungsmengeEinheit",	SqlDbType.UniqueIdentifier,	16 },
				{ "Umsatzsteuerschlüssel",		SqlDbType.UniqueIdentifier,	16 },
				{ "Erlöskonto",					SqlDbType.UniqueIdentifier,	16 },
				{ "Hersteller",					SqlDbType.Bit,				1 },
				{ "Lagerartikel",				SqlDbType.Bit,				1 },
				{ "Teillieferung",				SqlDbType.Bit,				1 },
				{ "Rückstand",					SqlDbType.Bit,				1 },
				{ "Seriennummer",				SqlDbType.Bit,				1 },
				{ "Etikettendruck",				SqlDbType.Bit,				1 },
				{ "Etikettenformular",			SqlDbType.UniqueIdentifier,	16 },
				{ "BN_Verkaufspreis",			SqlDbType.Bit,				1 },
				{ "BN_Einkaufspreis",			SqlDbType.Bit,				1 },
				{ "Einkaufspreis",				SqlDbType.Float,			8 },
				{ "Währung",					SqlDbType.UniqueIdentifier,	16 },
				{ "EK_Faktor",					SqlDbType.Float,			8 },
				{ "Aktiv",						SqlDbType.Bit,				1 },
				{ "Wareneinkaufskontogruppe",	SqlDbType.UniqueIdentifier,	16 },
				{ "Garantiepreis",				SqlDbType.Float,			8 },
				{ "Preiscode",					SqlDbType.UniqueIdentifier,	16 },
				{ "Batchnummer",				SqlDbType.Int,				4 },
				{ "ESTVERW",					SqlDbType.Bit,				1 },
				{ "CENR",						SqlDbType.Bit,				1 },
				{ "Katalog",					SqlDbType.NVarChar,			20 },
				{ "Textbaustein",				SqlDbType.UniqueIdentifier,	16 },
				{ "Gelöscht",					SqlDbType.Bit,				1 },
				{ "Einstandspreis",				SqlDbType.Float,			8 },
				{ "Internetartikel",			SqlDbType.Bit,				1 },
				{ "EinzelstueckVerwaltung",		SqlDbType.Bit,				1 },
				{ "Biersteuer",					SqlDbType.Float,			8 },
				{ "Artikelcode",				SqlDbType.NVarChar,			20 },
				{ "WichtigeBemerkung",			SqlDbType.Bit,				1 },
				{ "Statistik",					SqlDbType.UniqueIdentifier,	16 },
				{ "Litermenge",					SqlDbType.Float,			8 },
				{ "Bemerkung",					SqlDbType.NVarChar,			4000 }
			};

		/// <summary>
		/// Ergebnismengen des Fetch-Skripts, die bei jeder Suchart kommen.
		/// </summary>
		private static readonly string[] Ergebnisse = new string[]
			{
				"Artikel", "Artikelstaffelpreise", "Artikelzusatzdaten", "Artikelbatchnummer", "Einkaufspreise",
				"Lieferanten", "Preislisten", "FremdSprachen", "Mengen"
			};

		/// <summary>
		/// This command is kept apart from the four adapter commands and is run only by
		/// GetMaxArtikelNummer.
		/// </summary>
		private IDbCommand GetMaxArtikelNummerCommand;

		public ArtikelDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection)
		{
			//#Region "Insert, Update, Delete, Fetch"
			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			// The resource name is built from the assembly's simple name, so the script must be
			// embedded under that prefix followed by .SqlScripts.Artikel.Fetch.sql.
			string resourcename = assembly.GetName().Name + ".SqlScripts.Artikel.Fetch.sql";
			this.SelectCommand.CommandText =
				new System.IO.StreamReader(assembly.GetManifestResourceStream(resourcename), System.Text.Encoding.Default).ReadToEnd();
			// Placeholders are resolved once here; later setup calls change only parameters and
			// mappings, never the script text.
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.SelectCommand.CommandText);
			// This call gives the select command a complete parameter set and mappings from the
			// start, so a fill without an explicit setup searches by ID with Guid.Empty.
			this.SetupFetch(Guid.Empty, false);

			// One pass over Spalten builds the column list, the value list and the SET list
			// together. For the first two entries this yields "ID, Artikelnummer", "@ID,
			// @Artikelnummer" and "ID = @ID, Artikelnummer = @Artikelnummer". A new column needs
			// only a new row in Spalten, and the update then also writes ID, finding the row by ID
			// alone.
			string Liste = "", Werte = "", Zuweisungen = "";
			for (int i = 0; i < Spalten.GetLength(0); i++)
			{
				string Spalte = (string) Spalten[i, 0];
				Liste += (i == 0 ? "" : ", ") + Spalte;
				Werte += (i == 0 ? "" : ", ") + "@" + Spalte;
				Zuweisungen += (i == 0 ? "" : ", ") + Spalte + " = @" + Spalte;
				// Parameter(i) is called twice so that Insert and Update each get their own
				// parameter object.
				this.InsertCommand.Parameters.Add(Parameter(i));
				this.UpdateCommand.Parameters.Add(Parameter(i));
			}
			// Insertbefehl erstellen
			this.InsertCommand.CommandText = "INSERT INTO $ARTIKEL$(" + Liste + ") VALUES (" + Werte + ")";
			// Updatebefehl erstellen
			this.UpdateCommand.CommandText = "UPDATE $ARTIKEL$ SET " + Zuweisungen + " WHERE (ID = @ID)";
			// Deletebefehl erstellen (Artikel werden nur als gelöscht gekennzeichnet, s. Artikel.Delete)
			this.DeleteCommand.CommandText = "DELETE FROM $ARTIKEL$ WHERE (ID = @ID)";
			// Deleting needs only the value of the row's ID column.
			this.DeleteCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ID", SqlDbType.UniqueIdentifier, 16, "ID"));
			// All three statements use the $ARTIKEL$ placeholder and are resolved here, after
			// their parameters were attached.
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(this.InsertCommand.CommandText);
			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames(this.UpdateCommand.CommandText);
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames(this.DeleteCommand.CommandText);

			// höchste Artikelnummer
			this.GetMaxArtikelNummerCommand = new global::DBAL.SQL.Client.SqlCommand();
			this.GetMaxArtikelNummerCommand.Connection = DbConnection;
			// MAX over an NVarChar column compares text, so the result is the largest value in
			// string order.
			this.GetMaxArtikelNummerCommand.CommandText = Tabellennamen.ReplaceTablenames("SELECT MAX(Artikelnummer) FROM $ARTIKEL$");
			//#End Region
		}

		private static global::DBAL.SQL.Client.SqlParameter Parameter(int i)
		{
			string Spalte = (string) Spalten[i, 0];
			// Each Spalten row supplies name, SqlDbType and size. The parameter is named "@" plus
			// the column and takes the column of the same name as its source. The size is unboxed
			// as int, so it must be stored as an int literal.
			return new global::DBAL.SQL.Client.SqlParameter("@" + Spalte, (SqlDbType) Spalten[i, 1], (int) Spalten[i, 2], Spalte);
		}

		/// <summary>
		/// Ordnet die Ergebnismengen Table, Table1, ... den Tabellen zu: die immer gelieferten und die der Suchart.
		/// </summary>
		private void SetupTableMappings(params string[] Zusätzlich)
		{
			// Clearing first removes the extra mappings of the previous search mode. The nine
			// fixed names become Table, Table1 … Table8, and extras continue the count, so for
			// SetupFetchEinkauf Table9 is Einkaufskondition and Table10 is Einkaufspreis. A fill
			// names successive result sets Table, Table1 and so on, so this order must match the
			// order of result sets in the script.
			DataTableMappingCollection Mappings = (DataTableMappingCollection) this.TableMappings;
			Mappings.Clear();
			int n = 0;
			foreach (string Tabelle in Ergebnisse)
			{
				Mappings.Add(n == 0 ? "Table" : "Table" + n, Tabelle);
				n++;
			}
			foreach (string Tabelle in Zusätzlich)
			{
				Mappings.Add("Table" + n, Tabelle);
				n++;
			}
		}

		/// <summary>
		/// Setzt alle Parameter des Fetch-Skripts.
		/// </summary>
		private void SetupFetch(string Suchart, string Artikelnummer, string Artikelcode, string EAN, FetchDirection Direction,
			Guid ArtikelID, Guid LieferantID, Guid KundeID, Guid VertreterID, Guid PreislisteID, DateTime Datum, bool LagerabbuchungBeiLSDruck)
		{
			// All twelve parameters are rebuilt on every call, so the script always receives each
			// of them, with "" or Guid.Empty for the ones a mode does not use.
			this.SelectCommand.Parameters.Clear();
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Suchart", Suchart));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Artikelnummer", Artikelnummer));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Artikelcode", Artikelcode));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@EAN", EAN));
			// The direction reaches the script as its enum name, e.g. "Equal" or "ById".
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@FetchDirection", Direction.ToString()));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelID", ArtikelID));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LieferantID", LieferantID));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@KundeID", KundeID));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@VertreterID", VertreterID));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@PreislisteID", PreislisteID));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Datum", Datum));
			this.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerabbuchungBeiLSDruck", LagerabbuchungBeiLSDruck));
		}

		/// <summary>
		/// Artikel nach Artikelnummer (DB-Format) und Richtung.
		/// </summary>
		public void SetupFetch(string ArtikelnummerDB, FetchDirection Direction, bool LagerabbuchungBeiLSDruck)
		{
			// Each public setup passes its mode as @Suchart ("Nummer", "Artikelcode", "EAN", "ID",
			// "Einkauf" or "Verkauf"). The modes without their own date use today's date.
			SetupTableMappings();
			SetupFetch("Nummer", ArtikelnummerDB, "", "", Direction, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, DateTime.Today, LagerabbuchungBeiLSDruck);
		}

		/// <summary>
		/// Artikel nach Artikelcode und Richtung.
		/// </summary>
		public void SetupFetchArtikelcode(string Artikelcode, FetchDirection Direction, bool LagerabbuchungBeiLSDruck)
		{
			SetupTableMappings();
			SetupFetch("Artikelcode", "", Artikelcode, "", Direction, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, DateTime.Today, LagerabbuchungBeiLSDruck);
		}

		/// <summary>
		/// Artikel nach EAN-Nummer.
		/// </summary>
		public void SetupFetchArtikelEAN(string EAN, bool LagerabbuchungBeiLSDruck)
		{
			// An EAN search always uses FetchDirection.Equal.
			SetupTableMappings();
			SetupFetch("EAN", "", "", EAN, FetchDirection.Equal, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, DateTime.Today, LagerabbuchungBeiLSDruck);
		}

		/// <summary>
		/// Artikel nach ID (auch gelöschte Artikel).
		/// </summary>
		public void SetupFetch(Guid ArtikelID, bool LagerabbuchungBeiLSDruck)
		{
			SetupTableMappings();
			SetupFetch("ID", "", "", "", FetchDirection.ById, ArtikelID, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, DateTime.Today, LagerabbuchungBeiLSDruck);
		}

		/// <summary>
		/// Artikel mit der am Datum gültigen Einkaufskondition und dem Einkaufspreis des Lieferanten.
		/// </summary>
		public void SetupFetchEinkauf(Guid ArtikelID, Guid LieferantID, Guid PreislisteID, DateTime Datum, bool LagerabbuchungBeiLSDruck)
		{
			// Two extra mappings follow the nine fixed ones. The supplier and price list IDs are
			// passed, while the customer and representative IDs stay Guid.Empty.
			SetupTableMappings("Einkaufskondition", "Einkaufspreis");
			SetupFetch("Einkauf", "", "", "", FetchDirection.ById, ArtikelID, LieferantID, Guid.Empty, Guid.Empty, PreislisteID, Datum, LagerabbuchungBeiLSDruck);
		}

		/// <summary>
		/// Artikel mit der am Datum gültigen Verkaufskondition des Kunden, der Provision des Vertreters und
		/// dem Eintrag der Preisliste.
		/// </summary>
		public void SetupFetchVerkauf(Guid ArtikelID, Guid KundeID, Guid VertreterID, Guid PreislisteID, DateTime Datum, bool LagerabbuchungBeiLSDruck)
		{
			// Three extra mappings, Table9 to Table11, follow the nine fixed ones, and the
			// supplier ID stays Guid.Empty.
			SetupTableMappings("Verkaufskondition", "Vertreterprovision", "Preisliste");
			SetupFetch("Verkauf", "", "", "", FetchDirection.ById, ArtikelID, Guid.Empty, KundeID, VertreterID, PreislisteID, Datum, LagerabbuchungBeiLSDruck);
		}

		/// <summary>
		/// Höchste vergebene Artikelnummer (DB-Format, auch gelöschter Artikel); 20 Nullen, wenn es keinen Artikel gibt.
		/// </summary>
		public string GetMaxArtikelNummer()
		{
			object Nummer = this.GetMaxArtikelNummerCommand.ExecuteScalar();
			// No row, a database null and a blank value all fall back to the converted "0", so the
			// caller gets a value even when the table is empty.
			if (Nummer == null || Nummer == DBNull.Value || Nummer.ToString().Trim() == "")
				return ArtikelnummerConverter.ToDBValue("0");
			return Nummer.ToString();
		}
	}
}
