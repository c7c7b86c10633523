/*
 * Lists orders that have already been created, all in the nine columns defined below. Each order
 * gets one header row, followed by one row per position. No closing line is set, so the base
 * class's printing stops after the last row.
 */
using System;
using DAL.Auftrag;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Bestellwesen.Reports
{
	/// <summary>
	/// Liste der erzeugten Bestellungen: je Bestellung Nummer und Lieferant, darunter ihre Positionen mit Artikel,
	/// Menge und Preis, und der Bestellwert.
	/// </summary>
	public class ErzeugteBestellungen : BestellwesenListe
	{
		public ErzeugteBestellungen(FirmenDaten fd, BestellKopfzeile[] Bestellungen)
			: base(fd)
		{
			Überschrift = "Erzeugte Bestellungen vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "";
			// Reading Length means Bestellungen must not be null; an empty array gives "0
			// Bestellungen" and no rows.
			Listenbeschreibung = Bestellungen.Length.ToString() + " Bestellungen";

			Spalten = new Spalte[] {
				new Spalte("Bestellung", 20, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Lieferant", 40, false, sfLeftTrim),
				new Spalte("Pos.", 8, false, sfRight),
				new Spalte("Artikel", 18, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Bezeichnung", 0, true, sfLeftTrim),
				new Spalte("Menge", 16, false, sfRight),
				new Spalte("Preis", 16, false, sfRight)};

			foreach (BestellKopfzeile bestellung in Bestellungen)
			{
				KopfzeileItem k = bestellung;
				// The header row fills only Bestellung, Lieferant and Preis. The supplier text is
				// its number, then surname and first name, and the Trim drops the extra space when
				// Vorname is empty. The Preis column holds the order's net value computed with
				// Berechnungsgrundlage.Bestellmenge.
				this._Zeilen.Add(new object[] { k.Verwaltungsnummer, " ", k.Kunde.Nummer + " " + (k.Zuname + " " + k.Vorname).Trim(), "", "", "", "", "",
					MengenString(bestellung.NettoAuftragswert(Berechnungsgrundlage.Bestellmenge), 2) });
				// Position rows leave the first three columns empty, so they stand indented under
				// their order.
				foreach (PositionszeileItem p in bestellung.PositionszeileList)
					this._Zeilen.Add(new object[] { "", "", "", p.Positionsnummer, p.Artikel.ArtikelnummerView, " ", p.Artikel.Bezeichnung,
						MengenString(p.Bestellmenge, 2), MengenString(p.Preis, 2) });
			}
		}
	}
}
