/*
 * Stores a company-specific stock number as a string in ConfigurationSettings.LocalSettings under
 * "<company> Lagernummer".
 */
using System;

namespace DAL.Common.Localsettings
{
    public class LocalSettings
    {
        private string Firmenbezeichnung = "";

        public LocalSettings(string Firmenbezeichnung)
        {
            this.Firmenbezeichnung = Firmenbezeichnung;
        }

        public int Lagernummer
        {
            get
            {
                string s = ConfigurationSettings.LocalSettings[Firmenbezeichnung + " Lagernummer"];
                // Missing or empty entries read as -1, and non-numeric text makes Convert.ToInt32
                // throw.
                if (s == null || s == "") s= "-1";
                return Convert.ToInt32(s);
            }
            set
            {
                ConfigurationSettings.LocalSettings[Firmenbezeichnung + " Lagernummer"] = value.ToString();
            }
        }

    }
}
