namespace DAL.Auftrag.Forms
{
	/// <summary>
	/// Die Masken der Auftragserfassung (AuftragControl.SwitchTo).
	/// </summary>
	public enum AuftragMaske
	{
		Maske1,
		Maske2,
		Maske3,
		Übersicht,
		Speditionkopfdaten
	}
}
