/*
 * Collects server, login name and password, prefilled from an optional ServerConnectionInfo but
 * never with a password. DBLoginResult stays Cancled unless OK is clicked, so both Abbrechen and
 * closing the window report Cancled. Info builds a new ServerConnectionInfo from the boxes each
 * time it is read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DBAL.Forms
{
	/// <summary>
	/// Anmeldung am SQL Server: Servername, Anmeldename und Passwort.
	/// </summary>
	public class ServerLoginDialog : Form
	{
		private TextBox TextBoxServer = new TextBox();
		private TextBox TextBoxBenutzer = new TextBox();
		private TextBox TextBoxPasswort = new TextBox();
		private Button ButtonOK = new Button();
		private Button ButtonAbbrechen = new Button();
		private DBLoginResult _DBLoginResult = DBLoginResult.Cancled;

		public ServerLoginDialog(ServerConnectionInfo Info)
		{
			int y = 16;
			// Each row holds the label text, the target box and the initial text. A null Info or
			// LoginInfo leaves the box empty through the ?? below.
			foreach (object[] feld in new object[][] {
				new object[] { "Server:", TextBoxServer, Info == null ? null : Info.Server },
				new object[] { "Anmeldename:", TextBoxBenutzer, Info == null || Info.LoginInfo == null ? null : Info.LoginInfo.LoginName },
				new object[] { "Passwort:", TextBoxPasswort, null } })
			{
				Label l = new Label();
				l.Text = (string)feld[0];
				l.SetBounds(16, y + 4, 100, 20);
				TextBox tb = (TextBox)feld[1];
				tb.Text = (string)feld[2] ?? "";
				tb.SetBounds(120, y, 200, 24);
				this.Controls.Add(l);
				this.Controls.Add(tb);
				// Rows are 34 pixels apart. After three rows y is 118, which puts the buttons at
				// 122 and makes the client height 162.
				y += 34;
			}
			TextBoxServer.Name = "TextBoxServer";
			TextBoxBenutzer.Name = "TextBoxBenutzer";
			TextBoxPasswort.Name = "TextBoxPasswort";
			TextBoxPasswort.PasswordChar = '*';
			ButtonOK.Text = "OK";
			ButtonOK.SetBounds(120, y + 4, 96, 28);
			ButtonOK.Click += new EventHandler(ButtonOK_Click);
			ButtonAbbrechen.Text = "Abbrechen";
			ButtonAbbrechen.SetBounds(224, y + 4, 96, 28);
			ButtonAbbrechen.DialogResult = DialogResult.Cancel;
			this.Controls.Add(ButtonOK);
			this.Controls.Add(ButtonAbbrechen);
			this.AcceptButton = ButtonOK;
			this.CancelButton = ButtonAbbrechen;
			this.Text = "Anmeldung am SQL Server";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(340, y + 44);
			this.Name = "ServerLoginDialog";
		}

		public DBLoginResult DBLoginResult
		{
			get { return _DBLoginResult; }
		}

		public ServerConnectionInfo Info
		{
			// ServerConnectionInfo stores this LoginInfo as a UserInfo.
			get { return new ServerConnectionInfo(TextBoxServer.Text, new LoginInfo(TextBoxBenutzer.Text, TextBoxPasswort.Text)); }
		}

		private void ButtonOK_Click(object sender, EventArgs e)
		{
			// Because this is the AcceptButton, Enter also runs this handler.
			_DBLoginResult = DBLoginResult.OK;
			this.DialogResult = DialogResult.OK;
		}
	}
}
