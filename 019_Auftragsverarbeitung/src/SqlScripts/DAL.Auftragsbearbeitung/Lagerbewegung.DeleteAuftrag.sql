-- Löscht alle Lagerbewegungen eines Auftrags (@VerwaltungsID) und nimmt ihre Mengen aus dem Bestand ($LAGERMENGEN$).
UPDATE $LAGERMENGEN$ SET Bestand = ISNULL(Bestand, 0) - ISNULL((SELECT SUM(lb.Menge) FROM $LAGERBEWEGUNGEN$ AS lb, $KONSTANTEN$ AS k
		WHERE lb.VerwaltungsID = @VerwaltungsID AND k.ID = lb.Lager AND lb.ArtikelID = $LAGERMENGEN$.ArtikelID
		AND k.Nummer = $LAGERMENGEN$.Lagernummer AND ISNULL(lb.ProduktionsID, '') = ISNULL($LAGERMENGEN$.ProduktionsID, '')), 0)
	WHERE EXISTS (SELECT lb.ID FROM $LAGERBEWEGUNGEN$ AS lb, $KONSTANTEN$ AS k
		WHERE lb.VerwaltungsID = @VerwaltungsID AND k.ID = lb.Lager AND lb.ArtikelID = $LAGERMENGEN$.ArtikelID
		AND k.Nummer = $LAGERMENGEN$.Lagernummer AND ISNULL(lb.ProduktionsID, '') = ISNULL($LAGERMENGEN$.ProduktionsID, ''))

DELETE FROM $LAGERBEWEGUNGEN$ WHERE VerwaltungsID = @VerwaltungsID
