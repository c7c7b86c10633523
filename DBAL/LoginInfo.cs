/*
 * Unchanging pair of login name and password, both returned exactly as passed, null included.
 */
using System;

namespace DBAL
{
	/// <summary>
	/// Anmeldedaten für den SQL Server.
	/// </summary>
	public class LoginInfo
	{
		private string _LoginName;
		private string _Password;

		public LoginInfo(string LoginName, string Password)
		{
			this._LoginName = LoginName;
			this._Password = Password;
		}

		public string LoginName
		{
			get { return this._LoginName; }
		}

		public string Password
		{
			get { return this._Password; }
		}
	}
}
