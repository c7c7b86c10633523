/*
 * Does for supplier rows what the customer-data wrapper does for customers. The loading
 * constructor swaps stored Guids for KonstantenItemView objects through
 * KundenzusatzdatenItem.Suche. The creating constructor fills a detached row from Standardwerte.
 * Both set the parent and the Lieferant view first and call AcceptChanges last. Unlike the
 * customer version, a constant that cannot be resolved stays in its column as loaded, so its
 * property reads null instead of KonstantenItemView.Leer.
 */
using System;
using System.Data;
using System.Diagnostics;
using DAL.Common;
using DAL.Konstanten;
using DAL.Stammdaten;

namespace DAL.Kontakte
{
	/// <summary>
	/// Data-Access-Layer für die Lieferantendaten einer Adresse (Tabelle $LIEFERANTENZUSATZDATEN$).
	/// </summary>
	public class LieferantenzusatzdatenItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Vorhandene Lieferantendaten; die Konstanten werden über ihre ID aufgelöst.
		/// </summary>
		public LieferantenzusatzdatenItem(DataRow drLieferantendaten, KontakteItem Kontakte, DAL.Stammdaten.Konstanten Konstanten) : base(drLieferantendaten)
		{
			// Same precondition as the customer loading path: an attached row that is neither new
			// nor deleted, checked only in Debug builds.
			Debug.Assert(drLieferantendaten.RowState != DataRowState.Detached);
			Debug.Assert(drLieferantendaten.RowState != DataRowState.Added);
			Debug.Assert(drLieferantendaten.RowState != DataRowState.Deleted);

			ParentDALStateItem = Kontakte;
			Lieferant = new KontakteItemView(Kontakte);
			// Lieferantengruppe takes the place of the customer's Kundengruppe. There are no
			// Verkaufsgebiet, Bankverbindungstext, Rechnungsart or Umsatzsteuerbefreiungstext
			// columns here.
			KonstanteEinsetzen(Konstanten, "Preisliste");
			KonstanteEinsetzen(Konstanten, "Branche");
			KonstanteEinsetzen(Konstanten, "Lieferantengruppe");
			KonstanteEinsetzen(Konstanten, "Versandart");
			KonstanteEinsetzen(Konstanten, "Lieferbedingung");
			KonstanteEinsetzen(Konstanten, "Zahlungsbedingung");
			KonstanteEinsetzen(Konstanten, "Währung");
			KonstanteEinsetzen(Konstanten, "Sprache");
			KonstanteEinsetzen(Konstanten, "Umsatzsteuergruppe");
			KonstanteEinsetzen(Konstanten, "Erlöskontogruppe");
			this.AcceptChanges();
		}

		/// <summary>
		/// Neue Lieferantendaten mit den Standardwerten der Firma.
		/// </summary>
		public LieferantenzusatzdatenItem(DataRow drLieferantendaten, KontakteItem Kontakte, Standardwerte Standardwerte) : base(drLieferantendaten)
		{
			Debug.Assert(drLieferantendaten.RowState == DataRowState.Detached);

			ParentDALStateItem = Kontakte;
			Lieferant = new KontakteItemView(Kontakte);
			this.Preisliste = Standardwerte[KonstantenKennung.Preisliste];
			this.Branche = Standardwerte[KonstantenKennung.Branche];
			this.Lieferantengruppe = Standardwerte[KonstantenKennung.Lieferantengruppe];
			this.Versandart = Standardwerte[KonstantenKennung.Versandart];
			this.Lieferbedingung = Standardwerte[KonstantenKennung.Lieferbedingung];
			// The default comes from ZahlungsbedingungLieferant, not from the customer default
			// Zahlungsbedingung, although the column has the same name.
			this.Zahlungsbedingung = Standardwerte[KonstantenKennung.ZahlungsbedingungLieferant];
			this.Währung = Standardwerte[KonstantenKennung.Währung];
			this.Sprache = Standardwerte[KonstantenKennung.Sprache];
			this.Umsatzsteuergruppe = Standardwerte[KonstantenKennung.Umsatzsteuergruppe];
			this.Erlöskontogruppe = Standardwerte[KonstantenKennung.Erlöskontogruppe];
			this.VerrechnungskontoFIBU = Standardwerte.VerrechnungskontoFIBU;
			// One order form by default.
			this.AnzahlBestellformulare = 1;
			this.Kundennummer = "";
			this.AcceptChanges();
		}
		#endregion

