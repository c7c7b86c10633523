using System;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Die Druckkonfiguration einer Belegart: je BelegKonfigId ein Schalter 'J'/'N',
	/// danach die Anzahl der Leerzeilen zwischen den Positionen.
	/// </summary>
	public class BelegKonfigurationItemView : KonfigurationItemView
	{
		/// <summary>
		/// die Stelle der Leerzeilenanzahl im Wert (hinter den Schaltern)
		/// </summary>
		private const int StelleLeerzeilen = 16;

		public BelegKonfigurationItemView(KonfigurationItemView Konfiguration) : base(Konfiguration)
		{
		}

		/// <summary>
		/// der Schalter: true für 'J'
		/// </summary>
		public bool this[BelegKonfigId Schalter]
		{
			get { return (this.Wert.Length > (int)Schalter) && JaNeinKonfigurationItemView.IstJa(this.Wert.Substring((int)Schalter, 1), 0); }
		}

		/// <summary>
		/// Anzahl der Leerzeilen zwischen den Positionen (0 bis 9)
		/// </summary>
		public int LeerzeilenZwischenPositionen
		{
			get
			{
				if (this.Wert.Length <= StelleLeerzeilen || !Char.IsDigit(this.Wert[StelleLeerzeilen])) return 0;
				return this.Wert[StelleLeerzeilen] - '0';
			}
		}
	}
}
