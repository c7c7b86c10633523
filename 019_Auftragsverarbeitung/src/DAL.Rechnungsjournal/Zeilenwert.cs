/*
 * Reads typed values from a DataRow by column name. A missing column or DBNull becomes 0, 0.0, an
 * empty string, DateTime.MinValue or Guid.Empty. Int, Double and Datum can still throw on a
 * non-null value they cannot convert.
 */
using System;
using System.Data;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Liest die Spalten einer Ansichtszeile; NULL und fehlende Spalten ergeben den leeren Wert.
	/// </summary>
	internal sealed class Zeilenwert
	{
		private Zeilenwert()
		{
		}

		private static object Wert(DataRow dr, string Spalte)
		{
			if (!dr.Table.Columns.Contains(Spalte)) return DBNull.Value;
			return dr[Spalte];
		}

		public static int Int(DataRow dr, string Spalte)
		{
			object o = Wert(dr, Spalte);
			return (o == DBNull.Value) ? 0 : Convert.ToInt32(o);
		}

		public static double Double(DataRow dr, string Spalte)
		{
			object o = Wert(dr, Spalte);
			return (o == DBNull.Value) ? 0.0 : Convert.ToDouble(o);
		}

		public static string Text(DataRow dr, string Spalte)
		{
			object o = Wert(dr, Spalte);
			return (o == DBNull.Value) ? "" : o.ToString();
		}

		public static DateTime Datum(DataRow dr, string Spalte)
		{
			object o = Wert(dr, Spalte);
			return (o == DBNull.Value) ? DateTime.MinValue : (DateTime)o;
		}

		public static Guid ID(DataRow dr, string Spalte)
		{
			object o = Wert(dr, Spalte);
			// Any value that is not a Guid, including a Guid stored as text, gives Guid.Empty.
			return (o is Guid) ? (Guid)o : Guid.Empty;
		}
	}
}
