-- ML-Soft: ersetzt die Ansprechpartner der Adresse @KontaktID durch die Adressen, deren ID in @APWCXml steht
-- (<Root><Ap ID="{guid}"/>...</Root>, KontakteDataAdapter.UpdateAnsprechpartnerWerbecodes).
DELETE FROM $ANSPRECHPARTNER$ WHERE KontaktID = @KontaktID
INSERT INTO $ANSPRECHPARTNER$ (ID, KontaktID, AnsprechpartnerID)
SELECT NEWID(), @KontaktID, a.ID
FROM $ADRESSEN$ AS a
WHERE CHARINDEX('"' + CAST(a.ID AS nvarchar(36)) + '"', @APWCXml) > 0
