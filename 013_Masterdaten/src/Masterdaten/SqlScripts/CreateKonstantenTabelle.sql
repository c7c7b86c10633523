-- ML-Soft: constants table $KONSTANTEN$ (MasterDaten.AddKonstantentabelle).
CREATE TABLE [$KONSTANTEN$] (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	Kennung nvarchar(15),
	Nummer int,
	Bezeichnung nvarchar(100) NOT NULL DEFAULT '',
	Wert nvarchar(4000),
	Steuerkonstante bit
)
GO
INSERT INTO [$KONSTANTEN$] ([ID], [Kennung], [Bezeichnung], [Wert], [Nummer], [Steuerkonstante]) VALUES (NEWID(), 'PRJSCHALTER', 'ProgrammUpdate durchführen J/N', 'J', 0, 0)
GO
