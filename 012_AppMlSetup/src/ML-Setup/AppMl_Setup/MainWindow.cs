/*
 * Main window of the setup tool. The constructor loads its menu from an embedded XML resource. One
 * panel is built for each MLSetupControl value, and menu IDs are routed through SwitchTo to the
 * matching panel. Every control gets the same fixed security string. Exceptions from menu handling
 * are shown in a message box and do not propagate.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using DAL.Common;
using DAL.Common.Forms;

using DAL.Masterdaten;
using DAL.Masterdaten.Forms;

using DBAL;

using ApplicationBase;

namespace ML_Setup
{
	public class MLSetupMainWindow : MainWindowFrame
	{
		public MLSetupMainWindow()
		{
		}

		public MLSetupMainWindow(Database Database, DAL.Masterdaten.MasterDaten MasterDaten, BenutzerItemView BenutzerItemView)
			: base(Database, MasterDaten, BenutzerItemView)
		{
			string MainMenuFilename = "ML_Setup.MainMenu.xml";
			// The name must match the embedded resource's manifest name, which is the default
			// namespace plus the file name; GetManifestResourceStream returns null if no such
			// resource exists.
			MenuXML.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream(MainMenuFilename));
		}

		protected override string GetSecurity(ApplicationControls ac)
		{
			// The same access string is returned for every ac.
			return "A";
		}

		protected override void InitializeCommonApplicationControls()
		{
			_AktuelleControls = new ApplicationControls();
			_AktuelleControls[MLSetupControl.Übersicht] = new UebersichtControl(_Database, _MasterDaten);
			_AktuelleControls[MLSetupControl.Tabellen] = new TabellenControl(_Database, _MasterDaten);
			_AktuelleControls[MLSetupControl.Firma] = new FirmaControl(_MasterDaten, _BenutzerItemView);
			_AktuelleControls[MLSetupControl.Lizenzierung] = new LizenzierungControl(_MasterDaten);
			_AktuelleControls[MLSetupControl.Benutzer] = new BenutzerControl(_MasterDaten);
			_AktuelleControls[MLSetupControl.Sicherung] = new SicherungControl(_Database, _MasterDaten);

			// Übersicht is made active before SetupControl runs, which matches the panel that
			// MainWindow.Load shows.
			_AktuelleControls.CurrentActiveControlKey = MLSetupControl.Übersicht;

			foreach (ControlBase aktControl in _AktuelleControls.AllControls)
				SetupControl(aktControl);
		}

		protected override void MenuItem_Click(string ID, EventArgs e)
		{
			try
			{
				switch (ID)
				{
					case "MainWindow.Load":
						// The initial load shows the overview with null instead of forwarding e.
						SwitchTo(_AktuelleControls, MLSetupControl.Übersicht, null);
						break;
					case "Uebersicht":
						SwitchTo(_AktuelleControls, MLSetupControl.Übersicht, e);
						break;
					case "Tabellen":
						SwitchTo(_AktuelleControls, MLSetupControl.Tabellen, e);
						break;
					case "Firmen":
						SwitchTo(_AktuelleControls, MLSetupControl.Firma, e);
						break;
					case "Lizenzierung":
						SwitchTo(_AktuelleControls, MLSetupControl.Lizenzierung, e);
						break;
					case "Benutzer":
						SwitchTo(_AktuelleControls, MLSetupControl.Benutzer, e);
						break;
					case "Backup":
						SwitchTo(_AktuelleControls, MLSetupControl.Sicherung, e);
						break;
					default:
						// Unknown IDs are passed to the base window's handler.
						base.MenuItem_Click(ID, e);
						break;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Exception in MenuItemClick");
			}
		}
	}

	/// <summary>
	/// Keys for ApplicationControls, numbered 0 to 5 in declaration order.
	/// </summary>
	public enum MLSetupControl
	{
        Übersicht = 0,
        Tabellen,
		Firma,
        Lizenzierung,
		Benutzer,
		Sicherung
	}
}
