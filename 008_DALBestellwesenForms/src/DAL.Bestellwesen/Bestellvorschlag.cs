/*
 * Turns a selection of proposals into orders by first grouping them by supplier number. For each
 * supplier it creates one order from the first proposal's supplier and order type, adds one
 * position per proposal and calls Update on the order. Positions are built from the article's
 * purchase data for that supplier, loaded with the order's Preisliste for today.
 */
using System;
using System.Collections;
using DAL.Artikel;
using DAL.Auftrag;
using DAL.Common;
using DAL.Firmendaten;
using DAL.Konstanten;
using DAL.Kontakte;

namespace DAL.Bestellwesen
{
	/// <summary>
	/// Aus den ausgewählten Bestellvorschlägen Bestellungen erzeugen.
	/// </summary>
	public class Bestellvorschlag
	{
		/// <summary>
		/// Je Lieferant eine Bestellung ($BESTELLUNGEN$) mit der Bestellart des Vorschlags und je ausgewähltem Vorschlag
		/// eine Position mit der vorgeschlagenen Menge (Preise nach den Einkaufskonditionen des Lieferanten); die
		/// Bestellungen nach Lieferantennummer.
		/// </summary>
		public static BestellKopfzeile[] CreateBestellungen(FirmenDaten fd, ArrayList Bestellvorschläge)
		{
			// SortedList keys keep the groups in ascending supplier number, so the returned orders
			// come in that order, while proposals inside a group keep their input order. Each
			// element must be a BestellvorschlagItemView, or the foreach cast throws.
			SortedList Lieferanten = new SortedList();
			foreach (BestellvorschlagItemView biv in Bestellvorschläge)
			{
				if (!Lieferanten.ContainsKey(biv.LieferantNummer))
					Lieferanten.Add(biv.LieferantNummer, new ArrayList());
				((ArrayList)Lieferanten[biv.LieferantNummer]).Add(biv);
			}

			ArtikelViewList artikelViewList = fd.ArtikelViewList();
			ArrayList Bestellungen = new ArrayList();
			foreach (ArrayList Vorschläge in Lieferanten.Values)
			{
				// Supplier and order type come from the first proposal of the group only. A
				// proposal with the same LieferantNummer but another LieferantID or Bestellart
				// still lands in this order.
				BestellvorschlagItemView erster = (BestellvorschlagItemView)Vorschläge[0];
				Kontakt lieferant = new Kontakt(fd);
				lieferant.Refresh(erster.LieferantID);
				KontakteItemView lieferantView = new KontakteItemView((KontakteItem)lieferant);

				KonstantenItemView Bestellart = fd.Konstanten.Alle[erster.Bestellart];
				// An order type the lookup does not find, or resolves to a different ID, falls
				// back to KonstantenItemView.Leer.
				if (Bestellart == null || Bestellart.ID != erster.Bestellart)
					Bestellart = KonstantenItemView.Leer;

				BestellKopfzeile bestellung = new BestellKopfzeile(fd);
				bestellung.New(Bestellart, lieferant, fd);
				KonstantenItemView Preisliste = ((KopfzeileItem)bestellung).Preisliste;

				// The pre-increment numbers the positions 1, 2, 3 … within each order.
				int Positionsnummer = 0;
				foreach (BestellvorschlagItemView biv in Vorschläge)
				{
					DAL.Artikel.Artikel artikel = new DAL.Artikel.Artikel(fd);
					artikel.RefreshEinkauf((ArtikelItemView)artikelViewList[biv.ArtikelID], lieferantView, Preisliste, DateTime.Today);
					PositionszeileItem position = bestellung.NewPosition(++Positionsnummer, lieferant, artikel, fd, DateTime.Today, Preisliste);
					position.Bestellmenge = biv.Vorschlagsmenge;
					bestellung.PositionszeileList.Add(position);
				}
				bestellung.Update();
				Bestellungen.Add(bestellung);
			}
			return (BestellKopfzeile[])Bestellungen.ToArray(typeof(BestellKopfzeile));
		}
	}
}
