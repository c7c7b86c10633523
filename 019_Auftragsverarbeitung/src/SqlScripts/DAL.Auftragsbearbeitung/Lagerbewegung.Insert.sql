-- Schreibt eine Lagerbewegung und bucht ihre Menge in den Bestand des Lagers ($LAGERMENGEN$, je Artikel,
-- Lagernummer und ProduktionsID). Eine Lagerbewegung eines Auftrags (VerwaltungsID gesetzt) zählt mit ihrer
-- Menge (Liefermenge der Position); eine einzeln erfasste Lagerbewegung zählt mit Menge * Verrechnungsmenge
-- (Anzahl der Verpackungseinheiten mal Verpackungsmenge, wie im gleitenden Einstandspreis).
-- @Einstandspreis: der neue Einstandspreis des Artikels.
DECLARE @Lagernummer int
DECLARE @Bestandsmenge float
DECLARE @Produktion nvarchar(30)

SET @Lagernummer = ISNULL((SELECT Nummer FROM $KONSTANTEN$ WHERE ID = @Lager), 0)
SET @Produktion = ISNULL(@ProduktionsID, '')
IF @VerwaltungsID IS NULL OR @VerwaltungsID = '00000000-0000-0000-0000-000000000000'
	SET @Bestandsmenge = ISNULL(@Menge, 0) * ISNULL(@Verrechnungsmenge, 1)
ELSE
	SET @Bestandsmenge = ISNULL(@Menge, 0)

IF @ArtikelID IS NOT NULL AND @ArtikelID <> '00000000-0000-0000-0000-000000000000'
BEGIN
	IF EXISTS (SELECT ID FROM $LAGERMENGEN$ WHERE ArtikelID = @ArtikelID AND Lagernummer = @Lagernummer AND ISNULL(ProduktionsID, '') = @Produktion)
		UPDATE $LAGERMENGEN$ SET Bestand = ISNULL(Bestand, 0) + @Bestandsmenge
			WHERE ArtikelID = @ArtikelID AND Lagernummer = @Lagernummer AND ISNULL(ProduktionsID, '') = @Produktion
	ELSE
		INSERT INTO $LAGERMENGEN$ (ID, ArtikelID, Lagernummer, ProduktionsID, Bestand)
			VALUES (NEWID(), @ArtikelID, @Lagernummer, @Produktion, @Bestandsmenge)

	UPDATE $ARTIKEL$ SET Einstandspreis = @Einstandspreis WHERE ID = @ArtikelID
END

INSERT INTO $LAGERBEWEGUNGEN$ (ID, Satzart, Datum, Lager, Lagerplatz, LieferantID, Auftragsnummer, Warengruppe, ArtikelID,
	Artikelnummer, ArtikelBezeichnung, Teilenummer, Menge, EK_Preis, Währungskurs, VerrechnungsmengeEinheit, Verrechnungsmenge,
	EK_Faktor, Nachschlag, Zuschlag, VK_Preis, ES_Preis, Konditionenrabatt, Sonderrabatt, Wareneinkaufskonto, Kundenauftrag,
	ZusatzID, Auftragsart, ProduktionsID, Belegnummer, VerwaltungsID, DKZ)
VALUES (@ID, @Satzart, @Datum, @Lager, @Lagerplatz, @LieferantID, @Auftragsnummer, @Warengruppe, @ArtikelID,
	ISNULL((SELECT Artikelnummer FROM $ARTIKEL$ WHERE ID = @ArtikelID), ''), @ArtikelBezeichnung, @Teilenummer, @Menge, @EK_Preis,
	@Währungskurs, @VerrechnungsmengeEinheit, @Verrechnungsmenge, @EK_Faktor, @Nachschlag, @Zuschlag, @VK_Preis, @ES_Preis,
	@Konditionenrabatt, @Sonderrabatt, @Wareneinkaufskonto, @Kundenauftrag, @ZusatzID, @Auftragsart, @ProduktionsID, @Belegnummer,
	@VerwaltungsID, @DKZ)
