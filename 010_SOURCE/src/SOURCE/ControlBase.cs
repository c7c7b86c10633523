/*
 * Builds reusable WinForms user controls. When a control is created outside design mode, it calls
 * InitViewLists and walks its child tree. In that walk, exact DateTimePickers get a
 * weekday-plus-date format, and every control's Enter event raises UpdateStatusBar. The control
 * then gets a context menu built from a shortcut-keyed SortedContextMenu, so a later item with the
 * same shortcut replaces an earlier one. Subclasses supply BindToData; SetupDataBindings binds
 * only once until ClearDataBindings resets it, and makes every binding write null rather than
 * DBNull. Escape and Return are handled as editing keys.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Teslab.Controls;

using DAL.Firmendaten;
using DAL.Masterdaten;

namespace DAL.Common.Forms
{
	public class PrintEventArgs : System.EventArgs
	{
		public readonly PrintControlTyp PrintControlTyp;

		public PrintEventArgs( PrintControlTyp pt)
		{
			this.PrintControlTyp = pt;
		}
	}

	public class ControlBase : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// A plain delegate field, not an event: PerformMenuItemClick calls it with the menu text
		/// as sender, and nothing happens while it is unassigned.
		/// </summary>
		public System.EventHandler MenuItemClick = null;

		private string _HeaderText = "";
		private string _ProgID = "";
		/// <summary>
		/// Set from BindToData's result and reset by ClearDataBindings; while true,
		/// SetupDataBindings returns at once without rebinding.
		/// </summary>
		private bool _BoundToData = false;

		/// <summary>
		/// Items gathered here become the control's ContextMenu in OnCreateControl.
		/// </summary>
		internal		SortedContextMenu			_SortedContextMenu = new SortedContextMenu();
		public			DALStateItem				_AktuellesDALStateItem;

		public ControlBase()
		{
			// Passes ContextMenuChanged on as ContexMenuItemChanged, always with this control as
			// sender and null args.
			this.ContextMenuChanged += new System.EventHandler( ContexMenuItemChangedHandler);
		}

		public void PerformMenuItemClick( string s)
		{
			PerformMenuItemClick( s, null);
		}
		public void PerformMenuItemClick( string s, System.EventArgs e)
		{
			if (MenuItemClick != null)
				MenuItemClick( s, e);
		}

		public bool Printable
		{
			get
			{
				// True only when the runtime object is a ControlPrint or derives from it.
				return this is ControlPrint;
			}
		}

		public virtual void HandleMenuItemClick( System.EventArgs e)
		{}

		public string HeaderText
		{
			get
			{
				return _HeaderText;
			}
			set
			{
				_HeaderText = value;
			}
		}

		public string ProgID
		{
			get
			{
				return _ProgID;
			}
			set
			{
				_ProgID = value;
			}
		}


		public event System.EventHandler UpdateStatusBar;
		public void FireUpdateStatusBar()
		{
			FireUpdateStatusBar( this, null);
		}
		public void FireUpdateStatusBar( System.Windows.Forms.Control ctrl)
		{
			FireUpdateStatusBar( ctrl, null);
		}
		/// <summary>
		/// The given EventArgs is dropped, so subscribers always receive null args; when wired
		/// through SetupControl, the sender is the control that was entered.
		/// </summary>
		public void FireUpdateStatusBar( object sender, System.EventArgs e)
		{
			if (UpdateStatusBar != null)
				UpdateStatusBar( sender, null);
		}

		/// <summary>
		/// Recursive over the whole tree, root included; the exact-type test leaves subclasses of
		/// DateTimePicker with their own format.
		/// </summary>
		private void SetupControl( System.Windows.Forms.Control ctrl)
		{
			if (ctrl.GetType() == typeof(System.Windows.Forms.DateTimePicker))
			{
				System.Windows.Forms.DateTimePicker dtp = (System.Windows.Forms.DateTimePicker)ctrl;
				dtp.CustomFormat = "dddd, dd.MM.yyyy";
				dtp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			}
			ctrl.Enter += new System.EventHandler( FireUpdateStatusBar);
			foreach (System.Windows.Forms.Control ctrl2 in ctrl.Controls)
				SetupControl( ctrl2);
		}

		private void ContexMenuItemChangedHandler( object sender, EventArgs e)
		{
			if (ContexMenuItemChanged != null)
				ContexMenuItemChanged( this, null);
		}
		public event System.EventHandler ContexMenuItemChanged;

		protected override void 
		OnCreateControl()
		{
			// In design mode neither the view lists nor the child setup run, but the context menu
			// is still assigned.
			if (!DesignMode)
			{
				InitViewLists();
				SetupControl( this);
			}
			// Assigning ContextMenu raises ContextMenuChanged, which is passed on through
			// ContexMenuItemChanged.
			this.ContextMenu = _SortedContextMenu.CreateContextMenu();
			base.OnCreateControl();
		}

		/// <summary>
		/// A false result from BindToData leaves the flag unset, so the next call clears the
		/// bindings and tries again; NullBleibtNull runs over the tree either way.
		/// </summary>
		public bool SetupDataBindings()
		{
			if (_BoundToData)
				return true;
			ClearDataBindings();
			_BoundToData = this.BindToData();
			NullBleibtNull( this);
			return _BoundToData;
		}

		/// <summary>
		/// ein Steuerelement ohne Auswahl (null) schreibt null in das Objekt, nicht DBNull (so Mono);
		/// ein Label zeigt nur an und schreibt nichts zurück
		/// </summary>
		private static void NullBleibtNull( System.Windows.Forms.Control ctrl)
		{
			foreach( System.Windows.Forms.Binding b in ctrl.DataBindings)
			{
				b.DataSourceNullValue = null;
				if (ctrl is System.Windows.Forms.Label)
					b.DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never;
			}
			foreach( System.Windows.Forms.Control ctrl2 in ctrl.Controls)
				NullBleibtNull( ctrl2);
		}

		/// <summary>
		/// The default returns false, so a control that does not override it never counts as bound.
		/// </summary>
		public virtual bool BindToData()
		{ return false; }

		public virtual void ClearDataBindings()
		{
			ClearDataBindings( this);
			_BoundToData = false;
		}

		public virtual void InitViewLists()
		{
		}

		/// <summary>
		/// Clears children depth-first, then the control's own bindings.
		/// </summary>
		private void ClearDataBindings( System.Windows.Forms.Control ctrl)
		{
			foreach (System.Windows.Forms.Control ctrl2 in ctrl.Controls)
				ClearDataBindings( ctrl2);
			ctrl.DataBindings.Clear();
		}
		
		public virtual void UpdateView( object sender, EventArgs e)
		{
			UpdateView();
		}

		public virtual void UpdateView()
		{
		}


		/// <summary>
		/// Commits only the bindings of the active control; when nothing is active, nothing is
		/// committed.
		/// </summary>
		public virtual void EndCurrentEdit()
		{
			Control c = this.ActiveControl;
			if (c == null)
				return;
			foreach( Binding b in c.DataBindings)
				b.BindingManagerBase.EndCurrentEdit();
		}
		public virtual void CancelCurrentEdit()
		{
			Control c = this.ActiveControl;
			if (c == null)
				return;
			// A failure on one binding is swallowed so the remaining bindings still get cancelled.
			foreach( Binding b in c.DataBindings)
			{
				try
				{
					b.BindingManagerBase.CancelCurrentEdit();
				}
				catch{}
			}
		}
		

		/// <summary>
		/// Returning true marks the key as handled. Return inside a multiline TextBox returns false
		/// so the box gets its newline.
		/// </summary>
		protected override bool ProcessDialogKey( Keys keycode)
		{
			bool done = true;
			switch (keycode)
			{
				case Keys.Escape:
					CancelCurrentEdit();
					break;
				case Keys.Return:
					TextBox tb = this.ActiveControl as TextBox;
					if (tb != null && tb.Multiline)
						return false;
					else
					{
						// Arguments: forward, tab stops only, nested, wrap around. If focus lands
						// in a multiline TextBox, the caret goes to the end instead of the whole
						// text being selected.
						this.SelectNextControl( this.ActiveControl, true, true, true, true);
						tb = this.ActiveControl as TextBox;
						if (tb != null && tb.Multiline)
							tb.Select( tb.Text.Length, 0);
					}
					break;
				default:
					done = base.ProcessDialogKey( keycode);
					break;
			}
			return done;
		}
		protected void AddMenuItem( string Text, EventHandler e, Shortcut sc)
		{
			_SortedContextMenu.AddMenuItem( new MenuItem( Text, e, sc));
		}
		protected void AddMenuItem( MenuItem mi)
		{
			_SortedContextMenu.AddMenuItem( mi);
		}
		protected void MergeMenu( ControlBase c)
		{
			_SortedContextMenu.MergeMenu( c);
		}
	}																

	/// <summary>
	/// The SortedList is keyed by Shortcut, so items come out in shortcut order and only one item
	/// exists per shortcut. Items without a shortcut all share Shortcut.None, so only the last one
	/// added remains.
	/// </summary>
	public class SortedContextMenu
	{
		private	SortedList	_MenuItems = new SortedList();

		public SortedContextMenu()
		{}

		/// <summary>
		/// Walks up to the nearest ancestor that has a ContextMenu and copies its items; if there
		/// is none, the menu starts empty.
		/// </summary>
		public SortedContextMenu( Control parent)
		{
			while (parent != null && parent.ContextMenu == null)
				parent = parent.Parent;
			if (parent != null)
				MergeMenu( parent.ContextMenu);
		}

		public SortedContextMenu( ControlBase parent)
		{
			MergeMenu( parent);
		}
		public SortedContextMenu( ContextMenu ParentMenu)
		{
			MergeMenu( ParentMenu);
		}

		public void AddMenuItem( string Text, EventHandler e, Shortcut sc)
		{
			AddMenuItem( new MenuItem( Text, e, sc));
		}

		public void AddMenuItem( MenuItem mi)
		{
			_MenuItems[ mi.Shortcut] = mi;
		}

		public void MergeMenu( ControlBase c)
		{
			if (c == null)
				return;
			// Copies clones, so the source control keeps its own MenuItem instances.
			foreach( object o in c._SortedContextMenu._MenuItems.Keys)
				_MenuItems[ o] = ((MenuItem)c._SortedContextMenu._MenuItems[o]).CloneMenu();
		}

		public void MergeMenu( ContextMenu ctxMenu)
		{
			if (ctxMenu == null)
				return;
			foreach( MenuItem mi in ctxMenu.MenuItems)
				_MenuItems[ mi.Shortcut] = mi.CloneMenu();
		}

		/// <summary>
		/// Creates a new ContextMenu on each call and adds the stored items themselves, not copies.
		/// </summary>
		public ContextMenu CreateContextMenu()
		{
			ContextMenu mc = new ContextMenu();
			foreach( MenuItem mi in _MenuItems.Values)
				mc.MenuItems.Add( mi);
			return mc;
		}
	}

	public class ControlBaseFirmenDaten : ControlBase
	{
		/// <summary>
		/// Readonly and set only by a constructor; the parameterless constructor leaves it null.
		/// </summary>
		public readonly FirmenDaten _FirmenDaten = null;
		public ControlBaseFirmenDaten() : base()
		{
			_FirmenDaten = null;
		}

		public ControlBaseFirmenDaten( FirmenDaten FirmenDaten) : base()
		{
			_FirmenDaten = FirmenDaten;
		}
	}

	public class ControlBaseMasterDaten : ControlBase
	{
		/// <summary>
		/// Same pattern as _FirmenDaten: assigned only by the constructor, and null when the
		/// parameterless one is used.
		/// </summary>
		public readonly MasterDaten _MasterDaten = null;

		public ControlBaseMasterDaten() : base()
		{
			_MasterDaten = null;
		}

		public ControlBaseMasterDaten( MasterDaten MasterDaten) : base()
		{
			_MasterDaten = MasterDaten;
		}
	}
}
