-- Export einer Rechnungsanschrift von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KundenID),
	(SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.AnschriftID), t.Anrede, t.Zuname, t.Vorname, t.Name2, t.Name3,
	t.Strasse, t.Land, t.PLZ, t.Ort, t.UID_NR
FROM $RECHNUNGSANSCHRIFTEN$ t
WHERE (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KundenID) BETWEEN @Von AND @Bis
