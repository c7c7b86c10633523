-- ML-Soft: einen Artikel mit seinen Untertabellen lesen (DAL.Artikel.DBAL.ArtikelDataAdapter).
-- @Suchart:  'Nummer'      Artikelnummer (DB-Format) @Artikelnummer und Richtung @FetchDirection
--            'Artikelcode' Artikelcode @Artikelcode und Richtung @FetchDirection
--            'EAN'         EAN-Nummer @EAN (Artikelzusatzdaten, sonst EAN des Lieferanten in den Einkaufspreisen)
--            'ID'          Artikel @ArtikelID (auch gelöschte Artikel)
--            'Einkauf'     Artikel @ArtikelID mit Einkaufskondition und Einkaufspreis des Lieferanten @LieferantID
--            'Verkauf'     Artikel @ArtikelID mit Verkaufskondition des Kunden @KundeID, Provision des Vertreters
--                          @VertreterID und Preislisteneintrag der Preisliste @PreislisteID, gültig am @Datum
-- @FetchDirection: 'Next'/'Following' der nächste, 'Previous' der vorige Artikel; sonst genau dieser (gelöschte
-- Artikel werden übersprungen).
-- Ergebnismengen: Artikel, Artikelstaffelpreise, Artikelzusatzdaten, Artikelbatchnummer, Einkaufspreise,
-- Lieferanten (je Einkaufspreis eine Adresse, gleiche Reihenfolge), Preislisten, FremdSprachen, Mengen;
-- bei 'Einkauf' zusätzlich Einkaufskondition und Einkaufspreis, bei 'Verkauf' Verkaufskondition,
-- Vertreterprovision und Preisliste.
DECLARE @ID uniqueidentifier
DECLARE @Warengruppe uniqueidentifier
DECLARE @Leer uniqueidentifier
SET @Leer = CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)

IF @Suchart = 'Nummer' AND (@FetchDirection = 'Next' OR @FetchDirection = 'Following')
	SET @ID = (SELECT TOP 1 ID FROM $ARTIKEL$ WHERE Artikelnummer > @Artikelnummer AND (Gelöscht = 0 OR Gelöscht IS NULL) ORDER BY Artikelnummer)
IF @Suchart = 'Nummer' AND @FetchDirection = 'Previous'
	SET @ID = (SELECT TOP 1 ID FROM $ARTIKEL$ WHERE Artikelnummer < @Artikelnummer AND (Gelöscht = 0 OR Gelöscht IS NULL) ORDER BY Artikelnummer DESC)
IF @Suchart = 'Nummer' AND @FetchDirection <> 'Next' AND @FetchDirection <> 'Following' AND @FetchDirection <> 'Previous'
	SET @ID = (SELECT TOP 1 ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer AND (Gelöscht = 0 OR Gelöscht IS NULL))

IF @Suchart = 'Artikelcode' AND (@FetchDirection = 'Next' OR @FetchDirection = 'Following')
	SET @ID = (SELECT TOP 1 ID FROM $ARTIKEL$ WHERE Artikelcode > @Artikelcode AND (Gelöscht = 0 OR Gelöscht IS NULL) ORDER BY Artikelcode, Artikelnummer)
IF @Suchart = 'Artikelcode' AND @FetchDirection = 'Previous'
	SET @ID = (SELECT TOP 1 ID FROM $ARTIKEL$ WHERE Artikelcode < @Artikelcode AND (Gelöscht = 0 OR Gelöscht IS NULL) ORDER BY Artikelcode DESC, Artikelnummer DESC)
IF @Suchart = 'Artikelcode' AND @FetchDirection <> 'Next' AND @FetchDirection <> 'Following' AND @FetchDirection <> 'Previous'
	SET @ID = (SELECT TOP 1 ID FROM $ARTIKEL$ WHERE Artikelcode = @Artikelcode AND (Gelöscht = 0 OR Gelöscht IS NULL) ORDER BY Artikelnummer)

