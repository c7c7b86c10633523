using System;
using System.Data;
using System.Diagnostics;

using DAL.Common;
using DAL.Common.DBAL;

using DAL.Kontakte;

namespace DAL.Rechnungsanschriften
{
	#region Row: Rechnungsanschriftenitem
	/// <summary>
	/// Verwaltet eine Rechnungsanschrift im Speicher.
	/// </summary>
	public class RechnungsanschriftenItem: DALItemRow
	{
		#region Konstruktoren
		/// <summary>
		/// Erstellt ein RechnungsanschriftItem aus einer vorhandenen Zeile.
		/// </summary>
		/// <param name="drRechnungsanschrift">Vorhandene Zeile der Rechnungsanschrift.</param>
		public RechnungsanschriftenItem(DataRow drRechnungsanschrift, KontakteItemView Kunde, KontakteItemView Anschrift): base(drRechnungsanschrift)
		{
			Debug.Assert(drRechnungsanschrift.RowState != DataRowState.Detached);
			Debug.Assert(drRechnungsanschrift.RowState != DataRowState.Added);
			Debug.Assert(drRechnungsanschrift.RowState != DataRowState.Deleted);
			
			this.Kunde = Kunde;
			this.Anschrift = Anschrift;
			base.AcceptChanges();
		}

		/// <summary>
		/// Erstellt einen neue Rechnungsanschrift.
		/// </summary>
		/// <param name="drRechnungsanschrift">Rechnungsanschriftrow für das Einfügen der Rechnungsanschrift.</param>
		/// <param name="Kunde">Kontaktitem des Kunden.</param>
		/// <param name="UIDNr">UID Nr vom Kunden</param>
		public RechnungsanschriftenItem(DataRow drRechnungsanschrift, KontakteItemView Kunde, string UIDNr): base(drRechnungsanschrift)
		{
			Debug.Assert(drRechnungsanschrift.RowState == DataRowState.Detached);
			this.Kunde = Kunde;
			Anschrift = Kunde;
			Anrede = Kunde.Anrede;
			Zuname = Kunde.Zuname;
			Vorname = Kunde.Vorname;
			Name2 = Kunde.Name2;
			Name3 = Kunde.Name3;
			Strasse = Kunde.Strasse;
			Land = Kunde.Land;
			PLZ = Kunde.PLZ;
			Ort = Kunde.Ort;
			UID_Nr = UIDNr;
			base.AcceptChanges();
		}
		#endregion
		
		/// <summary>
		/// Ruft den Kunden der Rechnungsanschrift ab oder legt diesen fest.
		/// </summary>
		public KontakteItemView Kunde
		{
			get
			{
				return (KontakteItemView)this["KundenID"];
			}
			set
			{
				this["KundenID"] = value;
			}
		}

		/// <summary>
		/// Ruft die Anschrift der Rechnungsanschrift ab oder legt diese fest.
		/// </summary>
		public KontakteItemView Anschrift
		{
			get
			{
				return (KontakteItemView)this["AnschriftID"];
			}
			set
			{
				this["AnschriftID"] = value;
			}
		}

		/// <summary>
		/// Ruft die Anrede der Rechnungsanschrift ab oder legt diese fest.
		/// </summary>
		public string Anrede
		{
			get
			{
					return this["Anrede"].ToString();
			}
			set
			{
                this["Anrede"] = value;
			}
		}

		/// <summary>
		/// Ruft den Zunamen des Kunden ab oder legt diesen fest.
		/// </summary>
		public string Zuname
		{
			get
			{
				return this["Zuname"].ToString();
			}
			set
			{
				this["Zuname"] = value;
			}
		}

		/// <summary>
		/// Ruft den Vornamen des Kunden ab oder legt diesen fest.
		/// </summary>
		public string Vorname
		{
			get
			{
				 return this["Vorname"].ToString();
			}
			set
			{
				this["Vorname"] = value;
			}
		}

