-- ML-Soft: die Mitarbeiter der Mitarbeiterliste (DAL.Adressen.Reports.DBAL.MitarbeiterlisteSQLCommand hängt ORDER BY
-- an). Alle nicht gelöschten Adressen in den Bereichen @...VON bis @...BIS, mit den Mitarbeiterdaten (Kürzel,
-- Geburts-, Eintritts- und Austrittsdatum, Bemerkung). Adressart ohne Leerzeichen am Ende; die Texte nach der
-- Sortierung der Datenbank (deutsch); ein leeres Feld zählt als ''.
SELECT adr.Nummer AS Adressnummer, ISNULL(adr.MatchCode, '') AS Matchcode, ISNULL(adr.Zuname, '') AS Zuname,
	ISNULL(adr.Vorname, '') AS Vorname, ISNULL(adr.Strasse, '') AS Strasse, ISNULL(adr.Land, '') AS Land,
	ISNULL(adr.PLZ, '') AS PLZ, ISNULL(adr.Ort, '') AS Ort, ISNULL(adr.Telefon, '') AS Telefon,
	ISNULL(adr.Telefon2, '') AS Telefon2, ISNULL(adr.Mobiltelefon, '') AS Mobiltelefon, ISNULL(adr.eMail, '') AS eMail,
	ISNULL(adr.Adressgruppe, '') AS Adressgruppe, ISNULL(adr.Adressart, '') AS Adressart,
	ISNULL(mitarb.[Kürzel], '') AS [Kürzel], ISNULL(mitarb.Geburtsdatum, '') AS Geburtsdatum,
	ISNULL(mitarb.Eintrittsdatum, '') AS Eintrittsdatum, ISNULL(mitarb.Austrittsdatum, '') AS Austrittsdatum,
	ISNULL(mitarb.Bemerkung1, '') AS Bemerkung1
FROM $ADRESSEN$ AS adr
	LEFT OUTER JOIN $MITARBEITERZUSATZDATEN$ AS mitarb ON mitarb.KontaktID = adr.ID
WHERE (adr.[Gelöscht] = 0 OR adr.[Gelöscht] IS NULL)
	AND adr.Nummer BETWEEN @ADRESSEVON AND @ADRESSEBIS
	AND RTRIM(ISNULL(adr.Adressart, '')) BETWEEN RTRIM(@ADRESSARTVON) AND @ADRESSARTBIS
	AND ISNULL(adr.Adressgruppe, '') BETWEEN @ADRESSGRUPPEVON AND @ADRESSGRUPPEBIS
	AND ISNULL(adr.MatchCode, '') BETWEEN @MATCHCODEVON AND @MATCHCODEBIS
	AND ISNULL(adr.Zuname, '') BETWEEN @ZUNAMEVON AND @ZUNAMEBIS
	AND ISNULL(adr.Vorname, '') BETWEEN @VORNAMEVON AND @VORNAMEBIS
	AND ISNULL(adr.Strasse, '') BETWEEN @STRASSEVON AND @STRASSEBIS
	AND ISNULL(adr.Land, '') BETWEEN @LANDVON AND @LANDBIS
	AND ISNULL(adr.PLZ, '') BETWEEN @PLZVON AND @PLZBIS
	AND ISNULL(adr.Ort, '') BETWEEN @ORTVON AND @ORTBIS
	AND ISNULL(adr.Telefon, '') BETWEEN @TELEFONVON AND @TELEFONBIS
	AND ISNULL(adr.Telefon2, '') BETWEEN @TELEFON2VON AND @TELEFON2BIS
	AND ISNULL(adr.Mobiltelefon, '') BETWEEN @MOBILTELEFONVON AND @MOBILTELEFONBIS
	AND ISNULL(adr.eMail, '') BETWEEN @EMAILVON AND @EMAILBIS
