-- ML-Soft: eine neue Bestellvorschlagsliste ($BESTELLVORSCHLAG$) anlegen (DAL.Bestellwesen.DBAL.CreateBestellvorschlagCommand).
-- Die alte Liste wird gelöscht. Für jeden nicht gelöschten Artikel im Bereich (@ArtikelVon/@ArtikelBis im DB-Format,
-- @WarengruppeVon/@WarengruppeBis über die Nummer der Warengruppe, keine zählt als 0) wird der verfügbare Bestand
-- berechnet: Lagermengen aller Lager, ohne Lagerabbuchung beim Lieferscheindruck abzüglich der gelieferten Mengen der
-- Aufträge, zuzüglich der offenen Mengen (Rückstandsmengen) der Bestellungen.
-- Ein Artikel kommt in die Liste, wenn der verfügbare Bestand unter dem Mindestbestand zuzüglich @Toleranz Prozent liegt
-- oder (mit @MitMinusbestand) negativ ist; vorgeschlagen wird die Menge bis zum Höchstbestand (höchstens bis zum
-- Mindestbestand, wenn der Höchstbestand darunter liegt).
-- @MitMinusbestand = 0: Artikel mit negativem Bestand bleiben weg; @OhneLagerplatz = 0: Artikel ohne Lagerplatz bleiben
-- weg; @NurLagerartikel = 1: nur Lagerartikel.
-- Lieferant ist der günstigste Lieferant aus den Einkaufspreisen des Artikels (bei gleichem Preis der mit der kleineren
-- Nummer), sein Einkaufspreis der Preis des Vorschlags; ohne Lieferant bleibt LieferantID leer.
-- Die Vorschläge werden nach Artikelnummer durchnumeriert (Lfd.Nr.). Ergebnis: die Zahl der Vorschläge.
DELETE FROM $BESTELLVORSCHLAG$

INSERT INTO $BESTELLVORSCHLAG$ (ID, Nummer, Datum, Bestellart, ArtikelID, Bestand, Mindestbestand, Vorschlagsmenge, Einkaufspreis)
SELECT NEWID(), ROW_NUMBER() OVER (ORDER BY b.Artikelnummer), @Datum, @Bestellart, b.ArtikelID, b.Bestand, b.Mindestbestand,
	CASE WHEN b.Höchstbestand > b.Mindestbestand THEN b.Höchstbestand ELSE b.Mindestbestand END - b.Bestand, 0
FROM (SELECT a.ID AS ArtikelID, a.Artikelnummer, ISNULL(a.Lagerplatz, '') AS Lagerplatz, CASE WHEN a.Lagerartikel = 1 THEN 1 ELSE 0 END AS Lagerartikel,
		ISNULL(z.Mindestbestand, 0) AS Mindestbestand, ISNULL(z.Höchstbestand, 0) AS Höchstbestand,
		ISNULL((SELECT SUM(m.Bestand) FROM $LAGERMENGEN$ m WHERE m.ArtikelID = a.ID), 0)
		- CASE WHEN @LagerabbuchungBeiLSDruck = 1 THEN 0
			ELSE ISNULL((SELECT SUM(p.Liefermenge) FROM $AUFTRAGSPOSITIONEN$ p WHERE p.ArtikelID = a.ID), 0) END
		+ ISNULL((SELECT SUM(p.Rückstandsmenge) FROM $BESTELLPOSITIONEN$ p WHERE p.ArtikelID = a.ID), 0) AS Bestand
	FROM $ARTIKEL$ a
	LEFT JOIN $ARTIKELZUSATZDATEN$ z ON z.ArtikelID = a.ID
	LEFT JOIN $KONSTANTEN$ wg ON wg.ID = a.Warengruppe
	WHERE (a.Gelöscht = 0 OR a.Gelöscht IS NULL)
		AND a.Artikelnummer >= @ArtikelVon AND a.Artikelnummer <= @ArtikelBis
		AND ISNULL(wg.Nummer, 0) >= @WarengruppeVon AND ISNULL(wg.Nummer, 0) <= @WarengruppeBis) b
WHERE (b.Bestand < b.Mindestbestand * (100 + @Toleranz) / 100 OR (@MitMinusbestand = 1 AND b.Bestand < 0))
	AND CASE WHEN b.Höchstbestand > b.Mindestbestand THEN b.Höchstbestand ELSE b.Mindestbestand END - b.Bestand > 0
	AND (@MitMinusbestand = 1 OR b.Bestand >= 0)
	AND (@OhneLagerplatz = 1 OR b.Lagerplatz <> '')
	AND (@NurLagerartikel = 0 OR b.Lagerartikel = 1)

UPDATE $BESTELLVORSCHLAG$ SET LieferantID = (SELECT TOP 1 e.Lieferant FROM $EINKAUFSPREISE$ e JOIN $ADRESSEN$ l ON l.ID = e.Lieferant
	WHERE e.ArtikelID = $BESTELLVORSCHLAG$.ArtikelID AND (l.Gelöscht = 0 OR l.Gelöscht IS NULL)
	ORDER BY ISNULL(e.Einkaufspreis, 0), l.Nummer)

UPDATE $BESTELLVORSCHLAG$ SET Einkaufspreis = ISNULL((SELECT TOP 1 e.Einkaufspreis FROM $EINKAUFSPREISE$ e
	WHERE e.ArtikelID = $BESTELLVORSCHLAG$.ArtikelID AND e.Lieferant = $BESTELLVORSCHLAG$.LieferantID ORDER BY e.Datum DESC), 0)
WHERE LieferantID IS NOT NULL

SELECT COUNT(*) FROM $BESTELLVORSCHLAG$
