-- Import einer Lagerbewegung. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @SatzartID uniqueidentifier
DECLARE @LagerID uniqueidentifier
DECLARE @LieferantennummerID uniqueidentifier
DECLARE @WarengruppeID uniqueidentifier
DECLARE @VerrechnungsmengeEinheitID uniqueidentifier
DECLARE @ArtikelnummerID uniqueidentifier
DECLARE @AuftragsartID uniqueidentifier

SELECT @SatzartID = ID FROM $KONSTANTEN$ WHERE Kennung = 'LAGERBEW' AND Nummer = @Satzart
IF @Satzart <> 0 AND @SatzartID IS NULL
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
SELECT @LieferantennummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Lieferantennummer
IF @Lieferantennummer <> 0 AND @LieferantennummerID IS NULL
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
SELECT @VerrechnungsmengeEinheitID = ID FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = @VerrechnungsmengeEinheit
IF @VerrechnungsmengeEinheit <> 0 AND @VerrechnungsmengeEinheitID IS NULL
BEGIN
	SELECT -5
	RETURN
END
SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @ArtikelnummerID IS NULL
BEGIN
	SELECT -6
	RETURN
END
SELECT @AuftragsartID = ID FROM $KONSTANTEN$ WHERE Kennung = 'AUFTRAGART' AND Nummer = @Auftragsart
IF @Auftragsart <> 0 AND @AuftragsartID IS NULL
BEGIN
	SELECT -7
	RETURN
END
IF EXISTS (SELECT ID FROM $LAGERBEWEGUNGEN$ WHERE ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000') AND Datum = @Datum AND ISNULL(Satzart, '00000000-0000-0000-0000-000000000000') = ISNULL(@SatzartID, '00000000-0000-0000-0000-000000000000') AND ISNULL(Lager, '00000000-0000-0000-0000-000000000000') = ISNULL(@LagerID, '00000000-0000-0000-0000-000000000000') AND Belegnummer = @Belegnummer)
BEGIN
	SELECT -9
	RETURN
END

INSERT INTO $LAGERBEWEGUNGEN$ (ID, Satzart, Datum, Lager, Lagerplatz, LieferantID, Auftragsnummer, Warengruppe, ArtikelBezeichnung, Teilenummer, Menge, EK_Preis, [Währungskurs], VerrechnungsmengeEinheit, Verrechnungsmenge, EK_Faktor, Nachschlag, Zuschlag, VK_Preis, Konditionenrabatt, Sonderrabatt, Wareneinkaufskonto, Kundenauftrag, ZusatzID, ArtikelID, Auftragsart, ProduktionsID, Belegnummer, ES_Preis, DKZ, Artikelnummer)
VALUES (NEWID(), @SatzartID, @Datum, @LagerID, @Lagerplatz, @LieferantennummerID, @Auftragsnummer, @WarengruppeID, @ArtikelBezeichnung, @Teilenummer, @Menge, @EK_Preis, @Währungskurs, @VerrechnungsmengeEinheitID, @Verrechnungsmenge, @EK_Faktor, @Nachschlag, @Zuschlag, @VK_Preis, @Konditionenrabatt, @Sonderrabatt, @Wareneinkaufskonto, @Kundenauftrag, @ZusatzID, @ArtikelnummerID, @AuftragsartID, @ProduktionsID, @Belegnummer, @ES_Preis, @DKZ, @Artikelnummer)
SELECT 0
