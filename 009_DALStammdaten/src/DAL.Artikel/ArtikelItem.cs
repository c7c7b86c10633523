/*
 * Wraps one $ARTIKEL$ row in typed properties. The first constructor fills a new article with
 * defaults and, when given, Standardwerte. The second constructor replaces the Guid cells listed
 * in KonstantenSpalten, and the Textbaustein cell, with the matching view objects, then calls
 * AcceptChanges. Getters read through Konstante, Zahl and Schalter, which turn missing or DBNull
 * values into KonstantenItemView.Leer, 0 or false. The Preiscode text is parsed for a price unit
 * and a fixed-price mark.
 */
using System;
using System.Data;
using DAL.Common;
using DAL.Konstanten;
using DAL.Stammdaten;
using DAL.Textbausteine;

namespace DAL.Artikel
{
	/// <summary>
	/// Data-Access-Layer für einen Artikel (Tabelle $ARTIKEL$).
	/// Konstanten (Warengruppe, Mengeneinheiten, Währung, ...) stehen als ID in der Zeile
	/// und werden als KonstantenItemView geliefert.
	/// </summary>
	public class ArtikelItem : DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Neuer Artikel mit der angegebenen Artikelnummer (DB-Format), vorbelegt mit den Standardwerten.
		/// </summary>
		public ArtikelItem(DataRow drArtikel, string Artikelnummer, Standardwerte Standardwerte) : base(drArtikel)
		{
			// Each new article gets its own Guid as key.
			this["ID"] = Guid.NewGuid();
			// Stored unchanged, so the caller must already pass the DB format.
			this.ArtikelnummerDB = Artikelnummer;
			this.MatchCode = "";
			this.Teilenummer = "";
			this.Bezeichnung = "";
			this.Artikelcode = "";
			this.Lagerplatz = "";
			this.Verpackungsmenge = 1;
			this.Verrechnungsmenge = 1;
			// New articles default to two decimal places, a sales price dated today and a
			// discountable, active, stocked article.
			this.Nachkommastellen = 2;
			this.Rabatt = true;
			this.Verkaufspreis = 0;
			this.Verkaufspreisdatum = DateTime.Today;
			this.BN_Verkaufspreis = false;
			this.BN_Einkaufspreis = false;
			this.Einkaufspreis = 0;
			this.EK_Faktor = 1;
			this.Einstandspreis = 0;
			this.Biersteuer = 0;
			this.Batchnummer = 0;
			this.Lagerartikel = true;
			this.Aktiv = true;
			this.Gelöscht = false;
			// Without Standardwerte the five constant columns stay unset, so their getters return
			// KonstantenItemView.Leer unless the row brings values. This constructor calls no
			// AcceptChanges, so all defaults remain pending changes.
			if (Standardwerte != null)
			{
				this.Warengruppe = Standardwerte[KonstantenKennung.Artikelgruppe];
				this.Lager = Standardwerte[KonstantenKennung.Lager];
				this.VerpackungsmengeEinheit = Standardwerte[KonstantenKennung.Mengeneinheit];
				this.VerrechnungsmengeEinheit = Standardwerte[KonstantenKennung.Mengeneinheit];
				this.Währung = Standardwerte[KonstantenKennung.Währung];
			}
		}

		/// <summary>
		/// Vorhandener Artikel; die Konstanten und der Textbaustein werden über ihre ID aufgelöst.
		/// </summary>
		public ArtikelItem(DataRow drArtikel, TextbausteineViewList Textbausteine, DAL.Stammdaten.Konstanten Konstanten) : base(drArtikel)
		{
			// Every column in KonstantenSpalten is resolved, and columns that are missing or not
			// Guid are skipped.
			foreach (string Spalte in KonstantenSpalten) KonstanteAuflösen(Spalte, Konstanten);
			// The Textbaustein cell is only resolved when a list is given, the column exists and
			// it holds a Guid.
			if (Textbausteine != null && dr.Table.Columns.Contains("Textbaustein") && dr["Textbaustein"] is Guid)
			{
				TextbausteineItemView Text = Textbausteine[(Guid) dr["Textbaustein"]];
				// The text is taken only if its ID equals the stored Guid. Otherwise the cell
				// keeps the Guid, and the Text getter returns Standardwerte.KeinText.
				if (Text != null && Text.ID == (Guid) dr["Textbaustein"]) this["Textbaustein"] = Text;
			}
			// Accepting here means swapping IDs for view objects does not count as a user edit.
			this.AcceptChanges();
		}
		#endregion

		#region Hilfsfunktionen
		/// <summary>
		/// Spalten, die eine Konstante (ID aus $KONSTANTEN$) enthalten.
		/// </summary>
		private static readonly string[] KonstantenSpalten = new string[]
			{
				"Warengruppe", "Lager", "VerpackungsmengeEinheit", "VerrechnungsmengeEinheit", "Umsatzsteuerschlüssel",
				"Erlöskonto", "Währung", "Wareneinkaufskontogruppe", "Preiscode"
			};

