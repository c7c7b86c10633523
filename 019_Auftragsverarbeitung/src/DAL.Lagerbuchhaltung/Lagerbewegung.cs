/*
 * Stock movements: a row-backed item holds one movement's fields, a read-only snapshot of it
 * serves lists, a list wraps such snapshots, and a holder creates, loads and saves one movement.
 * Callers start with New or Refresh on Lagerbewegung, which attaches a LagerbewegungItem. Setting
 * Artikel and then calling SetLieferant fills in article data, purchase conditions and the
 * goods-in account on that item. Update then normalises the item by its Satzart (sign of Menge,
 * cleared price fields), works out the cost price and saves the row. For a goods receipt from a
 * numbered supplier it also writes the purchase price back to the article.
 */
namespace DAL.Lagerbuchhaltung
{
	using System;
	using System.Data;

	using DAL.Konstanten;
	using DAL.Stammdaten;
	using DAL.Common;
	using DAL.Common.DBAL;
	using DAL.Kontakte;
	using DAL.Auftrag;
	using DAL.Artikel;
	using DAL.Auftragsbearbeitung.DBAL;
	using DAL.Lagerbuchhaltung.DBAL;

	/// <summary>
	/// Wraps one movement row; each property reads and writes a column through the row indexer.
	/// After construction, the columns that refer to constants, articles or contacts hold view
	/// objects, not the raw Guids.
	/// </summary>
	public class LagerbewegungItem: DALItemRow
	{
		readonly Stammdaten.Programmsteuerkonstanten _Programmsteuerkonstanten;
		/// <summary>
		/// Currency that every cost price is converted into; its Bezeichnung is the conversion
		/// target in Einstandspreis and labels the text of EinstandpreisWährung.
		/// </summary>
		public readonly KonstantenItemView StandardWährung;
		/// <summary>
		/// Built by SetArtikel from the article's goods-in account and indexed with
		/// _Wareneinkaufskontogruppe, which SetLieferant fills. Each of the two methods looks up
		/// Wareneinkaufskonto only when the other's part is already present, so whichever of them
		/// runs second sets the account.
		/// </summary>
		internal DAL.Konstanten.WareneingangskontoView _WareneinganteskontoView = null;
		internal KonstantenItemView _Wareneinkaufskontogruppe = null;
		/// <summary>
		/// A detached row, as New creates it, gets defaults from the company's standard values. A
		/// stored row has each reference column turned from its Guid into the matching view, looked
		/// up in the company's constant lists, in the article list or in a freshly loaded contact.
		/// </summary>
		public LagerbewegungItem(DataRow drLagerbewegung, Stammdaten.FirmenStammdaten fsd): base(drLagerbewegung)
		{
			Stammdaten.Standardwerte _Standardwerte = fsd.Standardwerte;			
			_Programmsteuerkonstanten = fsd.Programmsteuerkonstanten;			
			StandardWährung = _Standardwerte.StandardWährung;

			if (drLagerbewegung.RowState == DataRowState.Detached)
			{
				// Starts as the standard goods-receipt kind in the main warehouse with the default
				// goods group and unit; Update later sets the sign of Menge from Satzart.
				Satzart = _Standardwerte[KonstantenKennung.LagerbewegungWareneingang];
				Datum = System.DateTime.Today;
				Lager = _Standardwerte[KonstantenKennung.LagernummerLagerhauptlager];
				ZusatzID = "";
				Lagerplatz = "";
				Auftragsnummer = 0;
				Warengruppe = _Standardwerte[KonstantenKennung.WarengruppenDefault];
				Artikel = ArtikelItemView.KeinArtikel;
				ArtikelBezeichnung = "";
				Teilenummer = "";
				Währungskurs = _Standardwerte.StandardWährung.Wert;
				VerrechnungsmengeEinheit = _Standardwerte[KonstantenKennung.MengeneinheitenDefault];
				// Starting at 1 gives the per-unit division in Einstandspreis a non-zero divisor
				// before any article is set.
				Verrechnungsmenge = 1;
				Menge = 0.0;
				Auftragsart = _Standardwerte[KonstantenKennung.AuftragsartAllgemein];
				ProduktionsID = "";
				Belegnummer = 0;
				VerwaltungsID = Guid.Empty;
				// Written through the indexer because LieferantView and LieferantID share this
				// column; both branches of the constructor store a KontakteItemView here.
				this["LieferantID"] = KontakteItemView.KeineAdresse;
				Einkaufspreis = 0.0;
				Einkaufsfaktor = 1.0;
				Nachschlag = 0.0;
				Zuschlag = 0.0;
				Wareneinkaufskonto = 0;
				Kundenauftrag = 0;
				ES_Preis = 0.0;
				VK_Preis = 0.0;
				Konditionenrabatt = 0.0;
				Sonderrabatt = 0.0;
				DKZ = 0;
			}
			else
			{
				// The raw Guid is read first and then replaced in the same slot by its view, so
				// every such line depends on casting before assigning.
				Satzart = fsd.Konstanten.Lagerbewegung[(Guid)this["Satzart"]];
				Datum = (DateTime)this["Datum"];
				Lager = fsd.Konstanten.Lagernummer[(Guid)this["Lager"]];
				Lagerplatz = (string)this["Lagerplatz"];
				Kontakt Lieferant = new Kontakt(fsd);
				Lieferant.Refresh((Guid)this["LieferantID"]);
				// A Guid that finds no contact leaves the contact Empty, and the item then shows
				// no address instead of an empty view.
				LieferantView = Lieferant.Empty ? KontakteItemView.KeineAdresse : new KontakteItemView((KontakteItem)Lieferant);
				Auftragsnummer = (int)this["Auftragsnummer"];
				Warengruppe = fsd.Konstanten.Warengruppen[(Guid)this["Warengruppe"]];
				ArtikelBezeichnung = (string)this["ArtikelBezeichnung"];
				Teilenummer = (string)this["Teilenummer"];
				Menge = (double)this["Menge"];
				Einkaufspreis = (double)this["EK_Preis"];
				Währungskurs = (string)this["Währungskurs"];
				VerrechnungsmengeEinheit = fsd.Konstanten.Mengeneinheit[(Guid)this["VerrechnungsmengeEinheit"]];
				Verrechnungsmenge = (double)this["Verrechnungsmenge"];
				Einkaufsfaktor = (double)this["EK_Faktor"];
				Nachschlag = (double)this["Nachschlag"];
				Zuschlag = (double)this["Zuschlag"];
				VK_Preis = (double)this["VK_Preis"];
				Konditionenrabatt = (double)this["Konditionenrabatt"];
				Sonderrabatt = (double)this["Sonderrabatt"];
				Wareneinkaufskonto = (int)this["Wareneinkaufskonto"];
				Kundenauftrag = (int)this["Kundenauftrag"];
				ZusatzID = (string)this["ZusatzID"];
				Belegnummer = (int)this["Belegnummer"];
				Auftragsart = fsd.Konstanten.Auftragsart[(Guid)this["Auftragsart"]];
				ProduktionsID = (string)this["ProduktionsID"];
				Artikel = fsd.ArtikelViewList(false,false)[(Guid)this["ArtikelID"]];
				VerwaltungsID = (Guid)this["VerwaltungsID"];
				ES_Preis = (double)this["ES_Preis"];
				DKZ = (int)this["DKZ"];
						
			}
			AcceptChanges();
		}
		//<parametervollstaendig>########################################################################
		#region Properties
		public KonstantenItemView Satzart
		{
			get {return (KonstantenItemView)this["Satzart"];}
			set	{this["Satzart"] = value;}
		}
		
