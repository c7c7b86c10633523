using System;
using DAL.ImportExport.Forms;

namespace DAL.ImportExport
{
	/// <summary>Anzahl der Datensätze einer Datenart vor ihrer Bearbeitung</summary>
	public delegate void ImportExportItemCountEventHandler(ImportExportItemTyp ItemTyp, int ItemCount);
}
