/*
 * Copies one row of the commission query into read-only fields for display. Each column is cast
 * directly, which relies on the query's ISNULL defaults keeping DBNull out, since a DBNull would
 * make the cast throw.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Vertreterprovisionen
{
	/// <summary>
	/// Nur lesbare Sicht auf eine Vertreterprovision (für die Liste der Provisionen eines Vertreters).
	/// Leerer Kunde, leere Preisliste, Warengruppe oder leerer Artikel bedeuten: die Provision gilt für alle.
	/// </summary>
	public class VertreterprovisionenItemView : DALItemView
	{
		#region Felder
		public readonly int Vertreternummer;
		public readonly string Vertreter;
		public readonly int Kundennummer;
		public readonly string Kunde;
		public readonly string Preisliste;
		public readonly string Warengruppe;
		public readonly string Artikelnummer;
		public readonly string Artikelbezeichnung;
		public readonly string Artikelcode;
		#endregion

		#region Konstruktoren
		public VertreterprovisionenItemView(DataRow drProvision)
			: base(drProvision)
		{
			this.Vertreternummer = (int)drProvision["Vertreternummer"];
			this.Vertreter = (string)drProvision["Vertreter"];
			this.Kundennummer = (int)drProvision["Kundennummer"];
			this.Kunde = (string)drProvision["Kunde"];
			this.Preisliste = (string)drProvision["Preisliste"];
			this.Warengruppe = (string)drProvision["Warengruppe"];
			// Only the article number goes through ArtikelnummerConverter.ToView; the other
			// strings are stored exactly as read.
			this.Artikelnummer = Artikel.ArtikelnummerConverter.ToView((string)drProvision["Artikelnummer"]);
			this.Artikelbezeichnung = (string)drProvision["Artikelbezeichnung"];
			this.Artikelcode = (string)drProvision["Artikelcode"];
		}
		#endregion

		public override string ToString()
		{
			// Joins the parts with single spaces, so an empty part such as a missing customer
			// leaves a doubled space.
			return this.Vertreter + " " + this.Kunde + " " + this.Preisliste + " " + this.Warengruppe + " " + this.Artikelnummer;
		}
	}
}