		/// <summary>
		/// Replaces one Guid cell by the constant from Konstanten.Alle with the same ID. Without a
		/// match the Guid stays in the cell.
		/// </summary>
		private void KonstanteAuflösen(string Spalte, DAL.Stammdaten.Konstanten Konstanten)
		{
			if (Konstanten == null || !dr.Table.Columns.Contains(Spalte) || !(dr[Spalte] is Guid)) return;
			Guid ID = (Guid) dr[Spalte];
			KonstantenItemView Konstante = Konstanten.Alle[ID];
			if (Konstante != null && Konstante.ID == ID) this[Spalte] = Konstante;
		}

		/// <summary>
		/// A cell that still holds a Guid, is DBNull or was set to null yields
		/// KonstantenItemView.Leer, so the constant getters never return null.
		/// </summary>
		private KonstantenItemView Konstante(string Spalte)
		{
			KonstantenItemView Konstante = this[Spalte] as KonstantenItemView;
			return Konstante == null ? KonstantenItemView.Leer : Konstante;
		}

		private double Zahl(string Spalte)
		{
			object o = this[Spalte];
			return o == DBNull.Value ? 0 : Convert.ToDouble(o);
		}

		private bool Schalter(string Spalte)
		{
			object o = this[Spalte];
			// DBNull reads as false, and any other non-bool value makes the cast throw.
			return o == DBNull.Value ? false : (bool) o;
		}
		#endregion

		#region Artikelnummer, Bezeichnungen
		/// <summary>
		/// Artikelnummer im DB-Format (20 Stellen, mit führenden Nullen).
		/// </summary>
		public string ArtikelnummerDB
		{
			get { return this["Artikelnummer"].ToString(); }
			set { this["Artikelnummer"] = value; }
		}

		/// <summary>
		/// Artikelnummer zur Anzeige (ohne führende Nullen).
		/// </summary>
		public string ArtikelnummerView
		{
			// Both getter and setter go through ArtikelnummerConverter, so this property and
			// ArtikelnummerDB always share the Artikelnummer column.
			get { return ArtikelnummerConverter.ToView(ArtikelnummerDB); }
			set { ArtikelnummerDB = ArtikelnummerConverter.ToDBValue(value); }
		}

		public string MatchCode
		{
			get { return this["MatchCode"].ToString(); }
			set { this["MatchCode"] = value; }
		}

		public string Teilenummer
		{
			get { return this["Teilenummer"].ToString(); }
			set { this["Teilenummer"] = value; }
		}

		public string Bezeichnung
		{
			get { return this["Bezeichnung"].ToString(); }
			set { this["Bezeichnung"] = value; }
		}

		/// <summary>
		/// Artikelcode (z.B. Code des Herstellers); wird nicht getrimmt.
		/// </summary>
		public string Artikelcode
		{
			get { return this["Artikelcode"].ToString(); }
			set { this["Artikelcode"] = value; }
		}

		/// <summary>
		/// Textbaustein des Artikels (Standardwerte.KeinText, wenn keiner zugeordnet ist).
		/// </summary>
		public TextbausteineItemView Text
		{
			get
			{
				TextbausteineItemView Text = this["Textbaustein"] as TextbausteineItemView;
				return Text == null ? Standardwerte.KeinText : Text;
			}
			set { this["Textbaustein"] = value; }
		}
		#endregion

		#region Konstanten
		public KonstantenItemView Warengruppe
		{
			get { return Konstante("Warengruppe"); }
			// Stores the view object itself. Setting null makes the getter return
			// KonstantenItemView.Leer.
			set { this["Warengruppe"] = value; }
		}

		public KonstantenItemView Lager
		{
			get { return Konstante("Lager"); }
			set { this["Lager"] = value; }
		}

		public string Lagerplatz
		{
			get { return this["Lagerplatz"].ToString(); }
			set { this["Lagerplatz"] = value; }
		}

		public KonstantenItemView VerpackungsmengeEinheit
		{
			get { return Konstante("VerpackungsmengeEinheit"); }
			set { this["VerpackungsmengeEinheit"] = value; }
		}

		public KonstantenItemView VerrechnungsmengeEinheit
		{
			get { return Konstante("VerrechnungsmengeEinheit"); }
			set { this["VerrechnungsmengeEinheit"] = value; }
		}

		public KonstantenItemView Umsatzsteuerschlüssel
		{
			get { return Konstante("Umsatzsteuerschlüssel"); }
			set { this["Umsatzsteuerschlüssel"] = value; }
		}

		public KonstantenItemView Erlöskonto
		{
			get { return Konstante("Erlöskonto"); }
			set { this["Erlöskonto"] = value; }
		}

		public KonstantenItemView Währung
		{
			get { return Konstante("Währung"); }
			set { this["Währung"] = value; }
		}

		/// <summary>
		/// Wareneinkaufskonten des Artikels (Spalte Wareneinkaufskontogruppe), nach Wareneingangskontogruppe.
		/// </summary>
		public KonstantenItemView Wareneinkaufskonto
		{
			get { return Konstante("Wareneinkaufskontogruppe"); }
			set { this["Wareneinkaufskontogruppe"] = value; }
		}

