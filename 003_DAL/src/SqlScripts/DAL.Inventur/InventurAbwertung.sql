-- ML-Soft: Abwertung und Bemerkung für die Inventursätze eines Bereichs setzen
-- (DAL.Inventur.DBAL.InventurAbwertungSQLCommand).
-- @Abwertung: Abwertung in Prozent; @Bemerkung: Bemerkung (höchstens 20 Zeichen)
-- Bereich: @LagerVon/@LagerBis (Nummer der Lagerkonstante), @WarengruppeVon/@WarengruppeBis (Nummer der Warengruppe),
-- @LagerplatzVon/@LagerplatzBis, @ArtikelnummerVon/@ArtikelnummerBis (DB-Format); @InventurStichtag
UPDATE $INVENTUR$ SET Abwertung = @Abwertung, Bemerkung = LEFT(@Bemerkung, 20)
WHERE Stichtag = @InventurStichtag
	AND LagerID IN (SELECT ID FROM $KONSTANTEN$ WHERE Nummer >= @LagerVon AND Nummer <= @LagerBis)
	AND Warengruppe >= @WarengruppeVon AND Warengruppe <= @WarengruppeBis
	AND Lagerplatz >= @LagerplatzVon AND Lagerplatz <= @LagerplatzBis
	AND Artikelnummer >= @ArtikelnummerVon AND Artikelnummer <= @ArtikelnummerBis
