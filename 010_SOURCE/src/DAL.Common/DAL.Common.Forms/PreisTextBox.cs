using System;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Eingabefeld für einen Preis oder Prozentsatz (eine Zahl mit Nachkommastellen, s. DoubleTextBox).
	/// </summary>
	public class PreisTextBox : Teslab.DoubleTextBox.DoubleTextBox
	{
	}
}
