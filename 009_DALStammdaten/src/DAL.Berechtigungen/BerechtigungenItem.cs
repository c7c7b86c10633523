/*
 * Wraps one Berechtigung row, giving typed access to user name, role and contact through the base
 * class's column indexer.
 */
using System;
using System.Data;

using DAL.Common;
using DAL.Common.DBAL;

namespace DAL.Berechtigungen
{
	/// <summary>
	/// Summary-Beschreibung für BerechtigungenItem.
	/// </summary>
	public class BerechtigungenItem : DALItemRow
	{

		#region BerechtigungenItem

        /// <summary>
        /// Used for rows already in a table, as Refresh passes them. The assertion checks that the
        /// row is attached, and the contact is supplied separately.
        /// </summary>
        public BerechtigungenItem(DataRow drBerechtigung, DAL.Kontakte.KontakteItemView Kontakt) : base(drBerechtigung)
        {
            System.Diagnostics.Debug.Assert(!this.Detached);
            this.Kontakt = Kontakt;
        }
        /// <summary>
        /// Used for a fresh row from New. The row must still be detached, and the fields start as
        /// empty strings and KontakteItemView.KeineAdresse.
        /// </summary>
        public BerechtigungenItem(DataRow drBerechtigung) : base(drBerechtigung)
        {
            System.Diagnostics.Debug.Assert(this.Detached);
            this.Benutzername = "";
            this.Benutzerrolle = "";
            this.Kontakt = DAL.Kontakte.KontakteItemView.KeineAdresse;
        }

        public String Benutzername
        {
            // A DBNull value reads back as an empty string through ToString.
            get { return this["Benutzername"].ToString(); }
            set { this["Benutzername"] = value; }
        }

        public String Benutzerrolle
        {
            get { return this["Benutzerrolle"].ToString(); }
            set { this["Benutzerrolle"] = value; }
        }

        public DAL.Kontakte.KontakteItemView Kontakt
        {
            // The indexer's result is cast directly, so any value that isn't a KontakteItemView
            // throws InvalidCastException.
            get { return (DAL.Kontakte.KontakteItemView)this["Kontakt"]; }
            set { this["Kontakt"] = value; }
        }
		#endregion
    }

}
