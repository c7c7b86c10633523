/*
 * Reads entries of the program settings table as a list. One constructor reads every entry, sorted
 * by Kennung and then Nummer. The other reads only the entries of one Kennung, sorted by Nummer.
 * Each constructor replaces the table placeholder in its SQL before use.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;

namespace DAL.Konfiguration.DBAL
{
	/// <summary>
	/// Liest die Einträge der Konfigurationstabelle ($PROGRAMMEINSTELLUNGEN$): alle oder die einer Kennung.
	/// </summary>
	public class KonfigurationViewDataAdapter : DALItemViewDataAdapter
	{
		#region Konstruktoren
		/// <summary>
		/// alle Einträge
		/// </summary>
		public KonfigurationViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection, Tabellennamen.Programmeinstellungen, null)
		{
			da.SelectCommand.CommandText = "SELECT ID, Kennung, Nummer, Bezeichnung, Wert FROM $PROGRAMMEINSTELLUNGEN$ ORDER BY Kennung, Nummer";
			// Turns the $PROGRAMMEINSTELLUNGEN$ placeholder into the real table name.
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}

		/// <summary>
		/// die Einträge einer Kennung
		/// </summary>
		public KonfigurationViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, KonfigurationKennung Kennung) : base(DbConnection, Tabellennamen.Programmeinstellungen, null)
		{
			da.SelectCommand.CommandText = "SELECT ID, Kennung, Nummer, Bezeichnung, Wert FROM $PROGRAMMEINSTELLUNGEN$ WHERE Kennung = @Kennung ORDER BY Nummer";
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
			// The Kennung enum is passed as its int value.
			da.SelectCommand.Parameters.Add(new SqlParameter("@Kennung", (int)Kennung));
		}
		#endregion
	}
}
