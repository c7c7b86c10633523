/*
 * Holds a list of purchase-condition display rows built as EinkaufskonditionenItemView, filled
 * either through the adapter's reader or from a ready DataTable.
 */
using System.Data;
using DAL.Artikel;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Einkaufskonditionen.DBAL;

namespace DAL.Einkaufskonditionen
{
    public class EinkaufskonditionenViewList : DALItemViewList
    {
        public EinkaufskonditionenViewList(EinkaufskonditionenViewDataAdapter da)
            : base(new DALItemViewReader(da), typeof(EinkaufskonditionenItemView))
        {
        }

        public EinkaufskonditionenViewList(DataTable dt)
            : base(dt, typeof(EinkaufskonditionenItemView))
        {
        }
        /// <summary>
        /// Translates the caller's column key through the adapter's ColumnNames before the base
        /// search; a mapped value that is not a string reaches the base as null.
        /// </summary>
        public override int IndexOf(object Column, object Value, bool MatchExact)
        {
            return base.IndexOf(EinkaufskonditionenViewDataAdapter.ColumnNames[Column] as string, Value, MatchExact);
        }
    }
}
