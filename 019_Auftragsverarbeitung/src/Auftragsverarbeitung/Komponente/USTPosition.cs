/*
 * Holds a net amount with a whole-number VAT rate and derives the tax and gross amounts on every
 * read.
 */
using DAL.Localization;
using DAL.Common;

namespace DAL.Auftrag
{
    public class USTPosition
    {
        public readonly double Netto;
        public readonly double Umsatzsteuer;

        /// <param name="Umsatzsteuer">In Prozent ganz, z.B. 19 für 19%</param>
        public USTPosition(double Netto, double Umsatzsteuer)
        {
            this.Netto = Netto;
            this.Umsatzsteuer = Umsatzsteuer;
        }

        /// <summary>
        /// Netto 100 at rate 19 gives 19, and Brutto is 119. Only the tax is rounded, so Brutto
        /// adds the unrounded Netto.
        /// </summary>
        public double Umsatzsteuerbetrag { get { return Betrag.Round(Netto * Umsatzsteuer / 100); } }
        public double Brutto { get { return Netto + Umsatzsteuerbetrag; } }
    }
}
