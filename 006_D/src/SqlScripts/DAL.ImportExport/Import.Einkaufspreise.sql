-- Import eines Einkaufspreises. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @ArtikelnummerID uniqueidentifier
DECLARE @LieferantennummerID uniqueidentifier
DECLARE @WährungID uniqueidentifier
DECLARE @VerrechnungsmengeEinheitID uniqueidentifier

SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @ArtikelnummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @LieferantennummerID = ID FROM $ADRESSEN$ WHERE Nummer = @Lieferantennummer
IF @Lieferantennummer <> 0 AND @LieferantennummerID IS NULL
BEGIN
	SELECT -2
	RETURN
END
SELECT @WährungID = ID FROM $KONSTANTEN$ WHERE Kennung = 'WAEHRUNG' AND Nummer = @Währung
IF @Währung <> 0 AND @WährungID IS NULL
BEGIN
	SELECT -3
	RETURN
END
SELECT @VerrechnungsmengeEinheitID = ID FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = @VerrechnungsmengeEinheit
IF @VerrechnungsmengeEinheit <> 0 AND @VerrechnungsmengeEinheitID IS NULL
BEGIN
	SELECT -4
	RETURN
END
IF EXISTS (SELECT ID FROM $EINKAUFSPREISE$ WHERE ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000') AND ISNULL(Lieferant, '00000000-0000-0000-0000-000000000000') = ISNULL(@LieferantennummerID, '00000000-0000-0000-0000-000000000000'))
BEGIN
	SELECT -5
	RETURN
END

INSERT INTO $EINKAUFSPREISE$ (ID, ArtikelID, Lieferant, Lieferant_Matchcode, Lieferant_Artikelnummer, Lieferant_Bezeichnung, Produzent, Einkaufspreis, [Währung], Verrechnungsmenge, VerrechnungsmengeEinheit, VerrechnungsAMenge, Einkaufsfaktor, Verkaufsfaktor, Lieferant_Einkaufspreis, Lieferant_Einstandspreis, Lieferant_Bemerkung, Datum, EAN_Nummer)
VALUES (NEWID(), @ArtikelnummerID, @LieferantennummerID, @Lieferant_Matchcode, @Lieferant_Artikelnummer, @Lieferant_Bezeichnung, @Produzent, @Einkaufspreis, @WährungID, @Verrechnungsmenge, @VerrechnungsmengeEinheitID, @VerrechnungsAMenge, @Einkaufsfaktor, @Verkaufsfaktor, @Lieferant_Einkaufspreis, @Lieferant_Einstandspreis, @Lieferant_Bemerkung, @Datum, @EAN_Nummer)
SELECT 0
