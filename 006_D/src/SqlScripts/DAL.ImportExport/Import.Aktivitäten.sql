-- Import einer Aktivität. Konstanten kommen als ihre Nummer (0: keine), Adressen als Adressnummer, Artikel als Artikelnummer.
-- 0: importiert; negativ: der Fehlercode, den Import.cs meldet.
DECLARE @ErfasserID uniqueidentifier
DECLARE @VerantwortlicherID uniqueidentifier
DECLARE @KontaktID uniqueidentifier
DECLARE @StatusID uniqueidentifier

SELECT @ErfasserID = ID FROM $ADRESSEN$ WHERE Nummer = @Erfasser
IF @Erfasser <> 0 AND @ErfasserID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @VerantwortlicherID = ID FROM $ADRESSEN$ WHERE Nummer = @Verantwortlicher
IF @Verantwortlicher <> 0 AND @VerantwortlicherID IS NULL
BEGIN
	SELECT -2
	RETURN
END
SELECT @KontaktID = ID FROM $ADRESSEN$ WHERE Nummer = @Kontakt
IF @Kontakt <> 0 AND @KontaktID IS NULL
BEGIN
	SELECT -3
	RETURN
END
SELECT @StatusID = ID FROM $KONSTANTEN$ WHERE Kennung = 'AKTSTATUS' AND Nummer = @Status
IF @Status <> 0 AND @StatusID IS NULL
BEGIN
	SELECT -4
	RETURN
END
IF EXISTS (SELECT ID FROM $AKTIVITAETEN$ WHERE ISNULL(Kontakt, '00000000-0000-0000-0000-000000000000') = ISNULL(@KontaktID, '00000000-0000-0000-0000-000000000000') AND ErfassungsDatum = @ErfassungsDatum AND Beschreibung = @Beschreibung)
BEGIN
	SELECT -5
	RETURN
END

INSERT INTO $AKTIVITAETEN$ (ID, ErfassungsDatum, Erfasser, Beschreibung, Termin, Verantwortlicher, Kontakt, Status, Bemerkung)
VALUES (NEWID(), @ErfassungsDatum, @ErfasserID, @Beschreibung, @Termin, @VerantwortlicherID, @KontaktID, @StatusID, @Bemerkung)
SELECT 0
