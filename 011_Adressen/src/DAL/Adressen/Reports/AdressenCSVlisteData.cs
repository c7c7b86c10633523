/*
 * Holds one address record as fifteen text fields that the constructor presets to empty strings.
 * Each property reads or writes its field directly, so a record filled only in part still returns
 * "" for the untouched fields.
 */
namespace DAL.Adressen.Reports
{
	/// <summary>
	/// Ein Satz der Adressendatei (CSV): die 15 Felder einer Zeile als Text.
	/// </summary>
	public class AdressenCSVlisteData
	{
		private string nummer;
		private string anrede;
		private string persönlicheanrede;
		private string titel;
		private string zuname;
		private string vorname;
		private string name2;
		private string name3;
		private string strasse;
		private string land;
		private string plz;
		private string ort;
		private string telefon;
		private string fax;
		private string email;


		/// <summary>
		/// Presets every field to "" rather than leaving it null, so reading a property that was
		/// never set yields empty text. A null can still appear, but only when a setter is given
		/// null.
		/// </summary>
		public AdressenCSVlisteData()
		{
			this.nummer = "";
			this.anrede = "";
			this.persönlicheanrede = "";
			this.titel = "";
			this.zuname = "";
			this.vorname = "";
			this.name2 = "";
			this.name3 = "";
			this.strasse = "";
			this.land = "";
			this.plz = "";
			this.ort = "";
			this.telefon = "";
			this.fax = "";
			this.email = "";
		}

		/// <summary>
		/// The setters store the value as given: no trimming, length check or conversion, so
		/// whatever is assigned is exactly what the getters return.
		/// </summary>
		public string Nummer
		{
			get { return this.nummer; }
			set { this.nummer = value; }
		}
		public string Anrede
		{
			get { return this.anrede; }
			set { this.anrede = value; }
		}
		public string PersönlicheAnrede
		{
			get { return this.persönlicheanrede; }
			set { this.persönlicheanrede = value; }
		}
		public string Titel
		{
			get { return this.titel; }
			set { this.titel = value; }
		}
		public string Zuname
		{
			get { return this.zuname; }
			set { this.zuname = value; }
		}
		public string Vorname
		{
			get { return this.vorname; }
			set { this.vorname = value; }
		}
		public string Name2
		{
			get { return this.name2; }
			set { this.name2 = value; }
		}
		public string Name3
		{
			get { return this.name3; }
			set { this.name3 = value; }
		}
		public string Strasse
		{
			get { return this.strasse; }
			set { this.strasse = value; }
		}
		public string Land
		{
			get { return this.land; }
			set { this.land = value; }
		}
		public string PLZ
		{
			get { return this.plz; }
			set { this.plz = value; }
		}
		public string Ort
		{
			get { return this.ort; }
			set { this.ort = value; }
		}
		public string Telefon
		{
			get { return this.telefon; }
			set { this.telefon = value; }
		}
		public string Fax
		{
			get { return this.fax; }
			set { this.fax = value; }
		}
		public string eMail
		{
			get { return this.email; }
			set { this.email = value; }
		}
	}
}
