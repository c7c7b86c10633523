/*
 * Mask 1 for orders and offers. The constructor registers the F2 to F7 and F11 commands, and
 * InitViewLists fills the combo boxes and both address text box groups from the company master
 * data before the base setup runs.
 */
using System;
using System.Windows.Forms;
using DAL.Common;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Maske 1 der Auftragserfassung: Kunde, Auftragsnummer und Anschrift des Auftrags mit seinen Befehlen.
	/// </summary>
	public class AuftragKopfzeile1Control : Kopfzeile1Control
	{
		/// <summary>
		/// Without an argument the mask is for Auftragsdaten.
		/// </summary>
		public AuftragKopfzeile1Control() : this(Kopfzeilenart.Auftragsdaten)
		{
		}

		/// <summary>
		/// Maske 1 für Belege der Art (Aufträge oder Angebote)
		/// </summary>
		public AuftragKopfzeile1Control(Kopfzeilenart Art) : base(Art)
		{
			AddMenuItem("Neuer Auftrag", new System.EventHandler(New_Click), Shortcut.F2);
			AddMenuItem("Vorheriger Auftrag", new System.EventHandler(Backward_Click), Shortcut.F3);
			AddMenuItem("Nächster Auftrag", new System.EventHandler(Forward_Click), Shortcut.F4);
			AddMenuItem("Speichern", new System.EventHandler(Save_Click), Shortcut.F6);
			AddMenuItem("Löschen", new System.EventHandler(Delete_Click), Shortcut.F7);
			AddMenuItem("Übersicht", new System.EventHandler(Übersicht_Click), Shortcut.F11);
			this.Name = "AuftragKopfzeile1Control";
		}

		private void Übersicht_Click(object sender, System.EventArgs e)
		{
			// Pending edits are discarded, not committed, before the overview is shown.
			this.CancelCurrentEdit();
			this._AuftragControl.SwitchTo(AuftragMaske.Übersicht);
		}

		public override void InitViewLists()
		{
			if (DesignMode) return;

			// The cast throws if the company data is not FirmenStammdaten.
			Stammdaten.FirmenStammdaten fd = (Stammdaten.FirmenStammdaten)this._AuftragControl._FirmenDaten;
			ComboBoxErlöskontogruppe.Konstanten = fd.Konstanten.Erlöskontogruppe;
			ComboBoxAuftragsart.Konstanten = fd.Konstanten.Auftragsart;
			KundenTextBoxes.AdressenViewList = fd.KundenViewList;
			AnschriftTextBoxes.AdressenViewList = fd.KundenViewList;

			base.InitViewLists();
		}
	}
}
