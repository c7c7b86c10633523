-- Import der Lieferantenzusatzdaten einer Adresse. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @LieferantennummerID uniqueidentifier
DECLARE @PreislisteID uniqueidentifier
DECLARE @BrancheID uniqueidentifier
DECLARE @LieferantengruppeID uniqueidentifier
DECLARE @VersandartID uniqueidentifier
DECLARE @LieferbedingungID uniqueidentifier
DECLARE @ZahlungsbedingungID uniqueidentifier
DECLARE @WährungID uniqueidentifier
DECLARE @SpracheID uniqueidentifier
DECLARE @WareneinkaufskontogruppeID uniqueidentifier
DECLARE @UmsatzsteuergruppeID uniqueidentifier

SELECT @LieferantennummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Lieferantennummer
IF @LieferantennummerID IS NULL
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
SELECT @BrancheID = ID FROM $KONSTANTEN$ WHERE Kennung = 'BRANCHE' AND Nummer = @Branche
IF @Branche <> 0 AND @BrancheID IS NULL
BEGIN
	SELECT -3
	RETURN
END
SELECT @LieferantengruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'LIEFGRP' AND Nummer = @Lieferantengruppe
IF @Lieferantengruppe <> 0 AND @LieferantengruppeID IS NULL
BEGIN
	SELECT -4
	RETURN
END
SELECT @VersandartID = ID FROM $KONSTANTEN$ WHERE Kennung = 'VERSART' AND Nummer = @Versandart
IF @Versandart <> 0 AND @VersandartID IS NULL
BEGIN
	SELECT -5
	RETURN
END
SELECT @LieferbedingungID = ID FROM $KONSTANTEN$ WHERE Kennung = 'LIEFBED' AND Nummer = @Lieferbedingung
IF @Lieferbedingung <> 0 AND @LieferbedingungID IS NULL
BEGIN
	SELECT -6
	RETURN
END
SELECT @ZahlungsbedingungID = ID FROM $KONSTANTEN$ WHERE Kennung = 'ZAHLBEDLIEF' AND Nummer = @Zahlungsbedingung
IF @Zahlungsbedingung <> 0 AND @ZahlungsbedingungID IS NULL
BEGIN
	SELECT -7
	RETURN
END
SELECT @WährungID = ID FROM $KONSTANTEN$ WHERE Kennung = 'WAEHRUNG' AND Nummer = @Währung
IF @Währung <> 0 AND @WährungID IS NULL
BEGIN
	SELECT -8
	RETURN
END
SELECT @SpracheID = ID FROM $KONSTANTEN$ WHERE Kennung = 'SPRACHE' AND Nummer = @Sprache
IF @Sprache <> 0 AND @SpracheID IS NULL
BEGIN
	SELECT -9
	RETURN
END
SELECT @WareneinkaufskontogruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'ERLKTOGRP' AND Nummer = @Wareneinkaufskontogruppe
IF @Wareneinkaufskontogruppe <> 0 AND @WareneinkaufskontogruppeID IS NULL
BEGIN
	SELECT -10
	RETURN
END
SELECT @UmsatzsteuergruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'UST_GRP' AND Nummer = @Umsatzsteuergruppe
IF @Umsatzsteuergruppe <> 0 AND @UmsatzsteuergruppeID IS NULL
BEGIN
	SELECT -11
	RETURN
END
IF EXISTS (SELECT ID FROM $LIEFERANTENZUSATZDATEN$ WHERE ISNULL(KontaktID, '00000000-0000-0000-0000-000000000000') = ISNULL(@LieferantennummerID, '00000000-0000-0000-0000-000000000000'))
BEGIN
	SELECT -12
	RETURN
END

INSERT INTO $LIEFERANTENZUSATZDATEN$ (ID, KontaktID, Preisliste, Branche, Lieferantengruppe, Versandart, Lieferbedingung, Zahlungsbedingung, [Währung], VerrechnungskontoFIBU, Sprache, AnzahlBestellformulare, Kundennummer, [Erlöskontogruppe], Umsatzsteuergruppe)
VALUES (NEWID(), @LieferantennummerID, @PreislisteID, @BrancheID, @LieferantengruppeID, @VersandartID, @LieferbedingungID, @ZahlungsbedingungID, @WährungID, @VerrechnungskontoFIBU, @SpracheID, @AnzahlBestellformulare, @Kundennummer, @WareneinkaufskontogruppeID, @UmsatzsteuergruppeID)
SELECT 0
