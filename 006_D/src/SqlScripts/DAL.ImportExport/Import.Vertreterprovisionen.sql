-- Import einer Vertreterprovision. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @VertreternummerID uniqueidentifier
DECLARE @KundennummerID uniqueidentifier
DECLARE @PreislisteID uniqueidentifier
DECLARE @WarengruppeID uniqueidentifier
DECLARE @ArtikelnummerID uniqueidentifier

SELECT @VertreternummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Vertreternummer
IF @VertreternummerID IS NULL
BEGIN
	SELECT -2
	RETURN
END
SELECT @KundennummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Kundennummer
IF @Kundennummer <> 0 AND @KundennummerID IS NULL
BEGIN
	SELECT -1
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
	SELECT -5
	RETURN
END
IF EXISTS (SELECT ID FROM $VERTRETERPROVISIONEN$ WHERE ISNULL(VertreterID, '00000000-0000-0000-0000-000000000000') = ISNULL(@VertreternummerID, '00000000-0000-0000-0000-000000000000') AND ISNULL(KundeID, '00000000-0000-0000-0000-000000000000') = ISNULL(@KundennummerID, '00000000-0000-0000-0000-000000000000') AND ISNULL(PreislisteID, '00000000-0000-0000-0000-000000000000') = ISNULL(@PreislisteID, '00000000-0000-0000-0000-000000000000') AND ISNULL(WarengruppeID, '00000000-0000-0000-0000-000000000000') = ISNULL(@WarengruppeID, '00000000-0000-0000-0000-000000000000') AND ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000') AND [GültigVon] = @GültigVon)
BEGIN
	SELECT -6
	RETURN
END

INSERT INTO $VERTRETERPROVISIONEN$ (ID, VertreterID, KundeID, PreislisteID, WarengruppeID, ArtikelID, [GültigVon], [GültigBis], Bis_Menge_1, Bis_Menge_2, Bis_Menge_3, Bis_Menge_4, Bis_Menge_5, Provision_1, Provision_2, Provision_3, Provision_4, Provision_5)
VALUES (NEWID(), @VertreternummerID, @KundennummerID, @PreislisteID, @WarengruppeID, @ArtikelnummerID, @GültigVon, @GültigBis, @Bis_Menge_1, @Bis_Menge_2, @Bis_Menge_3, @Bis_Menge_4, @Bis_Menge_5, @Provision_1, @Provision_2, @Provision_3, @Provision_4, @Provision_5)
SELECT 0
