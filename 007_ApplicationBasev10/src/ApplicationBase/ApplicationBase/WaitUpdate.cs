/*
 * A fixed dialog that shows only a wait notice during the database update.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ApplicationBase
{
	/// <summary>
	/// Hinweis, solange das Datenbankupdate läuft.
	/// </summary>
	public class WaitUpdate : Form
	{
		public WaitUpdate()
		{
			Label LabelHinweis = new Label();
			LabelHinweis.Text = "Das Datenbankupdate wird durchgeführt. Bitte warten ...";
			LabelHinweis.TextAlign = ContentAlignment.MiddleCenter;
			LabelHinweis.Dock = DockStyle.Fill;
			this.Controls.Add(LabelHinweis);
			this.Text = "Datenbankupdate";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			// Without a control box the window has no close button, so the user cannot dismiss it
			// and the code that showed it has to close it.
			this.ControlBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(380, 100);
			this.Name = "WaitUpdate";
		}
	}
}
