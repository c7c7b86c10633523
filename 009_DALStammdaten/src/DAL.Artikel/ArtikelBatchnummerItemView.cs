/*
 * Read-only view of one archived batch-number row. DBNull is replaced by 0, "" or
 * DateTime.MinValue, and ToString shows number and date.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Artikel
{
	/// <summary>
	/// Archivsatz einer früheren Batchnummer eines Artikels (Tabelle $ARTIKELBATCHNUMMER$).
	/// </summary>
	public class ArtikelBatchnummerItemView : DALItemView
	{
		public readonly int Batchnummer;
		public readonly string Artikelnummer;
		public readonly string MatchCode;
		public readonly string Bezeichnung;
		public readonly DateTime ErstelltAm;

		public ArtikelBatchnummerItemView(DataRow drBatchnummer) : base(drBatchnummer)
		{
			// Convert.ToInt32 accepts any numeric column type, and DBNull becomes 0.
			this.Batchnummer = drBatchnummer["Batchnummer"] == DBNull.Value ? 0 : Convert.ToInt32(drBatchnummer["Batchnummer"]);
			this.Artikelnummer = drBatchnummer["Artikelnummer"].ToString();
			this.MatchCode = drBatchnummer["MatchCode"].ToString();
			this.Bezeichnung = drBatchnummer["Bezeichnung"].ToString();
			// A value that is not a DateTime, DBNull included, becomes DateTime.MinValue, which
			// ToString then prints as a date.
			this.ErstelltAm = drBatchnummer["ErstelltAm"] is DateTime ? (DateTime) drBatchnummer["ErstelltAm"] : DateTime.MinValue;
		}

		public override string ToString()
		{
			// Batch 12 gives "12 " followed by the short date in the current culture.
			return Batchnummer.ToString() + " " + ErstelltAm.ToShortDateString();
		}
	}
}
