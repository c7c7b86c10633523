-- ML-Soft: einen Beleg im Archiv ablegen (DAL.Auftrag.DBAL.ArchiviereAuftragCommand).
-- Kopf und Positionen von @KopfzeileID werden aus $KOPFZEILEN$/$POSITIONEN$ nach $ARCHIVKOPFZEILEN$/$ARCHIVPOSITIONEN$
-- kopiert; die Kopie bekommt neue IDs. $KOPFSPALTEN$ und $POSITIONSSPALTEN$ sind die übrigen Spalten (", [Spalte]...").
-- Ergebnis: die Anzahl der archivierten Kopfzeilen (0, wenn es den Beleg nicht gibt).
DECLARE @ArchivID uniqueidentifier
SET @ArchivID = NEWID()

INSERT INTO $ARCHIVKOPFZEILEN$ ([ID]$KOPFSPALTEN$)
	SELECT @ArchivID$KOPFSPALTEN$ FROM $KOPFZEILEN$ WHERE ID = @KopfzeileID;

INSERT INTO $ARCHIVPOSITIONEN$ ([ID], [Auftrag]$POSITIONSSPALTEN$)
	SELECT NEWID(), @ArchivID$POSITIONSSPALTEN$ FROM $POSITIONEN$ WHERE Auftrag = @KopfzeileID;

SELECT COUNT(*) FROM $ARCHIVKOPFZEILEN$ WHERE ID = @ArchivID;
