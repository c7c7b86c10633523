-- Export der Artikelzusatzdaten eines Artikels von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, ISNULL((SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID), '00000000000000000000'),
	t.Gewicht, t.Mindestbestand, t.[Höchstbestand], t.Bestellrhytmus, t.EAN_Nummer, t.Tarifnummer,
	t.Kalkulationszeit, t.VAR_Kosten, t.Vollkosten, t.Nettopreis, t.Materialzusammensetzung1,
	t.Materialzusammensetzung2, t.Breite, t.Ursprung, t.TextcaAndrucken,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Gewichteinheit),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Gewichtmengeneinheit), t.Bonus,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Materialart),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Oberflaeche),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Abriebgruppe), t.Frostbestaendig, t.GiftKlasse, t.StueckProME,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Stueckmengeneinheit), t.HogastWarengruppe
FROM $ARTIKELZUSATZDATEN$ t
WHERE (SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID) BETWEEN RIGHT('00000000000000000000' + CAST(@Von AS nvarchar(20)), 20)
	AND RIGHT('00000000000000000000' + CAST(@Bis AS nvarchar(20)), 20)
