/*
 * Starts the setup application through the inherited login and, once logged in, opens the setup
 * window only for the user named Administrator.
 */
using System.Windows.Forms;

using DAL.Common;
using DAL.Common.Forms;
using DAL.Masterdaten;
using DAL.Masterdaten.Forms;

using DBAL;

namespace ML_Setup {
	public class ML_SetupApp : ApplicationBase.ApplicationBase
	{
		static int Main()
		{
			ML_SetupApp Me = new ML_SetupApp();
			return Me.StartUpLogin(true);
		}

		public override int MainFunction(DAL.Masterdaten.MasterDaten md, BenutzerItemView Benutzer)
		{
			if (Benutzer.Benutzername != "Administrator")
				return 0;
			MLSetupMainWindow f = new MLSetupMainWindow(_Server.CurrentDatabase, md, Benutzer);
			// A Retry dialog result yields 1; every other outcome, including a non-Administrator
			// user, yields 0.
			if (f.ShowDialog() == DialogResult.Retry)
				return 1;
			return 0;
		}
	}
}
