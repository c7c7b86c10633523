using System;
using DAL.Common;
using DAL.Masterdaten;
using DAL.Stammdaten;

namespace MLSoft.Tests
{
	/// <summary>
	/// A test company on a fresh master database, created as ML-Setup creates one (MasterDaten.AddFirma),
	/// and its data opened as ML-Soft opens it (FirmenStammdaten for the user Administrator).
	/// </summary>
	public class Firma : MasterDatenbank
	{
		public readonly FirmaItemView FirmaItem;
		public readonly Tabellennamen Tabellennamen;
		public readonly FirmenStammdaten Stammdaten;

		public Firma()
		{
			// The constants table comes first, as the address and article tables are made with it.
			TabellenItemView kon = MasterDaten.AddKonstantentabelle("Konstanten");
			TabellenItemView adr = MasterDaten.AddAdresstabelle("Adressen", kon);
			TabellenItemView art = MasterDaten.AddArtikeltabelle("Artikel", kon);
			// Benutzer[0] is the one user of a fresh master database.
			FirmaItem = MasterDaten.AddFirma("Muster GmbH", kon, adr, art, MasterDaten.Benutzer[0], 0);
			// The table names are those recorded for the company, so the SQL here reaches the same
			// tables that ML-Soft uses.
			Tabellennamen = new Tabellennamen(FirmaItem.TabellenPräfix, FirmaItem.Adresstabelle, FirmaItem.Artikeltabelle, FirmaItem.Konstantentabelle, FirmaItem.Textbausteintabelle);
			Stammdaten = new FirmenStammdaten(Server.CurrentDatabase, FirmaItem, Tabellennamen, MasterDaten, "Administrator");
		}
	}
}
