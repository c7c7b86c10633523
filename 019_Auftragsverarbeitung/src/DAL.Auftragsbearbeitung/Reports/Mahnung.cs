/*
 * Prints a dunning letter, page by page. The constructor stores the customer, the date, the
 * overdue items, the customer's total balance and the options, and it defines the seven table
 * columns. For each page, OnPrintPage draws the logo on page 1 and then hands over to the base
 * report, which calls Print. Print draws the letter head on page 1, then item rows starting from
 * iIndex, and returns true when the page is full so that another page follows. iIndex carries the
 * position from page to page, and the total, the balance note and the closing text go on the last
 * page.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using DAL.Common;
using DAL.Common.Reports;
using DAL.Firmendaten;
using DAL.Kontakte;
using DAL.Rechnungsjournal;

namespace DAL.Auftragsbearbeitung.Reports
{
	/// <summary>
	/// Die Mahnung an einen Kunden: Brief mit Anschrift und Mahndatum, die überfälligen offenen Posten mit ihrem offenen
	/// Betrag und Mahnzähler, die Summe, der gesamte offene Saldo des Kunden und auf Wunsch der Hinweis auf Mahnspesen.
	/// </summary>
	public class Mahnung : MLReport
	{
		#region Membervariablen
		private KontakteItemView _Adresse;
		private DateTime _Mahndatum;
		private ArrayList _OffenePosten;
		private double _AlleOffenenPosten;
		private bool _Mahnspesen;
		private string _Währung;
		private string _Absender;
		/// <summary>
		/// Starts as "" so OnPrintPage can tell "no logo" by comparing with the empty string.
		/// </summary>
		private string _Logo = "";
		#endregion

		#region Konstruktoren
		/// <param name="OffenePosten">die gemahnten Posten (OffenePosten)</param>
		/// <param name="AlleOffenenPosten">der offene Betrag aller Posten des Kunden, auch der noch nicht fälligen</param>
		public Mahnung(KontakteItemView Adresse, DateTime Mahndatum, ArrayList OffenePosten, double AlleOffenenPosten, FirmenDaten fd, bool Mahnspesen, string Währung, bool Firmenlogo)
		{
			this._Adresse = Adresse;
			this._Mahndatum = Mahndatum;
			this._OffenePosten = OffenePosten;
			this._AlleOffenenPosten = AlleOffenenPosten;
			this._Mahnspesen = Mahnspesen;
			this._Währung = Währung;
			this._Absender = fd.Bezeichnung;
			// The logo is only used when it is requested and configured; its Wert is treated as a
			// file path.
			if (Firmenlogo && fd.Konfigurationen.FirmenLogo != null)
				this._Logo = fd.Konfigurationen.FirmenLogo.Wert;

			// The heading only carries the customer number when an address is given.
			Überschrift = "Mahnung" + (Adresse != null ? " Kunde " + Adresse.Nummer.ToString() : "");

			// The seven columns must stay in the same order as the Row array built in Print.
			Spalten = new Spalte[] {
				new Spalte("Rechnung", 20, false, sfRight),
				new Spalte("Datum", 22, false, sfRight),
				new Spalte("Fällig", 22, false, sfRight),
				new Spalte("Betrag", 28, false, sfRight),
				new Spalte("Bezahlt", 28, false, sfRight),
				new Spalte("Offen", 28, false, sfRight),
				new Spalte("Mahnung", 20, false, sfRight)};
		}
		#endregion

		#region Reportmethoden
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			// Firmenlogo rechts oben auf der ersten Seite
			if (PageNumber == 1 && this._Logo != "" && File.Exists(this._Logo))
			{
				using (Image Logo = Image.FromFile(this._Logo))
				{
					// The height is capped at 80 and the width scaled to keep the aspect ratio, so
					// a 400×200 image is drawn 160×80, while an image 60 high keeps its size.
					float h = Math.Min(80f, Logo.Height);
					float w = Logo.Width * h / Logo.Height;
					// Anchors the logo at the top right corner inside the margins.
					e.Graphics.DrawImage(Logo, e.MarginBounds.Right - w, e.MarginBounds.Top, w, h);
				}
			}
			base.OnPrintPage(e);
		}

		protected override bool Print(int Pagenumber)
		{
			// y is the running vertical position; every Draw call returns the position below what
			// it drew.
			float y = Margins.Top;
			if (Pagenumber == 1)
			{
				// Resetting on page 1 makes a fresh print start again with the first item.
				iIndex = 0;
				y = DrawTextLine(this._Absender, SmallFont, y);
				y += TextHeight(StandardFont);
				if (this._Adresse != null)
				{
					// Trim drops the extra space when the first or last name is empty.
					string Anschrift = this._Adresse.Anrede + "\n" + (this._Adresse.Vorname + " " + this._Adresse.Zuname).Trim();
					if (this._Adresse.Name2 != "") Anschrift += "\n" + this._Adresse.Name2;
					if (this._Adresse.Name3 != "") Anschrift += "\n" + this._Adresse.Name3;
					Anschrift += "\n" + this._Adresse.Strasse + "\n" + (this._Adresse.PLZ + " " + this._Adresse.Ort).Trim();
					y = DrawTextLine(Anschrift, StandardFont, y);
				}
				y += 2 * TextHeight(StandardFont);
				y = DrawTextLine(this._Mahndatum.ToLongDateString(), StandardFont, y, sfRight);
				y = DrawReportHeader(y + TextHeight(StandardFont));
				y = DrawTextLine("Sehr geehrte Damen und Herren,\n\nbei Durchsicht unserer Konten haben wir festgestellt, dass folgende Rechnungen"
					+ "\nbis zum " + this._Mahndatum.ToShortDateString() + " fällig waren und noch nicht bezahlt sind:", StandardFont, y);
				y += TextHeight(StandardFont);
			}
			y = DrawPageHeader(y);
			y += 4;

			// The sum covers all items, not only those on this page, so the total on the last page
			// is right no matter where the pages break.
			double Summe = 0;
			foreach (OffenePosten Posten in this._OffenePosten)
				Summe += Posten.Auftragswert - Posten.Zahlung;

			for (; iIndex < this._OffenePosten.Count; iIndex++)
			{
				// If the next row would pass the bottom margin, printing stops with iIndex still
				// at that row, so the next page starts with it.
				if (y + TextHeight(SmallFont) + 2 > Margins.Bottom)
					return true;
				OffenePosten Posten = (OffenePosten)this._OffenePosten[iIndex];
				object[] Row = new object[] {
					Posten.Beleg_Nummer, Posten.Beleg_Datum.ToShortDateString(), Posten.Fällig.ToShortDateString(),
					MengenString(Posten.Auftragswert, 2), MengenString(Posten.Zahlung, 2), MengenString(Posten.Auftragswert - Posten.Zahlung, 2),
					Posten.Mahnzahl };
				y = DrawItemsLine(Row, SmallFont, y, 2f);
			}

			// Summe und Schluss
			if (y + 12 * TextHeight(StandardFont) > Margins.Bottom)
				return true;
			y = DrawHorizontalLine(y);
			y = DrawItemsLine(new object[] { "", "", "Summe", "", "", MengenString(Summe, 2) + " " + this._Währung, "" }, SmallFontBold, y, 2f);
			y += TextHeight(StandardFont);
			string Text = "";
			// Comparing rounded to cents keeps float noise from adding the balance line when both
			// amounts are equal; with a balance of 1500.00 and a sum of 1200.00 the line is
			// printed.
			if (Math.Round(this._AlleOffenenPosten, 2) > Math.Round(Summe, 2))
				Text += "Ihr gesamter offener Saldo beträgt " + MengenString(this._AlleOffenenPosten, 2) + " " + this._Währung + ".\n";
			if (this._Mahnspesen)
				Text += "Für diese Mahnung verrechnen wir Mahnspesen.\n";
			Text += "Wir bitten Sie, den fälligen Betrag umgehend zu überweisen. Sollten Sie inzwischen bezahlt haben,"
				+ "\nbetrachten Sie dieses Schreiben bitte als gegenstandslos.\n\nMit freundlichen Grüßen\n\n" + this._Absender;
			DrawTextLine(Text, StandardFont, y);
			// false tells the caller that this was the last page.
			return false;
		}
		#endregion
	}
}
