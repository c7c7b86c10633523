-- ML-Soft: die Artikel der Artikelliste (DAL.Statistik.Reports.DBAL.ArtikellisteSQLCommand hängt ORDER BY an).
-- Alle nicht gelöschten Artikel in den Bereichen @...VON bis @...BIS: Artikelnummer im DB-Format (20 Stellen mit
-- führenden Nullen), Warengruppe über die Nummer ihrer Konstante (keine zählt als 0); die Texte ohne Unterschied von
-- Groß- und Kleinschreibung und von Umlauten (Ä wie A, ß wie SS); ein leeres Feld zählt als ''.
SELECT art.Artikelnummer, ISNULL(wg.Nummer, 0) AS Warengruppe, ISNULL(art.MatchCode, '') AS Matchcode,
	ISNULL(art.Artikelcode, '') AS Artikelcode, ISNULL(art.Bezeichnung, '') AS Bezeichnung
FROM $ARTIKEL$ AS art
	LEFT OUTER JOIN $KONSTANTEN$ AS wg ON wg.ID = art.Warengruppe
WHERE (art.[Gelöscht] = 0 OR art.[Gelöscht] IS NULL)
	AND art.Artikelnummer BETWEEN @ARTIKELVON AND @ARTIKELBIS
	AND ISNULL(wg.Nummer, 0) BETWEEN @WARENGRUPPEVON AND @WARENGRUPPEBIS
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(art.MatchCode, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@MATCHCODEVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@MATCHCODEBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(art.Artikelcode, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@ARTIKELCODEVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@ARTIKELCODEBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(art.Bezeichnung, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@BEZEICHNUNGVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@BEZEICHNUNGBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
