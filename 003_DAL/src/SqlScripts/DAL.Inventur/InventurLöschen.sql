-- ML-Soft: die Inventur eines Stichtags löschen (DAL.Inventur.DBAL.InventurLöschenSQLCommand).
-- @InventurStichtag: der Inventurstichtag (Datum)
DELETE FROM $INVENTUR$ WHERE Stichtag = @InventurStichtag
