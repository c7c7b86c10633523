-- ML-Soft: einen Beleg (Auftrag, Angebot, Bestellung, Materialerfassung oder ein Archiv) mit seinen Positionen lesen
-- (DAL.Auftrag.DBAL.KopfzeileDataAdapter). $AUFTRÄGE$ und $AUFTRAGSPOSITIONEN$ stehen für die Tabellen der Kopfzeilenart.
-- @Suchart:  'ID'      der Beleg @ID
--            'Nummer'  Verwaltungsnummer @Verwaltungsnummer und Richtung @FetchDirection
--            'Kunde'   wie 'Nummer', nur Belege des Kunden @KundeID
-- @FetchDirection: 'Next'/'Following' der nächste, 'Previous'/'Current' der vorige Beleg (Kopfzeile1Control: Current mit
--                  int.MaxValue der letzte); sonst genau dieser.
-- Ergebnismengen: Kopfzeile (mit Kundengruppe und Verkaufsgebiet des Kunden), Kunde (eine Zeile), Rechnungsempfänger (keine oder eine Zeile), Positionszeilen
-- (nach Positionsnummer; fehlende Werte als leere ID, 0, '' oder false), und je Positionszeile in derselben Reihenfolge Vertreter1, Vertreter2, Lieferant, Stücklängen.
DECLARE @AuftragID uniqueidentifier
DECLARE @Leer uniqueidentifier
SET @Leer = CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)

IF @Suchart = 'ID'
	SET @AuftragID = @ID

IF @Suchart <> 'ID' AND (@FetchDirection = 'Next' OR @FetchDirection = 'Following')
	SET @AuftragID = (SELECT TOP 1 ID FROM $AUFTRÄGE$
		WHERE (@Suchart <> 'Kunde' OR KundenID = @KundeID) AND Verwaltungsnummer > @Verwaltungsnummer ORDER BY Verwaltungsnummer)

IF @Suchart <> 'ID' AND (@FetchDirection = 'Previous' OR @FetchDirection = 'Current')
	SET @AuftragID = (SELECT TOP 1 ID FROM $AUFTRÄGE$
		WHERE (@Suchart <> 'Kunde' OR KundenID = @KundeID) AND Verwaltungsnummer < @Verwaltungsnummer ORDER BY Verwaltungsnummer DESC)

IF @Suchart <> 'ID' AND @FetchDirection <> 'Next' AND @FetchDirection <> 'Following' AND @FetchDirection <> 'Previous' AND @FetchDirection <> 'Current'
	SET @AuftragID = (SELECT TOP 1 ID FROM $AUFTRÄGE$
		WHERE (@Suchart <> 'Kunde' OR KundenID = @KundeID) AND Verwaltungsnummer = @Verwaltungsnummer)

SELECT k.*, kd.Kundengruppe, kd.Verkaufsgebiet FROM $AUFTRÄGE$ k LEFT JOIN $KUNDENZUSATZDATEN$ kd ON kd.KontaktID = k.KundenID WHERE k.ID = @AuftragID

SELECT
	ISNULL(k.KundenID, @Leer) AS ID, ISNULL(a.Nummer, 0) AS Nummer, ISNULL(a.MatchCode, '') AS MatchCode,
	ISNULL(a.Adressgruppe, '') AS Adressgruppe, ISNULL(a.Adressart, '') AS Adressart,
	ISNULL(a.Anrede, '') AS Anrede, ISNULL(a.Titel, '') AS Titel,
	ISNULL(a.PersönlicheAnrede, '') AS PersönlicheAnrede, ISNULL(a.Zuname, '') AS Zuname,
	ISNULL(a.Vorname, '') AS Vorname, ISNULL(a.Name2, '') AS Name2, ISNULL(a.Name3, '') AS Name3,
	ISNULL(a.Land, '') AS Land, ISNULL(a.PLZ, '') AS PLZ, ISNULL(a.Ort, '') AS Ort,
	ISNULL(a.Strasse, '') AS Strasse, ISNULL(a.Telefon, '') AS Telefon, ISNULL(a.Telefon2, '') AS Telefon2,
	ISNULL(a.Mobiltelefon, '') AS Mobiltelefon,
	CASE WHEN a.Gelöscht = 1 THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS Gelöscht, ISNULL(a.Fax, '') AS Fax,
	ISNULL(a.eMail, '') AS eMail, ISNULL(a.Homepage, '') AS Homepage
	FROM $AUFTRÄGE$ k LEFT JOIN $ADRESSEN$ a ON a.ID = k.KundenID
	WHERE k.ID = @AuftragID

