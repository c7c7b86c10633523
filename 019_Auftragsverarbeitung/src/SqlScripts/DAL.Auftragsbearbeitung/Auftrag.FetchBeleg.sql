-- Ein gedruckter Beleg: die Kopfzeile (Table -> Kopfzeile) und die Positionen in der Reihenfolge des Belegs
-- (Table1 -> Positionszeilen).
SELECT * FROM $BELEG_KOPFZEILEN$ WHERE ID = @BelegID
SELECT * FROM $BELEG_POSITIONEN$ WHERE BelegID = @BelegID ORDER BY Laufnummer
