using System;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Konfiguration.DBAL;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die Einträge der Konfigurationstabelle einer Firma (alle oder die einer Kennung).
	/// </summary>
	public class KonfigurationViewList : DALItemViewList
	{
		public KonfigurationViewList(KonfigurationViewDataAdapter da) : base(new DALItemViewReader(da), typeof(KonfigurationItemView))
		{
			this.Description = "Konfigurationen";
		}
	}
}
