-- Export einer Vertreterprovision von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.VertreterID),
	(SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.KundeID),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.PreislisteID),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.WarengruppeID),
	ISNULL((SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID), '00000000000000000000'), t.[GültigVon],
	t.[GültigBis], t.Bis_Menge_1, t.Bis_Menge_2, t.Bis_Menge_3, t.Bis_Menge_4, t.Bis_Menge_5, t.Provision_1,
	t.Provision_2, t.Provision_3, t.Provision_4, t.Provision_5
FROM $VERTRETERPROVISIONEN$ t
WHERE (SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.VertreterID) BETWEEN @Von AND @Bis
