-- ML-Soft: eine Adresse mit Ansprechpartnern, Kunden-, Lieferanten- und Mitarbeiterdaten und Aktivitäten (KontakteDataAdapter).
-- @SucheID: die Adresse mit dieser ID (auch eine gelöschte); sonst nach @KontaktNummer und @FetchDirection unter den
-- nicht gelöschten Adressen: Next die nächste, Previous die vorige (am Ende bzw. Anfang bleibt es bei der letzten bzw.
-- ersten), Following diese oder die nächste, jede andere Richtung genau diese Nummer.
-- @BenutzerID: ist sie gesetzt, werden nur die Aktivitäten gelesen, die dieser Benutzer erfasst hat oder verantwortet.
-- Zehn Ergebnismengen: Kontakte, Ansprechpartner, Kundendaten, Vertreter1, Vertreter2, Lieferantendaten,
-- Mitarbeiterdaten, Aktivität, Erfasser, Verantwortlicher. Vertreter1/2 haben je eine Zeile zu jeder Zeile der Kundendaten,
-- Erfasser und Verantwortlicher je eine Zeile zu jeder Aktivität (in derselben Reihenfolge).
DECLARE @ID uniqueidentifier
IF @SucheID <> '00000000-0000-0000-0000-000000000000'
BEGIN
	SET @ID = (SELECT ID FROM $ADRESSEN$ WHERE ID = @SucheID)
END
ELSE
BEGIN
	IF @FetchDirection = 'Next'
	BEGIN
		SET @ID = (SELECT TOP 1 ID FROM $ADRESSEN$ WHERE [Gelöscht] = 0 AND Nummer > @KontaktNummer ORDER BY Nummer ASC)
		IF @ID IS NULL SET @ID = (SELECT TOP 1 ID FROM $ADRESSEN$ WHERE [Gelöscht] = 0 AND Nummer > 0 ORDER BY Nummer DESC)
	END
	IF @FetchDirection = 'Previous'
	BEGIN
		SET @ID = (SELECT TOP 1 ID FROM $ADRESSEN$ WHERE [Gelöscht] = 0 AND Nummer > 0 AND Nummer < @KontaktNummer ORDER BY Nummer DESC)
		IF @ID IS NULL SET @ID = (SELECT TOP 1 ID FROM $ADRESSEN$ WHERE [Gelöscht] = 0 AND Nummer > 0 ORDER BY Nummer ASC)
	END
	IF @FetchDirection = 'Following'
	BEGIN
		SET @ID = (SELECT TOP 1 ID FROM $ADRESSEN$ WHERE [Gelöscht] = 0 AND Nummer >= @KontaktNummer ORDER BY Nummer ASC)
	END
	IF @FetchDirection <> 'Next' AND @FetchDirection <> 'Previous' AND @FetchDirection <> 'Following'
	BEGIN
		SET @ID = (SELECT TOP 1 ID FROM $ADRESSEN$ WHERE [Gelöscht] = 0 AND Nummer = @KontaktNummer ORDER BY Nummer ASC)
	END
END

-- Kontakte
SELECT ID, Nummer, MatchCode, Titel, Anrede, Zuname, Vorname, Strasse, Land, PLZ, Ort, Name2, Name3, Telefon, Telefon2, Mobiltelefon, Fax, eMail, Homepage, [PersönlicheAnrede], Adressgruppe, Adressart, Bemerkung, [Gelöscht], WerbeCodes, WichtigeBemerkung, FibuKZ
FROM $ADRESSEN$
WHERE ID = @ID

-- Ansprechpartner
SELECT
	a.ID, ISNULL(a.Nummer, 0) AS Nummer, ISNULL(a.MatchCode, '') AS MatchCode, ISNULL(a.Adressgruppe, '') AS Adressgruppe,
	ISNULL(a.Adressart, '') AS Adressart, ISNULL(a.Anrede, '') AS Anrede, ISNULL(a.Titel, '') AS Titel, ISNULL(a.[PersönlicheAnrede], '') AS [PersönlicheAnrede],
	ISNULL(a.Zuname, '') AS Zuname, ISNULL(a.Vorname, '') AS Vorname, ISNULL(a.Name2, '') AS Name2, ISNULL(a.Name3, '') AS Name3,
	ISNULL(a.Land, '') AS Land, ISNULL(a.PLZ, '') AS PLZ, ISNULL(a.Ort, '') AS Ort, ISNULL(a.Strasse, '') AS Strasse,
	ISNULL(a.Telefon, '') AS Telefon, ISNULL(a.Telefon2, '') AS Telefon2, ISNULL(a.Mobiltelefon, '') AS Mobiltelefon, ISNULL(a.[Gelöscht], CAST(0 AS bit)) AS [Gelöscht],
	ISNULL(a.Fax, '') AS Fax, ISNULL(a.eMail, '') AS eMail, ISNULL(a.Homepage, '') AS Homepage
