-- Import eines Preislisteneintrags. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @ArtikelnummerID uniqueidentifier
DECLARE @PreislisteID uniqueidentifier
DECLARE @VerrechnungsmengeEinheitID uniqueidentifier

SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @ArtikelnummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @PreislisteID = ID FROM $KONSTANTEN$ WHERE Kennung = 'PREISLISTE' AND Nummer = @Preisliste
IF @Preisliste <> 0 AND @PreislisteID IS NULL
BEGIN
	SELECT -2
	RETURN
END
SELECT @VerrechnungsmengeEinheitID = ID FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = @VerrechnungsmengeEinheit
IF @VerrechnungsmengeEinheit <> 0 AND @VerrechnungsmengeEinheitID IS NULL
BEGIN
	SELECT -3
	RETURN
END
IF EXISTS (SELECT ID FROM $PREISLISTEN$ WHERE ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000') AND ISNULL(Preisliste, '00000000-0000-0000-0000-000000000000') = ISNULL(@PreislisteID, '00000000-0000-0000-0000-000000000000') AND GueltigAb = @GueltigAb)
BEGIN
	SELECT -4
	RETURN
END

INSERT INTO $PREISLISTEN$ (ID, ArtikelID, Preisliste, GueltigAb, Verrechnungsmenge, VerrechnungsmengeEinheit, Verkaufspreis)
VALUES (NEWID(), @ArtikelnummerID, @PreislisteID, @GueltigAb, @Verrechnungsmenge, @VerrechnungsmengeEinheitID, @Verkaufspreis)
SELECT 0
