using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die Schalter eines Eintrags der Belegkonfiguration; fehlende Stellen gelten wie in der Standardkonfiguration.
	/// </summary>
	public class BelegKonfigurationItem
	{
		private KonfigurationItem _Konfiguration;

		public BelegKonfigurationItem(KonfigurationItem Konfiguration)
		{
			if (Konfiguration == null) throw new ArgumentNullException("Konfiguration");
			this._Konfiguration = Konfiguration;
		}

		/// <summary>
		/// der Schalter: true für 'J'
		/// </summary>
		public bool this[BelegKonfigId Schalter]
		{
			get
			{
				string Wert = this._Konfiguration.Wert.Trim();
				KonfigurationItemView Standard = (KonfigurationItemView)KonfigurationItemView.StandardKonfigurationen[this._Konfiguration.Kennung];
				if (Standard != null && Wert.Length < Standard.Wert.Length) Wert += Standard.Wert.Substring(Wert.Length);
				return new BelegKonfigurationItemView(new KonfigurationItemView(this._Konfiguration.Kennung, "", Wert, this._Konfiguration.Nummer))[Schalter];
			}
		}
	}
}
