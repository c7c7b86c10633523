/*
 * Loads, creates, copies and saves one contact together with its customer, supplier and employee
 * extra data, its contact persons and its activities. All of these are held in the base item's
 * shared DataSet ds. Refresh clears the object, lets KontakteDataAdapter fill ds for one record
 * and then wraps the result tables in item objects, while New and Copy build the same objects on
 * fresh detached rows with default values. Update writes the main row first, then the
 * contact-person list, then each extra data set through its own adapter. The implicit cast to
 * KontakteItem hands the attached main item to the extra data items as their parent.
 */
using System;


using System.Data;

using System.Xml;


using DAL.Common;

using DAL.Common.DBAL;

using DAL.Stammdaten;

using DAL.Kontakte.DBAL;

using DAL.Aktivitäten;



namespace DAL.Kontakte

{
	public class Kontakt : DALItem

	{

		/// <summary>
		/// Set by New and Refresh from the Ansprechpartner table; Clear sets it back to null.
		/// </summary>
		public AdressenViewList AnsprechKontakte;

		/// <summary>
		/// After New, Copy or Refresh none of the three extra data items is null, because a missing
		/// stored row is replaced by a new detached one.
		/// </summary>
		public KundenzusatzdatenItem		Kundenzusatzdaten		= null;

		public MitarbeiterzusatzdatenItem	Mitarbeiterzusatzdaten	= null;

		public LieferantenzusatzdatenItem	Lieferantenzusatzdaten	= null;



		public AktivitätenList Aktivitäten = null;

		private FirmenStammdaten FirmenStammdaten;

		

		/// <summary>
		/// The adapter gets the company's connection and table names, and every command and adapter
		/// created later in this class uses the same pair.
		/// </summary>
		public Kontakt(FirmenStammdaten FirmenStammdaten) : base(new KontakteDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen))

		{

			this.FirmenStammdaten = FirmenStammdaten;

		}



		public override void Copy()

		{

			// Takes the lowest free contact number from GetNextKontaktNummerCommand and copies the
			// contact under it.
			GetNextKontaktNummerCommand cmd = new GetNextKontaktNummerCommand(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen);

			Copy(cmd.GetNextKontaktNummer());

		}



		public void Copy(int  Kontaktnummer)

		{

			base.Copy();

			((KontakteItem)this._DALItem).Kontaktnummer = Kontaktnummer;

			DataTable dtKundendaten = ds.Tables["Kundendaten"];

			DataTable dtMitarbeiterdaten = ds.Tables["Mitarbeiterdaten"];

			DataTable dtLieferantendaten = ds.Tables["Lieferantendaten"];



			// Each extra data item starts on a new detached row with company defaults. The
			// expression (KontakteItem) this goes through the implicit operator at the end of the
			// class and yields _DALItem as the parent.
			Mitarbeiterzusatzdaten	= new MitarbeiterzusatzdatenItem(dtMitarbeiterdaten.NewRow(), (KontakteItem) this, FirmenStammdaten.Standardwerte);

			Kundenzusatzdaten		= new KundenzusatzdatenItem(dtKundendaten.NewRow(), (KontakteItem) this, FirmenStammdaten.Standardwerte, FirmenStammdaten.Konfigurationen);

			Lieferantenzusatzdaten	= new LieferantenzusatzdatenItem(dtLieferantendaten.NewRow(), (KontakteItem) this, FirmenStammdaten.Standardwerte);

			this.Aktivitäten    = new AktivitätenList();

			//	AnsprechKontakte wird beim Copy nicht benötigt

			_DALItem.Changed += new EventHandler(base.RaiseEventStateChanged);

			// Raises the state event once so that listeners learn of the copy at once.
			base.RaiseEventStateChanged();

		}



		public void New()

		{

			GetNextKontaktNummerCommand cmd = new GetNextKontaktNummerCommand(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen);

			New(cmd.GetNextKontaktNummer());

		}



		public void New(int  Kontaktnummer)

