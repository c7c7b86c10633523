/*
 * Computes the money amounts of an order line and classifies what kind of line it is.
 * Positionspreis turns unit price, quantity and billing unit into a rounded line price.
 * Positionswert feeds that price through the condition discount, then the special discount, then
 * the beer tax. Order matters because the special discount is taken from the price already reduced
 * by the condition discount. The two Typ overloads pick the line kind from an article reference or
 * a text-module ID.
 */
using System;
using DBAL;
using DAL.Utility.Misc;

namespace DAL.Auftrag
{
    public class Position
    {
        public static double Positionspreis(double Preis, double Menge, double Verrechnungsmenge)
        {
            double p = Preis * Menge;
            // A zero product returns 0 at once and is never rounded.
            if (p == 0) return 0;

            // A billing unit of 0 or 1 means the price is per single unit, and this also avoids
            // dividing by zero. Any other value means a price per that many units: Preis 12, Menge
            // 5, Verrechnungsmenge 100 gives 60 / 100 = 0.6 before rounding.
            if (Verrechnungsmenge != 0 && Verrechnungsmenge != 1)
                return Betrag.Round(p / Verrechnungsmenge);
            else
                return Betrag.Round(p);
        }
        public static double Positionswert(double Preis, double Menge, double Verrechnungsmenge,
                                 double Konditionenrabatt, double Sonderrabatt, double Biersteuer)
        {
            double pos = Positionspreis(Preis, Menge, Verrechnungsmenge);
            double konditionenrabattWert = KonditionenrabattWert(pos, Konditionenrabatt);
            // Worked example: pos 100 with Konditionenrabatt 10 gives 10. Sonderrabatt 5 then
            // gives (100 - 10) * 5 / 100 = 4.5. Biersteuer 2 on Menge 3 adds 6, so the result is
            // 91.5.
            double sonderrabattWert = SonderrabattWert(pos, konditionenrabattWert, Sonderrabatt);
            double biersteuerWert = BiersteuerWert(pos, Menge, Biersteuer);

            return pos - konditionenrabattWert - sonderrabattWert + biersteuerWert;
        }

        public static double BiersteuerWert(double Positionspreis, double Menge, double Biersteuer)
        {
            // Beer tax is charged only on lines with a nonzero price, is per quantity unit, and is
            // not rounded.
            if (Positionspreis != 0)
                return Menge * Biersteuer;
            else
                return 0;
        }

        public static double KonditionenrabattWert(double Positionspreis, double Konditionenrabatt)
        {
            return Betrag.Round(Positionspreis * Konditionenrabatt / 100);
        }

        public static double SonderrabattWert(double Positionspreis, double KonditionenrabattWert, double Sonderrabatt)
        {
            return Betrag.Round((Positionspreis - KonditionenrabattWert) * Sonderrabatt / 100);
        }
        public static PositionszeilenTyp Typ(Guid ArtikelID, Guid TextbausteinID)
        {
            // An article ID takes precedence over a text-module ID, so a line with both counts as
            // an article line.
            if (ArtikelID != Guid.Empty)
                return PositionszeilenTyp.Artikelposition;
            else if (TextbausteinID != Guid.Empty)
                return PositionszeilenTyp.Textbausteinposition;
            else
                return PositionszeilenTyp.Textposition;
        }

        public static PositionszeilenTyp Typ(string Artikelnummer, Guid TextbausteinID)
        {
            // A null Artikelnummer is not equal to "", so it also yields Artikelposition.
            if (Artikelnummer != "")
                return PositionszeilenTyp.Artikelposition;
            else if (TextbausteinID != Guid.Empty)
                return PositionszeilenTyp.Textbausteinposition;
            else
                return PositionszeilenTyp.Textposition;
        }
    }
}
