-- Import der Staffelpreise eines Artikels. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @ArtikelnummerID uniqueidentifier

SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @ArtikelnummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
IF EXISTS (SELECT ID FROM $ARTIKELSTAFFELPREIS$ WHERE ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000'))
BEGIN
	SELECT -2
	RETURN
END

INSERT INTO $ARTIKELSTAFFELPREIS$ (ID, ArtikelID, Ab_Menge1, Preis1, Ab_Menge2, Preis2, Ab_Menge3, Preis3, Ab_Menge4, Preis4, Ab_Menge5, Preis5, Ab_Menge6, Preis6, Ab_Menge7, Preis7, Ab_Menge8, Preis8, Ab_Menge9, Preis9, Ab_Menge10, Preis10)
VALUES (NEWID(), @ArtikelnummerID, @Ab_Menge1, @Preis1, @Ab_Menge2, @Preis2, @Ab_Menge3, @Preis3, @Ab_Menge4, @Preis4, @Ab_Menge5, @Preis5, @Ab_Menge6, @Preis6, @Ab_Menge7, @Preis7, @Ab_Menge8, @Preis8, @Ab_Menge9, @Preis9, @Ab_Menge10, @Preis10)
SELECT 0
