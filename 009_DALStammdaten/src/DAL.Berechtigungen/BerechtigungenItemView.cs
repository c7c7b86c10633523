/*
 * Copies one row of the Berechtigungen view select into read-only strings, normalising the role
 * code on the way.
 */
using System;
using DAL.Common;

namespace DAL.Berechtigungen
{


	#region BerechtigungenItemView

    public class BerechtigungenItemView : DALItemView
    {
        #region BerechtigungenItemView(DataRow drBerechtigung)

        public BerechtigungenItemView(System.Data.DataRow drBerechtigung) : base(drBerechtigung)
        {
            this.Benutzername = drBerechtigung["Benutzername"].ToString();
            this.Rollenbezeichnung = drBerechtigung["Rollenbezeichnung"].ToString();
            // The role is upper-cased, and "PE" in any letter case becomes "D"; for example "pe"
            // gives "D" and "admin" gives "ADMIN".
            if (drBerechtigung["Benutzerrolle"].ToString().ToUpper() == "PE")
                this.Benutzerrolle = "D";
            else
                this.Benutzerrolle = drBerechtigung["Benutzerrolle"].ToString().ToUpper();
            // Kontakt holds the name text built by the view select, not the contact ID.
            this.Kontakt = drBerechtigung["Kontakt"].ToString();
        }
        #endregion

        #region Fields

        public readonly String Benutzername;
        public readonly String Benutzerrolle;
        public readonly String Rollenbezeichnung;
        public readonly String Kontakt;
        #endregion
    }

    #endregion
}
