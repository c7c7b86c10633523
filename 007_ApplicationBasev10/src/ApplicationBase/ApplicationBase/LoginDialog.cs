/*
 * Lets the user pick one of the given users, enter a password and close with OK, Retry or Cancel.
 * Users named Administrator are left out unless ShowAdministratorAccount is set. The Anmelden
 * button has no DialogResult, so the form stays open until its handler accepts the password and
 * sets OK. The Server and Abbrechen buttons close the form directly with Retry and Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DAL.Masterdaten;

namespace ApplicationBase
{
	/// <summary>
	/// Anmeldung eines ML-Soft-Benutzers mit Passwort. "Server" führt zurück zur Serveranmeldung (Retry).
	/// Der Benutzer Administrator wird nur angeboten, wenn ShowAdministratorAccount gesetzt ist.
	/// </summary>
	public class LoginDialog : Form
	{
		private ComboBox ComboBoxBenutzer = new ComboBox();
		private TextBox TextBoxPasswort = new TextBox();
		private Label LabelBenutzer = new Label();
		private Label LabelPasswort = new Label();
		private Button ButtonAnmelden = new Button();
		private Button ButtonServer = new Button();
		private Button ButtonAbbrechen = new Button();

		public LoginDialog(BenutzerItemView[] Benutzer, bool ShowAdministratorAccount)
		{
			foreach (BenutzerItemView b in Benutzer)
				if (ShowAdministratorAccount || b.Benutzername != "Administrator")
					ComboBoxBenutzer.Items.Add(b);
			// With an empty list nothing is selected, BenutzerItemView stays null and every
			// sign-in attempt is refused.
			if (ComboBoxBenutzer.Items.Count > 0) ComboBoxBenutzer.SelectedIndex = 0;

			LabelBenutzer.Text = "Benutzer:";
			LabelBenutzer.SetBounds(16, 20, 90, 20);
			ComboBoxBenutzer.DropDownStyle = ComboBoxStyle.DropDownList;
			ComboBoxBenutzer.Name = "ComboBoxBenutzer";
			ComboBoxBenutzer.SetBounds(110, 16, 200, 24);
			LabelPasswort.Text = "Passwort:";
			LabelPasswort.SetBounds(16, 56, 90, 20);
			TextBoxPasswort.PasswordChar = '*';
			TextBoxPasswort.Name = "TextBoxPasswort";
			TextBoxPasswort.SetBounds(110, 52, 200, 24);
			ButtonAnmelden.Text = "Anmelden";
			ButtonAnmelden.Name = "ButtonAnmelden";
			ButtonAnmelden.SetBounds(16, 96, 94, 28);
			ButtonAnmelden.Click += new EventHandler(ButtonAnmelden_Click);
			ButtonServer.Text = "Server ...";
			ButtonServer.SetBounds(116, 96, 94, 28);
			ButtonServer.DialogResult = DialogResult.Retry;
			ButtonAbbrechen.Text = "Abbrechen";
			ButtonAbbrechen.SetBounds(216, 96, 94, 28);
			ButtonAbbrechen.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { LabelBenutzer, ComboBoxBenutzer, LabelPasswort, TextBoxPasswort, ButtonAnmelden, ButtonServer, ButtonAbbrechen });
			// Enter triggers Anmelden and Escape triggers Abbrechen.
			this.AcceptButton = ButtonAnmelden;
			this.CancelButton = ButtonAbbrechen;
			this.Text = "Anmeldung";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(328, 140);
			this.Name = "LoginDialog";
			// Focus starts in the password box because a user is already preselected.
			this.ActiveControl = TextBoxPasswort;
		}

		public BenutzerItemView BenutzerItemView
		{
			get { return ComboBoxBenutzer.SelectedItem as BenutzerItemView; }
		}

		private void ButtonAnmelden_Click(object sender, EventArgs e)
		{
			// Compares the stored Passwort with the typed text by exact, case-sensitive string
			// equality. On a mismatch the text is selected for retyping and the form stays open.
			if (BenutzerItemView == null || BenutzerItemView.Passwort != TextBoxPasswort.Text)
			{
				MessageBox.Show(this, "Benutzername oder Passwort ist falsch.", "Anmeldung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				TextBoxPasswort.SelectAll();
				TextBoxPasswort.Focus();
				return;
			}
			// Setting DialogResult on a modally shown form closes it with that result.
			this.DialogResult = DialogResult.OK;
		}
	}
}
