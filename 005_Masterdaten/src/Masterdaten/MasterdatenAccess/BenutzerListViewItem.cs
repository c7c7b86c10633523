/*
 * Wraps a user (BenutzerItemView) as a list view entry whose displayed text is the user name.
 */
using System.Windows.Forms;
using DAL.Masterdaten;

namespace DAL.Masterdaten.Forms
{
	/// <summary>
	/// Zusammenfassung für BenutzerListViewItem.
	/// </summary>
	public class BenutzerListViewItem : ListViewItem
	{
		public BenutzerItemView BenutzerItemView;

		public BenutzerListViewItem(BenutzerItemView biv)
		{
			BenutzerItemView = biv;
			Text = biv.Benutzername;
		}
	}
}
