-- Export der Lieferantenzusatzdaten einer Adresse von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KontaktID),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Preisliste),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Branche),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Lieferantengruppe),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Versandart),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Lieferbedingung),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Zahlungsbedingung),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.[Währung]), t.VerrechnungskontoFIBU,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Sprache), t.AnzahlBestellformulare, t.Kundennummer,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.[Erlöskontogruppe]),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Umsatzsteuergruppe)
FROM $LIEFERANTENZUSATZDATEN$ t
WHERE (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KontaktID) BETWEEN @Von AND @Bis
