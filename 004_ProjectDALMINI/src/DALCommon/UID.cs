#region Using
using System;
#endregion

namespace DAL.Common
{
    /// <summary>
    /// Validates VAT numbers by their two-letter prefix and the check digits of that country. Input
    /// is normalised first, so spaces and case do not matter.
    /// </summary>
    public class UID
    {
    #region Statische Run Methods
        public static bool Check(string UIDNr)
        {
            // Every parse or substring failure in the country methods ends up here and turns into
            // false. This covers non-digits, input too short for the fixed positions and a null
            // argument. The country methods rely on this and do not check length or characters
            // themselves.
            try
            {
                UIDNr = Format(UIDNr);

                // Without this guard a one-character input would fall through to GetEUStaat, come
                // back as KeineUIDNrPrüfung and be accepted as valid; short input has to be
                // rejected here.
                if (UIDNr.Length < 2)
                    return false;
				
                string s = UIDNr.Substring(0,2);

                // A prefix that is not listed returns KeineUIDNrPrüfung and is therefore accepted
                // without any check digit test. GetEUStaat formats the string again, which has no
                // further effect on text that is already formatted.
                switch (GetEUStaat(UIDNr))
                {
                    case EUStaat.KeineUIDNrPrüfung                  : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Andorra                            : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Belgien                            : return Belgien(UIDNr);
                    case EUStaat.Bulgarien                          : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Dänemark                           : return Dänemark(UIDNr);
                    case EUStaat.Deutschland                        : return Deutschland(UIDNr);
                    case EUStaat.Estland                            : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Finnland                           : return Finnland(UIDNr);
                    case EUStaat.Frankreich                         : return Frankreich(UIDNr);
                    case EUStaat.Gibraltar                          : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Griechenland                       : return Griechenland(UIDNr);
                    case EUStaat.Großbritannien                     : return Großbritannien(UIDNr);
                    case EUStaat.Irland                             : return Irland(UIDNr);
                    case EUStaat.Island                             : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Italien                            : return Italien(UIDNr);
                    case EUStaat.Lettland                           : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Litauen                            : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Luxemburg                          : return Luxemburg(UIDNr);
                    case EUStaat.Malta                              : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Niederlande                        : return Niederlande(UIDNr);
                    case EUStaat.Norwegen                           : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Österreich                         : return Österreich(UIDNr);
                    case EUStaat.Polen                              : return Polen(UIDNr);
                    case EUStaat.Portugal                           : return Portugal(UIDNr);
                    case EUStaat.Rumänien                           : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Schweden                           : return Schweden(UIDNr);
                    case EUStaat.Schweiz                            : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Slowakei                           : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Slowenien                          : return Slowenien(UIDNr);
                    case EUStaat.Spanien                            : return Spanien(UIDNr);
                    case EUStaat.Tschechien                         : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Ungarn                             : return KeineUIDNrPrüfung(UIDNr);
                    case EUStaat.Zypern                             : return KeineUIDNrPrüfung(UIDNr);
                }
            }
            catch(Exception)
            {
            }
            return false;
        }

        public static EUStaat GetEUStaat(string UIDNr)
        {
            // Null or input shorter than two characters throws inside this try and yields
            // KeineUIDNrPrüfung, the same result as an unknown prefix.
            try
            {
                UIDNr = Format(UIDNr);
                string s = UIDNr.Substring(0,2);

                switch (s)
                {
                    case "AD" : return EUStaat.Andorra;
                    case "BE" : return EUStaat.Belgien;
                    case "BG" : return EUStaat.Bulgarien;
                    case "DK" : return EUStaat.Dänemark;
                    case "DE" : return EUStaat.Deutschland;
                    case "EE" : return EUStaat.Estland;
                    case "FI" : return EUStaat.Finnland;
                    case "FR" : return EUStaat.Frankreich;
                    case "GI" : return EUStaat.Gibraltar;
                    // Greece is matched by "EL", not by its ISO code.
                    case "EL" : return EUStaat.Griechenland;
                    case "GB" : return EUStaat.Großbritannien;
                    case "IE" : return EUStaat.Irland;
                    case "IS" : return EUStaat.Island;
                    case "IT" : return EUStaat.Italien;
                    case "LV" : return EUStaat.Lettland;
                    case "LT" : return EUStaat.Litauen;
                    case "LU" : return EUStaat.Luxemburg;
                    case "MT" : return EUStaat.Malta;
                    case "NL" : return EUStaat.Niederlande;
                    case "NO" : return EUStaat.Norwegen;
                    case "AT" : return EUStaat.Österreich;
                    case "PL" : return EUStaat.Polen;
                    case "PT" : return EUStaat.Portugal;
                    case "RO" : return EUStaat.Rumänien;
                    case "SE" : return EUStaat.Schweden;
                    case "CH" : return EUStaat.Schweiz;
                    case "SK" : return EUStaat.Slowakei;
                    case "SI" : return EUStaat.Slowenien;
                    case "ES" : return EUStaat.Spanien;
                    case "CZ" : return EUStaat.Tschechien;
                    case "HU" : return EUStaat.Ungarn;
                    case "CY" : return EUStaat.Zypern;
                }
            }
            catch(Exception)
            {
            }
            return EUStaat.KeineUIDNrPrüfung;
        }

