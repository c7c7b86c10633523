/*
 * Reads a tab-separated booking file line by line and turns each line into an article with a
 * quantity. The constructor checks that the header's second column is "CS1504" and keeps the
 * reader open only when data lines follow. Callers then call LeseSatz until EndOfStream and read
 * Menge, OK and ArtikelItemView after each call. Once the file is used up, it is closed and
 * renamed with a timestamp suffix.
 */
using System;
using System.IO;
using System.Text;
using DAL.Stammdaten;
using DAL.Artikel.DBAL;


namespace DAL.Artikel
{
	/// <summary>
	/// Buchen einer Artikelbewegungsdatei in den Lagerbestand .........
	/// </summary>
	public class ArtikelBewegungDatei
	{		
		public Artikel										Artikel;

		private System.IO.StreamReader						sr;
		public ArtikelItemView								ArtikelItemView				= null;
		public bool											OK							= false;
		public double										Menge						= 0.0;
		public bool											EndOfStream					= true;
		public string										Satz						= "";
		private string										logDatei					= "";
		private bool										logAlles					= false;
		private string										meldung						= "";
		/// <summary>
		/// One timestamp is shared, so the log file and the renamed input file of a run carry the
		/// same suffix.
		/// </summary>
		private string										zeit						= System.DateTime.Now.ToString("yyyyMMddHHmmss");
		private string										saveDatei					= "";
		private string										datei						= "";

		public ArtikelBewegungDatei(FirmenStammdaten fd, string datei, string log, bool logAlles)
		{ 
			this.logAlles = logAlles;
			this.datei = datei;

			// The log file sits next to the input and is named from the log prefix plus the
			// timestamp. An empty prefix turns logging off.
			if (log != "") logDatei	= System.IO.Path.GetFullPath(datei).Replace(System.IO.Path.GetFileName(datei),
																		log + this.zeit + ".log");
			this.saveDatei			= System.IO.Path.GetFullPath(datei) + "." + this.zeit;

			if (!File.Exists(datei))
			{
				this.meldung = "Datei nicht gefunden, kein Einlesen möglich!";
			}
			else 
			{	
				this.sr = new StreamReader(datei);
				string str = "";
				if (!this.sr.EndOfStream) str = this.sr.ReadLine();
				string[] Arr = str.Split(new[] {"\t"}, StringSplitOptions.None);
				bool okDatei = false;

				if (Arr.Length > 1)
					if (Arr[1] == "CS1504") okDatei = true;

				if (!okDatei)
				{ 
					this.sr.Close();
					this.Meldung = "Dateiaufbau fehlerhaft, kein Einlesen möglich!";
				}
				else
					if (!this.sr.EndOfStream)
					{
						this.Artikel = new Artikel(fd);
						this.OK = true;
						Meldung="OK";
					}
					else
					{ 
						this.sr.Close();
						this.Meldung = "Keine Datensätze enthalten!";
						// A file with only a header is renamed at once, so it is not read again
						// under its old name.
						if (saveDatei != "" ) File.Move(datei, saveDatei);
					} 
			}
		}

		/// <summary>
		/// Hole Datensatz ...
		/// </summary>
		public void LeseSatz()
		{
			string str = this.sr.ReadLine();
			string[] Arr = str.Split(new[] {"\t"}, StringSplitOptions.None);
			// A line with fewer than two columns keeps "0" and is still looked up. A failed
			// conversion gives "" and the line is rejected.
			string ArtikelNr = "0";
			double Menge = 0.0;
			bool okSatz = false;

			string meldung = str+"\tOK";
			this.Satz = str;

			if (Arr.Length > 1) 
				try 
					{ 
						Menge = System.Convert.ToDouble(Arr[0]);
						ArtikelNr = Arr[1].Trim();
					}
				catch
					{
						Menge = 0.0;
						ArtikelNr = "";
					}
		
			if (ArtikelNr == "") meldung = str+"\tDatenzeile unbrauchbar";
			else
			{ 
				// The value is tried as an EAN first and then as an article number.
				this.Artikel.RefreshArtikelEAN(ArtikelNr);
				if (this.Artikel.Empty) this.Artikel.Refresh(ArtikelnummerConverter.ToDBValue(ArtikelNr), DAL.Common.DBAL.FetchDirection.Out);
				if (this.Artikel.Empty) meldung = str+"\tArtikel nicht gefunden";
				else
				{
					this.ArtikelItemView = new DAL.Artikel.ArtikelItemView((DAL.Artikel.ArtikelItem)this.Artikel);
					okSatz = true;
				}
			}

			this.Menge = Menge;
			this.OK = okSatz;
			this.Meldung = meldung;
			if (this.sr.EndOfStream) 
				{ 
					this.sr.Close();
					if (this.saveDatei != "") System.IO.File.Move(this.datei, this.saveDatei);
					this.EndOfStream = true;
				}
			else
				this.EndOfStream = false;
		}



		public string Meldung
		{
			get {return this.meldung;}
			
			set
			{ 
				this.meldung = value; 
				// Failures are always logged and successes only with logAlles, so OK must be set
				// before Meldung.
				if (!this.OK || this.logAlles)
				{
					WriteLog(this.meldung);
				}
			}
		}

		public void WriteLog(string text)
		{
			if (this.logDatei != "")
			{ 
				StreamWriter sw = new StreamWriter(this.logDatei, true, Encoding.GetEncoding(1252));
				sw.WriteLine(text);
				sw.Close();
			}
		}



	}
}
