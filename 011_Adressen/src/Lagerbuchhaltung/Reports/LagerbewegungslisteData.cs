using System;

namespace DAL.Lagerbuchhaltung.Reports
{
	/// <summary>
	/// Ein Satz der Lagerbewegungsliste (die Artikelnummer im DB-Format).
	/// </summary>
	public class LagerbewegungslisteData
	{
		#region Membervariablen
		private DateTime datum;
		private int satzart;
		private string satzartBezeichnung;
		private int lager;
		private string artikelnummer;
		private string bezeichnung;
		private double menge;
		private int belegnummer;
		private int auftragsnummer;
		private string lagerplatz;
		#endregion

		#region Konstruktoren
		public LagerbewegungslisteData()
		{
			this.datum = DateTime.MinValue;
			this.satzartBezeichnung = "";
			this.artikelnummer = "";
			this.bezeichnung = "";
			this.lagerplatz = "";
		}
		#endregion

		#region Eigenschaften
		public DateTime Datum { get => datum; set => datum = value; }
		/// <summary>
		/// die Nummer der Lagerbewegungsart (Konstante LAGERBEW)
		/// </summary>
		public int Satzart { get => satzart; set => satzart = value; }
		public string SatzartBezeichnung { get => satzartBezeichnung; set => satzartBezeichnung = value; }
		/// <summary>
		/// die Nummer des Lagers (Konstante LAGERNR)
		/// </summary>
		public int Lager { get => lager; set => lager = value; }
		public string Artikelnummer { get => artikelnummer; set => artikelnummer = value; }
		public string Bezeichnung { get => bezeichnung; set => bezeichnung = value; }
		/// <summary>
		/// die Menge: Zugänge positiv, Abgänge negativ
		/// </summary>
		public double Menge { get => menge; set => menge = value; }
		public int Belegnummer { get => belegnummer; set => belegnummer = value; }
		public int Auftragsnummer { get => auftragsnummer; set => auftragsnummer = value; }
		public string Lagerplatz { get => lagerplatz; set => lagerplatz = value; }
		#endregion
	}
}