        public static string Format(string UIDNr)
        {
            // Only plain spaces are removed. Other separators such as dots or hyphens stay in
            // place and later make the digit parsing fail. ToUpper uses the current culture.
            return UIDNr.Replace(" ", "").ToUpper();
        }
    #endregion

    #region Statische Hilfsmethoden

        private static int GewichteteSumme(string s, int[] Faktoren)
        {
            int Resultat = 0;
            for (int i = 0; i < Faktoren.Length; i++)
            {
                // Reads exactly Faktoren.Length characters from the start of s, and each one must
                // be a single digit. A shorter string or a non-digit throws.
                Resultat += (Int32.Parse(s.Substring(i,1)) * Faktoren[i]);
            }
            return Resultat;
        }

        private static int GewichteteQuersumme(string s, int[] Faktoren)
        {
            int Resultat = 0;
            for (int i = 0; i < Faktoren.Length; i++)
            {
                int j = Int32.Parse(s.Substring(i,1)) * Faktoren[i];
                // With factors 1 and 2 each product is at most 18, so tens plus units is its digit
                // sum. For example 7*2=14 gives 1+4=5.
                Resultat += j/10 + j%10;
            }
            return Resultat;
        }

        /// <summary>
        /// Turns a weighted sum into a check digit 0..9. A remainder of 0 becomes 0 instead of 11,
        /// and a remainder of 1 becomes 0 instead of 10. Example: 25%11=3, so 11-3=8. With 23%11=1,
        /// 11-1=10, so 0.
        /// </summary>
        private static int Mod11(int Prüfsumme)
        {
            Prüfsumme = 11 - (Prüfsumme % 11);
            Prüfsumme = Prüfsumme == 11 ? 0 : Prüfsumme;
            Prüfsumme = Prüfsumme == 10 ? 0 : Prüfsumme;
            return  Prüfsumme;
        }

    #endregion

    #region Statische EU-Staat-Methoden

        private static bool Belgien(string UIDNr)
        {
            //  Prüfziffer = 97 – (der Modul 97 von 800353702 (800353700 ist die Ursprungsnummer)) = **.
            //  ** = die zwei letzten Nummern der MwSt. Nr. für Anwendungen INTERNET und Electronic Invoicing
            //  BE 08 00353702 kann gegliedert werden als 08 0035370 2
            int Ursprungsnummer  = 0;
            // For any length other than 11 or 12 the digit stays -1. The target value is always
            // between 1 and 97, so the comparison fails and such input is rejected.
            int Prüfziffer = -1;
            // With 11 characters the base number has 7 digits, with 12 characters it has 8. In
            // both cases the last two characters are the check value.
            if (UIDNr.Length == 11)
            {
                Ursprungsnummer  = Int32.Parse(UIDNr.Substring(2, 7));
                Prüfziffer = Int32.Parse(UIDNr.Substring(9, 2));
            }

            if (UIDNr.Length == 12)
            {
                Ursprungsnummer  = Int32.Parse(UIDNr.Substring(2, 8));
                Prüfziffer = Int32.Parse(UIDNr.Substring(10, 2));
            }

            // The target value ranges from 1 to 97 and is never 0. Example: a base that is a
            // multiple of 97 needs the check value 97.
            int Sollprüfziffer = (97 - (Ursprungsnummer % 97));

            return Prüfziffer == Sollprüfziffer;
        }

        private static bool Dänemark(string UIDNr)
        {
            //  Modulus 11.
            //  Koeffizienten 2 7 6 5 4 3 2.
            int Prüfsumme = GewichteteSumme(UIDNr.Substring(2,7), new int[]{2,7,6,5,4,3,2});
            int Prüfziffer = Int32.Parse(UIDNr.Substring(9,1));
            return Prüfziffer == Mod11(Prüfsumme);
        }