		{

			// Clear and FillSchema run first so that ds holds the tables that the NewRow calls
			// below read from.
			Clear();

			FillSchema();

			AnsprechKontakte    = new AdressenViewList(ds.Tables["Ansprechpartner"]);

			KontakteItem NeuerKontakt = new KontakteItem(DefaultTable.NewRow(), Kontaktnummer);

			// Attach comes before the extra data items are built, because (KontakteItem) this
			// reads the attached item.
			Attach(NeuerKontakt);



			DataTable dtKundendaten = ds.Tables["Kundendaten"];

			DataTable dtMitarbeiterdaten = ds.Tables["Mitarbeiterdaten"];

			DataTable dtLieferantendaten = ds.Tables["Lieferantendaten"];



			Mitarbeiterzusatzdaten		= new MitarbeiterzusatzdatenItem(dtMitarbeiterdaten.NewRow(), (KontakteItem) this, FirmenStammdaten.Standardwerte);

			Kundenzusatzdaten			= new KundenzusatzdatenItem(dtKundendaten.NewRow(), (KontakteItem) this, FirmenStammdaten.Standardwerte, FirmenStammdaten.Konfigurationen);

			Lieferantenzusatzdaten		= new LieferantenzusatzdatenItem(dtLieferantendaten.NewRow(), (KontakteItem) this, FirmenStammdaten.Standardwerte);

			this.Aktivitäten			= new AktivitätenList();

		}



		////////////////////////////////////////////////////////////////////////////////////////////

		//	Delete																				  //

		////////////////////////////////////////////////////////////////////////////////////////////

		public override void Delete()

		{

			// Does not remove the contact; it sets the Gelöscht flag and saves that change through
			// base.Update.
			if (Empty) return;

			KontakteDataAdapter da = (KontakteDataAdapter) this.da;

			KontakteItem Kontakte = (KontakteItem) this._DALItem;

			Kontakte.Gelöscht = true;

			base.Update();

		}



		////////////////////////////////////////////////////////////////////////////////////////////

		//	Clear																				  //

		////////////////////////////////////////////////////////////////////////////////////////////

		public override void Clear()

		{

			// Drops the contact-person list and the extra data items after the base has cleared
			// its own state.
			base.Clear();

			AnsprechKontakte			= null;

			Kundenzusatzdaten			= null;

			Mitarbeiterzusatzdaten		= null;

			Lieferantenzusatzdaten		= null;

		}



		public void Refresh(FetchDirection Direction)

		{

			KontakteItem currentKontakt = (KontakteItem)this._DALItem;



			// The fetch direction starts from the current contact number, or from 0 when no
			// contact is loaded.
			int cMandantID = (!Empty) ? currentKontakt.Kontaktnummer : 0;

			Refresh(cMandantID, Direction, Guid.Empty);

		}



		public void Refresh(Guid KontaktID)

		{

			Refresh(-1, FetchDirection.CurrentRecord, KontaktID);

		}



		public void Refresh(int Nummer, FetchDirection Direction)

		{

			Refresh(Nummer, Direction, Guid.Empty);

		}



		public void Refresh(int Nummer, FetchDirection Direction, Guid KontaktID)

