/*
 * Offers a choice between two docked radio buttons in a 120×24 control, with the first checked at
 * the start; Value is true while the first is checked. Only the first button's CheckedChanged is
 * watched, which is enough because checking either button changes the first one's state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.YesNoControl
{
	/// <summary>
	/// Auswahl zwischen zwei Möglichkeiten (Auswahl1 = true, Auswahl2 = false), z.B. "Ja"/"Nein".
	/// </summary>
	public class YesNoControl : UserControl
	{
		private RadioButton _Auswahl1 = new RadioButton();
		private RadioButton _Auswahl2 = new RadioButton();

		public event EventHandler ValueChanged;

		public YesNoControl()
		{
			_Auswahl1.Text = "Ja";
			_Auswahl1.Checked = true;
			_Auswahl1.Dock = DockStyle.Left;
			_Auswahl1.Width = 55;
			_Auswahl2.Text = "Nein";
			_Auswahl2.Dock = DockStyle.Left;
			_Auswahl2.Width = 60;
			_Auswahl1.CheckedChanged += new EventHandler(OnCheckedChanged);
			// Adding _Auswahl2 first makes _Auswahl1 dock at the far left, so the first choice is
			// shown before the second.
			this.Controls.Add(_Auswahl2);
			this.Controls.Add(_Auswahl1);
			this.Size = new Size(120, 24);
		}

		public string Auswahl1
		{
			get { return _Auswahl1.Text; }
			set { _Auswahl1.Text = value; }
		}

		public string Auswahl2
		{
			get { return _Auswahl2.Text; }
			set { _Auswahl2.Text = value; }
		}

		public bool Value
		{
			get { return _Auswahl1.Checked; }
			set
			{
				_Auswahl1.Checked = value;
				_Auswahl2.Checked = !value;
			}
		}

		private void OnCheckedChanged(object sender, EventArgs e)
		{
			if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
		}
	}
}
