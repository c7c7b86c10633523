-- Export der Konstanten mit Nummer von @Von bis @Bis: ID, Kennung, Nummer, Bezeichnung, Wert.
SELECT ID, Kennung, Nummer, Bezeichnung, Wert
FROM $KONSTANTEN$
WHERE Nummer BETWEEN @Von AND @Bis
ORDER BY Kennung, Nummer
