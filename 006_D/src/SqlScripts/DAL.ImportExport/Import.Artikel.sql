-- Import eines Artikels. Konstanten kommen als ihre Nummer (0: keine), der Textbaustein als Kennung und Nummer.
-- 0: importiert; -1 ... -12: Verweis auf eine Konstante oder einen Textbaustein, den es nicht gibt;
-- -13: Artikel mit der Artikelnummer vorhanden; -14: gelöschter Artikel mit der Artikelnummer vorhanden.
DECLARE @WarengruppeID uniqueidentifier
DECLARE @LagerID uniqueidentifier
DECLARE @VerpackungsmengeEinheitID uniqueidentifier
DECLARE @VerrechnungsmengeEinheitID uniqueidentifier
DECLARE @UmsatzsteuerschlüsselID uniqueidentifier
DECLARE @ErlöskontoID uniqueidentifier
DECLARE @EtikettenformularID uniqueidentifier
DECLARE @WährungID uniqueidentifier
DECLARE @WareneinkaufskontogruppeID uniqueidentifier
DECLARE @PreiscodeID uniqueidentifier
DECLARE @StatistikID uniqueidentifier
DECLARE @TextbausteinID uniqueidentifier

SELECT @WarengruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'WARENGRP' AND Nummer = @Warengruppe
IF @Warengruppe <> 0 AND @WarengruppeID IS NULL
BEGIN
	SELECT -1
	RETURN
END
SELECT @LagerID = ID FROM $KONSTANTEN$ WHERE Kennung = 'LAGERNR' AND Nummer = @Lager
IF @Lager <> 0 AND @LagerID IS NULL
BEGIN
	SELECT -2
	RETURN
END
SELECT @VerpackungsmengeEinheitID = ID FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = @VerpackungsmengeEinheit
IF @VerpackungsmengeEinheit <> 0 AND @VerpackungsmengeEinheitID IS NULL
BEGIN
	SELECT -3
	RETURN
END
SELECT @VerrechnungsmengeEinheitID = ID FROM $KONSTANTEN$ WHERE Kennung = 'MENGENEINH' AND Nummer = @VerrechnungsmengeEinheit
IF @VerrechnungsmengeEinheit <> 0 AND @VerrechnungsmengeEinheitID IS NULL
BEGIN
	SELECT -4
	RETURN
END
SELECT @UmsatzsteuerschlüsselID = ID FROM $KONSTANTEN$ WHERE Kennung = 'UST_SCHL' AND Nummer = @Umsatzsteuerschlüssel
IF @Umsatzsteuerschlüssel <> 0 AND @UmsatzsteuerschlüsselID IS NULL
BEGIN
	SELECT -5
	RETURN
END
SELECT @ErlöskontoID = ID FROM $KONSTANTEN$ WHERE Kennung = 'ERLKONTO' AND Nummer = @Erlöskonto
IF @Erlöskonto <> 0 AND @ErlöskontoID IS NULL
BEGIN
	SELECT -6
	RETURN
END
SELECT @EtikettenformularID = ID FROM $KONSTANTEN$ WHERE Kennung = 'ETIKETTNR' AND Nummer = @Etikettenformular
IF @Etikettenformular <> 0 AND @EtikettenformularID IS NULL
BEGIN
	SELECT -7
	RETURN
END
SELECT @WährungID = ID FROM $KONSTANTEN$ WHERE Kennung = 'WAEHRUNG' AND Nummer = @Währung
IF @Währung <> 0 AND @WährungID IS NULL
BEGIN
	SELECT -8
	RETURN
END
SELECT @WareneinkaufskontogruppeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'WEKTOGRP' AND Nummer = @Wareneinkaufskontogruppe
IF @Wareneinkaufskontogruppe <> 0 AND @WareneinkaufskontogruppeID IS NULL
BEGIN
	SELECT -9
	RETURN
END
SELECT @PreiscodeID = ID FROM $KONSTANTEN$ WHERE Kennung = 'PREISCODE' AND Nummer = @Preiscode
IF @Preiscode <> 0 AND @PreiscodeID IS NULL
BEGIN
	SELECT -10
	RETURN
END
SELECT @StatistikID = ID FROM $KONSTANTEN$ WHERE Kennung = 'STATISTIK' AND Nummer = @Statistik
IF @Statistik <> 0 AND @StatistikID IS NULL
BEGIN
	SELECT -12
	RETURN
END
SELECT @TextbausteinID = ID FROM $TEXTBAUSTEINE$ WHERE Kennung = @TextKennung AND Nummer = @TextNummer
IF @TextKennung <> '' AND @TextbausteinID IS NULL
BEGIN
	SELECT -11
	RETURN
END
IF EXISTS (SELECT ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer AND ([Gelöscht] = 0 OR [Gelöscht] IS NULL))
BEGIN
	SELECT -13
	RETURN
END
IF EXISTS (SELECT ID FROM $ARTIKEL$ WHERE Artikelnummer = @Artikelnummer)
BEGIN
	SELECT -14
	RETURN
END

INSERT INTO $ARTIKEL$ (ID, Artikelnummer, MatchCode, Teilenummer, Siehenummer, Bezeichnung, Kassabezeichnung, Warengruppe, Lager,
	Lagerplatz, Verpackungsmenge, VerpackungsmengeEinheit, Nachkommastellen, Rabatt, Verkaufspreis, Verkaufspreisdatum, Verrechnungsmenge,
	VerrechnungsmengeEinheit, [Umsatzsteuerschlüssel], [Erlöskonto], Hersteller, Lagerartikel, Teillieferung, [Rückstand], Seriennummer,
	Etikettendruck, Etikettenformular, BN_Verkaufspreis, BN_Einkaufspreis, Einkaufspreis, [Währung], EK_Faktor, Aktiv, Wareneinkaufskontogruppe,
	Garantiepreis, Preiscode, Batchnummer, ESTVERW, CENR, Katalog, Textbaustein, [Gelöscht], Einstandspreis, Internetartikel,
	EinzelstueckVerwaltung, Biersteuer, Artikelcode, WichtigeBemerkung, Statistik, Litermenge, Bemerkung)
VALUES (NEWID(), @Artikelnummer, @MatchCode, @Teilenummer, @Siehenummer, @Bezeichnung, @Kassabezeichnung, @WarengruppeID, @LagerID,
	@Lagerplatz, @Verpackungsmenge, @VerpackungsmengeEinheitID, @Nachkommastellen, @Rabatt, @Verkaufspreis, @Verkaufspreisdatum, @Verrechnungsmenge,
	@VerrechnungsmengeEinheitID, @UmsatzsteuerschlüsselID, @ErlöskontoID, @Hersteller, @Lagerartikel, @Teillieferung, @Rückstand, @Seriennummer,
	@Etikettendruck, @EtikettenformularID, @BN_Verkaufspreis, @BN_Einkaufspreis, @Einkaufspreis, @WährungID, @EK_Faktor, @Aktiv, @WareneinkaufskontogruppeID,
	@Garantiepreis, @PreiscodeID, @Batchnummer, @ESTVERW, @CENR, @Katalog, @TextbausteinID, @Gelöscht, @Einstandspreis, @Internetartikel,
	@EinzelstueckVerwaltung, @Biersteuer, @Artikelcode, @WichtigeBemerkung, @StatistikID, @Litermenge, @Bemerkung)
SELECT 0
