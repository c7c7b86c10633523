namespace DAL.Common.Reports
{
	/// <summary>
	/// Grundklasse der Listen einer Firma (Adressen-, Kunden-, Artikellisten ...): der Listenkopf beginnt mit dem Namen der Firma.
	/// </summary>
	public abstract class StatistikReport : MLReport
	{
		#region Datenfelder
		private string _Firmenbezeichnung;
		#endregion

		#region Konstruktoren
		public StatistikReport(DAL.Firmendaten.FirmenDaten fd)
		{
			this._Firmenbezeichnung = fd == null ? "" : fd.Bezeichnung;
		}
		#endregion

		#region Drucken
		/// <summary>
		/// der Listenkopf: der Name der Firma, darunter Überschrift und Listenbeschreibung
		/// </summary>
		protected override float DrawReportHeader(float y)
		{
			y = DrawTextLine(this._Firmenbezeichnung, StandardFont, y);
			return base.DrawReportHeader(y + 2f);
		}
		#endregion
	}
}
