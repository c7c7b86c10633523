-- Import der Stücklängen eines Artikels. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @ArtikelnummerID uniqueidentifier

SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @ArtikelnummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
IF EXISTS (SELECT ID FROM $STÜCKLÄNGEN$ WHERE ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000') AND Nummer = @Nummer)
BEGIN
	SELECT -2
	RETURN
END

INSERT INTO $STÜCKLÄNGEN$ (ID, ArtikelID, Bezeichnung, Nummer, Stueck1, Menge1, Stueck2, Menge2, Stueck3, Menge3, Stueck4, Menge4, Stueck5, Menge5, Stueck6, Menge6, Stueck7, Menge7, Stueck8, Menge8, Stueck9, Menge9, Stueck10, Menge10, Stueck11, Menge11, Stueck12, Menge12, Stueck13, Menge13, Stueck14, Menge14, Stueck15, Menge15, Gewicht)
VALUES (NEWID(), @ArtikelnummerID, @Bezeichnung, @Nummer, @Stueck1, @Menge1, @Stueck2, @Menge2, @Stueck3, @Menge3, @Stueck4, @Menge4, @Stueck5, @Menge5, @Stueck6, @Menge6, @Stueck7, @Menge7, @Stueck8, @Menge8, @Stueck9, @Menge9, @Stueck10, @Menge10, @Stueck11, @Menge11, @Stueck12, @Menge12, @Stueck13, @Menge13, @Stueck14, @Menge14, @Stueck15, @Menge15, @Gewicht)
SELECT 0
