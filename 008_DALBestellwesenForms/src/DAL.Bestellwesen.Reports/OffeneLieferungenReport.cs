/*
 * Turns the DataTable from OffeneLieferungen.GetOffeneLieferungen into ten-column rows for
 * BestellwesenListe and sets the row count as the closing line. The description repeats the
 * selection ranges and the sort criterion.
 */
using System;
using System.Data;
using DAL.Artikel;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Bestellwesen.Reports
{
	/// <summary>
	/// Liste der offenen Lieferungen: je offene Bestellposition Bestellnummer, Lieferant, Lieferdatum, Artikel,
	/// bestellte und offene Menge.
	/// </summary>
	public class OffeneLieferungenReport : BestellwesenListe
	{
		private DataTable _Daten;

		public OffeneLieferungenReport(FirmenDaten fd, DataTable OffeneLieferungen, OffeneLieferungRestrictions res)
			: base(fd)
		{
			this._Daten = OffeneLieferungen;

			Überschrift = "Offene Bestellungen vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "";
			// The "\n" splits the description into a range line and a sort line.
			Listenbeschreibung = "Lieferant von " + res.LieferantVon + " bis " + res.LieferantBis
				+ ", Lieferdatum von " + res.DatumVon.ToShortDateString() + " bis " + res.DatumBis.ToShortDateString()
				+ ", Bestellung von " + res.AuftragVon + " bis " + res.AuftragBis + "\nSortierung: " + res.Sortierkriterium;

			Spalten = new Spalte[] {
				new Spalte("Bestellung", 20, false, sfRight),
				new Spalte("Lieferant", 18, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Name", 30, false, sfLeftTrim),
				new Spalte("Lief-Datum", 22, false, sfLeft),
				new Spalte("Artikel", 18, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Bezeichnung", 0, true, sfLeftTrim),
				new Spalte("bestellt", 16, false, sfRight),
				new Spalte("offen", 16, false, sfRight)};

			foreach (DataRow r in OffeneLieferungen.Rows)
				this._Zeilen.Add(new object[] {
					r["Verwaltungsnummer"], r["Lieferantennummer"], " ", r["Lieferant"], ((DateTime)r["Lieferdatum"]).ToShortDateString(),
					ArtikelnummerConverter.ToView(r["Artikelnummer"].ToString()), " ", r["Bezeichnung"],
					MengenString(Convert.ToDouble(r["Bestellmenge"]), 2), MengenString(Convert.ToDouble(r["Rückstandsmenge"]), 2) });
			this._Schlusszeile = this._Zeilen.Count.ToString() + " offene Positionen";
		}
	}
}
