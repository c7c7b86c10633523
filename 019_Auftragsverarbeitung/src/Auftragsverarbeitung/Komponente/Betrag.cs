/*
 * Rounds doubles half away from zero to a number of decimal places, by default two, by scaling
 * with a power of ten and rounding to an integer.
 */
using System;
using DAL.Localization;
using DAL.Common;
using DAL.Preisberechnung;

namespace DAL.Auftrag
{
    /// <summary>Aktuell Kaufmännisch runden</summary>
    public class Betrag
    {
        #region Round
        public static double Round(double value)
        {
            return Round(value, 2);
        }
        public static double Round(double value, int Nachkommastellen)
        {
            int exponent = 1;
            while (Nachkommastellen-- > 0) exponent *= 10;

            // Going through decimal keeps 2.345 * 100 at exactly 234.5 instead of a binary
            // near-miss; at or above 1e15, plain double multiplication is used.
            if (Math.Abs(value) < 1e15)
                value = (double)((decimal)value * exponent);
            else
                value *= exponent;

            if (value > 0)
            {
                if ((value - Math.Floor(value)) >= 0.5)
                    value = Math.Ceiling(value);
                else
                    value = Math.Floor(value);
            }
            else
            {
                // Negative halves round downward: -234.5 becomes -235, mirroring the positive
                // branch, so -2.345 gives -2.35.
                if ((Math.Ceiling(value) - value) >= 0.5)
                    value = Math.Floor(value);
                else
                    value = Math.Ceiling(value);
            }


            return value / exponent;
        }
        #endregion
    }
}
