/*
 * Wraps the proposal table so that each row is offered as a BestellvorschlagItemView, and the
 * indexer returns items already cast to that type.
 */
using System;
using System.Data;
using DAL.Common;

namespace DAL.Bestellwesen
{
	/// <summary>
	/// Die Bestellvorschlagsliste: die Tabelle "Bestellvorschläge" des BestellvorschlagViewDataAdapter.
	/// </summary>
	public class BestellvorschlagViewList : DALItemViewList
	{
		public BestellvorschlagViewList(DataTable Bestellvorschläge) : base(Bestellvorschläge, typeof(BestellvorschlagItemView))
		{
			this.Description = "Bestellvorschläge";
		}

		public new BestellvorschlagItemView this[int Index]
		{
			get { return (BestellvorschlagItemView)base[Index]; }
		}
	}
}
