-- Export der Artikel mit Artikelnummer von @Von bis @Bis (20 Stellen mit führenden Nullen), Spalten in der
-- Reihenfolge der Exportzeile; Konstanten als ihre Nummer, der Textbaustein als Kennung und Nummer.
SELECT a.ID, a.Artikelnummer, a.MatchCode, a.Teilenummer, a.Siehenummer, a.Bezeichnung, a.Kassabezeichnung,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.Warengruppe),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.Lager),
	a.Lagerplatz, a.Verpackungsmenge,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.VerpackungsmengeEinheit),
	a.Nachkommastellen, a.Rabatt, a.Verkaufspreis, a.Verkaufspreisdatum, a.Verrechnungsmenge,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.VerrechnungsmengeEinheit),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.[Umsatzsteuerschlüssel]),
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.[Erlöskonto]),
	a.Hersteller, a.Lagerartikel, a.Teillieferung, a.[Rückstand], a.Seriennummer, a.Etikettendruck,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.Etikettenformular),
	a.BN_Verkaufspreis, a.BN_Einkaufspreis, a.Einkaufspreis,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.[Währung]),
	a.EK_Faktor, a.Aktiv,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.Wareneinkaufskontogruppe),
	a.Garantiepreis,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.Preiscode),
	a.Batchnummer, a.ESTVERW, a.CENR, a.Katalog,
	(SELECT Kennung FROM $TEXTBAUSTEINE$ WHERE ID = a.Textbaustein),
	(SELECT Nummer FROM $TEXTBAUSTEINE$ WHERE ID = a.Textbaustein),
	a.[Gelöscht], a.Einstandspreis, a.Internetartikel, a.EinzelstueckVerwaltung, a.Biersteuer, a.Artikelcode,
	a.WichtigeBemerkung,
	(SELECT Nummer FROM $KONSTANTEN$ WHERE ID = a.Statistik),
	a.Litermenge, a.Bemerkung
FROM $ARTIKEL$ a
WHERE a.Artikelnummer BETWEEN RIGHT('00000000000000000000' + CAST(@Von AS nvarchar(20)), 20)
	AND RIGHT('00000000000000000000' + CAST(@Bis AS nvarchar(20)), 20)
ORDER BY a.Artikelnummer
