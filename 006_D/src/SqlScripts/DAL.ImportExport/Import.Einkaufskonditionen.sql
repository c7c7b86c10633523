-- Import einer Einkaufskondition. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @LieferantnummerID uniqueidentifier
DECLARE @PreislisteID uniqueidentifier
DECLARE @WarengruppeID uniqueidentifier
DECLARE @ArtikelnummerID uniqueidentifier

SELECT @LieferantnummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Lieferantnummer
IF @Lieferantnummer <> 0 AND @LieferantnummerID IS NULL
BEGIN
	SELECT -2
	RETURN
END
SELECT @PreislisteID = ID FROM $KONSTANTEN$ WHERE Kennung = 'PREISLISTE' AND Nummer = @Preisliste
IF @Preisliste <> 0 AND @PreislisteID IS NULL
BEGIN
	SELECT -3
	RETURN
END
SELECT @WarengruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'WARENGRP' AND Nummer = @Warengruppe
IF @Warengruppe <> 0 AND @WarengruppeID IS NULL
BEGIN
	SELECT -4
	RETURN
END
SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @Artikelnummer <> '00000000000000000000' AND @ArtikelnummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
IF EXISTS (SELECT ID FROM $EINKAUFSKONDITIONEN$ WHERE ISNULL(LieferantID, '00000000-0000-0000-0000-000000000000') = ISNULL(@LieferantnummerID, '00000000-0000-0000-0000-000000000000') AND ISNULL(PreislisteID, '00000000-0000-0000-0000-000000000000') = ISNULL(@PreislisteID, '00000000-0000-0000-0000-000000000000') AND ISNULL(WarengruppeID, '00000000-0000-0000-0000-000000000000') = ISNULL(@WarengruppeID, '00000000-0000-0000-0000-000000000000') AND ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000') AND [GültigVon] = @GültigVon)
BEGIN
	SELECT -5
	RETURN
END

INSERT INTO $EINKAUFSKONDITIONEN$ (ID, LieferantID, PreislisteID, WarengruppeID, ArtikelID, [GültigVon], [GültigBis], Bis_Menge_1, Bis_Menge_2, Bis_Menge_3, Bis_Menge_4, Bis_Menge_5, Rabatt_1, Rabatt_2, Rabatt_3, Rabatt_4, Rabatt_5, Einkaufspreis_1, Einkaufspreis_2, Einkaufspreis_3, Einkaufspreis_4, Einkaufspreis_5)
VALUES (NEWID(), @LieferantnummerID, @PreislisteID, @WarengruppeID, @ArtikelnummerID, @GültigVon, @GültigBis, @Bis_Menge_1, @Bis_Menge_2, @Bis_Menge_3, @Bis_Menge_4, @Bis_Menge_5, @Rabatt_1, @Rabatt_2, @Rabatt_3, @Rabatt_4, @Rabatt_5, @Einkaufspreis_1, @Einkaufspreis_2, @Einkaufspreis_3, @Einkaufspreis_4, @Einkaufspreis_5)
SELECT 0