		public System.DateTime Datum
		{
			get {return (System.DateTime)this["Datum"];}
			set	{this["Datum"] = value;}
		}

		public KonstantenItemView Lager
		{
			get {return (KonstantenItemView)this["Lager"];}
			set	{this["Lager"] = value;}
		}

		public string ZusatzID
		{
			get {return this["ZusatzID"].ToString();}
			set	{this["ZusatzID"] = value;}
		}

		public string Lagerplatz
		{
			get {return this["Lagerplatz"].ToString();}
			set	{this["Lagerplatz"] = value;}
		}

		public KontakteItemView LieferantView
		{
			get {return (KontakteItemView)this["LieferantID"];}
			set	{this["LieferantID"] = value;}
		}

		public System.Guid LieferantID
		{
			get {return (System.Guid)this["LieferantID"];}
			set	{this["LieferantID"] = value;}
		}

		public double Menge
		{
			get {return (double)this["Menge"];}
			set	{this["Menge"] = value;}
		}

		public double Einkaufspreis
		{
			// Kept in the EK_Preis column as the price for Verrechnungsmenge units, not per unit;
			// Einstandspreis divides it.
			get {return (double)this["EK_Preis"];}
			set	{this["EK_Preis"] = value;}
		}

		public double Einkaufsfaktor
		{
			get {return (double)this["EK_Faktor"];}
			set	{this["EK_Faktor"] = value;}
		}

