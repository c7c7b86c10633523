using System;
using System.Data;
using DAL.Common;

namespace DAL.Verkaufskonditionen
{
	/// <summary>
	/// Nur lesbare Sicht auf eine Verkaufskondition (für die Liste der Konditionen eines Kunden).
	/// Leere Preisliste, Warengruppe oder leerer Artikel bedeuten: die Kondition gilt für alle.
	/// </summary>
	public class VerkaufskonditionenItemView : DALItemView
	{
		#region Felder
		public readonly int Kundennummer;
		public readonly string Kunde;
		public readonly string Preisliste;
		public readonly string Warengruppe;
		public readonly string Artikelnummer;
		public readonly string Artikelbezeichnung;
		public readonly string Artikelcode;
		#endregion

		#region Konstruktoren
		public VerkaufskonditionenItemView(DataRow drVerkaufskondition)
			: base(drVerkaufskondition)
		{
			this.Kundennummer = (int)drVerkaufskondition["Kundennummer"];
			this.Kunde = (string)drVerkaufskondition["Kunde"];
			this.Preisliste = (string)drVerkaufskondition["Preisliste"];
			this.Warengruppe = (string)drVerkaufskondition["Warengruppe"];
			this.Artikelnummer = Artikel.ArtikelnummerConverter.ToView((string)drVerkaufskondition["Artikelnummer"]);
			this.Artikelbezeichnung = (string)drVerkaufskondition["Artikelbezeichnung"];
			this.Artikelcode = (string)drVerkaufskondition["Artikelcode"];
		}
		#endregion

		public override string ToString()
		{
			return this.Kunde + " " + this.Preisliste + " " + this.Warengruppe + " " + this.Artikelnummer;
		}
	}
}
