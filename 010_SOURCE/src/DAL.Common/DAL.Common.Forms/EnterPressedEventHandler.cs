using System;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Enter wurde in einem Eingabefeld gedrückt; text ist sein Inhalt.
	/// </summary>
	public delegate void EnterPressedEventHandler(object sender, string text);
}