		{

			// Clearing comes first, so when Fill finds nothing the method returns with the object
			// cleared and every item field null.
			Clear();

			KontakteDataAdapter da = (KontakteDataAdapter) this.da;

			da.SetupFetch(Nummer, Direction, FirmenStammdaten.Benutzerfilter.ID, KontaktID);

			if (!Fill()) return;



			DataTable dtKontakte = ds.Tables["Kontakte"];

			DataTable dtKontaktAnsprechpartner = ds.Tables["Ansprechpartner"];

			AnsprechKontakte    = new AdressenViewList(dtKontaktAnsprechpartner);

			// Changes to the contact-person list are passed on as state changes of this contact.
			AnsprechKontakte.Changed += new EventHandler(this.RaiseEventStateChanged);

			

			// The first row of the main table becomes the current contact.
			KontakteItem currentKontakt = new KontakteItem(DefaultTable.Rows[0]);

			Attach(currentKontakt);



			DataTable dtKundendaten			= ds.Tables["Kundendaten"];

			DataTable dtMitarbeiterdaten	= ds.Tables["Mitarbeiterdaten"];

			DataTable dtLieferantendaten	= ds.Tables["Lieferantendaten"];



			Kundenzusatzdaten			= null;

			Lieferantenzusatzdaten		= null;

			Mitarbeiterzusatzdaten		= null;

			// Exactly one row means stored employee data. Zero rows, or more than one, fall back
			// to a new detached row with defaults, as the customer and supplier data below also
			// do.
			if (dtMitarbeiterdaten.Rows.Count == 1) Mitarbeiterzusatzdaten		= new MitarbeiterzusatzdatenItem(dtMitarbeiterdaten.Rows[0], currentKontakt, FirmenStammdaten.Konstanten);

			else Mitarbeiterzusatzdaten		= new MitarbeiterzusatzdatenItem(dtMitarbeiterdaten.NewRow(), (KontakteItem) this, FirmenStammdaten.Standardwerte);



			// With stored customer data, the first rows of Vertreter1 and Vertreter2 are read as
			// views of the representatives. Both tables therefore need at least one row whenever
			// Kundendaten has one.
			if (dtKundendaten.Rows.Count == 1)

			{

				DataTable vt1 = ds.Tables["Vertreter1"];

				DataTable vt2 = ds.Tables["Vertreter2"];

				KontakteItemView Vertreter1 = new KontakteItemView(vt1.Rows[0]);

				KontakteItemView Vertreter2 = new KontakteItemView(vt2.Rows[0]);

				Kundenzusatzdaten = new KundenzusatzdatenItem(dtKundendaten.Rows[0], currentKontakt, Vertreter1, Vertreter2, FirmenStammdaten.Konstanten);

			}

			else Kundenzusatzdaten		= new KundenzusatzdatenItem(dtKundendaten.NewRow(), (KontakteItem) this, FirmenStammdaten.Standardwerte, FirmenStammdaten.Konfigurationen);



			if (dtLieferantendaten.Rows.Count == 1) Lieferantenzusatzdaten = new LieferantenzusatzdatenItem(dtLieferantendaten.Rows[0], currentKontakt, FirmenStammdaten.Konstanten);

			else Lieferantenzusatzdaten		= new LieferantenzusatzdatenItem(dtLieferantendaten.NewRow(), (KontakteItem) this, FirmenStammdaten.Standardwerte);



			this.Aktivitäten = new AktivitätenList();

			DataTable dtAkt	= ds.Tables["Aktivität"];

			DataTable dtEr = ds.Tables["Erfasser"];

			DataTable dtVer= ds.Tables["Verantwortlicher"];

			// A single view of the contact is shared by every activity.
			KontakteItemView currentKontaktView = new KontakteItemView(currentKontakt);



			// Rows are paired by index, so row i of Aktivität, Erfasser and Verantwortlicher
			// belongs to the same activity. The three tables must be in the same order, and
			// Erfasser and Verantwortlicher need at least as many rows as Aktivität.
			for (int i=0; i < dtAkt.Rows.Count; i++)

			{

				KontakteItemView Erfasser		= new KontakteItemView(dtEr.Rows[i]);

				KontakteItemView Verantwortlicher= new KontakteItemView(dtVer.Rows[i]);

				AktivitätenItem dt				= new AktivitätenItem(dtAkt.Rows[i], currentKontaktView, Erfasser, Verantwortlicher, FirmenStammdaten.Konstanten);

				// Links each activity to the current contact item as its parent.
				dt.ParentDALStateItem = currentKontakt;

				this.Aktivitäten.Add(dt);

			}			

		}



		////////////////////////////////////////////////////////////////////////////////////////////

		//	Update																					//

		////////////////////////////////////////////////////////////////////////////////////////////

		public override void Update()

