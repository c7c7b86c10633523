using System;
using System.Data;
using DAL.Common;

namespace DAL.Artikel
{
	/// <summary>
	/// Die archivierten Batchnummern eines Artikels (neueste zuerst).
	/// </summary>
	public class ArtikelBatchnummerViewList : DALItemViewList
	{
		public ArtikelBatchnummerViewList(DataTable tblBatchnummern) : base(tblBatchnummern, typeof(ArtikelBatchnummerItemView))
		{
		}

		public new ArtikelBatchnummerItemView this[int Index]
		{
			get { return (ArtikelBatchnummerItemView) base[Index]; }
		}
	}
}