IF @Suchart = 'EAN'
BEGIN
	SET @ID = (SELECT TOP 1 a.ID FROM $ARTIKEL$ a JOIN $ARTIKELZUSATZDATEN$ z ON z.ArtikelID = a.ID
		WHERE z.EAN_Nummer = @EAN AND (a.Gelöscht = 0 OR a.Gelöscht IS NULL) ORDER BY a.Artikelnummer)
	IF @ID IS NULL
		SET @ID = (SELECT TOP 1 a.ID FROM $ARTIKEL$ a JOIN $EINKAUFSPREISE$ e ON e.ArtikelID = a.ID
			WHERE e.EAN_Nummer = @EAN AND (a.Gelöscht = 0 OR a.Gelöscht IS NULL) ORDER BY a.Artikelnummer)
END

IF @Suchart = 'ID' OR @Suchart = 'Einkauf' OR @Suchart = 'Verkauf'
	SET @ID = @ArtikelID

SELECT @Warengruppe = Warengruppe FROM $ARTIKEL$ WHERE ID = @ID

SELECT * FROM $ARTIKEL$ WHERE ID = @ID
SELECT * FROM $ARTIKELSTAFFELPREIS$ WHERE ArtikelID = @ID
SELECT * FROM $ARTIKELZUSATZDATEN$ WHERE ArtikelID = @ID
SELECT * FROM $ARTIKELBATCHNUMMER$ WHERE ArtikelID = @ID ORDER BY ErstelltAm DESC
SELECT e.* FROM $EINKAUFSPREISE$ e LEFT JOIN $ADRESSEN$ a ON a.ID = e.Lieferant
	WHERE e.ArtikelID = @ID ORDER BY ISNULL(a.Nummer, 0), e.ID
SELECT e.Lieferant AS ID, ISNULL(a.Nummer, 0) AS Nummer, ISNULL(a.MatchCode, '') AS MatchCode,
	ISNULL(a.Adressgruppe, '') AS Adressgruppe, ISNULL(a.Adressart, '') AS Adressart, ISNULL(a.Anrede, '') AS Anrede,
	ISNULL(a.Titel, '') AS Titel, ISNULL(a.PersönlicheAnrede, '') AS PersönlicheAnrede, ISNULL(a.Zuname, '') AS Zuname,
	ISNULL(a.Vorname, '') AS Vorname, ISNULL(a.Name2, '') AS Name2, ISNULL(a.Name3, '') AS Name3, ISNULL(a.Land, '') AS Land,
	ISNULL(a.PLZ, '') AS PLZ, ISNULL(a.Ort, '') AS Ort, ISNULL(a.Strasse, '') AS Strasse, ISNULL(a.Telefon, '') AS Telefon,
	ISNULL(a.Telefon2, '') AS Telefon2, ISNULL(a.Mobiltelefon, '') AS Mobiltelefon,
	CASE WHEN a.Gelöscht = 1 THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS Gelöscht,
	ISNULL(a.FAX, '') AS Fax, ISNULL(a.eMail, '') AS eMail, ISNULL(a.Homepage, '') AS Homepage
	FROM $EINKAUFSPREISE$ e LEFT JOIN $ADRESSEN$ a ON a.ID = e.Lieferant
	WHERE e.ArtikelID = @ID ORDER BY ISNULL(a.Nummer, 0), e.ID
SELECT * FROM $PREISLISTEN$ WHERE ArtikelID = @ID ORDER BY GueltigAb
SELECT * FROM $ARTIKELFREMDSPRACHE$ WHERE ArtikelID = @ID
SELECT
	ISNULL((SELECT SUM(Bestand) FROM $LAGERMENGEN$ WHERE ArtikelID = @ID), 0) AS Bestand,
	ISNULL((SELECT SUM(Rückstandsmenge) FROM $AUFTRAGSPOSITIONEN$ WHERE ArtikelID = @ID), 0) AS Rückstandsmenge_Menge,
	ISNULL((SELECT SUM(Rückstandsmenge) FROM $BESTELLPOSITIONEN$ WHERE ArtikelID = @ID), 0) AS InBest_Menge,
	CASE WHEN @LagerabbuchungBeiLSDruck = 1 THEN CAST(0 AS float)
		ELSE ISNULL((SELECT SUM(Liefermenge) FROM $AUFTRAGSPOSITIONEN$ WHERE ArtikelID = @ID), 0) END AS Gelieferte_Menge,
	ISNULL((SELECT SUM(Bestellmenge) FROM $BESTELLPOSITIONEN$ WHERE ArtikelID = @ID), 0) AS Bestellmenge

