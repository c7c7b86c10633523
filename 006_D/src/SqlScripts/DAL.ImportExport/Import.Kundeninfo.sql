-- Import eines Kundeninfosatzes (Rechnungsposition). Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @KundennummerID uniqueidentifier
DECLARE @WährungID uniqueidentifier
DECLARE @AuftragsartID uniqueidentifier
DECLARE @RechnungsartID uniqueidentifier

SELECT @KundennummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Kundennummer
IF @KundennummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @WährungID = ID FROM $KONSTANTEN$ WHERE Kennung = 'WAEHRUNG' AND Nummer = @Währung
IF @Währung <> 0 AND @WährungID IS NULL
BEGIN
	SELECT -2
	RETURN
END
SELECT @AuftragsartID = ID FROM $KONSTANTEN$ WHERE Kennung = 'AUFTRAGART' AND Nummer = @Auftragsart
IF @Auftragsart <> 0 AND @AuftragsartID IS NULL
BEGIN
	SELECT -3
	RETURN
END
SELECT @RechnungsartID = ID FROM $KONSTANTEN$ WHERE Kennung = 'RECH_ART' AND Nummer = @Rechnungsart
IF @Rechnungsart <> 0 AND @RechnungsartID IS NULL
BEGIN
	SELECT -4
	RETURN
END
IF EXISTS (SELECT ID FROM $KUNDENINFO$ WHERE ISNULL(KundenID, '00000000-0000-0000-0000-000000000000') = ISNULL(@KundennummerID, '00000000-0000-0000-0000-000000000000') AND Rechnungsnummer = @Rechnungsnummer AND Positionsnummer = @Positionsnummer)
BEGIN
	SELECT -5
	RETURN
END

INSERT INTO $KUNDENINFO$ (ID, KundenID, Rechnungsnummer, Rechnungsdatum, Menge, Einzelpreis, Positionswert, Lieferscheinnummer, Positionsnummer, Artikelnummer, Garantie, Konditionenrabatt, Sonderrabatt, Auftragsart, Rechnungsart, Bezeichnung, [Währung])
VALUES (NEWID(), @KundennummerID, @Rechnungsnummer, @Rechnungsdatum, @Menge, @Einzelpreis, @Positionswert, @Lieferscheinnummer, @Positionsnummer, @Artikelnummer, @Garantie, @Konditionenrabatt, @Sonderrabatt, @AuftragsartID, @RechnungsartID, @Bezeichnung, (SELECT Wert FROM $KONSTANTEN$ WHERE ID = @WährungID))
SELECT 0
