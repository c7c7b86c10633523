/*
 * Wraps one row of the article additional-data table as typed properties on a DALItemRow and ties
 * it to its owning ArtikelItem. A row that is not yet in a table gets a new ID, the article's ID
 * and neutral defaults. Either way the constructor ends with AcceptChanges. Numeric getters go
 * through Zahl, so empty columns read as 0.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Stammdaten;

namespace DAL.Artikel
{
	/// <summary>
	/// Zusatzdaten eines Artikels (Tabelle $ARTIKELZUSATZDATEN$): EAN, Bestände, Gewicht, Kalkulation.
	/// </summary>
	public class ArtikelzusatzdatenItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Zusatzdaten eines Artikels; eine neue (losgelöste) Zeile wird leer vorbelegt und
		/// erst gespeichert, wenn sie geändert wurde.
		/// </summary>
		public ArtikelzusatzdatenItem(DataRow drZusatzdaten, ArtikelItem Artikel, FirmenStammdaten FirmenStammdaten) : base(drZusatzdaten)
		{
			ParentDALStateItem = Artikel;
			// Only a row that is not yet in a table is prefilled. A row loaded from the table
			// keeps its stored values.
			if (drZusatzdaten.RowState == DataRowState.Detached)
			{
				dr["ID"] = Guid.NewGuid();
				dr["ArtikelID"] = Artikel.ID;
				dr["EAN_Nummer"] = "";
				dr["Tarifnummer"] = "";
				dr["Gewicht"] = 0.0;
				dr["Mindestbestand"] = 0.0;
				dr["Höchstbestand"] = 0.0;
				dr["Bestellrhytmus"] = 0;
				dr["Kalkulationszeit"] = 0.0;
				dr["VAR_Kosten"] = 0.0;
				dr["Vollkosten"] = 0.0;
				dr["Nettopreis"] = 0.0;
			}
			// Runs after the defaults are written, so they become the starting state of the row
			// and are not left as pending edits.
			this.AcceptChanges();
		}
		#endregion

		/// <summary>
		/// Reads the column through the row indexer and converts it to double. DBNull gives 0, so
		/// an empty Gewicht reads as 0.0.
		/// </summary>
		private double Zahl(string Spalte)
		{
			object o = this[Spalte];
			return o == DBNull.Value ? 0 : Convert.ToDouble(o);
		}

		#region Felder
		/// <summary>
		/// EAN-Nummer (Strichcode) des Artikels.
		/// </summary>
		public string EAN_Nummer
		{
			// ToString turns a DBNull column into an empty string.
			get { return this["EAN_Nummer"].ToString(); }
			set { this["EAN_Nummer"] = value; }
		}

		public string Tarifnummer
		{
			get { return this["Tarifnummer"].ToString(); }
			set { this["Tarifnummer"] = value; }
		}

		public double Gewicht
		{
			get { return Zahl("Gewicht"); }
			set { this["Gewicht"] = value; }
		}

		public double Mindestbestand
		{
			get { return Zahl("Mindestbestand"); }
			set { this["Mindestbestand"] = value; }
		}

		public double Höchstbestand
		{
			get { return Zahl("Höchstbestand"); }
			set { this["Höchstbestand"] = value; }
		}

		public double Nettopreis
		{
			get { return Zahl("Nettopreis"); }
			set { this["Nettopreis"] = value; }
		}
		#endregion
	}
}
