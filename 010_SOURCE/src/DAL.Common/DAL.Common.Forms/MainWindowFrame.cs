/*
 * Provides the common main window. The constructor lays out the header, page panel and status bar.
 * OnLoad builds the menu from MenuXML and lets a subclass create its pages. It then sends the
 * pseudo ID "MainWindow.Load" through MenuItem_Click. Pages registered with SetupControl report
 * menu clicks, status texts and context-menu changes back here. SwitchTo hides the previous page,
 * activates the new one and copies its context menu into "Bearbeiten". MenuItem_Click handles
 * logout, exit, print and preview itself and passes every other ID to the current page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using DAL.Masterdaten;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Hauptfenster der Programme: Menü aus MenuXML (&lt;Menu Text&gt; mit &lt;MenuItem ID Text [Shortcut]&gt;),
	/// Kopfzeile, die aktuelle Seite und Statuszeile. Das Menü "Bearbeiten" zeigt das Kontextmenü der Seite
	/// (so wirken dessen Tasten F2, F5, ...). Abmelden beendet mit DialogResult.Retry (neue Anmeldung).
	/// </summary>
	public class MainWindowFrame : Form
	{
		/// <summary>
		/// Stays empty unless a subclass loads it before OnLoad; with no document element there is
		/// no menu at all, not even "Bearbeiten".
		/// </summary>
		protected XmlDocument MenuXML = new XmlDocument();
		protected ApplicationControls _AktuelleControls = null;
		protected global::DBAL.Database _Database = null;
		protected MasterDaten _MasterDaten = null;
		protected BenutzerItemView _BenutzerItemView = null;

		private MainMenu _MainMenu = new MainMenu();
		private MenuItem _Bearbeiten = new MenuItem("&Bearbeiten");
		private HeaderBar _HeaderBar = new HeaderBar();
		private Panel _Seiten = new Panel();
		private StatusBar _StatusBar = new StatusBar();

		public MainWindowFrame()
		{
			this.Text = Application.ProductName;
			this.ClientSize = new Size(1000, 700);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.KeyPreview = true;
			_HeaderBar.Dock = DockStyle.Top;
			_Seiten.Dock = DockStyle.Fill;
			_StatusBar.Dock = DockStyle.Bottom;
			// The Fill-docked panel is added first so it is docked last and takes only the space
			// the header and status bar leave.
			this.Controls.Add(_Seiten);
			this.Controls.Add(_HeaderBar);
			this.Controls.Add(_StatusBar);
			this.Menu = _MainMenu;
		}

		public MainWindowFrame(global::DBAL.Database Database, MasterDaten MasterDaten, BenutzerItemView BenutzerItemView) : this()
		{
			this._Database = Database;
			this._MasterDaten = MasterDaten;
			this._BenutzerItemView = BenutzerItemView;
			// The status line reads user name, then server and database, e.g. "user - server /
			// database".
			this._StatusBar.Text = BenutzerItemView.Benutzername + " - " + Database.ServerConnection.Info.Server + " / " + Database.Name;
		}

		public ControlBase AktuelleSeite
		{
			get { return _AktuelleControls == null ? null : _AktuelleControls.CurrentActiveControl; }
		}

		protected override void OnLoad(EventArgs e)
		{
			// The menu must exist before the subclass creates its pages; the load pseudo-click
			// comes after base.OnLoad has raised the Load event.
			BuildMenu();
			InitializeCommonApplicationControls();
			base.OnLoad(e);
			// Falls into the default branch, so it reaches a page only if one is already current;
			// subclasses that override MenuItem_Click can react to it.
			MenuItem_Click("MainWindow.Load", EventArgs.Empty);
		}

		private void BuildMenu()
		{
			if (MenuXML.DocumentElement == null) return;
			foreach (XmlElement menu in MenuXML.DocumentElement.SelectNodes("Menu"))
			{
				MenuItem top = new MenuItem(menu.GetAttribute("Text"));
				foreach (XmlElement item in menu.SelectNodes("MenuItem"))
				{
					string id = item.GetAttribute("ID");
					// id is declared inside the loop, so each handler captures its own menu ID.
					MenuItem mi = new MenuItem(item.GetAttribute("Text"), delegate (object sender, EventArgs ea) { MenuItem_Click(id, ea); });
					if (item.HasAttribute("Shortcut"))
						mi.Shortcut = (Shortcut)Enum.Parse(typeof(Shortcut), item.GetAttribute("Shortcut"));
					top.MenuItems.Add(mi);
				}
				_MainMenu.MenuItems.Add(top);
			}
			_MainMenu.MenuItems.Add(_Bearbeiten);
		}

		/// <summary>
		/// Zugriffsrecht des Benutzers auf die Seiten: "" sperrt sie.
		/// </summary>
		protected virtual string GetSecurity(ApplicationControls ac)
		{
			// The base returns "", which SwitchTo turns into a disabled page; subclasses override
			// this to enable pages.
			return "";
		}

		protected virtual void InitializeCommonApplicationControls()
		{
		}

		protected void SetupControl(ControlBase c)
		{
			// MenuItemClick is assigned and replaces any earlier handler; the two events below are
			// subscribed with +=.
			c.MenuItemClick = new EventHandler(OnControlMenuItemClick);
			c.UpdateStatusBar += new EventHandler(OnUpdateStatusBar);
			c.ContexMenuItemChanged += new EventHandler(OnContexMenuItemChanged);
			c.Dock = DockStyle.Fill;
			// Pages start hidden and only SwitchTo makes one visible.
			c.Visible = false;
			_Seiten.Controls.Add(c);
		}

		private void OnControlMenuItemClick(object sender, EventArgs e)
		{
			// The page passes the menu ID as sender; a sender that is not a string gives a null
			// ID, which ends in the default branch.
			MenuItem_Click(sender as string, e);
		}

		private void OnUpdateStatusBar(object sender, EventArgs e)
		{
			Control c = sender as Control;
			// Only a Control with an AccessibleDescription changes the status line.
			if (c != null && c.AccessibleDescription != null)
				_StatusBar.Text = c.AccessibleDescription;
		}

		private void OnContexMenuItemChanged(object sender, EventArgs e)
		{
			// Changes from pages that are not current are ignored; their menu is merged when
			// SwitchTo shows them.
			if (sender == AktuelleSeite) MergeContextMenu((ControlBase)sender);
		}

		private void MergeContextMenu(ControlBase c)
		{
			_Bearbeiten.MenuItems.Clear();
			// Items are cloned because a MenuItem can belong to only one menu, and the page keeps
			// its own context menu.
			if (c.ContextMenu != null)
				foreach (MenuItem mi in c.ContextMenu.MenuItems)
					_Bearbeiten.MenuItems.Add(mi.CloneMenu());
			_Bearbeiten.Enabled = _Bearbeiten.MenuItems.Count > 0;
		}

		protected virtual void MenuItem_Click(string ID, EventArgs e)
		{
			ControlBase c = AktuelleSeite;
			switch (ID)
			{
				case "Abmelden":
					// Setting DialogResult closes the modal window; Retry asks the caller for a
					// new login, Cancel ends the program.
					this.DialogResult = DialogResult.Retry;
					break;
				case "Beenden":
					this.DialogResult = DialogResult.Cancel;
					break;
				case "Drucken":
					// Only pages reporting Printable are cast to ControlPrint.
					if (c != null && c.Printable) ((ControlPrint)c).Print(c, new PrintEventArgs(PrintControlTyp.Print));
					break;
				case "Seitenansicht":
					if (c != null && c.Printable) ((ControlPrint)c).PrintPreview(c, new PrintEventArgs(PrintControlTyp.PrintPreview));
					break;
				default:
					// The page receives only the EventArgs, not the ID.
					if (c != null) c.HandleMenuItemClick(e);
					break;
			}
		}

		/// <summary>
		/// Zeigt die Seite Key aus ac; die bisherige Seite schließt ihre Bearbeitung ab.
		/// </summary>
		protected void SwitchTo(ApplicationControls ac, object Key, EventArgs e)
		{
			ControlBase alt = AktuelleSeite;
			ControlBase neu = ac[Key];
			// An unknown key leaves the current page and menus as they are.
			if (neu == null) return;
			if (alt != null && alt != neu)
			{
				// The old page finishes its pending edit before it is hidden.
				alt.EndCurrentEdit();
				alt.Visible = false;
			}
			_AktuelleControls = ac;
			ac.CurrentActiveControlKey = Key;
			// The page is enabled only when GetSecurity returns a non-empty right.
			neu.Enabled = GetSecurity(ac) != "";
			neu.SetupDataBindings();
			neu.Visible = true;
			neu.UpdateView();
			neu.Focus();
			_HeaderBar.Text = neu.HeaderText;
			HeaderBar.DALStateItem = neu._AktuellesDALStateItem;
			this.Text = Application.ProductName + " - " + neu.HeaderText;
			MergeContextMenu(neu);
			// Forwards the triggering click to the new page, if any.
			if (e != null) neu.HandleMenuItemClick(e);
		}
	}
}
