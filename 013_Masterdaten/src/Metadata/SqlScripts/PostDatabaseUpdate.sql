-- runs after each update script of the master database: no table version may stay below 0
DELETE FROM master_tabellenversionen WHERE Version < 0
GO
