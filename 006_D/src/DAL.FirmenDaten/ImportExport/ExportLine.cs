using System;
using System.Data;
using System.Globalization;
using System.IO;
using DAL.Konstanten;

namespace DAL.ImportExport
{
	/// <summary>
	/// Eine Zeile einer Exportdatei aus einem Datensatz des Exportskripts: jedes Write schreibt die nächste Spalte
	/// in ein Feld fester Breite, so wie ImportLine es liest. Konstanten und Adressen stehen als ihre Nummer im
	/// Datensatz.
	/// </summary>
	public class ExportLine
	{
		#region private Felder
		private StreamWriter _Writer;
		private DAL.Firmendaten.FirmenDaten _FirmenDaten;
		private IDataReader _Reader;
		private int _Spalte = 0;
		#endregion

		public ExportLine(StreamWriter Writer, DAL.Firmendaten.FirmenDaten fd, IDataReader Reader)
		{
			this._Writer = Writer;
			this._FirmenDaten = fd;
			this._Reader = Reader;
		}

		#region Schreiben
		private object NextValue()
		{
			return this._Reader[this._Spalte++];
		}

		private void WriteFeld(string Feld, int Breite, bool Rechtsbündig)
		{
			Feld = Feld.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
			if (Feld.Length > Breite)
				Feld = Feld.Substring(0, Breite);
			this._Writer.Write(Rechtsbündig ? Feld.PadLeft(Breite) : Feld.PadRight(Breite));
		}

		public void SkipColumn()
		{
			this._Spalte++;
		}

		public void WriteString(int Breite)
		{
			object Wert = NextValue();
			WriteFeld(Wert == DBNull.Value ? "" : Wert.ToString().Trim(), Breite, false);
		}

		/// <summary>der Wert ungekürzt (mit seinen Leerzeichen), links- oder rechtsbündig</summary>
		public void WriteString(int Breite, bool Rechtsbündig, bool Trimmen)
		{
			object Wert = NextValue();
			string Feld = Wert == DBNull.Value ? "" : Wert.ToString();
			WriteFeld(Trimmen ? Feld.Trim() : Feld, Breite, Rechtsbündig);
		}

		public void WriteInteger(int Breite)
		{
			object Wert = NextValue();
			WriteFeld(Wert == DBNull.Value ? "0" : Convert.ToInt64(Wert).ToString(CultureInfo.InvariantCulture), Breite, true);
		}

		public void WriteDouble(int Breite, int Nachkommastellen)
		{
			object Wert = NextValue();
			WriteFeld((Wert == DBNull.Value ? 0.0 : Convert.ToDouble(Wert)).ToString("F" + Nachkommastellen.ToString(), CultureInfo.InvariantCulture), Breite, true);
		}

		public void WriteBool()
		{
			object Wert = NextValue();
			WriteFeld(Wert != DBNull.Value && Convert.ToBoolean(Wert) ? "J" : "N", 1, false);
		}

		public void WriteDate()
		{
			object Wert = NextValue();
			WriteFeld(Wert == DBNull.Value ? "" : Convert.ToDateTime(Wert).ToString("dd.MM.yyyy", CultureInfo.InvariantCulture), 10, false);
		}

		/// <summary>Nummer der Adresse</summary>
		public void WriteKontakt()
		{
			WriteInteger(8);
		}

		/// <summary>Nummer der Konstante (die Spalte hält sie schon, die Kennung steht im Skript)</summary>
		public void WriteKonst(KonstantenKennung Kennung)
		{
			WriteInteger(4);
		}

		public void WriteVerwaltungsID()
		{
			WriteInteger(8);
		}

		public void WriteLn()
		{
			this._Writer.WriteLine();
		}
		#endregion
	}
}
