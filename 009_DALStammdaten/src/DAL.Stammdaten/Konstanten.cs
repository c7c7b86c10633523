/*
 * Reads a company's whole constants table once through the data adapter and keeps it in memory.
 * The indexer builds the list for a Kennung on its first request: a filtered copy of that table
 * with only that Kennung's rows, sorted by Nummer, wrapped in a KonstantenViewList. It caches that
 * list, so later requests return the same object. The named properties each forward one
 * KonstantenKennung to the indexer. Nothing rereads the table, so constants changed in the
 * database after construction are not seen.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Konstanten;
using DAL.Konstanten.DBAL;

namespace DAL.Stammdaten
{
	/// <summary>
	/// Alle Konstanten einer Firma, einmal gelesen; dazu die Listen der Konstanten je Kennung (nach Nummer sortiert).
	/// </summary>
	public class Konstanten
	{
		#region Datenfelder
		/// <summary>
		/// alle Konstanten der Konstantentabelle
		/// </summary>
		private DataTable _Konstantentabelle;
		/// <summary>
		/// View list over the full table, built once in the constructor; the property Alle returns
		/// this same instance.
		/// </summary>
		private KonstantenViewList _Alle;
		/// <summary>
		/// Kennung (Text) -> KonstantenViewList der Kennung
		/// </summary>
		private Hashtable _Listen = new Hashtable();
		#endregion

		#region Konstruktoren
		/// <summary>
		/// liest alle Konstanten mit dem DataAdapter
		/// </summary>
		public Konstanten(KonstantenViewDataAdapter da)
		{
			// The only database read of this class; every per-Kennung list is later cut from this
			// table.
			this._Konstantentabelle = da.Fill();
			this._Alle = new KonstantenViewList(this._Konstantentabelle, "Konstanten");
		}
		#endregion

		#region Listen
		/// <summary>
		/// alle Konstanten (nach Kennung und Nummer sortiert)
		/// </summary>
		public KonstantenViewList Alle
		{
			get { return this._Alle; }
		}

		/// <summary>
		/// die Konstanten einer Kennung (nach Nummer sortiert); eine leere Liste, wenn es keine gibt
		/// </summary>
		public KonstantenViewList this[KonstantenKennung Kennung]
		{
			get
			{
				// Translates the enum value into the text stored in the Kennung column; if the
				// lookup yields null, the empty text is used and only rows with an empty Kennung
				// match.
				string KennungText = (string)DAL.Konstanten.Konstanten.Kennung[Kennung];
				if (KennungText == null) KennungText = "";
				// The cache is keyed by that text, not by the enum value, so two enum values with
				// the same text share one list and keep the description of whichever came first.
				KonstantenViewList Liste = (KonstantenViewList)this._Listen[KennungText];
				if (Liste == null)
				{
					// Clone copies only the columns and constraints, so the per-Kennung table
					// starts empty.
					DataTable Tabelle = this._Konstantentabelle.Clone();
					// Single quotes are doubled so a text like O'X stays a literal inside the
					// filter; rows come back sorted by Nummer ascending.
					foreach (DataRow Zeile in this._Konstantentabelle.Select("Kennung = '" + KennungText.Replace("'", "''") + "'", "Nummer"))
						Tabelle.ImportRow(Zeile);
					// ImportRow keeps each row's state, so AcceptChanges marks the copied rows as
					// unchanged.
					Tabelle.AcceptChanges();
					Liste = new KonstantenViewList(Tabelle, Kennung.ToString());
					this._Listen[KennungText] = Liste;
				}
				// A Kennung without rows still gets an empty list, which is cached like any other.
				return Liste;
			}
		}

		public KonstantenViewList Adressart
		{
			get { return this[KonstantenKennung.Adressart]; }
		}

		public KonstantenViewList Werbecode
		{
			get { return this[KonstantenKennung.Werbecode]; }
		}

		public KonstantenViewList Preisliste
		{
			get { return this[KonstantenKennung.Preisliste]; }
		}

		public KonstantenViewList Branche
		{
			get { return this[KonstantenKennung.Branche]; }
		}

		public KonstantenViewList Kundengruppe
		{
			get { return this[KonstantenKennung.Kundengruppe]; }
		}

		public KonstantenViewList Verkaufsgebiet
		{
			get { return this[KonstantenKennung.Verkaufsgebiet]; }
		}

		public KonstantenViewList Lieferantengruppe
		{
			get { return this[KonstantenKennung.Lieferantengruppe]; }
		}

		/// <summary>
		/// The property is named Nationen but reads the Kennung Land.
		/// </summary>
		public KonstantenViewList Nationen
		{
			get { return this[KonstantenKennung.Land]; }
		}

		public KonstantenViewList Auftragsart
		{
			get { return this[KonstantenKennung.Auftragsart]; }
		}

		/// <summary>
		/// The plural property name maps to the singular Kennung Warengruppe.
		/// </summary>
		public KonstantenViewList Warengruppen
		{
			get { return this[KonstantenKennung.Warengruppe]; }
		}

		public KonstantenViewList Mengeneinheit
		{
			get { return this[KonstantenKennung.Mengeneinheit]; }
		}

		public KonstantenViewList Erlöskontogruppe
		{
			get { return this[KonstantenKennung.Erlöskontogruppe]; }
		}

		public KonstantenViewList Umsatzsteuergruppe
		{
			get { return this[KonstantenKennung.Umsatzsteuergruppe]; }
		}

		public KonstantenViewList Umsatzsteuerbefreiungstext
		{
			get { return this[KonstantenKennung.Umsatzsteuerbefreiungstext]; }
		}

		public KonstantenViewList Währung
		{
			get { return this[KonstantenKennung.Währung]; }
		}

		public KonstantenViewList Versandart
		{
			get { return this[KonstantenKennung.Versandart]; }
		}

		public KonstantenViewList Lieferbedingung
		{
			get { return this[KonstantenKennung.Lieferbedingung]; }
		}

		public KonstantenViewList Zahlungsbedingung
		{
			get { return this[KonstantenKennung.Zahlungsbedingung]; }
		}

		public KonstantenViewList Lagernummer
		{
			get { return this[KonstantenKennung.Lagernummer]; }
		}

		public KonstantenViewList Lagerbewegung
		{
			get { return this[KonstantenKennung.Lagerbewegung]; }
		}

		public KonstantenViewList Statistik
		{
			get { return this[KonstantenKennung.Statistik]; }
		}

		public KonstantenViewList Rechnungsart
		{
			get { return this[KonstantenKennung.Rechnungsart]; }
		}
		#endregion
	}
}