		/// <summary>
		/// Ruft Name2 der Rechnungsanschrift ab oder legt diese fest.
		/// </summary>
		public string Name2
		{
			get
			{
				 return this["Name2"].ToString();
			}
			set
			{
				this["Name2"] = value;
			}
		}

		/// <summary>
		/// Ruft Name3 der Rechnungsanschrift ab oder legt diese fest.
		/// </summary>
		public string Name3
		{
			get
			{
				 return this["Name3"].ToString();
			}
			set
			{
				this["Name3"] = value;
			}
		}

		/// <summary>
		/// Ruft Strasse der Rechnungsanschrift ab oder legt diese fest.
		/// </summary>
		public string Strasse
		{
			get
			{
				 return this["Strasse"].ToString();
			}
			set
			{
				this["Strasse"] = value;
			}
		}

		/// <summary>
		/// Ruft PLZ der Rechnungsanschrift ab oder legt diese fest.
		/// </summary>
		public string PLZ
		{
			get
			{
				 return this["PLZ"].ToString();
			}
			set
			{
				this["PLZ"] = value;
			}
		}

		/// <summary>
		/// Ruft Ort der Rechnungsanschrift ab oder legt diese fest.
		/// </summary>
		public string Ort
		{
			get
			{
				 return this["Ort"].ToString();
			}
			set
			{
				this["Ort"] = value;
			}
		}

		/// <summary>
		/// Ruft Land der Rechnungsanschrift ab oder legt diese fest.
		/// </summary>
		public string Land
		{
			get
			{
				 return this["Land"].ToString();
			}
			set
			{
				this["Land"] = value;
			}
		}

		/// <summary>
		/// Ruft UIDNr der Rechnungsanschrift ab oder legt diese fest.
		/// </summary>
		public string UID_Nr
		{
			get
			{
				return this["UID_NR"].ToString();
			}
			set
			{
				this["UID_NR"] = value;
			}
		}
	}
	#endregion


	#region Item: RechnungsanschriftenItemView
	/// <summary>
	///Klasse für die Elemente der Liste der Rechnungsanschriften.
	/// </summary>
	public class RechnungsanschriftenItemView: DALItemView
	{
		#region Datenfelder
		public readonly int Kontaktnummer;
		
		public readonly int Anschriftnummer;

		public readonly string Vorname;

		public readonly string Zuname;
		
		public readonly string Strasse;

		public readonly string Land;
		
		public readonly string PLZ;

		public readonly string Ort;

		public readonly string Adresse;

		public readonly Guid KontaktID;
		
		public readonly Guid AnschriftID;
	
		#endregion

		#region Konstruktoren
		/// <summary>
		/// Erstellt ein leeres Element
		/// </summary>
		private RechnungsanschriftenItemView(): base(Guid.Empty)
		{
			// zuweisen von leeren Variablen.
			
			Kontaktnummer = 0;

			Zuname = "";

			Vorname = "";

			Strasse = "";

			Land = "";
			
			PLZ = "";

			Ort = "";

			Adresse = "";

			Anschriftnummer = 0;

			KontaktID = Guid.Empty;
			
			AnschriftID = Guid.Empty;
	
		}
		
	
		/// <summary>
		/// Erstellt ein RechnungsanschriftenItemView Element.
		/// </summary>
		/// <param name="drRechnungsanschrift">Row mit den Felderen.</param>
		public RechnungsanschriftenItemView(DataRow drRechnungsanschrift): base(drRechnungsanschrift)
		{			
			Kontaktnummer = (int)drRechnungsanschrift["Kontaktnummer"];
				
			Anschriftnummer = (int)drRechnungsanschrift["Anschriftnummer"];
				
			Zuname = (string)drRechnungsanschrift["Zuname"];
				
			Vorname = (string)drRechnungsanschrift["Vorname"];
				
			Strasse = (string)drRechnungsanschrift["Strasse"];
				
			Land = (string)drRechnungsanschrift["Land"];
				
			PLZ = (string)drRechnungsanschrift["PLZ"];
				
			Ort = (string)drRechnungsanschrift["Ort"];
				
			KontaktID = (Guid)drRechnungsanschrift["KontaktID"];
				
			AnschriftID = (Guid)drRechnungsanschrift["AnschriftID"];
					
			Adresse = Land + " " + PLZ + " " + Ort;
			
			if(Strasse.Length > 0)
				Adresse = Adresse + ", " + Strasse;
			
		}
		
