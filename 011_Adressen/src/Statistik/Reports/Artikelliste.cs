/*
 * Builds the article list. The constructor reads every article matching the selection into memory
 * in the order the query returns and sets the columns. Print then lays the rows out page by page,
 * with the inherited iIndex as the place to resume. All values are text, so nothing is summed; the
 * list ends with a rule and the row count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Artikel;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Stammdaten;
using DAL.Statistik.Reports.DBAL;

namespace DAL.Statistik.Reports
{
	/// <summary>
	/// Die Artikelliste: die Artikel in den Bereichen der Restriktionen mit Artikelnummer, Warengruppe, Matchcode,
	/// Artikelcode und Bezeichnung, sortiert nach dem Sortierkriterium.
	/// </summary>
	public class Artikelliste : StatistikReport
	{
		#region Membervariablen
		private ArtikellisteReportRestrictions _Kriterien;
		private List<ArtikellisteData> _Daten;
		#endregion

		#region Konstruktoren
		public Artikelliste(FirmenDaten fd, ArtikellisteReportRestrictions Kriterien)
			: base(fd)
		{
			this._Kriterien = Kriterien;
			this._Daten = new List<ArtikellisteData>();

			Überschrift = "Artikelliste vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "";
			Listenbeschreibung = "Sortiert nach: " + Kriterien.Sortierkriterium;

			// Throws InvalidCastException unless fd is a FirmenStammdaten; the sort order comes
			// from the command, not from this class.
			ArtikellisteSQLCommand Command = new ArtikellisteSQLCommand(((FirmenStammdaten)fd).Database.ServerConnection, ((FirmenStammdaten)fd).Tabellennamen, Kriterien);
			IDataReader rdr = Command.ExecuteReader();
			try
			{
				while (rdr.Read())
				{
					ArtikellisteData item = new ArtikellisteData();
					item.Artikelnummer = Convert.ToString(rdr["Artikelnummer"]);
					// Warengruppe is read as text, so Convert.ToString turns NULL into an empty
					// cell instead of throwing.
					item.Warengruppe = Convert.ToString(rdr["Warengruppe"]);
					item.Matchcode = Convert.ToString(rdr["Matchcode"]);
					item.Artikelcode = Convert.ToString(rdr["Artikelcode"]);
					item.Bezeichnung = Convert.ToString(rdr["Bezeichnung"]);
					this._Daten.Add(item);
				}
			}
			finally
			{
				// Closed in finally so a failure while reading still frees the reader.
				rdr.Close();
			}

			Spalten = new Spalte[] {
				new Spalte("Artikel", 20, false, sfRight),
				new Spalte(" ", 2, false, false, sfLeft),
				new Spalte("WGR", 8, false, sfRight),
				new Spalte(" ", 2, false, false, sfLeft),
				new Spalte("Matchcode", 35, false, true, sfLeftTrim),
				new Spalte(" ", 1, false, false, sfLeft),
				new Spalte("Artikelcode", 30, false, true, sfLeftTrim),
				new Spalte(" ", 1, false, false, sfLeft),
				new Spalte("Bezeichnung", 0, true, true, sfLeftTrim)};
		}
		#endregion

		#region Reportmethoden
		protected override bool Print(int Pagenumber)
		{
			float y = Margins.Top;
			if (Pagenumber == 1)
			{
				// Reset on page 1 so each print or preview starts with the first article.
				iIndex = 0;
				y = DrawReportHeader(y);
			}
			y = DrawPageHeader(y);

			for (; iIndex < this._Daten.Count; iIndex++)
			{
				// Room is measured with the standard font height while rows are drawn in the small
				// font; a row that does not fit stays at iIndex for the next page.
				if (y + TextHeight(StandardFont) > Margins.Bottom)
				{
					y = DrawHorizontalLine(y);
					return true;
				}
				ArtikellisteData rec = this._Daten[iIndex];
				object[] Row = new object[] {
					ArtikelnummerConverter.ToView(rec.Artikelnummer), " ", rec.Warengruppe, " ", rec.Matchcode, " ", rec.Artikelcode, " ", rec.Bezeichnung };
				y = DrawItemsLine(Row, SmallFont, y);
			}
			y += 5;
			y = DrawHorizontalLine(y);
			y = DrawTextLine(this._Daten.Count.ToString() + " Sätze gelistet", StandardFont, y);
			return false;
		}
		#endregion
	}
}
