/*
 * Turns .NET values into text for building SQL statements by hand. Nullable overloads delegate to
 * the non-nullable ones and return the bare word null, unquoted, for missing values. No method
 * adds quotes, so callers wrap strings and dates themselves.
 */
using System;
using System.Windows.Forms;


namespace Narzedzia
{
    /// <summary>
    /// Klasa zawiera metody pozwalające na zamianę danych na wykorzystywalne przez SQL zapytania
    /// </summary>
    public static class SqlKonw
    {
        public static string Dat(DateTime p_datData)
        {
            // Any date before year 2000 is replaced with the fixed "2001-01-01 00:00", so a
            // default DateTime (year 1) never reaches the query.
            if (p_datData.Year < 2000)
                return "2001-01-01 00:00";
                else
                return p_datData.ToString("yyyy-MM-dd HH:mm");
        }

        public static string Dat(DateTime? p_datData)
        {
            if (p_datData != null)
                return Dat(p_datData.Value);
            else
                return "null";
        }
        /// <summary>
        /// A date without time; dates before 1900 (an unset date) give "1900-01-01". No quotes.
        /// </summary>
        public static string DataUrodzenia(DateTime p_datData)
        {
            if (p_datData.Year < 1900)
                return "1900-01-01";
            return p_datData.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
        }

        public static string DatCzas(DateTime p_datData)
        {
            // Same cut-off as Dat but with seconds; the fixed replacement is "2001-01-01
            // 00:00:00".
            if (p_datData.Year < 2000)
                return "2001-01-01 00:00:00";
            else
                return p_datData.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public static string DatCzas(DateTime? p_datData)
        {
            if (p_datData != null)
                return DatCzas(p_datData.Value);
            else
                return "null";
        }


        public static string Str(string p_strString)
        {
            // Doubling each single quote keeps the text inside a quoted SQL literal, e.g. O'Neil
            // becomes O''Neil. Null and empty both give "".
            if (!string.IsNullOrEmpty(p_strString))
                return p_strString.Replace("'", "''");
            else
                return "";
        }


        public static string Dec(decimal pdecDecimal)
        {
            // The format writes up to nine decimals with no trailing zeros, using the current
            // culture, and a comma separator is turned into a dot, e.g. 12.50 gives "12.5".
            return pdecDecimal.ToString("0.#########", null).Replace(',', '.');
        }

        public static string Dec(Decimal? pdecDecimal)
        {
            if (pdecDecimal != null)
                return Dec(pdecDecimal.Value);
            else
                return "null";
        }

        public static decimal ToDec(string p_strString)
        {
            if (string.IsNullOrEmpty(p_strString))
                return 0;
            decimal l_decWynik = 0;
            // Both separators are changed to the first character of DaneStale.KROPKA before
            // parsing with the current culture. If TryParse fails, the result stays 0.
            p_strString = p_strString.Trim().Replace(',', DaneStale.KROPKA[0]).Replace('.', DaneStale.KROPKA[0]);
            decimal.TryParse(p_strString,out l_decWynik);
            return l_decWynik;
        }
        

        /// <summary>
        /// Booleans are written as the numbers 0 and 1.
        /// </summary>
        public static string Bol(bool pbolBool)
        {
            if (pbolBool == false) return "0";
            else return "1";

        }

        public static string Int(int intInteger)
        {
            return intInteger.ToString().Trim();
        }

        public static string Int(int? intInteger)
        {
            if (intInteger != null)
                return intInteger.Value.ToString().Trim();
            else
                return "null";
        }


        public static string Lon(long lonLong)
        {
            return lonLong.ToString().Trim();
        }

        public static string Lon(long? lonLong)
        {
            if (lonLong != null)
                return lonLong.Value.ToString().Trim();
            else
                return "null";
        }

        public static string Sho(Int16 shoShort)
        {
            return shoShort.ToString().Trim();
        }

        /// <summary>
        /// Despite the name, takes an Int16.
        /// </summary>
        public static string Byt(Int16 bytByte)
        {
            return bytByte.ToString().Trim();
        }
        public static string Byt(Int16? bytByte)
        {
            if (bytByte != null)
                return bytByte.Value.ToString().Trim();
            else
                return "null";
        }
        

    }
}
