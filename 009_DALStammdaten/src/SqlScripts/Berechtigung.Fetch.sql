-- ML-Soft: eine Berechtigung lesen (BerechtigungenDataAdapter, Parameter @BerechtigungID).
-- Table -> Berechtigung: die Berechtigung.
-- Table1 -> Kontakt: der Kontakt der Berechtigung; ohne Kontakt eine leere Adresse (ID NULL), damit es immer eine Zeile gibt.
SELECT ID, Benutzername, Benutzerrolle, Kontakt FROM [$BERECHTIGUNGEN$] WHERE ID = @BerechtigungID

SELECT a.ID, a.Nummer, a.MatchCode, a.Adressgruppe, a.Adressart, a.Anrede, a.[PersönlicheAnrede], a.Titel, a.Zuname, a.Vorname, a.Name2, a.Name3, a.Land, a.PLZ, a.Ort, a.Strasse, a.Telefon, a.Telefon2, a.Mobiltelefon, a.[Gelöscht], a.Fax, a.eMail, a.Homepage
	FROM [$BERECHTIGUNGEN$] AS b INNER JOIN [$ADRESSEN$] AS a ON a.ID = b.Kontakt
	WHERE b.ID = @BerechtigungID
UNION ALL
SELECT CAST(NULL AS uniqueidentifier), 0, '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', '', CAST(0 AS bit), '', '', ''
	FROM [$BERECHTIGUNGEN$] AS b
	WHERE b.ID = @BerechtigungID AND NOT EXISTS (SELECT * FROM [$ADRESSEN$] AS a WHERE a.ID = b.Kontakt)
