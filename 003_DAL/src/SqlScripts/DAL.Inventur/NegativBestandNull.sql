-- ML-Soft: Minusbestände auf NULL stellen (DAL.Inventur.DBAL.NegativBestandNullCommand.Start).
-- Jede negative Lagermenge ($LAGERMENGEN$) im Bereich wird mit einer Lagerbewegung "Korrektur Lagerbestand"
-- (Lagerbewegungsart 51) zum Stichtag ausgeglichen und auf 0 gesetzt; die Inventursätze des Stichtags zu diesen
-- Lagermengen bekommen den Bestand 0 (eine negative Inventurmenge ebenfalls 0) und das Datum @Datum.
-- Bereich: @LagerVon/@LagerBis (Nummer der Lagerkonstante), @WarengruppeVon/@WarengruppeBis (Nummer der Warengruppe),
-- @LagerplatzVon/@LagerplatzBis (Lagerplatz des Artikels), @ArtikelnummerVon/@ArtikelnummerBis (DB-Format);
-- @Stichtag; @Datum (heute)
-- Ergebnis: die Zahl der auf 0 gestellten Lagermengen
DECLARE @Korrektur uniqueidentifier
DECLARE @Leer uniqueidentifier
DECLARE @Anzahl int
SET @Leer = CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)
SET @Korrektur = ISNULL((SELECT TOP 1 k.ID FROM $KONSTANTEN$ k WHERE k.Kennung = 'LAGERBEW' AND k.Nummer = 51), @Leer)

SET @Anzahl = (SELECT COUNT(*) FROM $LAGERMENGEN$ m
	JOIN $ARTIKEL$ a ON a.ID = m.ArtikelID
	JOIN $KONSTANTEN$ lg ON lg.Kennung = 'LAGERNR' AND lg.Nummer = m.Lagernummer
	LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe
	WHERE m.Bestand < 0
	AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
	AND ISNULL(wg.Nummer, 0) >= @WarengruppeVon AND ISNULL(wg.Nummer, 0) <= @WarengruppeBis
	AND ISNULL(a.Lagerplatz, '') >= @LagerplatzVon AND ISNULL(a.Lagerplatz, '') <= @LagerplatzBis
	AND a.Artikelnummer >= @ArtikelnummerVon AND a.Artikelnummer <= @ArtikelnummerBis)

INSERT INTO $LAGERBEWEGUNGEN$ (ID, Satzart, Datum, Lager, Lagerplatz, LieferantID, Auftragsnummer, Warengruppe, ArtikelID,
	Artikelnummer, ArtikelBezeichnung, Teilenummer, Menge, EK_Preis, [Währungskurs], VerrechnungsmengeEinheit, Verrechnungsmenge,
	EK_Faktor, Nachschlag, Zuschlag, VK_Preis, ES_Preis, Konditionenrabatt, Sonderrabatt, Wareneinkaufskonto, Kundenauftrag,
	ZusatzID, Auftragsart, ProduktionsID, Belegnummer, VerwaltungsID, DKZ)
SELECT NEWID(), @Korrektur, @Stichtag, lg.ID, ISNULL(a.Lagerplatz, ''), @Leer, 0, a.Warengruppe, a.ID,
	a.Artikelnummer, LEFT(ISNULL(a.Bezeichnung, ''), 1000), ISNULL(a.Teilenummer, ''), 0 - m.Bestand, 0, '', a.VerrechnungsmengeEinheit, 1,
	0, 0, 0, 0, ISNULL(a.Einstandspreis, 0), 0, 0, 0, 0,
	'', @Leer, ISNULL(m.ProduktionsID, ''), 0, @Leer, 0
FROM $LAGERMENGEN$ m
JOIN $ARTIKEL$ a ON a.ID = m.ArtikelID
JOIN $KONSTANTEN$ lg ON lg.Kennung = 'LAGERNR' AND lg.Nummer = m.Lagernummer
LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe
WHERE m.Bestand < 0
	AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
	AND ISNULL(wg.Nummer, 0) >= @WarengruppeVon AND ISNULL(wg.Nummer, 0) <= @WarengruppeBis
	AND ISNULL(a.Lagerplatz, '') >= @LagerplatzVon AND ISNULL(a.Lagerplatz, '') <= @LagerplatzBis
	AND a.Artikelnummer >= @ArtikelnummerVon AND a.Artikelnummer <= @ArtikelnummerBis

UPDATE $INVENTUR$ SET Bestand = 0, Datum = @Datum,
	Inventurbestand = CASE WHEN Inventurbestand < 0 THEN 0 ELSE Inventurbestand END
WHERE Stichtag = @Stichtag AND Bestand < 0
	AND ID IN (SELECT i.ID FROM $INVENTUR$ i
		JOIN $KONSTANTEN$ lg ON lg.ID = i.LagerID
		JOIN $LAGERMENGEN$ m ON m.ArtikelID = i.ArtikelID AND m.Lagernummer = lg.Nummer AND ISNULL(m.ProduktionsID, '') = ISNULL(i.ProduktionsID, '')
		JOIN $ARTIKEL$ a ON a.ID = m.ArtikelID
		LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe
		WHERE m.Bestand < 0
		AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
		AND ISNULL(wg.Nummer, 0) >= @WarengruppeVon AND ISNULL(wg.Nummer, 0) <= @WarengruppeBis
		AND ISNULL(a.Lagerplatz, '') >= @LagerplatzVon AND ISNULL(a.Lagerplatz, '') <= @LagerplatzBis
		AND a.Artikelnummer >= @ArtikelnummerVon AND a.Artikelnummer <= @ArtikelnummerBis)

UPDATE $LAGERMENGEN$ SET Bestand = 0
WHERE Bestand < 0
	AND ID IN (SELECT m.ID FROM $LAGERMENGEN$ m
		JOIN $ARTIKEL$ a ON a.ID = m.ArtikelID
		JOIN $KONSTANTEN$ lg ON lg.Kennung = 'LAGERNR' AND lg.Nummer = m.Lagernummer
		LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe
		WHERE lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
		AND ISNULL(wg.Nummer, 0) >= @WarengruppeVon AND ISNULL(wg.Nummer, 0) <= @WarengruppeBis
		AND ISNULL(a.Lagerplatz, '') >= @LagerplatzVon AND ISNULL(a.Lagerplatz, '') <= @LagerplatzBis
		AND a.Artikelnummer >= @ArtikelnummerVon AND a.Artikelnummer <= @ArtikelnummerBis)

SELECT @Anzahl
