/*
 * Parses one line of a fixed-width import file, which the constructor reads from the reader. The
 * Read methods take fields from left to right, and each advances a shared position by the field
 * width. Callers must therefore read the fields in file order and with the widths the export
 * wrote. Items instead splits the whole line by the widths in Lengths. A number or date that fails
 * to parse throws ImportException with this line and the 1-based column.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using DAL.ImportExport.Forms;

namespace DAL.ImportExport
{
	/// <summary>
	/// Eine Zeile einer Importdatei: Felder fester Breite (Lengths je Datenart), von links nach rechts gelesen.
	/// Zahlen rechtsbündig, mit Punkt als Dezimalzeichen; Ja/Nein als J/N; Datum als TT.MM.JJJJ (leer: kein Datum).
	/// </summary>
	public class ImportLine
	{
		#region private Felder
		private string _Line;
		private int _LineNumber;
		private int _Pos = 0;
		private ImportExportItemTyp _ItemTyp;
		#endregion

		/// <summary>Breiten der Felder je Datenart</summary>
		public static readonly SortedList Lengths = new SortedList();

		#region Konstruktoren
		static ImportLine()
		{
			Lengths[ImportExportItemTyp.Konstanten] = new int[] { 15, 4, 100, 4000 };
			Lengths[ImportExportItemTyp.Kontakte] = new int[] { 8, 45, 35, 35, 35, 35, 35, 3, 8, 30, 35, 35, 35, 35, 35, 35, 50, 50, 40, 20, 20, 1, 50, 1, 1, 12000 };
			Lengths[ImportExportItemTyp.Kundendaten] = new int[] { 8, 4, 4, 4, 4, 4, 4, 4, 4, 2, 2, 2, 2, 8, 8, 6, 4, 15, 4, 5, 12, 8, 4, 4, 4, 4, 1, 4, 20, 1, 30, 30, 30 };
			Lengths[ImportExportItemTyp.Lieferantendaten] = new int[] { 8, 4, 4, 4, 4, 4, 4, 4, 6, 4, 2, 10, 4, 4 };
			Lengths[ImportExportItemTyp.Vertreterprovisionen] = new int[] { 8, 8, 4, 4, 20, 10, 10, 13, 13, 13, 13, 13, 5, 5, 5, 5, 5 };
			Lengths[ImportExportItemTyp.Rechnungsanschriften] = new int[] { 8, 8, 35, 35, 35, 35, 35, 35, 3, 8, 30, 15 };
			Lengths[ImportExportItemTyp.Kundeninfo] = new int[] { 8, 8, 10, 11, 4, 11, 11, 8, 4, 20, 1, 5, 5, 4, 4, 4000 };
			Lengths[ImportExportItemTyp.Artikel] = new int[] { 20, 45, 15, 15, 1000, 20, 4, 4, 6, 8, 4, 2, 1, 11, 10, 8, 4, 4, 4, 1, 1, 1, 1, 1, 1, 4, 1, 1, 11, 4, 7, 1, 4, 11, 4, 4, 1, 1, 20, 15, 7, 1, 11, 1, 1, 11, 20, 1, 4, 11, 4000 };
			Lengths[ImportExportItemTyp.Artikelzusatzdaten] = new int[] { 20, 7, 11, 11, 2, 15, 15, 6, 11, 11, 11, 29, 29, 7, 20, 1, 4, 4, 1, 4, 4, 4, 1, 2, 11, 4, 4 };
			Lengths[ImportExportItemTyp.Einkaufspreise] = new int[] { 20, 8, 45, 20, 1000, 30, 11, 4, 7, 4, 7, 7, 7, 12, 12, 50, 10, 15 };
			Lengths[ImportExportItemTyp.Preislisten] = new int[] { 20, 4, 10, 8, 4, 11 };
			Lengths[ImportExportItemTyp.Einkaufskonditionen] = new int[] { 8, 4, 4, 20, 10, 10, 11, 11, 11, 11, 11, 6, 6, 6, 6, 6, 11, 11, 11, 11, 11 };
			Lengths[ImportExportItemTyp.Verkaufskonditionen] = new int[] { 8, 4, 4, 20, 10, 10, 11, 11, 11, 11, 11, 6, 6, 6, 6, 6, 11, 11, 11, 11, 11 };
			Lengths[ImportExportItemTyp.Artikelbatchnummern] = new int[] { 20, 10, 45, 1000, 10 };
			Lengths[ImportExportItemTyp.Artikelstaffelpreise] = new int[] { 20, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11, 11 };
			Lengths[ImportExportItemTyp.Artikelfremdsprachen] = new int[] { 20, 4, 1000, 4, 4 };
			Lengths[ImportExportItemTyp.Textbausteine] = new int[] { 15, 7, 4, 4, 4, 4, 50, 3000 };
			Lengths[ImportExportItemTyp.Aktivitäten] = new int[] { 10, 8, 35, 10, 8, 8, 4, 3000 };
			Lengths[ImportExportItemTyp.Lagermengen] = new int[] { 20, 4, 11, 30 };
			Lengths[ImportExportItemTyp.Lagerbewegungen] = new int[] { 4, 10, 4, 6, 8, 6, 4, 1000, 15, 11, 12, 100, 4, 11, 7, 6, 11, 11, 6, 6, 6, 6, 20, 20, 4, 30, 8, 8, 11, 1 };
			Lengths[ImportExportItemTyp.Stücklängen] = new int[] { 20, 30, 6, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 6, 11, 11 };
		}

		public ImportLine(TextReader sr, ImportExportItemTyp ItemTyp, DAL.Firmendaten.FirmenDaten fd, int LineNumber)
		{
			this._Line = sr.ReadLine();
			this._ItemTyp = ItemTyp;
			this._LineNumber = LineNumber;
		}
		#endregion

		#region Eigenschaften
		/// <summary>die Zeile, wie sie in der Datei steht</summary>
		public string Line
		{
			get { return this._Line; }
		}

		public int LineNumber
		{
			get { return this._LineNumber; }
		}

		/// <summary>die Felder der Zeile in ihrer Breite; der Rest der Zeile im letzten</summary>
		public string[] Items
		{
			get
			{
				// Example with the Konstanten widths 15, 4, 100, 4000 and a 30-character line:
				// fields of 15 and 4 characters, then Min(100, 11) = 11, after which the loop ends
				// with three fields. The last width is never applied, because the final field
				// takes the rest of the line.
				int[] Breiten = (int[])Lengths[this._ItemTyp];
				ArrayList Felder = new ArrayList();
				int Pos = 0;
				for (int i = 0; i < Breiten.Length && Pos < this._Line.Length; i++)
				{
					int Breite = i == Breiten.Length - 1 ? this._Line.Length - Pos : Math.Min(Breiten[i], this._Line.Length - Pos);
					Felder.Add(this._Line.Substring(Pos, Breite));
					Pos += Breite;
				}
				return (string[])Felder.ToArray(typeof(string));
			}
		}
		#endregion

		#region Lesen
		public string ReadStringOhneTrim(int Breite)
		{
			// Past the end of the line the field is empty, and a field cut short is padded, so the
			// result is always Breite characters long. _Pos advances by the full width even beyond
			// the line, so later reads return blanks.
			string Feld = this._Pos >= this._Line.Length ? "" : this._Line.Substring(this._Pos, Math.Min(Breite, this._Line.Length - this._Pos));
			this._Pos += Breite;
			return Feld.PadRight(Breite);
		}

		public string ReadString(int Breite)
		{
			return ReadStringOhneTrim(Breite).Trim();
		}

		public int ReadInteger(int Breite)
		{
			// The column is taken before the read moves _Pos, giving the 1-based start of the
			// field for the message. A blank field yields 0, a value such as -42 parses, and 4,2
			// throws.
			int Spalte = this._Pos + 1;
			string Feld = ReadString(Breite);
			int Wert = 0;
			if (Feld.Length > 0 && !int.TryParse(Feld, NumberStyles.Integer, CultureInfo.InvariantCulture, out Wert))
				throw new ImportException(this, "Ungültige Zahl '" + Feld + "' in Spalte " + Spalte.ToString());
			return Wert;
		}

		public double ReadDouble(int Breite, int Nachkommastellen)
		{
			int Spalte = this._Pos + 1;
			string Feld = ReadString(Breite);
			double Wert = 0;
			// Float style with the invariant culture means a dot as decimal separator and no
			// thousands separator; the result is then rounded, so 3.14159 with 2 places gives
			// 3.14.
			if (Feld.Length > 0 && !double.TryParse(Feld, NumberStyles.Float, CultureInfo.InvariantCulture, out Wert))
				throw new ImportException(this, "Ungültige Zahl '" + Feld + "' in Spalte " + Spalte.ToString());
			return Math.Round(Wert, Nachkommastellen);
		}

		public bool ReadBool()
		{
			// Only an uppercase J counts as true; a blank, N, lowercase j or anything else gives
			// false.
			return ReadString(1) == "J";
		}

		/// <summary>DateTime.MinValue: kein Datum</summary>
		public DateTime ReadDate()
		{
			int Spalte = this._Pos + 1;
			string Feld = ReadString(10);
			DateTime Wert = DateTime.MinValue;
			// A blank field returns DateTime.MinValue, which ImportCommand's indexer turns into
			// NULL. Otherwise the exact pattern dd.MM.yyyy is required, so a day or month without
			// its leading zero throws.
			if (Feld.Length > 0 && !DateTime.TryParseExact(Feld, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out Wert))
				throw new ImportException(this, "Ungültiges Datum '" + Feld + "' in Spalte " + Spalte.ToString());
			return Wert;
		}
		#endregion
	}
}
