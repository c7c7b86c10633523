/*
 * Routes server exceptions to one static handler. OnServerError does nothing when no handler is
 * set or SuspressErrorHandler is true, and both are static, shared by all callers.
 */
using System;

namespace DBAL
{
	/// <summary>
	/// Meldet Fehler der Serververbindung an die Anwendung.
	/// </summary>
	public class ServerErrorProcessingBase
	{
		public delegate void ServerErrorHandler(Exception ex);

		public static ServerErrorHandler ServerError = null;

		private static bool _SuspressErrorHandler = false;

		public static bool SuspressErrorHandler
		{
			get { return _SuspressErrorHandler; }
			set { _SuspressErrorHandler = value; }
		}

		public static void OnServerError(Exception ex)
		{
			if (ServerError != null && !_SuspressErrorHandler)
				ServerError(ex);
		}
	}
}
