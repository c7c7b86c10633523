/*
 * Holds what import and export share: a directory with a fixed file name per data kind, an
 * embedded script name per kind, number ranges, a lazily opened server connection, progress events
 * and an appended log. The constructor derives ResourceNames from the runtime type name and then
 * assigns Path, whose setter rebuilds Paths. A run has to call OpenLogFile before WriteLogMessage
 * and CloseLogFile afterwards.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using DAL.ImportExport.Forms;

namespace DAL.ImportExport
{
	/// <summary>
	/// Gemeinsame Grundlage von Import und Export der Stammdaten: das Verzeichnis und je Datenart die Datei darin
	/// (Paths), das Skript (ResourceNames), die Nummernbereiche der Adressen und Artikel, die eigene Verbindung zum
	/// Server, die Meldungen an die Seite (Anzahl der Datensätze, Erfolg je Datensatz) und das Protokoll im Verzeichnis.
	/// </summary>
	public class ImportExport
	{
		#region private Felder
		private string _Path = "";
		private DAL.Firmendaten.FirmenDaten _FirmenDaten = null;
		private global::DBAL.ServerConnection _ImportExportServerConnection = null;
		protected StreamWriter swLog = null;
		#endregion

		#region öffentliche Felder
		public SortedList Paths = new SortedList();
		public SortedList ResourceNames = new SortedList();
		/// <summary>
		/// By default addresses run from 0 to 999999 and articles from 0 to int.MaxValue, which
		/// leaves articles with no upper limit unless a caller sets one.
		/// </summary>
		public int KontaktVon = 0;
		public int KontaktBis = 999999;
		public int ArtikelVon = 0;
		public int ArtikelBis = int.MaxValue;

		/// <summary>Dateiname je Datenart im Verzeichnis</summary>
		public static readonly SortedList Dateinamen = new SortedList();
		#endregion

		#region Ereignisse
		public event ImportExportItemCountEventHandler ImportExportItemCount;
		public event ImportExportStatusEventHandler ImportExportStatus;
		#endregion

		#region Konstruktoren
		/// <summary>
		/// ResourceNames and Paths are both built by iterating these keys, so a data kind missing
		/// here gets neither a file nor a script.
		/// </summary>
		static ImportExport()
		{
			Dateinamen[ImportExportItemTyp.Konstanten] = "Konstanten.mls";
			Dateinamen[ImportExportItemTyp.Adressen] = "Adressen.mls";
			Dateinamen[ImportExportItemTyp.Kundendaten] = "Kundenzusatzdaten.mls";
			Dateinamen[ImportExportItemTyp.Lieferantendaten] = "Lieferantenzusatzdaten.mls";
			Dateinamen[ImportExportItemTyp.Vertreterprovisionen] = "Vertreterprovisionen.mls";
			Dateinamen[ImportExportItemTyp.Rechnungsanschriften] = "Rechnungsanschriften.mls";
			Dateinamen[ImportExportItemTyp.Kundeninfo] = "Kundeninfo.mls";
			Dateinamen[ImportExportItemTyp.Artikel] = "Artikel.mls";
			Dateinamen[ImportExportItemTyp.Artikelzusatzdaten] = "Artikelzusatzdaten.mls";
			Dateinamen[ImportExportItemTyp.Einkaufspreise] = "Einkaufspreise.mls";
			Dateinamen[ImportExportItemTyp.Preislisten] = "Preislisten.mls";
			Dateinamen[ImportExportItemTyp.Einkaufskonditionen] = "Einkaufskonditionen.mls";
			Dateinamen[ImportExportItemTyp.Verkaufskonditionen] = "Verkaufskonditionen.mls";
			Dateinamen[ImportExportItemTyp.Artikelbatchnummern] = "Artikelbatchnummern.mls";
			Dateinamen[ImportExportItemTyp.Artikelstaffelpreise] = "Artikelstaffelpreise.mls";
			Dateinamen[ImportExportItemTyp.Artikelfremdsprachen] = "Artikelfremdsprachen.mls";
			Dateinamen[ImportExportItemTyp.Textbausteine] = "Textbausteine.mls";
			Dateinamen[ImportExportItemTyp.Aktivitäten] = "Aktivitäten.mls";
			Dateinamen[ImportExportItemTyp.Lagermengen] = "Lagermengen.mls";
			Dateinamen[ImportExportItemTyp.Lagerbewegungen] = "Lagerbewegungen.mls";
			Dateinamen[ImportExportItemTyp.Stücklängen] = "Stücklängen.mls";
		}

		/// <summary>
		/// Skript je Datenart: DAL.ImportExport.SqlScripts.(Import|Export).(Dateiname ohne .mls).sql
		/// </summary>
		public ImportExport(string Path, DAL.Firmendaten.FirmenDaten fd)
		{
			this._FirmenDaten = fd;
			// GetType() lets each subclass pick its own script folder; for a runtime type named
			// Export and the kind Artikel this gives
			// DAL.ImportExport.SqlScripts.Export.Artikel.sql.
			foreach (ImportExportItemTyp ItemTyp in Dateinamen.Keys)
				ResourceNames[ItemTyp] = "DAL.ImportExport.SqlScripts." + this.GetType().Name + "." +
					System.IO.Path.GetFileNameWithoutExtension((string)Dateinamen[ItemTyp]) + ".sql";
			// The value goes through the property rather than the field so that the setter fills
			// Paths; a null path makes Path.Combine throw.
			this.Path = Path;
		}
		#endregion

		#region Eigenschaften
		/// <summary>Verzeichnis der Dateien; setzt die Datei jeder Datenart darin neu.</summary>
		public string Path
		{
			get
			{
				return this._Path;
			}
			set
			{
				this._Path = value;
				foreach (ImportExportItemTyp ItemTyp in Dateinamen.Keys)
					Paths[ItemTyp] = System.IO.Path.Combine(value, (string)Dateinamen[ItemTyp]);
			}
		}

		public DAL.Firmendaten.FirmenDaten FirmenDaten
		{
			get
			{
				return this._FirmenDaten;
			}
		}

		/// <summary>eigene Verbindung (mit der Anmeldung der Firmendaten), auch für den Import im eigenen Thread</summary>
		public global::DBAL.ServerConnection ImportExportServerConnection
		{
			get
			{
				// The connection is created and opened on first access only and then reused. Its
				// Info is copied from the company database's connection, so it signs in the same
				// way.
				if (this._ImportExportServerConnection == null)
				{
					this._ImportExportServerConnection = new global::DBAL.ServerConnection();
					this._ImportExportServerConnection.Info = this._FirmenDaten.Database.ServerConnection.Info;
					this._ImportExportServerConnection.Open();
				}
				return this._ImportExportServerConnection;
			}
		}
		#endregion

		#region Meldungen
		public void FireImportExportItemCount(ImportExportItemTyp ItemTyp, int Count)
		{
			// The null check skips raising the event when nothing is subscribed.
			if (ImportExportItemCount != null)
				ImportExportItemCount(ItemTyp, Count);
		}

		public void FireImportExportStatus(ImportExportItemTyp ItemTyp, bool Success)
		{
			if (ImportExportStatus != null)
				ImportExportStatus(ItemTyp, Success);
		}
		#endregion

		#region Protokoll
		/// <summary>Protokoll (Name der Klasse).log im Verzeichnis, fortgeschrieben</summary>
		public void OpenLogFile()
		{
			// Passing true appends to an existing log instead of overwriting it; the name follows
			// the runtime type, for example Export.log.
			this.swLog = new StreamWriter(System.IO.Path.Combine(this._Path, this.GetType().Name + ".log"), true, Encoding.Default);
		}

		public void WriteLogMessage(string Message)
		{
			// swLog is null before OpenLogFile and after CloseLogFile, so this needs an open log.
			// Each line starts with the current time in the current culture's general format.
			this.swLog.WriteLine(DateTime.Now.ToString("G") + " " + Message);
		}

		public void CloseLogFile()
		{
			this.swLog.Close();
			this.swLog = null;
		}
		#endregion
	}
}
