using System.Windows.Forms;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Klassenbeispiel für "Test für Neugierige" (DatabaseTools): ein Auto ohne Marke, das hupt.
	/// </summary>
	public class Auto2
	{
		public void Hupe()
		{
			MessageBox.Show("Tüüt!", "Klassenbeispiel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}
}