SELECT r.ID, ISNULL(kd.Nummer, 0) AS Kontaktnummer, ISNULL(an.Nummer, 0) AS Anschriftnummer,
	ISNULL(r.Zuname, '') AS Zuname, ISNULL(r.Vorname, '') AS Vorname, ISNULL(r.Strasse, '') AS Strasse,
	ISNULL(r.Land, '') AS Land, ISNULL(r.PLZ, '') AS PLZ, ISNULL(r.Ort, '') AS Ort,
	ISNULL(r.KundenID, @Leer) AS KontaktID, ISNULL(r.AnschriftID, @Leer) AS AnschriftID
	FROM $AUFTRÄGE$ k JOIN $RECHNUNGSANSCHRIFTEN$ r ON r.ID = k.Rechnungsempfänger
	LEFT JOIN $ADRESSEN$ kd ON kd.ID = r.KundenID
	LEFT JOIN $ADRESSEN$ an ON an.ID = r.AnschriftID
	WHERE k.ID = @AuftragID

SELECT
	p.[ID], p.[Auftrag], ISNULL(p.[Positionsnummer], 0) AS [Positionsnummer], ISNULL(p.[LKZ], @Leer) AS [LKZ],
	ISNULL(p.[Textbaustein], @Leer) AS [Textbaustein], ISNULL(p.[ArtikelID], @Leer) AS [ArtikelID],
	ISNULL(p.[Text], '') AS [Text], ISNULL(p.[Lagerartikel], CAST(0 AS bit)) AS [Lagerartikel],
	ISNULL(p.[Bestellmenge], 0) AS [Bestellmenge], ISNULL(p.[Liefermenge], 0) AS [Liefermenge],
	ISNULL(p.[Rückstandsmenge], 0) AS [Rückstandsmenge], ISNULL(p.[Preis], 0) AS [Preis],
	ISNULL(p.[Einstandspreis], 0) AS [Einstandspreis], ISNULL(p.[Nettopreis], 0) AS [Nettopreis],
	ISNULL(p.[Verrechnungsmenge], 0) AS [Verrechnungsmenge],
	ISNULL(p.[Verrechnungsamenge], 0) AS [Verrechnungsamenge],
	ISNULL(p.[VerrechnungsmengeEinheit], @Leer) AS [VerrechnungsmengeEinheit],
	ISNULL(p.[Konditionenrabatt], 0) AS [Konditionenrabatt], ISNULL(p.[Sonderrabatt], 0) AS [Sonderrabatt],
	ISNULL(p.[Rabattfähig], CAST(0 AS bit)) AS [Rabattfähig], ISNULL(p.[Biersteuer], 0) AS [Biersteuer],
	ISNULL(p.[Provision], 0) AS [Provision], ISNULL(p.[Umsatzsteuer], 0) AS [Umsatzsteuer],
	ISNULL(p.[MWST_BETR], 0) AS [MWST_BETR], ISNULL(p.[Vertreter1], @Leer) AS [Vertreter1],
	ISNULL(p.[Vertreter2], @Leer) AS [Vertreter2], ISNULL(p.[LieferantID], @Leer) AS [LieferantID],
	ISNULL(p.[Stücklängen], @Leer) AS [Stücklängen], ISNULL(p.[Warengruppe], @Leer) AS [Warengruppe],
	ISNULL(p.[Preiscode], @Leer) AS [Preiscode], ISNULL(p.[Lager], @Leer) AS [Lager],
	ISNULL(p.[Lagerplatz], '') AS [Lagerplatz], ISNULL(p.[Erlöskonto], 0) AS [Erlöskonto],
	ISNULL(p.[Nachkommastellen], 0) AS [Nachkommastellen], ISNULL(p.[Rechnungsnummer], 0) AS [Rechnungsnummer],
	ISNULL(p.[Batchnummer], 0) AS [Batchnummer], ISNULL(p.[Teilprojekt], '') AS [Teilprojekt],
	ISNULL(p.[Bemerkung], '') AS [Bemerkung], ISNULL(p.[ProduktionsID], '') AS [ProduktionsID],
	ISNULL(p.[RÜCK_ST], CAST(0 AS bit)) AS [RÜCK_ST],
	ISNULL(p.[Regieleistung], CAST(0 AS bit)) AS [Regieleistung], p.[Erfassungsdatum], p.[Datum],
	ISNULL(p.[FibuJN], CAST(0 AS bit)) AS [FibuJN], ISNULL(p.[HogastJN], CAST(0 AS bit)) AS [HogastJN]
	FROM $AUFTRAGSPOSITIONEN$ p WHERE p.Auftrag = @AuftragID ORDER BY p.Positionsnummer, p.ID