		{

			// Nothing is saved for an empty object. The main row is saved first, then the contact
			// persons, then the customer, supplier and employee data, each through its own
			// adapter.
			if (Empty) return;

			base.Update();



			// Builds the contact-person list as XML with one Ap element per entry carrying its ID;
			// two entries give <Root><Ap ID="…"/><Ap ID="…"/></Root>. The adapter receives this
			// text together with the contact's ID.
			XmlDocument	dom		= new XmlDocument();

			dom.LoadXml("<Root/>");



			foreach (KontakteItemView kv in AnsprechKontakte)

			{

				XmlElement	valNode = dom.CreateElement("Ap");

				valNode.SetAttribute("ID", kv.ID.ToString());



				dom.DocumentElement.AppendChild(valNode);

			}

			KontakteDataAdapter da = (KontakteDataAdapter) this.da;

			da.UpdateAnsprechpartnerWerbecodes(this._DALItem.ID, dom.InnerXml);



			// The list's changes are accepted only after they have been passed to the adapter.
			AnsprechKontakte.AcceptChanges();

			// AddToTableIfModifiedAndDetached hands the customer row to the Kundendaten table
			// before base.Update saves it through the customer adapter; the supplier and employee
			// data below follow the same two steps.
			Kundenzusatzdaten.AddToTableIfModifiedAndDetached(ds.Tables["Kundendaten"]);

			base.Update(new KundendatenDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen));



			Lieferantenzusatzdaten.AddToTableIfModifiedAndDetached(ds.Tables["Lieferantendaten"]);

			base.Update(new LieferantendatenDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen));



			Mitarbeiterzusatzdaten.AddToTableIfModifiedAndDetached(ds.Tables["Mitarbeiterdaten"]);

			base.Update(new MitarbeiterdatenDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen));



			// A single state event is raised after all saves are done.
			base.RaiseEventStateChanged();

		}



		////////////////////////////////////////////////////////////////////////////////////////////

		//	UpdateAktivitäten																	  //

		////////////////////////////////////////////////////////////////////////////////////////////

		public void UpdateAktivitäten()

		{

			// Saves activities apart from Update, through AktivitätenDataAdapter only.
			base.Update(new AktivitätenDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen));



		}



		////////////////////////////////////////////////////////////////////////////////////////////

		//	NewAktivität																	      //

		////////////////////////////////////////////////////////////////////////////////////////////

		public AktivitätenItem NewAktivität

		{

			// Each read returns a new activity on a new row of the Aktivität table. The current
			// user is both Erfasser and Verantwortlicher, and the status is the default activity
			// status; the activity is not added to Aktivitäten here.
			get 

			{

				return new AktivitätenItem(ds.Tables["Aktivität"].NewRow(),  new KontakteItemView((KontakteItem) this),

					FirmenStammdaten.Benutzer, FirmenStammdaten.Benutzer,

					FirmenStammdaten.Standardwerte[DAL.Konstanten.KonstantenKennung.AktivitätStatus]);

			}

		}



		/// <summary>
		/// Handles activity change events and forwards them as a state change of this contact.
		/// </summary>
		public void AktivitätChanged(object sender, EventArgs e)

		{

			base.RaiseEventStateChanged();

		}



		////////////////////////////////////////////////////////////////////////////////////////////

		//	CastOperator																	      //

		////////////////////////////////////////////////////////////////////////////////////////////

		public static implicit operator KontakteItem (Kontakt obj) 

		{ 

			// Casting to DALItemBase makes the null test use the base type, so a null Kontakt
			// gives null instead of reading _DALItem.
			return ((DALItemBase) obj == null) ? null : (KontakteItem) obj._DALItem; 

		}



		////////////////////////////////////////////////////////////////////////////////////////////

		//	ItemState																		  //

		////////////////////////////////////////////////////////////////////////////////////////////

		public override DALItemState ItemState

		{

			get 

			{ 

				// An empty object counts as Unchanged. Any other base state is returned as it is;
				// otherwise a change in any extra data item or in the contact-person list yields
				// Modified.
				if (Empty) return DALItemState.Unchanged;

				if (base.ItemState != DALItemState.Unchanged) return base.ItemState;

				if (Kundenzusatzdaten != null &&  Kundenzusatzdaten.ItemState != DALItemState.Unchanged) return DALItemState.Modified; 

				if (Lieferantenzusatzdaten != null &&  Lieferantenzusatzdaten.ItemState != DALItemState.Unchanged) return DALItemState.Modified; 

				if (Mitarbeiterzusatzdaten != null &&  Mitarbeiterzusatzdaten.ItemState != DALItemState.Unchanged) return DALItemState.Modified; 

				if (AnsprechKontakte.ItemState != DALItemState.Unchanged) return DALItemState.Modified; 

				return DALItemState.Unchanged;

			}

		}

	}

}
