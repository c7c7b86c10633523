/*
 * Builds, loads and copies a "Stücklängen" record: up to fifteen pairs of piece count and length
 * per article, plus a number, a label and a gross weight. Stücklängen owns the data adapter and
 * wraps a single StücklängenItem, created by New or loaded by Refresh. The item reads and writes
 * the columns of its DataRow through the inherited indexer. StücklängenItemView is a read-only
 * snapshot, built either from an item or from a list row, and StücklängenViewList fills such views
 * through a view data adapter. New numbers come from the database maximum plus one, and labels
 * reuse the article's last label minus its trailing number.
 */
using System;
using System.Data;
using System.Diagnostics;

using DAL.Artikel;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Lagerbuchhaltung.DBAL;
using DAL.Stammdaten;

namespace DAL.Lagerbuchhaltung
{
	public class StücklängenItem : DALItemRow
	{
        /// <summary>
        /// Wraps a row already loaded from the database, so the asserts reject detached, newly
        /// added and deleted rows.
        /// </summary>
        public StücklängenItem(DataRow drStücklängen, ArtikelItemView Artikel) : base(drStücklängen)
		{
			Debug.Assert(drStücklängen.RowState != DataRowState.Detached);
			Debug.Assert(drStücklängen.RowState != DataRowState.Added);
			Debug.Assert(drStücklängen.RowState != DataRowState.Deleted);

			this.Artikel		= Artikel;
            AcceptChanges();
		}
        /// <summary>
        /// Builds a fresh record on a detached row, as produced by DefaultTable.NewRow in New, and
        /// sets every piece count and length to zero.
        /// </summary>
        public StücklängenItem(DataRow drStücklängen, ArtikelItemView Artikel, int Nummer, string Bezeichnung)
            : base(drStücklängen)
		{
			Debug.Assert(drStücklängen.RowState == DataRowState.Detached);

            this.Nummer = Nummer;
			this.Artikel		= Artikel;
			this.Bezeichnung	= Bezeichnung;

			BruttoGewicht = 0;

            // i runs from 1 to 15 and fills the columns Stueck1..Stueck15 and Menge1..Menge15. The
            // double cast matters because the Menge getters unbox with (double).
            for (int i = 1; i < 16; i++)
            {
                this["Stueck" + i.ToString()] = 0;
                this["Menge"  + i.ToString()] = (double) 0;
            }

            AcceptChanges();
        }

		public ArtikelItemView  Artikel			{ get { return (ArtikelItemView) this["ArtikelID"];     } set { this["ArtikelID"]     = value; } }
        public int              Nummer          { get { return (int)    this["Nummer"];					} set { this["Nummer"]					= value; } }
        public string           Bezeichnung		{ get { return (string) this["Bezeichnung"];			} set { this["Bezeichnung"]				= value; } }

        public int     Stück1                   { get { return (int)    this["Stueck1"];                 } set { this["Stueck1"]                  = value; } }
        public double  Menge1					{ get { return (double) this["Menge1"];					} set { this["Menge1"]					= value;  } }
        public int     Stück2                   { get { return (int)    this["Stueck2"];                 } set { this["Stueck2"]                  = value; } }
		public double  Menge2					{ get { return (double) this["Menge2"];					} set { this["Menge2"]					= value;  } }
        public int     Stück3                   { get { return (int)    this["Stueck3"];                 } set { this["Stueck3"]                  = value; } }
		public double  Menge3					{ get { return (double) this["Menge3"];					} set { this["Menge3"]					= value;  } }
        public int     Stück4                   { get { return (int)    this["Stueck4"];                 } set { this["Stueck4"]                  = value; } }
		public double  Menge4					{ get { return (double) this["Menge4"];					} set { this["Menge4"]					= value;  } }
        public int     Stück5                   { get { return (int)    this["Stueck5"];                 } set { this["Stueck5"]                  = value; } }
		public double  Menge5					{ get { return (double) this["Menge5"];					} set { this["Menge5"]					= value;  } }
        public int     Stück6                   { get { return (int)    this["Stueck6"];                 } set { this["Stueck6"]                  = value; } }
		public double  Menge6					{ get { return (double) this["Menge6"];					} set { this["Menge6"]					= value;  } }
        public int     Stück7                   { get { return (int)    this["Stueck7"];                 } set { this["Stueck7"]                  = value; } }
		public double  Menge7					{ get { return (double) this["Menge7"];					} set { this["Menge7"]					= value;  } }
        public int     Stück8                   { get { return (int)    this["Stueck8"];                 } set { this["Stueck8"]                  = value; } }
		public double  Menge8					{ get { return (double) this["Menge8"];					} set { this["Menge8"]					= value;  } }
        public int     Stück9                   { get { return (int)    this["Stueck9"];                 } set { this["Stueck9"]                  = value; } }
		public double  Menge9					{ get { return (double) this["Menge9"];					} set { this["Menge9"]					= value;  } }
        public int     Stück10                  { get { return (int)    this["Stueck10"];                } set { this["Stueck10"]                 = value; } }
		public double  Menge10					{ get { return (double) this["Menge10"];				} set { this["Menge10"]					= value;  } }
        public int     Stück11                  { get { return (int)    this["Stueck11"];                } set { this["Stueck11"]                 = value; } }
		public double  Menge11					{ get { return (double) this["Menge11"];				} set { this["Menge11"]					= value;  } }
        public int     Stück12                  { get { return (int)    this["Stueck12"];                } set { this["Stueck12"]                 = value; } }
		public double  Menge12					{ get { return (double) this["Menge12"];				} set { this["Menge12"]					= value;  } }
        public int     Stück13                  { get { return (int)    this["Stueck13"];                } set { this["Stueck13"]                 = value; } }
		public double  Menge13					{ get { return (double) this["Menge13"];				} set { this["Menge13"]					= value;  } }
        public int     Stück14                  { get { return (int)    this["Stueck14"];                } set { this["Stueck14"]                 = value; } }
		public double  Menge14					{ get { return (double) this["Menge14"];				} set { this["Menge14"]					= value;  } }
        public int     Stück15                  { get { return (int)    this["Stueck15"];                } set { this["Stueck15"]                 = value; } }
        public double  Menge15					{ get { return (double) this["Menge15"];				} set { this["Menge15"]					= value;  } }
		public double  BruttoGewicht			{ get { return (double) this["Gewicht"];				} set { this["Gewicht"]					= value;  } }

