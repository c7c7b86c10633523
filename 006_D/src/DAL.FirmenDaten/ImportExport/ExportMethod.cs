using System;

namespace DAL.ImportExport
{
	/// <summary>schreibt die Spalten eines Datensatzes einer Datenart in ihre Zeile</summary>
	public delegate void ExportMethod(ExportLine _ExportLine);
}