		public KonstantenItemView Preiscode
		{
			get { return Konstante("Preiscode"); }
			set { this["Preiscode"] = value; }
		}

		/// <summary>
		/// Preiseinheit des Preiscodes: die Zahl am Anfang seines Textes (z.B. "100" = Preis je 100 Stück), sonst 1.
		/// </summary>
		public double PreiscodeVerrechnungsmenge
		{
			get
			{
				// Trim removes leading blanks, so " 100" still starts with a digit.
				string s = Preiscode.Bezeichnung.Trim();
				int i = 0;
				while (i < s.Length && (char.IsDigit(s[i]) || s[i] == ',' || s[i] == '.')) i++;
				double Menge = 0;
				// Examples: "100 Stk" scans "100" and gives 100. "2.5" becomes "2,5", which parses
				// to 2.5. "1.000" becomes "1,000", which de-DE reads as 1. "Stk" has no leading
				// digits and gives 1.
				if (i > 0)
				{
					// A run such as "1,2,3" fails to parse, and the catch sets 0.
					try { Menge = Convert.ToDouble(s.Substring(0, i).Replace('.', ','), new System.Globalization.CultureInfo("de-DE")); }
					catch { Menge = 0; }
				}
				// Zero or a failed parse falls back to 1, so callers can divide by the result.
				return Menge > 0 ? Menge : 1;
			}
		}

		/// <summary>
		/// Der Preiscode kennzeichnet einen Fixpreis (sein Text enthält "F" bzw. "Fix").
		/// </summary>
		public bool PreiscodeFixpreis
		{
			// True whenever the text contains the letter F in either case, for example "100 Fix"
			// or "f".
			get { return Preiscode.Bezeichnung.ToUpper().IndexOf("F") >= 0; }
		}
		#endregion

		#region Mengen und Preise
		public double Verpackungsmenge
		{
			get { return Zahl("Verpackungsmenge"); }
			set { this["Verpackungsmenge"] = value; }
		}

		public double Verrechnungsmenge
		{
			get { return Zahl("Verrechnungsmenge"); }
			set { this["Verrechnungsmenge"] = value; }
		}

		public int Nachkommastellen
		{
			// The cast truncates toward zero, so a stored 2.9 reads as 2.
			get { return (int) Zahl("Nachkommastellen"); }
			set { this["Nachkommastellen"] = value; }
		}

		public double Verkaufspreis
		{
			get { return Zahl("Verkaufspreis"); }
			set { this["Verkaufspreis"] = value; }
		}

		public DateTime Verkaufspreisdatum
		{
			// DBNull or any non-DateTime value reads as DateTime.MinValue.
			get { return this["Verkaufspreisdatum"] is DateTime ? (DateTime) this["Verkaufspreisdatum"] : DateTime.MinValue; }
			set { this["Verkaufspreisdatum"] = value; }
		}

		public double Einkaufspreis
		{
			get { return Zahl("Einkaufspreis"); }
			set { this["Einkaufspreis"] = value; }
		}

		public double EK_Faktor
		{
			get { return Zahl("EK_Faktor"); }
			set { this["EK_Faktor"] = value; }
		}

		public double Einstandspreis
		{
			get { return Zahl("Einstandspreis"); }
			set { this["Einstandspreis"] = value; }
		}

		public double Biersteuer
		{
			get { return Zahl("Biersteuer"); }
			set { this["Biersteuer"] = value; }
		}

		/// <summary>
		/// Verkaufspreis ist ein Bruttopreis.
		/// </summary>
		public bool BN_Verkaufspreis
		{
			get { return Schalter("BN_Verkaufspreis"); }
			set { this["BN_Verkaufspreis"] = value; }
		}

		/// <summary>
		/// Einkaufspreis ist ein Bruttopreis.
		/// </summary>
		public bool BN_Einkaufspreis
		{
			get { return Schalter("BN_Einkaufspreis"); }
			set { this["BN_Einkaufspreis"] = value; }
		}

		/// <summary>
		/// Artikel ist rabattfähig.
		/// </summary>
		public bool Rabatt
		{
			get { return Schalter("Rabatt"); }
			set { this["Rabatt"] = value; }
		}
		#endregion

		#region Kennzeichen
		public bool Lagerartikel
		{
			get { return Schalter("Lagerartikel"); }
			set { this["Lagerartikel"] = value; }
		}

		public int Batchnummer
		{
			// Read through Zahl, so DBNull gives 0 and fractions are truncated.
			get { return (int) Zahl("Batchnummer"); }
			set { this["Batchnummer"] = value; }
		}

		public bool Aktiv
		{
			// DBNull reads as false here, through Schalter.
			get { return Schalter("Aktiv"); }
			set { this["Aktiv"] = value; }
		}

		/// <summary>
		/// Artikel ist gelöscht (der Satz bleibt in der Tabelle).
		/// </summary>
		public bool Gelöscht
		{
			// ArtikelViewDataAdapter leaves out rows with Gelöscht = 1, while NULL reads as false
			// here, matching that list.
			get { return Schalter("Gelöscht"); }
			set { this["Gelöscht"] = value; }
		}
		#endregion
	}
}
