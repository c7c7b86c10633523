using System;
using System.Windows.Forms;

namespace Teslab.AutoScalePanel
{
	/// <summary>
	/// Panel für die Eingabefelder einer Seite; ist die Seite kleiner als ihr Inhalt, wird gerollt.
	/// </summary>
	public class AutoScalePanel : Panel
	{
		public AutoScalePanel()
		{
			this.AutoScroll = true;
		}
	}
}
