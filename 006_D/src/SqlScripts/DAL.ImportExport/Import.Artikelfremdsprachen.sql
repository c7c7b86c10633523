-- Import einer fremdsprachigen Bezeichnung eines Artikels. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @ArtikelnummerID uniqueidentifier
DECLARE @SpracheID uniqueidentifier

SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @ArtikelnummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @SpracheID = ID FROM $KONSTANTEN$ WHERE Kennung = 'SPRACHE' AND Nummer = @Sprache
IF @Sprache <> 0 AND @SpracheID IS NULL
BEGIN
	SELECT -3
	RETURN
END
IF EXISTS (SELECT ID FROM $ARTIKELFREMDSPRACHE$ WHERE ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000') AND ISNULL(Sprache, '00000000-0000-0000-0000-000000000000') = ISNULL(@SpracheID, '00000000-0000-0000-0000-000000000000'))
BEGIN
	SELECT -2
	RETURN
END

INSERT INTO $ARTIKELFREMDSPRACHE$ (ID, ArtikelID, Sprache, Bezeichnung, Verpackungsmengeeinheit, Verrechnungsmengeeinheit)
VALUES (NEWID(), @ArtikelnummerID, @SpracheID, @Bezeichnung, @Verpackungsmengeeinheit, @Verrechnungsmengeeinheit)
SELECT 0
