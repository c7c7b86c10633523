-- ML-Soft company tables 2.2 -> 2.3: the order proposal list $BESTELLVORSCHLAG$ with its columns (the list is rebuilt by
-- "Neue Bestellvorschlagsliste", so the table is created anew)
IF EXISTS (SELECT * FROM sysobjects WHERE name = '$BESTELLVORSCHLAG$')
	DROP TABLE [$BESTELLVORSCHLAG$]
GO
CREATE TABLE [$BESTELLVORSCHLAG$] (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	Nummer int,
	Datum datetime,
	Bestellart uniqueidentifier,
	ArtikelID uniqueidentifier,
	LieferantID uniqueidentifier,
	Bestand float,
	Mindestbestand float,
	Vorschlagsmenge float,
	Einkaufspreis float
)
GO
