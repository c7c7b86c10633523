-- Export der Adressen mit Nummer von @Von bis @Bis, Spalten in der Reihenfolge der Exportzeile.
SELECT ID, Nummer, MatchCode, Titel, Anrede, Zuname, Vorname, Strasse, Land, PLZ, Ort, Name2, Name3, Telefon, Telefon2,
	Mobiltelefon, Fax, eMail, Homepage, [PersönlicheAnrede], Adressgruppe, Adressart, [Gelöscht], WerbeCodes,
	WichtigeBemerkung, FibuKZ, Bemerkung
FROM $ADRESSEN$
WHERE Nummer BETWEEN @Von AND @Bis
ORDER BY Nummer
