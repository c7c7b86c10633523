-- Export der Staffelpreise eines Artikels von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, ISNULL((SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID), '00000000000000000000'),
	t.Ab_Menge1, t.Preis1, t.Ab_Menge2, t.Preis2, t.Ab_Menge3, t.Preis3, t.Ab_Menge4, t.Preis4, t.Ab_Menge5,
	t.Preis5, t.Ab_Menge6, t.Preis6, t.Ab_Menge7, t.Preis7, t.Ab_Menge8, t.Preis8, t.Ab_Menge9, t.Preis9,
	t.Ab_Menge10, t.Preis10
FROM $ARTIKELSTAFFELPREIS$ t
WHERE (SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID) BETWEEN RIGHT('00000000000000000000' + CAST(@Von AS nvarchar(20)), 20)
	AND RIGHT('00000000000000000000' + CAST(@Bis AS nvarchar(20)), 20)
