using System;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Bestellwesen.Reports
{
	/// <summary>
	/// Die Bestellvorschlagsliste: je Vorschlag Lfd.Nr., Artikel, Lieferant, verfügbarer Bestand, Mindestbestand,
	/// vorgeschlagene Menge und Einkaufspreis.
	/// </summary>
	public class Bestellvorschlagsliste : StatistikReport
	{
		private BestellvorschlagViewList _Bestellvorschläge;

		public Bestellvorschlagsliste(FirmenDaten fd, BestellvorschlagViewList Bestellvorschläge)
			: base(fd)
		{
			this._Bestellvorschläge = Bestellvorschläge;

			Überschrift = "Bestellvorschlagsliste vom " + DateTime.Today.ToShortDateString();
			ListenbeschreibungText = "";
			Listenbeschreibung = "";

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
		}

		protected override bool Print(int Pagenumber)
		{
			float y = Margins.Top;
			if (Pagenumber == 1)
			{
				iIndex = 0;
				y = DrawReportHeader(y);
			}
			y = DrawPageHeader(y);

			int Anzahl = this._Bestellvorschläge == null ? 0 : this._Bestellvorschläge.Count;
			for (; iIndex < Anzahl; iIndex++)
			{
				if (y + TextHeight(SmallFont) > Margins.Bottom)
				{
					y = DrawHorizontalLine(y);
					return true;
				}
				BestellvorschlagItemView biv = this._Bestellvorschläge[iIndex];
				object[] Row = new object[] {
					biv.Nummer, biv.Artikelnummer, " ", biv.Bezeichnung, biv.Lieferant, MengenString(biv.Bestand, 2),
					MengenString(biv.Mindestbestand, 2), biv.VorschlagsmengeMitEinheit, biv.EinkaufspreisMitWährung };
				y = DrawItemsLine(Row, SmallFont, y);
			}

			if (y + TextHeight(StandardFont) + 10 > Margins.Bottom)
				return true;
			y += 5;
			y = DrawHorizontalLine(y);
			y = DrawTextLine(Anzahl.ToString() + " Bestellvorschläge", StandardFont, y);
			return false;
		}
	}
}
