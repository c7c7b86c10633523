/*
 * Runs the Coca Cola statistics query entirely in the constructor and collects each result row as
 * a CocaColaStatistikData in Data. It loads an embedded SQL script and fills its #BELEGE#
 * placeholder with a query over invoiced archive orders, plus current orders when requested. It
 * then inserts an optional article-number filter, appends an ORDER BY chosen by Sortierkriterium,
 * and lets FirmenDaten resolve table names. Finally it binds every restriction as a parameter and
 * reads the rows. The connection from fd.Database.ServerConnection is used as given; nothing here
 * opens or closes it.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using DAL.Firmendaten;
using DAL.Statistik.CocaCola;
using DBAL.SQL.Client;

namespace DAL.Statistik.Forms
{
	/// <summary>
	/// Die Daten der Coca Cola Statistik: die im Zeitraum verrechneten Mengen je Outlet und Artikel
	/// (SqlScripts.Statistik.CocaCola.Reader.sql), aus den Aufträgen des Archivs und, wenn gewünscht, aus der
	/// aktuellen Auftragsdatei. Die Klasse steht in DAL.Statistik.Forms: im Namensraum DAL.Statistik hieße
	/// "CocaCola" der Namensraum DAL.Statistik.CocaCola.
	/// </summary>
	public class CocaCola
	{
		/// <summary>
		/// die Zeilen der Statistik (CocaColaStatistikData)
		/// </summary>
		public ArrayList Data = new ArrayList();

		private const string Belege = "SELECT CASE WHEN @WARENEMPFAENGER = 1 OR k.RechnungsanschriftID IS NULL OR k.RechnungsanschriftID = @LEER"
			+ " THEN k.KundenID ELSE k.RechnungsanschriftID END AS OutletID, p.ArtikelID, p.Liefermenge AS Menge"
			+ " FROM #KOPFZEILEN# AS k INNER JOIN #POSITIONEN# AS p ON p.Auftrag = k.ID"
			+ " WHERE ISNULL(k.Rechnungsnummer, 0) > 0 AND k.Rechnungsdatum BETWEEN @DATUMVON AND @DATUMBIS";

		public CocaCola(FirmenDaten fd, CocaColaStatistikRestrictions r)
		{
			string sql = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("Statistik.SqlScripts.CocaCola.Reader.sql"), Encoding.Default).ReadToEnd();
			// The $...$ names stay in the text until ReplaceTablenames resolves them when the
			// command text is set.
			string belege = Belege.Replace("#KOPFZEILEN#", "$ARCHIVAUFTRÄGE$").Replace("#POSITIONEN#", "$ARCHIVAUFTRAGSPOSITIONEN$");
			// UNION ALL keeps every row, so identical rows from the archive and the current order
			// file are not merged.
			if (r.InklAktuelleAuftraege)
				belege += " UNION ALL " + Belege.Replace("#KOPFZEILEN#", "$AUFTRÄGE$").Replace("#POSITIONEN#", "$AUFTRAGSPOSITIONEN$");
			sql = sql.Replace("#BELEGE#", belege);
			// A null or empty list leaves the placeholder empty, so there is no article filter.
			// Otherwise the list text is inserted verbatim into an IN clause, so it must already
			// be valid SQL list syntax.
			sql = sql.Replace("#ARTIKELNUMMERLISTE#", r.ArtikelnummerlisteDB == null || r.ArtikelnummerlisteDB == "" ? "" : "AND art.Artikelnummer IN (" + r.ArtikelnummerlisteDB + ")");

			// ORDER BY is appended to the end of the whole script. Any unknown criterion,
			// including null, sorts by customer number, then article number. ISNULL(...,0) files
			// addresses without a representative, industry, group or area under number 0.
			if (r.Sortierkriterium == "Artikelnummer") sql += " ORDER BY art.Artikelnummer, adr.Nummer";
			else if (r.Sortierkriterium == "Vertreter") sql += " ORDER BY ISNULL(vert1.Nummer, 0), adr.Nummer, art.Artikelnummer";
			else if (r.Sortierkriterium == "Branche") sql += " ORDER BY ISNULL(branche.Nummer, 0), adr.Nummer, art.Artikelnummer";
			else if (r.Sortierkriterium == "Kundengruppe") sql += " ORDER BY ISNULL(kgrp.Nummer, 0), adr.Nummer, art.Artikelnummer";
			else if (r.Sortierkriterium == "Verkaufsgebiet") sql += " ORDER BY ISNULL(verkgeb.Nummer, 0), adr.Nummer, art.Artikelnummer";
			else if (r.Sortierkriterium == "Postleitzahl") sql += " ORDER BY adr.PLZ, adr.Nummer, art.Artikelnummer";
			else sql += " ORDER BY adr.Nummer, art.Artikelnummer";

			SqlCommand cmd = new SqlCommand();
			cmd.Connection = fd.Database.ServerConnection;
			// Table names are resolved last, after all other text replacements.
			cmd.CommandText = fd.Tabellennamen.ReplaceTablenames(sql);
			// Flat list of name/value pairs read two at a time below, so every name must be
			// followed by its value. @WARENEMPFAENGER is sent as 1 or 0.
			object[] Parameter = new object[] { "@STATISTIK", r.Statistik, "@LEER", Guid.Empty, "@WARENEMPFAENGER", r.WarenEmpfaenger ? 1 : 0,
				"@DATUMVON", r.DatumVon, "@DATUMBIS", r.DatumBis, "@ARTIKELVON", r.ArtikelVon, "@ARTIKELBIS", r.ArtikelBis,
				"@WARENGRUPPEVON", r.WarengruppeVon, "@WARENGRUPPEBIS", r.WarengruppeBis, "@KUNDEVON", r.KundeVon, "@KUNDEBIS", r.KundeBis,
				"@VERTRETERVON", r.VertreterVon, "@VERTRETERBIS", r.VertreterBis, "@BRANCHEVON", r.BrancheVon, "@BRANCHEBIS", r.BrancheBis,
				"@KUNDENGRUPPEVON", r.KundengruppeVon, "@KUNDENGRUPPEBIS", r.KundengruppeBis,
				"@VERKAUFSGEBIETVON", r.VerkaufsgebietVon, "@VERKAUFSGEBIETBIS", r.VerkaufsgebietBis, "@PLZVON", r.PLZVon, "@PLZBIS", r.PLZBis };
			for (int i = 0; i < Parameter.Length; i += 2)
				cmd.Parameters.Add(new SqlParameter((string)Parameter[i], Parameter[i + 1]));

			using (IDataReader rd = cmd.ExecuteReader())
			{
				while (rd.Read())
				{
					CocaColaStatistikData row = new CocaColaStatistikData();
					row.Kundennummer = Convert.ToInt32(rd["Kundennummer"]);
					// The outer Trim removes the gap when one part is empty: Zuname "X " with
					// Vorname "" gives "X".
					row.Name = (Convert.ToString(rd["Zuname"]).Trim() + " " + Convert.ToString(rd["Vorname"]).Trim()).Trim();
					row.PLZBezeichnung = Convert.ToString(rd["PLZ"]);
					row.Ort = Convert.ToString(rd["Ort"]);
					row.Adresse = Convert.ToString(rd["Strasse"]);
					row.Branchebezeichnung = Convert.ToString(rd["Branche"]);
					// Converts the stored article number to its display form.
					row.Artikelnummer = DAL.Artikel.ArtikelnummerConverter.ToView(Convert.ToString(rd["Artikelnummer"]));
					row.Artikelbezeichnung = Convert.ToString(rd["Artikelbezeichnung"]);
					row.EAN = Convert.ToString(rd["EAN"]);
					row.Einheit = Convert.ToString(rd["Einheit"]);
					row.Packungsart = Convert.ToString(rd["Packungsart"]);
					row.laufenderMonatMenge = Convert.ToDouble(rd["Menge"]);
					row.LiterMenge = Convert.ToDouble(rd["Litermenge"]);
					Data.Add(row);
				}
			}
		}
	}
}
