using System;

namespace DAL.Common.DBAL
{
	/// <summary>
	/// Richtung beim Lesen eines Datensatzes; der Name (ToString) wird den SQL-Skripten übergeben.
	/// </summary>
	public enum FetchDirection
	{
		Current,
		CurrentRecord,
		Equal,
		Next,
		Following,
		Previous,
		FindNumber,
		ById,
		In,
		Out,
		ftNone
	}
}
