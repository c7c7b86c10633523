-- Export einer Aktivität von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, t.ErfassungsDatum, (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.Erfasser), t.Beschreibung, t.Termin,
	(SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.Verantwortlicher),
	(SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.Kontakt), (SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Status),
	t.Bemerkung
FROM $AKTIVITAETEN$ t
ORDER BY t.ErfassungsDatum
