/*
 * Builds the main window for one company. It loads the menu from an embedded resource, creates
 * every page up front with the company data, and switches pages when a menu item is clicked. Pages
 * are keyed by MLSoftControl, whose member names serve as menu IDs, so a menu entry reaches its
 * page only when its ID matches a member name exactly. IDs that match no member go to the base
 * class, and any exception while switching is shown in a message box instead of being passed on.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Firmendaten;
using DAL.Masterdaten;
using DAL.Adressen.Forms;
using DAL.Artikel.Forms;
using DAL.Bestellwesen.Forms;
using DAL.ImportExport.Forms;
using DAL.Inventur.Forms;
using DAL.Lagerbuchhaltung.Forms;
using DAL.Kontakte.Forms;
using DAL.Statistik.Forms;
using DAL.Diverses.Forms;
using DAL.Auftrag.Forms;
using DAL.Auftragsbearbeitung;
using DAL.Rechnungsjournal.Forms;

using DBAL;

namespace ML_Soft
{
	/// <summary>
	/// Hauptfenster von ML-Soft für eine Firma: ihre Seiten, jede über einen Eintrag des Menüs (MainMenu.xml).
	/// </summary>
	public class MLSoftMainWindow : MainWindowFrame
	{
		/// <summary>
		/// Every page receives this object. The parameterless constructor leaves it null.
		/// </summary>
		private FirmenDaten _FirmenDaten = null;

		public MLSoftMainWindow()
		{
		}

		public MLSoftMainWindow(Database Database, DAL.Masterdaten.MasterDaten MasterDaten, BenutzerItemView BenutzerItemView, FirmenDaten FirmenDaten)
			: base(Database, MasterDaten, BenutzerItemView)
		{
			this._FirmenDaten = FirmenDaten;
			string MainMenuFilename = "ML_Soft.MainMenu.xml";
			// The resource name is the default namespace plus the file name. If no such resource
			// is embedded, GetManifestResourceStream returns null.
			MenuXML.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream(MainMenuFilename));
		}

		protected override string GetSecurity(ApplicationControls ac)
		{
			// Every page gets the same security string "A", whatever ac is.
			return "A";
		}

		protected override void InitializeCommonApplicationControls()
		{
			// A new collection replaces any earlier one, so calling this again recreates every
			// page.
			_AktuelleControls = new ApplicationControls();
			_AktuelleControls[MLSoftControl.Adressen] = new KontakteControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Adressliste] = new Adressliste(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Kundenliste] = new Kundenliste(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Lieferantenliste] = new Lieferantenliste(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Mitarbeiterliste] = new Mitarbeiterliste(_FirmenDaten);
			_AktuelleControls[MLSoftControl.ExportAdressendatei] = new ExportAdressendateiControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.ExportSerienbriefdatei] = new ExportSerienbriefControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Artikelliste] = new Artikelliste(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Lagerbewegungsliste] = new Lagerbewegungsliste(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Lagerbestandsliste] = new LagerbestandslisteControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Inventur] = new InventurControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Inventuruebersicht] = new InventurÜbersichtControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Inventurliste] = new InventurlisteControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Artikelbestandliste] = new ArtikelbestandlisteControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.NegativBestandNull] = new NegativBestandNullControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.StatistikExport] = new CSVExportControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.CocaColaStatistik] = new CocaColaStatistik(_FirmenDaten);
			_AktuelleControls[MLSoftControl.DatabaseTools] = new DatabaseTools(_FirmenDaten);
			_AktuelleControls[MLSoftControl.ImportStammdaten] = new ImportControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.ExportStammdaten] = new ExportControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.AngebotSchnellerfassung] = new AngebotSchnellerfassungControl(_FirmenDaten);
			// The same AuftragControl type serves three pages, told apart by the header type
			// passed: offers here, no header type for orders, and MATERIALKOPFZEILE for material
			// entry.
			_AktuelleControls[MLSoftControl.Angebotserfassung] = new AuftragControl(_FirmenDaten, Kopfzeilenart.Angebotsdaten);
			_AktuelleControls[MLSoftControl.AngebotAuftragserstellung] = new AngebotAuftragserstellungControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Auftragserfassung] = new AuftragControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Materialerfassung] = new AuftragControl(_FirmenDaten, Kopfzeilenart.MATERIALKOPFZEILE);
			_AktuelleControls[MLSoftControl.Tagesabschluss] = new TagesabschlussControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Stapeldruck] = new StapeldruckControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Wiederholungsdruck] = new WiederholungsdruckControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.MaterialPreiseAktualisieren] = new MaterialPreiseAktualisierenControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Rechnungsjournal] = new RechnungsjournalControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Mahnungen] = new MahnungDruckControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.RechnungsjournalUebersicht] = new RechnungsjournalÜbersichtControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.KundenkontenUebersicht] = new KundenkontenÜbersichtControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.OffenePostenUebersicht] = new OffenePostenÜbersichtControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.ProvisionenUebersicht] = new ProvisionenÜbersichtControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.Bestellvorschlag] = new BestellvorschlagControl(_FirmenDaten);
			_AktuelleControls[MLSoftControl.OffeneBestellungen] = new BestellListenControl(_FirmenDaten);

			// Adressen is the start page, the same page that MainWindow.Load switches to.
			_AktuelleControls.CurrentActiveControlKey = MLSoftControl.Adressen;

			// Each page is set up once, after all of them exist.
			foreach (ControlBase aktControl in _AktuelleControls.AllControls)
				SetupControl(aktControl);
		}

		protected override void MenuItem_Click(string ID, EventArgs e)
		{
			try
			{
				// The two special IDs are tested first. Wiederholungsdruck is also an
				// MLSoftControl name, but it must be opened with a Rechnung event argument instead
				// of the menu's e. Enum.IsDefined with a string is case-sensitive, so
				// "OffenePostenUebersicht" opens that page while "offenepostenuebersicht" goes to
				// the base.
				if (ID == "MainWindow.Load")
					SwitchTo(_AktuelleControls, MLSoftControl.Adressen, null);
				else if (ID == "Wiederholungsdruck")
					SwitchTo(_AktuelleControls, MLSoftControl.Wiederholungsdruck, new WiederholungsdruckEventArg(DAL.Konfiguration.Belegart.Rechnung));
				else if (Enum.IsDefined(typeof(MLSoftControl), ID))
					SwitchTo(_AktuelleControls, Enum.Parse(typeof(MLSoftControl), ID), e);
				else
					base.MenuItem_Click(ID, e);
			}
			catch (Exception ex)
			{
				// The error is reported here and not rethrown, so a failed page switch leaves the
				// window open.
				MessageBox.Show(ex.Message, "Exception in MenuItemClick");
			}
		}
	}

	/// <summary>
	/// Die Seiten von ML-Soft; ihr Name ist die ID ihres Menüeintrags.
	/// </summary>
	public enum MLSoftControl
	{
		/// <summary>
		/// Values count up from 0 in declaration order. The names, not the numbers, link menu IDs
		/// to pages, so renaming a member cuts off its menu entry.
		/// </summary>
		Adressen = 0,
		Adressliste,
		Kundenliste,
		Lieferantenliste,
		Mitarbeiterliste,
		ExportAdressendatei,
		ExportSerienbriefdatei,
		Artikelliste,
		Lagerbewegungsliste,
		Lagerbestandsliste,
		Inventur,
		Inventuruebersicht,
		Inventurliste,
		Artikelbestandliste,
		NegativBestandNull,
		StatistikExport,
		CocaColaStatistik,
		DatabaseTools,
		ImportStammdaten,
		ExportStammdaten,
		Tagesabschluss,
		Rechnungsjournal,
		Mahnungen,
		RechnungsjournalUebersicht,
		KundenkontenUebersicht,
		OffenePostenUebersicht,
		ProvisionenUebersicht,
		Stapeldruck,
		/// <summary>
		/// Never reaches the generic Enum.Parse branch, because MenuItem_Click tests this ID first.
		/// </summary>
		Wiederholungsdruck,
		MaterialPreiseAktualisieren,
		AngebotSchnellerfassung,
		Angebotserfassung,
		AngebotAuftragserstellung,
		Auftragserfassung,
		Materialerfassung,
		Bestellvorschlag,
		OffeneBestellungen
	}
}
