-- Export eines Preislisteneintrags von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, ISNULL((SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID), '00000000000000000000'),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Preisliste), t.GueltigAb, t.Verrechnungsmenge,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.VerrechnungsmengeEinheit), t.Verkaufspreis
FROM $PREISLISTEN$ t
WHERE (SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID) BETWEEN RIGHT('00000000000000000000' + CAST(@Von AS nvarchar(20)), 20)
	AND RIGHT('00000000000000000000' + CAST(@Bis AS nvarchar(20)), 20)
