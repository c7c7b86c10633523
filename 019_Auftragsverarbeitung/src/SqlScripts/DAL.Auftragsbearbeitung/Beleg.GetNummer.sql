-- Die nächste Belegnummer: um eins höher als der Zähler (@LastIndex) und als jede Nummer, die in den
-- Kopfzeilen ($KOPFZEILE$) und im Archiv ($ARCHIVKOPFZEILE$) schon vergeben ist.
DECLARE @Nummer int
DECLARE @Hoechste int

SET @Nummer = ISNULL(@LastIndex, 0)
SET @Hoechste = ISNULL((SELECT MAX($COL$) FROM $KOPFZEILE$), 0)
IF @Hoechste > @Nummer
	SET @Nummer = @Hoechste
SET @Hoechste = ISNULL((SELECT MAX($COL$) FROM $ARCHIVKOPFZEILE$), 0)
IF @Hoechste > @Nummer
	SET @Nummer = @Hoechste

SELECT @Nummer + 1