        private static bool Deutschland(string UIDNr)
        {
            // Carries a running value through the eight digits at positions 2..9. Each step adds
            // the digit modulo 10, replaces 0 with 10, doubles the result and reduces it modulo
            // 11. Example: starting at 10 with digit 1 gives 11%10=1, then 1*2=2, then 2%11=2.
            int Prüfsumme = 10;
            int Prüfziffer;

            for (int i = 0; i < 8; i++)
            {
                int Stelle = Int32.Parse(UIDNr.Substring(2+i,1));

                Prüfsumme += Stelle;
                Prüfsumme %= 10;
                Prüfsumme = Prüfsumme == 0 ? 10 : Prüfsumme;
                Prüfsumme *= 2;
                Prüfsumme %= 11;
            }
            Prüfziffer = Int32.Parse(UIDNr.Substring(10,1));
            // The value after the loop goes through Mod11, so the check digit at position 10 is 11
            // minus that value, with 10 mapped to 0.
            return Prüfziffer == Mod11(Prüfsumme);
        }

        private static bool Finnland(string UIDNr)
        {
            //  Modulus 11.
            //  (Die MwSt.Nr. besteht aus 8 Ziffern). Erstellung der sieben
            //  Zählziffern und der Prüfziffer.
            //  Multiplikation der sieben Ziffern mit 7 9 10 5 8 4 2,
            //  addiere das Produkt der 7 Zahlen.
            //  Die Summe wird durch 11 dividiert, der Rest von der Division wird gemerkt.
            //  Wenn der Rest 0 ist, ist die 8. kleine Zahl die Prüfnummer.
            //  Wenn der Rest eine Zahl von 2 bis 10 ist, wird der Rest von 11 abgezogen.
            //  Die dabei entstehende Zahl ist die Prüfnummer.

            int Prüfsumme = GewichteteSumme(UIDNr.Substring(2,7), new int[]{7,9,10,5,8,4,2});
            int Prüfziffer = Int32.Parse(UIDNr.Substring(9,1));
            return Prüfziffer == Mod11(Prüfsumme);
        }

        private static bool Frankreich(string UIDNr)
        {
            //  Jede der ersten neun Ziffern wird in abwechselnder Folge mit 2 oder 1 mulitipliziert.
            //  Zweistellige Ergebnis werden aufgesplittet (1+0)
            //  Die so erhaltenen Stellen werden aufaddiert
            //  Das Ergebnis wird von 10 abgezogen
            //  Das Resultat davon gibt den Schlüssel.

            int Prüfsumme = GewichteteQuersumme(UIDNr.Substring(4,8), new int[]{1,2,1,2,1,2,1,2});
            // The sum covers characters 4..11 and skips the two characters after the prefix. The
            // check digit is at position 12, and a result of 10 becomes 0.
            int Prüfziffer = 10 - (Prüfsumme % 10);
            Prüfziffer = Prüfziffer == 10 ? 0 : Prüfziffer;
            int Stelle = Int32.Parse(UIDNr.Substring(12,1));
            return Stelle == Prüfziffer;
        }

        private static bool Griechenland(string UIDNr)
        {
            int Prüfsumme = GewichteteSumme(UIDNr.Substring(2,8), new int[]{256,128,64,32,16,8,4,2});
            int Prüfziffer = Int32.Parse(UIDNr.Substring(10,1));
            Prüfsumme %= 11;
            // The weights are the powers of two 256..2. A remainder of 10 counts as check digit 0
            // at position 10.
            Prüfsumme = Prüfsumme == 10 ? 0 : Prüfsumme;
            return Prüfziffer == Prüfsumme;
        }

        private static bool Großbritannien(string UIDNr)
        {
            //  Modulus 97
            //  Koeffizienten 8 7 6 5 4 3 2.
            int Prüfsumme = GewichteteSumme(UIDNr.Substring(2,7), new int[]{8,7,6,5,4,3,2});
            int Prüfziffer = Int32.Parse(UIDNr.Substring(9,2));
            // The two digits at positions 9..10 must equal 97 minus the remainder, a value between
            // 1 and 97.
            return Prüfziffer == 97-(Prüfsumme % 97);
        }

