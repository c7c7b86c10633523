/*
 * Represents one price of an article in a price list as a DALItemRow. For a loaded row, the
 * constructor swaps the stored Guids of Preisliste and VerrechnungsmengeEinheit for the matching
 * KonstantenItemView objects. For a new row, it sets today's date, the article's billing quantity
 * and unit, and a price of 0. Both constructors end with AcceptChanges, and the getters fall back
 * to Leer, MinValue or 0 for empty columns.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Konstanten;

namespace DAL.Artikel
{
	/// <summary>
	/// Preis eines Artikels in einer Preisliste (Tabelle $PREISLISTEN$), gültig ab einem Datum.
	/// </summary>
	public class PreislisteItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Vorhandener Preislisteneintrag; Preisliste und Verrechnungsmengeneinheit werden über ihre ID aufgelöst.
		/// </summary>
		public PreislisteItem(DataRow drPreisliste, ArtikelItem Artikel, DAL.Stammdaten.Konstanten Konstanten) : base(drPreisliste)
		{
			ParentDALStateItem = Artikel;
			// Both lookups run before AcceptChanges, so the swapped objects do not count as edits.
			KonstanteAuflösen("Preisliste", Konstanten);
			KonstanteAuflösen("VerrechnungsmengeEinheit", Konstanten);
			this.AcceptChanges();
		}

		/// <summary>
		/// Neuer Preislisteneintrag des Artikels; wird erst mit PreislisteList.Add in die Tabelle übernommen.
		/// </summary>
		public PreislisteItem(DataRow drPreisliste, ArtikelItem Artikel, KonstantenItemView Preisliste) : base(drPreisliste)
		{
			ParentDALStateItem = Artikel;
			dr["ID"] = Guid.NewGuid();
			dr["ArtikelID"] = Artikel.ID;
			// A new entry is valid from today.
			dr["GueltigAb"] = DateTime.Today;
			// For example, an article with Verrechnungsmenge 100 starts its price-list entry at
			// 100.
			dr["Verrechnungsmenge"] = Artikel.Verrechnungsmenge;
			dr["Verkaufspreis"] = 0.0;
			this["Preisliste"] = Preisliste;
			// A unit with an empty ID is not copied, and the getter then returns Leer.
			if (Artikel.VerrechnungsmengeEinheit.ID != Guid.Empty) this["VerrechnungsmengeEinheit"] = Artikel.VerrechnungsmengeEinheit;
			this.AcceptChanges();
		}
		#endregion

		#region Hilfsfunktionen
		private void KonstanteAuflösen(string Spalte, DAL.Stammdaten.Konstanten Konstanten)
		{
			// Only a Guid is looked up. DBNull or an object that is already resolved is left
			// unchanged.
			if (Konstanten == null || !(dr[Spalte] is Guid)) return;
			Guid ID = (Guid) dr[Spalte];
			KonstantenItemView Konstante = Konstanten.Alle[ID];
			// When there is no entry with the same ID, the raw Guid stays in the column.
			if (Konstante != null && Konstante.ID == ID) this[Spalte] = Konstante;
		}

		private KonstantenItemView Konstante(string Spalte)
		{
			// Gives KonstantenItemView.Leer for a Guid, DBNull or null.
			KonstantenItemView Konstante = this[Spalte] as KonstantenItemView;
			return Konstante == null ? KonstantenItemView.Leer : Konstante;
		}
		#endregion

		#region Felder
		/// <summary>
		/// This property has no setter, so the price list can only be set by the constructors.
		/// </summary>
		public KonstantenItemView Preisliste
		{
			get { return Konstante("Preisliste"); }
		}

		public DateTime GueltigAb
		{
			// A DBNull date reads as DateTime.MinValue.
			get { return this["GueltigAb"] is DateTime ? (DateTime) this["GueltigAb"] : DateTime.MinValue; }
			set { this["GueltigAb"] = value; }
		}

		public double Verrechnungsmenge
		{
			get { return this["Verrechnungsmenge"] == DBNull.Value ? 0 : Convert.ToDouble(this["Verrechnungsmenge"]); }
			set { this["Verrechnungsmenge"] = value; }
		}

		public KonstantenItemView VerrechnungsmengeEinheit
		{
			get { return Konstante("VerrechnungsmengeEinheit"); }
			set { this["VerrechnungsmengeEinheit"] = value; }
		}

		public double Verkaufspreis
		{
			get { return this["Verkaufspreis"] == DBNull.Value ? 0 : Convert.ToDouble(this["Verkaufspreis"]); }
			set { this["Verkaufspreis"] = value; }
		}
		#endregion
	}
}
