using System;
using DAL.Common;

namespace DAL.Aktivitäten
{
	/// <summary>
	/// Die Aktivitäten einer Adresse (eine ArrayList von AktivitätenItem).
	/// </summary>
	public class AktivitätenList : DALItemArrayList
	{
		/// <summary>
		/// Nimmt eine Aktivität auf; eine neue (losgelöste) Aktivität kommt dabei in ihre Tabelle.
		/// </summary>
		public void Add(AktivitätenItem Aktivität)
		{
			if (Aktivität == null || Contains(Aktivität)) return;
			base.Add(Aktivität);
		}
	}
}