        private static bool Irland(string UIDNr)
        {
            //  Modulus 23
            //  Koeffizienten 8 7 6 5 4 3 2
            //  Schlüsselziffer W
            //  IE 4455423
            //  Zählziffern 44 5423
            //  Prüfziffer (Buchstabe) .
            //  Die Zählziffern werden von links mit den Faktoren 8 7 6 5 4 3 2 multipliziert, die Produkte
            //  werden aufsummiert. Anschließend Abzug ganzzahlige Vielfache von 23, bis der verbleibende
            //  Rest zwischen 1 und 23 liegt (einschließlich Grenzen). Der Rest 0 entspricht dem 23er-
            //  Schlüssel. Der Schlüssel ergibt sich zum Schluss als großer Buchstabe:
            //  1..A, 2..B, 3..C, 4..D, 5..E, 6..F, 7..G, 8..H, 9..I, 10..J, 11..K, 12..L, 13..M, 14..N, 15..O,
            //  16..P, 17..Q, 18..R, 19..S, 20..T, 21..U, 22..V, 23..W
            
            int Prüfsumme = GewichteteSumme(UIDNr.Substring(2,7), new int[]{8,7,6,5,4,3,2});
            Prüfsumme %= 23;
            Prüfsumme = Prüfsumme == 0 ? 23 : Prüfsumme;
            // Adding 64 maps 1..23 to 'A'..'W'. A remainder of 0 was turned into 23 above, so it
            // gives 'W'.
            System.Char Char = Convert.ToChar(Prüfsumme + 64);
            return UIDNr[9] == Char;
        }

        private static bool Italien(string UIDNr)
        {
            //  Die Prüfung des MwSt.Codes kann durch Prüfung der letzten Ziffer des 11-
            //  stelligen aus Ziffern zusammengesetzten Codes erfolgen.
            //  Jede der ersten zehn Ziffern des Codes wird in abwechselnder Folge mit 1 oder 2 multipliziert.
            //  Zweistellige Ergebnisse werden aufgesplittet (1+0)
            //  Die so erhaltenen Stellen werden aufaddiert.
            //  Das Ergebnis wird von 10 abgezogen.
            //  Das Resultat davon gibt den Schlüssel.

            int Prüfsumme = GewichteteQuersumme(UIDNr.Substring(2,10), new int[]{1,2,1,2,1,2,1,2,1,2});
            // The sum covers the ten digits at positions 2..11 and the check digit is at position
            // 12.
            int Prüfziffer = 10 - (Prüfsumme % 10);
            Prüfziffer = Prüfziffer == 10 ? 0 : Prüfziffer;
            int Stelle = Int32.Parse(UIDNr.Substring(12,1));
            return Stelle == Prüfziffer;
        }

        private static bool Luxemburg(string UIDNr)
        {
            return true;
        }

        private static bool Niederlande(string UIDNr)
        {
            //  Modulus 11
            //  Koeffizienten 9 8 7 6 5 4 3 2.
            //  NL 801288075B10
            //  Zählziffern 801288075
            //  Prüfziffer B
            //  Endung 10
            //  Die Zählziffern werden von links mit den Faktoren 9 8 7 6 5 4 3 2 multipliziert,
            //  die Produkte werden aufsummiert. Anschließend Abzug ganzzahlige Vielfache von 11.

            int Prüfsumme = GewichteteSumme(UIDNr.Substring(2,8), new int[]{9,8,7,6,5,4,3,2});
            Prüfsumme %= 11;
            Prüfsumme = Prüfsumme == 10 ? 0 : Prüfsumme;
            int Prüfziffer = Int32.Parse(UIDNr.Substring(10,1));
            // Character 11 must be 'B' and the two-digit suffix must be greater than 0, so "B00"
            // is rejected.
            return UIDNr[11] == 'B' && Int32.Parse(UIDNr.Substring(12,2)) > 0 && Prüfziffer == Prüfsumme;
        }

        private static bool Österreich(string UIDNr)
        {
            // AT, das beim ersten Buchstaben U reserviert ist, wird ausgelassen.
            // Ziffern mit in dieser Reihenfolge mit 1 und 2 multiplizieren, (1+9+2+x+0+7+1=20 -> 2)
            // Die Quersumme der Produkt-Ziffern ergibt die Prüfziffer. Die Prüfziffer ist die letzte Stelle.
            if ((!UIDNr[2].Equals('U')))
                return false;

            int Prüfsumme = GewichteteQuersumme(UIDNr.Substring(3,7), new int[]{1,2,1,2,1,2,1});
            // The fixed 4 is added to the digit sum before the modulo-10 step. Example: a digit
            // sum of 16 gives (16+4)%10=0, so 10, and therefore check digit 0.
            Prüfsumme = (10 - ((Prüfsumme + 4) % 10));
            Prüfsumme = Prüfsumme == 10 ? 0 : Prüfsumme;
            int Prüfziffer = Int32.Parse(UIDNr.Substring(10,1));
            return Prüfziffer == Prüfsumme;
        }