		public double Nachschlag
		{
			// A percentage: Einstandspreis multiplies the price by (100 − Nachschlag) / 100.
			get {return (double)this["Nachschlag"];}
			set	{this["Nachschlag"] = value;}
		}

		public double Zuschlag
		{
			// An absolute amount for the whole movement, which Einstandspreis spreads over Menge ×
			// Verrechnungsmenge.
			get {return (double)this["Zuschlag"];}
			set	{this["Zuschlag"] = value;}
		}

		public int Wareneinkaufskonto
		{
			get {return (int)this["Wareneinkaufskonto"];}
			set	{this["Wareneinkaufskonto"] = value;}
		}

		public double VK_Preis
		{
			get {return (double)this["VK_Preis"];}
			set	{this["VK_Preis"] = value;}
		}

		public double ES_Preis
		{
			// Filled by Lagerbewegung.Update, with Einkaufspreis for an inventory difference and
			// with Einstandpreis for the other kinds; snapshots built from rows read this stored
			// value.
			get {return (double)this["ES_Preis"];}
			set	{this["ES_Preis"] = value;}
		}

		public double Konditionenrabatt
		{
			get {return (double)this["Konditionenrabatt"];}
			set	{this["Konditionenrabatt"] = value;}
		}

		public double Sonderrabatt
		{
			get {return (double)this["Sonderrabatt"];}
			set	{this["Sonderrabatt"] = value;}
		}

		public int Kundenauftrag
		{
			get {return (int)this["Kundenauftrag"];}
			set	{this["Kundenauftrag"] = value;}
		}

		public int Auftragsnummer
		{
			get {return (int)this["Auftragsnummer"];}
			set	{this["Auftragsnummer"] = value;}
		}


		public int Belegnummer 
		{
			get {return (int)this["Belegnummer"];}
			set	{this["Belegnummer"] = value;}
		}

		public int DKZ
		{
			get {return (int)this["DKZ"];}
			set	{this["DKZ"] = value;}
		}
		
		public DAL.Konstanten.KonstantenItemView Auftragsart
		{
			get {return (DAL.Konstanten.KonstantenItemView)this["Auftragsart"];}
			set	{this["Auftragsart"] = value;}
		}

		public string ProduktionsID
		{
			get {return this["ProduktionsID"].ToString();}
			set	{this["ProduktionsID"] = value;}
		}

		public System.Guid VerwaltungsID
		{
			get {return (System.Guid)this["VerwaltungsID"];}
			set	{this["VerwaltungsID"] = value;}
		}
		
		public DAL.Konstanten.KonstantenItemView Warengruppe
		{
			get {return (DAL.Konstanten.KonstantenItemView)this["Warengruppe"];}
			set	{this["Warengruppe"] = value;}
		}

		public DAL.Artikel.ArtikelItemView Artikel
		{
			get {return (DAL.Artikel.ArtikelItemView)this["ArtikelID"];}
			set	{this["ArtikelID"] = value;}
		}

		public string ArtikelBezeichnung
		{
			get {return (string)this["ArtikelBezeichnung"];}
			set	{this["ArtikelBezeichnung"] = value;}
		}

		public string Teilenummer
		{
			get {return (string)this["Teilenummer"];}
			set	{this["Teilenummer"] = value;}
		}

		/// <summary>
		/// Kept as text that WährungsView parses in Einstandspreis; new items take the standard
		/// currency's Wert.
		/// </summary>
		public string Währungskurs
		{
			get {return (string)this["Währungskurs"];}
			set	{this["Währungskurs"] = value;}
		}

		public DAL.Konstanten.KonstantenItemView VerrechnungsmengeEinheit
		{
			get {return (DAL.Konstanten.KonstantenItemView)this["VerrechnungsmengeEinheit"];}
			set	{this["VerrechnungsmengeEinheit"] = value;}
		}

		public double Verrechnungsmenge
		{
			get {return (double)this["Verrechnungsmenge"];}
			set	{this["Verrechnungsmenge"] = value;}
		}

		#region Stored in recalculated Columns
		// <parametergebraucht>
		// Warengruppe
		// </parametergebraucht>
		#endregion
		#endregion

