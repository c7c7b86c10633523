using System;
using System.Windows.Forms;

using DAL.Lagerbuchhaltung;

namespace DAL.Artikel.Forms
{
	/// <summary>
	/// Eingabefeld für die Produktions-ID eines Lagerbestands (Spalte SearchColumn der Lagermengen).
	/// </summary>
	public class TextBoxProduktionsID : TextBox
	{
		private LagermengenViewListSortColumns _SearchColumn;

		public LagermengenViewListSortColumns SearchColumn
		{
			get { return this._SearchColumn; }
			set { this._SearchColumn = value; }
		}
	}
}
