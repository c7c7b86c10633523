/*
 * Wraps one customer-data row and puts object views in place of raw key columns. The constant
 * columns end up holding KonstantenItemView objects and the contact columns KontakteItemView
 * objects, so each typed getter only casts the stored value. The loading constructor expects a row
 * already in a table and resolves each stored Guid through Suche and the Konstanten collection.
 * The creating constructor expects a detached row and fills it from Standardwerte and fixed
 * defaults. Both constructors set the parent and the Kunde view first and call AcceptChanges last.
 * Suche is also called from LieferantenzusatzdatenItem.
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
	/// Data-Access-Layer für die Kundendaten einer Adresse (Tabelle $KUNDENZUSATZDATEN$).
	/// </summary>
	public class KundenzusatzdatenItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Vorhandene Kundendaten; die Konstanten werden über ihre ID aufgelöst.
		/// </summary>
		public KundenzusatzdatenItem(DataRow drKundendaten, KontakteItem Kontakte, KontakteItemView Vertreter1, KontakteItemView Vertreter2, DAL.Stammdaten.Konstanten Konstanten) : base(drKundendaten)
		{
			// Loading path only: the row must belong to a table and be neither new nor deleted.
			// These asserts run only in Debug builds, so a release build carries on with such a
			// row.
			Debug.Assert(drKundendaten.RowState != DataRowState.Detached);
			Debug.Assert(drKundendaten.RowState != DataRowState.Added);
			Debug.Assert(drKundendaten.RowState != DataRowState.Deleted);

			// Kunde wraps the same KontakteItem that is set as parent, so the KontaktID column
			// holds a view of that item rather than the loaded Guid.
			ParentDALStateItem = Kontakte;
			Kunde = new KontakteItemView(Kontakte);
			// A null argument, or one whose ID is Guid.Empty, leaves the Vertreter column as
			// loaded. The getter then returns KontakteItemView.KeineAdresse, unless that column
			// already holds a view.
			if (Vertreter1 != null && Vertreter1.ID != Guid.Empty) this.Vertreter1 = Vertreter1;
			if (Vertreter2 != null && Vertreter2.ID != Guid.Empty) this.Vertreter2 = Vertreter2;
			// Each call turns one Guid column into its constant view. The column names here must
			// match the ones the properties below read, because both use the same slots.
			KonstanteEinsetzen(Konstanten, "Preisliste");
			KonstanteEinsetzen(Konstanten, "Branche");
			KonstanteEinsetzen(Konstanten, "Kundengruppe");
			KonstanteEinsetzen(Konstanten, "Verkaufsgebiet");
			KonstanteEinsetzen(Konstanten, "Versandart");
			KonstanteEinsetzen(Konstanten, "Lieferbedingung");
			KonstanteEinsetzen(Konstanten, "Zahlungsbedingung");
			KonstanteEinsetzen(Konstanten, "Währung");
			KonstanteEinsetzen(Konstanten, "Sprache");
			KonstanteEinsetzen(Konstanten, "Bankverbindungstext");
			KonstanteEinsetzen(Konstanten, "Rechnungsart");
			KonstanteEinsetzen(Konstanten, "Erlöskontogruppe");
			KonstanteEinsetzen(Konstanten, "Umsatzsteuergruppe");
			KonstanteEinsetzen(Konstanten, "Umsatzsteuerbefreiungstext");
			// Comes after every replacement, so it covers all columns written above.
			this.AcceptChanges();
		}

		/// <summary>
		/// Neue Kundendaten mit den Standardwerten der Firma.
		/// </summary>
		public KundenzusatzdatenItem(DataRow drKundendaten, KontakteItem Kontakte, Standardwerte Standardwerte, Konfigurationen Konfigurationen) : base(drKundendaten)
		{
			// Creating path: the row must still be detached, the reverse of the loading
			// constructor's checks.
			Debug.Assert(drKundendaten.RowState == DataRowState.Detached);

			ParentDALStateItem = Kontakte;
			Kunde = new KontakteItemView(Kontakte);
			// Each default comes from Standardwerte by its KonstantenKennung and is stored as a
			// view directly, with no Guid lookup as in the loading path.
			this.Preisliste = Standardwerte[KonstantenKennung.Preisliste];
			this.Branche = Standardwerte[KonstantenKennung.Branche];
			this.Kundengruppe = Standardwerte[KonstantenKennung.Kundengruppe];
			this.Verkaufsgebiet = Standardwerte[KonstantenKennung.Verkaufsgebiet];
			this.Versandart = Standardwerte[KonstantenKennung.Versandart];
			this.Lieferbedingung = Standardwerte[KonstantenKennung.Lieferbedingung];
			this.Zahlungsbedingung = Standardwerte[KonstantenKennung.Zahlungsbedingung];
			this.Währung = Standardwerte[KonstantenKennung.Währung];
			this.Sprache = Standardwerte[KonstantenKennung.Sprache];
			this.Bankverbindungstext = Standardwerte[KonstantenKennung.Bankverbindungstext];
			this.Rechnungsart = Standardwerte[KonstantenKennung.Rechnungsart];
			this.Erlöskontogruppe = Standardwerte[KonstantenKennung.Erlöskontogruppe];
			this.Umsatzsteuergruppe = Standardwerte[KonstantenKennung.Umsatzsteuergruppe];
			this.Umsatzsteuerbefreiungstext = Standardwerte[KonstantenKennung.Umsatzsteuerbefreiungstext];
			// Document counts start at 1. Numbers start at 0 and texts as empty strings, so the
			// getters read defined values on a new row.
			this.Anzahl_Rechnungen = 1;
			this.Anzahl_Auftragsbest = 1;
			this.Anzahl_Lieferscheine = 1;
			this.Anzahl_Angebote = 1;
			this.VerrechnungskontoFIBU = Standardwerte.VerrechnungskontoFIBU;
			this.BLZ = 0;
			this.Kreditlimit = 0;
			this.HogastMNR = 0;
			this.UID_NR = "";
			this.Konto = "";
			this.HogastGLN = "";
			this.FASteuernummer = "";
			this.Abgabenkonto = "";
			this.Vollmacht = "";
			this.Pfandberechnen = false;
			this.BN_Preis = false;
			// Vertreter1 and Vertreter2 are not set on a new row. Their getters fall back to
			// KontakteItemView.KeineAdresse for anything that is not a view.
			this.AcceptChanges();
		}
		#endregion

		#region Konstanten
		/// <summary>
		/// Legt die Konstante mit der ID aus der Spalte als Sicht in die Spalte, damit die Eigenschaft sie liefert;
		/// eine leere Spalte oder eine ID ohne Konstante liefert KonstantenItemView.Leer.
		/// </summary>
		private void KonstanteEinsetzen(DAL.Stammdaten.Konstanten Konstanten, string Spalte)
		{
			// The ?? fallback means a loaded column never keeps a null result. Whenever Suche
			// returns null, the column gets KonstantenItemView.Leer. For example, an empty Branche
			// column makes Suche return null, so the Branche property returns Leer instead of
			// null.
			this[Spalte] = Suche(Konstanten, this[Spalte]) ?? KonstantenItemView.Leer;
		}

		/// <summary>
		/// Die Konstante mit der angegebenen ID (null, wenn es sie nicht gibt).
		/// </summary>
		internal static KonstantenItemView Suche(DAL.Stammdaten.Konstanten Konstanten, object ID)
		{
			// Returns null when the collection is missing, when the value is not a Guid (DBNull,
			// for instance) or when the Guid is empty. Otherwise it returns whatever
			// Konstanten.Alle yields for that key.
			if (Konstanten == null || !(ID is Guid) || (Guid) ID == Guid.Empty) return null;
			return Konstanten.Alle[(Guid) ID];
		}

		public KonstantenItemView Preisliste
		{
			// The as cast gives null for anything other than a KonstantenItemView, so a raw Guid
			// left in the column reads as null.
			get { return this["Preisliste"] as KonstantenItemView; }
			set { this["Preisliste"] = value; }
		}

		public KonstantenItemView Branche
		{
			get { return this["Branche"] as KonstantenItemView; }
			set { this["Branche"] = value; }
		}

		public KonstantenItemView Kundengruppe
		{
			get { return this["Kundengruppe"] as KonstantenItemView; }
			set { this["Kundengruppe"] = value; }
		}

		public KonstantenItemView Verkaufsgebiet
		{
			get { return this["Verkaufsgebiet"] as KonstantenItemView; }
			set { this["Verkaufsgebiet"] = value; }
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

		public KonstantenItemView Bankverbindungstext
		{
			get { return this["Bankverbindungstext"] as KonstantenItemView; }
			set { this["Bankverbindungstext"] = value; }
		}

		public KonstantenItemView Rechnungsart
		{
			get { return this["Rechnungsart"] as KonstantenItemView; }
			set { this["Rechnungsart"] = value; }
		}

		public KonstantenItemView Erlöskontogruppe
		{
			get { return this["Erlöskontogruppe"] as KonstantenItemView; }
			set { this["Erlöskontogruppe"] = value; }
		}

		public KonstantenItemView Umsatzsteuergruppe
		{
			get { return this["Umsatzsteuergruppe"] as KonstantenItemView; }
			set { this["Umsatzsteuergruppe"] = value; }
		}

		public KonstantenItemView Umsatzsteuerbefreiungstext
		{
			get { return this["Umsatzsteuerbefreiungstext"] as KonstantenItemView; }
			set { this["Umsatzsteuerbefreiungstext"] = value; }
		}
		#endregion

		#region Adressen
		public KontakteItemView Kunde
		{
			// Both constructors put the parent's view into KontaktID. Any other content of that
			// column reads as null.
			get { return this["KontaktID"] as KontakteItemView; }
			set { this["KontaktID"] = value; }
		}

		public KontakteItemView Vertreter1
		{
			get { return (this["Vertreter1ID"] as KontakteItemView) ?? KontakteItemView.KeineAdresse; }
			// The setter stores null for a null view or one with Guid.Empty, and the getter turns
			// that null into KeineAdresse. So writing an empty view and reading it back yields
			// KeineAdresse, not the view that was passed.
			set { this["Vertreter1ID"] = (value == null || value.ID == Guid.Empty) ? null : value; }
		}

		public KontakteItemView Vertreter2
		{
			get { return (this["Vertreter2ID"] as KontakteItemView) ?? KontakteItemView.KeineAdresse; }
			set { this["Vertreter2ID"] = (value == null || value.ID == Guid.Empty) ? null : value; }
		}
		#endregion

		#region Werte
		public int Anzahl_Rechnungen
		{
			// The type test matches only int, so DBNull, and also a boxed short or long, read as
			// 0.
			get { return (this["Anzahl_Rechnungen"] is int) ? (int) this["Anzahl_Rechnungen"] : 0; }
			set { this["Anzahl_Rechnungen"] = value; }
		}

		public int Anzahl_Auftragsbest
		{
			get { return (this["Anzahl_Auftragsbest"] is int) ? (int) this["Anzahl_Auftragsbest"] : 0; }
			set { this["Anzahl_Auftragsbest"] = value; }
		}

		public int Anzahl_Lieferscheine
		{
			get { return (this["Anzahl_Lieferscheine"] is int) ? (int) this["Anzahl_Lieferscheine"] : 0; }
			set { this["Anzahl_Lieferscheine"] = value; }
		}

		public int Anzahl_Angebote
		{
			get { return (this["Anzahl_Angebote"] is int) ? (int) this["Anzahl_Angebote"] : 0; }
			set { this["Anzahl_Angebote"] = value; }
		}

		public int VerrechnungskontoFIBU
		{
			get { return (this["VerrechnungskontoFIBU"] is int) ? (int) this["VerrechnungskontoFIBU"] : 0; }
			set { this["VerrechnungskontoFIBU"] = value; }
		}

		public int BLZ
		{
			get { return (this["BLZ"] is int) ? (int) this["BLZ"] : 0; }
			set { this["BLZ"] = value; }
		}

		public int Kreditlimit
		{
			get { return (this["Kreditlimit"] is int) ? (int) this["Kreditlimit"] : 0; }
			set { this["Kreditlimit"] = value; }
		}

		public int HogastMNR
		{
			get { return (this["HogastMNR"] is int) ? (int) this["HogastMNR"] : 0; }
			set { this["HogastMNR"] = value; }
		}

		public string UID_NR
		{
			get { return this["UID_NR"].ToString(); }
			set { this["UID_NR"] = value; }
		}

		public string Konto
		{
			get { return this["Konto"].ToString(); }
			set { this["Konto"] = value; }
		}

		public string HogastGLN
		{
			get { return this["HogastGLN"].ToString(); }
			set { this["HogastGLN"] = value; }
		}

		public string FASteuernummer
		{
			get { return this["FASteuernummer"].ToString(); }
			set { this["FASteuernummer"] = value; }
		}

		public string Abgabenkonto
		{
			get { return this["Abgabenkonto"].ToString(); }
			set { this["Abgabenkonto"] = value; }
		}

		public string Vollmacht
		{
			get { return this["Vollmacht"].ToString(); }
			set { this["Vollmacht"] = value; }
		}

		public bool Pfandberechnen
		{
			get { return (this["Pfandberechnen"] is bool) ? (bool) this["Pfandberechnen"] : false; }
			set { this["Pfandberechnen"] = value; }
		}

		public bool BN_Preis
		{
			get { return (this["BN_Preis"] is bool) ? (bool) this["BN_Preis"] : false; }
			set { this["BN_Preis"] = value; }
		}
		#endregion
	}
}