		public void SetArtikel(DAL.Artikel.Artikel a)
		{
			// The cast gives the loaded item of the article holder. Its data overwrite Lager,
			// Lagerplatz, Warengruppe, the texts and the unit, so anything set on these fields
			// earlier is lost.
			DAL.Artikel.ArtikelItem item = (DAL.Artikel.ArtikelItem)a;
			Artikel = new DAL.Artikel.ArtikelItemView(item);
			Lager = item.Lager;
			Lagerplatz = item.Lagerplatz;
			Warengruppe = item.Warengruppe;
			ArtikelBezeichnung = item.Bezeichnung;
			Teilenummer = item.Teilenummer;
			VerrechnungsmengeEinheit = item.VerpackungsmengeEinheit;
			Verrechnungsmenge = item.Verpackungsmenge;
			// Article default, the cost price per unit times the pack size, e.g. 6.00 × 1 = 6.00;
			// it is replaced below when the article has a matching purchase price.
			Einkaufspreis = item.Einstandspreis * Verrechnungsmenge;
			_WareneinganteskontoView = new WareneingangskontoView(item.Wareneinkaufskonto);
			// Without the supplier's group from SetLieferant, the account stays as it was until
			// SetLieferant runs.
			if (_Wareneinkaufskontogruppe != null) Wareneinkaufskonto = _WareneinganteskontoView[_Wareneinkaufskontogruppe];
			EinkaufspreisItem LieferantenEinkaufspreis = null;
			EinkaufspreisItem Einkaufspreis0 = null;
			// Scans every purchase price. One for the current supplier wins over one without
			// address, and among several for the same supplier the last in the list is kept. With
			// neither, the article defaults above remain and Einkaufsfaktor is left unchanged.
			foreach (EinkaufspreisItem _Einkaufspreis in (System.Collections.ArrayList)a.Einkaufspreise)
			{
				if (_Einkaufspreis.Lieferant == LieferantView) LieferantenEinkaufspreis = _Einkaufspreis;
				if (_Einkaufspreis.Lieferant == KontakteItemView.KeineAdresse) Einkaufspreis0 = _Einkaufspreis;
			}
			if (LieferantenEinkaufspreis != null)
			{
				Einkaufspreis = LieferantenEinkaufspreis.Einkaufspreis;
				Einkaufsfaktor = LieferantenEinkaufspreis.Einkaufsfaktor;
				Verrechnungsmenge = LieferantenEinkaufspreis.Verrechnungsmenge;
				VerrechnungsmengeEinheit = LieferantenEinkaufspreis.VerrechnungsmengeEinheit;
			}
			else if (Einkaufspreis0 != null)
			{
				Einkaufspreis = Einkaufspreis0.Einkaufspreis;
				Einkaufsfaktor = Einkaufspreis0.Einkaufsfaktor;
				Verrechnungsmenge = Einkaufspreis0.Verrechnungsmenge;
				VerrechnungsmengeEinheit = Einkaufspreis0.VerrechnungsmengeEinheit;
			}
		}

		public void SetLieferant(DAL.Kontakte.Kontakt Lieferant, DAL.Artikel.Artikel _Artikel)
		{
			// Chooses purchase conditions the same way as SetArtikel. Unlike SetArtikel, it falls
			// back to the article's pack data and EK_Faktor when no price fits.
			this["LieferantID"] = new DAL.Kontakte.KontakteItemView((DAL.Kontakte.KontakteItem)Lieferant);
			_Wareneinkaufskontogruppe = Lieferant.Lieferantenzusatzdaten.Wareneingangskontogruppe;
			if (_WareneinganteskontoView!=null) Wareneinkaufskonto = _WareneinganteskontoView[_Wareneinkaufskontogruppe];
			// A null or empty article leaves the prices untouched, so calling this before an
			// article is set changes only the supplier and the account group.
			if (_Artikel != null)
			{
				if (!_Artikel.Empty)
				{
					EinkaufspreisItem LieferantenEinkaufspreis = null;
					EinkaufspreisItem Einkaufspreis0 = null;
					foreach (EinkaufspreisItem _Einkaufspreis in (System.Collections.ArrayList)_Artikel.Einkaufspreise)
					{
						if (_Einkaufspreis.Lieferant == LieferantView) LieferantenEinkaufspreis = _Einkaufspreis;
						if (_Einkaufspreis.Lieferant == KontakteItemView.KeineAdresse) Einkaufspreis0 = _Einkaufspreis;
					}
					if (LieferantenEinkaufspreis != null)
					{
						Einkaufspreis = LieferantenEinkaufspreis.Einkaufspreis;
						Einkaufsfaktor = LieferantenEinkaufspreis.Einkaufsfaktor;
						Verrechnungsmenge = LieferantenEinkaufspreis.Verrechnungsmenge;
						VerrechnungsmengeEinheit = LieferantenEinkaufspreis.VerrechnungsmengeEinheit;
					}
					else if (Einkaufspreis0 != null)
					{
						Einkaufspreis = Einkaufspreis0.Einkaufspreis;
						Einkaufsfaktor = Einkaufspreis0.Einkaufsfaktor;
						Verrechnungsmenge = Einkaufspreis0.Verrechnungsmenge;
						VerrechnungsmengeEinheit = Einkaufspreis0.VerrechnungsmengeEinheit;
					}
					else
					{
						ArtikelItem _ai = (ArtikelItem)_Artikel;
						VerrechnungsmengeEinheit = _ai.VerpackungsmengeEinheit;
						Verrechnungsmenge = _ai.Verpackungsmenge;
						// Same per-pack derivation as in SetArtikel, here together with the
						// article's own factor.
						Einkaufspreis = _ai.Einstandspreis * Verrechnungsmenge;
						Einkaufsfaktor = _ai.EK_Faktor;
					}
				}
			}

		}