IF @Suchart = 'Einkauf'
BEGIN
	SELECT TOP 1 k.* FROM $EINKAUFSKONDITIONEN$ k
		WHERE k.LieferantID = @LieferantID
		AND (k.ArtikelID = @ID OR (ISNULL(k.ArtikelID, @Leer) = @Leer AND (ISNULL(k.WarengruppeID, @Leer) = @Leer OR k.WarengruppeID = @Warengruppe)))
		AND (ISNULL(k.PreislisteID, @Leer) = @Leer OR k.PreislisteID = @PreislisteID)
		AND (k.GültigVon IS NULL OR k.GültigVon <= @Datum) AND (k.GültigBis IS NULL OR k.GültigBis >= @Datum)
		ORDER BY CASE WHEN k.ArtikelID = @ID THEN 0 WHEN k.WarengruppeID = @Warengruppe THEN 1 ELSE 2 END,
			CASE WHEN k.PreislisteID = @PreislisteID THEN 0 ELSE 1 END
	SELECT TOP 1 e.* FROM $EINKAUFSPREISE$ e
		WHERE e.ArtikelID = @ID AND ISNULL(e.Lieferant, @Leer) = @LieferantID
		ORDER BY e.Datum DESC
END

IF @Suchart = 'Verkauf'
BEGIN
	SELECT TOP 1 k.* FROM $VERKAUFSKONDITIONEN$ k
		WHERE k.KundeID = @KundeID
		AND (k.ArtikelID = @ID OR (ISNULL(k.ArtikelID, @Leer) = @Leer AND (ISNULL(k.WarengruppeID, @Leer) = @Leer OR k.WarengruppeID = @Warengruppe)))
		AND (ISNULL(k.PreislisteID, @Leer) = @Leer OR k.PreislisteID = @PreislisteID)
		AND (k.GültigVon IS NULL OR k.GültigVon <= @Datum) AND (k.GültigBis IS NULL OR k.GültigBis >= @Datum)
		ORDER BY CASE WHEN k.ArtikelID = @ID THEN 0 WHEN k.WarengruppeID = @Warengruppe THEN 1 ELSE 2 END,
			CASE WHEN k.PreislisteID = @PreislisteID THEN 0 ELSE 1 END
	SELECT TOP 1 v.* FROM $VERTRETERPROVISIONEN$ v
		WHERE v.VertreterID = @VertreterID
		AND (ISNULL(v.KundeID, @Leer) = @Leer OR v.KundeID = @KundeID)
		AND (v.ArtikelID = @ID OR (ISNULL(v.ArtikelID, @Leer) = @Leer AND (ISNULL(v.WarengruppeID, @Leer) = @Leer OR v.WarengruppeID = @Warengruppe)))
		AND (ISNULL(v.PreislisteID, @Leer) = @Leer OR v.PreislisteID = @PreislisteID)
		AND (v.GültigVon IS NULL OR v.GültigVon <= @Datum) AND (v.GültigBis IS NULL OR v.GültigBis >= @Datum)
		ORDER BY CASE WHEN v.KundeID = @KundeID THEN 0 ELSE 1 END,
			CASE WHEN v.ArtikelID = @ID THEN 0 WHEN v.WarengruppeID = @Warengruppe THEN 1 ELSE 2 END
	SELECT TOP 1 p.* FROM $PREISLISTEN$ p
		WHERE p.ArtikelID = @ID AND p.Preisliste = @PreislisteID AND (p.GueltigAb IS NULL OR p.GueltigAb <= @Datum)
		ORDER BY ISNULL(p.GueltigAb, CAST('19000101' AS datetime)) DESC
END
