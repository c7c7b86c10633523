/*
 * Shows the positions of the parent's current order header, with a strip above them giving order
 * and customer, the net order value and a field for the delivered quantity of the selected
 * position. Adding, saving and deleting positions go straight to the overview control's own
 * handlers through menu commands; this class reacts to its PositionChanged event only by
 * refreshing the labels. The parent AuftragControl is found when the control is created and
 * supplies the current header and company data to every method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common;
using DAL.Common.Forms;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Maske 3 der Auftragserfassung: die Positionen der aktuellen Kopfzeile in der Positionsübersicht
	/// (PositionszeilenOverviewEx). Neue Positionszeile (F2), Positionszeile speichern (F6) und löschen (F7) bearbeiten
	/// Artikel- und Textpositionen; die Liefermenge der gewählten Position wird darüber geändert; Kopfzeile (F5) führt
	/// zur Maske 2 zurück.
	/// </summary>
	public class PositionszeilenControl : ControlBaseFirmenDaten
	{
		#region Steuerelemente
		protected Panel Panel;
		protected Panel PanelPositionsdaten;
		protected Label LabelKopfzeile;
		protected Label LabelAuftragswert;
		protected Label LabelLiefermenge;
		protected TextBox TextBoxLiefermenge;
		protected Button ButtonZusatzdaten;
		protected PositionszeilenOverviewEx PositionszeileListView;
		protected AuftragControl _AuftragControl = null;
		#endregion

		#region Konstruktion
		public PositionszeilenControl() : base(null)
		{
			InitializeComponent();
			// These menu items point at handlers of PositionszeileListView, so InitializeComponent
			// must have created it first.
			AddMenuItem("Neue Positionszeile", new EventHandler(PositionszeileListView.New_Position), Shortcut.F2);
			AddMenuItem("Positionszeile speichern", new EventHandler(PositionszeileListView.Save_Click), Shortcut.F6);
			AddMenuItem("Positionszeile löschen", new EventHandler(PositionszeileListView.Delete_Click), Shortcut.F7);
			AddMenuItem("Kopfzeile", new EventHandler(Kopfzeile_Click), Shortcut.F5);
		}

		private void InitializeComponent()
		{
			this.Panel = new Panel();
			this.PanelPositionsdaten = new Panel();
			this.LabelKopfzeile = new Label();
			this.LabelAuftragswert = new Label();
			this.LabelLiefermenge = new Label();
			this.TextBoxLiefermenge = new TextBox();
			this.ButtonZusatzdaten = new Button();
			this.PositionszeileListView = new PositionszeilenOverviewEx();
			this.Panel.SuspendLayout();
			this.PanelPositionsdaten.SuspendLayout();
			this.SuspendLayout();
			// 
			// LabelKopfzeile
			// 
			this.LabelKopfzeile.Location = new Point(8, 8);
			this.LabelKopfzeile.Name = "LabelKopfzeile";
			this.LabelKopfzeile.Size = new Size(400, 20);
			// 
			// LabelAuftragswert
			// 
			this.LabelAuftragswert.Location = new Point(8, 32);
			this.LabelAuftragswert.Name = "LabelAuftragswert";
			this.LabelAuftragswert.Size = new Size(300, 20);
			// 
			// LabelLiefermenge
			// 
			this.LabelLiefermenge.Location = new Point(420, 8);
			this.LabelLiefermenge.Name = "LabelLiefermenge";
			this.LabelLiefermenge.Size = new Size(80, 20);
			this.LabelLiefermenge.Text = "Liefermenge";
			// 
			// TextBoxLiefermenge
			// 
			this.TextBoxLiefermenge.Location = new Point(504, 6);
			this.TextBoxLiefermenge.Name = "TextBoxLiefermenge";
			this.TextBoxLiefermenge.Size = new Size(80, 20);
			this.TextBoxLiefermenge.TabIndex = 1;
			this.TextBoxLiefermenge.TextAlign = HorizontalAlignment.Right;
			this.TextBoxLiefermenge.Enter += new EventHandler(TextBoxLiefermenge_Enter);
			this.TextBoxLiefermenge.Validated += new EventHandler(TextBoxLiefermenge_Validated);
			// 
			// ButtonZusatzdaten
			// 
			this.ButtonZusatzdaten.Location = new Point(600, 4);
			this.ButtonZusatzdaten.Name = "ButtonZusatzdaten";
			this.ButtonZusatzdaten.Size = new Size(100, 24);
			this.ButtonZusatzdaten.TabIndex = 2;
			this.ButtonZusatzdaten.Text = "Zusatzdaten";
			this.ButtonZusatzdaten.Click += new EventHandler(ButtonZusatzdaten_Click);
			// 
			// PanelPositionsdaten
			// 
			this.PanelPositionsdaten.Controls.Add(this.LabelKopfzeile);
			this.PanelPositionsdaten.Controls.Add(this.LabelAuftragswert);
			this.PanelPositionsdaten.Controls.Add(this.LabelLiefermenge);
			this.PanelPositionsdaten.Controls.Add(this.TextBoxLiefermenge);
			this.PanelPositionsdaten.Controls.Add(this.ButtonZusatzdaten);
			this.PanelPositionsdaten.Dock = DockStyle.Top;
			this.PanelPositionsdaten.Name = "PanelPositionsdaten";
			this.PanelPositionsdaten.Size = new Size(736, 56);
			this.PanelPositionsdaten.TabIndex = 1;
			// 
			// PositionszeileListView
			// 
			this.PositionszeileListView.Dock = DockStyle.Fill;
			this.PositionszeileListView.Name = "PositionszeileListView";
			this.PositionszeileListView.TabIndex = 0;
			this.PositionszeileListView.PositionChanged += new EventHandler(PositionszeileListView_PositionChanged);
			// 
			// Panel
			// 
			this.Panel.Controls.Add(this.PositionszeileListView);
			this.Panel.Controls.Add(this.PanelPositionsdaten);
			this.Panel.Dock = DockStyle.Fill;
			this.Panel.Name = "Panel";
			// 
			// PositionszeilenControl
			// 
			this.Controls.Add(this.Panel);
			this.Name = "PositionszeilenControl";
			this.Size = new Size(736, 480);
			this.PanelPositionsdaten.ResumeLayout(false);
			this.PanelPositionsdaten.PerformLayout();
			this.Panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Steuerelement zur Laufzeit
		protected override void OnCreateControl()
		{
			if (!DesignMode)
				this._AuftragControl = Parent as AuftragControl;
			base.OnCreateControl();
		}

		public override bool BindToData()
		{
			if (this._AuftragControl == null || this._AuftragControl.CurrentMaskeControl != this)
				return false;
			this.PositionszeileListView.Firmendaten = this._AuftragControl._FirmenDaten;
			this.PositionszeileListView.Auftrag = this._AuftragControl._AktuelleKopfzeile;
			// The overview receives the header in either case, but binding counts as successful
			// only for a non-empty header.
			return !this._AuftragControl._AktuelleKopfzeile.Empty;
		}

		public override void ClearDataBindings()
		{
			// Pending edits in the overview are ended before the bindings are cleared.
			this.PositionszeileListView.EndEdit();
			base.ClearDataBindings();
		}

		public override void UpdateView()
		{
			if (this._AuftragControl == null || this._AuftragControl.CurrentMaskeControl != this)
				return;
			Kopfzeile kz = this._AuftragControl._AktuelleKopfzeile;
			if (kz.Empty)
			{
				LabelKopfzeile.Text = "";
				LabelAuftragswert.Text = "";
				return;
			}
			KopfzeileItem kopf = (KopfzeileItem)kz;
			LabelKopfzeile.Text = "Auftrag " + kopf.Verwaltungsnummer.ToString() + ", Kunde " + kopf.Kunde.Nummer.ToString() + " " + kz.Kundenname;
			// The net value is computed from the ordered quantities and shown with thousands
			// grouping and two decimals, e.g. 1234567.8 as 1,234,567.80 in the current culture's
			// separators.
			LabelAuftragswert.Text = "Auftragswert netto: " + kz.NettoAuftragswert(Berechnungsgrundlage.Bestellmenge).ToString("###,###,##0.00")
				+ " " + kopf.Währung.Bezeichnung;
		}
		#endregion

		#region Ereignisse
		private PositionszeileItem AktuellePosition
		{
			get
			{
				Kopfzeile kz = this._AuftragControl._AktuelleKopfzeile;
				int i = this.PositionszeileListView.SelectedIndex;
				// The selected row index maps directly onto the header's position list; an empty
				// header or an index out of range gives null.
				if (kz.Empty || i < 0 || i >= kz.PositionszeileList.Count)
					return null;
				return (PositionszeileItem)kz.PositionszeileList[i];
			}
		}

		private void PositionszeileListView_PositionChanged(object sender, EventArgs e)
		{
			UpdateView();
		}

		private void TextBoxLiefermenge_Enter(object sender, EventArgs e)
		{
			PositionszeileItem p = AktuellePosition;
			// The field is refilled from the selected position every time it gets focus, so it
			// never shows a stale quantity from another row.
			TextBoxLiefermenge.Text = p == null ? "" : p.Liefermenge.ToString();
		}

		private void TextBoxLiefermenge_Validated(object sender, EventArgs e)
		{
			PositionszeileItem p = AktuellePosition;
			double menge;
			// Unparsable input or an unchanged value leaves the position untouched, and the typed
			// text stays in the field.
			if (p == null || !double.TryParse(TextBoxLiefermenge.Text, out menge) || menge == p.Liefermenge)
				return;
			p.Liefermenge = menge;
			// After the change the header's Update is called and the labels are redrawn with the
			// new value.
			this._AuftragControl._AktuelleKopfzeile.Update();
			UpdateView();
		}

		private void ButtonZusatzdaten_Click(object sender, EventArgs e)
		{
			PositionszeileItem p = AktuellePosition;
			if (p == null)
				return;
			MessageBox.Show("Position " + p.Positionsnummer.ToString()
				+ "\nBestellmenge: " + p.Bestellmenge.ToString() + "\nLiefermenge: " + p.Liefermenge.ToString()
				+ "\nPreis: " + p.Preis.ToString("0.00") + "\nSonderrabatt: " + p.Sonderrabatt.ToString() + " %"
				+ "\nKonditionenrabatt: " + p.Konditionenrabatt.ToString() + " %", "Zusatzdaten");
		}

		private void Kopfzeile_Click(object sender, EventArgs e)
		{
			// Edits are ended before switching, so an open row is not left half-edited in Maske2.
			this.PositionszeileListView.EndEdit();
			this._AuftragControl.SwitchTo(AuftragMaske.Maske2);
		}
		#endregion
	}
}
