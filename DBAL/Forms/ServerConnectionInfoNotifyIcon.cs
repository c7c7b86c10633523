/*
 * Puts an information icon in the notification area and, whenever the mouse moves over it, sets
 * its tooltip to the server and database of the connection's Info.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DBAL.Forms
{
	/// <summary>
	/// Symbol im Infobereich: zeigt Server und Datenbank der Verbindung.
	/// </summary>
	public class ServerConnectionInfoNotifyIcon
	{
		private NotifyIcon _NotifyIcon = new NotifyIcon();
		private ServerConnection _ServerConnection;

		public ServerConnectionInfoNotifyIcon(ServerConnection ServerConnection)
		{
			this._ServerConnection = ServerConnection;
			_NotifyIcon.Icon = SystemIcons.Information;
			_NotifyIcon.Text = "ML-Soft";
			_NotifyIcon.MouseMove += new MouseEventHandler(OnMouseMove);
			_NotifyIcon.Visible = true;
		}

		public NotifyIcon NotifyIcon
		{
			get { return _NotifyIcon; }
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			ServerConnectionInfo info = _ServerConnection.Info;
			// Without Info the tooltip keeps its last text; text longer than 63 characters is cut
			// to its first 63.
			if (info != null)
			{
				string text = info.Server + " / " + info.CurrentDatabase;
				_NotifyIcon.Text = text.Length > 63 ? text.Substring(0, 63) : text;
			}
		}
	}
}
