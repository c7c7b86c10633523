-- Import der Artikelzusatzdaten eines Artikels. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @ArtikelnummerID uniqueidentifier
DECLARE @GewichteinheitID uniqueidentifier
DECLARE @GewichtmengeneinheitID uniqueidentifier
DECLARE @MaterialartID uniqueidentifier
DECLARE @OberflaecheID uniqueidentifier
DECLARE @AbriebgruppeID uniqueidentifier
DECLARE @StueckmengeneinheitID uniqueidentifier

SELECT @ArtikelnummerID = ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer
IF @ArtikelnummerID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @GewichteinheitID = ID FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = @Gewichteinheit
IF @Gewichteinheit <> 0 AND @GewichteinheitID IS NULL
BEGIN
	SELECT -2
	RETURN
END
SELECT @GewichtmengeneinheitID = ID FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = @Gewichtmengeneinheit
IF @Gewichtmengeneinheit <> 0 AND @GewichtmengeneinheitID IS NULL
BEGIN
	SELECT -3
	RETURN
END
SELECT @MaterialartID = ID FROM $KONSTANTEN$ WHERE Kennung = 'LAENGENEINH' AND Nummer = @Materialart
IF @Materialart <> 0 AND @MaterialartID IS NULL
BEGIN
	SELECT -5
	RETURN
END
SELECT @OberflaecheID = ID FROM $KONSTANTEN$ WHERE Kennung = 'ABMESSEINH' AND Nummer = @Oberflaeche
IF @Oberflaeche <> 0 AND @OberflaecheID IS NULL
BEGIN
	SELECT -6
	RETURN
END
SELECT @AbriebgruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'GEWICHTEINH' AND Nummer = @Abriebgruppe
IF @Abriebgruppe <> 0 AND @AbriebgruppeID IS NULL
BEGIN
	SELECT -7
	RETURN
END
SELECT @StueckmengeneinheitID = ID FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = @Stueckmengeneinheit
IF @Stueckmengeneinheit <> 0 AND @StueckmengeneinheitID IS NULL
BEGIN
	SELECT -4
	RETURN
END
IF EXISTS (SELECT ID FROM $ARTIKELZUSATZDATEN$ WHERE ISNULL(ArtikelID, '00000000-0000-0000-0000-000000000000') = ISNULL(@ArtikelnummerID, '00000000-0000-0000-0000-000000000000'))
BEGIN
	SELECT -8
	RETURN
END

INSERT INTO $ARTIKELZUSATZDATEN$ (ID, ArtikelID, Gewicht, Mindestbestand, [Höchstbestand], Bestellrhytmus, EAN_Nummer, Tarifnummer, Kalkulationszeit, VAR_Kosten, Vollkosten, Nettopreis, Materialzusammensetzung1, Materialzusammensetzung2, Breite, Ursprung, TextcaAndrucken, Gewichteinheit, Gewichtmengeneinheit, Bonus, Materialart, Oberflaeche, Abriebgruppe, Frostbestaendig, GiftKlasse, StueckProME, Stueckmengeneinheit, HogastWarengruppe)
VALUES (NEWID(), @ArtikelnummerID, @Gewicht, @Mindestbestand, @Höchstbestand, @Bestellrhytmus, @EAN_Nummer, @Tarifnummer, @Kalkulationszeit, @VAR_Kosten, @Vollkosten, @Nettopreis, @Materialzusammensetzung1, @Materialzusammensetzung2, @Breite, @Ursprung, @TextcaAndrucken, @GewichteinheitID, @GewichtmengeneinheitID, @Bonus, @MaterialartID, @OberflaecheID, @AbriebgruppeID, @Frostbestaendig, @GiftKlasse, @StueckProME, @StueckmengeneinheitID, @HogastWarengruppe)
SELECT 0
