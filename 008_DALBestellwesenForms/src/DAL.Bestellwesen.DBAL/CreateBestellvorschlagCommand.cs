/*
 * Builds a command whose SQL text is the embedded script Bestellvorschlag.Create.sql with its
 * table names resolved. CreateBestellvorschlag then runs that text with the selection ranges and
 * options as parameters. The script is read only in the constructor, so one instance can serve
 * several runs.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Common;
using DBAL.SQL.Client;

namespace DAL.Bestellwesen.DBAL
{
	/// <summary>
	/// Legt eine neue Bestellvorschlagsliste an (Skript Bestellvorschlag.Create.sql).
	/// </summary>
	public class CreateBestellvorschlagCommand : SqlCommand
	{
		/// <summary>
		/// The script is read with Encoding.Default, the system ANSI code page on .NET Framework,
		/// so the embedded file must be stored in that encoding. If the resource is not found,
		/// GetManifestResourceStream returns null and the StreamReader constructor throws.
		/// </summary>
		public CreateBestellvorschlagCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen)
		{
			this.Connection = DbConnection;
			this.CommandText = Tabellennamen.ReplaceTablenames(new StreamReader(Assembly.GetExecutingAssembly().
				GetManifestResourceStream("DAL.Bestellwesen.SqlScripts.Bestellvorschlag.Create.sql"), Encoding.Default).ReadToEnd());
		}

		/// <summary>
		/// die alte Liste löschen und die neue anlegen; Ergebnis: die Zahl der Vorschläge
		/// </summary>
		public int CreateBestellvorschlag(DateTime Datum, Guid Bestellart, string ArtikelVon, string ArtikelBis, int WarengruppeVon, int WarengruppeBis,
			double Toleranz, bool MitMinusbestand, bool OhneLagerplatz, bool NurLagerartikel, bool LagerabbuchungBeiLSDruck)
		{
			// Clearing first keeps a second call on the same instance from adding another set of
			// parameters with the same names.
			this.Parameters.Clear();
			this.Parameters.Add(new SqlParameter("@Datum", Datum));
			this.Parameters.Add(new SqlParameter("@Bestellart", Bestellart));
			this.Parameters.Add(new SqlParameter("@ArtikelVon", ArtikelVon));
			this.Parameters.Add(new SqlParameter("@ArtikelBis", ArtikelBis));
			this.Parameters.Add(new SqlParameter("@WarengruppeVon", WarengruppeVon));
			this.Parameters.Add(new SqlParameter("@WarengruppeBis", WarengruppeBis));
			this.Parameters.Add(new SqlParameter("@Toleranz", Toleranz));
			this.Parameters.Add(new SqlParameter("@MitMinusbestand", MitMinusbestand));
			this.Parameters.Add(new SqlParameter("@OhneLagerplatz", OhneLagerplatz));
			this.Parameters.Add(new SqlParameter("@NurLagerartikel", NurLagerartikel));
			this.Parameters.Add(new SqlParameter("@LagerabbuchungBeiLSDruck", LagerabbuchungBeiLSDruck));
			// The result is the first column of the first row the script returns; Convert.ToInt32
			// turns a null result into 0.
			return Convert.ToInt32(this.ExecuteScalar());
		}
	}
}
