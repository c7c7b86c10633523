using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace DAL.Common.Reports
{
	/// <summary>
	/// Grundklasse der gedruckten Listen: ein PrintDocument, das für jede Seite Print(Seitennummer) der abgeleiteten
	/// Klasse aufruft, bis diese false liefert. Die Klasse zeichnet Kopf, Spaltenüberschriften, Zeilen und Linien.
	/// Koordinaten sind die der Seite (1/100 Zoll); Margins ist der bedruckbare Bereich der aktuellen Seite.
	/// Die Breiten der Spalten (Spalte.Width) sind relative Einheiten: eine Seite ist 200 Einheiten breit; skalierbare
	/// Spalten teilen sich den Rest (je mindestens 20 Einheiten), und gibt es keine, füllen die Spalten die ganze Breite.
	/// </summary>
	public abstract class MLReport : PrintDocument
	{
		#region Schriften und Formate
		public static readonly Font StandardFont = new Font("Arial", 10f);
		public static readonly Font SmallFont = new Font("Arial", 8f);
		public static readonly Font SmallFontBold = new Font("Arial", 8f, FontStyle.Bold);
		private static readonly Font ÜberschriftFont = new Font("Arial", 14f, FontStyle.Bold);
		private static readonly Font KopieFont = new Font("Arial", 12f, FontStyle.Bold);

		public static readonly StringFormat sfLeft = NeuesFormat(StringAlignment.Near, StringTrimming.None);
		public static readonly StringFormat sfRight = NeuesFormat(StringAlignment.Far, StringTrimming.None);
		public static readonly StringFormat sfLeftTrim = NeuesFormat(StringAlignment.Near, StringTrimming.EllipsisCharacter);

		private const float Seitenbreite = 200f;
		private const float MindestbreiteSkalierbar = 20f;
		#endregion

		#region Datenfelder
		private string _Überschrift = "";
		private string _Listenbeschreibung = "";
		private string _ListenbeschreibungText = "";
		private Spalte[] _Spalten;
		private int _PageNumber = 1;
		private RectangleF _Margins;
		private Graphics _Graphics;
		/// <summary>
		/// die Reste der mehrzeiligen Zellen einer am Seitenende abgeschnittenen Zeile (null: keine)
		/// </summary>
		private string[] _Reste;
		private Font _RestFont;
		private bool _KopieAndrucken = false;
		/// <summary>
		/// Print hat die Liste beendet, aber es sind noch Reste einer abgeschnittenen Zeile zu drucken
		/// </summary>
		private bool _NurReste = false;
		/// <summary>
		/// Druck auf dem Drucker unter Mono: Textpositionen in Punkt (s. Schreiben)
		/// </summary>
		private bool _TextInPunkten = false;

		/// <summary>
		/// der Datensatz, bei dem der Druck auf der nächsten Seite weitergeht
		/// </summary>
		protected int iIndex;
		#endregion

		#region Eigenschaften
		/// <summary>
		/// die Überschrift der Liste (erste Zeile des Listenkopfs, auch der Name des Druckauftrags)
		/// </summary>
		public string Überschrift
		{
			get { return this._Überschrift; }
			set
			{
				this._Überschrift = value ?? "";
				this.DocumentName = this._Überschrift;
			}
		}

		/// <summary>
		/// die Beschreibung der Liste im Listenkopf (kann mehrere Zeilen mit \n enthalten)
		/// </summary>
		protected string Listenbeschreibung
		{
			get { return this._Listenbeschreibung; }
			set { this._Listenbeschreibung = value ?? ""; }
		}

		/// <summary>
		/// der Text vor der Listenbeschreibung (z.B. "Inventurstichtag:")
		/// </summary>
		protected string ListenbeschreibungText
		{
			get { return this._ListenbeschreibungText; }
			set { this._ListenbeschreibungText = value ?? ""; }
		}

		/// <summary>
		/// die Spalten der Liste; ihre Bezeichnungen sind die Spaltenüberschriften
		/// </summary>
		protected Spalte[] Spalten
		{
			get { return this._Spalten; }
			set { this._Spalten = value; }
		}

		/// <summary>
		/// die Nummer der Seite, die gerade gedruckt wird (ab 1)
		/// </summary>
		protected int PageNumber
		{
			get { return this._PageNumber; }
		}

		/// <summary>
		/// der bedruckbare Bereich der aktuellen Seite: Top und Bottom sind die Y-Koordinaten seines oberen und unteren Rands
		/// </summary>
		protected RectangleF Margins
		{
			get { return this._Margins; }
		}
		#endregion

		#region Drucken
		/// <summary>
		/// druckt die Seite Pagenumber ab Margins.Top
		/// </summary>
		/// <returns>true, wenn noch eine Seite folgt</returns>
		protected abstract bool Print(int Pagenumber);

		/// <summary>
		/// bereitet den Druck vor; wird zu Beginn jedes Drucks aufgerufen (auch jeder Vorschau)
		/// </summary>
		protected virtual void InitReport()
		{
		}

		/// <summary>
		/// druckt Anzahl Exemplare auf dem Drucker
		/// </summary>
		public void PrintToPrinter(int Anzahl)
		{
			this.PrintToPrinter(Anzahl, false);
		}

		/// <summary>
		/// druckt Anzahl Exemplare auf dem Drucker; mit KopieAndrucken tragen alle außer dem ersten das Wort "Kopie"
		/// </summary>
		public void PrintToPrinter(int Anzahl, bool KopieAndrucken)
		{
			if (Anzahl < 1)
				return;
			PrintController controller = this.PrintController;
			short kopien = this.PrinterSettings.Copies;
			try
			{
				this.PrintController = new StandardPrintController();
				if (KopieAndrucken)
				{
					this.PrinterSettings.Copies = 1;
					this.Print();
					if (Anzahl > 1)
					{
						this._KopieAndrucken = true;
						this.PrinterSettings.Copies = (short)(Anzahl - 1);
						this.Print();
					}
				}
				else
				{
					this.PrinterSettings.Copies = (short)Anzahl;
					this.Print();
				}
			}
			finally
			{
				this._KopieAndrucken = false;
				this.PrinterSettings.Copies = kopien;
				this.PrintController = controller;
			}
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			this._PageNumber = 1;
			this._Reste = null;
			this._NurReste = false;
			this._TextInPunkten = Type.GetType("Mono.Runtime") != null && !this.PrintController.IsPreview;
			this.InitReport();
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			this._Graphics = e.Graphics;
			this._Margins = e.MarginBounds;
			bool weiter;
			if (this._NurReste)
			{
				float y = DrawPageHeader(this._Margins.Top);
				DrawCutItems(this._RestFont, y);
				weiter = this._Reste != null;
			}
			else
				weiter = this.Print(this._PageNumber);
			if (!weiter && this._Reste != null)
			{
				// Reste der letzten Zeile auf einer weiteren Seite
				this._NurReste = true;
				weiter = true;
			}
			if (this._KopieAndrucken)
			{
				float h = TextHeight(KopieFont);
				Schreiben("Kopie", KopieFont, this._Margins.Left, Math.Max(h / 2f, this._Margins.Top - h - 4f), this._Margins.Width, sfRight);
			}
			e.HasMorePages = weiter;
			if (weiter)
				this._PageNumber++;
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint(e);
			this._Graphics = null;
		}
		#endregion

		#region Kopf und Fuß
		/// <summary>
		/// druckt den Listenkopf (erste Seite): Überschrift und Listenbeschreibung
		/// </summary>
		protected virtual float DrawReportHeader(float y)
		{
			float h = TextHeight(ÜberschriftFont);
			Schreiben(this._Überschrift, ÜberschriftFont, this._Margins.Left, y, this._Margins.Width, sfLeftTrim);
			y += h + 4f;

			if (this._ListenbeschreibungText != "" || this._Listenbeschreibung != "")
			{
				float x = this._Margins.Left;
				if (this._ListenbeschreibungText != "")
				{
					Schreiben(this._ListenbeschreibungText, StandardFont, x, y, this._Margins.Width, sfLeft);
					x += this._Graphics.MeasureString(this._ListenbeschreibungText, StandardFont).Width + 8f;
				}
				float breite = Math.Max(1f, this._Margins.Right - x);
				foreach (string zeile in this._Listenbeschreibung.Replace("\r", "").Split('\n'))
				{
					foreach (string teil in Umbrechen(zeile, StandardFont, breite))
					{
						Schreiben(teil, StandardFont, x, y, breite, sfLeft);
						y += TextHeight(StandardFont);
					}
				}
			}
			return y + 6f;
		}

		/// <summary>
		/// druckt die Spaltenüberschriften einer Seite: auf den Folgeseiten die Seitennummer, dann Linie, Überschriften, Linie;
		/// danach die Reste einer auf der vorigen Seite abgeschnittenen Zeile
		/// </summary>
		protected virtual float DrawPageHeader(float y)
		{
			if (this._PageNumber > 1)
				y = DrawPageNumber(y);
			y = DrawHorizontalLine(y);
			if (this._Spalten != null)
			{
				y = DrawItemsLine(this._Spalten, SmallFontBold, y);
				y = DrawHorizontalLine(y);
			}
			if (this._Reste != null)
			{
				float neuesY = DrawCutItems(this._RestFont, y);
				if (neuesY > y)
					y = neuesY + 3f;
			}
			return y;
		}

		/// <summary>
		/// druckt die Zeile mit der Überschrift und der Seitennummer
		/// </summary>
		protected float DrawPageNumber(float y)
		{
			float h = TextHeight(SmallFont);
			Schreiben(this._Überschrift, SmallFont, this._Margins.Left, y, this._Margins.Width, sfLeftTrim);
			Schreiben("Seite " + this._PageNumber.ToString(), SmallFont, this._Margins.Left, y, this._Margins.Width, sfRight);
			return y + h;
		}

		/// <summary>
		/// schließt die Liste mit einer Linie und "Ende der Liste" ab
		/// </summary>
		/// <returns>true, wenn dafür eine weitere Seite nötig ist (Platz oder Reste einer abgeschnittenen Zeile)</returns>
		protected bool DrawReportFooter(float y)
		{
			if (this._Reste != null || y + 4f + TextHeight(SmallFont) > this._Margins.Bottom)
				return true;
			y = DrawHorizontalLine(y);
			DrawTextLine("Ende der Liste", SmallFont, y, sfRight);
			return false;
		}
		#endregion

		#region Zeichnen
		/// <summary>
		/// eine Linie über die ganze Breite
		/// </summary>
		protected float DrawHorizontalLine(float y)
		{
			this._Graphics.DrawLine(Pens.Black, this._Margins.Left, y + 1f, this._Margins.Right, y + 1f);
			return y + 3f;
		}

		/// <summary>
		/// ein Text (auch mehrzeilig) am linken Rand
		/// </summary>
		protected float DrawTextLine(string Text, Font font, float y)
		{
			return DrawTextLine(Text, font, y, sfLeft);
		}

		/// <summary>
		/// ein Text (auch mehrzeilig) über die ganze Breite, ausgerichtet nach dem Format
		/// </summary>
		protected float DrawTextLine(string Text, Font font, float y, StringFormat sf)
		{
			float h = TextHeight(font);
			foreach (string zeile in (Text ?? "").Replace("\r", "").Split('\n'))
			{
				Schreiben(zeile, font, this._Margins.Left, y, this._Margins.Width, sf);
				y += h;
			}
			return y;
		}

		/// <summary>
		/// eine Zeile der Liste: jedes Item in seiner Spalte (ToString(), null bleibt leer)
		/// </summary>
		protected float DrawItemsLine(object[] Items, Font font, float y)
		{
			return DrawItemsLine(Items, font, y, 0f);
		}

		/// <summary>
		/// eine Zeile der Liste: jedes Item in seiner Spalte (ToString(), null bleibt leer). Mehrzeilige Spalten werden
		/// umbrochen; was davon nicht mehr auf die Seite passt, druckt DrawCutItems auf der nächsten Seite.
		/// </summary>
		/// <param name="Zeilenabstand">Abstand unter der Zeile</param>
		/// <returns>die Y-Position unter der Zeile</returns>
		protected float DrawItemsLine(object[] Items, Font font, float y, float Zeilenabstand)
		{
			if (this._Spalten == null || Items == null)
				return y;
			float[] breite = Spaltenbreiten();
			float h = TextHeight(font);
			int anzahl = Math.Min(Items.Length, this._Spalten.Length);

			List<string>[] zellen = new List<string>[anzahl];
			int zeilen = 1;
			for (int i = 0; i < anzahl; i++)
			{
				string text = Items[i] == null ? "" : Items[i].ToString();
				if (this._Spalten[i].MultiLine)
					zellen[i] = Umbrechen(text, font, breite[i]);
				else
					zellen[i] = new List<string>(new string[] { text.Replace("\r", "").Replace("\n", " ") });
				zeilen = Math.Max(zeilen, zellen[i].Count);
			}

			// was passt noch auf die Seite? (mindestens eine Zeile)
			int passend = Math.Max(1, (int)Math.Floor((this._Margins.Bottom - y) / h));
			if (zeilen > passend)
			{
				string[] reste = new string[this._Spalten.Length];
				for (int i = 0; i < anzahl; i++)
					if (zellen[i].Count > passend)
						reste[i] = string.Join("\n", zellen[i].GetRange(passend, zellen[i].Count - passend).ToArray());
				this._Reste = reste;
				this._RestFont = font;
				zeilen = passend;
			}

			float x = this._Margins.Left;
			for (int i = 0; i < anzahl; i++)
			{
				for (int z = 0; z < zellen[i].Count && z < zeilen; z++)
					if (zellen[i][z] != "")
						Schreiben(zellen[i][z], font, x, y + z * h, breite[i], this._Spalten[i].StringFormat ?? sfLeft);
				x += breite[i];
			}
			return y + zeilen * h + Zeilenabstand;
		}

		/// <summary>
		/// druckt die Reste der mehrzeiligen Zellen einer am Ende der vorigen Seite abgeschnittenen Zeile
		/// </summary>
		/// <returns>die Y-Position darunter; y, wenn es nichts zu drucken gab</returns>
		protected float DrawCutItems(Font font, float y)
		{
			if (this._Reste == null)
				return y;
			string[] reste = this._Reste;
			this._Reste = null;
			return DrawItemsLine(reste, font, y);
		}

		/// <summary>
		/// die Höhe einer Textzeile in der Schrift
		/// </summary>
		protected float TextHeight(Font font)
		{
			return this._Graphics != null ? font.GetHeight(this._Graphics) : font.GetHeight(100f);
		}

		/// <summary>
		/// eine Menge oder ein Betrag mit Tausenderpunkten und Nachkommastellen
		/// </summary>
		protected string MengenString(double Wert, int Nachkommastellen)
		{
			return Wert.ToString("N" + Nachkommastellen.ToString());
		}
		#endregion

		#region private Funktionen
		private static StringFormat NeuesFormat(StringAlignment Ausrichtung, StringTrimming Kürzen)
		{
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			sf.Alignment = Ausrichtung;
			sf.LineAlignment = StringAlignment.Far;
			sf.Trimming = Kürzen;
			return sf;
		}

		/// <summary>
		/// ein Text in einer Zeile ab y mit der Höhe der Schrift, Breite und Ausrichtung nach dem Format; was nicht in die
		/// Breite passt, wird abgeschnitten. Das Rechteck reicht eine halbe Zeile höher und der Text steht unten darin, damit
		/// die Punkte großer Umlaute nicht abgeschnitten werden. Beim Druck auf dem Drucker vergrößert Mono (libgdiplus)
		/// Texte um 100/72 (Punkt statt 1/100 Zoll wie bei Linien): dort werden Rechteck und Schrift umgerechnet und nicht
		/// beschnitten.
		/// </summary>
		private void Schreiben(string Inhalt, Font font, float x, float y, float Breite, StringFormat sf)
		{
			float h = TextHeight(font);
			while (Inhalt.Length > 1 && Textbreite(Inhalt, font) > Breite)
				Inhalt = Inhalt.Substring(0, Inhalt.Length - 1);
			sf = (StringFormat)sf.Clone();
			sf.LineAlignment = StringAlignment.Far;
			sf.FormatFlags |= StringFormatFlags.NoClip;
			RectangleF r = new RectangleF(x, y - h / 2f, Breite, h * 1.5f);
			if (!this._TextInPunkten)
			{
				this._Graphics.DrawString(Inhalt, font, Brushes.Black, r, sf);
				return;
			}
			using (Font Druckschrift = new Font(font.FontFamily, font.SizeInPoints * 0.72f, font.Style, GraphicsUnit.Point))
				this._Graphics.DrawString(Inhalt, Druckschrift, Brushes.Black, new RectangleF(r.X * 0.72f, r.Y * 0.72f, r.Width * 0.72f, r.Height * 0.72f), sf);
		}

		/// <summary>
		/// die Breiten der Spalten auf der Seite
		/// </summary>
		private float[] Spaltenbreiten()
		{
			float fest = 0f;
			int skalierbar = 0;
			foreach (Spalte s in this._Spalten)
			{
				if (s.Scaleable) skalierbar++;
				else fest += s.Width;
			}
			float einheiten = skalierbar == 0 ? fest : Math.Max(Seitenbreite, fest + skalierbar * MindestbreiteSkalierbar);
			float einheit = einheiten > 0f ? this._Margins.Width / einheiten : 0f;
			float rest = skalierbar == 0 ? 0f : (einheiten - fest) / skalierbar;

			float[] breite = new float[this._Spalten.Length];
			for (int i = 0; i < breite.Length; i++)
				breite[i] = (this._Spalten[i].Scaleable ? rest : this._Spalten[i].Width) * einheit;
			return breite;
		}

		/// <summary>
		/// bricht einen Text in Zeilen um, die in die Breite passen (an Leerzeichen, zu lange Wörter zeichenweise)
		/// </summary>
		private List<string> Umbrechen(string Text, Font font, float Breite)
		{
			List<string> zeilen = new List<string>();
			foreach (string absatz in (Text ?? "").Replace("\r", "").Split('\n'))
			{
				string zeile = "";
				foreach (string wort in absatz.Split(' '))
				{
					string neu = zeile == "" ? wort : zeile + " " + wort;
					if (zeile != "" && Textbreite(neu, font) > Breite)
					{
						zeilen.Add(zeile);
						neu = wort;
					}
					// ein Wort, das allein nicht in die Breite passt, zeichenweise teilen
					while (neu.Length > 1 && Textbreite(neu, font) > Breite)
					{
						int n = neu.Length - 1;
						while (n > 1 && Textbreite(neu.Substring(0, n), font) > Breite)
							n--;
						zeilen.Add(neu.Substring(0, n));
						neu = neu.Substring(n);
					}
					zeile = neu;
				}
				zeilen.Add(zeile);
			}
			return zeilen;
		}

		private float Textbreite(string Text, Font font)
		{
			return this._Graphics.MeasureString(Text, font, PointF.Empty, sfLeft).Width;
		}
		#endregion
	}
}
