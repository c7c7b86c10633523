/*
 * Turns a BestellvorschlagViewList into printable rows for the BestellwesenListe base class, which
 * prints them page by page and ends with the closing line set here. Each row is an object array
 * whose positions must match the nine Spalten in order.
 */
using System;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Bestellwesen.Reports
{
	/// <summary>
	/// Die Bestellvorschlagsliste: je Vorschlag Lfd.Nr., Artikel, Lieferant, verfügbarer Bestand, Mindestbestand,
	/// vorgeschlagene Menge und Einkaufspreis.
	/// </summary>
	public class Bestellvorschlagsliste : BestellwesenListe
	{
		private BestellvorschlagViewList _Bestellvorschläge;

		public Bestellvorschlagsliste(FirmenDaten fd, BestellvorschlagViewList Bestellvorschläge)
			: base(fd)
		{
			this._Bestellvorschläge = Bestellvorschläge;

			Überschrift = "Bestellvorschlagsliste vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "";
			Listenbeschreibung = "";

			// The blank two-wide column separates the article number from the Bezeichnung, and
			// each row puts " " into it.
			Spalten = new Spalte[] {
				new Spalte("Lfd.Nr.", 14, false, sfRight),
				new Spalte("Artikel", 18, false, sfRight),
				new Spalte(" ", 2, false, sfLeft),
				new Spalte("Bezeichnung", 0, true, sfLeftTrim),
				new Spalte("Lieferant", 30, false, sfLeftTrim),
				new Spalte("Bestand", 18, false, sfRight),
				new Spalte("Mindestbest.", 22, false, sfRight),
				new Spalte("Menge", 18, false, sfRight),
				new Spalte("Einkaufspreis", 24, false, sfRight)};

			// A null list yields no rows and a closing line of "0 Bestellvorschläge".
			if (Bestellvorschläge != null)
				foreach (BestellvorschlagItemView biv in Bestellvorschläge)
					this._Zeilen.Add(new object[] {
						biv.Nummer, biv.Artikelnummer, " ", biv.Bezeichnung, biv.Lieferant, MengenString(biv.Bestand, 2),
						MengenString(biv.Mindestbestand, 2), biv.VorschlagsmengeMitEinheit, biv.EinkaufspreisMitWährung });
			this._Schlusszeile = this._Zeilen.Count.ToString() + " Bestellvorschläge";
		}
	}
}
