using System.Windows.Forms;

namespace DAL.Diverses.Forms
{
	/// <summary>
	/// Klassenbeispiel für "Test für Neugierige" (DatabaseTools): ein Auto mit Marke, das hupt.
	/// </summary>
	public class Auto1
	{
		private string _Marke = "";

		public string Marke
		{
			set { this._Marke = value; }
		}

		public void Hupe()
		{
			MessageBox.Show(this._Marke + ": Tüüt!", "Klassenbeispiel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}
}
