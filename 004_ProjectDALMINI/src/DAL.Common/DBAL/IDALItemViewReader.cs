using System;
using System.Data;

namespace DAL.Common.DBAL
{
	/// <summary>
	/// Liest die Zeilen einer DALItemViewList aus der Datenbank.
	/// </summary>
	public interface IDALItemViewReader
	{
		DataRow this[int Index] { get; }
		int Count { get; }
		void Clear();
		int IndexOf(string ColumnName, object Value, bool MatchExact);
		bool IsUnique(string[] ColumnNames, object[] Values);
		object SortColumn { get; set; }
		string RowFilter { get; set; }
		void Refresh();
	}
}
