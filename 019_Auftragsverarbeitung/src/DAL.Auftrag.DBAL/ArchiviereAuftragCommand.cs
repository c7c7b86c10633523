using System;
using System.Data;
using DAL.Common;
using SqlParameter = global::DBAL.SQL.Client.SqlParameter;

namespace DAL.Auftrag.DBAL
{
	/// <summary>
	/// Legt eine Kopie eines Auftrags (oder Angebots) mit seinen Positionen im Archiv ab
	/// (SqlScripts.Auftrag.Archivieren.sql). Der Beleg selbst bleibt stehen; die Kopie bekommt neue IDs,
	/// damit derselbe Beleg (z.B. nach einer Teillieferung) wieder archiviert werden kann.
	/// ExecuteScalar liefert die Anzahl der archivierten Kopfzeilen (1, oder 0, wenn es den Beleg nicht gibt).
	/// </summary>
	public class ArchiviereAuftragCommand : global::DBAL.SQL.Client.SqlCommand
	{
		public ArchiviereAuftragCommand(IDbConnection DbConnection, Tabellennamen Tabellennamen, Guid KopfzeileID, Kopfzeilenart Art)
		{
			string Kopfzeilen, Positionen, ArchivKopfzeilen, ArchivPositionen;
			switch (Art)
			{
				case Kopfzeilenart.Angebot:
					Kopfzeilen = "$ANGEBOTE$";
					Positionen = "$ANGEBOTSPOSITIONEN$";
					ArchivKopfzeilen = "$ARCHIVANGEBOTE$";
					ArchivPositionen = "$ARCHIVANGEBOTSPOSITIONEN$";
					break;
				case Kopfzeilenart.Auftrag:
					Kopfzeilen = "$AUFTRÄGE$";
					Positionen = "$AUFTRAGSPOSITIONEN$";
					ArchivKopfzeilen = "$ARCHIVAUFTRÄGE$";
					ArchivPositionen = "$ARCHIVAUFTRAGSPOSITIONEN$";
					break;
				default:
					throw new ArgumentException("Nur Aufträge und Angebote werden archiviert, nicht " + Art.ToString() + ".", "Art");
			}

			System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			string resourcename = "DAL.Auftragsbearbeitung.SqlScripts.Auftrag.Archivieren.sql";
			string sql = new System.IO.StreamReader(assembly.GetManifestResourceStream(resourcename), System.Text.Encoding.Default).ReadToEnd();

			sql = sql.Replace("$KOPFSPALTEN$", Spaltenliste(KopfzeileDataAdapter.Spalten));
			sql = sql.Replace("$POSITIONSSPALTEN$", Spaltenliste(PositionszeilenDataAdapter.Spalten));
			sql = sql.Replace("$ARCHIVKOPFZEILEN$", ArchivKopfzeilen);
			sql = sql.Replace("$ARCHIVPOSITIONEN$", ArchivPositionen);
			sql = sql.Replace("$KOPFZEILEN$", Kopfzeilen);
			sql = sql.Replace("$POSITIONEN$", Positionen);

			this.Connection = DbConnection;
			this.CommandText = Tabellennamen.ReplaceTablenames(sql);
			this.Parameters.Add(new SqlParameter("@KopfzeileID", KopfzeileID));
		}

		/// <summary>
		/// die Spalten ohne ID (die Kopie bekommt eine neue)
		/// </summary>
		private static string Spaltenliste(object[,] Spalten)
		{
			string Liste = "";
			for (int i = 0; i < Spalten.GetLength(0); i++)
			{
				string Spalte = (string)Spalten[i, 0];
				if (Spalte == "ID" || Spalte == "Auftrag") continue;
				Liste += ", [" + Spalte + "]";
			}
			return Liste;
		}
	}
}