		/// <summary>
		/// Erstellt ein neues RechnungsanschriftenItemView Item.
		/// </summary>
		/// <param name="KontakteItemView">Kontakteintemview, welcher in ein Rechnungsanschriftenitemview umgewandelt werden soll.</param>
		public RechnungsanschriftenItemView(KontakteItemView KontakteItemView): base(Guid.Empty)
		{				
			Kontaktnummer = KontakteItemView.Nummer;
				
			Anschriftnummer = KontakteItemView.Nummer;
				
			Zuname = KontakteItemView.Zuname;
				
			Vorname = KontakteItemView.Vorname;
				
			Strasse = KontakteItemView.Strasse;
				
			Land = KontakteItemView.Land;
				
			PLZ = KontakteItemView.PLZ;
				
			Ort = KontakteItemView.Ort;
				
			KontaktID = KontakteItemView.ID;
				
			AnschriftID = KontakteItemView.ID;
					
			Adresse = Land + " " + PLZ + " " + Ort;
			
			if(Strasse.Length > 0)
				Adresse = Adresse + ", " + Strasse;
		}

		/// <summary>
		/// Erstellt ein neues RechnungsanschriftenItemView Item.
		/// </summary>
		/// <param name="RechnungsanschriftenItem">Rechnugsanschriftenitem, welcher in ein RechnungsanschriftenItemView umgewandelt werden soll.</param>
		public RechnungsanschriftenItemView(RechnungsanschriftenItem RechnungsanschriftenItem): base(RechnungsanschriftenItem.ID)
		{				
			Kontaktnummer = RechnungsanschriftenItem.Kunde.Nummer;
				
			Anschriftnummer = RechnungsanschriftenItem.Anschrift.Nummer;
				
			Zuname = RechnungsanschriftenItem.Zuname;
				
			Vorname = RechnungsanschriftenItem.Vorname;
				
			Strasse = RechnungsanschriftenItem.Strasse;
				
			Land = RechnungsanschriftenItem.Land;
				
			PLZ = RechnungsanschriftenItem.PLZ;
				
			Ort = RechnungsanschriftenItem.Ort;
				
			KontaktID = RechnungsanschriftenItem.Kunde.ID;
				
			AnschriftID = RechnungsanschriftenItem.Anschrift.ID;
					
			Adresse = Land + " " + PLZ + " " + Ort;
			
			if(Strasse.Length > 0)
				Adresse = Adresse + ", " + Strasse;
		}

		/// <summary>
		/// ToString Methode.
		/// </summary>
		public override string ToString()
		{
			if(Adresse.Length > 0)
				return Zuname + " " + Vorname + ", " + Adresse;
			else
				return Zuname + " " + Vorname;
		}
		#endregion
		
		public static readonly RechnungsanschriftenItemView Leer = new RechnungsanschriftenItemView();
	}
	#endregion
	
	#region DALItemViewList View: RechnungsanschriftenViewList
	public class RechnungsanschriftenViewList: DALItemViewList
	{
		public RechnungsanschriftenViewList(DBAL.RechnungsanschriftenViewDataAdapter da, KontakteItemView Kunde): base(new DALItemViewReader(da), typeof(RechnungsanschriftenItemView))
		{
			DALItemViewReader.RowFilter = "Kontaktnummer = " + Kunde.Nummer.ToString();
		}
		public override int IndexOf(object Column, object Value, bool MatchExact)
		{
			return base.IndexOf(DBAL.RechnungsanschriftenViewDataAdapter.ColumnNames[Column] as string, Value, MatchExact);
		}
	}
	#endregion
}
