/*
 * Lists Berechtigungen rows, read through a DALItemViewReader over the view adapter, each as a
 * BerechtigungenItemView.
 */
using System;
using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Berechtigungen
{

	#region BerechtigungenViewList

    public class BerechtigungenViewList : DALItemViewList
    {
        #region  public BerechtigungenViewList(BerechtigungenViewDataAdapter da)

        public BerechtigungenViewList(DAL.Berechtigungen.DBAL.BerechtigungenViewDataAdapter da) : base(new DALItemViewReader(da), typeof(BerechtigungenItemView))
        {
            this.Description = "Berechtigungen";
        }
		#endregion

        #region Indexers

        /// <summary>
        /// Scans the list in order, comparing Benutzername with ordinal, case-sensitive equality.
        /// It returns the first match, so of duplicates only the earliest is found, and it returns
        /// null when none matches.
        /// </summary>
        public BerechtigungenItemView this[String Benutzername]
        {
            get
            {
                foreach (BerechtigungenItemView bItemView in this)
                    if (bItemView.Benutzername == Benutzername)
                        return bItemView;

                return null;
            }
        }
		#endregion

    }
	#endregion
}
