-- Import einer Konstante. 0: importiert; -1: Steuerkonstante mit Kennung und Nummer vorhanden;
-- -2: Konstante mit Kennung und Nummer vorhanden.
IF EXISTS (SELECT ID FROM $KONSTANTEN$ WHERE Kennung = @Kennung AND Nummer = @Nummer AND Steuerkonstante = 1)
	SELECT -1
ELSE IF EXISTS (SELECT ID FROM $KONSTANTEN$ WHERE Kennung = @Kennung AND Nummer = @Nummer)
	SELECT -2
ELSE
BEGIN
	INSERT INTO $KONSTANTEN$ (ID, Kennung, Nummer, Bezeichnung, Wert, Steuerkonstante)
		VALUES (NEWID(), @Kennung, @Nummer, @Bezeichnung, @Wert, @Steuerkonstante)
	SELECT 0
END
