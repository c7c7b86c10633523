-- ML-Soft: die Bestände der Lagerbestandsliste (DAL.Lagerbuchhaltung.Reports.DBAL.LagerbestandslisteSQLCommand hängt
-- ORDER BY an). Der Bestand je Artikel und Lager ($LAGERMENGEN$, die Produktions-IDs zusammengezählt) der nicht
-- gelöschten Artikel in den Bereichen: Lager über seine Nummer, Warengruppe über die Nummer ihrer Konstante (keine zählt
-- als 0), Artikelnummer im DB-Format, Lagerplatz des Artikels; dazu der Einstandspreis des Artikels.
SELECT a.Artikelnummer, ISNULL(wg.Nummer, 0) AS Warengruppe, ISNULL(a.Lagerplatz, '') AS Lagerplatz,
	ISNULL(lm.Lagernummer, 0) AS Lager, ISNULL(a.Bezeichnung, '') AS Bezeichnung, SUM(ISNULL(lm.Bestand, 0)) AS Bestand,
	ISNULL(a.Einstandspreis, 0) AS Einstandspreis
FROM $LAGERMENGEN$ AS lm
	JOIN $ARTIKEL$ AS a ON a.ID = lm.ArtikelID
	LEFT OUTER JOIN $KONSTANTEN$ AS wg ON wg.ID = a.Warengruppe
WHERE (a.[Gelöscht] = 0 OR a.[Gelöscht] IS NULL)
	AND ISNULL(lm.Lagernummer, 0) BETWEEN @LAGERVON AND @LAGERBIS
	AND ISNULL(wg.Nummer, 0) BETWEEN @WARENGRUPPEVON AND @WARENGRUPPEBIS
	AND a.Artikelnummer BETWEEN @ARTIKELVON AND @ARTIKELBIS
	AND ISNULL(a.Lagerplatz, '') BETWEEN @LAGERPLATZVON AND @LAGERPLATZBIS
GROUP BY a.ID, a.Artikelnummer, wg.Nummer, a.Lagerplatz, lm.Lagernummer, a.Bezeichnung, a.Einstandspreis
