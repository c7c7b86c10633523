/*
 * Builds the stock movement list. The constructor loads all matching movements into memory and
 * sets the list columns, and Print lays them out page by page, keeping its place in the inherited
 * iIndex. When Kopfblatt is set, page 1 holds only the report header and a table of the chosen
 * selection, and the rows begin on page 2. Drawing that sheet swaps the shared Spalten for its own
 * four columns and restores the list columns afterwards, so page headers and rows drawn later use
 * the list layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DAL.Artikel;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.Stammdaten;
using DAL.Lagerbuchhaltung.Reports.DBAL;

namespace DAL.Lagerbuchhaltung.Reports
{
	/// <summary>
	/// Die Lagerbewegungsliste: die Lagerbewegungen in den Bereichen der Restriktionen (Satzart, Lager, Artikel, Lagerplatz,
	/// Datum) mit Datum, Satzart, Lager, Artikel, Bezeichnung, Menge, Beleg- und Auftragsnummer und Lagerplatz, sortiert
	/// nach Artikel und Belegdatum. Abgänge (Menge unter 0) stehen nur darin, wenn ihre Menge dem Betrag nach größer als
	/// Abgänge_grösser ist. Mit Kopfblatt ist die erste Seite ein Blatt mit der gewählten Auswahl; die Liste beginnt
	/// dann auf Seite 2.
	/// </summary>
	public class Lagerbewegungsliste : StatistikReport
	{
		#region Membervariablen
		/// <summary>
		/// Kept for Print and the cover sheet, which read Kopfblatt and the ranges from it.
		/// </summary>
		private LagerbewegungslisteRestrictions _Kriterien;
		private List<LagerbewegungslisteData> _Daten;
		/// <summary>
		/// The list layout, held apart so it can be put back into Spalten after the cover sheet has
		/// replaced it.
		/// </summary>
		private Spalte[] _ListenSpalten;
		#endregion

		#region Konstruktoren
		public Lagerbewegungsliste(FirmenDaten fd, LagerbewegungslisteRestrictions Kriterien)
			: base(fd)
		{
			this._Kriterien = Kriterien;
			this._Daten = new List<LagerbewegungslisteData>();

			Überschrift = "Lagerbewegungsliste vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "";
			Listenbeschreibung = "Lagerbewegungen vom " + Kriterien.DatumVon.ToShortDateString() + " bis " + Kriterien.DatumBis.ToShortDateString()
				+ "\nSortiert nach: " + Kriterien.Sortierkriterium;

			// Throws InvalidCastException unless fd is a FirmenStammdaten.
			LagerbewegungslisteSQLCommand Command = new LagerbewegungslisteSQLCommand(((FirmenStammdaten)fd).Database.ServerConnection, ((FirmenStammdaten)fd).Tabellennamen, Kriterien);
			IDataReader rdr = Command.ExecuteReader();
			try
			{
				while (rdr.Read())
				{
					LagerbewegungslisteData item = new LagerbewegungslisteData();
					item.Datum = Convert.ToDateTime(rdr["Datum"]);
					item.Satzart = Convert.ToInt32(rdr["Satzart"]);
					item.SatzartBezeichnung = Convert.ToString(rdr["SatzartBezeichnung"]);
					item.Lager = Convert.ToInt32(rdr["Lager"]);
					item.Artikelnummer = Convert.ToString(rdr["Artikelnummer"]);
					item.Bezeichnung = Convert.ToString(rdr["Bezeichnung"]);
					item.Menge = Convert.ToDouble(rdr["Menge"]);
					item.Belegnummer = Convert.ToInt32(rdr["Belegnummer"]);
					item.Auftragsnummer = Convert.ToInt32(rdr["Auftragsnummer"]);
					item.Lagerplatz = Convert.ToString(rdr["Lagerplatz"]);
					this._Daten.Add(item);
				}
			}
			finally
			{
				// In finally so the reader is closed even when a row fails to convert.
				rdr.Close();
			}

			this._ListenSpalten = new Spalte[] {
				new Spalte("Datum", 19, false, sfLeft),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Satzart", 28, false, sfLeftTrim),
				new Spalte("Lager", 11, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Artikel", 18, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Bezeichnung", 0, true, sfLeftTrim),
				new Spalte("Menge", 18, false, sfRight),
				new Spalte("Beleg", 14, false, sfRight),
				new Spalte("Auftrag", 16, false, sfRight),
				new Spalte(" ", 3, false, sfLeft),
				new Spalte("Lagerplatz", 17, false, sfLeftTrim)};
			Spalten = this._ListenSpalten;
		}
		#endregion

		#region Reportmethoden
		protected override bool Print(int Pagenumber)
		{
			float y = Margins.Top;
			if (Pagenumber == 1)
			{
				// Reset on page 1 so a repeated print starts at the first movement.
				iIndex = 0;
				y = DrawReportHeader(y);
				if (this._Kriterien.Kopfblatt)
				{
					// The cover sheet fills page 1 alone; returning true leaves the page header
					// and the rows for the following page.
					DrawKopfblatt(y);
					return true;
				}
			}
			y = DrawPageHeader(y);

			for (; iIndex < this._Daten.Count; iIndex++)
			{
				// A row that would cross the bottom margin is left at iIndex and drawn first on
				// the next page.
				if (y + TextHeight(SmallFont) > Margins.Bottom)
				{
					y = DrawHorizontalLine(y);
					return true;
				}
				LagerbewegungslisteData rec = this._Daten[iIndex];
				// Belegnummer and Auftragsnummer of 0 print as blank cells; the Satzart text is
				// trimmed, so 3 with an empty name shows as 3.
				object[] Row = new object[] {
					rec.Datum.ToShortDateString(), " ", (rec.Satzart + " " + rec.SatzartBezeichnung).Trim(), rec.Lager, " ",
					ArtikelnummerConverter.ToView(rec.Artikelnummer), " ", rec.Bezeichnung, MengenString(rec.Menge, 2),
					rec.Belegnummer == 0 ? "" : rec.Belegnummer.ToString(), rec.Auftragsnummer == 0 ? "" : rec.Auftragsnummer.ToString(),
					" ", rec.Lagerplatz };
				y = DrawItemsLine(Row, SmallFont, y);
			}
			// The closing block needs one standard line plus 10; if it does not fit, the next page
			// draws only its header and this block, because iIndex already equals Count.
			if (y + TextHeight(StandardFont) + 10 > Margins.Bottom)
				return true;
			y += 5;
			y = DrawHorizontalLine(y);
			y = DrawTextLine(this._Daten.Count.ToString() + " Sätze gelistet", StandardFont, y);
			return false;
		}

		/// <summary>
		/// das Kopfblatt: die gewählte Auswahl, je Zeile Kriterium, von, bis
		/// </summary>
		private void DrawKopfblatt(float y)
		{
			LagerbewegungslisteRestrictions k = this._Kriterien;
			// Replaces the shared columns for the selection table; the assignment at the end of
			// this method must stay, or the rows on the next page would be drawn in these four
			// columns.
			Spalten = new Spalte[] {
				new Spalte("Auswahl", 50, false, sfLeft),
				new Spalte("von", 60, false, sfLeftTrim),
				new Spalte("bis", 60, false, sfLeftTrim),
				new Spalte(" ", 30, false, sfLeft)};
			y = DrawHorizontalLine(y + 10);
			// The column objects themselves are passed as the row, giving the heading line of the
			// table.
			y = DrawItemsLine(Spalten, StandardFont, y);
			y = DrawHorizontalLine(y);
			// A constant that is not chosen is null and prints as an empty cell through
			// KonstanteText.
			y = DrawItemsLine(new object[] { "Satzart", KonstanteText(k.SatzartVon), KonstanteText(k.SatzartBis) }, StandardFont, y, 4f);
			y = DrawItemsLine(new object[] { "Lager", KonstanteText(k.LagerVon), KonstanteText(k.LagerBis) }, StandardFont, y, 4f);
			y = DrawItemsLine(new object[] { "Artikel", k.ArtikelVon, k.ArtikelBis }, StandardFont, y, 4f);
			y = DrawItemsLine(new object[] { "Lagerplatz", k.LagerplatzVon, k.LagerplatzBis }, StandardFont, y, 4f);
			y = DrawItemsLine(new object[] { "Lagerbewegung", k.DatumVon.ToShortDateString(), k.DatumBis.ToShortDateString() }, StandardFont, y, 4f);
			// The threshold is shown with three decimals; this row has no bis value.
			y = DrawItemsLine(new object[] { "Abgänge grösser", MengenString(k.Abgänge_grösser, 3) }, StandardFont, y, 4f);
			y = DrawItemsLine(new object[] { "Sortierung", k.Sortierkriterium }, StandardFont, y, 4f);
			DrawHorizontalLine(y);
			Spalten = this._ListenSpalten;
		}

		/// <summary>
		/// Nummer und Text der Konstante, wie die Auswahlfelder sie zeigen
		/// </summary>
		private static string KonstanteText(KonstantenItemView k)
		{
			// Null when no constant is chosen; it then prints as an empty cell.
			return k == null ? "" : k.ToString();
		}
		#endregion
	}
}
