using System;
using DAL.Artikel.DBAL;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Artikel
{
	/// <summary>
	/// Liste der Artikel (ArtikelItemView), z.B. für die Artikelauswahl in Textboxen.
	/// </summary>
	public class ArtikelViewList : DALItemViewList
	{
		public ArtikelViewList(ArtikelViewDataAdapter da) : base(new DALItemViewReader(da), typeof(ArtikelItemView))
		{
			this.Description = "Artikel";
		}

		#region Indexer
		/// <summary>
		/// der Artikel mit der ID (null, wenn er nicht in der Liste steht)
		/// </summary>
		public new ArtikelItemView this[Guid ID]
		{
			get { return (ArtikelItemView) base[ID]; }
		}

		public new ArtikelItemView this[int Index]
		{
			get { return (ArtikelItemView) base[Index]; }
		}

		/// <summary>
		/// der Artikel mit der Artikelnummer (Anzeigeform oder DB-Format; null, wenn es ihn nicht gibt)
		/// </summary>
		public ArtikelItemView this[string Artikelnummer]
		{
			get { return this[IndexOf("Artikelnummer", ArtikelnummerConverter.ToDBValue(Artikelnummer), true)]; }
		}
		#endregion
	}
}
