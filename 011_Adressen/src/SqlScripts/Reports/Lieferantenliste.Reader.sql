-- ML-Soft: die Lieferanten der Lieferantenliste (DAL.Adressen.Reports.DBAL.LieferantenlisteSQLCommand hängt ORDER BY
-- an). Alle nicht gelöschten Adressen in den Bereichen @...VON bis @...BIS, mit den Lieferantendaten. Preisliste,
-- Branche und Lieferantengruppe sind Konstanten, ihr Bereich geht über die Nummer; fehlt sie (oder fehlen die
-- Lieferantendaten), gilt wie in DAL.Stammdaten.Standardwerte die Konstante der Kennung mit der kleinsten Nummer, und
-- gibt es keine, die Nummer 0. Adressart ohne Leerzeichen am Ende; die Texte nach der Sortierung der Datenbank
-- (deutsch); ein leeres Feld zählt als ''.
SELECT adr.Nummer AS Adressnummer, ISNULL(adr.MatchCode, '') AS Matchcode, ISNULL(adr.Zuname, '') AS Zuname,
	ISNULL(adr.Vorname, '') AS Vorname, ISNULL(adr.Strasse, '') AS Strasse, ISNULL(adr.Land, '') AS Land,
	ISNULL(adr.PLZ, '') AS PLZ, ISNULL(adr.Ort, '') AS Ort, ISNULL(adr.Telefon, '') AS Telefon,
	ISNULL(adr.Mobiltelefon, '') AS Mobiltelefon, ISNULL(adr.eMail, '') AS eMail,
	ISNULL(adr.Adressgruppe, '') AS Adressgruppe, ISNULL(adr.Adressart, '') AS Adressart,
	ISNULL(prl.Bezeichnung, '') AS Preisliste, ISNULL(branche.Wert, '') AS Branche, ISNULL(liefgrp.Wert, '') AS Lieferantengruppe
FROM $ADRESSEN$ AS adr
	LEFT OUTER JOIN $LIEFERANTENZUSATZDATEN$ AS ld ON ld.KontaktID = adr.ID
	LEFT OUTER JOIN $KONSTANTEN$ AS prl ON prl.ID = ISNULL(ld.Preisliste,
		(SELECT TOP 1 k.ID FROM $KONSTANTEN$ AS k WHERE k.Kennung = 'PREISLISTE' ORDER BY k.Nummer))
	LEFT OUTER JOIN $KONSTANTEN$ AS branche ON branche.ID = ISNULL(ld.Branche,
		(SELECT TOP 1 k.ID FROM $KONSTANTEN$ AS k WHERE k.Kennung = 'BRANCHE' ORDER BY k.Nummer))
	LEFT OUTER JOIN $KONSTANTEN$ AS liefgrp ON liefgrp.ID = ISNULL(ld.Lieferantengruppe,
		(SELECT TOP 1 k.ID FROM $KONSTANTEN$ AS k WHERE k.Kennung = 'LIEFGRP' ORDER BY k.Nummer))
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
	AND ISNULL(adr.Mobiltelefon, '') BETWEEN @MOBILTELEFONVON AND @MOBILTELEFONBIS
	AND ISNULL(adr.eMail, '') BETWEEN @EMAILVON AND @EMAILBIS
	AND ISNULL(prl.Nummer, 0) BETWEEN @PREISLISTEVON AND @PREISLISTEBIS
	AND ISNULL(branche.Nummer, 0) BETWEEN @BRANCHEVON AND @BRANCHEBIS
	AND ISNULL(liefgrp.Nummer, 0) BETWEEN @LIEFERANTENGRUPPEVON AND @LIEFERANTENGRUPPEBIS
