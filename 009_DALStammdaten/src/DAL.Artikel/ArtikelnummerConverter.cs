using System;


namespace DAL.Artikel
{
	/// <summary>
	/// Summary description for ArtikelnummerConverter.
	/// </summary>
	public class ArtikelnummerConverter
	{
		private static Char[] Zeros = new Char[] {'0'};
		private static String _Zeros = "00000000000000000000";

		public static String ToView(String DBValue)
		{
			return DBValue.TrimStart(Zeros);
		}
		public static String ToDBValue(String View)
		{
			View = View.TrimStart(Zeros);
			// Pads with leading zeros to exactly 20 characters, e.g. "0042" becomes eighteen zeros
			// plus "42". Input with more than 20 digits makes Substring throw.
			return _Zeros.Substring(0, 20-View.Length) + View;
		}
		public static String GetNextDBValue(String DBValue)
		{
			////////////////////////////////////////////
			// Hier darf auch Integer.Parse verwendet werden, weil
			// Artikelnummer im Porgramm einem Long entsprechen.
			///////////////////////////////////////////
			Int64 ArtikelIDNumeric = Int64.Parse(DBValue);
			// The incremented number is padded again, e.g. "…0041" gives "…0042" at 20 characters.
			return ToDBValue((ArtikelIDNumeric+1).ToString());
		}
	}
}
