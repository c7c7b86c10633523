/*
 * Represents one purchase price of an article at a supplier as a DALItemRow. The constructor for a
 * loaded row replaces the Guids stored in Währung and VerrechnungsmengeEinheit with the matching
 * KonstantenItemView from Konstanten.Alle. The constructor for a new row fills defaults from the
 * article and the given supplier and currency. Both constructors use KontakteItemView.KeineAdresse
 * for a null supplier and end with AcceptChanges. The getters use Konstante and Zahl, so
 * unresolved or empty columns read as KonstantenItemView.Leer and 0.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Konstanten;
using DAL.Kontakte;

namespace DAL.Artikel
{
	/// <summary>
	/// Einkaufspreis eines Artikels bei einem Lieferanten (Tabelle $EINKAUFSPREISE$).
	/// </summary>
	public class EinkaufspreisItem : DALItemRow
	{
		/// <summary>
		/// Kept beside the row and returned by the Lieferant property. It is set in both
		/// constructors and is never null.
		/// </summary>
		private KontakteItemView _Lieferant;

		#region Konstruktoren
		/// <summary>
		/// Vorhandener Einkaufspreis; Währung und Verrechnungsmengeneinheit werden über ihre ID aufgelöst.
		/// </summary>
		public EinkaufspreisItem(DataRow drEinkaufspreis, ArtikelItem Artikel, KontakteItemView Lieferant, DAL.Stammdaten.Konstanten Konstanten) : base(drEinkaufspreis)
		{
			ParentDALStateItem = Artikel;
			_Lieferant = Lieferant == null ? KontakteItemView.KeineAdresse : Lieferant;
			// Resolution runs before AcceptChanges, so swapping the Guid for the constant object
			// does not count as an edit.
			KonstanteAuflösen("Währung", Konstanten);
			KonstanteAuflösen("VerrechnungsmengeEinheit", Konstanten);
			this.AcceptChanges();
		}

		/// <summary>
		/// Neuer Einkaufspreis des Artikels beim Lieferanten in der angegebenen Währung; wird erst mit
		/// EinkaufspreiseList.Add in die Tabelle übernommen.
		/// </summary>
		public EinkaufspreisItem(DataRow drEinkaufspreis, ArtikelItem Artikel, KontakteItemView Lieferant, KonstantenItemView Währung) : base(drEinkaufspreis)
		{
			ParentDALStateItem = Artikel;
			_Lieferant = Lieferant == null ? KontakteItemView.KeineAdresse : Lieferant;
			dr["ID"] = Guid.NewGuid();
			dr["ArtikelID"] = Artikel.ID;
			dr["Lieferant"] = _Lieferant.ID;
			dr["Lieferant_Matchcode"] = _Lieferant.MatchCode;
			dr["Lieferant_Artikelnummer"] = "";
			dr["Lieferant_Bezeichnung"] = Artikel.Bezeichnung;
			dr["Produzent"] = "";
			dr["Einkaufspreis"] = 0.0;
			// Both quantity columns start at the article's packaging quantity. For example,
			// Verpackungsmenge 10 gives Verrechnungsmenge 10 and VerrechnungsAMenge 10.
			dr["Verrechnungsmenge"] = Artikel.Verpackungsmenge;
			dr["VerrechnungsAMenge"] = Artikel.Verpackungsmenge;
			// Factors of 1.0 leave prices unscaled until someone sets them.
			dr["Einkaufsfaktor"] = 1.0;
			dr["Verkaufsfaktor"] = 1.0;
			dr["Lieferant_Einkaufspreis"] = 0.0;
			dr["Lieferant_Einstandspreis"] = 0.0;
			dr["Lieferant_Bemerkung"] = "";
			dr["Datum"] = DateTime.Today;
			dr["EAN_Nummer"] = "";
			// A null currency leaves the column unset, and the Währung getter then returns
			// KonstantenItemView.Leer.
			if (Währung != null) this["Währung"] = Währung;
			// An article unit with an empty ID is not copied, so the unit column stays unset.
			if (Artikel.VerpackungsmengeEinheit.ID != Guid.Empty) this["VerrechnungsmengeEinheit"] = Artikel.VerpackungsmengeEinheit;
			this.AcceptChanges();
		}
		#endregion

		#region Hilfsfunktionen
		private void KonstanteAuflösen(string Spalte, DAL.Stammdaten.Konstanten Konstanten)
		{
			// Stops when no constants are given or when the column does not hold a Guid, for
			// example DBNull or an already resolved object.
			if (Konstanten == null || !(dr[Spalte] is Guid)) return;
			Guid ID = (Guid) dr[Spalte];
			KonstantenItemView Konstante = Konstanten.Alle[ID];
			// The column is replaced only when the lookup returns an entry with the same ID.
			// Otherwise the raw Guid stays, and Konstante reads it as Leer.
			if (Konstante != null && Konstante.ID == ID) this[Spalte] = Konstante;
		}

		private KonstantenItemView Konstante(string Spalte)
		{
			// The as cast gives null for a Guid or DBNull, which turns into
			// KonstantenItemView.Leer.
			KonstantenItemView Konstante = this[Spalte] as KonstantenItemView;
			return Konstante == null ? KonstantenItemView.Leer : Konstante;
		}

		private double Zahl(string Spalte)
		{
			object o = this[Spalte];
			return o == DBNull.Value ? 0 : Convert.ToDouble(o);
		}
		#endregion

		#region Felder
		/// <summary>
		/// Lieferant des Preises (KontakteItemView.KeineAdresse für einen allgemeinen Einkaufspreis).
		/// </summary>
		public KontakteItemView Lieferant
		{
			get { return _Lieferant; }
		}

		public string Lieferant_Artikelnummer
		{
			get { return this["Lieferant_Artikelnummer"].ToString(); }
			set { this["Lieferant_Artikelnummer"] = value; }
		}

		public string Lieferant_Bezeichnung
		{
			get { return this["Lieferant_Bezeichnung"].ToString(); }
			set { this["Lieferant_Bezeichnung"] = value; }
		}

		public double Einkaufspreis
		{
			get { return Zahl("Einkaufspreis"); }
			set { this["Einkaufspreis"] = value; }
		}

		public KonstantenItemView Währung
		{
			get { return Konstante("Währung"); }
			set { this["Währung"] = value; }
		}

		public double Verrechnungsmenge
		{
			get { return Zahl("Verrechnungsmenge"); }
			set { this["Verrechnungsmenge"] = value; }
		}

		public KonstantenItemView VerrechnungsmengeEinheit
		{
			get { return Konstante("VerrechnungsmengeEinheit"); }
			set { this["VerrechnungsmengeEinheit"] = value; }
		}

		public double Einkaufsfaktor
		{
			get { return Zahl("Einkaufsfaktor"); }
			set { this["Einkaufsfaktor"] = value; }
		}

		/// <summary>
		/// Datum des Preises.
		/// </summary>
		public DateTime Datum
		{
			// A DBNull date reads as DateTime.MinValue.
			get { return this["Datum"] is DateTime ? (DateTime) this["Datum"] : DateTime.MinValue; }
			set { this["Datum"] = value; }
		}

		/// <summary>
		/// EAN-Nummer des Lieferanten für den Artikel.
		/// </summary>
		public string EAN_Nummer
		{
			get { return this["EAN_Nummer"].ToString(); }
			set { this["EAN_Nummer"] = value; }
		}
		#endregion
	}
}
