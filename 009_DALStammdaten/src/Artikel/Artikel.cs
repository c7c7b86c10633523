/*
 * Loads, creates, copies, soft-deletes and saves one article together with its dependent data, all
 * held in the DataSet of the base DALItem and exposed as public fields. Each fetch follows the
 * same pattern: Clear, configure the ArtikelDataAdapter, Fill, then SetupArtikel turns the filled
 * tables into item objects and list collections linked back to this object. Update writes the
 * article row first, then each dependent table through its own adapter, and appends a batch
 * archive row when the batch number differs from the one loaded. ItemState combines the state of
 * the article row with that of every child, so a change to any price, list or language entry
 * counts as a change of the article. RefreshEinkauf and RefreshVerkauf also fill the Aktuelle*
 * fields from the first row of their extra condition tables.
 */
using System;
using System.Data;
using System.ComponentModel;
using DBAL.SQL.Client;

using DAL.Common;
using DAL.Common.DBAL;

using DAL.Stammdaten;
using DAL.Artikel.DBAL;
using DAL.Konstanten;
using DAL.Kontakte;
using DAL.Einkaufskonditionen;
using DAL.Verkaufskonditionen;
using DAL.Vertreterprovisionen;

namespace DAL.Artikel
{
	/// <summary>
	/// The base supplies the DataSet ds, the adapter da, the attached row item _DALItem and Empty;
	/// every method here reads the related tables from ds by name.
	/// </summary>
	public class Artikel : DAL.Common.DALItem
	{
		#region Schnittstellendefinition: InstanceVariables
		/// <summary>
		/// Supplies the server connection, table names, configuration, constants and default values
		/// used by every fetch, child item and update.
		/// </summary>
		protected FirmenStammdaten FirmenStammdaten;

		public ArtikelstaffelpreiseItem			Artikelstaffelpreise			= null;
		public ArtikelzusatzdatenItem			Artikelzusatzdaten				= null;
		public ArtikelBatchnummerViewList		Artikelbatchnummern				= null;
		public EinkaufspreiseList				Einkaufspreise					= null;
		public PreislisteList					Preislisten						= null;
		public FremdSpracheList					FremdSprachen					= null;
		/// <summary>
		/// The quantities are -1 while nothing is loaded (initial value and Clear), 0 for Bestand
		/// and InBe_Menge after New or Copy, and otherwise come from the Mengen table in
		/// SetupArtikel.
		/// </summary>
		public double							Bestand							= -1;
		public double							InBe_Menge						= -1;
		public double							Rückstand_Menge					= -1;
		public double							Bestellte_Menge					= -1;
		public double							Gelieferte_Menge				= -1;
		/// <summary>
		/// Batch number as loaded; Update compares it with the current one to decide whether to
		/// write a batch archive row.
		/// </summary>
		public int								BatchAlt						= 0;
		public double							Verpackungsmenge				= 1;
		public KonstantenItemView				VerpackungsmengeEinheit			= null;

		/// <summary>
		/// The Aktuelle* fields are set only by RefreshEinkauf or RefreshVerkauf, and only when
		/// their table returned at least one row; every other load leaves them null.
		/// </summary>
		public EinkaufskonditionenItem			AktuelleEinkaufskondition		= null;
		public EinkaufspreisItem				AktuellerEinkaufspreis			= null;
		public VerkaufskonditionenItem          AktuelleVerkaufskondition       = null;
		public VertreterprovisionenItem         AktuelleVertreterprovision       = null;
		public PreislisteItem                   AktuellePreisliste              = null;
		#endregion


		#region Schnittstellendefinition: Creation
		/// <summary>
		/// The adapter is built from the company connection and table names before the constructor
		/// body runs, so FirmenStammdaten must not be null.
		/// </summary>
		public Artikel(FirmenStammdaten FirmenStammdaten) : 
			base(new ArtikelDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen))
		{
			this.FirmenStammdaten = FirmenStammdaten;
		}
		#endregion


