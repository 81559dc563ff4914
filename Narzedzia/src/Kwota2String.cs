/*
 * Spells the integer part of a decimal amount in Polish words and appends the currency name and
 * the fraction as hundredths, e.g. 1234.56 with "zł" gives " tysiąc dwieście trzydzieści cztery zł
 * 56/100". KwotaSlownie pads the digits to whole groups of three and sends each group with its
 * level to slownie, which picks words from the static tables and the grammatical form of the level
 * word.
 */
using System;

namespace Narzedzia
{


    public static class Kwota2String
    {
        public static bool Tlumaczone = false;

        public static string KwotaSlownie(decimal p_dKwota, string p_strWaluta)
        {
            long Mikrus = Convert.ToInt64(Math.Truncate(p_dKwota));
            string NazwaZlotych = Mikrus.ToString();
            // The sign is stripped here and restored as a "- " prefix from p_dKwota itself, so
            // amounts between -1 and 0 still get the prefix although their integer part is 0.
            if (Mikrus < 0L) NazwaZlotych = NazwaZlotych.Substring(1, NazwaZlotych.Length - 1);
            while (NazwaZlotych.Length % 3 != 0) NazwaZlotych = "0" + NazwaZlotych;




            int JKP = NazwaZlotych.Length;
            string Trojka="";
            string Nazwa="";
            // Groups are taken from the right: a = 0 is units, 1 thousands, 2 millions, 3
            // billions; duze has rows only for these four levels.
            for (int a = 0; a < JKP / 3; a++)
            {
                Trojka = NazwaZlotych.Substring(NazwaZlotych.Length - 3, 3);
                NazwaZlotych = NazwaZlotych.Substring(0, NazwaZlotych.Length - 3);
                Nazwa = slownie(Trojka, a) + Nazwa;
            }
            // The hundredths are the absolute amount times 100 modulo 100, e.g. 1234.56 gives
            // 123456 % 100 = 56, padded to two digits.
            decimal dKwotaWGroszach = Math.Abs(p_dKwota) * 100.0M;
            int Groszki = Convert.ToInt32(dKwotaWGroszach % 100.0M);
            string NazwaGroszy = Groszki.ToString();
            while (NazwaGroszy.Length < 2) NazwaGroszy = "0" + NazwaGroszy;
            return ((p_dKwota < 0M) ? "- " : "") + Nazwa + " " + p_strWaluta + " " + NazwaGroszy + "/100";
        }
        public static string KwotaSlownie(decimal p_dKwota)
        {
            return Kwota2String.KwotaSlownie(p_dKwota, "");
        }

        private static string slownie(string p_strCiagWejsciowy, int p_iPoziom)
        {
            string Odp = string.Empty;
            // An all-zero group adds nothing, so 1000 reads " tysiąc" with no word for the units
            // group.
            if (p_strCiagWejsciowy == "000") return Odp;
            // A lone one is spoken as "jeden" only in the units group; at higher levels just the
            // singular level word is used, as in " tysiąc".
            if (p_strCiagWejsciowy == "001")
            {
                if (p_iPoziom == 0) // ostatnie miejsce
                    Odp = jednosci[1];
                else
                    Odp = duze[p_iPoziom, 0];
            }
            else if (p_strCiagWejsciowy.Substring(1, 1) == "1") Odp = setki[Convert.ToInt32(p_strCiagWejsciowy.Substring(0, 1))] + nastki[Convert.ToInt32(p_strCiagWejsciowy.Substring(2, 1))] + duze[p_iPoziom, 2] + Odp;
            else if (p_strCiagWejsciowy.Substring(1, 1) != "1")
            {
                // A middle digit of 1 has already chosen nastki and the genitive plural; here a
                // last digit of 2, 3 or 4 takes duze[level, 1], e.g. "022" at level 1 gives "
                // dwadzieścia dwa tysiące", while other last digits, as in "105", take duze[level,
                // 2]: " sto pięć tysięcy".
                if (p_strCiagWejsciowy.Substring(2, 1) == "2" || p_strCiagWejsciowy.Substring(2, 1) == "3" || p_strCiagWejsciowy.Substring(2, 1) == "4")
                    Odp = setki[Convert.ToInt32(p_strCiagWejsciowy.Substring(0, 1))] + dziesiatki[Convert.ToInt32(p_strCiagWejsciowy.Substring(1, 1))] + jednosci[Convert.ToInt32(p_strCiagWejsciowy.Substring(2, 1))] + duze[p_iPoziom, 1] + Odp;
                else Odp = setki[Convert.ToInt32(p_strCiagWejsciowy.Substring(0, 1))] + dziesiatki[Convert.ToInt32(p_strCiagWejsciowy.Substring(1, 1))] + jednosci[Convert.ToInt32(p_strCiagWejsciowy.Substring(2, 1))] + duze[p_iPoziom, 2] + Odp;
            }
            return Odp;
        }

        public static string[] jednosci = { "", " jeden", " dwa", " trzy", " cztery", " pięć", " sześć", " siedem", " osiem", " dziewięć" };
        public static string[] nastki = { " dziesięć", " jedenaście", " dwanaście", " trzynaście", " czternaście", " piętnaście", " szesnaście", " siedemnaście", " osiemnaście", " dziewiętnaście" };
        public static string[] dziesiatki = { "", "", " dwadzieścia", " trzydzieści", " czterdzieści", " pięćdziesiąt", " sześćdziesiąt", " siedemdziesiąt", " osiemdziesiąt", " dziewięćdziesiąt" };
        public static string[] setki = { "", " sto", " dwieście", " trzysta", " czterysta", " pięćset", " sześćset", " siedemset", " osiemset", " dziewięćset" };


        public static string[,] duze = { {"", "", ""}, {" tysiąc", " tysiące", " tysięcy"}, {" milion", " miliony"," milionów"}, {" miliard", " miliardy", " miliardów"} };




    }
}