		#region Konstanten
		private void KonstanteEinsetzen(DAL.Stammdaten.Konstanten Konstanten, string Spalte)
		{
			// Only a resolved constant is written back. When Suche returns null, the column keeps
			// its Guid or DBNull and the matching getter's as cast yields null, so callers must
			// handle null for these properties.
			KonstantenItemView Konstante = KundenzusatzdatenItem.Suche(Konstanten, this[Spalte]);
			if (Konstante != null) this[Spalte] = Konstante;
		}

		public KonstantenItemView Preisliste
		{
			get { return this["Preisliste"] as KonstantenItemView; }
			set { this["Preisliste"] = value; }
		}

		public KonstantenItemView Branche
		{
			get { return this["Branche"] as KonstantenItemView; }
			set { this["Branche"] = value; }
		}

		public KonstantenItemView Lieferantengruppe
		{
			get { return this["Lieferantengruppe"] as KonstantenItemView; }
			set { this["Lieferantengruppe"] = value; }
		}

		public KonstantenItemView Versandart
		{
			get { return this["Versandart"] as KonstantenItemView; }
			set { this["Versandart"] = value; }
		}

		public KonstantenItemView Lieferbedingung
		{
			get { return this["Lieferbedingung"] as KonstantenItemView; }
			set { this["Lieferbedingung"] = value; }
		}

		public KonstantenItemView Zahlungsbedingung
		{
			get { return this["Zahlungsbedingung"] as KonstantenItemView; }
			set { this["Zahlungsbedingung"] = value; }
		}

		public KonstantenItemView Währung
		{
			get { return this["Währung"] as KonstantenItemView; }
			set { this["Währung"] = value; }
		}

		public KonstantenItemView Sprache
		{
			get { return this["Sprache"] as KonstantenItemView; }
			set { this["Sprache"] = value; }
		}

		public KonstantenItemView Umsatzsteuergruppe
		{
			get { return this["Umsatzsteuergruppe"] as KonstantenItemView; }
			set { this["Umsatzsteuergruppe"] = value; }
		}

		public KonstantenItemView Erlöskontogruppe
		{
			get { return this["Erlöskontogruppe"] as KonstantenItemView; }
			set { this["Erlöskontogruppe"] = value; }
		}

		/// <summary>
		/// Die Kontengruppe des Lieferanten wählt das Wareneingangskonto des Artikels (Spalte Erlöskontogruppe).
		/// </summary>
		public KonstantenItemView Wareneingangskontogruppe
		{
			get { return this.Erlöskontogruppe; }
			set { this.Erlöskontogruppe = value; }
		}
		#endregion

		#region Lieferant
		public KontakteItemView Lieferant
		{
			// Both constructors store the parent's view in KontaktID. Any other content of that
			// column reads as null.
			get { return this["KontaktID"] as KontakteItemView; }
			set { this["KontaktID"] = value; }
		}
		#endregion

		#region Werte
		public int VerrechnungskontoFIBU
		{
			// Any value that is not a boxed int, DBNull included, reads as 0.
			get { return (this["VerrechnungskontoFIBU"] is int) ? (int) this["VerrechnungskontoFIBU"] : 0; }
			set { this["VerrechnungskontoFIBU"] = value; }
		}

		public int AnzahlBestellformulare
		{
			get { return (this["AnzahlBestellformulare"] is int) ? (int) this["AnzahlBestellformulare"] : 0; }
			set { this["AnzahlBestellformulare"] = value; }
		}

		public string Kundennummer
		{
			// A text column of this row, separate from the Nummer column of the address. DBNull
			// reads as an empty string.
			get { return this["Kundennummer"].ToString(); }
			set { this["Kundennummer"] = value; }
		}
		#endregion
	}
}
