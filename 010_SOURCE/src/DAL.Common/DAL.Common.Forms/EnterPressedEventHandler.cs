using System;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Enter in einem Nummernfeld, dessen Text keinen Eintrag der Liste trifft (z.B. "0" für einen neuen Beleg).
	/// </summary>
	public delegate void EnterPressedEventHandler(object sender, string text);
}
