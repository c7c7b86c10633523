/*
 * Plain holder of per-document values in public fields with preset defaults; it has no methods or
 * validation.
 */
using System;
using DAL.Konstanten;
using DAL.Konfiguration;

namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Zusammenfassung für BelegInfo.
	/// </summary>
	class BelegInfo
	{
		/// <summary>
		/// Stays Guid.Empty until a caller assigns an ID.
		/// </summary>
		public Guid BelegID=Guid.Empty;
		public int Anzahl_Ausdrucke=1;
		public bool Wort_Kopie_andrucken=false;
		public string REMatchCode="ZZZZZZZZZZZZZZZZZZZZZZZZZZ";
		public int BelegNr=0;
		public bool Beleg_für_Spedition=false;
	}
}
