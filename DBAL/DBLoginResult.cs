/*
 * Result of the login dialog: OK only after its OK button.
 */
using System;

namespace DBAL
{
	public enum DBLoginResult
	{
		OK,
		Cancled
	}
}
