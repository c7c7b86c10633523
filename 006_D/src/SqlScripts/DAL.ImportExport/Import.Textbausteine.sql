-- Import eines Textbausteins. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @WarengruppeID uniqueidentifier
DECLARE @UmsatzsteuerschlüsselID uniqueidentifier
DECLARE @ErlöskontoID uniqueidentifier
DECLARE @MengeneinheitID uniqueidentifier

SELECT @WarengruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'WARENGRP' AND Nummer = @Warengruppe
IF @Warengruppe <> 0 AND @WarengruppeID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @UmsatzsteuerschlüsselID = ID FROM $KONSTANTEN$ WHERE Kennung = 'UST_SCHL' AND Nummer = @Umsatzsteuerschlüssel
IF @Umsatzsteuerschlüssel <> 0 AND @UmsatzsteuerschlüsselID IS NULL
BEGIN
	SELECT -2
	RETURN
END
SELECT @ErlöskontoID = ID FROM $KONSTANTEN$ WHERE Kennung = 'ERLKONTO' AND Nummer = @Erlöskonto
IF @Erlöskonto <> 0 AND @ErlöskontoID IS NULL
BEGIN
	SELECT -3
	RETURN
END
SELECT @MengeneinheitID = ID FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = @Mengeneinheit
IF @Mengeneinheit <> 0 AND @MengeneinheitID IS NULL
BEGIN
	SELECT -4
	RETURN
END
IF EXISTS (SELECT ID FROM $TEXTBAUSTEINE$ WHERE Kennung = @Kennung AND Nummer = @Nummer)
BEGIN
	SELECT -5
	RETURN
END

INSERT INTO $TEXTBAUSTEINE$ (ID, Kennung, Nummer, Warengruppe, [Umsatzsteuerschlüssel], [Erlöskonto], Mengeneinheit, Bezeichnung, [Text])
VALUES (NEWID(), @Kennung, @Nummer, @WarengruppeID, @UmsatzsteuerschlüsselID, @ErlöskontoID, @MengeneinheitID, @Bezeichnung, @Text)
SELECT 0
