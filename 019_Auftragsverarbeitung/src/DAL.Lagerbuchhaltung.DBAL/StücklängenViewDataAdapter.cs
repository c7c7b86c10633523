/*
 * Lists piece-length lists with their article number, article name and computed total quantity. It
 * can filter by article, and it can keep only lists that no current or archived order position
 * refers to. The parameter is added only when the article filter is in the text.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;
using DBAL.SQL.Client;

namespace DAL.Lagerbuchhaltung.DBAL
{
	/// <summary>
	/// Liest die Stücklängenlisten ($STÜCKLÄNGEN$) mit Artikelnummer, Artikelbezeichnung und Gesamtmenge
	/// (Summe Stück * Menge), nach Artikelnummer und Nummer geordnet.
	/// </summary>
	public class StücklängenViewDataAdapter : DALItemViewDataAdapter
	{
		#region Konstruktor
		/// <param name="ArtikelID">nur die Listen dieses Artikels; Guid.Empty: alle Listen</param>
		/// <param name="UnusedOnly">nur Listen, die in keiner Auftragsposition verwendet werden</param>
		public StücklängenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, Guid ArtikelID, bool UnusedOnly)
			: base(DbConnection, Tabellennamen.Stücklängen, null)
		{
			string Gesamtmenge = "";
			// Builds the sum of all fifteen Stueck × Menge products, with NULL taken as 0; for
			// example Stueck1 = 4, Menge1 = 2.5, Stueck2 = 2, Menge2 = 1 and the rest empty gives
			// 12.
			for (int i = 1; i < 16; i++)
				Gesamtmenge += (i == 1 ? "" : " + ") + "ISNULL(s.Stueck" + i.ToString() + ", 0) * ISNULL(s.Menge" + i.ToString() + ", 0)";

			string Bedingung = "";
			if (ArtikelID != Guid.Empty)
				Bedingung = " WHERE s.ArtikelID = @ArtikelID";
			// The unused filter begins with WHERE or with AND, depending on whether the article
			// filter is already there.
			if (UnusedOnly)
				Bedingung += (Bedingung == "" ? " WHERE" : " AND")
					+ " NOT EXISTS (SELECT ap.ID FROM $AUFTRAGSPOSITIONEN$ AS ap WHERE ap.Stücklängen = s.ID)"
					+ " AND NOT EXISTS (SELECT aap.ID FROM $ARCHIVAUFTRAGSPOSITIONEN$ AS aap WHERE aap.Stücklängen = s.ID)";

			SqlCommand cmd = (SqlCommand)da.SelectCommand;
			cmd.CommandText =
				"SELECT s.ID, ISNULL(a.Artikelnummer, '') AS Artikelnummer, ISNULL(a.Bezeichnung, '') AS Artikelbezeichnung,"
				+ " ISNULL(s.Bezeichnung, '') AS Bezeichnung, ISNULL(s.Nummer, 0) AS Nummer,"
				+ " CAST(" + Gesamtmenge + " AS float) AS Gesamtmenge, ISNULL(s.Gewicht, 0) AS Gewicht"
				+ " FROM $STÜCKLÄNGEN$ AS s LEFT JOIN $ARTIKEL$ AS a ON a.ID = s.ArtikelID"
				+ Bedingung
				+ " ORDER BY Artikelnummer, Nummer";
			cmd.CommandText = Tabellennamen.ReplaceTablenames(cmd.CommandText);
			// Added only under the same condition that put @ArtikelID into the text, so the
			// parameters always match the placeholders.
			if (ArtikelID != Guid.Empty)
				cmd.Parameters.Add(new SqlParameter("@ArtikelID", ArtikelID));
		}
		#endregion
	}
}
