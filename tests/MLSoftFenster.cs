using System;
using System.Drawing.Printing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Firmendaten;
using ML_Soft;

namespace MLSoft.Tests
{
	/// <summary>
	/// ML-Soft for the test company behind the licence check: its main window constructed for the company as the start
	/// constructs it once the check has passed (FirmenDaten for the user Administrator), after the test has written the
	/// company's master data; pages opened through the menu, commands given through the menu Bearbeiten. The program runs
	/// in German (dates and numbers as a German user types them and as its SQL writes them).
	/// </summary>
	public class MLSoftFenster : Firma
	{
		public FirmenDaten FirmenDaten;
		public MLSoftMainWindow Fenster;
		public readonly Antworten Antworten = new Antworten();
		/// <summary>
		/// Field initializers run before the constructor body, so this holds the thread's culture
		/// from before de-DE is set, and Dispose puts it back.
		/// </summary>
		private readonly CultureInfo _Kultur = Thread.CurrentThread.CurrentCulture;

		public MLSoftFenster()
		{
			// Only the test thread is switched. The window is built and driven on this same
			// thread.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
		}

		public void Öffnen()
		{
			FirmenDaten = new FirmenDaten(Server.CurrentDatabase, FirmaItem, Tabellennamen, MasterDaten, "Administrator");
			Fenster = new MLSoftMainWindow(Server.CurrentDatabase, MasterDaten, MasterDaten.Benutzer[0], FirmenDaten);
			Fenster.Show();
		}

		/// <summary>
		/// This hides Firma.Dispose instead of overriding it. A call made through a Firma reference
		/// runs only the base method, which leaves the window open and the culture set to German.
		/// </summary>
		public new void Dispose()
		{
			Antworten.Dispose();
			if (Fenster != null) Fenster.Dispose();
			// The culture is restored after the window is gone and before the company is released.
			Thread.CurrentThread.CurrentCulture = _Kultur;
			base.Dispose();
		}

		public ControlBase Seite(string menue)
		{
			Eingabe.Menue(Fenster.Menu.MenuItems, menue).PerformClick();
			// The click's queued messages are processed here, so AktuelleSeite is already the new
			// page.
			Application.DoEvents();
			return Fenster.AktuelleSeite;
		}

		/// <summary>a command of the page (menu Bearbeiten) or of the window (menu Datei)</summary>
		public void Befehl(string text)
		{
			(Eingabe.Menue(Eingabe.Menue(Fenster.Menu.MenuItems, "Bearbeiten").MenuItems, text) ?? Eingabe.Menue(Fenster.Menu.MenuItems, text)).PerformClick();
			Application.DoEvents();
		}

		public T Feld<T>(string name)
		{
			return Eingabe.Feld<T>(Fenster.AktuelleSeite, name);
		}

		/// <summary>the text typed into a field of the current page, then Enter (the page moves on to the next field)</summary>
		public void Eingeben(string name, string text)
		{
			TextBox feld = Feld<TextBox>(name);
			// The window is activated first so the field can take the focus before it is left.
			Fenster.Activate();
			feld.Focus();
			feld.Text = text;
			Fenster.AktuelleSeite.SelectNextControl(feld, true, true, true, true);
			Application.DoEvents();
		}

		/// <summary>the command's print preview, rendered as the preview renders it; the number of its pages</summary>
		public int Vorschau(string befehl, out PrintDocument report)
		{
			// Cleared so that index 0 is the preview raised by this command.
			Antworten.Vorschauen.Clear();
			Befehl(befehl);
			report = Antworten.Vorschauen[0];
			// The pages are rendered into memory, not sent to a printer. Each rendered page gives
			// one entry of GetPreviewPageInfo.
			PreviewPrintController seiten = new PreviewPrintController();
			report.PrintController = seiten;
			report.Print();
			return seiten.GetPreviewPageInfo().Length;
		}

		public object Sql(string tsql)
		{
			// Placeholders such as $KONSTANTEN$ become this company's table names before the SQL
			// runs.
			return Scalar(Tabellennamen.ReplaceTablenames(tsql));
		}

		public Guid Konstante(string Kennung, int Nummer, string Bezeichnung, string Wert)
		{
			Guid ID = Guid.NewGuid();
			Sql("INSERT INTO $KONSTANTEN$ (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante) VALUES ('" + ID + "', '"
				+ Kennung + "', " + Nummer + ", '" + Bezeichnung + "', '" + Wert + "', 0)");
			return ID;
		}
	}
}
