/*
 * Shows a borderless, centred splash with the assembly name large in the middle and its version
 * plus a connecting notice along the bottom.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ApplicationBase
{
	/// <summary>
	/// Startbild mit Programmname und Version, solange die Verbindung aufgebaut wird.
	/// </summary>
	public class StartupWindow : Form
	{
		public StartupWindow(AssemblyName an)
		{
			Label LabelName = new Label();
			Label LabelVersion = new Label();
			LabelName.Text = an.Name;
			LabelName.Font = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold);
			LabelName.TextAlign = ContentAlignment.MiddleCenter;
			// The Fill label is added before the Bottom label, and Windows Forms docks later-added
			// controls first, so the version line gets its strip and the name fills the rest.
			LabelName.Dock = DockStyle.Fill;
			LabelVersion.Text = "Version " + an.Version.ToString() + " - Verbindung zum Server wird aufgebaut ...";
			LabelVersion.TextAlign = ContentAlignment.MiddleCenter;
			LabelVersion.Dock = DockStyle.Bottom;
			this.Controls.Add(LabelName);
			this.Controls.Add(LabelVersion);
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(420, 200);
			this.BackColor = SystemColors.Window;
			this.ShowInTaskbar = false;
			this.Name = "StartupWindow";
		}
	}
}