		/// <summary>
		/// Sums piece count times length over all fifteen pairs. For example, Stueck1=2,
		/// Menge1=3.5, Stueck2=1, Menge2=4 and the rest zero gives 2*3.5 + 1*4 = 11.
		/// </summary>
		public double  GesamtMenge				{ get
		{
			double GesamtMenge = 0;

            for (int i = 1; i < 16; i++)
                GesamtMenge += (int)this["Stueck" + i.ToString()] * (double)this["Menge" + i.ToString()];

			return GesamtMenge;
		}
		}
		/// <summary>
		/// Builds a one-line summary: number, label and total, then only the pairs with a non-zero
		/// piece count. For example, 3 pieces of 1200 appends " 3 1,200", using the current
		/// culture's group separator. The weight is appended only when it is non-zero.
		/// </summary>
		public string  Text						{ get
		{
			string strText = Nummer.ToString() + " " + Bezeichnung + " (= " + GesamtMenge.ToString() + ") ";

            for (int i = 1; i < 16; i++)
            {
                int stueck = (int)this["Stueck" + i.ToString()];
                double menge = (double)this["Menge" + i.ToString()];

                if (stueck != 0)
                    strText += " " + stueck.ToString() + " " + menge.ToString("#,#");
            }

			if (BruttoGewicht != 0)
				strText += " Gewicht: " + BruttoGewicht.ToString("#,0.##") + " kg";

			return strText;
		}
		}
    }

	public class StücklängenItemView : DALItemView
	{
		public readonly string	Artikelnummer;
		public readonly string	Artikelbezeichnung;
		public readonly int		Nummer;
        public readonly string  Bezeichnung;
		public readonly double	GesamtMenge;
		public readonly double	BruttoGewicht;

		/// <summary>
		/// Only used for Empty: Guid.Empty ID, empty strings and zero numbers.
		/// </summary>
		private StücklängenItemView() : base(Guid.Empty)
		{
			this.Artikelnummer	   = "";
			this.Artikelbezeichnung = "";
			this.Bezeichnung		= "";
			this.Nummer				= 0;
			this.GesamtMenge		= 0;
			this.BruttoGewicht		= 0;
		}
				
		public static readonly	StücklängenItemView		Empty 						= new StücklängenItemView();
        /// <summary>
        /// Copies from a live item, so GesamtMenge is computed from its fifteen pairs and the
        /// article number comes from the article view.
        /// </summary>
        public				StücklängenItemView(StücklängenItem	obj)	: base(obj.ID)									
		{
            Artikelnummer			= obj.Artikel.ArtikelnummerView;
			Artikelbezeichnung		= obj.Artikel.Bezeichnung;
			Bezeichnung				= obj.Bezeichnung;
            Nummer					= obj.Nummer;
			GesamtMenge				= obj.GesamtMenge;
			BruttoGewicht			= obj.BruttoGewicht;
		}
        /// <summary>
        /// Reads a list row, which must contain non-null Artikelnummer, Artikelbezeichnung,
        /// Bezeichnung, Nummer, Gesamtmenge and Gewicht columns. Otherwise the casts throw. The
        /// total is taken from the stored Gesamtmenge column and is not recomputed.
        /// </summary>
        public				StücklängenItemView(DataRow drStücklängen)
			: base(drStücklängen)
		{
			Artikelnummer			= ArtikelnummerConverter.ToView((string)drStücklängen["Artikelnummer"]);
			Artikelbezeichnung		= (string) drStücklängen["Artikelbezeichnung"];
			Bezeichnung				= (string) drStücklängen["Bezeichnung"];
			Nummer					= (int)    drStücklängen["Nummer"];
			GesamtMenge				= (double) drStücklängen["Gesamtmenge"];
			BruttoGewicht			= (double) drStücklängen["Gewicht"];
		}
	}