SELECT
	ISNULL(p.Vertreter1, @Leer) AS ID, ISNULL(a.Nummer, 0) AS Nummer, ISNULL(a.MatchCode, '') AS MatchCode,
	ISNULL(a.Adressgruppe, '') AS Adressgruppe, ISNULL(a.Adressart, '') AS Adressart,
	ISNULL(a.Anrede, '') AS Anrede, ISNULL(a.Titel, '') AS Titel,
	ISNULL(a.PersönlicheAnrede, '') AS PersönlicheAnrede, ISNULL(a.Zuname, '') AS Zuname,
	ISNULL(a.Vorname, '') AS Vorname, ISNULL(a.Name2, '') AS Name2, ISNULL(a.Name3, '') AS Name3,
	ISNULL(a.Land, '') AS Land, ISNULL(a.PLZ, '') AS PLZ, ISNULL(a.Ort, '') AS Ort,
	ISNULL(a.Strasse, '') AS Strasse, ISNULL(a.Telefon, '') AS Telefon, ISNULL(a.Telefon2, '') AS Telefon2,
	ISNULL(a.Mobiltelefon, '') AS Mobiltelefon,
	CASE WHEN a.Gelöscht = 1 THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS Gelöscht, ISNULL(a.Fax, '') AS Fax,
	ISNULL(a.eMail, '') AS eMail, ISNULL(a.Homepage, '') AS Homepage
	FROM $AUFTRAGSPOSITIONEN$ p LEFT JOIN $ADRESSEN$ a ON a.ID = p.Vertreter1
	WHERE p.Auftrag = @AuftragID ORDER BY p.Positionsnummer, p.ID

SELECT
	ISNULL(p.Vertreter2, @Leer) AS ID, ISNULL(a.Nummer, 0) AS Nummer, ISNULL(a.MatchCode, '') AS MatchCode,
	ISNULL(a.Adressgruppe, '') AS Adressgruppe, ISNULL(a.Adressart, '') AS Adressart,
	ISNULL(a.Anrede, '') AS Anrede, ISNULL(a.Titel, '') AS Titel,
	ISNULL(a.PersönlicheAnrede, '') AS PersönlicheAnrede, ISNULL(a.Zuname, '') AS Zuname,
	ISNULL(a.Vorname, '') AS Vorname, ISNULL(a.Name2, '') AS Name2, ISNULL(a.Name3, '') AS Name3,
	ISNULL(a.Land, '') AS Land, ISNULL(a.PLZ, '') AS PLZ, ISNULL(a.Ort, '') AS Ort,
	ISNULL(a.Strasse, '') AS Strasse, ISNULL(a.Telefon, '') AS Telefon, ISNULL(a.Telefon2, '') AS Telefon2,
	ISNULL(a.Mobiltelefon, '') AS Mobiltelefon,
	CASE WHEN a.Gelöscht = 1 THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS Gelöscht, ISNULL(a.Fax, '') AS Fax,
	ISNULL(a.eMail, '') AS eMail, ISNULL(a.Homepage, '') AS Homepage
	FROM $AUFTRAGSPOSITIONEN$ p LEFT JOIN $ADRESSEN$ a ON a.ID = p.Vertreter2
	WHERE p.Auftrag = @AuftragID ORDER BY p.Positionsnummer, p.ID

