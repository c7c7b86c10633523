-- ML-Soft: die Adressen der Adressliste (DAL.Adressen.Reports.DBAL.AdresslisteSQLCommand hängt ORDER BY an).
-- Alle nicht gelöschten Adressen in den Bereichen @...VON bis @...BIS. Adressart ohne Leerzeichen am Ende; die Texte
-- ohne Unterschied von Groß- und Kleinschreibung und von Umlauten (Ä wie A, ß wie SS); ein leeres Feld zählt als ''.
SELECT adr.Nummer AS Adressnummer, ISNULL(adr.MatchCode, '') AS Matchcode, ISNULL(adr.Zuname, '') AS Zuname,
	ISNULL(adr.Vorname, '') AS Vorname, ISNULL(adr.Strasse, '') AS Strasse, ISNULL(adr.Land, '') AS Land,
	ISNULL(adr.PLZ, '') AS PLZ, ISNULL(adr.Ort, '') AS Ort, ISNULL(adr.Telefon, '') AS Telefon,
	ISNULL(adr.Telefon2, '') AS Telefon2, ISNULL(adr.Fax, '') AS FAX, ISNULL(adr.Mobiltelefon, '') AS Mobiltelefon,
	ISNULL(adr.eMail, '') AS eMail, ISNULL(adr.Homepage, '') AS Homepage, ISNULL(adr.Adressgruppe, '') AS Adressgruppe,
	ISNULL(adr.Adressart, '') AS Adressart
FROM $ADRESSEN$ AS adr
WHERE (adr.[Gelöscht] = 0 OR adr.[Gelöscht] IS NULL)
	AND adr.Nummer BETWEEN @ADRESSEVON AND @ADRESSEBIS
	AND UPPER(RTRIM(ISNULL(adr.Adressart, ''))) BETWEEN UPPER(RTRIM(@ADRESSARTVON)) AND UPPER(@ADRESSARTBIS)
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.Adressgruppe, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@ADRESSGRUPPEVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@ADRESSGRUPPEBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.MatchCode, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@MATCHCODEVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@MATCHCODEBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.Zuname, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@ZUNAMEVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@ZUNAMEBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.Vorname, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@VORNAMEVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@VORNAMEBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.Strasse, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@STRASSEVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@STRASSEBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.Land, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@LANDVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@LANDBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.PLZ, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@PLZVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@PLZBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.Ort, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@ORTVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@ORTBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.Telefon, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@TELEFONVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@TELEFONBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.Telefon2, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@TELEFON2VON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@TELEFON2BIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.Mobiltelefon, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@MOBILTELEFONVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@MOBILTELEFONBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
	AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(ISNULL(adr.eMail, '')), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		BETWEEN REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@EMAILVON), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
		AND REPLACE(REPLACE(REPLACE(REPLACE(UPPER(@EMAILBIS), 'Ä', 'A'), 'Ö', 'O'), 'Ü', 'U'), 'ß', 'SS')
