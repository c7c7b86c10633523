using System;
using System.Data;
using DAL.Common;
using DAL.Konstanten;

namespace DAL.Artikel
{
	/// <summary>
	/// Bezeichnung und Mengeneinheiten eines Artikels in einer Fremdsprache (Tabelle $ARTIKELFREMDSPRACHE$).
	/// </summary>
	public class FremdSpracheItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Vorhandener Fremdsprachensatz; die Sprache wird über ihre ID aufgelöst.
		/// </summary>
		public FremdSpracheItem(DataRow drFremdSprache, ArtikelItem Artikel, DAL.Stammdaten.Konstanten Konstanten) : base(drFremdSprache)
		{
			ParentDALStateItem = Artikel;
			if (Konstanten != null && dr["Sprache"] is Guid)
			{
				KonstantenItemView Sprache = Konstanten.Alle[(Guid) dr["Sprache"]];
				if (Sprache != null && Sprache.ID == (Guid) dr["Sprache"]) this["Sprache"] = Sprache;
			}
			this.AcceptChanges();
		}

		/// <summary>
		/// Neuer Fremdsprachensatz des Artikels; wird erst mit FremdSpracheList.Add in die Tabelle übernommen.
		/// </summary>
		public FremdSpracheItem(DataRow drFremdSprache, ArtikelItem Artikel, KonstantenItemView Sprache) : base(drFremdSprache)
		{
			ParentDALStateItem = Artikel;
			dr["ID"] = Guid.NewGuid();
			dr["ArtikelID"] = Artikel.ID;
			dr["Bezeichnung"] = "";
			dr["Verpackungsmengeeinheit"] = "";
			dr["Verrechnungsmengeeinheit"] = "";
			this["Sprache"] = Sprache;
			this.AcceptChanges();
		}
		#endregion

		#region Felder
		public KonstantenItemView Sprache
		{
			get
			{
				KonstantenItemView Sprache = this["Sprache"] as KonstantenItemView;
				return Sprache == null ? KonstantenItemView.Leer : Sprache;
			}
		}

		/// <summary>
		/// Artikelbezeichnung in der Sprache ("" = die deutsche Bezeichnung gilt).
		/// </summary>
		public string Bezeichnung
		{
			get { return this["Bezeichnung"].ToString(); }
			set { this["Bezeichnung"] = value; }
		}

		/// <summary>
		/// Verpackungsmengeneinheit in der Sprache (Text, 4 Zeichen).
		/// </summary>
		public string VerpackungsmengeEinheit
		{
			get { return this["Verpackungsmengeeinheit"].ToString(); }
			set { this["Verpackungsmengeeinheit"] = value; }
		}

		/// <summary>
		/// Verrechnungsmengeneinheit in der Sprache (Text, 4 Zeichen).
		/// </summary>
		public string VerrechnungsmengeEinheit
		{
			get { return this["Verrechnungsmengeeinheit"].ToString(); }
			set { this["Verrechnungsmengeeinheit"] = value; }
		}
		#endregion
	}
}
