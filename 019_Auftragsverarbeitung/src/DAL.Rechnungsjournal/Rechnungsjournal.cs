using System;
using DAL.Common;
using DBAL;

namespace DAL.Rechnungsjournal
{
	/// <summary>
	/// Ablage des Rechnungsjournals: Status der gedruckten Einträge (' ' neu, 'T' im Tagesjournal gedruckt,
	/// 'A' abgelegt) und Löschen abgelegter Einträge.
	/// </summary>
	public class Rechnungsjournal
	{
		/// <summary>
		/// setzt den Status aller Einträge der Liste
		/// </summary>
		public static void SetJournalEintragStatus(ServerConnection Connection, Tabellennamen Tabellennamen, RechnungsjournalViewList Einträge, char Status)
		{
			foreach (RechnungsjournalItemView Eintrag in Einträge)
				Connection.ExecuteSQLQuery(Tabellennamen.ReplaceTablenames(
					"UPDATE $RECHNUNGSJOURNAL$ SET Status = '" + Status + "' WHERE ID = '" + Eintrag.ID + "'"));
		}

		/// <summary>
		/// löscht alle Einträge der Liste aus dem Journal
		/// </summary>
		public static void DeleteJournalEintrag(ServerConnection Connection, Tabellennamen Tabellennamen, RechnungsjournalViewList Einträge)
		{
			foreach (RechnungsjournalItemView Eintrag in Einträge)
				Connection.ExecuteSQLQuery(Tabellennamen.ReplaceTablenames(
					"DELETE FROM $RECHNUNGSJOURNAL$ WHERE ID = '" + Eintrag.ID + "'"));
		}
	}
}
