using System;

namespace DAL.ImportExport.Forms
{
	/// <summary>
	/// Die Datenarten des Imports und Exports der Stammdaten, in der Reihenfolge ihrer Bearbeitung.
	/// Namen, die verschiedene Programmteile für dieselbe Datenart verwenden, haben denselben Wert.
	/// </summary>
	public enum ImportExportItemTyp
	{
		Konstanten = 0,
		Adressen = 1,
		Kontakte = Adressen,
		Kundendaten = 2,
		Kundenzusatzdaten = Kundendaten,
		Lieferantendaten = 3,
		Lieferantenzusatzdaten = Lieferantendaten,
		Vertreterprovisionen = 4,
		Rechnungsanschriften = 5,
		RechnungsAnschriften = Rechnungsanschriften,
		Kundeninfo = 6,
		Artikel = 7,
		Artikelzusatzdaten = 8,
		Einkaufspreise = 9,
		Preislisten = 10,
		Einkaufskonditionen = 11,
		Verkaufskonditionen = 12,
		Artikelbatchnummern = 13,
		Artikelbatchnummer = Artikelbatchnummern,
		Artikelstaffelpreise = 14,
		Artikelfremdsprachen = 15,
		Artikelfremdsprache = Artikelfremdsprachen,
		Textbausteine = 16,
		Aktivitäten = 17,
		Lagermengen = 18,
		Lagerbewegungen = 19,
		Stücklängen = 20
	}
}
