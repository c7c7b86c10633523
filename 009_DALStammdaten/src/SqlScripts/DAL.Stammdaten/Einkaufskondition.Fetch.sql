-- ML-Soft: eine Einkaufskondition (EinkaufskonditionenDataAdapter). Mit @EinkaufskonditionID die Kondition mit dieser ID;
-- sonst die Kondition eines Lieferanten nach seiner Nummer @Kontaktnummer und @FetchDirection (Next der nächste,
-- Previous der vorige Lieferant mit einer passenden Kondition, jede andere Richtung genau dieser Lieferant),
-- eingeschränkt auf @PreislisteID, @WarengruppeID und @ArtikelID, soweit sie gesetzt sind (die jüngste zuerst).
-- Drei Ergebnismengen: Einkaufskondition, Lieferant, Artikel.
DECLARE @ID uniqueidentifier
IF @EinkaufskonditionID <> '00000000-0000-0000-0000-000000000000'
BEGIN
	SET @ID = @EinkaufskonditionID
END
ELSE
BEGIN
	IF @FetchDirection = 'Next'
	BEGIN
		SET @ID = (SELECT TOP 1 ek.ID FROM $EINKAUFSKONDITIONEN$ AS ek INNER JOIN $ADRESSEN$ AS a ON a.ID = ek.LieferantID
		WHERE a.[Gelöscht] = 0 AND a.Nummer > @Kontaktnummer AND (@PreislisteID = '00000000-0000-0000-0000-000000000000' OR ek.PreislisteID = @PreislisteID) AND (@WarengruppeID = '00000000-0000-0000-0000-000000000000' OR ek.WarengruppeID = @WarengruppeID) AND (@ArtikelID = '00000000-0000-0000-0000-000000000000' OR ek.ArtikelID = @ArtikelID)
		ORDER BY a.Nummer ASC, ek.[GültigVon] DESC, ek.ID)
	END
	IF @FetchDirection = 'Previous'
	BEGIN
		SET @ID = (SELECT TOP 1 ek.ID FROM $EINKAUFSKONDITIONEN$ AS ek INNER JOIN $ADRESSEN$ AS a ON a.ID = ek.LieferantID
		WHERE a.[Gelöscht] = 0 AND a.Nummer < @Kontaktnummer AND (@PreislisteID = '00000000-0000-0000-0000-000000000000' OR ek.PreislisteID = @PreislisteID) AND (@WarengruppeID = '00000000-0000-0000-0000-000000000000' OR ek.WarengruppeID = @WarengruppeID) AND (@ArtikelID = '00000000-0000-0000-0000-000000000000' OR ek.ArtikelID = @ArtikelID)
		ORDER BY a.Nummer DESC, ek.[GültigVon] DESC, ek.ID)
	END
	IF @FetchDirection <> 'Next' AND @FetchDirection <> 'Previous'
	BEGIN
		SET @ID = (SELECT TOP 1 ek.ID FROM $EINKAUFSKONDITIONEN$ AS ek INNER JOIN $ADRESSEN$ AS a ON a.ID = ek.LieferantID
		WHERE a.[Gelöscht] = 0 AND a.Nummer = @Kontaktnummer AND (@PreislisteID = '00000000-0000-0000-0000-000000000000' OR ek.PreislisteID = @PreislisteID) AND (@WarengruppeID = '00000000-0000-0000-0000-000000000000' OR ek.WarengruppeID = @WarengruppeID) AND (@ArtikelID = '00000000-0000-0000-0000-000000000000' OR ek.ArtikelID = @ArtikelID)
		ORDER BY a.Nummer ASC, ek.[GültigVon] DESC, ek.ID)
	END
END

-- Einkaufskondition
SELECT ek.*
FROM $EINKAUFSKONDITIONEN$ AS ek
WHERE ek.ID = @ID

-- Lieferant
SELECT
	l.ID, ISNULL(l.Nummer, 0) AS Nummer, ISNULL(l.MatchCode, '') AS MatchCode, ISNULL(l.Adressgruppe, '') AS Adressgruppe,
	ISNULL(l.Adressart, '') AS Adressart, ISNULL(l.Anrede, '') AS Anrede, ISNULL(l.Titel, '') AS Titel, ISNULL(l.[PersönlicheAnrede], '') AS [PersönlicheAnrede],
	ISNULL(l.Zuname, '') AS Zuname, ISNULL(l.Vorname, '') AS Vorname, ISNULL(l.Name2, '') AS Name2, ISNULL(l.Name3, '') AS Name3,
	ISNULL(l.Land, '') AS Land, ISNULL(l.PLZ, '') AS PLZ, ISNULL(l.Ort, '') AS Ort, ISNULL(l.Strasse, '') AS Strasse,
	ISNULL(l.Telefon, '') AS Telefon, ISNULL(l.Telefon2, '') AS Telefon2, ISNULL(l.Mobiltelefon, '') AS Mobiltelefon, ISNULL(l.[Gelöscht], CAST(0 AS bit)) AS [Gelöscht],
	ISNULL(l.Fax, '') AS Fax, ISNULL(l.eMail, '') AS eMail, ISNULL(l.Homepage, '') AS Homepage
FROM $EINKAUFSKONDITIONEN$ AS ek LEFT OUTER JOIN $ADRESSEN$ AS l ON l.ID = ek.LieferantID
WHERE ek.ID = @ID

-- Artikel
SELECT art.*
FROM $EINKAUFSKONDITIONEN$ AS ek INNER JOIN $ARTIKEL$ AS art ON art.ID = ek.ArtikelID
WHERE ek.ID = @ID
