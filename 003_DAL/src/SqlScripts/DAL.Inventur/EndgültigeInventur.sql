-- ML-Soft: die endgültige Inventur buchen (DAL.Inventur.DBAL.EndgültigeInventurSQLCommand, beim Druck der endgültigen
-- Inventurliste). Gebucht werden die Inventursätze des Stichtags im Bereich, deren Inventurmenge vom Bestand abweicht und
-- deren Differenzwert (Inventurwert - Wert alt) dem Betrag nach mindestens @Differenzwert ist (wie auf der Liste):
-- je Satz eine Lagerbewegung "Inventurdifferenz" (Lagerbewegungsart 60) über die Differenzmenge zum Stichtag, die
-- Lagermenge (Artikel, Lager, Produktions-ID; fehlt sie, wird sie angelegt) um die Differenzmenge berichtigt;
-- danach gilt die Inventurmenge als Bestand und der Inventurpreis als Einstandspreis des Satzes, so dass ein
-- zweiter Lauf nichts mehr bucht.
-- Bereich: @LagerVon/@LagerBis (Nummer der Lagerkonstante), @WarengruppeVon/@WarengruppeBis (Nummer der Warengruppe),
-- @LagerplatzVon/@LagerplatzBis, @ArtikelnummerVon/@ArtikelnummerBis (DB-Format); @InventurStichtag; @Differenzwert
DECLARE @Inventurdifferenz uniqueidentifier
DECLARE @Leer uniqueidentifier
SET @Leer = CAST('00000000-0000-0000-0000-000000000000' AS uniqueidentifier)
SET @Inventurdifferenz = ISNULL((SELECT TOP 1 k.ID FROM $KONSTANTEN$ k WHERE k.Kennung = 'LAGERBEW' AND k.Nummer = 60), @Leer)

INSERT INTO $LAGERBEWEGUNGEN$ (ID, Satzart, Datum, Lager, Lagerplatz, LieferantID, Auftragsnummer, Warengruppe, ArtikelID,
	Artikelnummer, ArtikelBezeichnung, Teilenummer, Menge, EK_Preis, [Währungskurs], VerrechnungsmengeEinheit, Verrechnungsmenge,
	EK_Faktor, Nachschlag, Zuschlag, VK_Preis, ES_Preis, Konditionenrabatt, Sonderrabatt, Wareneinkaufskonto, Kundenauftrag,
	ZusatzID, Auftragsart, ProduktionsID, Belegnummer, VerwaltungsID, DKZ)
SELECT NEWID(), @Inventurdifferenz, @InventurStichtag, i.LagerID, i.Lagerplatz, @Leer, 0, a.Warengruppe, i.ArtikelID,
	i.Artikelnummer, LEFT(i.Bezeichnung, 1000), ISNULL(i.Teilenummer, ''), i.Inventurbestand - i.Bestand, i.InventurPreis, '',
	a.VerrechnungsmengeEinheit, 1, 0, 0, 0, 0, i.InventurPreis, 0, 0, 0, 0,
	'', @Leer, ISNULL(i.ProduktionsID, ''), 0, @Leer, 0
FROM $INVENTUR$ i
JOIN $KONSTANTEN$ lg ON i.LagerID = lg.ID
LEFT JOIN $ARTIKEL$ a ON a.ID = i.ArtikelID
WHERE i.Stichtag = @InventurStichtag
	AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
	AND i.Warengruppe >= @WarengruppeVon AND i.Warengruppe <= @WarengruppeBis
	AND i.Lagerplatz >= @LagerplatzVon AND i.Lagerplatz <= @LagerplatzBis
	AND i.Artikelnummer >= @ArtikelnummerVon AND i.Artikelnummer <= @ArtikelnummerBis
	AND i.Inventurbestand <> i.Bestand
	AND ABS(i.Inventurbestand * i.InventurPreis - i.Bestand * i.Einstandspreis) >= @Differenzwert

