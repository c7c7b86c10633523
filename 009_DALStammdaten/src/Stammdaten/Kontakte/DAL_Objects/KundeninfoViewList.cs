/*
 * Lists customer-info positions as KundeninfoItemView entries read through
 * KundeninfoViewDataAdapter, with the title "Kundeninformationen". IndexOf maps column keys to
 * names through the adapter's ColumnNames before using the base lookup.
 */
using DAL.Common;

using DAL.Common.DBAL;

using DAL.Kontakte.DBAL;



namespace DAL.Kontakte

{
	/// <summary>

	/// Bezeichnung des Datacontainers: KundeninfoView

	/// Bezeichnung der Basisklasse:	KundeninfoItemView

	/// </summary>

	public class KundeninfoViewList : DALItemViewList

	{

		public KundeninfoViewList(KundeninfoViewDataAdapter da) : base((IDALItemViewReader) new DALItemViewReader(da), typeof(KundeninfoItemView))

		{

			this.Description = "Kundeninformationen";

		}



		////////////////////////////////////////////////////////////////////////////

		//	IndexOf																//

		////////////////////////////////////////////////////////////////////////////

		public override int IndexOf(object Column, object Value, bool MatchExact)

		{

			return IndexOf(KundeninfoViewDataAdapter.ColumnNames[Column] as string, Value, MatchExact);

		}

	}

}
