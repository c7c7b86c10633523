-- Import einer Rechnungsanschrift. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @KundennummerID uniqueidentifier
DECLARE @AnschriftnummerID uniqueidentifier

SELECT @KundennummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Kundennummer
IF @KundennummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @AnschriftnummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Anschriftnummer
IF @Anschriftnummer <> 0 AND @AnschriftnummerID IS NULL
BEGIN
	SELECT -2
	RETURN
END
IF EXISTS (SELECT ID FROM $RECHNUNGSANSCHRIFTEN$ WHERE ISNULL(KundenID, '00000000-0000-0000-0000-000000000000') = ISNULL(@KundennummerID, '00000000-0000-0000-0000-000000000000') AND ISNULL(AnschriftID, '00000000-0000-0000-0000-000000000000') = ISNULL(@AnschriftnummerID, '00000000-0000-0000-0000-000000000000') AND Zuname = @Zuname AND Strasse = @Strasse AND Ort = @Ort)
BEGIN
	SELECT -3
	RETURN
END

INSERT INTO $RECHNUNGSANSCHRIFTEN$ (ID, KundenID, AnschriftID, Anrede, Zuname, Vorname, Name2, Name3, Strasse, Land, PLZ, Ort, UID_NR)
VALUES (NEWID(), @KundennummerID, @AnschriftnummerID, @Anrede, @Zuname, @Vorname, @Name2, @Name3, @Strasse, @Land, @PLZ, @Ort, @UID_Nr)
SELECT 0
