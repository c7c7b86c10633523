-- ML-Soft: die Lagerbewegungen der Lagerbewegungsliste (DAL.Lagerbuchhaltung.Reports.DBAL.LagerbewegungslisteSQLCommand
-- hängt ORDER BY an). Satzart und Lager über die Nummer ihrer Konstante (keine zählt als 0), Artikelnummer im DB-Format
-- (20 Stellen mit führenden Nullen), Lagerplatz der Bewegung; Datum von @DATUMVON bis vor @DATUMBIS (der Tag nach dem
-- letzten Tag). Ein Abgang (Menge unter 0) nur, wenn seine Menge dem Betrag nach größer als @ABGAENGE ist.
-- Der Text einer Lagerbewegungsart steht in Wert (wie KonstantenItemView.Bezeichnung ihn liest).
SELECT lb.Datum, ISNULL(s.Nummer, 0) AS Satzart, ISNULL(s.Wert, '') AS SatzartBezeichnung,
	ISNULL(lg.Nummer, 0) AS Lager, ISNULL(lb.Artikelnummer, '') AS Artikelnummer,
	ISNULL(lb.ArtikelBezeichnung, '') AS Bezeichnung, ISNULL(lb.Menge, 0) AS Menge,
	ISNULL(lb.Belegnummer, 0) AS Belegnummer, ISNULL(lb.Auftragsnummer, 0) AS Auftragsnummer,
	ISNULL(lb.Lagerplatz, '') AS Lagerplatz
FROM $LAGERBEWEGUNGEN$ AS lb
	LEFT OUTER JOIN $KONSTANTEN$ AS s ON s.ID = lb.Satzart
	LEFT OUTER JOIN $KONSTANTEN$ AS lg ON lg.ID = lb.Lager
WHERE ISNULL(s.Nummer, 0) BETWEEN @SATZARTVON AND @SATZARTBIS
	AND ISNULL(lg.Nummer, 0) BETWEEN @LAGERVON AND @LAGERBIS
	AND ISNULL(lb.Artikelnummer, '') BETWEEN @ARTIKELVON AND @ARTIKELBIS
	AND ISNULL(lb.Lagerplatz, '') BETWEEN @LAGERPLATZVON AND @LAGERPLATZBIS
	AND lb.Datum >= @DATUMVON AND lb.Datum < @DATUMBIS
	AND (ISNULL(lb.Menge, 0) >= 0 OR 0 - lb.Menge > @ABGAENGE)