INSERT INTO $LAGERMENGEN$ (ID, ArtikelID, Lagernummer, ProduktionsID, Bestand)
SELECT NEWID(), i.ArtikelID, lg.Nummer, ISNULL(i.ProduktionsID, ''), 0
FROM $INVENTUR$ i
JOIN $KONSTANTEN$ lg ON i.LagerID = lg.ID
WHERE i.Stichtag = @InventurStichtag
	AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
	AND i.Warengruppe >= @WarengruppeVon AND i.Warengruppe <= @WarengruppeBis
	AND i.Lagerplatz >= @LagerplatzVon AND i.Lagerplatz <= @LagerplatzBis
	AND i.Artikelnummer >= @ArtikelnummerVon AND i.Artikelnummer <= @ArtikelnummerBis
	AND i.Inventurbestand <> i.Bestand
	AND ABS(i.Inventurbestand * i.InventurPreis - i.Bestand * i.Einstandspreis) >= @Differenzwert
	AND NOT EXISTS (SELECT m.ID FROM $LAGERMENGEN$ m WHERE m.ArtikelID = i.ArtikelID AND m.Lagernummer = lg.Nummer
		AND ISNULL(m.ProduktionsID, '') = ISNULL(i.ProduktionsID, ''))

UPDATE [$LAGERMENGEN$] SET Bestand = ISNULL(Bestand, 0) + ISNULL((SELECT SUM(i.Inventurbestand - i.Bestand)
	FROM $INVENTUR$ i
	JOIN $KONSTANTEN$ lg ON i.LagerID = lg.ID
	WHERE i.Stichtag = @InventurStichtag
	AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
	AND i.Warengruppe >= @WarengruppeVon AND i.Warengruppe <= @WarengruppeBis
	AND i.Lagerplatz >= @LagerplatzVon AND i.Lagerplatz <= @LagerplatzBis
	AND i.Artikelnummer >= @ArtikelnummerVon AND i.Artikelnummer <= @ArtikelnummerBis
	AND i.Inventurbestand <> i.Bestand
	AND ABS(i.Inventurbestand * i.InventurPreis - i.Bestand * i.Einstandspreis) >= @Differenzwert
		AND i.ArtikelID = [$LAGERMENGEN$].ArtikelID AND lg.Nummer = [$LAGERMENGEN$].Lagernummer
		AND ISNULL(i.ProduktionsID, '') = ISNULL([$LAGERMENGEN$].ProduktionsID, '')), 0)
WHERE ArtikelID IN (SELECT i.ArtikelID
	FROM $INVENTUR$ i
	JOIN $KONSTANTEN$ lg ON i.LagerID = lg.ID
	WHERE i.Stichtag = @InventurStichtag
	AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
	AND i.Warengruppe >= @WarengruppeVon AND i.Warengruppe <= @WarengruppeBis
	AND i.Lagerplatz >= @LagerplatzVon AND i.Lagerplatz <= @LagerplatzBis
	AND i.Artikelnummer >= @ArtikelnummerVon AND i.Artikelnummer <= @ArtikelnummerBis
	AND i.Inventurbestand <> i.Bestand
	AND ABS(i.Inventurbestand * i.InventurPreis - i.Bestand * i.Einstandspreis) >= @Differenzwert)

UPDATE $INVENTUR$ SET Bestand = Inventurbestand, Einstandspreis = InventurPreis
WHERE ID IN (SELECT i.ID
	FROM $INVENTUR$ i
	JOIN $KONSTANTEN$ lg ON i.LagerID = lg.ID
	WHERE i.Stichtag = @InventurStichtag
	AND lg.Nummer >= @LagerVon AND lg.Nummer <= @LagerBis
	AND i.Warengruppe >= @WarengruppeVon AND i.Warengruppe <= @WarengruppeBis
	AND i.Lagerplatz >= @LagerplatzVon AND i.Lagerplatz <= @LagerplatzBis
	AND i.Artikelnummer >= @ArtikelnummerVon AND i.Artikelnummer <= @ArtikelnummerBis
	AND i.Inventurbestand <> i.Bestand
	AND ABS(i.Inventurbestand * i.InventurPreis - i.Bestand * i.Einstandspreis) >= @Differenzwert)
