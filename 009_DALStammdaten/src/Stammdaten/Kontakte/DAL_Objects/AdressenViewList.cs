/*
 * Presents address rows from the contact view as a list of KontakteItemView entries. One
 * constructor reads through AdressenViewDataAdapter and narrows the rows with a row filter on the
 * address kind. The other wraps an existing DataTable, as Kontakt does for its contact persons.
 * Add and Remove edit that table directly, while IndexOf and IsUnique turn column keys into names
 * through AdressenViewDataAdapter.ColumnNames before calling the base lookups.
 */
using System;


using System.Data;

using DAL.Common;

using DAL.Common.DBAL;

using DAL.Kontakte.DBAL;



namespace DAL.Kontakte

{
	/// <summary>

	/// Bezeichnung des Datacontainers: AdressenView

	/// Bezeichnung der Basisklasse:	KontakteItemView

	/// </summary>

	public class AdressenViewList : DALItemViewList

	{

		public AdressenViewList(AdressenViewDataAdapter da, Adressart _Adressart) : base((IDALItemViewReader) new DALItemViewReader(da), typeof(KontakteItemView))

		{

			// The chosen kind sets both the list title and a filter on the Adressart column. Alle
			// sets no filter, so every row is shown, and a value not handled by the switch leaves
			// both unset.
			switch (_Adressart)

			{

				case Adressart.Alle:

					Description = "Adressen";

					break;

				case Adressart.Kunden:

					Description = "Kunden";

					DALItemViewReader.RowFilter = "Adressart = 'K'";

					break;

				case Adressart.Interessent:

					Description = "Interessent";

					DALItemViewReader.RowFilter = "Adressart = 'I'";

					break;

				case Adressart.Lieferanten:

					Description = "Lieferanten";

					DALItemViewReader.RowFilter = "Adressart = 'L'";

					break;

				case Adressart.Mitarbeiter:

					Description = "Mitarbeiter";

					DALItemViewReader.RowFilter = "Adressart = 'M'";

					break;

				case Adressart.Vertreter:

					Description = "Vertreter";

					DALItemViewReader.RowFilter = "Adressart = 'V'";

					break;

				case Adressart.Kontaktperson:

					Description = "Kontaktperson";

					DALItemViewReader.RowFilter = "Adressart = 'Kontaktperson'";

					break;

			}

		}



		public AdressenViewList(DataTable dt) : base(dt, typeof(KontakteItemView))

		{}



		/// <summary>
		/// Copies the view's fields into a new row of the wrapped table and appends it, then raises
		/// the state event. It returns -1 when the item or the table is null, and otherwise the row
		/// count after adding, so the first added row gives 1.
		/// </summary>
		public int Add(KontakteItemView NeueKontaktView)

		{

			if (NeueKontaktView == null || DALItemViewTable == null) return -1;



			DataRow dr		= DALItemViewTable.NewRow(); 

			dr["ID"]			= NeueKontaktView.ID;

			dr["Nummer"]		= NeueKontaktView.Nummer;

			dr["MatchCode"]		= NeueKontaktView.MatchCode;

			dr["Adressgruppe"]	= NeueKontaktView.Adressgruppe;

			dr["Adressart"]		= NeueKontaktView.Adressart;

			dr["Anrede"]		= NeueKontaktView.Anrede;

			dr["Zuname"]		= NeueKontaktView.Zuname;

			dr["Vorname"]		= NeueKontaktView.Vorname;

			dr["Name2"]			= NeueKontaktView.Name2;

			dr["Name3"]			= NeueKontaktView.Name3;

			dr["Land"]			= NeueKontaktView.Land;

			dr["PLZ"]			= NeueKontaktView.PLZ;

			dr["Ort"]			= NeueKontaktView.Ort;

			dr["Strasse"]		= NeueKontaktView.Strasse;

			dr["Telefon"]		= NeueKontaktView.Telefon;

			dr["Telefon2"]		= NeueKontaktView.Telefon2;

			dr["Mobiltelefon"]	= NeueKontaktView.Mobiltelefon;

			dr["Gelöscht"]		= NeueKontaktView.Gelöscht;

			dr["Titel"]			= NeueKontaktView.Titel;

			dr["PersönlicheAnrede"]			= NeueKontaktView.PersönlicheAnrede;



			DALItemViewTable.Rows.Add(dr);

			RaiseEventStateChanged();

			return DALItemViewTable.Rows.Count;

		}



		public void Remove(KontakteItemView KontaktViewToDelete)

		{

			if (KontaktViewToDelete == null || DALItemViewTable == null) return;



			// Finds the row by an exact ID match. AcceptChanges right after Delete removes the row
			// from the table at once instead of keeping it as a row marked deleted.
			int idx = IndexOf("ID", KontaktViewToDelete.ID, true);

			DALItemViewTable.Rows[idx].Delete();

			DALItemViewTable.AcceptChanges();

		}



		////////////////////////////////////////////////////////////////////////////

		//	IndexOf																//

		////////////////////////////////////////////////////////////////////////////

		public override int IndexOf(object Column, object Value, bool MatchExact)

		{

			// Column is a key into AdressenViewDataAdapter.ColumnNames; the column name found
			// there goes to the base overload that takes a string.
			return IndexOf(AdressenViewDataAdapter.ColumnNames[Column] as string, Value, MatchExact);

		}



		////////////////////////////////////////////////////////////////////////////

		//	IsUnique															//

		////////////////////////////////////////////////////////////////////////////

		public bool IsUnique(AdressenViewListSortColumns Column, object Value)

		{

			// Adds Gelöscht = false as a second condition, so rows flagged as deleted do not count
			// against uniqueness.
			string[] ColumnNames = new string[] { AdressenViewDataAdapter.ColumnNames[Column] as string, "Gelöscht"};

			object[] Values = new Object[] { Value, false };

			return IsUnique(ColumnNames, Values); 

		}

	}

}
