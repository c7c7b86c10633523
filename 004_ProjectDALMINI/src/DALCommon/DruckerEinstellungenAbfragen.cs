/*
 * Persists page-layout and envelope settings per company through
 * ConfigurationSettings.PrinterSettings, keyed by the company name followed by a suffix.
 * StorablePoint and StorablePageSettings implement IPersitConfig by writing their values as XML
 * attributes and parsing them back. The static Get methods look up a key and fall back to fixed
 * defaults when nothing usable is stored. Each Set method saves under the same key that its Get
 * counterpart reads, so the suffix strings must stay identical in both.
 */
using System.Drawing.Printing;

namespace DAL.Common.Reports
{
    public class StorablePoint : IPersitConfig
    {
        public int X, Y;

        public StorablePoint()
        {
        }

        public StorablePoint(System.Drawing.Point pt)
        {
            X = pt.X;
            Y = pt.Y;
        }

        /// <summary>
        /// GetAttribute yields an empty string for a missing attribute, so int.Parse throws a
        /// FormatException if X or Y is absent.
        /// </summary>
        public void Read(System.Xml.XmlElement e)
        {
            X = int.Parse(e.GetAttribute("X"));
            Y = int.Parse(e.GetAttribute("Y"));
        }

        public void Write(System.Xml.XmlElement e)
        {
            e.SetAttribute("X", X.ToString());
            e.SetAttribute("Y", Y.ToString());
        }
    }
    /// <summary>
    /// Derives from PageSettings so a stored instance passes the "as PageSettings" cast in
    /// GetDefaultSettings.
    /// </summary>
    public class StorablePageSettings : PageSettings, IPersitConfig
    {
        public StorablePageSettings()
        {
        }

        public StorablePageSettings(PageSettings other)
        {
            Margins = other.Margins;
            Landscape = other.Landscape;
            PaperSize = other.PaperSize;
            PaperSource = other.PaperSource;
            PrinterSettings.PrinterName = other.PrinterSettings.PrinterName;
        }

        #region IPersitConfig Members

        public void Read(System.Xml.XmlElement e)
        {
            // Margins are whole numbers in PageSettings units (hundredths of an inch), and a
            // missing attribute throws just as in StorablePoint.
            Margins.Left = int.Parse(e.GetAttribute("MarginsLeft"));
            Margins.Top = int.Parse(e.GetAttribute("MarginsTop"));
            Margins.Right = int.Parse(e.GetAttribute("MarginsRight"));
            Margins.Bottom = int.Parse(e.GetAttribute("MarginsBottom"));
            Landscape = bool.Parse(e.GetAttribute("Landscape"));
            // We do not create the Papersize instance ourselves as there is no public default
            // constructor and without PrinterSettings instance no publilc construtor with parameters
            // Cannot read papersource, because there is no public default constructor and we do not
            // have a PrinterSettings instance
            PrinterSettings.PrinterName = e.GetAttribute("PrinterName");
        }

        public void Write(System.Xml.XmlElement e)
        {
            e.SetAttribute("MarginsLeft", Margins.Left.ToString());
            e.SetAttribute("MarginsTop", Margins.Top.ToString());
            e.SetAttribute("MarginsRight", Margins.Right.ToString());
            e.SetAttribute("MarginsBottom", Margins.Bottom.ToString());
            e.SetAttribute("Landscape", Landscape.ToString());
            // PaperKind and PaperSource are written as enum names, but Read does not restore them.
            e.SetAttribute("PaperKind", PaperSize.Kind.ToString());
            e.SetAttribute("PaperSource", PaperSource.Kind.ToString());
            e.SetAttribute("PrinterName", PrinterSettings.PrinterName);
        }

        #endregion

        /// <summary>
        /// The key is "&lt;Firmenname&gt; Fensterkuvert", and when nothing is stored or the stored
        /// object is not a StorablePoint, the default (25, 90) is returned.
        /// </summary>
        public static System.Drawing.Point GetFensterkuvertMargin(string Firmenname)
        {
            string configName = Firmenname + " Fensterkuvert";

            StorablePoint pt = ConfigurationSettings.PrinterSettings.LoadObject(
                configName) as StorablePoint;

            if (pt == null)
                return new System.Drawing.Point(25, 90);
            else
                return new System.Drawing.Point(pt.X, pt.Y);
        }

        public static void SetFensterkuvertMargin(string Firmenname, System.Drawing.Point pt)
        {
            string configName = Firmenname + " Fensterkuvert";
            ConfigurationSettings.PrinterSettings.SaveObject(configName, 
                new StorablePoint(pt));
        }

        public static double GetAbstandVorÜberschrift(string Firmenname)
        {
            string configName = Firmenname + " AbstandVorUeberschrift";

            object obj = ConfigurationSettings.PrinterSettings.LoadObject(
                configName);

            // With no stored value the default is 15, and any stored value must be a boxed double
            // or the cast throws InvalidCastException.
            if (obj == null)
                return 15;
            else
                return (double) obj;
        }

        public static void SetAbstandVorÜberschrift(string Firmenname, double Value)
        {
            string configName = Firmenname + " AbstandVorUeberschrift";
            ConfigurationSettings.PrinterSettings.SaveObject(configName, Value);
        }

        /// <summary>
        /// Tries, in order, the entry for this printer, then the entry for StandardDrucker under
        /// the same company, then a fresh PageSettings; for company "A" the keys are "A " plus the
        /// printer's text, then "A " plus StandardDrucker's text.
        /// </summary>
        public static PageSettings GetDefaultSettings(string Firmenname, 
            Drucker Drucker)
        {
            string configName = Firmenname + " " + Drucker.ToString();

            PageSettings ps = ConfigurationSettings.PrinterSettings.LoadObject(
                configName) as PageSettings;

            configName = Firmenname + " " + Drucker.StandardDrucker.ToString();
            
            // The fallback lookup runs only if the first found nothing or found something that is
            // not a PageSettings.
            if (ps == null)
                ps = ConfigurationSettings.PrinterSettings.LoadObject(
                    configName) as PageSettings;

            if (ps == null)
            {
                ps = new PageSettings();
                // Built-in margins in hundredths of an inch: left 39, right 20, top 20 and bottom
                // 59.
                ps.Margins.Left = 39;
                ps.Margins.Right = 20;
                ps.Margins.Top = 20;
                ps.Margins.Bottom = 59;
            }

            return ps;
        }

        public static void SetDefaultSettings(string Firmenname, Drucker Drucker, 
            PageSettings ps)
        {
            string configName = Firmenname + " " + Drucker.ToString();

            // Wrapping lets the store write it via IPersitConfig, and on reading, Read restores
            // only margins, orientation and printer name.
            StorablePageSettings sps = new StorablePageSettings(ps);

            ConfigurationSettings.PrinterSettings.SaveObject(configName, sps);
        }
    }
}
