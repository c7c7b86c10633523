/*
 * Builds the query for the inventory list of one cutoff date. The query text is a SQL script
 * embedded in the assembly, followed by an ORDER BY clause chosen by Sortierung, and the table
 * names are then substituted in the whole text. After that the range bounds, the date and the
 * minimum difference are bound as named parameters. The command runs on the connection the caller
 * passes in, and the script must use the aliases i and lg that the ORDER BY columns refer to.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Inventur.DBAL
{
	#region InventurlisteSQLCommand
	/// <summary>
	/// Liest die Inventursätze eines Stichtags für die Inventurliste und den Artikelbestand (Skript Inventurliste.sql):
	/// die Sätze in den Bereichen, deren Differenzwert dem Betrag nach mindestens Differenzwert ist, mit den Spalten,
	/// die InventurItemView(IDataReader) liest, sortiert nach dem Sortierkriterium.
	/// </summary>
	public class InventurlisteSQLCommand : global::DBAL.SQL.Client.SqlCommand
	{
		#region Constructors
		/// <param name="LagerVon">Nummer der Lagerkonstante</param>
		/// <param name="WarengruppeVon">Nummer der Warengruppe</param>
		/// <param name="ArtikelnummerVon">Artikelnummer im DB-Format (20 Stellen)</param>
		/// <param name="Differenzwert">kleinster Betrag des Differenzwerts (Inventurwert - Wert alt); 0: alle Sätze</param>
		public InventurlisteSQLCommand(IDbConnection DBConnection, Tabellennamen Tabellennamen,
			int LagerVon, int LagerBis, int WarengruppeVon, int WarengruppeBis,
			string LagerplatzVon, string LagerplatzBis, string ArtikelnummerVon, string ArtikelnummerBis,
			DateTime Inventurstichtag, double Differenzwert, InventurViewListSortColumns SortColumn)
		{
			this.Connection = DBConnection;

			// Encoding.Default is the system code page, so any non-ASCII characters in the script
			// are decoded with it. A wrong resource name makes GetManifestResourceStream return
			// null, and the StreamReader constructor then throws.
			CommandText = new System.IO.StreamReader(System.Reflection.Assembly.GetExecutingAssembly().
				GetManifestResourceStream("DAL.Inventur.SqlScripts.Inventurliste.sql"), System.Text.Encoding.Default).ReadToEnd();
			// The clause is appended with no separator of its own, so the script has to end in
			// whitespace or a line break and must not end with a statement terminator.
			CommandText += "ORDER BY " + Sortierung(SortColumn);

			// The substitution runs after the ORDER BY has been appended, so it also covers that
			// clause; the clause itself only names the aliases i and lg.
			this.CommandText = Tabellennamen.ReplaceTablenames(this.CommandText);

			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerVon", LagerVon));
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerBis", LagerBis));
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeVon", WarengruppeVon));
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@WarengruppeBis", WarengruppeBis));
			// A null text bound is sent as an empty string rather than DBNull. The int bounds have
			// no such case because they cannot be null.
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzVon", LagerplatzVon ?? ""));
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@LagerplatzBis", LagerplatzBis ?? ""));
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerVon", ArtikelnummerVon ?? ""));
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@ArtikelnummerBis", ArtikelnummerBis ?? ""));
			// Only the date part is sent: a cutoff date of 14:30 on a given day is passed as
			// midnight of that day.
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@InventurStichtag", Inventurstichtag.Date));
			this.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@Differenzwert", Differenzwert));
		}
		#endregion

		#region Methods
		/// <summary>
		/// die Sortierspalten wie in der Inventurübersicht (InventurViewDataAdapter); LagerplatzBezeichnung[desc] sortiert
		/// zuerst nach der Warengruppe, weil die Inventurliste dabei je Warengruppe Zwischensummen druckt
		/// </summary>
		private static string Sortierung(InventurViewListSortColumns SortColumn)
		{
			// The trailing columns of each list break ties, so rows with equal leading values come
			// out in a fixed order. For example, WGR_MatchCode orders by product group, then
			// MatchCode, and within equal MatchCodes by article number, warehouse and production
			// ID. Any value without its own case, including new enum members, gets the same order
			// as Warengruppe.
			switch (SortColumn)
			{
				case InventurViewListSortColumns.WGR_MatchCode: return "i.Warengruppe, i.MatchCode, i.Artikelnummer, lg.Nummer, i.ProduktionsID";
				case InventurViewListSortColumns.LP_Artikelnummer: return "i.Lagerplatz, i.Artikelnummer, lg.Nummer, i.ProduktionsID";
				case InventurViewListSortColumns.LP_MatchCode: return "i.Lagerplatz, i.MatchCode, i.Artikelnummer, lg.Nummer, i.ProduktionsID";
				case InventurViewListSortColumns.Lager: return "lg.Nummer, i.Warengruppe, i.Artikelnummer, i.ProduktionsID";
				case InventurViewListSortColumns.Warengruppe: return "i.Warengruppe, i.Artikelnummer, lg.Nummer, i.ProduktionsID";
				case InventurViewListSortColumns.Lagerplatz: return "i.Lagerplatz, i.Artikelnummer, lg.Nummer, i.ProduktionsID";
				case InventurViewListSortColumns.ProduktionsID: return "i.ProduktionsID, i.Artikelnummer, lg.Nummer";
				case InventurViewListSortColumns.Artikel: return "i.Artikelnummer, lg.Nummer, i.Lagerplatz, i.ProduktionsID";
				case InventurViewListSortColumns.Bezeichnung: return "i.Bezeichnung, i.Artikelnummer, lg.Nummer, i.Lagerplatz, i.ProduktionsID";
				case InventurViewListSortColumns.Inventurmenge: return "i.Inventurbestand, i.Artikelnummer, lg.Nummer, i.Lagerplatz, i.ProduktionsID";
				case InventurViewListSortColumns.LagerplatzBezeichnung: return "i.Warengruppe, i.Lagerplatz, i.Bezeichnung, i.Artikelnummer, lg.Nummer, i.ProduktionsID";
				// DESC applies only to the storage location and the description; the product group
				// stays ascending, so the groups keep their order.
				case InventurViewListSortColumns.LagerplatzBezeichnungdesc: return "i.Warengruppe, i.Lagerplatz DESC, i.Bezeichnung DESC, i.Artikelnummer, lg.Nummer, i.ProduktionsID";
				default: return "i.Warengruppe, i.Artikelnummer, lg.Nummer, i.ProduktionsID";
			}
		}
		#endregion
	}
	#endregion
}
