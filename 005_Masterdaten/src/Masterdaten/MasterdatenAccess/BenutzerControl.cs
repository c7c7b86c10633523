/*
 * A WinForms control lists the master data's database users and edits one user at a time through a
 * name box and a password box, with menu items on F2, F6 and F7 to create, save and delete. The
 * field _AktuellerBenutzer is shared by all handlers: a list selection sets it, creating sets it
 * to the returned item, and deleting clears it. Each action ends in UpdateView, which rebuilds the
 * list and reselects the current user's row. UpdateView also runs whenever the control is entered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DAL.Common.Forms;
using DAL.Masterdaten;
using Teslab.Controls;

namespace DAL.Masterdaten.Forms
{
	/// <summary>
	/// Provides functionality to alter MasterDaten.Benutzer
	/// </summary>
	public class BenutzerControl : ControlBaseMasterDaten
	{
		private TextBox TextBoxPassword;
		private TextBox TextBoxBenutzername;
		private Label LabelPassword;
		private Label LabelBenutzername;
		private ColumnHeader ColumnHeader1;
		private ListView ListViewBenutzer;
		/// <summary>
		/// Null means no user is selected, so save and delete do nothing.
		/// </summary>
		private BenutzerItemView _AktuellerBenutzer = null;

		/// <summary>
		/// Stub
		/// </summary>
		public BenutzerControl() : base(null)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Standard constructor
		/// </summary>
		/// <param name="MasterDaten">The MasterDaten to alter</param>
		public BenutzerControl(MasterDaten MasterDaten) : base(MasterDaten)
		{
			InitializeComponent();

			AddMenuItem("Neuer Benutzer",	new EventHandler(NewBenutzer_Click),
				Shortcut.F2);
			AddMenuItem("Speichern",		new EventHandler(SaveBenutzer_Click),
				Shortcut.F6);
			AddMenuItem("Benutzer löschen", new EventHandler(DeleteBenutzer_Click),
				Shortcut.F7);


			SetupDataBindings();
			UpdateView();
		}

		private void InitializeComponent()
		{
			TextBoxPassword = new TextBox();
			TextBoxBenutzername = new TextBox();
			LabelPassword = new Label();
			LabelBenutzername = new Label();
			ListViewBenutzer = new ListView();
			ColumnHeader1 = new ColumnHeader();
			SuspendLayout();
			// 
			// TextBoxPassword
			// 
			TextBoxPassword.Location = new Point(112, 264);
			TextBoxPassword.Name = "TextBoxPassword";
			TextBoxPassword.Size = new Size(152, 22);
			TextBoxPassword.TabIndex = 59;
			TextBoxPassword.PasswordChar = '*';
			TextBoxPassword.Text = "Name";
			// 
			// TextBoxBenutzername
			// 
			TextBoxBenutzername.Location = new Point(112, 240);
			TextBoxBenutzername.Name = "TextBoxBenutzername";
			TextBoxBenutzername.Size = new Size(152, 22);
			TextBoxBenutzername.TabIndex = 58;
			TextBoxBenutzername.Text = "Name";
			// 
			// LabelPassword
			// 
			LabelPassword.Location = new Point(8, 264);
			LabelPassword.Name = "LabelPassword";
			LabelPassword.TabIndex = 57;
			LabelPassword.Text = "Passwort";
			// 
			// LabelBenutzername
			// 
			LabelBenutzername.Location = new Point(8, 240);
			LabelBenutzername.Name = "LabelBenutzername";
			LabelBenutzername.TabIndex = 56;
			LabelBenutzername.Text = "Benutzername";
			// 
			// ListViewBenutzer
			// 
			ListViewBenutzer.BackColor = SystemColors.Info;
			ListViewBenutzer.BorderStyle = BorderStyle.None;
			ListViewBenutzer.Columns.AddRange(new ColumnHeader[] { ColumnHeader1 });
			ListViewBenutzer.FullRowSelect = true;
			ListViewBenutzer.HideSelection = false;
			ListViewBenutzer.Location = new Point(8, 8);
			ListViewBenutzer.Name = "ListViewBenutzer";
			ListViewBenutzer.Size = new Size(480, 216);
			ListViewBenutzer.TabIndex = 60;
			ListViewBenutzer.Text = "benutzerListView1";
			ListViewBenutzer.View = View.Details;
			ListViewBenutzer.SelectedIndexChanged += new EventHandler(ListViewBenutzer_SelectedIndexChanged);
			// 
			// ColumnHeader1
			// 
			ColumnHeader1.Text = "Benutzername";
			ColumnHeader1.Width = 300;
			// 
			// BenutzerControl
			// 
			Controls.AddRange(new Control[] {
												ListViewBenutzer,
												TextBoxPassword,
												TextBoxBenutzername,
												LabelPassword,
												LabelBenutzername});
			HeaderText = "Datenbankbenutzer";
			Name = "BenutzerControl";
			Size = new Size(496, 464);
			Enter += new EventHandler(BenutzerControl_Enter);
			ResumeLayout(false);

		}
		#region logic
		/// <summary>
		/// Synchronise view with data.
		/// </summary>
		public override void UpdateView()
		{
			ListViewBenutzer.Items.Clear();
			foreach ( BenutzerItemView Benutzer in _MasterDaten.Benutzer )
				ListViewBenutzer.Items.Add( new BenutzerListViewItem(Benutzer) );

			// With no current user, no row is reselected and focus is not moved.
			if ( _AktuellerBenutzer == null )
				return;
			// where in the list view is the current nutzer?
			for ( int i = 0; i < ListViewBenutzer.Items.Count; i++ )
			{
				BenutzerListViewItem LIW = ListViewBenutzer.Items[i] as BenutzerListViewItem;
				// Rows are matched by ID, not by object.
				if ( LIW.BenutzerItemView.ID != _AktuellerBenutzer.ID )
					continue;
				ListViewBenutzer.SelectedItems.Clear();
				ListViewBenutzer.Items[i].Selected = true;
				break;
			}
			TextBoxBenutzername.Focus();
		}

		private void NewBenutzer_Click(object sender, EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			// The new user takes whatever the text boxes hold, which may be the values of the last
			// selected user.
			_AktuellerBenutzer = _MasterDaten.AddBenutzer(TextBoxBenutzername.Text, TextBoxPassword.Text);
			UpdateView();
		}

		private void SaveBenutzer_Click(object sender, EventArgs e)
		{
			EndCurrentEdit();
			// The edit is ended first, but with no current user the typed values are not passed
			// on.
			if (_AktuellerBenutzer == null)
				return;
			_MasterDaten.UpdateBenutzer( _AktuellerBenutzer.ID, TextBoxBenutzername.Text, TextBoxPassword.Text);
			UpdateView();
		}

		private void DeleteBenutzer_Click(object sender, EventArgs e)
		{
			CancelCurrentEdit();
			ClearDataBindings();
			if (_AktuellerBenutzer == null)
				return;
			_MasterDaten.DeleteBenutzer(_AktuellerBenutzer.ID);
			_AktuellerBenutzer = null;
			UpdateView();
		}

		private void ListViewBenutzer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// An empty or multiple selection leaves the current user and the text boxes unchanged.
			if (ListViewBenutzer.SelectedItems.Count != 1)
				return;
			ClearDataBindings();
			BenutzerListViewItem LVI = ListViewBenutzer.SelectedItems[0] as BenutzerListViewItem;
			_AktuellerBenutzer = LVI.BenutzerItemView;
			//Databinding
			if (_AktuellerBenutzer != null)
			{
				TextBoxBenutzername.Text = _AktuellerBenutzer.Benutzername;
				TextBoxPassword.Text = _AktuellerBenutzer.Passwort;
			}
			else
			{
				TextBoxBenutzername.Text	= "";
				TextBoxPassword.Text		= "";
			}
		}

		#endregion

		private void BenutzerControl_Enter(object sender, EventArgs e)
		{
			UpdateView();
		}

	}
}
