/*
 * Wraps stock-level rows for one article: each row becomes an item view with warehouse number,
 * production ID and stock quantity. The list builds those rows through the stock-level data
 * adapter for a company's connection and table names, or takes a prepared adapter or DataTable.
 */
using System;
using System.Data;

using DAL.Artikel;
using DAL.Common;
using DAL.Common.DBAL;
using DAL.Lagerbuchhaltung.DBAL;
using DAL.Stammdaten;

namespace DAL.Lagerbuchhaltung
{
    public class LagermengenItemView : DALItemView
    {
        public readonly int Lagernummer;
        public readonly string ProduktionsID;
        public readonly double Bestand;

        /// <summary>
        /// Unboxing casts require the column values to be exactly int, string and double; a DBNull
        /// in any of the three columns throws InvalidCastException.
        /// </summary>
        public LagermengenItemView(DataRow drLagermengen)
            : base(drLagermengen)
        {
            Lagernummer     = (int)    drLagermengen["Lagernummer"];
            ProduktionsID   = (string) drLagermengen["ProduktionsID"];
            Bestand         = (double) drLagermengen["Bestand"];
        }
    }

    public class LagermengenViewList : DALItemViewList
    {
        public LagermengenViewList(FirmenStammdaten Firmenstammdaten, string ArtikelID, bool MitBestand0)
            : base(new DALItemViewReader(new LagermengenViewDataAdapter(Firmenstammdaten.Database.ServerConnection, Firmenstammdaten.Tabellennamen, ArtikelID, MitBestand0)), typeof(LagermengenItemView))
        {
        }
        /// <summary>
        /// Same as the four-argument form with MitBestand0 fixed to true.
        /// </summary>
        public LagermengenViewList(FirmenStammdaten Firmenstammdaten, string ArtikelID)
            : base(new DALItemViewReader(new LagermengenViewDataAdapter(Firmenstammdaten.Database.ServerConnection, Firmenstammdaten.Tabellennamen, ArtikelID, true)), typeof(LagermengenItemView))
        {
        }
        public LagermengenViewList(LagermengenViewDataAdapter da)
            : base(new DALItemViewReader(da), typeof(LagermengenItemView))
        {

        }
        public LagermengenViewList(DataTable dt)
            : base(dt, typeof(LagermengenItemView))
        {
        }

        /// <summary>
        /// Maps the caller's column key to a column name through the adapter's ColumnNames table
        /// before the base search; a result that is not a string reaches the base as null.
        /// </summary>
        public override int IndexOf(object Column, object Value, bool MatchExact)
        {
            return base.IndexOf(LagermengenViewDataAdapter.ColumnNames[Column] as string, Value, MatchExact);
        }
    }
}
