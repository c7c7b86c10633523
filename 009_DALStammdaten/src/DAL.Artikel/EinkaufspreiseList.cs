using System;
using DAL.Common;

namespace DAL.Artikel
{
	/// <summary>
	/// Die Einkaufspreise eines Artikels (eine ArrayList von EinkaufspreisItem).
	/// </summary>
	public class EinkaufspreiseList : DALItemArrayList
	{
		/// <summary>
		/// Nimmt einen Einkaufspreis auf; ein neuer (losgelöster) Satz kommt dabei in seine Tabelle.
		/// Ein Satz, der schon in der Liste steht, wird nicht doppelt aufgenommen.
		/// </summary>
		public void Add(EinkaufspreisItem Einkaufspreis)
		{
			if (Einkaufspreis == null || Contains(Einkaufspreis)) return;
			base.Add(Einkaufspreis);
		}
	}
}