		#region Schnittstellendefinition: Management
		public override void Copy()
		{
			base.Copy();

			// After base.Copy, _DALItem is treated as the new ArtikelItem that receives a fresh
			// number and fresh child items.
			ArtikelDataAdapter artikelDA = (ArtikelDataAdapter) da;
			ArtikelItem neuerArtikel = (ArtikelItem) _DALItem;

			// The copy gets the number following the current highest article number in the
			// database, not a number derived from the source article.
			neuerArtikel.ArtikelnummerDB = ArtikelnummerConverter.GetNextDBValue (artikelDA.GetMaxArtikelNummer());

			DataTable tblStaffelpreise = (DataTable) ds.Tables["Artikelstaffelpreise"];
			// Scale prices and additional data start as new empty rows, so they are not carried
			// over from the source article.
			Artikelstaffelpreise		= new ArtikelstaffelpreiseItem(tblStaffelpreise.NewRow(), neuerArtikel);
			DataTable tblArtikelzusatzdaten = (DataTable) ds.Tables["Artikelzusatzdaten"];
			Artikelzusatzdaten			= new ArtikelzusatzdatenItem(tblArtikelzusatzdaten.NewRow(), neuerArtikel, FirmenStammdaten);
			DataTable tblArtikelbatchnummer = (DataTable) ds.Tables["Artikelbatchnummer"];
			Artikelbatchnummern			= new ArtikelBatchnummerViewList(tblArtikelbatchnummer);
			Einkaufspreise				= new EinkaufspreiseList();
			Preislisten					= new PreislisteList();
			FremdSprachen				= new FremdSpracheList();
			// Only Bestand and InBe_Menge are reset; the other quantities keep their values from
			// the source article.
			Bestand						= 0;
			InBe_Menge					= 0;
			BatchAlt					= 0;
			Verpackungsmenge			= 1;
			VerpackungsmengeEinheit		= null;

			AktuelleEinkaufskondition	= null;
			AktuellerEinkaufspreis		= null;
			AktuellePreisliste			= null;
			AktuelleVerkaufskondition  	= null;
			AktuelleVertreterprovision 	= null;
			((DALStateItem) _DALItem).Changed += new EventHandler(base.RaiseEventStateChanged);
			RaiseEventStateChanged();
		}

		/// <summary>
		/// Returns the object to the unloaded state that ItemState and Delete treat as empty;
		/// quantities go back to -1.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			Artikelstaffelpreise			= null;
			Artikelzusatzdaten				= null;
			Artikelbatchnummern				= null;
			Einkaufspreise					= null;
			Preislisten						= null;
			FremdSprachen					= null;
			AktuellePreisliste				= null;
			AktuelleEinkaufskondition		= null;
			AktuellerEinkaufspreis			= null;
			AktuelleVerkaufskondition  		= null;
			AktuelleVertreterprovision 		= null;
			Bestand							= -1;
			InBe_Menge						= -1;
			Rückstand_Menge					= -1;
			Bestellte_Menge					= -1;
			Gelieferte_Menge				= -1;
			BatchAlt						= 0;
			
