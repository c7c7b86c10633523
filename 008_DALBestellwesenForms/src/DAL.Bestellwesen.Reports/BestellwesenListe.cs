using System;
using System.Collections;
using DAL.Common.Reports;
using DAL.Firmendaten;

namespace DAL.Bestellwesen.Reports
{
	/// <summary>
	/// Grundklasse der Listen des Bestellwesens: druckt die Zeilen (je eine Zeile ein object[] der Spalten) und am Ende die
	/// Schlusszeile.
	/// </summary>
	public abstract class BestellwesenListe : StatistikReport
	{
		protected ArrayList _Zeilen = new ArrayList();
		protected string _Schlusszeile = null;

		public BestellwesenListe(FirmenDaten fd)
			: base(fd)
		{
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

			for (; iIndex < this._Zeilen.Count; iIndex++)
			{
				if (y + TextHeight(SmallFont) > Margins.Bottom)
				{
					y = DrawHorizontalLine(y);
					return true;
				}
				y = DrawItemsLine((object[])this._Zeilen[iIndex], SmallFont, y);
			}

			if (this._Schlusszeile == null)
				return false;
			if (y + TextHeight(StandardFont) + 10 > Margins.Bottom)
				return true;
			y += 5;
			y = DrawHorizontalLine(y);
			DrawTextLine(this._Schlusszeile, StandardFont, y);
			return false;
		}
	}
}
