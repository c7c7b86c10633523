/*
 * Wraps one row of a contact's employee extra data, with typed properties over the row's columns.
 * The first constructor takes a row that is already stored and loaded. The second takes a new
 * detached row and fills it with empty strings. Both set the contact item as parent and as
 * Mitarbeiter, and both end with AcceptChanges so that the item starts from that state.
 */
using System.Diagnostics;

using System.Data;

using DAL.Common;

using DAL.Stammdaten;



namespace DAL.Kontakte

{
	/// <summary>

	/// Data-Access-Layer für Mitarbeiterdaten.

	/// </summary>

	public class MitarbeiterzusatzdatenItem : DALItemRow

	{

		public MitarbeiterzusatzdatenItem(DataRow drMitarbeiterdaten, KontakteItem Kontakte, DAL.Stammdaten.Konstanten Konstanten) : base(drMitarbeiterdaten)

		{

			// In debug builds, checks that the row is loaded: not detached, not newly added and
			// not deleted.
			Debug.Assert(drMitarbeiterdaten.RowState != DataRowState.Detached);

			Debug.Assert(drMitarbeiterdaten.RowState != DataRowState.Added);

			Debug.Assert(drMitarbeiterdaten.RowState != DataRowState.Deleted);



			ParentDALStateItem = Kontakte;

			Mitarbeiter = new KontakteItemView(Kontakte);



			this.AcceptChanges();

		}



		public MitarbeiterzusatzdatenItem(DataRow drMitarbeiterdaten, KontakteItem Kontakte, Standardwerte Standardwerte) : base(drMitarbeiterdaten)

		{

			// In debug builds, checks that the row is not yet part of a table.
			Debug.Assert(drMitarbeiterdaten.RowState == DataRowState.Detached);



			ParentDALStateItem = Kontakte;

			Mitarbeiter = new KontakteItemView(Kontakte);



			// Empty strings are the start values for the text columns, including the date columns,
			// which are kept as strings.
			this.Kürzel = "";

			this.Geburtsdatum = "";

			this.Eintrittsdatum = "";

			this.Austrittsdatum = "";

			this.Bemerkung1 = "";

			this.AcceptChanges();

		}



		///////////////////////////////////////////////////////////////////////////////////////

		//	Mitarbeiter																		//

		//////////////////////////////////////////////////////////////////////////////////////

		public KontakteItemView Mitarbeiter

		{

			// The KontaktID column is reached through the base indexer and cast to
			// KontakteItemView.
			get { return (KontakteItemView) this["KontaktID"]; }

			set { this["KontaktID"] = value; }

		}



		///////////////////////////////////////////////////////////////////////////////////////

		//	Kürzel																			//

		//////////////////////////////////////////////////////////////////////////////////////

		public string Kürzel

		{

			get { return (string) this["Kürzel"]; }

			set { this["Kürzel"] = value; }

		}



		///////////////////////////////////////////////////////////////////////////////////////

		//	Geburtsdatum																	//

		//////////////////////////////////////////////////////////////////////////////////////

		public string Geburtsdatum

		{

			get { return (string) this["Geburtsdatum"]; }

			set { this["Geburtsdatum"] = value; }

		}



		///////////////////////////////////////////////////////////////////////////////////////

		//	Eintrittsdatum																	//

		//////////////////////////////////////////////////////////////////////////////////////

		public string Eintrittsdatum

		{

			get { return (string) this["Eintrittsdatum"]; }

			set { this["Eintrittsdatum"] = value; }

		}



		///////////////////////////////////////////////////////////////////////////////////////

		//	Austrittsdatum																	//

		//////////////////////////////////////////////////////////////////////////////////////

		public string Austrittsdatum

		{

			get { return (string) this["Austrittsdatum"]; }

			set { this["Austrittsdatum"] = value; }

		}



		///////////////////////////////////////////////////////////////////////////////////////

		//	Bemerkung1																		//

		//////////////////////////////////////////////////////////////////////////////////////

		public string Bemerkung1

		{

			get { return (string) this["Bemerkung1"]; }

			set { this["Bemerkung1"] = value; }

		}

	}

}
