-- Export einer Verkaufskondition von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KundeID),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.PreislisteID),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.WarengruppeID),
	ISNULL((SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID), '00000000000000000000'), t.[GültigVon],
	t.[GültigBis], t.Bis_Menge_1, t.Bis_Menge_2, t.Bis_Menge_3, t.Bis_Menge_4, t.Bis_Menge_5, t.Rabatt_1,
	t.Rabatt_2, t.Rabatt_3, t.Rabatt_4, t.Rabatt_5, t.Verkaufspreis_1, t.Verkaufspreis_2, t.Verkaufspreis_3,
	t.Verkaufspreis_4, t.Verkaufspreis_5
FROM $VERKAUFSKONDITIONEN$ t
WHERE t.ArtikelID IS NULL OR (SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID) BETWEEN RIGHT('00000000000000000000' + CAST(@Von AS nvarchar(20)), 20)
	AND RIGHT('00000000000000000000' + CAST(@Bis AS nvarchar(20)), 20)
