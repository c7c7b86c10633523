using System;

namespace DAL.Common
{
	/// <summary>
	/// Bearbeitungszustand eines Datenobjekts. Die Namen der verschiedenen Programmteile
	/// für denselben Zustand haben denselben Wert.
	/// </summary>
	public enum DALItemState
	{
		Unchanged,
		Unmodified = Unchanged,
		unveraendert = Unchanged,

		New,
		Added = New,
		neu = New,
		kStateNew = New,

		Modified,
		geaendert = Modified,

		Deleted,
		geloescht = Deleted,
		kStateDeleted = Deleted,
		AlreadyDeleted = Deleted,

		NotDatabaseUpdateable
	}
}
