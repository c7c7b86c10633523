using System;
using DAL.Common;

namespace DAL.Artikel
{
	/// <summary>
	/// Die Fremdsprachensätze eines Artikels.
	/// </summary>
	public class FremdSpracheList : DALItemArrayList
	{
		/// <summary>
		/// Nimmt einen Fremdsprachensatz auf; ein neuer (losgelöster) Satz kommt dabei in seine Tabelle.
		/// </summary>
		public void Add(FremdSpracheItem FremdSprache)
		{
			if (FremdSprache == null || Contains(FremdSprache)) return;
			base.Add(FremdSprache);
		}
	}
}
