-- Export einer Lagerbewegung von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile; Konstanten als ihre Nummer,
-- Adressen als Adressnummer, Artikel als Artikelnummer.
SELECT t.ID, (SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Satzart), t.Datum,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Lager), t.Lagerplatz,
	(SELECT Nummer FROM $ADRESSEN$ WHERE ID = t.LieferantID), t.Auftragsnummer,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Warengruppe), t.ArtikelBezeichnung, t.Teilenummer, t.Menge,
	t.EK_Preis, t.[Währungskurs], (SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.VerrechnungsmengeEinheit),
	t.Verrechnungsmenge, t.EK_Faktor, t.Nachschlag, t.Zuschlag, t.VK_Preis, t.Konditionenrabatt, t.Sonderrabatt,
	t.Wareneinkaufskonto, t.Kundenauftrag, t.ZusatzID,
	ISNULL((SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID), '00000000000000000000'),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = t.Auftragsart), t.ProduktionsID, t.Belegnummer, 0, t.ES_Preis,
	t.DKZ
FROM $LAGERBEWEGUNGEN$ t
WHERE (SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = t.ArtikelID) BETWEEN RIGHT('00000000000000000000' + CAST(@Von AS nvarchar(20)), 20)
	AND RIGHT('00000000000000000000' + CAST(@Bis AS nvarchar(20)), 20)
