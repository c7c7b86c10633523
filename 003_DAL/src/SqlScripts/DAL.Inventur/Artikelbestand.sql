-- ML-Soft: die Inventur eines Stichtags anlegen (DAL.Inventur.DBAL.ArtikelbestandCommand.Save).
-- Für jede Lagermenge ($LAGERMENGEN$: Artikel, Lager, Produktions-ID) im Bereich entsteht ein Inventursatz mit dem
-- Bestand am Stichtag (Lagermenge abzüglich der Lagerbewegungen nach dem Stichtag) und dem Einstandspreis des
-- Artikels; die Inventurmenge ist zunächst der Bestand, der Inventurpreis der Einstandspreis.
-- @NurBewegteArtikel = 0: zusätzlich jeder Artikel ohne Lagermenge in seinem Lager (ohne Lager: das Lager mit der
-- kleinsten Nummer) mit Bestand 0.
-- Sätze, die es für den Stichtag schon gibt (Artikel, Lager, Produktions-ID), bleiben, wie sie sind.
-- Bereich: @LagerVon/@LagerBis (Nummer der Lagerkonstante), @WarengruppeVon/@WarengruppeBis (Nummer der Warengruppe),
-- @LagerplatzVon/@LagerplatzBis, @ArtikelnummerVon/@ArtikelnummerBis (DB-Format); @Stichtag; @Datum (heute)
-- Ergebnis: die Zahl der angelegten Inventursätze
DECLARE @Anzahl int
SET @Anzahl = (SELECT COUNT(*) FROM $INVENTUR$ WHERE Stichtag = @Stichtag)

INSERT INTO $INVENTUR$ (ID, ArtikelID, LagerID, Warengruppe, Artikelnummer, MatchCode, Teilenummer, Bezeichnung, Lagerplatz,
	Stichtag, Datum, Bestand, Einstandspreis, Inventurbestand, InventurPreis, Abwertung, Bemerkung, ProduktionsID)
SELECT NEWID(), a.ID, lg.ID, ISNULL(wg.Nummer, 0), a.Artikelnummer, ISNULL(a.MatchCode, ''), ISNULL(a.Teilenummer, ''),
	LEFT(ISNULL(a.Bezeichnung, ''), 1000), ISNULL(a.Lagerplatz, ''), @Stichtag, @Datum,
	ISNULL(m.Bestand, 0) - ISNULL((SELECT SUM(b.Menge) FROM $LAGERBEWEGUNGEN$ b
		WHERE b.ArtikelID = m.ArtikelID AND b.Lager = lg.ID AND ISNULL(b.ProduktionsID, '') = ISNULL(m.ProduktionsID, '')
		AND CAST(b.Datum AS date) > @Stichtag), 0),
	ISNULL(a.Einstandspreis, 0),
	ISNULL(m.Bestand, 0) - ISNULL((SELECT SUM(b.Menge) FROM $LAGERBEWEGUNGEN$ b
		WHERE b.ArtikelID = m.ArtikelID AND b.Lager = lg.ID AND ISNULL(b.ProduktionsID, '') = ISNULL(m.ProduktionsID, '')
		AND CAST(b.Datum AS date) > @Stichtag), 0),
	ISNULL(a.Einstandspreis, 0), 0, '', ISNULL(m.ProduktionsID, '')
FROM $LAGERMENGEN$ m
JOIN $ARTIKEL$ a ON a.ID = m.ArtikelID
JOIN $KONSTANTEN$ lg ON lg.Kennung = 'LAGERNR' AND lg.Nummer = m.Lagernummer
LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe
WHERE (a.Gelöscht = 0 OR a.Gelöscht IS NULL)
	AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
	AND ISNULL(wg.Nummer, 0) >= @WarengruppeVon AND ISNULL(wg.Nummer, 0) <= @WarengruppeBis
	AND ISNULL(a.Lagerplatz, '') >= @LagerplatzVon AND ISNULL(a.Lagerplatz, '') <= @LagerplatzBis
	AND a.Artikelnummer >= @ArtikelnummerVon AND a.Artikelnummer <= @ArtikelnummerBis
	AND NOT EXISTS (SELECT x.ID FROM $INVENTUR$ x WHERE x.Stichtag = @Stichtag AND x.ArtikelID = a.ID AND x.LagerID = lg.ID
		AND ISNULL(x.ProduktionsID, '') = ISNULL(m.ProduktionsID, ''))

IF @NurBewegteArtikel = 0
BEGIN
	INSERT INTO $INVENTUR$ (ID, ArtikelID, LagerID, Warengruppe, Artikelnummer, MatchCode, Teilenummer, Bezeichnung, Lagerplatz,
		Stichtag, Datum, Bestand, Einstandspreis, Inventurbestand, InventurPreis, Abwertung, Bemerkung, ProduktionsID)
	SELECT NEWID(), a.ID, lg.ID, ISNULL(wg.Nummer, 0), a.Artikelnummer, ISNULL(a.MatchCode, ''), ISNULL(a.Teilenummer, ''),
		LEFT(ISNULL(a.Bezeichnung, ''), 1000), ISNULL(a.Lagerplatz, ''), @Stichtag, @Datum,
		0, ISNULL(a.Einstandspreis, 0), 0, ISNULL(a.Einstandspreis, 0), 0, '', ''
	FROM $ARTIKEL$ a
	JOIN $KONSTANTEN$ lg ON lg.Kennung = 'LAGERNR' AND (lg.ID = a.Lager
		OR (a.Lager IS NULL AND lg.Nummer = (SELECT MIN(k.Nummer) FROM $KONSTANTEN$ k WHERE k.Kennung = 'LAGERNR')))
	LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe
	WHERE (a.Gelöscht = 0 OR a.Gelöscht IS NULL)
		AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
		AND ISNULL(wg.Nummer, 0) >= @WarengruppeVon AND ISNULL(wg.Nummer, 0) <= @WarengruppeBis
		AND ISNULL(a.Lagerplatz, '') >= @LagerplatzVon AND ISNULL(a.Lagerplatz, '') <= @LagerplatzBis
		AND a.Artikelnummer >= @ArtikelnummerVon AND a.Artikelnummer <= @ArtikelnummerBis
		AND NOT EXISTS (SELECT m.ID FROM $LAGERMENGEN$ m WHERE m.ArtikelID = a.ID AND m.Lagernummer = lg.Nummer)
		AND NOT EXISTS (SELECT x.ID FROM $INVENTUR$ x WHERE x.Stichtag = @Stichtag AND x.ArtikelID = a.ID AND x.LagerID = lg.ID
			AND ISNULL(x.ProduktionsID, '') = '')
END

SELECT (SELECT COUNT(*) FROM $INVENTUR$ WHERE Stichtag = @Stichtag) - @Anzahl
