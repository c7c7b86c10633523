using System;

namespace DAL.ImportExport
{
	/// <summary>Fehler beim Import einer Zeile: die Zeile und die Beschreibung des Fehlers</summary>
	public class ImportException : Exception
	{
		private ImportLine _ImportLine;

		public ImportException(ImportLine ImportLine, string Description) : base(Description)
		{
			this._ImportLine = ImportLine;
		}

		public ImportLine ImportLine
		{
			get { return this._ImportLine; }
		}

		public string Description
		{
			get { return this.Message; }
		}
	}
}