		public double Einstandpreis
		{
			// Recomputed from the current fields on every read; nothing is cached.
			get {return Einstandspreis(StandardWährung, Währungskurs, Einkaufspreis, Einkaufsfaktor, Nachschlag, Zuschlag, Menge, Verrechnungsmenge);}
		}
		public string EinstandpreisWährung
		{
			get
			{
				// A NaN result is shown as 0.00. The text has two decimals followed by the
				// currency's Bezeichnung, so 7.7 becomes "7.70 " plus that name.
				double Einstandpreis_ = Einstandpreis; if (double.IsNaN(Einstandpreis_)) Einstandpreis_ = 0.0;
				return Einstandpreis_.ToString("#0.00") + " " + StandardWährung.Bezeichnung;
			}
		}
		internal static double Einstandspreis(KonstantenItemView StandardWährung, string Währungskurs, double EK_Preis, double EK_Faktor, double Nachschlag, double Zuschlag, double Menge, double _Verrechnungsmenge)
		{
			// Divides the pack price by Verrechnungsmenge to get a unit price, e.g. 80.00 for 10
			// units gives 8.00, and converts it at the rate in Währungskurs into the standard
			// currency.
			double Einstandpreis = new WährungsView(Währungskurs).Umrechnen(EK_Preis/_Verrechnungsmenge,StandardWährung.Bezeichnung);
			Einstandpreis *= EK_Faktor;
			// With factor 1.0, a converted 8.00 and Nachschlag 10 leave 90 %, i.e. 7.20.
			Einstandpreis = Einstandpreis * (100 - Nachschlag) / 100;
			// Continuing the example, a Zuschlag of 5.00 on Menge 10 × Verrechnungsmenge 1 adds
			// 0.50, giving 7.70. Menge 0 makes this a double division by zero, which yields
			// infinity or NaN instead of an exception.
			Einstandpreis += Zuschlag / (Menge * _Verrechnungsmenge);
			return Betrag.Round(Einstandpreis, 2);
		}
	}

