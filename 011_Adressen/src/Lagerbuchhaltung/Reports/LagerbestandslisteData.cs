namespace DAL.Lagerbuchhaltung.Reports
{
	/// <summary>
	/// Ein Satz der Lagerbestandsliste: der Bestand eines Artikels in einem Lager (die Artikelnummer im DB-Format).
	/// </summary>
	public class LagerbestandslisteData
	{
		#region Membervariablen
		private string artikelnummer;
		private int warengruppe;
		private string lagerplatz;
		private int lager;
		private string bezeichnung;
		private double bestand;
		private double einstandspreis;
		#endregion

		#region Konstruktoren
		public LagerbestandslisteData()
		{
			this.artikelnummer = "";
			this.lagerplatz = "";
			this.bezeichnung = "";
		}
		#endregion

		#region Eigenschaften
		public string Artikelnummer { get => artikelnummer; set => artikelnummer = value; }
		/// <summary>
		/// die Nummer der Warengruppe des Artikels (0: keine)
		/// </summary>
		public int Warengruppe { get => warengruppe; set => warengruppe = value; }
		public string Lagerplatz { get => lagerplatz; set => lagerplatz = value; }
		/// <summary>
		/// die Nummer des Lagers
		/// </summary>
		public int Lager { get => lager; set => lager = value; }
		public string Bezeichnung { get => bezeichnung; set => bezeichnung = value; }
		public double Bestand { get => bestand; set => bestand = value; }
		public double Einstandspreis { get => einstandspreis; set => einstandspreis = value; }
		/// <summary>
		/// Bestand * Einstandspreis
		/// </summary>
		public double Wert { get => bestand * einstandspreis; }
		#endregion
	}
}
