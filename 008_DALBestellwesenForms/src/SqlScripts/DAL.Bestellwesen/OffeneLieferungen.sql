-- ML-Soft: die offenen Lieferungen (DAL.Bestellwesen.Reports.OffeneLieferungen): jede Position einer Bestellung mit
-- offener Menge (Rückstandsmenge > 0) im Bereich Lieferantennummer @LieferantVon/@LieferantBis, Lieferdatum
-- @DatumVon/@DatumBis und Bestellnummer (Verwaltungsnummer) @AuftragVon/@AuftragBis; das Programm hängt ORDER BY an.
SELECT k.Verwaltungsnummer, ISNULL(l.Nummer, 0) AS Lieferantennummer, LTRIM(RTRIM(ISNULL(k.Zuname, '') + ' ' + ISNULL(k.Vorname, ''))) AS Lieferant,
	k.Auftragsdatum, k.Lieferdatum, p.Positionsnummer, ISNULL(a.Artikelnummer, '') AS Artikelnummer,
	ISNULL(a.Bezeichnung, '') AS Bezeichnung, ISNULL(p.Bestellmenge, 0) AS Bestellmenge, ISNULL(p.Rückstandsmenge, 0) AS Rückstandsmenge,
	ISNULL(p.Preis, 0) AS Preis
FROM $BESTELLUNGEN$ k
JOIN $BESTELLPOSITIONEN$ p ON p.Auftrag = k.ID
LEFT JOIN $ADRESSEN$ l ON l.ID = k.KundenID
LEFT JOIN $ARTIKEL$ a ON a.ID = p.ArtikelID
WHERE ISNULL(p.Rückstandsmenge, 0) > 0
	AND ISNULL(l.Nummer, 0) >= @LieferantVon AND ISNULL(l.Nummer, 0) <= @LieferantBis
	AND k.Lieferdatum >= @DatumVon AND k.Lieferdatum <= @DatumBis
	AND k.Verwaltungsnummer >= @AuftragVon AND k.Verwaltungsnummer <= @AuftragBis
