using System;

namespace Teslab.Controls
{
	/// <summary>
	/// Sammelt getippte Zeichen zu einem Suchtext; nach einer Pause beginnt ein neuer Suchtext.
	/// </summary>
	public class TypeAhead
	{
		private string _Text = "";
		private DateTime _LastKey = DateTime.MinValue;
		private int _Pause;

		public TypeAhead(int PauseMilliseconds)
		{
			this._Pause = PauseMilliseconds;
		}

		public string Add(char c)
		{
			if ((DateTime.Now - _LastKey).TotalMilliseconds > _Pause)
				_Text = "";
			_LastKey = DateTime.Now;
			_Text += c;
			return _Text;
		}
	}
}
