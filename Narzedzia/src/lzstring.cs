/*
 * Formats numbers as fixed-width zero-padded text, trims quantities for display, decodes hex text
 * and strips non-digits. The decimal formatting and PrezentujIlosc rely on DaneStale.KROPKA as the
 * decimal separator. lz rewrites both dot and comma to it, while PrezentujIlosc expects the
 * culture's own ToString output to contain it.
 */
using System;

namespace Narzedzia
{
    public static class lzstring
    {
        /// <summary>
        /// Symuluje formatowanie wartości w MS SQL STR(dana, dlugoscproponowana, dlugoscdecymalna), ale przydaje dodatkowo zera na początku liczby
        /// </summary>
        /// <param name="p_decWartosc">liczba wejściowa</param>
        /// <param name="p_iDlugosc">DŁUGOŚĆ PROPOZYCJI</param>
        /// <param name="p_iPoPrzecinku">DŁUGOŚĆ PARTYCYJI DECYMALNEJ</param>
        public static string lz(decimal p_decWartosc, int p_iDlugosc, int p_iPoPrzecinku)
        {
            // When decimals are requested, one character of the total width is reserved for the
            // separator.
            if (p_iPoPrzecinku > 0)
                p_iDlugosc--;
            string l_strWynik = "";
            l_strWynik = p_decWartosc.ToString();
            l_strWynik = l_strWynik.Replace(".", DaneStale.KROPKA).Replace(",", DaneStale.KROPKA);
            string[] l_slaListaLiczbWynikowych;
            // A missing separator is appended so that Split always yields both an integer part and
            // a fractional part.
            if (l_strWynik.IndexOf(DaneStale.KROPKA) == -1)
                l_strWynik += DaneStale.KROPKA;
            l_slaListaLiczbWynikowych = l_strWynik.Split(new string[] { DaneStale.KROPKA }, StringSplitOptions.None);
            // Padding both parts with enough zeros means the fixed-length Substring calls below
            // never run short.
            for (int i = 1; i <= p_iDlugosc - p_iPoPrzecinku; i++)
                l_slaListaLiczbWynikowych[0] = "0" + l_slaListaLiczbWynikowych[0];
            for (int i = 1; i <= p_iPoPrzecinku; i++)
                l_slaListaLiczbWynikowych[1] += "0";
            // Keeps the rightmost digits of the integer part and the leftmost digits of the
            // fraction, so excess digits are cut, not rounded. Example lz(12.5, 7, 2): width
            // becomes 6, "12" padded to "000012" keeps "0012", and "5" padded to "500" keeps "50",
            // giving "0012" + separator + "50". lz(12345, 3, 0) keeps "345".
            l_strWynik = l_slaListaLiczbWynikowych[0].Substring(l_slaListaLiczbWynikowych[0].Length - p_iDlugosc + p_iPoPrzecinku, p_iDlugosc - p_iPoPrzecinku);
            l_strWynik += DaneStale.KROPKA;
            l_strWynik += l_slaListaLiczbWynikowych[1].Substring(0, p_iPoPrzecinku);
            // With zero decimals the result ends in a bare separator, which is removed here.
            if (l_strWynik.IndexOf(DaneStale.KROPKA) == l_strWynik.Length - 1)
                l_strWynik = l_strWynik.Substring(0, l_strWynik.Length - 1);
            return l_strWynik;
        } 
        /// <summary>
        /// Formatuje wartość w MS SQL STR(dana, dlugoscproponowana, dlugoscdecymalna), ale przydaje dodatkowo zera na początku liczby
        /// </summary>
        /// <param name="p_iWartosc">liczba wejściowa</param>
        /// <param name="p_iDlugosc">DŁUGOŚĆ PROPOZYCJI</param>
        public static string lz(int p_iWartosc, int p_iDlugosc)
        {
            string l_strWynik = "";
            // Prefixing p_iDlugosc zeros and keeping the last p_iDlugosc characters gives lz(42,
            // 5) = "00042". A wider value loses its leading digits.
            for (int i = 1; i <= p_iDlugosc; i++)
                l_strWynik += "0";
            l_strWynik += p_iWartosc.ToString();
            l_strWynik = l_strWynik.Substring(l_strWynik.Length - p_iDlugosc, p_iDlugosc);
            return l_strWynik;
        } 
        public static string PrezentujIlosc(decimal p_decIlosc)
        {
            string l_strWynik = p_decIlosc.ToString();
            int l_iKropka = l_strWynik.IndexOf(DaneStale.KROPKA);
            // If the culture's text lacks DaneStale.KROPKA, the value is returned exactly as
            // ToString produced it.
            if (l_iKropka >= 0)
            { 
                string l_strIlosc = l_strWynik.Substring(0, l_iKropka);
                string l_strReszta = l_strWynik.Substring(l_iKropka);
                // The remainder starts with the separator, so four characters keep at most three
                // decimals, truncated.
                if (l_strReszta.Length > 4)
                    l_strReszta = l_strReszta.Substring(0, 4);
                // Trailing zeros, and then a bare separator, are stripped: 2.5000 gives "2.5" and
                // 3.000 gives "3". The break stops the loop before Substring is called on an empty
                // string.
                while (l_strReszta.Substring(l_strReszta.Length - 1, 1) == "0" || l_strReszta.Substring(l_strReszta.Length - 1, 1) == DaneStale.KROPKA)
                { 
                    l_strReszta = l_strReszta.Substring(0, l_strReszta.Length - 1);
                    if (l_strReszta.Length <= 0)
                        break;
                } 
                l_strWynik = l_strIlosc + l_strReszta;
            } 
            return l_strWynik;
        }

