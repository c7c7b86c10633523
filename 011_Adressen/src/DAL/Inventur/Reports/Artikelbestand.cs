/*
 * Builds an inventory list for one count date. The constructor turns the selected ranges into the
 * description text, runs one query and reads every matching record into a list before anything is
 * printed, then defines the columns. Print is called once per page: page 1 resets the shared index
 * iIndex and draws the report header. Each later call continues from iIndex and returns true as
 * soon as the next line would cross the bottom margin. In count-list mode the quantity is replaced
 * by a blank line for writing and rows are spaced further apart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.Inventur.DBAL;

namespace DAL.Inventur.Reports
{
	/// <summary>
	/// Der Artikelbestand: die Inventursätze eines Stichtags in den Bereichen mit ihrem Buchbestand am Stichtag, sortiert
	/// nach dem Sortierkriterium. Als Zählliste bleibt die Mengenspalte leer (eine Linie zum Eintragen der gezählten Menge)
	/// und die Zeilen stehen weiter auseinander.
	/// </summary>
	public class Artikelbestand : MLReport
	{
		#region Membervariablen
		/// <summary>
		/// Filled once in the constructor; Print walks it through iIndex across pages.
		/// </summary>
		private List<InventurItemView> _Inventureinträge;
		private bool _Zählliste;
		#endregion

		#region Konstruktoren
		/// <param name="ArtikelnummerVon">Artikelnummer im DB-Format (20 Stellen)</param>
		/// <param name="Zählliste">die Menge nicht drucken, sondern eine Linie zum Eintragen</param>
		public Artikelbestand(FirmenDaten fd, KonstantenItemView LagerVon, KonstantenItemView LagerBis,
			KonstantenItemView WarengruppeVon, KonstantenItemView WarengruppeBis, string LagerplatzVon, string LagerplatzBis,
			string ArtikelnummerVon, string ArtikelnummerBis, DateTime Inventurstichtag, InventurViewListSortColumns SortColumn,
			bool Zählliste)
		{
			this._Zählliste = Zählliste;
			this._Inventureinträge = new List<InventurItemView>();

			Überschrift = (Zählliste ? "Zählliste" : "Artikelbestand") + " vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "Inventurstichtag:";
			Listenbeschreibung = Inventurstichtag.ToLongDateString();
			// A single warehouse is shown with number and name, a range only with its two numbers.
			if (LagerVon == LagerBis)
				Listenbeschreibung += "\nLager: " + LagerVon.Nummer + " " + LagerVon.Bezeichnung;
			else
				Listenbeschreibung += "\nLager von " + LagerVon.Nummer + " bis " + LagerBis.Nummer;
			Listenbeschreibung += "\nLagerplatz von " + LagerplatzVon + " bis " + LagerplatzBis;
			Listenbeschreibung += "\nWarengruppe von " + WarengruppeVon.Nummer + " bis " + WarengruppeBis.Nummer;
			// If the lower article bound converts to an empty display text, the header shows "0"
			// in its place.
			string ArtikelVon = DAL.Artikel.ArtikelnummerConverter.ToView(ArtikelnummerVon);
			Listenbeschreibung += "\nArtikel von " + (ArtikelVon == "" ? "0" : ArtikelVon)
				+ " bis " + DAL.Artikel.ArtikelnummerConverter.ToView(ArtikelnummerBis);

			// alle Sätze des Stichtags (Differenzwert 0)
			InventurlisteSQLCommand Command = new InventurlisteSQLCommand(fd.Database.ServerConnection, fd.Tabellennamen,
				LagerVon.Nummer, LagerBis.Nummer, WarengruppeVon.Nummer, WarengruppeBis.Nummer, LagerplatzVon, LagerplatzBis,
				ArtikelnummerVon, ArtikelnummerBis, Inventurstichtag, 0, SortColumn);
			// The reader is closed in finally, even if building an InventurItemView throws.
			IDataReader rdr = Command.ExecuteReader();
			try
			{
				while (rdr.Read())
					this._Inventureinträge.Add(new InventurItemView(rdr));
			}
			finally
			{
				rdr.Close();
			}

			// The ten columns must stay in the same order as the Row array built in Print.
			Spalten = new Spalte[] {
				new Spalte("WGR", 9, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Lager", 11, false, sfRight),
				new Spalte(" ", 3, false, sfLeft),
				new Spalte("Lagerplatz", 18, false, sfLeftTrim),
				new Spalte("Artikel", 15, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Bezeichnung", 0, true, sfLeftTrim),
				new Spalte("Prod-ID", 18, false, sfLeftTrim),
				new Spalte(Zählliste ? "Gezählte Menge" : "Bestand", 30, false, sfRight)};
		}
		#endregion

		#region Reportmethoden
		protected override bool Print(int Pagenumber)
		{
			float y = Margins.Top;
			// iIndex is reset only on page 1, so a second run (for example a new preview) starts
			// again at the first record.
			if (Pagenumber == 1)
			{
				iIndex = 0;
				y = DrawReportHeader(y);
			}
			y = DrawPageHeader(y);
			y += 4;

			// A count list adds one full small-font line height as spacing to leave room for
			// writing; otherwise rows are 2 units apart.
			float Zeilenabstand = this._Zählliste ? TextHeight(SmallFont) : 2f;
			for (; iIndex < this._Inventureinträge.Count; iIndex++)
			{
				// The check comes before drawing and leaves iIndex on the record that did not fit,
				// so the next page starts with it.
				if (y + TextHeight(SmallFont) + Zeilenabstand > Margins.Bottom)
					return true;
				InventurItemView rec = this._Inventureinträge[iIndex];
				object[] Row = new object[] {
					rec.Warengruppe, " ", rec.Lager, " ", rec.Lagerplatz, rec.Artikelnummer, " ", rec.Bezeichnung, rec.ProduktionsID,
					this._Zählliste ? "______________" : MengenString(rec.Bestand, 2) };
				y = DrawItemsLine(Row, SmallFont, y, Zeilenabstand);
			}

			// Abschluss: Zahl der Sätze und Ende der Liste
			if (y + TextHeight(StandardFont) + TextHeight(SmallFont) + 10 > Margins.Bottom)
				return true;
			// The footer needs room for a standard line, a small line and 10 units. If that room
			// is missing, the next call finds iIndex equal to Count, skips the loop and draws only
			// the footer on the new page.
			y = DrawHorizontalLine(y);
			y = DrawTextLine(this._Inventureinträge.Count.ToString() + " Sätze gelistet", StandardFont, y);
			return DrawReportFooter(y + 2);
		}
		#endregion
	}
}
