using System;
using System.Data;
using DAL.Common;

namespace DAL.Artikel
{
	/// <summary>
	/// Nur lesbare Sicht auf einen Artikel (für Listen, Positionen, Lagerbewegungen).
	/// </summary>
	public class ArtikelItemView : DALItemView
	{
		public readonly string ArtikelnummerDB;
		public readonly string ArtikelnummerView;
		public readonly string MatchCode;
		public readonly string Bezeichnung;
		public readonly string ArtikelCode;
		/// <summary>
		/// Warengruppe als Text (Nummer der Warengruppe).
		/// </summary>
		public readonly string Warengruppe;
		public readonly bool Aktiv;
		public readonly bool Gelöscht;

		/// <summary>
		/// Pseudoartikel (z.B. für Textpositionen).
		/// </summary>
		protected ArtikelItemView(string Bezeichnung) : base(Guid.Empty)
		{
			this.ArtikelnummerDB = "";
			this.ArtikelnummerView = "";
			this.MatchCode = "";
			this.Bezeichnung = Bezeichnung;
			this.ArtikelCode = "";
			this.Warengruppe = "";
			this.Aktiv = true;
			this.Gelöscht = false;
		}

		/// <summary>
		/// Artikel aus einer Zeile von $ARTIKEL$ oder einer Artikelliste; fehlende Spalten bleiben leer.
		/// </summary>
		public ArtikelItemView(DataRow drArtikel) : base(drArtikel)
		{
			this.ArtikelnummerDB = Spalte(drArtikel, "Artikelnummer");
			this.ArtikelnummerView = ArtikelnummerConverter.ToView(this.ArtikelnummerDB);
			this.MatchCode = Spalte(drArtikel, "MatchCode");
			this.Bezeichnung = Spalte(drArtikel, "Bezeichnung");
			this.ArtikelCode = Spalte(drArtikel, "Artikelcode");
			this.Warengruppe = drArtikel.Table.Columns.Contains("WarengruppeNummer") ? Spalte(drArtikel, "WarengruppeNummer") : Spalte(drArtikel, "Warengruppe");
			this.Aktiv = !drArtikel.Table.Columns.Contains("Aktiv") || !(drArtikel["Aktiv"] is bool) || (bool) drArtikel["Aktiv"];
			this.Gelöscht = drArtikel.Table.Columns.Contains("Gelöscht") && drArtikel["Gelöscht"] is bool && (bool) drArtikel["Gelöscht"];
		}

		/// <summary>
		/// Sicht auf einen geladenen Artikel.
		/// </summary>
		public ArtikelItemView(ArtikelItem Artikel) : base(Artikel.ID)
		{
			this.ArtikelnummerDB = Artikel.ArtikelnummerDB;
			this.ArtikelnummerView = Artikel.ArtikelnummerView;
			this.MatchCode = Artikel.MatchCode;
			this.Bezeichnung = Artikel.Bezeichnung;
			this.ArtikelCode = Artikel.Artikelcode;
			this.Warengruppe = Artikel.Warengruppe.ID == Guid.Empty ? "" : Artikel.Warengruppe.Nummer.ToString();
			this.Aktiv = Artikel.Aktiv;
			this.Gelöscht = Artikel.Gelöscht;
		}

		private static string Spalte(DataRow dr, string Name)
		{
			if (!dr.Table.Columns.Contains(Name) || dr[Name] == DBNull.Value) return "";
			return dr[Name].ToString();
		}

		public override string ToString()
		{
			return ArtikelnummerView + " " + Bezeichnung;
		}

		/// <summary>
		/// kein Artikel (ID Guid.Empty)
		/// </summary>
		public static readonly ArtikelItemView KeinArtikel = new ArtikelItemView("kein Artikel");
	}
}
