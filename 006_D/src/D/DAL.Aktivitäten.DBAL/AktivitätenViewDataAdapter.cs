/*
 * Builds the SQL that reads activities for the list. The constructor writes a SELECT that joins
 * each activity to its contact, recorder, responsible person and status constant. It then appends
 * one WHERE condition, with its parameter, for each filter that is set. The two static maps give
 * each AktivitätenViewListSortColumns value a result column for searching and an ORDER BY list for
 * the base. Table placeholders are resolved last, once the whole text is assembled.
 */
using System;
using System.Collections;
using System.Data;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Aktivitäten.DBAL
{
	/// <summary>
	/// Liest die Aktivitäten, deren Termin in den Tagen DatumVon bis DatumBis liegt (jeweils der ganze Tag).
	/// Eingeschränkt werden sie auf den Benutzerfilter (nur Aktivitäten, für die er verantwortlich ist; Guid.Empty: alle),
	/// auf die Namen (Zuname Vorname) des Verantwortlichen und der Adresse von/bis (null: ohne Grenze) und auf die
	/// Nummern des Status von/bis (eine Aktivität ohne Status hat die Nummer 0).
	/// </summary>
	public class AktivitätenViewDataAdapter : DALItemViewDataAdapter
	{
		#region Felder
		/// <summary>
		/// Result column behind each sort value; the list's IndexOf uses it to pick the column to
		/// search.
		/// </summary>
		public static readonly SortedList ColumnNames = new SortedList();
		/// <summary>
		/// ORDER BY text per sort value; each list adds a second column so that ties have a fixed
		/// order, for example several activities of one contact by Termin.
		/// </summary>
		public static readonly SortedList SortColumns = new SortedList();
		#endregion

		#region Konstruktoren
		static AktivitätenViewDataAdapter()
		{
			ColumnNames[AktivitätenViewListSortColumns.Termin] = "Termin";
			ColumnNames[AktivitätenViewListSortColumns.Adresse] = "Kontakt";
			ColumnNames[AktivitätenViewListSortColumns.Verantwortlicher] = "Verantwortlicher";
			ColumnNames[AktivitätenViewListSortColumns.Status] = "StatusNummer";
			ColumnNames[AktivitätenViewListSortColumns.Beschreibung] = "Beschreibung";

			SortColumns[AktivitätenViewListSortColumns.Termin] = "Termin, Kontakt";
			SortColumns[AktivitätenViewListSortColumns.Adresse] = "Kontakt, Termin";
			SortColumns[AktivitätenViewListSortColumns.Verantwortlicher] = "Verantwortlicher, Termin";
			SortColumns[AktivitätenViewListSortColumns.Status] = "StatusNummer, Termin";
			SortColumns[AktivitätenViewListSortColumns.Beschreibung] = "Beschreibung, Termin";
		}

		public AktivitätenViewDataAdapter(IDbConnection DbConnection, Tabellennamen Tabellennamen, Guid BenutzerfilterID,
			DateTime DatumVon, DateTime DatumBis,
			string VerantwortlicherVon, string VerantwortlicherBis,
			string AdresseVon, string AdresseBis,
			int StatusVon, int StatusBis)
			: base(DbConnection, Tabellennamen.Aktivitäten, SortColumns)
		{
			// The same name expressions are used in the WHERE clause, so the von/bis filters
			// compare exactly the text the list shows. LTRIM drops the leading blank when Zuname
			// is missing, and a person with neither name gives an empty string.
			string Verantwortlicher = "LTRIM(ISNULL(v.Zuname, '') + ' ' + ISNULL(v.Vorname, ''))";
			string Adresse = "LTRIM(ISNULL(k.Zuname, '') + ' ' + ISNULL(k.Vorname, ''))";

			this.da.SelectCommand.CommandText =
				"SELECT akt.ID, akt.Termin, akt.ErfassungsDatum, ISNULL(akt.Beschreibung, '') AS Beschreibung,"
				+ " ISNULL(akt.Bemerkung, '') AS Bemerkung,"
				+ " " + Adresse + " AS Kontakt, ISNULL(k.Nummer, 0) AS Kontaktnummer,"
				+ " LTRIM(ISNULL(e.Zuname, '') + ' ' + ISNULL(e.Vorname, '')) AS Erfasser,"
				+ " " + Verantwortlicher + " AS Verantwortlicher,"
				+ " CASE WHEN st.ID IS NULL THEN '    ' ELSE STR(st.Nummer, 4) + ' ' + ISNULL(st.Wert, '') END AS Status,"
				+ " ISNULL(st.Nummer, 0) AS StatusNummer\n"
				+ "FROM $AKTIVITAETEN$ akt\n"
				+ "LEFT JOIN $ADRESSEN$ k ON k.ID = akt.Kontakt\n"
				+ "LEFT JOIN $ADRESSEN$ e ON e.ID = akt.Erfasser\n"
				+ "LEFT JOIN $ADRESSEN$ v ON v.ID = akt.Verantwortlicher\n"
				+ "LEFT JOIN $KONSTANTEN$ st ON st.ID = akt.Status\n";

			// The lower bound is inclusive from midnight of DatumVon, whatever its time of day.
			string Where = "WHERE akt.Termin >= @DatumVon";
			this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@DatumVon", DatumVon.Date));
			// The upper bound is exclusive at the midnight after DatumBis, so the whole last day
			// counts: DatumBis at 14:00 becomes the start of the following day. A DatumBis on the
			// last representable day means no upper bound, because AddDays(1) would leave the
			// DateTime range.
			if (DatumBis.Date < DateTime.MaxValue.Date)
			{
				Where += " AND akt.Termin < @DatumBis";
				this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@DatumBis", DatumBis.Date.AddDays(1)));
			}
			if (BenutzerfilterID != Guid.Empty)
			{
				Where += " AND akt.Verantwortlicher = @BenutzerfilterID";
				this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@BenutzerfilterID", BenutzerfilterID));
			}
			// A null name bound leaves that side open. A given bound is trimmed, and the
			// comparison follows the database collation.
			if (VerantwortlicherVon != null)
			{
				Where += " AND " + Verantwortlicher + " >= @VerantwortlicherVon";
				this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@VerantwortlicherVon", VerantwortlicherVon.Trim()));
			}
			if (VerantwortlicherBis != null)
			{
				Where += " AND " + Verantwortlicher + " <= @VerantwortlicherBis";
				this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@VerantwortlicherBis", VerantwortlicherBis.Trim()));
			}
			if (AdresseVon != null)
			{
				Where += " AND " + Adresse + " >= @AdresseVon";
				this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@AdresseVon", AdresseVon.Trim()));
			}
			if (AdresseBis != null)
			{
				Where += " AND " + Adresse + " <= @AdresseBis";
				this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@AdresseBis", AdresseBis.Trim()));
			}
			// The status range is always applied, and activities without a status count as 0, so
			// any StatusVon above 0 drops them.
			Where += " AND ISNULL(st.Nummer, 0) >= @StatusVon AND ISNULL(st.Nummer, 0) <= @StatusBis";
			this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@StatusVon", StatusVon));
			this.da.SelectCommand.Parameters.Add(new global::DBAL.SQL.Client.SqlParameter("@StatusBis", StatusBis));

			this.da.SelectCommand.CommandText += Where;
			// Replaces the $...$ placeholders in the complete text with the configured table
			// names.
			this.da.SelectCommand.CommandText = Tabellennamen.ReplaceTablenames(this.da.SelectCommand.CommandText);
		}
		#endregion
	}
}
