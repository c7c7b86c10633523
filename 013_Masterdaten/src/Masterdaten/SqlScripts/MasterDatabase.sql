-- ML-Soft master database: companies, users, tables, version and paths.
-- Run once into the SQL login's default database (start-server.sh does it through sqlcmd).
CREATE TABLE master_benutzer (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	Benutzername nvarchar(35) NOT NULL,
	Passwort nvarchar(35) NOT NULL DEFAULT ''
)
CREATE TABLE master_version (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	Version nvarchar(100) NOT NULL,
	Datum datetime NOT NULL
)
CREATE TABLE master_tabellen (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	Typ nvarchar(35) NOT NULL,
	Name nvarchar(35) NOT NULL
)
CREATE TABLE master_firmen (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	Firmenbezeichnung nvarchar(50) NOT NULL,
	Adressen nvarchar(50) NOT NULL,
	Konstanten nvarchar(50) NOT NULL,
	Textbausteine nvarchar(50) NOT NULL,
	TabellenPräfix nvarchar(50) NOT NULL,
	Artikel nvarchar(50) NOT NULL,
	Lizenz nvarchar(1000) NOT NULL DEFAULT '',
	LetzterZugriff datetime NULL
)
CREATE TABLE master_pfade (
	UpdateURL nvarchar(255) NOT NULL DEFAULT ''
)
CREATE TABLE master_tabellenversionen (
	Tabellenname nvarchar(100) NOT NULL PRIMARY KEY,
	Version int NOT NULL
)
GO
INSERT INTO master_benutzer (ID, Benutzername, Passwort) VALUES (NEWID(), 'Administrator', '')
INSERT INTO master_version (ID, Version, Datum) VALUES (NEWID(), '2.3.1.1', GETDATE())
INSERT INTO master_pfade (UpdateURL) VALUES ('')
GO
