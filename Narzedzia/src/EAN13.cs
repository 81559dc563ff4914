/*
 * Builds a 13-digit EAN code from a number or digit string by normalising it to 12 digits and
 * appending the modulo-10 check digit. Both Generuj overloads only format the number and call
 * DodajLiczbeKontrolna.
 */
using System;

namespace Narzedzia
{
    /// <summary>
    /// Klasa generuje kod EAN13 na podstawie wprowadzonego kodu 12 cyfrowego
    /// </summary>
    public class EAN13
    {
        public EAN13()
        {
           
        }

        public string Generuj(int Numer)
        {
            return DodajLiczbeKontrolna(Numer.ToString().Trim());
        }

        public string Generuj(long Numer)
        {
            return DodajLiczbeKontrolna(Numer.ToString().Trim());
        }

        /// <summary>
        /// Dodaje liczbę kontrolną do 12 cyfrowego tekstowego ciągu.
        /// </summary>
        /// <param name="Wejscie">12 cyfrowy numer EAN</param>
        public string DodajLiczbeKontrolna(string Wejscie)
        {
            Wejscie = Wejscie.Trim();

            // Longer input is cut to its first 12 characters. Shorter input is left-padded with
            // zeros to 11 and then prefixed with "2", e.g. 5 becomes "200000000005".
            if (Wejscie.Length > 12) Wejscie = Wejscie.Substring(0, 12);
            while (Wejscie.Length < 11) Wejscie = "0" + Wejscie;
            if (Wejscie.Length < 12) Wejscie = "2" + Wejscie;

            int Wynik = 0;
            int Wynik2 = 0;

            // Digits at odd indexes (1, 3, …, 11) are weighted by three and those at even indexes
            // by one. Any non-digit makes the whole result an empty string.
            for (int i = 1; i < Wejscie.Length; i += 2)
            {
                if (Microsoft.VisualBasic.Information.IsNumeric(Wejscie.Substring(i, 1)))
                {
                    Wynik += Convert.ToInt32(Wejscie.Substring(i, 1));
                }
                else return "";
            }
            Wynik = Wynik * 3;

            for (int i = 0; i < Wejscie.Length && i < 12; i += 2)
            {
                if (Microsoft.VisualBasic.Information.IsNumeric(Wejscie.Substring(i, 1)))
                {
                    Wynik2 += Convert.ToInt32(Wejscie.Substring(i, 1));
                }
                else return "";
            }
            Wynik += Wynik2;

            // Wynik / 10 is integer division, so this is Wynik mod 10. The check digit is 10 minus
            // that remainder, or 0 when the remainder is 0. For "200000000005": 5×3 + 2 = 17,
            // remainder 7, check digit 3, giving "2000000000053".
            Wynik2 = (int)(Wynik - (10 * Math.Floor((decimal)(Wynik / 10))));
            if (Wynik2 > 0) Wynik2 = 10 - Wynik2;
            return Wejscie + Wynik2.ToString().Trim();
        }
    }
}
