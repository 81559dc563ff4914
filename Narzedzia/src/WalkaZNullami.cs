/*
 * Converts loosely typed values, such as database fields that may hold DBNull, into plain .NET
 * values without throwing. Each X2X method returns a fixed fallback for null or DBNull, and also
 * for any value whose conversion throws, so a bad value cannot be told apart from a missing one.
 * UniwersalnyString instead turns the types it knows into text in a fixed format.
 */
using System;

namespace Narzedzia
{
    public static class WalkaZNullami
    {

        public static string UniwersalnyString(object Weszlo)
        {
            // Dispatch is by the runtime type's short name, and a null argument throws here
            // because GetType is called on it. Types not listed, such as Double, give "".
            string Typ = Weszlo.GetType().Name;
            if (Typ == "DBNull") return "";
            // Dates use dots, "yyyy.MM.dd HH:mm", which differs from the dash format in SqlKonw.
            if (Typ == "DateTime") return Convert.ToDateTime(Weszlo).ToString("yyyy.MM.dd HH:mm");
            if (Typ == "Int16") return Convert.ToInt16(Weszlo).ToString().Trim();
            if (Typ == "Int32") return Convert.ToInt32(Weszlo).ToString().Trim();
            if (Typ == "Int64") return Convert.ToInt64(Weszlo).ToString().Trim();
            if (Typ == "Byte") return Convert.ToByte(Weszlo).ToString().Trim();
            if (Weszlo.GetType() == typeof(System.String)) return Convert.ToString(Weszlo);
            if (Typ == "Boolean")
            {
                // Booleans become "0" or "1", matching SqlKonw.Bol.
                if (Convert.ToBoolean(Weszlo) == false) return "0";
                else return "1";
            }
            // Decimal text comes from the current culture, and a comma separator is changed to a
            // dot.
            if (Typ == "Decimal") return Convert.ToDecimal(Weszlo).ToString().Trim().Replace(',', '.');

            return "";
        }




        public static double Double2Double(object Weszlo)
        {
            double dWynik = 0;
            if (Weszlo == null || Weszlo is System.DBNull) dWynik = 0;
            else
            {
                // Any conversion error, such as a FormatException for "abc" or an
                // OverflowException, yields 0.
                try
                {
                    dWynik = Convert.ToDouble(Weszlo);
                }
                catch
                {
                    dWynik = 0;
                }
            }
            return dWynik;
        }

        public static decimal Decimal2Decimal(object Weszlo)
        {
            decimal dWynik = 0;
            if (Weszlo == null || Weszlo is System.DBNull) dWynik = 0;
            else
            {
                try
                {
                    dWynik = Convert.ToDecimal(Weszlo);
                }
                catch
                {
                    dWynik = 0;
                }
            }
            return dWynik;
        }

        public static Boolean Bool2Bool(object Weszlo)
        {
            Boolean bWynik = false;
            if (Weszlo == null || Weszlo is System.DBNull) bWynik = false;
            else
            {
                try
                {
                    bWynik = Convert.ToBoolean(Weszlo);
                }
                catch
                {
                    bWynik = false;
                }
            }

            return bWynik;
        }

        public static string String2String(object Weszlo)
        {
            string sWynik = string.Empty;
            if (Weszlo == null || Weszlo is System.DBNull) sWynik = string.Empty;
            else
            {
                try
                {
                    sWynik = Convert.ToString(Weszlo);
                }
                catch
                {
                    // Unlike the null case, a failed conversion gives the marker "----" rather
                    // than an empty string.
                    sWynik = "----";
                }
            }
            return sWynik;
        }

        public static long Long2Long(object Weszlo)
        {
            long lWynik = 0;
            if (Weszlo == null || Weszlo is System.DBNull) lWynik = 0;
            else
            {
                try
                {
                    lWynik = Convert.ToInt64(Weszlo);
                }
                catch
                {
                    lWynik = 0;
                }
            }
            return lWynik;
        }

        public static int Int2Int(object Weszlo)
        {
            int iWynik = 0;
            if (Weszlo == null || Weszlo is System.DBNull) iWynik = 0;
            else
            {
                try
                {
                    // Out-of-range values fall back too: Int2Int(3000000000L) overflows and
                    // returns 0, as does Byte2Byte(300).
                    iWynik = Convert.ToInt32(Weszlo);
                }
                catch
                {
                    iWynik = 0;
                }
            }
            return iWynik;
        }

        public static Int16 Short2Short(object Weszlo)
        {
            Int16 shWynik = 0;
            if (Weszlo == null || Weszlo is System.DBNull) shWynik = 0;
            else
            {
                try
                {
                    shWynik = Convert.ToInt16(Weszlo);
                }
                catch
                {
                    shWynik = 0;
                }
            }
            return shWynik;
        }

        public static Byte Byte2Byte(object Weszlo)
        {
            byte bWynik = 0;
            if (Weszlo == null || Weszlo is System.DBNull) bWynik = 0;
            else
            {
                try
                {
                    bWynik = Convert.ToByte(Weszlo);
                }
                catch
                {
                    bWynik = 0;
                }
            }
            return bWynik;
        }

        public static DateTime DateTime2DateTime(object Weszlo)
        {
            DateTime dWynik = DateTime.Now;
            // Missing values map to 1 January 2000, but a value that fails to convert maps to the
            // current time, so the two cases give different results.
            if (Weszlo == null || Weszlo is System.DBNull) dWynik = new DateTime(2000, 1, 1);
            else
            {
                try
                {
                    dWynik = Convert.ToDateTime(Weszlo);
                }
                catch
                {
                    dWynik = DateTime.Now;
                }
            }
            return dWynik;
        }

    }
}
