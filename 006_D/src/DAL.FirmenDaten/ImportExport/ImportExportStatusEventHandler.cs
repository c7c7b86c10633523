using System;
using DAL.ImportExport.Forms;

namespace DAL.ImportExport
{
	/// <summary>ein Datensatz einer Datenart bearbeitet, mit Erfolg oder nicht</summary>
	public delegate void ImportExportStatusEventHandler(ImportExportItemTyp ItemTyp, bool Success);
}
