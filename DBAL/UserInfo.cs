using System;

namespace DBAL
{
	/// <summary>
	/// Anmeldung mit SQL Server-Benutzername und Passwort.
	/// </summary>
	public class UserInfo : LoginInfo
	{
		public UserInfo(string LoginName, string Password) : base(LoginName, Password)
		{
		}
	}
}
