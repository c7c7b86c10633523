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
-- the shipping header $SPEDITIONKOPFDATEN$: sender, route, enclosures and package lines (where they are missing)
IF NOT EXISTS (SELECT * FROM syscolumns WHERE id = object_id('$SPEDITIONKOPFDATEN$') AND name = 'AbsenderID')
BEGIN
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD AbsenderID uniqueidentifier;
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Anrede nvarchar(6);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Zuname nvarchar(35);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Vorname nvarchar(35);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Name2 nvarchar(35);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Name3 nvarchar(35);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Strasse nvarchar(35);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Land nvarchar(3);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD PLZ nvarchar(8);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Ort nvarchar(35);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD [Von] nvarchar(35);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD [Nach] nvarchar(35);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Beilagen nvarchar(500);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Zeichen1 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Anzahl1 nvarchar(25);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Inhalt1 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Gewicht1 float;
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Zeichen2 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Anzahl2 nvarchar(25);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Inhalt2 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Gewicht2 float;
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Zeichen3 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Anzahl3 nvarchar(25);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Inhalt3 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Gewicht3 float;
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Zeichen4 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Anzahl4 nvarchar(25);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Inhalt4 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Gewicht4 float;
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Zeichen5 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Anzahl5 nvarchar(25);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Inhalt5 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Gewicht5 float;
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Zeichen6 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Anzahl6 nvarchar(25);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Inhalt6 nvarchar(50);
	ALTER TABLE [$SPEDITIONKOPFDATEN$] ADD Gewicht6 float;
END
GO
