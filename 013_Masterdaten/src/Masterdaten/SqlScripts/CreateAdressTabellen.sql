-- ML-Soft: address table $ADRESSEN$ with its contact persons and activities (MasterDaten.AddAdresstabelle).
CREATE TABLE [$ADRESSEN$] (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	Nummer int,
	MatchCode nvarchar(45),
	Titel nvarchar(35),
	Anrede nvarchar(35),
	Zuname nvarchar(35),
	Vorname nvarchar(35),
	Strasse nvarchar(35),
	Land nvarchar(3),
	PLZ nvarchar(8),
	Ort nvarchar(30),
	Name2 nvarchar(35),
	Name3 nvarchar(35),
	Telefon nvarchar(35),
	Telefon2 nvarchar(35),
	Mobiltelefon nvarchar(35),
	Fax nvarchar(35),
	eMail nvarchar(50),
	Homepage nvarchar(50),
	[PersönlicheAnrede] nvarchar(40),
	Adressgruppe nvarchar(20),
	Adressart nvarchar(20),
	Bemerkung ntext,
	[Gelöscht] bit,
	WerbeCodes nvarchar(50),
	WichtigeBemerkung bit,
	FibuKZ bit
)
CREATE TABLE [$ADRESSEN$_Ansprechpartner] (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	KontaktID uniqueidentifier,
	AnsprechpartnerID uniqueidentifier
)
CREATE TABLE [$ADRESSEN$_Aktivitäten] (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	ErfassungsDatum datetime,
	Erfasser uniqueidentifier,
	Beschreibung nvarchar(35),
	Termin datetime,
	Verantwortlicher uniqueidentifier,
	Kontakt uniqueidentifier,
	Status uniqueidentifier,
	Bemerkung nvarchar(3000) NOT NULL DEFAULT ''
)
GO
