-- Import einer Batchnummer eines Artikels. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @ArtikelnummerID uniqueidentifier

SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @ArtikelnummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
IF EXISTS (SELECT ID FROM $ARTIKELBATCHNUMMER$ WHERE ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000') AND Batchnummer = @Batchnummer)
BEGIN
	SELECT -2
	RETURN
END

INSERT INTO $ARTIKELBATCHNUMMER$ (ID, ArtikelID, Batchnummer, MatchCode, Bezeichnung, ErstelltAm, Artikelnummer)
VALUES (NEWID(), @ArtikelnummerID, @Batchnummer, @MatchCode, @Bezeichnung, @ErstelltAm, @Artikelnummer)
SELECT 0