	/// <summary>
	/// Read-only snapshot of a movement for lists, built either from a live item or from a row of a
	/// list query.
	/// </summary>
	public class LagerbewegungItemView: DALItemView
	{
		//<parametervollstaendig>########################################################################
		#region Properties
		public readonly string Artikelnummer;
		public readonly string ArtikelBezeichnung;
		public readonly double Menge;
		public readonly double EK_Preis;
		public readonly double EK_Faktor;
		public readonly double Einstandspreis;
		public readonly double Konditionenrabatt;
		public readonly double Sonderrabatt;
		public readonly double Zuschlag;
		public readonly double Nachschlag;
		public readonly int Auftragsnummer;
		public readonly System.DateTime Datum;
		public readonly string Satzart;
		public readonly string Währungskurs;
		public readonly string Auftragsart;
		public readonly int Belegnummer;
		public readonly string ProdutionsID;
		public readonly System.Guid VerwaltungsID;
		public readonly LagerbewegungItem LgItem;
		public readonly string Matchcode;
		public readonly string Adressnummer;
		public readonly double Verkaufspreis;
		#endregion
		//</parametervollstaendig>
		public LagerbewegungItemView(LagerbewegungItem obj): base(obj.ID)
		{
			// Keeps the item it came from. This constructor has no address data, so Matchcode and
			// Adressnummer stay empty.
			LgItem = obj;
			Artikelnummer = obj.Artikel.ArtikelnummerView;
			ArtikelBezeichnung = obj.ArtikelBezeichnung;
			Menge = obj.Menge;
			EK_Preis = obj.Einkaufspreis;
			EK_Faktor = obj.Einkaufsfaktor;
			// Computed from the item's current fields, whereas the row constructor takes the
			// stored ES_Preis.
			Einstandspreis = obj.Einstandpreis;
			Konditionenrabatt = obj.Konditionenrabatt;
			Sonderrabatt = obj.Sonderrabatt;
			Zuschlag = obj.Zuschlag;
			Nachschlag = obj.Nachschlag;
			Auftragsnummer = obj.Auftragsnummer;
			Datum = obj.Datum;
			Satzart = obj.Satzart.Bezeichnung;
			Währungskurs = obj.Währungskurs;
			Auftragsart = obj.Auftragsart.Bezeichnung;
			Belegnummer = obj.Belegnummer;
			ProdutionsID = obj.ProduktionsID;
			VerwaltungsID = obj.VerwaltungsID;
			Verkaufspreis = obj.VK_Preis;
			Matchcode = "";
			Adressnummer = "";
		}

		public LagerbewegungItemView(DataRow drLagerbewegung): base(drLagerbewegung)
		{
			LgItem = null;
			// The stored article number is turned into its display form, e.g. the value from
			// ArtikelnummerConverter.ToDBValue("1") shows as "1".
			Artikelnummer = DAL.Artikel.ArtikelnummerConverter.ToView((string)drLagerbewegung["Artikelnummer"]);
			ArtikelBezeichnung = (string)drLagerbewegung["ArtikelBezeichnung"];
			Menge = (double)drLagerbewegung["Menge"];
			EK_Preis = (double)drLagerbewegung["EK_Preis"];
			EK_Faktor = (double)drLagerbewegung["EK_Faktor"];
			Verkaufspreis = (double)drLagerbewegung["VK_Preis"];
			Einstandspreis = (double)drLagerbewegung["ES_Preis"];
			Nachschlag = (double)drLagerbewegung["Nachschlag"];
			Konditionenrabatt = (double)drLagerbewegung["Konditionenrabatt"];
			Sonderrabatt = (double)drLagerbewegung["Sonderrabatt"];
			Zuschlag = (double)drLagerbewegung["Zuschlag"];
			Auftragsnummer = (int)drLagerbewegung["Auftragsnummer"];
			Datum = (DateTime)drLagerbewegung["Datum"];
			Satzart = (string)drLagerbewegung["Satzart"];
			Währungskurs = (string)drLagerbewegung["Währungskurs"];
			Auftragsart = (string)drLagerbewegung["Auftragsart"];
			Belegnummer = (int)drLagerbewegung["Belegnummer"];
			ProdutionsID = (string)drLagerbewegung["ProduktionsID"];
			VerwaltungsID = (System.Guid)drLagerbewegung["VerwaltungsID"];
			// Matchcode and Adressnummer come only from queries that return these columns; a
			// missing column or a DBNull gives an empty string.
			if (drLagerbewegung.Table.Columns.IndexOf("Matchcode")!=-1)
			{
				if (drLagerbewegung["Matchcode"]!=System.DBNull.Value)
				{
					Matchcode = (string)drLagerbewegung["Matchcode"];
				}
				else
				{
					Matchcode = "";
				}
			}
			else
			{
				Matchcode = "";
			}
			if (drLagerbewegung.Table.Columns.IndexOf("Adressnummer")!=-1)
			{
				if (drLagerbewegung["Adressnummer"]!=System.DBNull.Value)
				{
					Adressnummer = System.Convert.ToString((int)drLagerbewegung["Adressnummer"]);
					// Address number 0 shows as empty, the same as no address.
					if (Adressnummer=="0")
					{
						Adressnummer="";
					}
				}
				else
				{
					Adressnummer = "";
				}
			}
			else
			{
				Adressnummer = "";
			}
		}
	}

	/// <summary>
	/// Lists the movements the adapter returns, each wrapped in a LagerbewegungItemView.
	/// </summary>
	public class LagerbewegungViewList: DALItemViewList
	{
		public LagerbewegungViewList(LagerbewegungViewDataAdapter da): base(new DALItemViewReader(da),typeof(LagerbewegungItemView))
		{
			Description = "Lagerbewegungen - Alle Einträge";
		}
	}


