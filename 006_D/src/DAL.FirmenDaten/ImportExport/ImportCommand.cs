using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Common;

namespace DAL.ImportExport
{
	/// <summary>
	/// Das Skript einer Datenart für den Import einer Zeile: Parameter je Feld, Rückgabe 0 (importiert) oder ein
	/// negativer Fehlercode.
	/// </summary>
	public class ImportCommand : global::DBAL.SQL.Client.SqlCommand
	{
		public ImportCommand(IDbConnection Connection, Tabellennamen Tabellennamen, string ResourceName)
		{
			this.Connection = Connection;
			Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceName);
			if (s != null)
				this.CommandText = Tabellennamen.ReplaceTablenames(new StreamReader(s, Encoding.Default).ReadToEnd());
		}

		/// <summary>Wert eines Parameters; null und DateTime.MinValue: NULL</summary>
		public object this[string ParameterName]
		{
			set
			{
				object Wert = value == null || (value is DateTime && (DateTime)value == DateTime.MinValue) ? DBNull.Value : value;
				if (this.Parameters.Contains(ParameterName))
					((IDataParameter)this.Parameters[ParameterName]).Value = Wert;
				else
					this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter(ParameterName, Wert));
			}
		}
	}
}
