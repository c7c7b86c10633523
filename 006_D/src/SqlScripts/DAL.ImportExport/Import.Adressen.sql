-- Import einer Adresse. 0: importiert; -1: Adresse mit der Nummer vorhanden; -2: gelöschte Adresse mit der Nummer vorhanden.
IF EXISTS (SELECT ID FROM $ADRESSEN$ WHERE Nummer = @Nummer AND ([Gelöscht] = 0 OR [Gelöscht] IS NULL))
	SELECT -1
ELSE IF EXISTS (SELECT ID FROM $ADRESSEN$ WHERE Nummer = @Nummer)
	SELECT -2
ELSE
BEGIN
	INSERT INTO $ADRESSEN$ (ID, Nummer, MatchCode, Titel, Anrede, Zuname, Vorname, Strasse, Land, PLZ, Ort, Name2, Name3,
		Telefon, Telefon2, Mobiltelefon, Fax, eMail, Homepage, [PersönlicheAnrede], Adressgruppe, Adressart, [Gelöscht],
		WerbeCodes, WichtigeBemerkung, FibuKZ, Bemerkung)
	VALUES (NEWID(), @Nummer, @MatchCode, @Titel, @Anrede, @Zuname, @Vorname, @Strasse, @Land, @PLZ, @Ort, @Name2, @Name3,
		@Telefon, @Telefon2, @Mobiltelefon, @Fax, @eMail, @Homepage, @PersönlicheAnrede, @Adressgruppe, @Adressart, @Gelöscht,
		@WerbeCodes, @WichtigeBemerkung, @FibuKZ, @Bemerkung)
	SELECT 0
END