	/// <summary>
	/// Holder for one movement's item: New or Refresh attach it, Artikel and SetLieferant fill it,
	/// and Update saves it.
	/// </summary>
	public class Lagerbewegung : DALItem
	{
		Stammdaten.FirmenStammdaten FirmenStammdaten;

		public Lagerbewegung(Stammdaten.FirmenStammdaten FirmenStammdaten): base(new LagerbewegungDataAdapter(FirmenStammdaten.Database.ServerConnection,FirmenStammdaten.Tabellennamen))
		{
			this.FirmenStammdaten = FirmenStammdaten;
		}

		/// <summary>
		/// The article holder last assigned through Artikel. Update reads its stock, cost price and
		/// purchase prices, and SetLieferant passes it on.
		/// </summary>
		DAL.Artikel.Artikel _Artikel = null;

		public override void Update()
		{
			// Nothing is attached, so there is nothing to save.
			if (Empty) return;
			LagerbewegungItem Item = (LagerbewegungItem)_DALItem;
			// The entered sign is dropped and the kind decides it, so a goods receipt of −10 is
			// saved as 10 and a goods issue of 3 as −3.
			double ms = Math.Abs(Item.Menge);
			// Only movements without a VerwaltungsID get their sign from Satzart and a computed
			// ES_Preis. The others keep Menge as given and lose the order number and the purchase
			// fields.
			if (Item.VerwaltungsID==Guid.Empty)
			{
				if (Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Warenzugang)) Item.Menge = ms; 
				if (Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Warenabgang)) Item.Menge = -ms;
				if (Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Wareneinsatz)) Item.Menge = -ms;
				if (Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Fremdarbeiten)) Item.Menge = -ms;
				// These four kinds have their sale prices cleared, and inventory differences and
				// consumption also lose the supplier and the order number. Any other kind,
				// Fremdarbeiten included, keeps its sale prices but loses the supplier, the order
				// number and the purchase fields.
				if (Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Warenabgang) || Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Warenzugang) || Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Inventurdifferenz) || Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Wareneinsatz))
				{
					Item.VK_Preis = 0.0;
					Item.Konditionenrabatt = 0.0;
					Item.Sonderrabatt = 0.0;
					if (Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Inventurdifferenz) || Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Wareneinsatz))
					{
						Item.LieferantView = DAL.Kontakte.KontakteItemView.KeineAdresse;
						Item.Auftragsnummer = 0;
					}
				}
				else
				{
					Item.LieferantView = DAL.Kontakte.KontakteItemView.KeineAdresse;
					Item.Auftragsnummer = 0;
					Item.Einkaufspreis = 0.0;
					Item.Einkaufsfaktor = 0.0;
					Item.Nachschlag = 0.0;
					Item.Zuschlag = 0.0;
				}
				// An inventory difference takes the raw purchase price as its cost; every other
				// kind takes the computed Einstandpreis.
				if (Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Inventurdifferenz)) Item.ES_Preis = Item.Einkaufspreis; else Item.ES_Preis = Item.Einstandpreis;
			}
			else
			{
				Item.Auftragsnummer = 0;
				Item.Einkaufspreis = 0.0;
				Item.Einkaufsfaktor = 0.0;
				Item.Nachschlag = 0.0;
				Item.Zuschlag = 0.0;
			}
			// Kundenauftrag is kept only for Fremdarbeiten.
			if (Item.Satzart!=(FirmenStammdaten.Programmsteuerkonstanten.Fremdarbeiten)) Item.Kundenauftrag = 0;
			// Freshly loading the article makes its current cost price the value handed to the
			// adapter unless the averaging below replaces it.
			DAL.Artikel.Artikel ArtikelAktuell = new DAL.Artikel.Artikel(FirmenStammdaten);
			ArtikelAktuell.Refresh(Item.Artikel);
			double Einstandpreis_ = ((DAL.Artikel.ArtikelItem)ArtikelAktuell).Einstandspreis;
			//<artikeltyp code = "ExtendableArticles">
			if (FirmenStammdaten.Projektschalter(ProjektschalterID.CustomProperties_Kennung).IndexOf("FLIESEN")==-1) //extend extendable
			{
				//<artikeltyp code = "UndTyp">
				if (Item.VerwaltungsID == Guid.Empty && (Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Warenzugang) ||Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Warenabgang)))
				{						
					// Moving average: stock he at the article's cost price plus Menge ×
					// Verrechnungsmenge at this movement's price. With 10 in stock at 6.00 and 10
					// received at 8.00: (60 + 80) / 20 = 7.00. If the sum is 0 or less, the
					// movement's own price is kept. An exception, e.g. when Artikel was never set,
					// is swallowed, and the freshly loaded cost price stays.
					try
					{
						double he= _Artikel.Bestand;									
						double Epr= ((DAL.Artikel.ArtikelItem)_Artikel).Einstandspreis;									
						double Menge = ((DAL.Artikel.ArtikelItem)_Artikel).Verpackungsmenge;									
						Einstandpreis_ = Item.Einstandpreis;									
						double Mehr = (Item.Menge * Item.Verrechnungsmenge);	
						double Summe = he+Mehr;	
						if (Summe>0)	
						{	
							double nenner = (he*Epr+Mehr*Einstandpreis_);	
							Einstandpreis_ = nenner/Summe;	
						}	
					}	
					catch(Exception ){}
				} 
				//</artikeltyp>
			} //extend extendable
			//</artikeltyp>
			LagerbewegungDataAdapter da = (LagerbewegungDataAdapter)this.da;
			// The cost price goes to the adapter's insert setup before base.Update writes the row,
			// so this order matters.
			da.SetupInsert(Einstandpreis_);
			base.Update();
			// A goods receipt without a VerwaltungsID from a supplier numbered other than 0 stores
			// its purchase conditions as the article's price for that supplier and saves the
			// article; this needs Artikel to be set.
			if (Item.VerwaltungsID==Guid.Empty && Item.Satzart==(FirmenStammdaten.Programmsteuerkonstanten.Warenzugang))	
			{ 	
				if (Item.LieferantView.Nummer!=0)
				{	
					EinkaufspreisItem Einkaufspreis = _Artikel.Einkaufspreis(Item.LieferantView);	
					Einkaufspreis.Einkaufspreis = Item.Einkaufspreis;	
					Einkaufspreis.Währung = Item.StandardWährung;	
					Einkaufspreis.VerrechnungsmengeEinheit = Item.VerrechnungsmengeEinheit;	
					Einkaufspreis.Verrechnungsmenge = Item.Verrechnungsmenge;	
					Einkaufspreis.Einkaufsfaktor = Item.Einkaufsfaktor;	
					Einkaufspreis.Datum = System.DateTime.Now;	
					_Artikel.Einkaufspreise.Add(Einkaufspreis);	
 					_Artikel.Update();
				}
			}
			// Clearing ends the edit, so New or Refresh must attach a row again before the next
			// change.
			Clear();
		}
		
		public void New()
		{
			Clear();
			// Loading the schema gives NewRow the movement columns; the row stays detached, so the
			// item takes its defaults.
			FillSchema();
			Attach(new LagerbewegungItem(this.DefaultTable.NewRow(),FirmenStammdaten));
		}

		public static implicit operator LagerbewegungItem (Lagerbewegung obj)
		{return (LagerbewegungItem)obj._DALItem;}

		public DAL.Artikel.Artikel Artikel
		{
			get
			{	return _Artikel;}
			set
			{
				// The article is stored even when nothing is attached, but it reaches the item
				// only when a row is attached. So call New or Refresh first and set the supplier
				// after the article.
				_Artikel = value;
				if (!Empty)
				{
					LagerbewegungItem Item = (LagerbewegungItem)_DALItem;
					Item.SetArtikel(this._Artikel);
				}
			}
		}

		public void SetLieferant(DAL.Kontakte.Kontakt Lieferant)
		{
			if (!Empty)
			{
				LagerbewegungItem Item = (LagerbewegungItem)_DALItem;
				// Passes the current Artikel along, so prices are chosen only when an article was
				// set beforehand.
				Item.SetLieferant(Lieferant, this.Artikel);
			}
		}

		public void Refresh(LagerbewegungItemView Lagerbewegung)
		{
			Clear();
			LagerbewegungDataAdapter da = (LagerbewegungDataAdapter)this.da;
			// Fetches the movement with the view's ID; when Fill finds nothing, the holder stays
			// empty.
			da.SetupFetch(Lagerbewegung.ID);
			if(!Fill()) return;
			DataRow row = this.DefaultTable.Rows[0];
			// Built from the stored row, so its reference columns, such as the supplier contact,
			// become views again.
			LagerbewegungItem newItem = new LagerbewegungItem(this.DefaultTable.Rows[0],FirmenStammdaten);
			Attach(newItem);
		}

	}
}
