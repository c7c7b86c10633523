using System;

namespace DAL.Common.DBAL
{
	/// <summary>
	/// Liefert die aktuelle Version einer Tabelle (master_tabellenversionen), -1 wenn keine geführt wird.
	/// </summary>
	public delegate int CheckTableVersionHandler(string Tabellenname);
}
