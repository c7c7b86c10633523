-- ML-Soft: die Adressen für einen Serienbrief (ExportSerienbriefCommand): alle nicht gelöschten Adressen mit Nummer > 0,
-- mit Anschrift, Anreden und Verbindungen, nach der Nummer sortiert.
SELECT a.Nummer, ISNULL(a.Adressart, '') AS Adressart, ISNULL(a.Anrede, '') AS Anrede, ISNULL(a.Titel, '') AS Titel,
	ISNULL(a.Vorname, '') AS Vorname, ISNULL(a.Zuname, '') AS Zuname, ISNULL(a.Name2, '') AS Name2, ISNULL(a.Name3, '') AS Name3,
	ISNULL(a.Strasse, '') AS Strasse, ISNULL(a.Land, '') AS Land, ISNULL(a.PLZ, '') AS PLZ, ISNULL(a.Ort, '') AS Ort,
	ISNULL(a.[PersönlicheAnrede], '') AS [PersönlicheAnrede], ISNULL(a.Telefon, '') AS Telefon, ISNULL(a.Fax, '') AS Fax,
	ISNULL(a.eMail, '') AS eMail
FROM $ADRESSEN$ AS a
WHERE a.[Gelöscht] = 0 AND a.Nummer > 0
ORDER BY a.Nummer
