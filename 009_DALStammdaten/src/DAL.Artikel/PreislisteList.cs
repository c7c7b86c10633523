using System;
using DAL.Common;

namespace DAL.Artikel
{
	/// <summary>
	/// Die Preislisteneinträge eines Artikels.
	/// </summary>
	public class PreislisteList : DALItemArrayList
	{
		/// <summary>
		/// Nimmt einen Preislisteneintrag auf; ein neuer (losgelöster) Satz kommt dabei in seine Tabelle.
		/// </summary>
		public void Add(PreislisteItem Preisliste)
		{
			if (Preisliste == null || Contains(Preisliste)) return;
			base.Add(Preisliste);
		}
	}
}
