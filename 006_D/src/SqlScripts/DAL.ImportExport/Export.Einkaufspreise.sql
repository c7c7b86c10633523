-- Export eines Einkaufspreises von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, ISNULL((SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID), '00000000000000000000'),
	(SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.Lieferant), t.Lieferant_Matchcode, t.Lieferant_Artikelnummer,
	t.Lieferant_Bezeichnung, t.Produzent, t.Einkaufspreis, (SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.[Währung]),
	t.Verrechnungsmenge, (SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.VerrechnungsmengeEinheit),
	t.VerrechnungsAMenge, t.Einkaufsfaktor, t.Verkaufsfaktor, t.Lieferant_Einkaufspreis, t.Lieferant_Einstandspreis,
	t.Lieferant_Bemerkung, t.Datum, t.EAN_Nummer
FROM $EINKAUFSPREISE$ t
WHERE (SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID) BETWEEN RIGHT('00000000000000000000' + CAST(@Von AS nvarchar(20)), 20)
	AND RIGHT('00000000000000000000' + CAST(@Bis AS nvarchar(20)), 20)
