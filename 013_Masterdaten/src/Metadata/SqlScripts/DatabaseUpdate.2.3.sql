-- ML-Soft master database 2.2 -> 2.3: table versions of the shared tables
IF NOT EXISTS (SELECT * FROM sysobjects WHERE name = 'master_tabellenversionen')
	CREATE TABLE master_tabellenversionen (
		Tabellenname nvarchar(100) NOT NULL PRIMARY KEY,
		Version int NOT NULL
	)
GO