    public class StücklängenViewList : DALItemViewList
    {
        public StücklängenViewList(StücklängenViewDataAdapter da)
            : base(new DALItemViewReader(da), typeof(StücklängenItemView))
        {
            this.Description = "Stücklängen - Alle Einträge";
        }
    }

	public class Stücklängen : DALItem
	{
        private FirmenStammdaten FirmenStammdaten;

        public Stücklängen(FirmenStammdaten FirmenStammdaten) : base(new StücklängenDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen))
        {
            this.FirmenStammdaten = FirmenStammdaten;
        }

		/// <summary>
		/// FillSchema must run before NewRow so DefaultTable has its columns. Nummer and
		/// Bezeichnung passed to the constructor are overwritten after Attach with a
		/// database-derived number and label.
		/// </summary>
		public void New(ArtikelItemView Artikel, int Nummer, string Bezeichnung)
		{
            Clear();

			FillSchema();
            Attach(new StücklängenItem(DefaultTable.NewRow(), Artikel, Nummer, Bezeichnung));

			// The implicit operator yields the item attached just above. It only works after
			// Attach.
			StücklängenItem item = this;
            item.Nummer = GetNextStücklängenNummer();
            item.Bezeichnung = GetNextStücklängenBezeichnung(Artikel) + " " + item.Nummer.ToString();
		}
		
        public void Refresh(StücklängenItemView Stücklängen)
		{
			Clear();

            StücklängenDataAdapter da = (StücklängenDataAdapter)this.da;

            da.SetupFetch(Stücklängen.ID);

   			// If Fill returns false, the object stays cleared and no item is attached.
   			if (!Fill())
				return;

            SetupStücklängen();
		}
        /// <summary>
        /// Takes the first row of the Artikel table and the first row of DefaultTable, so a
        /// successful fetch must return at least one row in each.
        /// </summary>
        private void SetupStücklängen()
        {
            ArtikelItemView Artikel = new ArtikelItemView(ds.Tables["Artikel"].Rows[0]);
            Attach(new StücklängenItem(DefaultTable.Rows[0], Artikel));
        }

        /// <summary>
        /// Returns the largest stored number plus one. When the table is empty, ExecuteScalar gives
        /// DBNull and the result is 1, so a maximum of 5 gives 6.
        /// </summary>
        private int GetNextStücklängenNummer()
        {
            DBAL.GetMaxStücklängenNummerCommand cmdGetMaxStücklängenNummer = new DBAL.GetMaxStücklängenNummerCommand(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen);
            object next = cmdGetMaxStücklängenNummer.ExecuteScalar();
            int num = 0;

            if (next != DBNull.Value)
                num = (int)next;

            return (int)num + 1;
        }
         /// <summary>
         /// Returns "keine" when the article has no earlier label. Otherwise it strips trailing
         /// digits and spaces, so "Profil 12" becomes "Profil". A label like "Rohr 40 7" becomes
         /// "Rohr", since every trailing digit is removed.
         /// </summary>
         private string GetNextStücklängenBezeichnung(ArtikelItemView Artikel)
        {
            DBAL.GetLastStücklängenBezeichnungCommand cmdGetLastStücklängenBezeichnung = new DBAL.GetLastStücklängenBezeichnungCommand(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen, Artikel.ID);

            string Bezeichnung = cmdGetLastStücklängenBezeichnung.ExecuteScalar() as string;

            if (Bezeichnung == null)
                return "keine";
            else
            {
                Bezeichnung = Bezeichnung.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ' ');   // Nummer entfernen
                return Bezeichnung;
            }
        }
      
		/// <summary>
		/// After the base copy, the duplicate gets a fresh number, and its label's trailing number
		/// is replaced. For example, "Profil 5" copied when the next number is 9 becomes "Profil
		/// 9".
		/// </summary>
		public override void	Copy()
		{
			base.Copy();

			StücklängenItem item = (StücklängenItem)this;

			item.Nummer = GetNextStücklängenNummer();
			item.Bezeichnung = item.Bezeichnung.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9', ' ');
			item.Bezeichnung = item.Bezeichnung + " " + item.Nummer.ToString();
		}

        public static implicit operator StücklängenItem(Stücklängen obj) { return (StücklängenItem)obj._DALItem; }
	}
}
