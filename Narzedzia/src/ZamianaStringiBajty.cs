/*
 * Converts between byte arrays and uppercase hex text. The two BajtyNaString methods render each
 * byte as two hex digits: one with no separator, and one with a space after every byte, including
 * the last. StringNaBajty reverses the first form by cutting the text into two-character pairs and
 * decoding each with Hex2Byte.
 */
using System;
using System.Text;

namespace Narzedzia
{
    public static class ZamianaStringiBajty
    {
        public static string BajtyNaString(byte [] Input)
        {
            if (Input == null) return string.Empty;
            StringBuilder WynikKoncowy = new StringBuilder();
            string Wynik = string.Empty;
            for (int i = 0; i < Input.Length; i++)
            {
                Wynik = Input[i].ToString("X").Trim();
                // ToString("X") gives a single digit for values under 16, so a zero is prefixed,
                // e.g. 0x05 becomes "05".
                if (Wynik.Length < 2) Wynik = "0" + Wynik;
                WynikKoncowy.Append(Wynik);
            }
            return WynikKoncowy.ToString();
        }

        public static string BajtyNaStringZeSpacjami(byte[] Input)
        {
            if (Input == null) return string.Empty;
            StringBuilder WynikKoncowy = new StringBuilder();
            string Wynik = string.Empty;
            for (int i = 0; i < Input.Length; i++)
            {
                Wynik = Input[i].ToString("X").Trim();
                if (Wynik.Length < 2) Wynik = "0" + Wynik;
                WynikKoncowy.Append(Wynik + " ");
            }
            return WynikKoncowy.ToString();
        }



        public static byte Hex2Byte(string Dana)
        {
            byte byResult = 0x00;

            // Text longer than two characters gives 0. A single character is taken as the low
            // digit, e.g. "F" becomes "0F".
            if (Dana.Length > 2) return 0x00;
            if (Dana.Length < 2) Dana = "0" + Dana;



            if (Microsoft.VisualBasic.Information.IsNumeric(Dana[1]))
                byResult = Convert.ToByte(Convert.ToString(Dana[1]));
            else
            {
                // Only uppercase A–F are recognised; any other character counts as 0 in either
                // position.
                switch (Dana[1])
                {
                    case 'A':
                        byResult = 0x0A;
                        break;

                    case 'B':
                        byResult = 0x0B;
                        break;

                    case 'C':
                        byResult = 0x0C;
                        break;

                    case 'D':
                        byResult = 0x0D;
                        break;

                    case 'E':
                        byResult = 0x0E;
                        break;

                    case 'F':
                        byResult = 0x0F;
                        break;

                    default:
                        byResult = 0x00;
                        break;
                }
            }


            // The first character is the high digit and is multiplied by 16, so "1F" gives 15 + 16
            // = 31.
            if (Microsoft.VisualBasic.Information.IsNumeric(Dana[0]))
                byResult += (byte)((byte)(Convert.ToByte(Convert.ToString(Dana[0]))) * 16);
            else
            {
                switch (Dana[0])
                {
                    case 'A':
                        byResult += 0xA0;
                        break;

                    case 'B':
                        byResult += 0xB0;
                        break;

                    case 'C':
                        byResult += 0xC0;
                        break;

                    case 'D':
                        byResult += 0xD0;
                        break;

                    case 'E':
                        byResult += 0xE0;
                        break;

                    case 'F':
                        byResult += 0xF0;
                        break;

                    default:
                        break;
                }
            }
            return byResult;
        }

        public static byte[] StringNaBajty(string Input)
        {
            if (Input == null) return null;
            // IEEERemainder is nonzero for odd lengths, so text with an unpaired digit gives null
            // rather than a partial array.
            if (System.Math.IEEERemainder(Input.Length, 2) != 0) return null;
            int Size = Input.Length / 2;
            byte[] byResult = new byte[Size];
            int Counter = 0;
            for (int a = 0; a < Size; a++)
            {
                byResult[a] = Hex2Byte(Input.Substring(Counter, 2));
                Counter += 2;
            }
            return byResult;
        }
    }
}
