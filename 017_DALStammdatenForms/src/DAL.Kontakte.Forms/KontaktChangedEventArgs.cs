using System;

namespace DAL.Kontakte.Forms
{
	/// <summary>
	/// Der neu gewählte Kontakt einer TextBoxKontakt oder KontaktListView.
	/// </summary>
	public class KontaktChangedEventArgs : EventArgs
	{
		public readonly KontakteItemView KontaktView;

		public KontaktChangedEventArgs(KontakteItemView KontaktView)
		{
			this.KontaktView = KontaktView;
		}
	}
}
