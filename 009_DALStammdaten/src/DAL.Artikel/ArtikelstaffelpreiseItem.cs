using System;
using System.Data;
using DAL.Common;

namespace DAL.Artikel
{
	/// <summary>
	/// Staffelpreise eines Artikels (Tabelle $ARTIKELSTAFFELPREIS$): bis zu 10 Stufen "ab Menge" / "Preis".
	/// </summary>
	public class ArtikelstaffelpreiseItem : DALItemRow
	{
		public const int Stufen = 10;

		#region Konstruktoren
		/// <summary>
		/// Staffelpreise eines Artikels; eine neue (losgelöste) Zeile wird leer vorbelegt und
		/// erst gespeichert, wenn sie geändert wurde.
		/// </summary>
		public ArtikelstaffelpreiseItem(DataRow drStaffelpreise, ArtikelItem Artikel) : base(drStaffelpreise)
		{
			ParentDALStateItem = Artikel;
			if (drStaffelpreise.RowState == DataRowState.Detached)
			{
				dr["ID"] = Guid.NewGuid();
				dr["ArtikelID"] = Artikel.ID;
				for (int i = 1; i <= Stufen; i++)
				{
					dr["Ab_Menge" + i] = 0.0;
					dr["Preis" + i] = 0.0;
				}
			}
			this.AcceptChanges();
		}
		#endregion

		#region Stufen
		/// <summary>
		/// Menge, ab der der Preis der Stufe (1..10) gilt.
		/// </summary>
		public double Ab_Menge(int Stufe)
		{
			object o = this["Ab_Menge" + Stufe];
			return o == DBNull.Value ? 0 : Convert.ToDouble(o);
		}

		public void Ab_Menge(int Stufe, double Menge)
		{
			this["Ab_Menge" + Stufe] = Menge;
		}

		/// <summary>
		/// Preis der Stufe (1..10).
		/// </summary>
		public double Preis(int Stufe)
		{
			object o = this["Preis" + Stufe];
			return o == DBNull.Value ? 0 : Convert.ToDouble(o);
		}

		public void Preis(int Stufe, double Preis)
		{
			this["Preis" + Stufe] = Preis;
		}

		/// <summary>
		/// Verkaufspreis für eine Menge: der Preis der höchsten Stufe, deren "ab Menge" erreicht ist;
		/// 0, wenn keine Stufe mit Preis passt.
		/// </summary>
		public double Verkaufspreis(double Menge)
		{
			double Preis = 0;
			double AbMenge = -1;
			for (int i = 1; i <= Stufen; i++)
			{
				double p = this.Preis(i);
				double m = this.Ab_Menge(i);
				if (p == 0) continue;
				if (m <= Menge && m >= AbMenge)
				{
					Preis = p;
					AbMenge = m;
				}
			}
			return Preis;
		}
		#endregion
	}
}
