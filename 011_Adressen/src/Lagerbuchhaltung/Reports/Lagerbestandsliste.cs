/*
 * Builds a stock list per article and warehouse. The constructor reads every row of one query into
 * memory, adds up their values and fixes the columns. Print then lays the rows out page by page.
 * The inherited iIndex carries the position from one page to the next and is reset on page 1, so
 * printing must start with page number 1. With MitPreis, two price columns are added and a total
 * line closes the list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Artikel;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Lagerbuchhaltung.Reports.DBAL;

namespace DAL.Lagerbuchhaltung.Reports
{
	/// <summary>
	/// Die Lagerbestandsliste: der Bestand je Artikel und Lager in den Bereichen der Restriktionen (Lager, Warengruppe,
	/// Artikel, Lagerplatz) mit Warengruppe, Lagerplatz und Bezeichnung des Artikels, sortiert nach Artikelnummer und
	/// Lager. MitPreis druckt dazu Einstandspreis und Wert (Bestand * Einstandspreis) und am Ende den Gesamtwert.
	/// </summary>
	public class Lagerbestandsliste : StatistikReport
	{
		#region Membervariablen
		/// <summary>
		/// The selection the list was built from; Print reads MitPreis from it again to decide
		/// whether to draw the total line.
		/// </summary>
		private LagerbestandslisteRestrictions _Kriterien;
		private List<LagerbestandslisteData> _Daten;
		/// <summary>
		/// Sum of Wert over all rows, built while reading; for example, rows with 10 * 2.5 and 4 *
		/// 3 give 37.
		/// </summary>
		private double _Gesamtwert;
		#endregion

		#region Konstruktoren
		public Lagerbestandsliste(FirmenDaten fd, LagerbestandslisteRestrictions Kriterien)
			: base(fd)
		{
			this._Kriterien = Kriterien;
			this._Daten = new List<LagerbestandslisteData>();

			Überschrift = "Lagerbestandsliste vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "";
			Listenbeschreibung = "Lager von " + Kriterien.LagerVon + " bis " + Kriterien.LagerBis
				+ ", Warengruppe von " + Kriterien.WarengruppeVon + " bis " + Kriterien.WarengruppeBis
				+ "\nArtikel von " + ArtikelnummerText(Kriterien.ArtikelVon) + " bis " + ArtikelnummerText(Kriterien.ArtikelBis)
				+ ", Lagerplatz von " + Kriterien.LagerplatzVon + " bis " + Kriterien.LagerplatzBis;

			// The cast to FirmenStammdaten throws InvalidCastException for any other FirmenDaten,
			// so this report needs the company master data type.
			LagerbestandslisteSQLCommand Command = new LagerbestandslisteSQLCommand(((FirmenStammdaten)fd).Database.ServerConnection, ((FirmenStammdaten)fd).Tabellennamen, Kriterien);
			IDataReader rdr = Command.ExecuteReader();
			try
			{
				while (rdr.Read())
				{
					LagerbestandslisteData item = new LagerbestandslisteData();
					item.Artikelnummer = Convert.ToString(rdr["Artikelnummer"]);
					item.Warengruppe = Convert.ToInt32(rdr["Warengruppe"]);
					item.Lagerplatz = Convert.ToString(rdr["Lagerplatz"]);
					item.Lager = Convert.ToInt32(rdr["Lager"]);
					item.Bezeichnung = Convert.ToString(rdr["Bezeichnung"]);
					item.Bestand = Convert.ToDouble(rdr["Bestand"]);
					item.Einstandspreis = Convert.ToDouble(rdr["Einstandspreis"]);
					this._Daten.Add(item);
					this._Gesamtwert += item.Wert;
				}
			}
			finally
			{
				// Closing in finally frees the reader even when a conversion above throws.
				rdr.Close();
			}

			List<Spalte> s = new List<Spalte>(new Spalte[] {
				new Spalte("Artikel", 18, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("WGR", 10, false, sfRight),
				new Spalte(" ", 3, false, sfLeft),
				new Spalte("Lagerplatz", 18, false, sfLeftTrim),
				new Spalte("Lager", 11, false, sfRight),
				new Spalte(" ", 3, false, sfLeft),
				new Spalte("Bezeichnung", 0, true, sfLeftTrim),
				new Spalte("Bestand", 20, false, sfRight)});
			// The nine columns are always present; the price and value columns come only with
			// MitPreis, and Wert is then the last column.
			if (Kriterien.MitPreis)
			{
				s.Add(new Spalte("Einstandspreis", 27, false, sfRight));
				s.Add(new Spalte("Wert", 24, false, sfRight));
			}
			Spalten = s.ToArray();
		}
		#endregion

		#region private Funktionen
		/// <summary>
		/// eine Artikelnummer im DB-Format, wie sie eingegeben wird (lauter Nullen: 0)
		/// </summary>
		private static string ArtikelnummerText(string DBValue)
		{
			// A null number is passed on as empty text; when the view form comes out empty, 0 is
			// shown instead, as the user would type it.
			string View = ArtikelnummerConverter.ToView(DBValue ?? "");
			return View == "" ? "0" : View;
		}
		#endregion

		#region Reportmethoden
		protected override bool Print(int Pagenumber)
		{
			float y = Margins.Top;
			if (Pagenumber == 1)
			{
				// Reset here so a repeated print or preview starts again at the first row.
				iIndex = 0;
				y = DrawReportHeader(y);
			}
			y = DrawPageHeader(y);

			for (; iIndex < this._Daten.Count; iIndex++)
			{
				// Stops before a row that would cross the bottom margin; that row stays at iIndex
				// and is drawn first on the next page.
				if (y + TextHeight(SmallFont) > Margins.Bottom)
				{
					y = DrawHorizontalLine(y);
					return true;
				}
				LagerbestandslisteData rec = this._Daten[iIndex];
				object[] Row = new object[] {
					ArtikelnummerConverter.ToView(rec.Artikelnummer), " ", rec.Warengruppe, " ", rec.Lagerplatz, rec.Lager, " ",
					rec.Bezeichnung, MengenString(rec.Bestand, 2),
					MengenString(rec.Einstandspreis, 2), MengenString(rec.Wert, 2) };
				y = DrawItemsLine(Row, SmallFont, y);
			}

			// Abschluss: Gesamtwert (mit Preis) und Zahl der Sätze
			if (y + TextHeight(StandardFont) * 2 + 10 > Margins.Bottom)
				return true;
			// Reached only when two standard lines plus 10 fit; otherwise the next page draws its
			// header and, with iIndex already equal to Count, only this closing block.
			y += 5;
			y = DrawHorizontalLine(y);
			if (this._Kriterien.MitPreis)
			{
				object[] Summe = new object[Spalten.Length];
				// Only the last cell is filled, so the total stands under the Wert column; the
				// label shares the same y because the result of DrawTextLine is not kept.
				Summe[Spalten.Length - 1] = MengenString(this._Gesamtwert, 2);
				DrawTextLine("Gesamtwert", SmallFont, y);
				y = DrawItemsLine(Summe, SmallFont, y, 3f);
			}
			y = DrawTextLine(this._Daten.Count.ToString() + " Sätze gelistet", StandardFont, y);
			return false;
		}
		#endregion
	}
}
