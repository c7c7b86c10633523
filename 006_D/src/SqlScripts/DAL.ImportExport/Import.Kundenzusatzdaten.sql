-- Import der Kundenzusatzdaten einer Adresse. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @KundennummerID uniqueidentifier
DECLARE @PreislisteID uniqueidentifier
DECLARE @BrancheID uniqueidentifier
DECLARE @KundengruppeID uniqueidentifier
DECLARE @VerkaufsgebietID uniqueidentifier
DECLARE @VersandartID uniqueidentifier
DECLARE @LieferbedingungID uniqueidentifier
DECLARE @ZahlungsbedingungID uniqueidentifier
DECLARE @WährungID uniqueidentifier
DECLARE @Vertreter1ID uniqueidentifier
DECLARE @Vertreter2ID uniqueidentifier
DECLARE @SpracheID uniqueidentifier
DECLARE @BankverbindungstextID uniqueidentifier
DECLARE @RechnungsartID uniqueidentifier
DECLARE @ErlöskontogruppeID uniqueidentifier
DECLARE @UmsatzsteuergruppeID uniqueidentifier
DECLARE @UmsatzsteuerbefreiungstextID uniqueidentifier

SELECT @KundennummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Kundennummer
IF @KundennummerID IS NULL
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
SELECT @KundengruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'KUNDENGRP' AND Nummer = @Kundengruppe
IF @Kundengruppe <> 0 AND @KundengruppeID IS NULL
BEGIN
	SELECT -4
	RETURN
END
SELECT @VerkaufsgebietID = ID FROM $KONSTANTEN$ WHERE Kennung = 'VERKGEB' AND Nummer = @Verkaufsgebiet
IF @Verkaufsgebiet <> 0 AND @VerkaufsgebietID IS NULL
BEGIN
	SELECT -5
	RETURN
END
SELECT @VersandartID = ID FROM $KONSTANTEN$ WHERE Kennung = 'VERSART' AND Nummer = @Versandart
IF @Versandart <> 0 AND @VersandartID IS NULL
BEGIN
	SELECT -6
	RETURN
END
SELECT @LieferbedingungID = ID FROM $KONSTANTEN$ WHERE Kennung = 'LIEFBED' AND Nummer = @Lieferbedingung
IF @Lieferbedingung <> 0 AND @LieferbedingungID IS NULL
BEGIN
	SELECT -7
	RETURN
END
SELECT @ZahlungsbedingungID = ID FROM $KONSTANTEN$ WHERE Kennung = 'ZAHLBED' AND Nummer = @Zahlungsbedingung
IF @Zahlungsbedingung <> 0 AND @ZahlungsbedingungID IS NULL
BEGIN
	SELECT -8
	RETURN
END
SELECT @WährungID = ID FROM $KONSTANTEN$ WHERE Kennung = 'WAEHRUNG' AND Nummer = @Währung
IF @Währung <> 0 AND @WährungID IS NULL
BEGIN
	SELECT -9
	RETURN
END
SELECT @Vertreter1ID = ID FROM $ADRESSEN$ WHERE Nummer = @Vertreter1
IF @Vertreter1 <> 0 AND @Vertreter1ID IS NULL
BEGIN
	SELECT -10
	RETURN
END
SELECT @Vertreter2ID = ID FROM $ADRESSEN$ WHERE Nummer = @Vertreter2
IF @Vertreter2 <> 0 AND @Vertreter2ID IS NULL
BEGIN
	SELECT -11
	RETURN
END
SELECT @SpracheID = ID FROM $KONSTANTEN$ WHERE Kennung = 'SPRACHE' AND Nummer = @Sprache
IF @Sprache <> 0 AND @SpracheID IS NULL
BEGIN
	SELECT -12
	RETURN
END
SELECT @BankverbindungstextID = ID FROM $KONSTANTEN$ WHERE Kennung = 'BANKTEXT' AND Nummer = @Bankverbindungstext
IF @Bankverbindungstext <> 0 AND @BankverbindungstextID IS NULL
BEGIN
	SELECT -16
	RETURN
END
SELECT @RechnungsartID = ID FROM $KONSTANTEN$ WHERE Kennung = 'RECH_ART' AND Nummer = @Rechnungsart
IF @Rechnungsart <> 0 AND @RechnungsartID IS NULL
BEGIN
	SELECT -13
	RETURN
END
SELECT @ErlöskontogruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'ERLKTOGRP' AND Nummer = @Erlöskontogruppe
IF @Erlöskontogruppe <> 0 AND @ErlöskontogruppeID IS NULL
BEGIN
	SELECT -14
	RETURN
END
SELECT @UmsatzsteuergruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'UST_GRP' AND Nummer = @Umsatzsteuergruppe
IF @Umsatzsteuergruppe <> 0 AND @UmsatzsteuergruppeID IS NULL
BEGIN
	SELECT -15
	RETURN
END
SELECT @UmsatzsteuerbefreiungstextID = ID FROM $KONSTANTEN$ WHERE Kennung = 'UST_BEFR' AND Nummer = @Umsatzsteuerbefreiungstext
IF @Umsatzsteuerbefreiungstext <> 0 AND @UmsatzsteuerbefreiungstextID IS NULL
BEGIN
	SELECT -17
	RETURN
END
IF EXISTS (SELECT ID FROM $KUNDENZUSATZDATEN$ WHERE ISNULL(KontaktID, '00000000-0000-0000-0000-000000000000') = ISNULL(@KundennummerID, '00000000-0000-0000-0000-000000000000'))
BEGIN
	SELECT -18
	RETURN
END

INSERT INTO $KUNDENZUSATZDATEN$ (ID, KontaktID, Preisliste, Branche, Kundengruppe, Verkaufsgebiet, Versandart, Lieferbedingung, Zahlungsbedingung, [Währung], Anzahl_Rechnungen, Anzahl_Auftragsbest, Anzahl_Lieferscheine, Anzahl_Angebote, Vertreter1ID, Vertreter2ID, VerrechnungskontoFIBU, Sprache, UID_NR, Bankverbindungstext, BLZ, Konto, Kreditlimit, Rechnungsart, [Erlöskontogruppe], Umsatzsteuergruppe, Umsatzsteuerbefreiungstext, Pfandberechnen, HogastMNR, HogastGLN, BN_Preis, FASteuernummer, Abgabenkonto, Vollmacht)
VALUES (NEWID(), @KundennummerID, @PreislisteID, @BrancheID, @KundengruppeID, @VerkaufsgebietID, @VersandartID, @LieferbedingungID, @ZahlungsbedingungID, @WährungID, @Anzahl_Rechnungen, @Anzahl_Auftragsbest, @Anzahl_Lieferscheine, @Anzahl_Angebote, @Vertreter1ID, @Vertreter2ID, @VerrechnungskontoFIBU, @SpracheID, @UID_NR, @BankverbindungstextID, @BLZ, @Konto, @Kreditlimit, @RechnungsartID, @ErlöskontogruppeID, @UmsatzsteuergruppeID, @UmsatzsteuerbefreiungstextID, @Pfandberechnen, @HogastMNR, @HogastGLN, @BN_Preis, @FASteuernummer, @Abgabenkonto, @Vollmacht)
SELECT 0
