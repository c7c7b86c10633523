using System;

namespace DAL.ImportExport
{
	/// <summary>liest eine Zeile einer Datenart in die Parameter ihres Skripts und führt es aus</summary>
	public delegate void ImportMethod(ImportCommand cmd, ImportLine CurrentImportLine);
}
