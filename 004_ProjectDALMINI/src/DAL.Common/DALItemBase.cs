using System;

namespace DAL.Common
{
	/// <summary>
	/// Basis der DALItem-Objekte ohne benutzerdefinierte Umwandlungen (für Vergleiche mit null).
	/// </summary>
	public class DALItemBase : DALStateItem
	{
	}
}
