-- Export eines Textbausteins von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, t.Kennung, t.Nummer, (SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Warengruppe),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.[Umsatzsteuerschlüssel]),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.[Erlöskonto]),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Mengeneinheit), t.Bezeichnung, t.[Text]
FROM $TEXTBAUSTEINE$ t
ORDER BY t.Kennung, t.Nummer
