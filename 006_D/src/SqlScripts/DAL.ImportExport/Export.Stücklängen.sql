-- Export der Stücklängen eines Artikels von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, ISNULL((SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID), '00000000000000000000'),
	t.Bezeichnung, t.Nummer, t.Stueck1, t.Menge1, t.Stueck2, t.Menge2, t.Stueck3, t.Menge3, t.Stueck4, t.Menge4,
	t.Stueck5, t.Menge5, t.Stueck6, t.Menge6, t.Stueck7, t.Menge7, t.Stueck8, t.Menge8, t.Stueck9, t.Menge9,
	t.Stueck10, t.Menge10, t.Stueck11, t.Menge11, t.Stueck12, t.Menge12, t.Stueck13, t.Menge13, t.Stueck14,
	t.Menge14, t.Gewicht
FROM $STÜCKLÄNGEN$ t
WHERE (SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID) BETWEEN RIGHT('00000000000000000000' + CAST(@Von AS nvarchar(20)), 20)
	AND RIGHT('00000000000000000000' + CAST(@Bis AS nvarchar(20)), 20)
