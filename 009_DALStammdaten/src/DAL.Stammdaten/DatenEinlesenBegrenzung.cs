using System;

namespace DAL.Stammdaten
{
	/// <summary>
	/// Begrenzung der eingelesenen Daten (z.B. der Kundeninformationen) auf einen Zeitraum:
	/// DatenEinlesenBegrenzung.Datum.Ab ist das früheste Datum, das gelesen wird (Vorgabe: alle Daten).
	/// Das Programm kann es aus dem Projektschalter DatenEinlesenAb setzen.
	/// </summary>
	public class DatenEinlesenBegrenzung
	{
		#region Datenfelder
		/// <summary>
		/// die Begrenzung nach dem Datum
		/// </summary>
		public static readonly DatenEinlesenBegrenzung Datum = new DatenEinlesenBegrenzung(new DateTime(1900, 1, 1));

		private DateTime _Ab;
		#endregion

		#region Konstruktoren
		public DatenEinlesenBegrenzung(DateTime Ab)
		{
			this._Ab = Ab;
		}
		#endregion

		#region Ab
		/// <summary>
		/// das früheste Datum, das eingelesen wird
		/// </summary>
		public DateTime Ab
		{
			get { return this._Ab; }
			set { this._Ab = value; }
		}
		#endregion
	}
}