FROM $ANSPRECHPARTNER$ AS ap INNER JOIN $ADRESSEN$ AS a ON a.ID = ap.AnsprechpartnerID
WHERE ap.KontaktID = @ID
ORDER BY a.Nummer

-- Kundendaten
SELECT kd.*
FROM $KUNDENZUSATZDATEN$ AS kd
WHERE kd.KontaktID = @ID
ORDER BY kd.ID

-- Vertreter1
SELECT
	v1.ID, ISNULL(v1.Nummer, 0) AS Nummer, ISNULL(v1.MatchCode, '') AS MatchCode, ISNULL(v1.Adressgruppe, '') AS Adressgruppe,
	ISNULL(v1.Adressart, '') AS Adressart, ISNULL(v1.Anrede, '') AS Anrede, ISNULL(v1.Titel, '') AS Titel, ISNULL(v1.[PersönlicheAnrede], '') AS [PersönlicheAnrede],
	ISNULL(v1.Zuname, '') AS Zuname, ISNULL(v1.Vorname, '') AS Vorname, ISNULL(v1.Name2, '') AS Name2, ISNULL(v1.Name3, '') AS Name3,
	ISNULL(v1.Land, '') AS Land, ISNULL(v1.PLZ, '') AS PLZ, ISNULL(v1.Ort, '') AS Ort, ISNULL(v1.Strasse, '') AS Strasse,
	ISNULL(v1.Telefon, '') AS Telefon, ISNULL(v1.Telefon2, '') AS Telefon2, ISNULL(v1.Mobiltelefon, '') AS Mobiltelefon, ISNULL(v1.[Gelöscht], CAST(0 AS bit)) AS [Gelöscht],
	ISNULL(v1.Fax, '') AS Fax, ISNULL(v1.eMail, '') AS eMail, ISNULL(v1.Homepage, '') AS Homepage
FROM $KUNDENZUSATZDATEN$ AS kd LEFT OUTER JOIN $ADRESSEN$ AS v1 ON v1.ID = kd.Vertreter1ID
WHERE kd.KontaktID = @ID
ORDER BY kd.ID

-- Vertreter2
SELECT
	v2.ID, ISNULL(v2.Nummer, 0) AS Nummer, ISNULL(v2.MatchCode, '') AS MatchCode, ISNULL(v2.Adressgruppe, '') AS Adressgruppe,
	ISNULL(v2.Adressart, '') AS Adressart, ISNULL(v2.Anrede, '') AS Anrede, ISNULL(v2.Titel, '') AS Titel, ISNULL(v2.[PersönlicheAnrede], '') AS [PersönlicheAnrede],
	ISNULL(v2.Zuname, '') AS Zuname, ISNULL(v2.Vorname, '') AS Vorname, ISNULL(v2.Name2, '') AS Name2, ISNULL(v2.Name3, '') AS Name3,
	ISNULL(v2.Land, '') AS Land, ISNULL(v2.PLZ, '') AS PLZ, ISNULL(v2.Ort, '') AS Ort, ISNULL(v2.Strasse, '') AS Strasse,
	ISNULL(v2.Telefon, '') AS Telefon, ISNULL(v2.Telefon2, '') AS Telefon2, ISNULL(v2.Mobiltelefon, '') AS Mobiltelefon, ISNULL(v2.[Gelöscht], CAST(0 AS bit)) AS [Gelöscht],
	ISNULL(v2.Fax, '') AS Fax, ISNULL(v2.eMail, '') AS eMail, ISNULL(v2.Homepage, '') AS Homepage
FROM $KUNDENZUSATZDATEN$ AS kd LEFT OUTER JOIN $ADRESSEN$ AS v2 ON v2.ID = kd.Vertreter2ID
WHERE kd.KontaktID = @ID
ORDER BY kd.ID

