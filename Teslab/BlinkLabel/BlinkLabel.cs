/*
 * Makes a label's text flash: setting Blinken to true saves the current ForeColor and starts a 500
 * ms timer whose ticks swap ForeColor between BlinkFarbe and that saved color; setting it to false
 * stops the timer and puts the saved color back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teslab.BlinkLabel
{
	/// <summary>
	/// Label, dessen Schrift zwischen ForeColor und BlinkFarbe wechselt, solange Blinken gesetzt ist.
	/// </summary>
	public class BlinkLabel : Label
	{
		private Timer _Timer = new Timer();
		private Color _BlinkFarbe = Color.Red;
		private Color _Farbe;
		private bool _An = false;

		public BlinkLabel()
		{
			_Timer.Interval = 500;
			_Timer.Tick += new EventHandler(OnTick);
		}

		public bool Blinken
		{
			get { return _Timer.Enabled; }
			set
			{
				// Returning on an unchanged state matters for a second true, which would otherwise
				// save the blink color as the color to restore.
				if (value == _Timer.Enabled) return;
				if (value)
				{
					_Farbe = ForeColor;
					_Timer.Start();
				}
				else
				{
					_Timer.Stop();
					if (_An) ForeColor = _Farbe;
					_An = false;
				}
			}
		}

		public Color BlinkFarbe
		{
			get { return _BlinkFarbe; }
			set { _BlinkFarbe = value; }
		}

		private void OnTick(object sender, EventArgs e)
		{
			_An = !_An;
			ForeColor = _An ? _BlinkFarbe : _Farbe;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) _Timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
