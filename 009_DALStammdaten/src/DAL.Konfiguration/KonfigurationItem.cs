using System;
using System.Data;
using DAL.Common;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Ein Eintrag der Konfigurationstabelle ($PROGRAMMEINSTELLUNGEN$) zum Ändern.
	/// </summary>
	public class KonfigurationItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// ein gespeicherter Eintrag
		/// </summary>
		public KonfigurationItem(DataRow drKonfiguration) : base(drKonfiguration)
		{
		}

		/// <summary>
		/// ein neuer Eintrag mit Kennung, Bezeichnung und Wert der Vorlage (Standardkonfiguration) und der Nummer
		/// </summary>
		public KonfigurationItem(DataRow drKonfiguration, KonfigurationItemView Vorlage, int Nummer) : base(drKonfiguration)
		{
			this.Kennung = Vorlage.Kennung;
			this.Nummer = Nummer;
			this.Bezeichnung = Vorlage.Bezeichnung == null ? "" : Vorlage.Bezeichnung;
			this.Wert = Vorlage.Wert;
		}
		#endregion

		#region Eigenschaften
		public KonfigurationKennung Kennung
		{
			get { return (KonfigurationKennung)Convert.ToInt32(this["Kennung"]); }
			set { this["Kennung"] = (int)value; }
		}

		/// <summary>
		/// Belegart, Auftragsart oder Sprache * 1000 + Textnummer
		/// </summary>
		public int Nummer
		{
			get { return this["Nummer"] is DBNull ? 0 : Convert.ToInt32(this["Nummer"]); }
			set { this["Nummer"] = value; }
		}

		public string Bezeichnung
		{
			get { return this["Bezeichnung"].ToString(); }
			set { this["Bezeichnung"] = value; }
		}

		public string Wert
		{
			get { return this["Wert"].ToString(); }
			set { this["Wert"] = value == null ? "" : value; }
		}
		#endregion
	}
}
