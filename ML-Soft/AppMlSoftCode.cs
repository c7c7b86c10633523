using System;
using System.Windows.Forms;

using DAL.Common;
using DAL.Firmendaten;
using DAL.Masterdaten;

namespace ML_Soft
{
	/// <summary>
	/// ML-Soft: Anmeldung am Server und als Benutzer (ApplicationBase), Wahl der Firma, Prüfung ihrer Lizenz,
	/// dann das Hauptfenster für die Firma.
	/// </summary>
	public class ML_SoftApp : ApplicationBase.ApplicationBase
	{
		static int Main()
		{
			ML_SoftApp Me = new ML_SoftApp();
			return Me.StartUpLogin(true);
		}

		public override int MainFunction(DAL.Masterdaten.MasterDaten md, BenutzerItemView Benutzer)
		{
			FirmaItemView[] Firmen = md.Firmen;
			if (Firmen.Length == 0)
			{
				MessageBox.Show("Es ist keine Firma angelegt (ML-Setup, Seite Firmen).", "ML-Soft", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return 0;
			}
			FirmaItemView Firma = Firmen[0];
			if (Firmen.Length > 1)
			{
				FirmenauswahlDialog fa = new FirmenauswahlDialog(Firmen);
				if (fa.ShowDialog() != DialogResult.OK) return 1;
				Firma = fa.Firma;
			}

			if (!Lizenziert(Firma)) return 1;

			Tabellennamen tn = new Tabellennamen(Firma.TabellenPräfix, Firma.Adresstabelle, Firma.Artikeltabelle, Firma.Konstantentabelle, Firma.Textbausteintabelle);
			FirmenDaten fd = new FirmenDaten(_Server.CurrentDatabase, Firma, tn, md, Benutzer.Benutzername);
			MLSoftMainWindow f = new MLSoftMainWindow(_Server.CurrentDatabase, md, Benutzer, fd);
			if (f.ShowDialog() == DialogResult.Retry)
				return 1;
			return 0;
		}

		/// <summary>
		/// die Lizenz der Firma: ohne gültige Lizenz wird sie nicht geöffnet (ihr Text wird gezeigt);
		/// ein Hinweis der gültigen Lizenz (z.B. die verbleibenden Tage) wird gezeigt
		/// </summary>
		public static bool Lizenziert(FirmaItemView Firma)
		{
			Lizenz Lizenz = Firma.Lizenz;
			if (Lizenz == null || !Lizenz.Lizenziert)
			{
				MessageBox.Show(Lizenz == null ? "Die Lizenz ist abgelaufen." : Lizenz.LizenzText, "Lizenz " + Firma.Bezeichnung, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
			if (Lizenz.LizenzText != "")
				MessageBox.Show(Lizenz.LizenzText, "Lizenz " + Firma.Bezeichnung, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}
	}
}
