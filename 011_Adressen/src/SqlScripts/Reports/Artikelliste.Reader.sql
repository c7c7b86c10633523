-- ML-Soft: die Artikel der Artikelliste (DAL.Statistik.Reports.DBAL.ArtikellisteSQLCommand hängt ORDER BY an). Alle
-- nicht gelöschten Artikel in den Bereichen @...VON bis @...BIS: Artikelnummer im DB-Format (20 Stellen mit führenden
-- Nullen), Warengruppe über die Nummer ihrer Konstante (keine zählt als 0); die Texte nach der Sortierung der
-- Datenbank (deutsch); ein leeres Feld zählt als ''.
SELECT art.Artikelnummer, ISNULL(wg.Nummer, 0) AS Warengruppe, ISNULL(art.MatchCode, '') AS Matchcode,
	ISNULL(art.Artikelcode, '') AS Artikelcode, ISNULL(art.Bezeichnung, '') AS Bezeichnung
FROM $ARTIKEL$ AS art
	LEFT OUTER JOIN $KONSTANTEN$ AS wg ON wg.ID = art.Warengruppe
WHERE (art.[Gelöscht] = 0 OR art.[Gelöscht] IS NULL)
	AND art.Artikelnummer BETWEEN @ARTIKELVON AND @ARTIKELBIS
	AND ISNULL(wg.Nummer, 0) BETWEEN @WARENGRUPPEVON AND @WARENGRUPPEBIS
	AND ISNULL(art.MatchCode, '') BETWEEN @MATCHCODEVON AND @MATCHCODEBIS
	AND ISNULL(art.Artikelcode, '') BETWEEN @ARTIKELCODEVON AND @ARTIKELCODEBIS
	AND ISNULL(art.Bezeichnung, '') BETWEEN @BEZEICHNUNGVON AND @BEZEICHNUNGBIS
