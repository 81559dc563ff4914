/*
 * Each method fills one Bufor list through PobierzDoBufora. It passes the Bufor field and its
 * read-time field by ref, so the DataSet and the time are stored straight into Bufor. The query
 * runs only while that list is missing or its time is DateTime.MinValue. Later calls return the
 * stored DataSet, whose first table is renamed to the given name.
 */
using System.Data;

namespace SQLDostep
{
    /// <summary>
    /// Odczyty list Bufora, które woła Bufor.cs. Nazwy obiektów bazy wzięte z nazw pól Bufora i ich
    /// kolumn (schemat bazy nie jest częścią kodu, README.md).
    /// </summary>
    public static partial class SqlKomendy
    {
        /// <summary>
        /// The ref pair ties this method to its own Bufor field and time, so clearing one list
        /// forces a new read of that list alone.
        /// </summary>
        public static DataSet KAT_Kategorie_Lista_Wszystkie(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.KAT_KategorieWszystkie_fnKAT_Lista, "KAT_Kategorie", ref Bufor.KAT_KategorieWszystkie_fnKAT_Lista_DataOdczytu,
                "select * from dbo.fnKAT_Lista() order by KAT_ID");
        }

        public static DataSet ArtykulyListaWszystkich(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            // Reads the VART_Artykuly view, sorted by VART_NR, but the table is stored under the
            // name ART_Artykuly.
            return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.TowaryWszystkie, "ART_Artykuly", ref Bufor.DataOdczytuTowaryWszystkie,
                "select * from dbo.VART_Artykuly order by VART_NR");
        }

        public static DataSet PobierzPosilki(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.POS_Posilki, "POS_Posilki", ref Bufor.POS_Posilki_DataOdczytu,
                "select * from dbo.POS_Posilki order by POS_Nr");
        }

        public static DataSet PobierzDiety(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.ZDI_Diety, "ZDI_Diety", ref Bufor.ZDI_Diety_DataOdczytu,
                "select * from dbo.ZDI_Diety order by ZDI_ID");
        }

        public static DataSet ListaGrupZywionych(Narzedzia.SqlPolaczenie p_sqlPolaczenie)
        {
            return PobierzDoBufora(p_sqlPolaczenie, ref Bufor.GrupyZywionych, "ZGZ_GrupyZywionych", ref Bufor.DataOdczytuGrupZywionych,
                "select * from dbo.ZGZ_GrupyZywionych order by ZGZ_ID");
        }
    }
}
