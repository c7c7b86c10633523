/*
 * Lays out and prints one document from a `DataSet`. The constructor picks the header row and the
 * positions table, by name or else by position, decides whether price columns are shown, and
 * derives the title. `Print` fills one page per call. Page 1 starts with the letterhead and
 * address block, then the positions continue from the shared index `iIndex`, and finally come the
 * totals and closing text. It returns true while content remains. The helpers `Feld`, `Text` and
 * `Zahl` treat a missing column or `DBNull` as null, "" and 0, so absent fields simply print
 * empty.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using DAL.Artikel;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konfiguration;

namespace DAL.Auftrag.Reports
{
	/// <summary>
	/// Der Druck eines Belegs (Angebot, Auftragsbestätigung, Lieferschein, Rechnung, auch Sammelrechnung) aus dem
	/// DataSet von Kopfzeile.Beleg/SammelBeleg: Tabelle "Kopfzeile" (eine Zeile aus $BELEGE_xx$) und "Positionszeilen"
	/// ($BELEGE_xx_POSITIONEN$ in der Reihenfolge des Belegs). Gedruckt werden Anschrift, Belegangaben (Zusatzinformation:
	/// Bezeichnung und Wert je zwei Zeilen), Überschrift, Kopftext, die Positionen, mit Preis die Summen (netto, Rabatt,
	/// USt je Satz, brutto je Währung), der Zusatztext und die Fußzeile (Einleitungstext).
	/// </summary>
	public class ABRELI : MLReport
	{
		#region Membervariablen
		/// <summary>
		/// The first row of the header table; further rows are ignored.
		/// </summary>
		private DataRow _Kopfzeile;
		private DataTable _Positionen;
		private Belegart _Belegart;
		private Drucker _Drucker;
		private string _ReportEinstellungen;
		private bool _Firmenlogo;
		private string _Firmenbezeichnung;
		private bool _MitPreis;
		/// <summary>
		/// Column layout of the position lines. `Positionszeile` and `Print` address cells by
		/// index: 0 number, 2 article, 3 text, 4 quantity, 6 unit, 7 price, 8 amount.
		/// </summary>
		private Spalte[] _Positionsspalten;
		#endregion

		#region Erzeugen
		public static MLReport Create(FirmenDaten fd, DataSet Beleg, Belegart _Belegart, Drucker _Drucker, string ReportEinstellungen)
		{
			// Same as the full overload, with the company line printed.
			return Create(fd, Beleg, _Belegart, _Drucker, ReportEinstellungen, true);
		}

		public static MLReport Create(FirmenDaten fd, DataSet Beleg, Belegart _Belegart, Drucker _Drucker, string ReportEinstellungen, bool Firmenlogo)
		{
			return new ABRELI(fd, Beleg, _Belegart, _Drucker, ReportEinstellungen, Firmenlogo);
		}

		protected ABRELI(FirmenDaten fd, DataSet Beleg, Belegart _Belegart, Drucker _Drucker, string ReportEinstellungen, bool Firmenlogo)
		{
			// Falls back to the first table when no "Kopfzeile" exists. An empty header table
			// throws `ArgumentException` before anything else is set.
			DataTable kopf = Beleg.Tables.Contains("Kopfzeile") ? Beleg.Tables["Kopfzeile"] : Beleg.Tables[0];
			if (kopf.Rows.Count == 0)
				throw new ArgumentException("Der Beleg ist nicht vorhanden.");
			this._Kopfzeile = kopf.Rows[0];
			// Falls back to the second table, or else to an empty `DataTable`, so a single-table
			// `DataSet` prints the header and totals without positions.
			this._Positionen = Beleg.Tables.Contains("Positionszeilen") ? Beleg.Tables["Positionszeilen"] : (Beleg.Tables.Count > 1 ? Beleg.Tables[1] : new DataTable());
			this._Belegart = _Belegart;
			this._Drucker = _Drucker;
			this._ReportEinstellungen = ReportEinstellungen ?? "";
			this._Firmenlogo = Firmenlogo;
			this._Firmenbezeichnung = fd == null ? "" : fd.Bezeichnung;
			// True only when the column exists and holds the bool true; any other type means no
			// prices.
			this._MitPreis = Feld(this._Kopfzeile, "MitPreis") is bool && (bool)this._Kopfzeile["MitPreis"];

			// ohne Formulartext für die Überschrift: der Name der Belegart vor der Nummer
			Überschrift = Text(this._Kopfzeile, "Überschrift").Trim();
			// A title without any letter, for example "" or "815", is replaced by the document
			// type name plus the number in upper case: `Rechnung` with `Belegnummer` "815" gives
			// "RECHNUNG 815".
			if (!Überschrift.Any(char.IsLetter))
				Überschrift = (Belegname(_Belegart) + " " + Text(this._Kopfzeile, "Belegnummer")).ToUpper();

			// With prices there are nine columns, without them seven. Cells 7 and 8 therefore
			// exist only when `_MitPreis` is true, which `Positionszeile` respects.
			if (this._MitPreis)
				this._Positionsspalten = new Spalte[] {
					new Spalte("Pos", 10, false, sfRight), new Spalte(" ", 3, false, sfLeft),
					new Spalte("Artikel", 25, false, sfLeftTrim), new Spalte("Bezeichnung", 0, true, true, sfLeft),
					new Spalte("Menge", 20, false, sfRight), new Spalte(" ", 2, false, sfLeft), new Spalte("ME", 12, false, sfLeftTrim),
					new Spalte("Preis", 24, false, sfRight), new Spalte("Betrag", 26, false, sfRight) };
			else
				this._Positionsspalten = new Spalte[] {
					new Spalte("Pos", 10, false, sfRight), new Spalte(" ", 3, false, sfLeft),
					new Spalte("Artikel", 25, false, sfLeftTrim), new Spalte("Bezeichnung", 0, true, true, sfLeft),
					new Spalte("Menge", 20, false, sfRight), new Spalte(" ", 2, false, sfLeft), new Spalte("ME", 12, false, sfLeftTrim) };
		}
		#endregion

		#region Eigenschaften
		/// <summary>
		/// die Belegart des Drucks
		/// </summary>
		public Belegart Belegart
		{
			get { return this._Belegart; }
		}

		/// <summary>
		/// der Drucker, für den der Beleg bestimmt ist
		/// </summary>
		public Drucker Drucker
		{
			get { return this._Drucker; }
		}
		#endregion

		#region Reportmethoden
		/// <summary>
		/// `iIndex` carries the next position across calls. It is reset only on page 1, so that a
		/// repeated print starts again from the first position.
		/// </summary>
		protected override bool Print(int Pagenumber)
		{
			float y = Margins.Top;
			if (Pagenumber == 1)
			{
				iIndex = 0;
				y = DrawBelegkopf(y);
			}
			Spalten = this._Positionsspalten;
			y = DrawPageHeader(y);

			for (; iIndex < this._Positionen.Rows.Count; iIndex++)
			{
				// Stops when less than two small lines fit. `iIndex` is left on the undrawn row,
				// so the next page resumes there under a new column header.
				if (y + TextHeight(SmallFont) * 2 > Margins.Bottom)
					return true;
				y = DrawItemsLine(Positionszeile(this._Positionen.Rows[iIndex]), SmallFont, y, 3f);
			}
			// Pushing `iIndex` one past the row count draws the closing rule exactly once. When
			// the totals move to a new page, the loop and this block are skipped there.
			if (iIndex == this._Positionen.Rows.Count)
			{
				y = DrawHorizontalLine(y);
				iIndex++;
			}

			// Summen und Texte am Ende (auf einer neuen Seite, wenn sie nicht mehr passen)
			string[] Summen = this._MitPreis ? Summenzeilen() : new string[0];
			string Schluss = Schlusstext();
			// Estimated height: one line per label/amount pair, one per closing-text line, and two
			// spare lines.
			float Höhe = (Summen.Length / 2 + Schluss.Split('\n').Length + 2) * TextHeight(SmallFont);
			// Breaks to a new page only if the block does not fit and the page already holds more
			// than the block's height. A block taller than a fresh page is printed here rather
			// than requesting pages endlessly.
			if (y + Höhe > Margins.Bottom && y > Margins.Top + Höhe)
				return true;
			// Each pair is one row, with the label under the text column and the amount in the
			// last column. The last pair, the final gross amount, is drawn in bold.
			for (int i = 0; i + 1 < Summen.Length; i += 2)
			{
				object[] Row = new object[this._Positionsspalten.Length];
				Row[3] = Summen[i];
				Row[Row.Length - 1] = Summen[i + 1];
				y = DrawItemsLine(Row, i == Summen.Length - 2 ? SmallFontBold : SmallFont, y);
			}
			if (Schluss != "")
				DrawTextLine(Schluss, SmallFont, y + TextHeight(SmallFont));
			return false;
		}
		#endregion

		#region private Funktionen
		/// <summary>
		/// Briefkopf, Anschrift, Belegangaben, Überschrift und Kopftext
		/// </summary>
		private float DrawBelegkopf(float y)
		{
			// The company name is drawn right-aligned above a rule, only when the logo is
			// requested and a name is known.
			if (this._Firmenlogo && this._Firmenbezeichnung != "")
			{
				y = DrawTextLine(this._Firmenbezeichnung, SmallFontBold, y, sfRight);
				y = DrawHorizontalLine(y) + 6f;
			}

			// links die Anschrift, rechts die Belegangaben
			Spalten = new Spalte[] { new Spalte("", 110, false, sfLeftTrim), new Spalte("", 40, false, sfLeftTrim), new Spalte("", 50, false, sfRight) };
			// `Trim('\n')` drops the empty first or last line that appears when either field is
			// empty.
			string[] Anschrift = (Text(this._Kopfzeile, "Adressbezeichnung") + "\n" + Text(this._Kopfzeile, "Anschrift")).Trim('\n').Split('\n');
			string[] Angaben = Text(this._Kopfzeile, "Zusatzinformation").TrimEnd('\n').Split('\n');
			int Zeilen = Math.Max(Anschrift.Length, (Angaben.Length + 1) / 2);
			for (int i = 0; i < Zeilen; i++)
			{
				object[] Row = new object[] {
					i < Anschrift.Length ? Anschrift[i] : "",
					2 * i < Angaben.Length ? Angaben[2 * i] : "",
					2 * i + 1 < Angaben.Length ? Angaben[2 * i + 1] : "" };
				// The first address line, and rows past the address, use the small font; the
				// remaining address lines use the standard font.
				y = DrawItemsLine(Row, i < Anschrift.Length && i > 0 ? StandardFont : SmallFont, y);
			}
			string Adresse = Text(this._Kopfzeile, "Adresse").Trim();
			if (Adresse != "")
				y = DrawTextLine(Adresse.Replace("\n", ", "), SmallFont, y + 4f);
			string UID = Text(this._Kopfzeile, "UID_NR").Trim();
			if (UID != "")
				y = DrawTextLine("UID: " + UID, SmallFont, y);
			// The block layout is cleared before the title is drawn. `Print` sets the position
			// columns afterwards.
			Spalten = null;

			y = DrawReportHeader(y + 12f);
			string Kopftext = Text(this._Kopfzeile, "Werbetext").Trim();
			if (Kopftext != "")
				y = DrawTextLine(Kopftext, SmallFont, y) + 4f;
			return y;
		}

		/// <summary>
		/// eine Position: Textpositionen (ohne Artikel und Menge) nur mit ihrem Text
		/// </summary>
		private object[] Positionszeile(DataRow Pos)
		{
			double Menge = Zahl(Pos, "Menge");
			string Artikel = Text(Pos, "Artikelnummer").Trim();
			// A row with neither an article number nor a quantity counts as text only and shows
			// just its number and text.
			bool Textposition = Artikel == "" && Menge == 0;
			int nks = Feld(Pos, "Nachkommastellen") is int ? (int)Pos["Nachkommastellen"] : 2;
			object[] Row = new object[this._Positionsspalten.Length];
			Row[0] = Text(Pos, "Positionsnummer");
			Row[2] = Artikel == "" ? "" : ArtikelnummerConverter.ToView(Artikel);
			Row[3] = Text(Pos, "Text").TrimEnd();
			if (!Textposition)
			{
				Row[4] = MengenString(Menge, Math.Max(0, Math.Min(nks, 6)));
				Row[6] = Text(Pos, "Mengeneinheit");
				if (this._MitPreis)
				{
					Row[7] = MengenString(Zahl(Pos, "Preis"), 2);
					Row[8] = MengenString(Zahl(Pos, "Positionspreis"), 2);
				}
			}
			return Row;
		}

		/// <summary>
		/// die Summenzeilen als Paare Bezeichnung, Betrag: Warenwert, Rabatt, netto und USt je Satz, brutto je Währung
		/// </summary>
		private string[] Summenzeilen()
		{
			// `Warenwert` is recomputed here as the sum of `Positionspreis` over all rows; text
			// rows without a price add 0.
			System.Collections.Generic.List<string> s = new System.Collections.Generic.List<string>();
			string Währung = Text(this._Kopfzeile, "Währung").Trim();
			double Warenwert = 0;
			foreach (DataRow Pos in this._Positionen.Rows)
				Warenwert += Zahl(Pos, "Positionspreis");
			s.Add("Warenwert " + Währung);
			s.Add(MengenString(Warenwert, 2));

			double Rabatt = Zahl(this._Kopfzeile, "Auftragsrabatt");
			if (Rabatt != 0)
			{
				string Bezeichnung = Text(this._Kopfzeile, "Rabattbezeichnung").Trim();
				if (Bezeichnung == "")
					Bezeichnung = "Rabatt";
				// A negative `Auftragsrabatt` is a percentage of `Warenwert`, a positive one a
				// fixed amount. Example: `Warenwert` 200 and `Rabatt` -5 give a label with 5 % and
				// the amount -10; `Rabatt` 15 gives the label alone and -15.
				s.Add(Rabatt < 0 ? Bezeichnung + " " + MengenString(-Rabatt, 2) + " %" : Bezeichnung);
				s.Add("-" + MengenString(Rabatt < 0 ? Warenwert * -Rabatt / 100 : Rabatt, 2));
			}

			// Lines alternate net amount and rate, and the tax is computed here: net 100 at rate
			// 20 gives 20. A trailing unpaired line is ignored.
			string[] UST = Text(this._Kopfzeile, "USTPositionen").TrimEnd('\n').Split('\n');
			for (int i = 0; i + 1 < UST.Length; i += 2)
			{
				double Netto = ZahlAusText(UST[i]);
				double Satz = ZahlAusText(UST[i + 1]);
				s.Add("USt " + MengenString(Satz, 2) + " % von " + MengenString(Netto, 2));
				s.Add(MengenString(Netto * Satz / 100, 2));
			}
			string Befreiung = Text(this._Kopfzeile, "USTBefreiungstext").Trim();
			// An empty field splits into one empty line, so `UST.Length` is then 1. In that case,
			// or when the stored `USTBetrag` is 0, one line with the exemption text (or "USt") and
			// the stored amount is added.
			if (UST.Length < 2 || Zahl(this._Kopfzeile, "USTBetrag") == 0)
			{
				s.Add(Befreiung != "" ? Befreiung : "USt");
				s.Add(MengenString(Zahl(this._Kopfzeile, "USTBetrag"), 2));
			}

			string Betragbezeichnung = Text(this._Kopfzeile, "Betragbezeichnung").Trim();
			if (Betragbezeichnung == "")
				Betragbezeichnung = "Gesamtbetrag";
			// Lines alternate currency and amount, giving one gross line per currency. The last
			// one is printed in bold.
			string[] Brutto = Text(this._Kopfzeile, "BruttoAuftragswerte").TrimEnd('\n').Split('\n');
			for (int i = 0; i + 1 < Brutto.Length; i += 2)
			{
				s.Add(Betragbezeichnung + " " + Brutto[i]);
				s.Add(MengenString(ZahlAusText(Brutto[i + 1]), 2));
			}
			return s.ToArray();
		}

		/// <summary>
		/// Zusatztext, Lieferscheine einer Sammelrechnung und Fußzeile
		/// </summary>
		private string Schlusstext()
		{
			string t = "";
			// Non-empty fields are joined in this fixed order, separated by a blank line; if all
			// are empty the result is "" and nothing is drawn.
			foreach (string Feldname in new string[] { "Lieferscheine", "Zusatztext", "Einleitungstext" })
			{
				string s = Text(this._Kopfzeile, Feldname).Trim();
				if (s != "")
					t += (t == "" ? "" : "\n\n") + s;
			}
			return t;
		}

		private static string Belegname(Belegart art)
		{
			switch (art)
			{
				case Belegart.Angebot: return "Angebot";
				case Belegart.Auftragsbestätigung: return "Auftragsbestätigung";
				case Belegart.Lieferschein: return "Lieferschein";
				case Belegart.Rechnung: return "Rechnung";
				case Belegart.Bestellung: return "Bestellung";
				case Belegart.Gutschrift: return "Gutschrift";
				// Any document type not listed is titled "Beleg".
				default: return "Beleg";
			}
		}

		private static object Feld(DataRow Row, string Spalte)
		{
			// Returns null for a missing column or `DBNull`, which is what lets the other helpers
			// default.
			if (!Row.Table.Columns.Contains(Spalte) || Row[Spalte] == DBNull.Value)
				return null;
			return Row[Spalte];
		}

		private static string Text(DataRow Row, string Spalte)
		{
			object o = Feld(Row, Spalte);
			// Carriage returns are removed so the `Split('\n')` calls elsewhere work on CRLF text.
			return o == null ? "" : o.ToString().Replace("\r", "");
		}

		private static double Zahl(DataRow Row, string Spalte)
		{
			object o = Feld(Row, Spalte);
			return o == null ? 0 : Convert.ToDouble(o);
		}

		/// <summary>
		/// eine Zahl aus dem Text der Kopfzeile (so geschrieben, wie double.ToString() sie schreibt)
		/// </summary>
		private static double ZahlAusText(string s)
		{
			double d;
			// The current culture is tried first, then the invariant culture; text that neither
			// can parse gives 0.
			if (double.TryParse(s.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture, out d))
				return d;
			if (double.TryParse(s.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d))
				return d;
			return 0;
		}
		#endregion
	}
}
