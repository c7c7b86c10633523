/*
 * Reads all stock movements in one query for a list view. Satzart and Auftragsart names come from
 * two joins on the constants table, and the address matchcode and number come from the row that
 * LieferantID points to. No sort columns are passed to the base, and the order is fixed by date
 * and then article number.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Lagerbuchhaltung.DBAL
{
	/// <summary>
	/// Liest die Lagerbewegungen ($LAGERBEWEGUNGEN$) mit Satzart und Auftragsart als Text und
	/// Matchcode und Nummer der Adresse (Lieferant oder Kunde), nach Datum und Artikelnummer geordnet.
	/// </summary>
	public class LagerbewegungViewDataAdapter : DALItemViewDataAdapter
	{
		#region Konstruktor
		public LagerbewegungViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen)
			: base(DbConnection, Tabellennamen.Lagerbewegungen, null)
		{
			// ISNULL gives each field a default ('' for text, 0 for numbers), so the view rows
			// carry no DBNull. The LEFT JOINs keep movements whose constant or address is missing.
			da.SelectCommand.CommandText =
				"SELECT lb.ID, ISNULL(lb.Artikelnummer, '') AS Artikelnummer, ISNULL(lb.ArtikelBezeichnung, '') AS ArtikelBezeichnung,"
				+ " ISNULL(lb.Menge, 0) AS Menge, ISNULL(lb.EK_Preis, 0) AS EK_Preis, ISNULL(lb.EK_Faktor, 0) AS EK_Faktor,"
				+ " ISNULL(lb.VK_Preis, 0) AS VK_Preis, ISNULL(lb.ES_Preis, 0) AS ES_Preis, ISNULL(lb.Nachschlag, 0) AS Nachschlag,"
				+ " ISNULL(lb.Konditionenrabatt, 0) AS Konditionenrabatt, ISNULL(lb.Sonderrabatt, 0) AS Sonderrabatt, ISNULL(lb.Zuschlag, 0) AS Zuschlag,"
				+ " ISNULL(lb.Auftragsnummer, 0) AS Auftragsnummer, lb.Datum, ISNULL(s.Bezeichnung, '') AS Satzart,"
				+ " ISNULL(lb.Währungskurs, '') AS Währungskurs, ISNULL(aa.Bezeichnung, '') AS Auftragsart,"
				+ " ISNULL(lb.Belegnummer, 0) AS Belegnummer, ISNULL(lb.ProduktionsID, '') AS ProduktionsID,"
				+ " ISNULL(lb.VerwaltungsID, '00000000-0000-0000-0000-000000000000') AS VerwaltungsID,"
				+ " ISNULL(a.MatchCode, '') AS Matchcode, ISNULL(a.Nummer, 0) AS Adressnummer"
				+ " FROM $LAGERBEWEGUNGEN$ AS lb"
				+ " LEFT JOIN $KONSTANTEN$ AS s ON s.ID = lb.Satzart"
				+ " LEFT JOIN $KONSTANTEN$ AS aa ON aa.ID = lb.Auftragsart"
				+ " LEFT JOIN $ADRESSEN$ AS a ON a.ID = lb.LieferantID"
				+ " ORDER BY lb.Datum, lb.Artikelnummer";
			// The placeholders are replaced only once the whole text is built, so all four tables
			// are covered.
			da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(da.SelectCommand.CommandText);
		}
		#endregion
	}
}