        private static bool Polen(string UIDNr)
        {
            // Spezifikation auf http://www.taxid.org/idc/tin.asp?cid=219&exp=i
            //
            //  The MwSt.Nr. is 10 digits : PL xxxyyyyyzb  
            //  Modulus 11 , Weight 6 5 7 2 3 4 5 6 7

            int Prüfsumme = GewichteteSumme(UIDNr.Substring(2,9), new int[]{6,5,7,2,3,4,5,6,7});
            Prüfsumme %= 11;
            // A remainder of 10 becomes 0 before the comparison with the digit at position 11.
            Prüfsumme = Prüfsumme == 10 ? 0 : Prüfsumme;
            int Prüfziffer = Int32.Parse(UIDNr.Substring(11,1));
            return Prüfziffer == Prüfsumme;
        }

        private static bool Portugal(string UIDNr)
        {
            //  Modulus 11
            //  Koeffizienten 9 8 7 6 5 4 3 2.
            //  PT 500844619
            //  Zählziffern 50084461
            //  Prüfziffer 9
            //  Die Zählziffern werden von links mit den Faktoren 9 8 7 6 5 4 3 2 multipliziert,
            //  die Produkte werden aufsummiert.
            int Prüfsumme = GewichteteSumme(UIDNr.Substring(2,8), new int[]{9,8,7,6,5,4,3,2});
            int Prüfziffer = Int32.Parse(UIDNr.Substring(10,1));
            return Prüfziffer == Mod11(Prüfsumme);
        }

        private static bool Schweden(string UIDNr)
        {
            //  Die Ziffern 1-9 werden in der oben angegebenen Reihenfolge mit den Faktoren 2 und 1
            //  multipliziert. Zweistellige Ergebnisse werden in zwei Ziffern aufgelöst. Alle Ziffern außer der letzten
            //  (der Prüfziffer) werden addiert. Wenn das Ergebnis durch 10 teilbar ist, hat die Prüfziffer den Wert
            //  0; anderenfalls entspricht die Prüfziffer der Differenz, die zwischen dem Ergebnis und der nächsten
            //  zehnten Zahl.
            
            int Prüfsumme = GewichteteQuersumme(UIDNr.Substring(2,9), new int[]{2,1,2,1,2,1,2,1,2});
            Prüfsumme = (10 - (Prüfsumme % 10));
            Prüfsumme = Prüfsumme == 10 ? 0 : Prüfsumme;
            int Prüfziffer = Int32.Parse(UIDNr.Substring(11,1));
            // The two-digit suffix at positions 12..13 must be greater than 0, so a suffix of 00
            // is rejected.
            int Ordnungsnummer = Int32.Parse(UIDNr.Substring(12,2));;
            return  Ordnungsnummer > 0 && Prüfziffer == Prüfsumme;
        }

        private static bool Slowenien(string UIDNr)
        {
            //  Modulus 11
            //  Koeffizienten 8 7 6 5 4 3 2.
            //  Prüfziffer an achter Stelle
            //  SI 90970628
            //  Zählziffern 9097062
            //  Prüfziffer 8

            int Prüfsumme = GewichteteSumme(UIDNr.Substring(2,7), new int[]{8,7,6,5,4,3,2});
            int Prüfziffer = Int32.Parse(UIDNr.Substring(9,1));
            return Prüfziffer == Mod11(Prüfsumme);
        }

        private static bool Spanien(string UIDNr)
        {
            //  Erster Buchstabe, dann 7 Ziffern und eine abschließende Kontrollziffer,
            //  oder 8 Ziffern plus 1 Buchstabe.

            if (System.Char.IsLetter(UIDNr[2]))
            {
                int Prüfsumme = GewichteteQuersumme(UIDNr.Substring(3,7), new int[]{2,1,2,1,2,1,2});
                Prüfsumme = (10 - (Prüfsumme % 10));
                Prüfsumme = Prüfsumme == 10 ? 0 : Prüfsumme;
                if (System.Char.IsLetter(UIDNr[10]))
                    return UIDNr[10] == "JABCDEFGHI"[Prüfsumme];
                int Prüfziffer = Int32.Parse(UIDNr.Substring(10,1));
                return Prüfziffer == Prüfsumme;
            }
            else
            {
                // If positions 2..9 are not digits, the parse throws and Check returns false.
                // After that, only a letter at position 10 is required.
                int i = Int32.Parse(UIDNr.Substring(2,8));
                return System.Char.IsLetter(UIDNr[10]);
            }
        }

        private static bool KeineUIDNrPrüfung(string UIDNr)
        {
            return true;
        }

    #endregion
    }
}
