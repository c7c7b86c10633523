using System;

namespace DAL.Auftrag
{
	/// <summary>
	/// Art einer Positionszeile (s. Position.Typ). Die Namen der verschiedenen Programmteile für dieselbe Art
	/// haben denselben Wert.
	/// </summary>
	public enum PositionszeilenTyp
	{
		Artikelposition,
		Artikel = Artikelposition,

		Textbausteinposition,
		Textbaustein = Textbausteinposition,

		Textposition,
		Individual = Textposition,

		Typenartikel
	}
}
