/*
 * Loads or creates a single Berechtigung through BerechtigungenDataAdapter and exposes it as a
 * BerechtigungenItem, which callers reach through the implicit conversion.
 */
using System;
using System.Data;

using DAL.Berechtigungen.DBAL;
using DAL.Common;
using DAL.Common.DBAL;	

namespace DAL.Berechtigungen
{
	/// <summary>
	/// Summary-Beschreibung für Berechtigungen.
	/// </summary>
    public class Berechtigungen : DALItem
    {
		#region Berechtigungen

        public Berechtigungen(IDbConnection DbConnection, Tabellennamen Tabellennamen)
            : base(new BerechtigungenDataAdapter(DbConnection, Tabellennamen))
        {
        }
		#endregion

		#region New
		/// <summary>
		/// FillSchema gives DefaultTable its columns without loading rows. NewRow then yields a
		/// detached row, which the one-argument BerechtigungenItem constructor fills with blank
		/// defaults.
		/// </summary>
		public void New()
		{
			base.Clear();
			base.FillSchema();
			base.Attach(new BerechtigungenItem(base.DefaultTable.NewRow()));
		}
		#endregion

		#region Refresh
		public void Refresh(System.Guid ID)
		{
			base.Clear();
			BerechtigungenDataAdapter bda = (BerechtigungenDataAdapter)this.da;
			bda.SetupFetch(ID);
			// Rows are read only when Fill reports success. The code then takes the first row of
			// both the Kontakt and the Berechtigung table.
			if (base.Fill())
			{
				
				System.Data.DataTable tblAdresse = base.ds.Tables["Kontakt"];

				DAL.Kontakte.KontakteItemView Kontakt = new DAL.Kontakte.KontakteItemView(tblAdresse.Rows[0]);

				base.Attach(new BerechtigungenItem(base.DefaultTable.Rows[0], Kontakt));
			}
		}
        #endregion

        #region Conversion
        /// <summary>
        /// The cast throws InvalidCastException if the attached item is of another type.
        /// </summary>
        public static implicit operator BerechtigungenItem(Berechtigungen obj)
        {
            return (BerechtigungenItem)obj._DALItem;
        }
        #endregion
    }

}
