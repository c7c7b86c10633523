-- Import einer Lagermenge. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @ArtikelnummerID uniqueidentifier
DECLARE @LagerID uniqueidentifier

SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @ArtikelnummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @LagerID = ID FROM $KONSTANTEN$ WHERE Kennung = 'LAGERNR' AND Nummer = @Lager
IF @Lager <> 0 AND @LagerID IS NULL
BEGIN
	SELECT -2
	RETURN
END
IF EXISTS (SELECT ID FROM $LAGERMENGEN$ WHERE ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000') AND Lagernummer = @Lager AND ISNULL(ProduktionsID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ProduktionsID, '00000000-0000-0000-0000-000000000000'))
BEGIN
	SELECT -3
	RETURN
END

INSERT INTO $LAGERMENGEN$ (ID, ArtikelID, Bestand, ProduktionsID, Lagernummer)
VALUES (NEWID(), @ArtikelnummerID, @Bestand, @ProduktionsID, @Lager)
SELECT 0
