-- ML-Soft: einen Inventursatz lesen (DAL.Inventur.DBAL.InventurDataAdapter).
-- @InventurID: der Inventursatz; @ArtikelID und @FetchDirection werden übergeben, aber nicht gebraucht
-- (ein Inventursatz wird nur über seine ID gelesen).
-- Ergebnismengen: Inventur (der Satz, Lager als Nummer der Lagerkonstante), Artikel (der Artikel des Satzes).
SELECT i.ID, i.ArtikelID, i.LagerID, ISNULL(lg.Nummer, 0) AS Lager, ISNULL(i.Warengruppe, 0) AS Warengruppe,
	ISNULL(i.Artikelnummer, '') AS Artikelnummer, ISNULL(i.MatchCode, '') AS MatchCode, ISNULL(i.Teilenummer, '') AS Teilenummer,
	ISNULL(i.Bezeichnung, '') AS Bezeichnung, ISNULL(i.Lagerplatz, '') AS Lagerplatz, i.Stichtag,
	ISNULL(i.Datum, i.Stichtag) AS Datum, ISNULL(i.Bestand, 0) AS Bestand, ISNULL(i.Einstandspreis, 0) AS Einstandspreis,
	ISNULL(i.Inventurbestand, 0) AS Inventurbestand, ISNULL(i.InventurPreis, 0) AS InventurPreis,
	ISNULL(i.Abwertung, 0) AS Abwertung, ISNULL(i.Bemerkung, '') AS Bemerkung, ISNULL(i.ProduktionsID, '') AS ProduktionsID
FROM $INVENTUR$ i
LEFT JOIN $KONSTANTEN$ lg ON lg.ID = i.LagerID
WHERE i.ID = @InventurID

SELECT a.* FROM $ARTIKEL$ a
WHERE a.ID = (SELECT ArtikelID FROM $INVENTUR$ WHERE ID = @InventurID)
