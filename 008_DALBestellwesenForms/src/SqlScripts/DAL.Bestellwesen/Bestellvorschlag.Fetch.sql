-- ML-Soft: die Bestellvorschlagsliste (DAL.Bestellwesen.DBAL.BestellvorschlagViewDataAdapter) nach Lfd.Nr., mit Artikel,
-- Lieferant (Nummer 0 und leerer Name: kein Lieferant), Mengeneinheit des Artikels und Währung des Einkaufspreises.
SELECT bv.ID, bv.Nummer, bv.Datum, bv.Bestellart, bv.ArtikelID, a.Artikelnummer, ISNULL(a.Bezeichnung, '') AS Bezeichnung,
	ISNULL(bv.LieferantID, '00000000-0000-0000-0000-000000000000') AS LieferantID, ISNULL(l.Nummer, 0) AS LieferantNummer,
	LTRIM(RTRIM(ISNULL(l.Zuname, '') + ' ' + ISNULL(l.Vorname, ''))) AS Lieferant,
	ISNULL(bv.Bestand, 0) AS Bestand, ISNULL(bv.Mindestbestand, 0) AS Mindestbestand, ISNULL(bv.Vorschlagsmenge, 0) AS Vorschlagsmenge,
	ISNULL(me.Wert, '') AS Mengeneinheit, ISNULL(bv.Einkaufspreis, 0) AS Einkaufspreis,
	ISNULL((SELECT TOP 1 w.Wert FROM $EINKAUFSPREISE$ e JOIN $KONSTANTEN$ w ON w.ID = e.Währung
		WHERE e.ArtikelID = bv.ArtikelID AND e.Lieferant = bv.LieferantID ORDER BY e.Datum DESC), '') AS Währung
FROM $BESTELLVORSCHLAG$ bv
JOIN $ARTIKEL$ a ON a.ID = bv.ArtikelID
LEFT JOIN $ADRESSEN$ l ON l.ID = bv.LieferantID
LEFT JOIN $KONSTANTEN$ me ON me.ID = a.VerrechnungsmengeEinheit
ORDER BY bv.Nummer
