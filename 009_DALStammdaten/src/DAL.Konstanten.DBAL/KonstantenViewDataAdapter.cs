/*
 * Reads the ID, Kennung, Nummer, Bezeichnung, Wert and Steuerkonstante columns of a company's
 * constants table, ordered by Kennung and then by Nummer.
 */
using System;
using System.Data;
using System.Collections;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Konstanten.DBAL
{
	/// <summary>
	/// Liest alle Konstanten der Konstantentabelle einer Firma.
	/// </summary>
	public class KonstantenViewDataAdapter : DALItemViewDataAdapter
	{
		#region Konstruktoren
		public KonstantenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection, Tabellennamen.Konstanten, null)
		{
			// The text holds the placeholder $KONSTANTEN$, which the next line replaces with the
			// real table name, so that step must follow any change to the text.
			da.SelectCommand.CommandText = "SELECT ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante FROM $KONSTANTEN$ ORDER BY Kennung, Nummer";
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}
		#endregion
	}
}
