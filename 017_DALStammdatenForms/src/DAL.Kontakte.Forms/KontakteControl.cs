/*
 * Screen for a single address. Entering a number in TextBoxKontakt raises KontaktChanged, which
 * reloads the shared Kontakt via Refresh and calls UpdateView to rebind and refresh the two child
 * controls. Both children get this control in their constructors. F6 first commits pending edits
 * of every bound control in the Mitarbeiterzusatzdaten tab, then calls Kontakt.Update.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Common.Forms;
using DAL.Firmendaten;

namespace DAL.Kontakte.Forms
{
	// Klasse KontakteControl   #############################################
	/// <summary>
	/// Adressen: der Benutzer wählt eine Adresse (Nummer und Enter, F10 Auswahl) und sieht ihre Kundeninfo
	/// (KundeninfoControl) und die Mitarbeiterzusatzdaten (KontaktMitarbeiterzusatzdatenControl);
	/// F6 speichert sie (Kontakt.Update).
	/// </summary>
	public class KontakteControl : ControlBaseFirmenDaten
	{
		#region public Membervariablen
		/// <summary>
		/// die gewählte Adresse (leer, solange keine gewählt ist)
		/// </summary>
		public Kontakt _AktuellerKontakt;
		#endregion

		#region private Designervariablen
		private Panel PanelKontakt;
		private Label LabelKontakt;
		private TextBoxKontakt TextBoxKontakt;
		private Label LabelKontaktName;
		private TabControl TabControlKontakt;
		private TabPage TabPageKundeninfo;
		private TabPage TabPageMitarbeiterzusatzdaten;
		private KundeninfoControl KundeninfoControl;
		private KontaktMitarbeiterzusatzdatenControl KontaktMitarbeiterzusatzdatenControl;
		#endregion

		#region public Konstruktoren/Methoden
		public KontakteControl(FirmenDaten fd) : base(fd)
		{
			// Also assigned to the base class's _AktuellesDALStateItem, so both names refer to one
			// object; replacing only one would split them.
			this._AktuellerKontakt = new Kontakt(fd);
			this._AktuellesDALStateItem = this._AktuellerKontakt;

			// die Kinder übernehmen das Menü (MergeMenu) in ihren Konstruktoren
			AddMenuItem("Speichern", new EventHandler(Save), Shortcut.F6);

			// Runs after AddMenuItem, so the child controls created inside it already find the
			// Speichern entry.
			InitializeComponent();
		}

		public override void InitViewLists()
		{
			// In the designer there is no company data to bind.
			if (DesignMode) return;
			TextBoxKontakt.AdressenViewList = _FirmenDaten.AdressenViewList;
		}

		/// <summary>
		/// bindet die Mitarbeiterzusatzdaten an die gewählte Adresse und zeigt ihre Kundeninfo
		/// </summary>
		public override void UpdateView()
		{
			// Nothing is bound until an address has been loaded.
			if (_AktuellerKontakt.Empty) return;
			// Old bindings are cleared before new ones are set up, so bindings for the previous
			// address are not kept or doubled.
			KontaktMitarbeiterzusatzdatenControl.ClearDataBindings();
			KontaktMitarbeiterzusatzdatenControl.SetupDataBindings();
			KontaktMitarbeiterzusatzdatenControl.UpdateView();
			KundeninfoControl.UpdateView();
			KundeninfoControl.Invalidate();
		}
		#endregion

		#region private Ereignisbehandlung
		private void TextBoxKontakt_KontaktChanged(object sender, EventArgs e)
		{
			KontakteItemView Kontakt = ((KontaktChangedEventArgs)e).KontaktView;
			// A null contact leaves the loaded address and the label unchanged.
			if (Kontakt == null) return;
			_AktuellerKontakt.Refresh(Kontakt.ID);
			LabelKontaktName.Text = Kontakt.ToString();
			UpdateView();
		}

		private void Save(object sender, EventArgs e)
		{
			if (_AktuellerKontakt.Empty) return;
			// Commits values still being edited, including those in nested controls, so Update
			// saves them too.
			EndEdit(KontaktMitarbeiterzusatzdatenControl);
			_AktuellerKontakt.Update();
		}

		/// <summary>
		/// übernimmt die Eingaben aller gebundenen Felder in die Daten
		/// </summary>
		private static void EndEdit(Control c)
		{
			// Recurses through all child controls, reaching fields inside panels or tab pages.
			foreach (Binding b in c.DataBindings)
				b.BindingManagerBase.EndCurrentEdit();
			foreach (Control Kind in c.Controls)
				EndEdit(Kind);
		}
		#endregion

		#region Designer
		/// <summary>
		/// The tab control is added before the top panel; since later-added controls dock first,
		/// the panel takes the top strip and the tab control fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.PanelKontakt = new Panel();
			this.LabelKontakt = new Label();
			this.TextBoxKontakt = new TextBoxKontakt();
			this.LabelKontaktName = new Label();
			this.TabControlKontakt = new TabControl();
			this.TabPageKundeninfo = new TabPage();
			this.TabPageMitarbeiterzusatzdaten = new TabPage();
			this.KundeninfoControl = new KundeninfoControl(this);
			this.KontaktMitarbeiterzusatzdatenControl = new KontaktMitarbeiterzusatzdatenControl(this);
			this.PanelKontakt.SuspendLayout();
			this.TabControlKontakt.SuspendLayout();
			this.SuspendLayout();
			//
			// PanelKontakt
			//
			this.PanelKontakt.Controls.Add(this.LabelKontakt);
			this.PanelKontakt.Controls.Add(this.TextBoxKontakt);
			this.PanelKontakt.Controls.Add(this.LabelKontaktName);
			this.PanelKontakt.Dock = DockStyle.Top;
			this.PanelKontakt.Name = "PanelKontakt";
			this.PanelKontakt.Size = new Size(600, 36);
			//
			// LabelKontakt
			//
			this.LabelKontakt.Location = new Point(8, 10);
			this.LabelKontakt.Name = "LabelKontakt";
			this.LabelKontakt.Size = new Size(100, 20);
			this.LabelKontakt.Text = "Adressnummer";
			//
			// TextBoxKontakt
			//
			this.TextBoxKontakt.Location = new Point(110, 8);
			this.TextBoxKontakt.MaxLength = 6;
			this.TextBoxKontakt.Name = "TextBoxKontakt";
			this.TextBoxKontakt.SearchColumn = AdressenViewListSortColumns.Kontaktnummer;
			this.TextBoxKontakt.Size = new Size(80, 20);
			this.TextBoxKontakt.TabIndex = 1;
			this.TextBoxKontakt.TextAlign = HorizontalAlignment.Right;
			this.TextBoxKontakt.KontaktChanged += new EventHandler(this.TextBoxKontakt_KontaktChanged);
			//
			// LabelKontaktName
			//
			this.LabelKontaktName.Location = new Point(200, 10);
			this.LabelKontaktName.Name = "LabelKontaktName";
			this.LabelKontaktName.Size = new Size(390, 20);
			//
			// TabControlKontakt
			//
			this.TabControlKontakt.Controls.Add(this.TabPageKundeninfo);
			this.TabControlKontakt.Controls.Add(this.TabPageMitarbeiterzusatzdaten);
			this.TabControlKontakt.Dock = DockStyle.Fill;
			this.TabControlKontakt.Name = "TabControlKontakt";
			this.TabControlKontakt.TabIndex = 2;
			//
			// TabPageKundeninfo
			//
			this.TabPageKundeninfo.Controls.Add(this.KundeninfoControl);
			this.TabPageKundeninfo.Name = "TabPageKundeninfo";
			this.TabPageKundeninfo.Text = "Kundeninfo";
			this.KundeninfoControl.Dock = DockStyle.Fill;
			//
			// TabPageMitarbeiterzusatzdaten
			//
			this.TabPageMitarbeiterzusatzdaten.Controls.Add(this.KontaktMitarbeiterzusatzdatenControl);
			this.TabPageMitarbeiterzusatzdaten.Name = "TabPageMitarbeiterzusatzdaten";
			this.TabPageMitarbeiterzusatzdaten.Text = "Mitarbeiterzusatzdaten";
			this.KontaktMitarbeiterzusatzdatenControl.Dock = DockStyle.Fill;
			//
			// KontakteControl
			//
			this.Controls.Add(this.TabControlKontakt);
			this.Controls.Add(this.PanelKontakt);
			this.HeaderText = "Adressen";
			this.Name = "KontakteControl";
			this.Size = new Size(600, 480);
			this.PanelKontakt.ResumeLayout(false);
			this.TabControlKontakt.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
