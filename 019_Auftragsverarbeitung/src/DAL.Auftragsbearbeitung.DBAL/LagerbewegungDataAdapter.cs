/*
 * Builds the select, insert, update and delete commands that read and write one stock-movement
 * row. The column table drives the parameters of the insert and update commands and the SET list
 * of the update. The insert text is an embedded SQL script, which takes an extra @Einstandspreis
 * parameter that is set through SetupInsert. SetupFetch swaps the @ID of the select command, so
 * one adapter can read different rows one after another.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;

namespace DAL.Auftragsbearbeitung.DBAL
{
	/// <summary>
	/// DataAdapter für eine Lagerbewegung ($LAGERBEWEGUNGEN$). Eine neue Lagerbewegung wird mit dem Skript
	/// Lagerbewegung.Insert.sql geschrieben: es bucht die Menge auch in den Bestand ($LAGERMENGEN$) und setzt
	/// den Einstandspreis des Artikels (SetupInsert). Korrekturen werden als Gegenbuchung geschrieben.
	/// </summary>
	public class LagerbewegungDataAdapter : DataAdapterBase
	{
		#region Spalten
		/// <summary>
		/// Spalten von $LAGERBEWEGUNGEN$ mit Typ und Länge (ohne Artikelnummer: sie kommt vom Artikel).
		/// </summary>
		private static readonly object[,] Spalten = new object[,]
			{
				{ "ID",							SqlDbType.UniqueIdentifier,	16 },
				{ "Satzart",					SqlDbType.UniqueIdentifier,	16 },
				{ "Datum",						SqlDbType.DateTime,			8 },
				{ "Lager",						SqlDbType.UniqueIdentifier,	16 },
				{ "Lagerplatz",					SqlDbType.NVarChar,			6 },
				{ "LieferantID",				SqlDbType.UniqueIdentifier,	16 },
				{ "Auftragsnummer",				SqlDbType.Int,				4 },
				{ "Warengruppe",				SqlDbType.UniqueIdentifier,	16 },
				{ "ArtikelID",					SqlDbType.UniqueIdentifier,	16 },
				{ "ArtikelBezeichnung",			SqlDbType.NVarChar,			1000 },
				{ "Teilenummer",				SqlDbType.NVarChar,			15 },
				{ "Menge",						SqlDbType.Float,			8 },
				{ "EK_Preis",					SqlDbType.Float,			8 },
				{ "Währungskurs",				SqlDbType.NVarChar,			100 },
				{ "VerrechnungsmengeEinheit",	SqlDbType.UniqueIdentifier,	16 },
				{ "Verrechnungsmenge",			SqlDbType.Float,			8 },
				{ "EK_Faktor",					SqlDbType.Float,			8 },
				{ "Nachschlag",					SqlDbType.Float,			8 },
				{ "Zuschlag",					SqlDbType.Float,			8 },
				{ "VK_Preis",					SqlDbType.Float,			8 },
				{ "ES_Preis",					SqlDbType.Float,			8 },
				{ "Konditionenrabatt",			SqlDbType.Float,			8 },
				{ "Sonderrabatt",				SqlDbType.Float,			8 },
				{ "Wareneinkaufskonto",			SqlDbType.Int,				4 },
				{ "Kundenauftrag",				SqlDbType.Int,				4 },
				{ "ZusatzID",					SqlDbType.NVarChar,			20 },
				{ "Auftragsart",				SqlDbType.UniqueIdentifier,	16 },
				{ "ProduktionsID",				SqlDbType.NVarChar,			30 },
				{ "Belegnummer",				SqlDbType.Int,				4 },
				{ "VerwaltungsID",				SqlDbType.UniqueIdentifier,	16 },
				{ "DKZ",						SqlDbType.Int,				4 }
			};
		#endregion

		#region Konstruktor
		/// <summary>
		/// Each step needs the tables' real names, so every command text goes through
		/// ReplaceTablenames before it is used.
		/// </summary>
		public LagerbewegungDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection)
		{
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames("SELECT * FROM $LAGERBEWEGUNGEN$ WHERE ID = @ID");
			// Gives the select command an @ID parameter right away, so it can run before a caller
			// sets an ID; SetupFetch replaces it later.
			this.SetupFetch(Guid.Empty);

			string Zuweisungen = "";
			// Row 0 (ID) gets parameters like every other column but is left out of the SET list,
			// so the key is only used in the WHERE clause.
			for (int i = 0; i < Spalten.GetLength(0); i++)
			{
				string Spalte = (string)Spalten[i, 0];
				// The separator is left out for i == 1, so the list starts "Satzart = @Satzart,
				// Datum = @Datum, …" with no leading comma.
				if (i > 0) Zuweisungen += (i == 1 ? "" : ", ") + Spalte + " = @" + Spalte;
				// Parameter(i) is called once for each command, so each command gets its own
				// parameter object.
				this.InsertCommand.Parameters.Add(Parameter(i));
				this.UpdateCommand.Parameters.Add(Parameter(i));
			}
			// The resource name must match the embedded script exactly; otherwise
			// GetManifestResourceStream returns null and the StreamReader constructor throws.
			this.InsertCommand.CommandText = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("DAL.Auftragsbearbeitung.SqlScripts.Lagerbewegung.Insert.sql"), Encoding.Default).ReadToEnd();
			this.InsertCommand.CommandText = Tabellennamen.ReplaceTablenames(this.InsertCommand.CommandText);
			// @Einstandspreis is not a column of the movement table, so it is added outside the
			// loop and has no source column.
			this.InsertCommand.Parameters.Add(new SqlParameter("@Einstandspreis", SqlDbType.Float));
			// Must come after the line above, because SetupInsert looks the parameter up by name;
			// 0.0 is the value used until a caller sets another price.
			this.SetupInsert(0.0);

			this.UpdateCommand.CommandText = Tabellennamen.ReplaceTablenames("UPDATE $LAGERBEWEGUNGEN$ SET " + Zuweisungen + " WHERE ID = @ID");
			this.DeleteCommand.CommandText = Tabellennamen.ReplaceTablenames("DELETE FROM $LAGERBEWEGUNGEN$ WHERE ID = @ID");
			// Deleting needs only the key, so only row 0 of the column table is added.
			this.DeleteCommand.Parameters.Add(Parameter(0));
		}
		#endregion

		private static SqlParameter Parameter(int i)
		{
			string Spalte = (string)Spalten[i, 0];
			return new SqlParameter("@" + Spalte, (SqlDbType)Spalten[i, 1], (int)Spalten[i, 2], Spalte);
		}

		/// <summary>
		/// Die Lagerbewegung mit dieser ID lesen.
		/// </summary>
		public void SetupFetch(Guid ID)
		{
			// Clearing first keeps repeated calls from piling up several @ID parameters.
			this.SelectCommand.Parameters.Clear();
			this.SelectCommand.Parameters.Add(new SqlParameter("@ID", ID));
		}

		/// <summary>
		/// Der (gleitende) Einstandspreis, der beim Schreiben einer neuen Lagerbewegung beim Artikel eingetragen wird.
		/// </summary>
		public void SetupInsert(double Einstandspreis)
		{
			((IDataParameter)this.InsertCommand.Parameters["@Einstandspreis"]).Value = Einstandspreis;
		}
	}
}
