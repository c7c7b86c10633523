using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Teslab.DoubleTextBox
{
	/// <summary>
	/// Eingabefeld für eine Zahl (Value) mit Decimal Nachkommastellen; negative Zahlen nur mit AllowNegativeNumbers.
	/// Value ist die eingegebene Zahl; beim Verlassen wird sie mit den Nachkommastellen angezeigt, ein unlesbarer Text
	/// wird wieder durch den bisherigen Wert ersetzt.
	/// </summary>
	public class DoubleTextBox : System.Windows.Forms.TextBox
	{
		private double _Value = 0;
		private int _Decimal = 0;
		private bool _AllowNegativeNumbers = true;

		public event EventHandler ValueChanged;

		public DoubleTextBox()
		{
			this.TextAlign = HorizontalAlignment.Right;
			this.Text = Anzeige(0);
		}

		public int Decimal
		{
			get { return this._Decimal; }
			set
			{
				this._Decimal = value;
				this.Text = Anzeige(this._Value);
			}
		}

		public bool AllowNegativeNumbers
		{
			get { return this._AllowNegativeNumbers; }
			set { this._AllowNegativeNumbers = value; }
		}

		[Bindable(true)]
		public double Value
		{
			get
			{
				double Wert;
				if (Lesen(out Wert)) return Wert;
				return this._Value;
			}
			set
			{
				bool Geändert = this._Value != value;
				this._Value = value;
				this.Text = Anzeige(value);
				if (Geändert && ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			}
		}

		private string Anzeige(double Wert)
		{
			// ganze Zahlen (Nummern, Postleitzahlen) ohne Tausenderpunkt: die Seiten lesen sie mit int.Parse
			return Wert.ToString((this._Decimal == 0 ? "F" : "N") + this._Decimal.ToString(), CultureInfo.CurrentCulture);
		}

		private bool Lesen(out double Wert)
		{
			if (!double.TryParse(this.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out Wert) || (Wert < 0 && !this._AllowNegativeNumbers))
				return false;
			Wert = Math.Round(Wert, this._Decimal);
			return true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			string Zulässig = "0123456789" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
			if (this._AllowNegativeNumbers) Zulässig += "-";
			if (!char.IsControl(e.KeyChar) && Zulässig.IndexOf(e.KeyChar) < 0)
				e.Handled = true;
			base.OnKeyPress(e);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			double Wert;
			if (Lesen(out Wert))
				this.Value = Wert;
			else
				this.Text = Anzeige(this._Value);
			base.OnValidating(e);
		}
	}
}
