/*
 * Shows a server exception's message in a read-only scrolling box above an OK button.
 * ServerErrorHandler has the shape of the ServerErrorProcessingBase.ServerErrorHandler delegate,
 * shows the dialog modally and disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DBAL.Forms
{
	/// <summary>
	/// Zeigt einen Fehler der Serververbindung (ServerErrorProcessingBase.ServerError).
	/// </summary>
	public class ServerErrorDialog : Form
	{
		public ServerErrorDialog(Exception ex)
		{
			TextBox TextBoxFehler = new TextBox();
			Button ButtonOK = new Button();
			TextBoxFehler.Multiline = true;
			TextBoxFehler.ReadOnly = true;
			TextBoxFehler.ScrollBars = ScrollBars.Vertical;
			TextBoxFehler.Text = ex.Message;
			TextBoxFehler.Dock = DockStyle.Fill;
			ButtonOK.Text = "OK";
			ButtonOK.Dock = DockStyle.Bottom;
			ButtonOK.DialogResult = DialogResult.OK;
			// The text box is added before the button, so the button docks to the bottom first and
			// the text box fills the space left.
			this.Controls.Add(TextBoxFehler);
			this.Controls.Add(ButtonOK);
			this.AcceptButton = ButtonOK;
			this.Text = "Fehler des SQL Servers";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(460, 200);
			this.Name = "ServerErrorDialog";
		}

		public static void ServerErrorHandler(Exception ex)
		{
			using (ServerErrorDialog d = new ServerErrorDialog(ex))
				d.ShowDialog();
		}
	}
}
