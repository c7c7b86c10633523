-- ML-Soft: die Inventursätze eines Stichtags für die Inventurliste und den Artikelbestand
-- (DAL.Inventur.DBAL.InventurlisteSQLCommand hängt ORDER BY an). Die Spalten in der Reihenfolge, in der
-- InventurItemView(IDataReader) sie liest (Lager: Nummer der Lagerkonstante); ein leeres Feld zählt als '' oder 0.
-- Nur Sätze, deren Differenzwert (Inventurwert - Wert alt) dem Betrag nach mindestens @Differenzwert ist.
-- Bereich: @LagerVon/@LagerBis (Nummer der Lagerkonstante), @WarengruppeVon/@WarengruppeBis (Nummer der Warengruppe),
-- @LagerplatzVon/@LagerplatzBis, @ArtikelnummerVon/@ArtikelnummerBis (DB-Format); @InventurStichtag
SELECT i.ID, ISNULL(i.Artikelnummer, '') AS Artikelnummer, ISNULL(i.MatchCode, '') AS MatchCode,
	ISNULL(i.Lagerplatz, '') AS Lagerplatz, lg.Nummer AS Lager, ISNULL(i.Bezeichnung, '') AS Bezeichnung,
	ISNULL(i.Warengruppe, 0) AS Warengruppe, ISNULL(i.Bestand, 0) AS Bestand, ISNULL(i.Einstandspreis, 0) AS Einstandspreis,
	ISNULL(i.Inventurbestand, 0) AS Inventurbestand, ISNULL(i.InventurPreis, 0) AS InventurPreis,
	ISNULL(i.Abwertung, 0) AS Abwertung, ISNULL(i.Bemerkung, '') AS Bemerkung, ISNULL(i.ProduktionsID, '') AS ProduktionsID
FROM $INVENTUR$ i
JOIN $KONSTANTEN$ lg ON i.LagerID = lg.ID
WHERE i.Stichtag = @InventurStichtag
	AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
	AND ISNULL(i.Warengruppe, 0) >= @WarengruppeVon AND ISNULL(i.Warengruppe, 0) <= @WarengruppeBis
	AND ISNULL(i.Lagerplatz, '') >= @LagerplatzVon AND ISNULL(i.Lagerplatz, '') <= @LagerplatzBis
	AND i.Artikelnummer >= @ArtikelnummerVon AND i.Artikelnummer <= @ArtikelnummerBis
	AND ABS(ISNULL(i.Inventurbestand, 0) * ISNULL(i.InventurPreis, 0) - ISNULL(i.Bestand, 0) * ISNULL(i.Einstandspreis, 0)) >= @Differenzwert
