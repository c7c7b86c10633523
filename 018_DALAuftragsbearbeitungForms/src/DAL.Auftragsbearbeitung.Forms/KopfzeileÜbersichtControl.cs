/*
 * Lists the company's order headers of the current header kind and hands the chosen one to the
 * parent AuftragControl, which opens it; Zurück switches the parent back to Maske1. The parent is
 * picked up once the control is created, so BindToData and both commands depend on the control
 * sitting directly inside an AuftragControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.Forms;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Die Übersicht der Auftragserfassung: die Aufträge der Firma (KopfzeileListView). Öffnen (F6 oder Doppelklick)
	/// zeigt den gewählten Auftrag in der Maske 1, Zurück (F3) die Maske 1 mit dem bisherigen Auftrag.
	/// </summary>
	public class KopfzeileÜbersichtControl : ControlBaseFirmenDaten
	{
		#region Steuerelemente
		protected KopfzeileListView KopfzeileListView;
		protected AuftragControl _AuftragControl = null;
		#endregion

		#region Konstruktion
		public KopfzeileÜbersichtControl() : base(null)
		{
			this.KopfzeileListView = new KopfzeileListView();
			this.SuspendLayout();
			this.KopfzeileListView.Dock = DockStyle.Fill;
			this.KopfzeileListView.Name = "KopfzeileListView";
			// Double-clicking an item runs the same handler as the F6 menu command, so both paths
			// open the selected header.
			this.KopfzeileListView.DALItemDblClick += new EventHandler(Öffnen_Click);
			this.Controls.Add(this.KopfzeileListView);
			this.Name = "KopfzeileÜbersichtControl";
			this.Size = new Size(736, 480);
			this.ResumeLayout(false);
			AddMenuItem("Zurück", new EventHandler(Zurück_Click), Shortcut.F3);
			AddMenuItem("Öffnen", new EventHandler(Öffnen_Click), Shortcut.F6);
		}
		#endregion

		#region Steuerelement zur Laufzeit
		protected override void OnCreateControl()
		{
			// The as-cast leaves the field null when the parent is of any other type, and
			// BindToData then returns false.
			if (!DesignMode)
				this._AuftragControl = Parent as AuftragControl;
			base.OnCreateControl();
		}

		public override bool BindToData()
		{
			// Only the mask the parent currently shows loads its list; any other mask binds
			// nothing and returns false.
			if (this._AuftragControl == null || this._AuftragControl.CurrentMaskeControl != this)
				return false;
			this.KopfzeileListView.KopfzeileViewList = this._AuftragControl._FirmenDaten.KopfzeileViewList(this._AuftragControl.Kopfzeilenart);
			return true;
		}
		#endregion

		#region Befehle
		private void Öffnen_Click(object sender, EventArgs e)
		{
			KopfzeileItemView kiv = this.KopfzeileListView.SelectedKopfzeileView;
			// With no item selected the command does nothing.
			if (kiv != null)
				this._AuftragControl.Öffnen(kiv);
		}

		private void Zurück_Click(object sender, EventArgs e)
		{
			this._AuftragControl.SwitchTo(AuftragMaske.Maske1);
		}
		#endregion
	}
}
