using System;

namespace DAL.Common
{
	/// <summary>
	/// Art eines Belegkopfes; die Namen der verschiedenen Programmteile für dieselbe Art haben denselben Wert.
	/// </summary>
	public enum Kopfzeilenart
	{
		Bestellung,
		Bestelldaten = Bestellung,

		Angebot,
		Angebotsdaten = Angebot,

		Archivangebot,
		ArchivAngebot = Archivangebot,
		Angebotsarchiv = Archivangebot,

		Auftrag,
		Auftragsdaten = Auftrag,
		AuftragOhnePositionen = Auftrag,

		Archivauftrag,
		Auftragsarchiv = Archivauftrag,
		LieferscheinVomArchiv = Archivauftrag,

		Material,
		MATA = Material,
		MATERIALKOPFZEILE = Material,
		Materialdaten = Material,
		Materialerfassungsbeleg = Material,

		Rechnung,
		Rechnungsdaten = Rechnung,

		Arbeitsauftrag
	}
}