			Verpackungsmenge				= 1;
			VerpackungsmengeEinheit			= null;
		}

		/// <summary>
		/// Derives the next free article number from the current maximum, then runs the same
		/// creation path as the overload that takes a number.
		/// </summary>
		public void New(Standardwerte Standardwerte)
		{
			// Neue Artikelnummer laden
			ArtikelDataAdapter artikelDA = (ArtikelDataAdapter) da;
			string artikelnummer = ArtikelnummerConverter.GetNextDBValue (artikelDA.GetMaxArtikelNummer());

			New(artikelnummer, Standardwerte);
		}

		public void New(string Artikelnummer, Standardwerte Standardwerte)
		{
			// Clear runs first so nothing from a previously loaded article survives; FillSchema is
			// called before NewRow so the tables read below are present with their columns.
			Clear();
			FillSchema();

			Attach(new ArtikelItem(DefaultTable.NewRow(), Artikelnummer, Standardwerte));
			DataTable tblStaffelpreise = (DataTable) ds.Tables["Artikelstaffelpreise"];
			Artikelstaffelpreise		= new ArtikelstaffelpreiseItem(tblStaffelpreise.NewRow(), (ArtikelItem)_DALItem);
			DataTable tblArtikelzusatzdaten = (DataTable) ds.Tables["Artikelzusatzdaten"];
			Artikelzusatzdaten			= new ArtikelzusatzdatenItem(tblArtikelzusatzdaten.NewRow(), (ArtikelItem)_DALItem, FirmenStammdaten);
			DataTable tblArtikelbatchnummer = (DataTable) ds.Tables["Artikelbatchnummer"];
			Artikelbatchnummern			= new ArtikelBatchnummerViewList(tblArtikelbatchnummer);
			Einkaufspreise				= new EinkaufspreiseList();
			Preislisten					= new PreislisteList();
			FremdSprachen				= new FremdSpracheList();
			Bestand						= 0;
			InBe_Menge					= 0;
			BatchAlt					= 0;
			Verpackungsmenge			= 1;
			// The packaging unit comes from the default quantity unit, whereas Verpackungsmenge is
			// fixed at 1.
			VerpackungsmengeEinheit		= Standardwerte[KonstantenKennung.Mengeneinheit];
		}

		/// <summary>
		/// Deletion is soft: only the Gelöscht flag is set and the article row saved, dependent
		/// tables are left alone; nothing happens on an empty object.
		/// </summary>
		public override void Delete()
		{
			if (Empty) return;			

			ArtikelItem neuerArtikel = (ArtikelItem) _DALItem;
			neuerArtikel.Gelöscht = true;
			base.Update();
		}

		public void Refresh(FetchDirection Direction)
		{
			ArtikelItem artikel = (ArtikelItem) _DALItem;
			// With no article loaded an empty number is passed, which the overload ignores for
			// FetchDirection.In.
			string ArtikelNr = artikel == null ? "" : artikel.ArtikelnummerDB;

			Refresh(ArtikelNr, Direction);
		}
	
		public void Refresh([Description("Artikelnummer (in DB-Format) des Artikels")] string ArtikelNummer, [Description("wider-, vor-  oder rueckwaerts navigieren")] FetchDirection Direction)
		{
			// An empty number with FetchDirection.In returns before Clear, so the current article
			// stays loaded; other directions go on to fetch with the empty number.
			if (ArtikelNummer == "" && Direction == FetchDirection.In) return;

			Clear();

			ArtikelDataAdapter artikelDA = (ArtikelDataAdapter) da;
			// The LagerabbuchungBeiLSDruck setting is handed to every fetch variant of the
			// adapter.
			artikelDA.SetupFetch(ArtikelNummer, Direction, FirmenStammdaten.Konfigurationen.LagerabbuchungBeiLSDruck.Value);

			// When Fill fails the object stays in the cleared state left by Clear.
			if (!Fill()) return;
			SetupArtikel();
		}

		/// <summary>
		/// Same flow as Refresh by number, but the adapter selects by article code.
		/// </summary>
		public void RefreshArtikelcode([Description("Artikelnummer (in DB-Format) des Artikels")] string Artikelcode, [Description("wider-, vor-  oder rueckwaerts navigieren")] FetchDirection Direction)
		{
			if (Artikelcode == "" && Direction == FetchDirection.In) return;

			Clear();

			ArtikelDataAdapter artikelDA = (ArtikelDataAdapter) da;
			artikelDA.SetupFetchArtikelcode(Artikelcode, Direction, FirmenStammdaten.Konfigurationen.LagerabbuchungBeiLSDruck.Value);

			if (!Fill()) return;
			SetupArtikel();
		}

		public void RefreshArtikelEAN(string ean)
		{
			// Unlike the number and code variants, Clear runs before the empty check, so an empty
			// EAN leaves the object cleared.
			Clear();
			if (ean == "")
				return;

			ArtikelDataAdapter artikelDA = (ArtikelDataAdapter) da;
			artikelDA.SetupFetchArtikelEAN(ean, FirmenStammdaten.Konfigurationen.LagerabbuchungBeiLSDruck.Value);
			if (!Fill()) return;
			SetupArtikel();
		}
		
		public void Refresh([Description("Artikel")] ArtikelItemView Artikel)
		{
			Clear();

			ArtikelDataAdapter artikelDA = (ArtikelDataAdapter) da;
			// Looks the article up by its ID; Artikel must not be null.
			artikelDA.SetupFetch(Artikel.ID, FirmenStammdaten.Konfigurationen.LagerabbuchungBeiLSDruck.Value);

			if (!Fill()) return;
			SetupArtikel();
		}

		public void RefreshEinkauf([Description("Artikel")] ArtikelItemView Artikel, 
									[Description("Lieferant")] DAL.Kontakte.KontakteItemView Lieferant,
									[Description("Preisliste")] KonstantenItemView Preisliste,
									[Description("Datum")] System.DateTime Datum)
		{
			Clear();

			ArtikelDataAdapter artikelDA = (ArtikelDataAdapter) da;
			// A null supplier or price list is passed as Guid.Empty; Artikel itself must not be
			// null.
			artikelDA.SetupFetchEinkauf(Artikel.ID, Lieferant == null ? Guid.Empty : Lieferant.ID, Preisliste == null ? Guid.Empty : Preisliste.ID, Datum, FirmenStammdaten.Konfigurationen.LagerabbuchungBeiLSDruck.Value);

			if (!Fill()) return;
			SetupArtikel();	

			// Aktuelle Einkaufskondition
			DataTable tblEinkaufskondition = (DataTable) ds.Tables["Einkaufskondition"];
			// Only the first condition row is used, and it is built with KeineAdresse rather than
			// the given supplier.
			if (tblEinkaufskondition != null && tblEinkaufskondition.Rows.Count > 0) AktuelleEinkaufskondition = new DAL.Einkaufskonditionen.EinkaufskonditionenItem(tblEinkaufskondition.Rows[0], KontakteItemView.KeineAdresse, new DAL.Artikel.ArtikelItemView((ArtikelItem) _DALItem), FirmenStammdaten.Konstanten);

			// Aktueller Einkaufspreis
			DataTable tblEinkaufspreis = (DataTable) ds.Tables["Einkaufspreis"];
			// This reads the singular Einkaufspreis table, which is separate from the
			// Einkaufspreise table that fills the Einkaufspreise list.
			if (tblEinkaufspreis != null && tblEinkaufspreis.Rows.Count > 0) AktuellerEinkaufspreis = new EinkaufspreisItem(tblEinkaufspreis.Rows[0], (ArtikelItem) _DALItem, KontakteItemView.KeineAdresse, FirmenStammdaten.Konstanten);
		}

		public void RefreshVerkauf([Description("Artikel")] ArtikelItemView Artikel, 
									[Description("Kunde")] DAL.Kontakte.KontakteItemView Kunde,
									[Description("Vertreter")] DAL.Kontakte.KontakteItemView Vertreter,
									[Description("Preisliste")] KonstantenItemView Preisliste,
									[Description("Datum")] System.DateTime Datum)
		{
			// Null customer, representative or price list are mapped to Guid.Empty before
			// delegating to the Guid overload.
			RefreshVerkauf(Artikel.ID, Kunde == null ? Guid.Empty : Kunde.ID, Vertreter == null ? Guid.Empty : Vertreter.ID, Preisliste == null ? Guid.Empty : Preisliste.ID, Datum);
		}

		public void RefreshVerkauf([Description("Artikel")] Guid ArtikelID, 
									[Description("Kunde")] Guid KundeID,
									[Description("Vertreter")] Guid VertreterID,
									[Description("Preisliste")] Guid PreislisteID,
									[Description("Datum")] System.DateTime Datum)
		{
			Clear();

			ArtikelDataAdapter artikelDA = (ArtikelDataAdapter) da;
			artikelDA.SetupFetchVerkauf(ArtikelID, KundeID, VertreterID, PreislisteID, Datum, FirmenStammdaten.Konfigurationen.LagerabbuchungBeiLSDruck.Value);

			if (!Fill()) return;
			SetupArtikel();	
		
			// Aktuelle Verkaufskondition
			DataTable tblVerkaufskondition = (DataTable) ds.Tables["Verkaufskondition"];
			// As with the purchase condition, only the first row is used and the contact is
			// KeineAdresse.
			if (tblVerkaufskondition != null && tblVerkaufskondition.Rows.Count > 0) AktuelleVerkaufskondition = new DAL.Verkaufskonditionen.VerkaufskonditionenItem(tblVerkaufskondition.Rows[0], KontakteItemView.KeineAdresse, new DAL.Artikel.ArtikelItemView((ArtikelItem) _DALItem), FirmenStammdaten.Konstanten);
			
			// Aktuelle Vertreterprovision
			DataTable tblVertreterprovision = (DataTable)ds.Tables["Vertreterprovision"];
			// Both contact arguments are KeineAdresse.
			if (tblVertreterprovision != null && tblVertreterprovision.Rows.Count > 0) AktuelleVertreterprovision = new VertreterprovisionenItem(tblVertreterprovision.Rows[0], KontakteItemView.KeineAdresse, KontakteItemView.KeineAdresse, new ArtikelItemView((ArtikelItem) _DALItem), FirmenStammdaten.Konstanten);

			// Aktuelle Preisliste
			DataTable tblPreisliste = (DataTable)ds.Tables["Preisliste"];
			// The singular Preisliste table is separate from Preislisten, which fills the
			// Preislisten list.
			if (tblPreisliste != null && tblPreisliste.Rows.Count > 0) AktuellePreisliste = new PreislisteItem(tblPreisliste.Rows[0], (ArtikelItem) _DALItem, FirmenStammdaten.Konstanten);		
		}
	
		
		// interne Methode
		void SetupArtikel()
		{
			ArtikelItem artikel = new ArtikelItem(DefaultTable.Rows[0], FirmenStammdaten.Textbausteine, FirmenStammdaten.Konstanten);
			Attach(artikel);
			Verpackungsmenge = artikel.Verpackungsmenge;
			VerpackungsmengeEinheit = artikel.VerpackungsmengeEinheit;

			DataTable tblStaffelpreise = (DataTable) ds.Tables["Artikelstaffelpreise"];
			// A stored row is reused only when exactly one exists; otherwise a new detached row is
			// used, which Update later adds to the table if it was modified.
			if (tblStaffelpreise.Rows.Count == 1) Artikelstaffelpreise = new ArtikelstaffelpreiseItem(tblStaffelpreise.Rows[0], artikel);
			else Artikelstaffelpreise = new ArtikelstaffelpreiseItem(tblStaffelpreise.NewRow(), artikel);

			DataTable tblArtikelzusatzdaten = (DataTable) ds.Tables["Artikelzusatzdaten"];
			if (tblArtikelzusatzdaten.Rows.Count == 1) Artikelzusatzdaten = new ArtikelzusatzdatenItem(tblArtikelzusatzdaten.Rows[0], artikel, FirmenStammdaten);
			else Artikelzusatzdaten = new ArtikelzusatzdatenItem(tblArtikelzusatzdaten.NewRow(), artikel, FirmenStammdaten);

			Artikelbatchnummern = new ArtikelBatchnummerViewList((DataTable) ds.Tables["Artikelbatchnummer"]);
			
			Einkaufspreise = new EinkaufspreiseList();
			DataTable tblEinkaufspreis = (DataTable) ds.Tables["Einkaufspreise"];
			DataTable tblLieferanten = (DataTable) ds.Tables["Lieferanten"];
			// Purchase prices and suppliers are paired by index, so the Lieferanten table must
			// hold at least as many rows, in the same order, as Einkaufspreise.
			for(int i = 0; i < tblEinkaufspreis.Rows.Count; i++)
			{
				DAL.Kontakte.KontakteItemView lieferant = new DAL.Kontakte.KontakteItemView(tblLieferanten.Rows[i]);
				EinkaufspreisItem einkaufspreis = new EinkaufspreisItem(tblEinkaufspreis.Rows[i], artikel, lieferant, FirmenStammdaten.Konstanten);
				// Linking each child to this object lets its changes show up in this article's
				// state.
				einkaufspreis.ParentDALStateItem = this;
				Einkaufspreise.Add(einkaufspreis);
			}

			Preislisten = new PreislisteList();
			DataTable tblPreislisten = (DataTable) ds.Tables["Preislisten"];
			for(int i = 0; i < tblPreislisten.Rows.Count; i++)
			{
				PreislisteItem preisliste = new PreislisteItem(tblPreislisten.Rows[i], artikel, FirmenStammdaten.Konstanten);
				preisliste.ParentDALStateItem = this;
				Preislisten.Add(preisliste);
			}
			
			FremdSprachen = new FremdSpracheList();
			DataTable tblFremdSprachen = (DataTable) ds.Tables["FremdSprachen"];
			for(int i = 0; i < tblFremdSprachen.Rows.Count; i++)
			{
				FremdSpracheItem fremdSprache = new FremdSpracheItem(tblFremdSprachen.Rows[i], artikel, FirmenStammdaten.Konstanten);
				fremdSprache.ParentDALStateItem = this;
				FremdSprachen.Add(fremdSprache);
			}

			// The unboxing casts need double columns; a null value or any other type throws
			// InvalidCastException.
			Bestand = (double) ds.Tables["Mengen"].Rows[0]["Bestand"];
			Rückstand_Menge = (double) ds.Tables["Mengen"].Rows[0]["Rückstandsmenge_Menge"];
			InBe_Menge = (double) ds.Tables["Mengen"].Rows[0]["InBest_Menge"];
			Gelieferte_Menge = (double) ds.Tables["Mengen"].Rows[0]["Gelieferte_Menge"];
			Bestellte_Menge = (double) ds.Tables["Mengen"].Rows[0]["Bestellmenge"];
			// Snapshot taken after loading, so a later change of the batch number is detectable in
			// Update.
			BatchAlt = artikel.Batchnummer;
		}

		public override void Update()
		{
			// The article row is saved first, then each dependent table through its own adapter,
			// all against the same DataSet.
			base.Update();
			
			// Scale prices and additional data that were created as new rows must be added to
			// their tables before their adapter runs, or they would not be written.
			Artikelstaffelpreise.AddToTableIfModifiedAndDetached(ds.Tables["Artikelstaffelpreise"]);
			base.Update(new ArtikelstaffelpreiseDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen));
			
			Artikelzusatzdaten.AddToTableIfModifiedAndDetached(ds.Tables["Artikelzusatzdaten"]);
			base.Update(new ArtikelzusatzdatenDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen));
			
			// Prices, price lists and languages are saved from whatever rows their tables hold;
			// items created by Einkaufspreis, Preisliste or FremdSprache come from NewRow on those
			// tables.
			base.Update(new EinkaufspreisDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen));
			base.Update(new PreislisteDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen));
			base.Update(new FremdSprachenDataAdapter(FirmenStammdaten.Database.ServerConnection, FirmenStammdaten.Tabellennamen));

			// BatchArchiv
			ArtikelItem neu = (ArtikelItem) _DALItem;
			// An archive row is written only when the batch number differs from the value loaded
			// or set by New and Copy.
			if (BatchAlt != neu.Batchnummer)
			{
				SqlCommand DBCommand = new SqlCommand();
				DBCommand.Connection = FirmenStammdaten.Database.ServerConnection;
				// The SQL checks that the archive table exists, so the insert is skipped where it
				// is missing; the $...$ placeholder is replaced with the real table name on the
				// next line.
				DBCommand.CommandText = "if exists (select * from dbo.sysobjects where id = object_id(N'[$ARTIKELBATCHNUMMER$]') and OBJECTPROPERTY(id, N'IsUserTable') = 1) begin INSERT INTO $ARTIKELBATCHNUMMER$(ID, ArtikelID, Batchnummer, Artikelnummer, MatchCode, Bezeichnung, ErstelltAm) VALUES (@ID, @ArtikelID, @Batchnummer, @Artikelnummer, @MatchCode, @Bezeichnung, @ErstelltAm); END";
				DBCommand.CommandText = FirmenStammdaten.Tabellennamen.ReplaceTablenames(DBCommand.CommandText);
				DBCommand.Parameters.Clear();
				Guid ID = Guid.NewGuid();
				DBCommand.Parameters.Add(new SqlParameter("@ID", ID));
				DBCommand.Parameters.Add(new SqlParameter("@ArtikelID", neu.ID));
				DBCommand.Parameters.Add(new SqlParameter("@Batchnummer", neu.Batchnummer));
				DBCommand.Parameters.Add(new SqlParameter("@Artikelnummer", neu.ArtikelnummerDB));
				DBCommand.Parameters.Add(new SqlParameter("@MatchCode", neu.MatchCode));
				DBCommand.Parameters.Add(new SqlParameter("@Bezeichnung", neu.Bezeichnung));
				// Only the date is stored, without the time of day.
				DBCommand.Parameters.Add(new SqlParameter("@ErstelltAm", System.DateTime.Today));
				DBCommand.ExecuteNonQuery();
			}
		}
		#endregion


		#region Schnittstellendefinition: from IDALContainer
		/// <summary>
		/// Returns the loaded price whose supplier compares equal with ==; otherwise a new item
		/// with the default currency is returned without being added to Einkaufspreise.
		/// </summary>
		public EinkaufspreisItem Einkaufspreis([Description("Lieferant")] DAL.Kontakte.KontakteItemView Lieferant)
		{
			// bestehenden Einkaufspreis suchen
			foreach (EinkaufspreisItem itm in Einkaufspreise)
				if (itm.Lieferant == Lieferant) 
					return itm;

			EinkaufspreisItem neuerPreis = new EinkaufspreisItem(ds.Tables["Einkaufspreise"].NewRow(), this, Lieferant, FirmenStammdaten.Standardwerte[DAL.Konstanten.KonstantenKennung.Währung]);
			neuerPreis.ParentDALStateItem = this;
			return neuerPreis;
		}

		public PreislisteItem Preisliste([Description("Preisliste")] KonstantenItemView Preisliste)
		{
			// Creates a new entry when none exists.
			return this.Preisliste(Preisliste, true);
		}

		/// <summary>
		/// A null price list returns null; with NeuenSatzAnlegen false an unknown list also returns
		/// null, otherwise a new item linked to this article is returned but not added to
		/// Preislisten.
		/// </summary>
		public PreislisteItem Preisliste([Description("Preisliste")] KonstantenItemView Preisliste, bool NeuenSatzAnlegen)
		{
			// keine Preisliste übergeben
			if (Preisliste == null) return null;

			// bestehende Preisliste suchen
			foreach (PreislisteItem itm in Preislisten) if (itm.Preisliste == Preisliste) return itm;
		
			if (NeuenSatzAnlegen)
			{
				PreislisteItem neuerPreis = new PreislisteItem(ds.Tables["Preislisten"].NewRow(), this, Preisliste);
				neuerPreis.ParentDALStateItem = this;
				return neuerPreis;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// Works like Preisliste with creation enabled: null returns null, a new language item is
		/// not added to FremdSprachen.
		/// </summary>
		public FremdSpracheItem FremdSprache([Description("FremdSprache")] KonstantenItemView FremdSprache)
		{
			// keine FremdSprache übergeben
			if (FremdSprache == null) return null;

			// bestehende FremdSprache suchen
			foreach (FremdSpracheItem itm in FremdSprachen) if (itm.Sprache == FremdSprache) return itm;
		
			FremdSpracheItem neue = new FremdSpracheItem(ds.Tables["FremdSprachen"].NewRow(), this, FremdSprache);
			neue.ParentDALStateItem = this;
			return neue;
		}
		#endregion


		#region Schnittstellendefinition: from IDALState
		/// <summary>
		/// Precedence: an empty object counts as Unmodified, an added article stays Added, any
		/// non-Unmodified child makes the whole Modified, and otherwise the state of the article
		/// row decides.
		/// </summary>
		public override DALItemState ItemState
		{
			get 
			{
				if (Empty) return DALItemState.Unmodified;
				if (base.ItemState == DALItemState.Added) return DALItemState.Added;
				if (Artikelstaffelpreise != null && Artikelstaffelpreise.ItemState != DALItemState.Unmodified) return DALItemState.Modified;
				if (Artikelzusatzdaten != null && Artikelzusatzdaten.ItemState != DALItemState.Unmodified) return DALItemState.Modified;
				if (Einkaufspreise != null && Einkaufspreise.ItemState != DALItemState.Unmodified) return DALItemState.Modified;
				if (Preislisten != null && Preislisten.ItemState != DALItemState.Unmodified) return DALItemState.Modified;
				if (FremdSprachen != null && FremdSprachen.ItemState != DALItemState.Unmodified) return DALItemState.Modified;
				return base.ItemState;
			}
		}
		#endregion


		#region Schnittstellendefinition: from Cast
		public static implicit operator ArtikelItem(Artikel obj)
		{
			// Converting a null Artikel gives null instead of throwing.
			return obj == null ? null : (ArtikelItem) obj._DALItem;
		}
		#endregion

		public bool Verkauf
		{
			// True only when the DataSet contains a Verkaufskondition table, the table
			// RefreshVerkauf reads after its fetch.
			get { return ds.Tables["Verkaufskondition"] != null; }
		}
	}
}