SELECT
	ISNULL(p.LieferantID, @Leer) AS ID, ISNULL(a.Nummer, 0) AS Nummer, ISNULL(a.MatchCode, '') AS MatchCode,
	ISNULL(a.Adressgruppe, '') AS Adressgruppe, ISNULL(a.Adressart, '') AS Adressart,
	ISNULL(a.Anrede, '') AS Anrede, ISNULL(a.Titel, '') AS Titel,
	ISNULL(a.PersönlicheAnrede, '') AS PersönlicheAnrede, ISNULL(a.Zuname, '') AS Zuname,
	ISNULL(a.Vorname, '') AS Vorname, ISNULL(a.Name2, '') AS Name2, ISNULL(a.Name3, '') AS Name3,
	ISNULL(a.Land, '') AS Land, ISNULL(a.PLZ, '') AS PLZ, ISNULL(a.Ort, '') AS Ort,
	ISNULL(a.Strasse, '') AS Strasse, ISNULL(a.Telefon, '') AS Telefon, ISNULL(a.Telefon2, '') AS Telefon2,
	ISNULL(a.Mobiltelefon, '') AS Mobiltelefon,
	CASE WHEN a.Gelöscht = 1 THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS Gelöscht, ISNULL(a.Fax, '') AS Fax,
	ISNULL(a.eMail, '') AS eMail, ISNULL(a.Homepage, '') AS Homepage
	FROM $AUFTRAGSPOSITIONEN$ p LEFT JOIN $ADRESSEN$ a ON a.ID = p.LieferantID
	WHERE p.Auftrag = @AuftragID ORDER BY p.Positionsnummer, p.ID

SELECT ISNULL(s.ID, @Leer) AS ID, ISNULL(ar.Artikelnummer, '') AS Artikelnummer, ISNULL(ar.Bezeichnung, '') AS Artikelbezeichnung,
	ISNULL(s.Bezeichnung, '') AS Bezeichnung, ISNULL(s.Nummer, 0) AS Nummer,
	CAST(
		ISNULL(s.Stueck1 * s.Menge1, 0) + ISNULL(s.Stueck2 * s.Menge2, 0) + ISNULL(s.Stueck3 * s.Menge3, 0) + ISNULL(s.Stueck4 * s.Menge4, 0) +
		ISNULL(s.Stueck5 * s.Menge5, 0) + ISNULL(s.Stueck6 * s.Menge6, 0) + ISNULL(s.Stueck7 * s.Menge7, 0) + ISNULL(s.Stueck8 * s.Menge8, 0) +
		ISNULL(s.Stueck9 * s.Menge9, 0) + ISNULL(s.Stueck10 * s.Menge10, 0) + ISNULL(s.Stueck11 * s.Menge11, 0) + ISNULL(s.Stueck12 * s.Menge12, 0) +
		ISNULL(s.Stueck13 * s.Menge13, 0) + ISNULL(s.Stueck14 * s.Menge14, 0) + ISNULL(s.Stueck15 * s.Menge15, 0)
	AS float) AS Gesamtmenge,
	CAST(ISNULL(s.Gewicht, 0) AS float) AS Gewicht
	FROM $AUFTRAGSPOSITIONEN$ p LEFT JOIN $STÜCKLÄNGEN$ s ON s.ID = p.Stücklängen
	LEFT JOIN $ARTIKEL$ ar ON ar.ID = s.ArtikelID
	WHERE p.Auftrag = @AuftragID ORDER BY p.Positionsnummer, p.ID
