-- ML-Soft: article table $ARTIKEL$ and its text blocks $ARTIKEL$_Textbausteine (MasterDaten.AddArtikeltabelle).
CREATE TABLE [$ARTIKEL$] (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	Artikelnummer nvarchar(20),
	MatchCode nvarchar(45),
	Teilenummer nvarchar(15),
	Bezeichnung nvarchar(1000),
	Artikelcode nvarchar(20),
	Warengruppe uniqueidentifier,
	Lagerplatz nvarchar(6),
	Einstandspreis float,
	Garantiepreis float,
	[Gelöscht] bit
)
CREATE TABLE [$ARTIKEL$_Textbausteine] (
	ID uniqueidentifier NOT NULL PRIMARY KEY,
	Kennung nvarchar(15),
	Nummer int,
	Warengruppe uniqueidentifier,
	[Umsatzsteuerschlüssel] uniqueidentifier,
	[Erlöskonto] uniqueidentifier,
	Mengeneinheit uniqueidentifier,
	[Text] ntext,
	Bezeichnung nvarchar(50)
)
GO
