-- Export der Kundenzusatzdaten einer Adresse von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KontaktID),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Preisliste),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Branche),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Kundengruppe),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Verkaufsgebiet),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Versandart),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Lieferbedingung),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Zahlungsbedingung),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.[Währung]), t.Anzahl_Rechnungen, t.Anzahl_Auftragsbest,
	t.Anzahl_Lieferscheine, t.Anzahl_Angebote, (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.Vertreter1ID),
	(SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.Vertreter2ID), t.VerrechnungskontoFIBU,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Sprache), t.UID_NR,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Bankverbindungstext), t.BLZ, t.Konto, t.Kreditlimit,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Rechnungsart),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.[Erlöskontogruppe]),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Umsatzsteuergruppe),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Umsatzsteuerbefreiungstext), t.Pfandberechnen, t.HogastMNR,
	t.HogastGLN, t.BN_Preis, t.FASteuernummer, t.Abgabenkonto, t.Vollmacht
FROM $KUNDENZUSATZDATEN$ t
WHERE (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KontaktID) BETWEEN @Von AND @Bis
