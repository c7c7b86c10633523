-- Export eines Kundeninfosatzes (Rechnungsposition) von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KundenID), t.Rechnungsnummer, t.Rechnungsdatum, t.Menge,
	(SELECT MIN(Nummer) FROM $KONSTANTEN$ WHERE Kennung = 'WAEHRUNG' AND Wert = t.[Währung]), t.Einzelpreis,
	t.Positionswert, t.Lieferscheinnummer, t.Positionsnummer, t.Artikelnummer, t.Garantie, t.Konditionenrabatt,
	t.Sonderrabatt, (SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Auftragsart),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Rechnungsart), t.Bezeichnung
FROM $KUNDENINFO$ t
WHERE (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KundenID) BETWEEN @Von AND @Bis
