-- Legt eine gedruckte Sammelrechnung an (@Lieferscheine: die Lieferdaten der Aufträge): die Kopfzeile in $BELEG_KOPFZEILEN$ und die Positionen aus @Positionen
-- (<Root><Pos m nks me an p pp vm ID sl sr srw kr krw bs wg lsn lsnd/>...</Root>, Zahlen mit Dezimalpunkt)
-- in $BELEG_POSITIONEN$; Text und Positionsnummer kommen aus der Position ($POSITIONEN$, über ID).
-- Laufnummer ist die Reihenfolge im Beleg. Liefert die ID des Belegs.
DECLARE @BelegID uniqueidentifier
DECLARE @hDoc int

SET @BelegID = NEWID()

INSERT INTO $BELEG_KOPFZEILEN$ (ID, Auftragsnummer, Belegnummer, Belegdatum, Adresse, Anschrift, Zusatztext, Zusatzinformation,
	[Überschrift], LeerzeilenZwischenPositionen, FensterkuvertPosX, FensterkuvertPosY, [AbstandVorÜberschrift], MitPreis, Werbetext,
	Auftragsrabatt, USTBetrag, [Währung], USTBefreiungstext, USTPositionen, BruttoAuftragswerte, Adressbezeichnung, Betragbezeichnung,
	Rabattbezeichnung, UID_NR, Einleitungstext, BN_Preis, Auftragsart, Rechnungsart, Sprache, Lieferscheine, MitSumme)
VALUES (@BelegID, @Auftragsnummer, @Belegnummer, @Belegdatum, @Adresse, @Anschrift, @Zusatztext, @Zusatzinformation,
	@Überschrift, @LeerzeilenZwischenPositionen, @FensterkuvertPosX, @FensterkuvertPosY, @AbstandVorÜberschrift, @MitPreis, @Werbetext,
	@Auftragsrabatt, @USTBetrag, @Währung, @USTBefreiungstext, @USTPositionen, @BruttoAuftragswerte, @Adressbezeichnung, @Betragbezeichnung,
	@Rabattbezeichnung, @UID_NR, @Einleitungstext, @BN_Preis, @Auftragsart, @Rechnungsart, @Sprache, @Lieferscheine, @MitSumme);

EXEC sp_xml_preparedocument @hDoc OUTPUT, @Positionen;

INSERT INTO $BELEG_POSITIONEN$ (ID, BelegID, Laufnummer, PositionID, Positionsnummer, Artikelnummer, [Text], Menge, Nachkommastellen,
	Mengeneinheit, Preis, Positionspreis, Verrechnungsmenge, [Stücklänge], Sonderrabatt, SonderrabattWert, Konditionenrabatt,
	KonditionenrabattWert, BiersteuerWert, Warengruppe, Lieferscheinnummer, Lieferscheindatum)
SELECT NEWID(), @BelegID, x.Laufnummer, x.ID, ISNULL(p.Positionsnummer, 0), x.an, ISNULL(p.[Text], ''), x.m, x.nks,
	x.me, x.p, x.pp, x.vm, x.sl, x.sr, x.srw, x.kr,
	x.krw, x.bs, x.wg, x.lsn, CAST(REPLACE(LEFT(x.lsnd, 10), '-', '') AS datetime)
FROM OPENXML(@hDoc, '/Root/Pos', 1)
	WITH (Laufnummer int '@mp:id', m float, nks int, me nvarchar(20), an nvarchar(20), p float, pp float, vm float,
		ID uniqueidentifier, sl nvarchar(1000), sr float, srw float, kr float, krw float, bs float, wg nvarchar(20),
		lsn int, lsnd nvarchar(20)) AS x
	LEFT JOIN $POSITIONEN$ AS p ON p.ID = x.ID;

EXEC sp_xml_removedocument @hDoc;

SELECT @BelegID;
