/*
 * Loads the order-suggestion query from an embedded SQL script, replaces its table placeholders
 * and maps the result to the table Bestellvorschläge.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Bestellwesen.DBAL
{
	/// <summary>
	/// Liest die Bestellvorschlagsliste in die Tabelle "Bestellvorschläge".
	/// </summary>
	public class BestellvorschlagViewDataAdapter : DataAdapterBase
	{
		public BestellvorschlagViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen) : base(DbConnection)
		{
			this.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(new StreamReader(Assembly.GetExecutingAssembly().
				GetManifestResourceStream("DAL.Bestellwesen.SqlScripts.Bestellvorschlag.Fetch.sql"), Encoding.Default).ReadToEnd());
			// Fill names its first result table Table by default; this mapping stores it under
			// Bestellvorschläge instead.
			this.TableMappings.Add("Table", "Bestellvorschläge");
		}
	}
}
