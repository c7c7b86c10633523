-- ML-Soft: die Coca Cola Statistik (DAL.Statistik.Forms.CocaCola setzt #BELEGE# ein und hängt ORDER BY an). Die verkauften
-- Mengen (Liefermenge der Positionen verrechneter Aufträge, Rechnungsdatum im Zeitraum) je Outlet und Artikel, nur die
-- Artikel mit dem Statistikkennzeichen @STATISTIK. Outlet ist der Warenempfänger (Kunde des Auftrags) oder der
-- Rechnungsempfänger (die Rechnungsanschrift, wenn der Auftrag eine hat). Branche, Kundengruppe und Verkaufsgebiet des
-- Outlets gelten wie in der Kundenliste (fehlt sie: die Konstante der Kennung mit der kleinsten Nummer, sonst 0); der
-- Vertreterbereich geht über die Nummer des Vertreters 1 (keiner: 0), der Warengruppenbereich über die Nummer der
-- Warengruppe des Artikels (keine: 0).
SELECT adr.Nummer AS Kundennummer, ISNULL(adr.Zuname, '') AS Zuname, ISNULL(adr.Vorname, '') AS Vorname,
	ISNULL(adr.PLZ, '') AS PLZ, ISNULL(adr.Ort, '') AS Ort, ISNULL(adr.Strasse, '') AS Strasse,
	ISNULL(branche.Bezeichnung, '') AS Branche, art.Artikelnummer, ISNULL(art.Bezeichnung, '') AS Artikelbezeichnung,
	ISNULL(zus.EAN_Nummer, '') AS EAN, ISNULL(einh.Wert, '') AS Einheit, ISNULL(pack.Wert, '') AS Packungsart,
	ISNULL(art.Litermenge, 0) AS Litermenge, SUM(v.Menge) AS Menge
FROM (#BELEGE#) AS v
	INNER JOIN $ADRESSEN$ AS adr ON adr.ID = v.OutletID
	INNER JOIN $ARTIKEL$ AS art ON art.ID = v.ArtikelID
	LEFT OUTER JOIN $ARTIKELZUSATZDATEN$ AS zus ON zus.ArtikelID = art.ID
	LEFT OUTER JOIN $KONSTANTEN$ AS wg ON wg.ID = art.Warengruppe
	LEFT OUTER JOIN $KONSTANTEN$ AS einh ON einh.ID = art.VerrechnungsmengeEinheit
	LEFT OUTER JOIN $KONSTANTEN$ AS pack ON pack.ID = art.VerpackungsmengeEinheit
	LEFT OUTER JOIN $KUNDENZUSATZDATEN$ AS kd ON kd.KontaktID = adr.ID
	LEFT OUTER JOIN $KONSTANTEN$ AS branche ON branche.ID = ISNULL(kd.Branche,
		(SELECT TOP 1 k.ID FROM $KONSTANTEN$ AS k WHERE k.Kennung = 'BRANCHE' ORDER BY k.Nummer))
	LEFT OUTER JOIN $KONSTANTEN$ AS kgrp ON kgrp.ID = ISNULL(kd.Kundengruppe,
		(SELECT TOP 1 k.ID FROM $KONSTANTEN$ AS k WHERE k.Kennung = 'KUNDENGRP' ORDER BY k.Nummer))
	LEFT OUTER JOIN $KONSTANTEN$ AS verkgeb ON verkgeb.ID = ISNULL(kd.Verkaufsgebiet,
		(SELECT TOP 1 k.ID FROM $KONSTANTEN$ AS k WHERE k.Kennung = 'VERKGEB' ORDER BY k.Nummer))
	LEFT OUTER JOIN $ADRESSEN$ AS vert1 ON vert1.ID = kd.Vertreter1ID
WHERE art.Statistik = @STATISTIK
	AND art.Artikelnummer BETWEEN @ARTIKELVON AND @ARTIKELBIS
	AND ISNULL(wg.Nummer, 0) BETWEEN @WARENGRUPPEVON AND @WARENGRUPPEBIS
	AND adr.Nummer BETWEEN @KUNDEVON AND @KUNDEBIS
	AND ISNULL(vert1.Nummer, 0) BETWEEN @VERTRETERVON AND @VERTRETERBIS
	AND ISNULL(branche.Nummer, 0) BETWEEN @BRANCHEVON AND @BRANCHEBIS
	AND ISNULL(kgrp.Nummer, 0) BETWEEN @KUNDENGRUPPEVON AND @KUNDENGRUPPEBIS
	AND ISNULL(verkgeb.Nummer, 0) BETWEEN @VERKAUFSGEBIETVON AND @VERKAUFSGEBIETBIS
	AND ISNULL(adr.PLZ, '') BETWEEN @PLZVON AND @PLZBIS
	#ARTIKELNUMMERLISTE#
GROUP BY adr.Nummer, adr.Zuname, adr.Vorname, adr.PLZ, adr.Ort, adr.Strasse, branche.Bezeichnung, branche.Nummer,
	kgrp.Nummer, verkgeb.Nummer, vert1.Nummer, art.Artikelnummer, art.Bezeichnung, zus.EAN_Nummer, einh.Wert, pack.Wert,
	art.Litermenge
