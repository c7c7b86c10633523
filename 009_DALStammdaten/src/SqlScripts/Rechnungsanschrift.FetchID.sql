-- ML-Soft: die Rechnungsanschrift mit der ID @RechnungsanschriftID (RechnungsanschriftenDataAdapter).
-- Drei Ergebnismengen: Rechnungsanschrift, Kunde, Anschrift (je eine Zeile).

-- Rechnungsanschrift
SELECT r.*
FROM $RECHNUNGSANSCHRIFTEN$ AS r
WHERE r.ID = @RechnungsanschriftID

-- Kunde
SELECT
	k.ID, ISNULL(k.Nummer, 0) AS Nummer, ISNULL(k.MatchCode, '') AS MatchCode, ISNULL(k.Adressgruppe, '') AS Adressgruppe,
	ISNULL(k.Adressart, '') AS Adressart, ISNULL(k.Anrede, '') AS Anrede, ISNULL(k.Titel, '') AS Titel, ISNULL(k.[PersönlicheAnrede], '') AS [PersönlicheAnrede],
	ISNULL(k.Zuname, '') AS Zuname, ISNULL(k.Vorname, '') AS Vorname, ISNULL(k.Name2, '') AS Name2, ISNULL(k.Name3, '') AS Name3,
	ISNULL(k.Land, '') AS Land, ISNULL(k.PLZ, '') AS PLZ, ISNULL(k.Ort, '') AS Ort, ISNULL(k.Strasse, '') AS Strasse,
	ISNULL(k.Telefon, '') AS Telefon, ISNULL(k.Telefon2, '') AS Telefon2, ISNULL(k.Mobiltelefon, '') AS Mobiltelefon, ISNULL(k.[Gelöscht], CAST(0 AS bit)) AS [Gelöscht],
	ISNULL(k.Fax, '') AS Fax, ISNULL(k.eMail, '') AS eMail, ISNULL(k.Homepage, '') AS Homepage
FROM $RECHNUNGSANSCHRIFTEN$ AS r LEFT OUTER JOIN $ADRESSEN$ AS k ON k.ID = r.KundenID
WHERE r.ID = @RechnungsanschriftID

-- Anschrift
SELECT
	a.ID, ISNULL(a.Nummer, 0) AS Nummer, ISNULL(a.MatchCode, '') AS MatchCode, ISNULL(a.Adressgruppe, '') AS Adressgruppe,
	ISNULL(a.Adressart, '') AS Adressart, ISNULL(a.Anrede, '') AS Anrede, ISNULL(a.Titel, '') AS Titel, ISNULL(a.[PersönlicheAnrede], '') AS [PersönlicheAnrede],
	ISNULL(a.Zuname, '') AS Zuname, ISNULL(a.Vorname, '') AS Vorname, ISNULL(a.Name2, '') AS Name2, ISNULL(a.Name3, '') AS Name3,
	ISNULL(a.Land, '') AS Land, ISNULL(a.PLZ, '') AS PLZ, ISNULL(a.Ort, '') AS Ort, ISNULL(a.Strasse, '') AS Strasse,
	ISNULL(a.Telefon, '') AS Telefon, ISNULL(a.Telefon2, '') AS Telefon2, ISNULL(a.Mobiltelefon, '') AS Mobiltelefon, ISNULL(a.[Gelöscht], CAST(0 AS bit)) AS [Gelöscht],
	ISNULL(a.Fax, '') AS Fax, ISNULL(a.eMail, '') AS eMail, ISNULL(a.Homepage, '') AS Homepage
FROM $RECHNUNGSANSCHRIFTEN$ AS r LEFT OUTER JOIN $ADRESSEN$ AS a ON a.ID = r.AnschriftID
WHERE r.ID = @RechnungsanschriftID
