/*
 * Keeps pages by key in a Hashtable and separately records the order in which keys were first set,
 * so AllControls yields pages in that insertion order; one remembered key marks the current page.
 */
using System;
using System.Collections;

namespace DAL.Common.Forms
{
	/// <summary>
	/// Die Seiten (ControlBase) eines Hauptfensters, jede unter ihrem Schlüssel (einem enum-Wert).
	/// </summary>
	public class ApplicationControls
	{
		private Hashtable _Controls = new Hashtable();
		private ArrayList _Reihenfolge = new ArrayList();
		private object _CurrentActiveControlKey = null;

		public ControlBase this[object Key]
		{
			get { return (ControlBase)_Controls[Key]; }
			set
			{
				// Replacing the page of an existing key keeps the key's original position in the
				// order.
				if (!_Controls.ContainsKey(Key)) _Reihenfolge.Add(Key);
				_Controls[Key] = value;
			}
		}

		public object CurrentActiveControlKey
		{
			get { return _CurrentActiveControlKey; }
			set { _CurrentActiveControlKey = value; }
		}

		public ControlBase CurrentActiveControl
		{
			// Null when no key is set or the key has no page.
			get { return _CurrentActiveControlKey == null ? null : this[_CurrentActiveControlKey]; }
		}

		public IEnumerable AllControls
		{
			get
			{
				ArrayList all = new ArrayList();
				foreach (object key in _Reihenfolge) all.Add(_Controls[key]);
				return all;
			}
		}
	}
}
