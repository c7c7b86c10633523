using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Common;

namespace DAL.ImportExport
{
	/// <summary>
	/// Das Skript einer Datenart für den Export: die Datensätze von Von bis Bis, Spalte 0 ihre ID, dann die Spalten
	/// in der Reihenfolge der Zeile.
	/// </summary>
	public class ExportCommand : global::DBAL.SQL.Client.SqlCommand
	{
		public ExportCommand(IDbConnection Connection, Tabellennamen Tabellennamen, string ResourceName)
		{
			this.Connection = Connection;
			Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName);
			if (s == null)
				throw new ApplicationException("Das Skript " + ResourceName + " fehlt.");
			this.CommandText = Tabellennamen.ReplaceTablenames(new StreamReader(s, Encoding.Default).ReadToEnd());
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Von", 0));
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Bis", 0));
		}

		public int Von
		{
			set { ((IDataParameter)this.Parameters["@Von"]).Value = value; }
		}

		public int Bis
		{
			set { ((IDataParameter)this.Parameters["@Bis"]).Value = value; }
		}

		/// <summary>Anzahl der Datensätze</summary>
		public int RowCount
		{
			get
			{
				DataTable Tabelle = new DataTable();
				Tabelle.Load(this.ExecuteReader());
				return Tabelle.Rows.Count;
			}
		}
	}
}
