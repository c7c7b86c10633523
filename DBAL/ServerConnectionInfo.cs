/*
 * Holds a server name and login data; a plain LoginInfo is copied into a UserInfo, so LoginInfo is
 * either null or a UserInfo. CurrentDatabase starts empty, and only this assembly can set it.
 */
using System;

namespace DBAL
{
	/// <summary>
	/// Server und Anmeldung einer ServerConnection.
	/// </summary>
	public class ServerConnectionInfo
	{
		private string _Server;
		private LoginInfo _LoginInfo;
		internal string _CurrentDatabase = "";

		public ServerConnectionInfo(string Server, LoginInfo LoginInfo)
		{
			this._Server = Server;
			this._LoginInfo = (LoginInfo == null || LoginInfo is UserInfo) ? LoginInfo : new UserInfo(LoginInfo.LoginName, LoginInfo.Password);
		}

		public string Server
		{
			get { return this._Server; }
		}

		public LoginInfo LoginInfo
		{
			get { return this._LoginInfo; }
		}

		public string CurrentDatabase
		{
			get { return this._CurrentDatabase; }
		}
	}
}
