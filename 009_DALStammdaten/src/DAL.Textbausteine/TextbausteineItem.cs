/*
 * Wraps one text-module row. The reading constructor replaces the Guid references in four columns
 * with the matching constant view objects. It then accepts changes, so that swap does not count as
 * an edit. The other constructor fills a still-detached new row with Kennung, Nummer and empty
 * texts. The four constant properties return null while a column still holds a Guid or DBNull.
 */
using System;
using System.Data;
using System.Diagnostics;
using DAL.Common;
using DAL.Konstanten;

namespace DAL.Textbausteine
{
	/// <summary>
	/// Ein Textbaustein (Zeile der Tabelle $TEXTBAUSTEINE$) mit seinen Vorgaben für eine Textposition:
	/// Warengruppe, Umsatzsteuerschlüssel, Erlöskonto und Mengeneinheit.
	/// </summary>
	public class TextbausteineItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// ein gelesener Textbaustein; die Konstanten werden über ihre ID aufgelöst
		/// </summary>
		public TextbausteineItem(DataRow drTextbaustein, DAL.Stammdaten.Konstanten Konstanten) : base(drTextbaustein)
		{
			// The reading constructor expects a row that already belongs to a table.
			Debug.Assert(!this.Detached);
			KonstanteEinsetzen(Konstanten, "Warengruppe");
			KonstanteEinsetzen(Konstanten, "Umsatzsteuerschlüssel");
			KonstanteEinsetzen(Konstanten, "Erlöskonto");
			KonstanteEinsetzen(Konstanten, "Mengeneinheit");
			// Without this, substituting the constants would leave the row marked as modified.
			this.AcceptChanges();
		}

		/// <summary>
		/// ein neuer Textbaustein der Kennung mit der Nummer
		/// </summary>
		public TextbausteineItem(DataRow drTextbaustein, string Kennung, int Nummer) : base(drTextbaustein)
		{
			// A new item must wrap a row that is not yet in a table; it is attached afterwards.
			Debug.Assert(this.Detached);
			this.Kennung = Kennung;
			this.Nummer = Nummer;
			this.Bezeichnung = "";
			this.Text = "";
		}

		private void KonstanteEinsetzen(DAL.Stammdaten.Konstanten Konstanten, string Spalte)
		{
			// Leaves the column untouched when no constants are given or the value is not a Guid,
			// for example DBNull.
			if (Konstanten == null || !(this[Spalte] is Guid)) return;
			KonstantenItemView Konstante = Konstanten.Alle[(Guid)this[Spalte]];
			// An ID not found among all constants keeps its Guid, so the matching property then
			// returns null.
			if (Konstante != null) this[Spalte] = Konstante;
		}
		#endregion

		#region Eigenschaften
		public string Kennung
		{
			get { return this["Kennung"].ToString(); }
			set { this["Kennung"] = value; }
		}

		public int Nummer
		{
			// An empty Nummer reads as 0.
			get { return (this["Nummer"] == DBNull.Value) ? 0 : Convert.ToInt32(this["Nummer"]); }
			set { this["Nummer"] = value; }
		}

		public string Bezeichnung
		{
			get { return this["Bezeichnung"].ToString(); }
			set { this["Bezeichnung"] = value; }
		}

		public string Text
		{
			get { return this["Text"].ToString(); }
			set { this["Text"] = value; }
		}

		public KonstantenItemView Warengruppe
		{
			get { return this["Warengruppe"] as KonstantenItemView; }
			set { this["Warengruppe"] = value; }
		}

		public KonstantenItemView Umsatzsteuerschlüssel
		{
			get { return this["Umsatzsteuerschlüssel"] as KonstantenItemView; }
			set { this["Umsatzsteuerschlüssel"] = value; }
		}

		public KonstantenItemView Erlöskonto
		{
			get { return this["Erlöskonto"] as KonstantenItemView; }
			set { this["Erlöskonto"] = value; }
		}

		public KonstantenItemView Mengeneinheit
		{
			get { return this["Mengeneinheit"] as KonstantenItemView; }
			set { this["Mengeneinheit"] = value; }
		}
		#endregion
	}
}
