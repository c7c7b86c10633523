using System;
using System.Collections;
using System.Data;
using DAL.Common;

namespace DAL.Konfiguration
{
	/// <summary>
	/// Ein Eintrag der Konfigurationstabelle: Kennung und Nummer (Belegart, Auftragsart oder Sprache * 1000 + Textnummer)
	/// bestimmen den Eintrag, Wert ist sein Inhalt.
	/// </summary>
	public class KonfigurationItemView : DALItemView
	{
		#region Datenfelder
		public readonly KonfigurationKennung Kennung;
		public readonly int Nummer;
		public readonly string Bezeichnung;
		private string _Wert;

		/// <summary>
		/// Die Standardkonfigurationen (KonfigurationKennung -> KonfigurationItemView): sie gelten, wenn
		/// die Firma keine eigene Konfiguration hat, und geben die Länge der Schalterleisten vor.
		/// </summary>
		public static readonly Hashtable StandardKonfigurationen;
		#endregion

		#region Konstruktoren
		static KonfigurationItemView()
		{
			StandardKonfigurationen = new Hashtable();
			Standard(KonfigurationKennung.Belege, "Belege", "JJJJ");
			Standard(KonfigurationKennung.Sofortdruck, "Sofortdruck", "N");
			Standard(KonfigurationKennung.DatumAlsLieferdatum, "Auftragsdatum als Lieferdatum vorschlagen", "N");
			Standard(KonfigurationKennung.GedruckteRechnungÄnderbar, "Gedruckte Rechnung änderbar", "N");
			Standard(KonfigurationKennung.ValutadatumJN, "Valutadatum drucken", "N");
			Standard(KonfigurationKennung.LagerabbuchungBeiLSDruck, "Lagerabbuchung beim Lieferscheindruck", "N");
			Standard(KonfigurationKennung.Einzelstückverwaltung, "Einzelstückverwaltung", "N");
			Standard(KonfigurationKennung.PreisAnfangPos, "Preise ohne Warnung änderbar", "N");
			Standard(KonfigurationKennung.VertreterAndrucken, "Vertreter andrucken", "N");
			// Schalter je BelegKonfigId ('J'/'N'), danach die Anzahl der Leerzeilen zwischen den Positionen
			Standard(KonfigurationKennung.Angebot, "Angebot", "JNNJJJJJJJJNNNNJ0");
			Standard(KonfigurationKennung.Auftragsbestätigung, "Auftragsbestätigung", "JNNJJJJJJJJNNNNJ0");
			Standard(KonfigurationKennung.Lieferschein, "Lieferschein", "JNNJJJJJJJJNNNNJ0");
			Standard(KonfigurationKennung.Rechnung, "Rechnung", "JNNJJJJJJJJNNNNJ0");
			Standard(KonfigurationKennung.Bestellung, "Bestellung", "JNNJJJJJJJJNNNNJ0");
			Standard(KonfigurationKennung.Rechnungsliste, "Rechnungsliste", "JNNJJJJJJJJNNNNJ0");
			Standard(KonfigurationKennung.Abrechnungsliste, "Abrechnungsliste", "JNNJJJJJJJJNNNNJ0");
			Standard(KonfigurationKennung.Beleg, "Beleg", "JNNJJJJJJJJNNNNJ0");
			// Anzahl der Exemplare je Belegart (Stelle = Belegart - 1)
			Standard(KonfigurationKennung.Beleganzahl, "Beleganzahl", "1111111111");
			Standard(KonfigurationKennung.FirmenlogoPfad, "Firmenlogo", "");
			Standard(KonfigurationKennung.Firmenlogo2Pfad, "Firmenlogo 2", "");
			Standard(KonfigurationKennung.TA_ResetRückstandsmengen, "Rückstandsmengen bei Rechnung neu berechnen", "N");
			Standard(KonfigurationKennung.TA_DeleteIndividualtexte, "Individualtexte beim Übernehmen löschen", "N");
			Standard(KonfigurationKennung.TA_AufträgeArchivieren, "Aufträge archivieren", "N");
			Standard(KonfigurationKennung.Kundendatenkonfigurationen, "Belegnummer", "0");
		}

		private static void Standard(KonfigurationKennung Kennung, string Bezeichnung, string Wert)
		{
			StandardKonfigurationen[Kennung] = new KonfigurationItemView(Kennung, Bezeichnung, Wert, 0);
		}

		/// <summary>
		/// ein Eintrag der Konfigurationstabelle
		/// </summary>
		public KonfigurationItemView(DataRow drKonfiguration) : base(drKonfiguration)
		{
			this.Kennung = (KonfigurationKennung)Convert.ToInt32(drKonfiguration["Kennung"]);
			this.Nummer = Convert.ToInt32(drKonfiguration["Nummer"]);
			this.Bezeichnung = drKonfiguration["Bezeichnung"].ToString();
			this._Wert = drKonfiguration["Wert"].ToString();
		}

		/// <summary>
		/// ein Eintrag, der nicht in der Konfigurationstabelle steht
		/// </summary>
		public KonfigurationItemView(KonfigurationKennung Kennung, string Bezeichnung, string Wert, int Nummer) : base(Guid.Empty)
		{
			this.Kennung = Kennung;
			this.Bezeichnung = Bezeichnung;
			this._Wert = Wert;
			this.Nummer = Nummer;
		}

		/// <summary>
		/// ein leerer Eintrag, der nicht in der Konfigurationstabelle steht
		/// </summary>
		public KonfigurationItemView(KonfigurationKennung Kennung, string Bezeichnung, int Nummer) : this(Kennung, Bezeichnung, "", Nummer)
		{
		}

		/// <summary>
		/// die Kopie eines Eintrags (für die typisierten Sichten)
		/// </summary>
		public KonfigurationItemView(KonfigurationItemView Konfiguration) : base(Konfiguration.ID)
		{
			this.Kennung = Konfiguration.Kennung;
			this.Bezeichnung = Konfiguration.Bezeichnung;
			this._Wert = Konfiguration.Wert;
			this.Nummer = Konfiguration.Nummer;
		}
		#endregion

		#region Eigenschaften
		public string Wert
		{
			get { return this._Wert; }
			set { this._Wert = (value == null) ? "" : value; }
		}
		#endregion
	}
}