-- Lieferantendaten
SELECT ld.*
FROM $LIEFERANTENZUSATZDATEN$ AS ld
WHERE ld.KontaktID = @ID

-- Mitarbeiterdaten
SELECT md.*
FROM $MITARBEITERZUSATZDATEN$ AS md
WHERE md.KontaktID = @ID

-- Aktivität
SELECT akt.*
FROM $AKTIVITAETEN$ AS akt
WHERE akt.Kontakt = @ID AND (@BenutzerID = '00000000-0000-0000-0000-000000000000' OR akt.Erfasser = @BenutzerID OR akt.Verantwortlicher = @BenutzerID)
ORDER BY akt.Termin, akt.ErfassungsDatum, akt.ID

-- Erfasser
SELECT
	e.ID, ISNULL(e.Nummer, 0) AS Nummer, ISNULL(e.MatchCode, '') AS MatchCode, ISNULL(e.Adressgruppe, '') AS Adressgruppe,
	ISNULL(e.Adressart, '') AS Adressart, ISNULL(e.Anrede, '') AS Anrede, ISNULL(e.Titel, '') AS Titel, ISNULL(e.[PersönlicheAnrede], '') AS [PersönlicheAnrede],
	ISNULL(e.Zuname, '') AS Zuname, ISNULL(e.Vorname, '') AS Vorname, ISNULL(e.Name2, '') AS Name2, ISNULL(e.Name3, '') AS Name3,
	ISNULL(e.Land, '') AS Land, ISNULL(e.PLZ, '') AS PLZ, ISNULL(e.Ort, '') AS Ort, ISNULL(e.Strasse, '') AS Strasse,
	ISNULL(e.Telefon, '') AS Telefon, ISNULL(e.Telefon2, '') AS Telefon2, ISNULL(e.Mobiltelefon, '') AS Mobiltelefon, ISNULL(e.[Gelöscht], CAST(0 AS bit)) AS [Gelöscht],
	ISNULL(e.Fax, '') AS Fax, ISNULL(e.eMail, '') AS eMail, ISNULL(e.Homepage, '') AS Homepage
FROM $AKTIVITAETEN$ AS akt LEFT OUTER JOIN $ADRESSEN$ AS e ON e.ID = akt.Erfasser
WHERE akt.Kontakt = @ID AND (@BenutzerID = '00000000-0000-0000-0000-000000000000' OR akt.Erfasser = @BenutzerID OR akt.Verantwortlicher = @BenutzerID)
ORDER BY akt.Termin, akt.ErfassungsDatum, akt.ID

-- Verantwortlicher
SELECT
	v.ID, ISNULL(v.Nummer, 0) AS Nummer, ISNULL(v.MatchCode, '') AS MatchCode, ISNULL(v.Adressgruppe, '') AS Adressgruppe,
	ISNULL(v.Adressart, '') AS Adressart, ISNULL(v.Anrede, '') AS Anrede, ISNULL(v.Titel, '') AS Titel, ISNULL(v.[PersönlicheAnrede], '') AS [PersönlicheAnrede],
	ISNULL(v.Zuname, '') AS Zuname, ISNULL(v.Vorname, '') AS Vorname, ISNULL(v.Name2, '') AS Name2, ISNULL(v.Name3, '') AS Name3,
	ISNULL(v.Land, '') AS Land, ISNULL(v.PLZ, '') AS PLZ, ISNULL(v.Ort, '') AS Ort, ISNULL(v.Strasse, '') AS Strasse,
	ISNULL(v.Telefon, '') AS Telefon, ISNULL(v.Telefon2, '') AS Telefon2, ISNULL(v.Mobiltelefon, '') AS Mobiltelefon, ISNULL(v.[Gelöscht], CAST(0 AS bit)) AS [Gelöscht],
	ISNULL(v.Fax, '') AS Fax, ISNULL(v.eMail, '') AS eMail, ISNULL(v.Homepage, '') AS Homepage
FROM $AKTIVITAETEN$ AS akt LEFT OUTER JOIN $ADRESSEN$ AS v ON v.ID = akt.Verantwortlicher
WHERE akt.Kontakt = @ID AND (@BenutzerID = '00000000-0000-0000-0000-000000000000' OR akt.Erfasser = @BenutzerID OR akt.Verantwortlicher = @BenutzerID)
ORDER BY akt.Termin, akt.ErfassungsDatum, akt.ID