        /// <summary>
        /// Zamienia tekst w hex na tablicę bajtów
        /// </summary>
        public static byte[] string2byte(string wejscie)
        {
            byte[] wynik;
            // Each output byte takes two characters, so the input length must be even.
            wynik = new byte[wejscie.Length / 2];
            int i;
            int k = 0;
            for (i = 0; i < wejscie.Length; i += 2)
            {
                wynik[k] = Convert.ToByte(hex2int(wejscie.Substring(i, 2)));
                k = k + 1;
            }
            return wynik;
        }
        /// <summary>
        /// Zamienia liczbę w zapisie hex (string) na int
        /// </summary>
        public static int hex2int(string wejscie)
        {
            short i = (short)(wejscie.Length - 1);
            short licznik = 0;
            int wynik = 0;
            int baza = 1;
            // Digits are read right to left with a place value that grows by 16 each step, e.g.
            // "1F" gives 15·1 + 1·16 = 31. Case is ignored, any other character throws
            // FormatException, and "" gives 0.
            while (i >= 0)
            {
                switch (wejscie.Substring(i, 1).ToUpperInvariant())
                {
                    case "0":
                        licznik = 0;
                        break;
                    case "1":
                        licznik = 1;
                        break;
                    case "2":
                        licznik = 2;
                        break;
                    case "3":
                        licznik = 3;
                        break;
                    case "4":
                        licznik = 4;
                        break;
                    case "5":
                        licznik = 5;
                        break;
                    case "6":
                        licznik = 6;
                        break;
                    case "7":
                        licznik = 7;
                        break;
                    case "8":
                        licznik = 8;
                        break;
                    case "9":
                        licznik = 9;
                        break;
                    case "A":
                        licznik = 10;
                        break;
                    case "B":
                        licznik = 11;
                        break;
                    case "C":
                        licznik = 12;
                        break;
                    case "D":
                        licznik = 13;
                        break;
                    case "E":
                        licznik = 14;
                        break;
                    case "F":
                        licznik = 15;
                        break;
                    default:
                        throw new FormatException("Niepoprawny znak w zapisie hex: " + wejscie.Substring(i, 1));
                }
                wynik = wynik + (licznik * baza);
                baza = baza * 16;
                i = (short)(i - 1);
            }
            return wynik;
        }
        /// <summary>
        /// Zostawia w tekście tylko cyfry.
        /// </summary>
        /// <returns>TEKST ZŁOŻONY Z SAMYCH CYFR</returns>
        public static string ZostawTylkoCyfry(string p_strWejscie)
        {
            string l_strWynik = string.Empty;
            // Only ASCII 0–9 are kept, e.g. "12-34 a" gives "1234".
            for (int i = 0; i < p_strWejscie.Length; i++)
                if (p_strWejscie[i] >= '0' && p_strWejscie[i] <= '9')
                    l_strWynik += p_strWejscie[i];
            return l_strWynik;
        }
    }
}
