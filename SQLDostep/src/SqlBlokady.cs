/*
 * Takes and releases named locks in the database through the spBlokadaZaloz and spBlokadaZdejmij
 * stored procedures, over one shared static connection. Callers get the single instance through
 * Get, which also refreshes that connection with SqlExec.Polacz before returning it. Each public
 * overload builds a lock name from its arguments and passes it to SQLBlokadaZaloz or
 * SQLBlokadaZdejmij. Those two methods return success as a bool instead of throwing. When
 * m_bCzyPracaNaPulpitach is set, the overloads taking an enum and a long also remember which
 * values this instance holds, so taking the same lock again succeeds without a database call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Narzedzia;

namespace SQLDostep
{
    public class SqlBlokady
    {
        /// <summary>
        /// Static, so the connection set by the constructor and replaced by each Get call is shared
        /// by the single instance and by every lock call.
        /// </summary>
        private static SqlPolaczenie m_polaczenie;
        /// <summary>
        /// Creates the instance only on the first call, but every call passes the current
        /// connection to SqlExec.Polacz and stores what it returns. Lock calls therefore use the
        /// connection as refreshed by the latest Get.
        /// </summary>
        public static SqlBlokady Get()
        {
            if (m_SqlBlokady == null)
            {
                m_SqlBlokady = new SqlBlokady();               
            }
            m_polaczenie = SqlExec.Polacz(m_polaczenie,false);            
            return m_SqlBlokady;
        }

        /// <summary>
        /// Puts Zaloz and Zdejmij with an enum type and a long value into tracked mode, backed by
        /// m_listBlokadyZalozone.
        /// </summary>
        public static bool m_bCzyPracaNaPulpitach = false;
        /// <summary>
        /// For each lock type, the values this instance has taken in tracked mode. It is read and
        /// changed only while holding a lock on this list.
        /// </summary>
        public System.Collections.Generic.SortedList<EnumTypBlokadySQL, List<long>>
            m_listBlokadyZalozone = new System.Collections.Generic.SortedList<EnumTypBlokadySQL, List<long>>();

        protected static SqlBlokady m_SqlBlokady = null;
        protected SqlBlokady()
        {
            m_polaczenie = new SqlPolaczenie();
        }

        //Przekazanie własnego kodu blokowania
        public bool ZalozKluczTabeli(string p_strNazwaTabeli, int p_iKlucz)
        {
            // The name is the trimmed table name, an underscore and the key. For example, "
            // Stoliki " with 7 gives "Stoliki_7".
            return SQLBlokadaZaloz(m_polaczenie,p_strNazwaTabeli.Trim() + "_" + p_iKlucz.ToString());
        }
        public bool ZdejmijKluczTabeli(string p_strNazwaTabeli, int p_iKlucz)
        {
            return SQLBlokadaZdejmij(m_polaczenie, p_strNazwaTabeli.Trim() + "_" + p_iKlucz.ToString());
        }

        public bool ZalozKluczTabeli(string p_strNazwaTabeli, long p_lKlucz)
        {
            // Only the first three characters of the trimmed table name are used, so "Stoliki"
            // with 7L gives "Sto_7". A trimmed name shorter than three characters makes Substring
            // throw ArgumentOutOfRangeException.
            return SQLBlokadaZaloz(m_polaczenie, p_strNazwaTabeli.Trim().Substring(0, 3) + "_" + p_lKlucz.ToString());
        }
        public bool ZdejmijKluczTabeli(string p_strNazwaTabeli, long p_lKlucz)
        {
            return SQLBlokadaZdejmij(m_polaczenie, p_strNazwaTabeli.Trim().Substring(0, 3) + "_" + p_lKlucz.ToString());
        }

        public bool Zaloz(EnumTypBlokadySQL p_TypBlokadySQL, long p_lWartosc)
        {
            if (m_bCzyPracaNaPulpitach)
            {
                // The database call runs inside this lock, so concurrent tracked Zaloz calls wait
                // for one another and the check-then-add on the list stays consistent.
                lock (m_listBlokadyZalozone)
                {
                    List<long> l;
                    if (!m_listBlokadyZalozone.TryGetValue(p_TypBlokadySQL, out l))
                    {
                        l = new List<long>();
                        m_listBlokadyZalozone.Add(p_TypBlokadySQL, l);
                    }
                    if (l.Contains(p_lWartosc))
                    {
                        // The value is already held by this instance, so it is reported as taken
                        // without calling the database again.
                        return true;
                    }
                    else
                    {
                        // The name is the value, an underscore and the enum member name, so 15 and
                        // Artykul give "15_Artykul". The value is remembered only when the
                        // database accepted the lock.
                        bool bWynik = SQLBlokadaZaloz(m_polaczenie, p_lWartosc.ToString() + "_" + p_TypBlokadySQL.ToString());
                        if (bWynik)
                        {
                            l.Add(p_lWartosc);
                        }
                        return bWynik;
                    }
                }
            }
            else
            {
                return SQLBlokadaZaloz(m_polaczenie, p_lWartosc.ToString() + "_" + p_TypBlokadySQL.ToString());
            }
        }
        public bool Zdejmij(EnumTypBlokadySQL p_TypBlokadySQL, long p_lWartosc)
        {
            // The database release happens first, and the tracked value is dropped only after it
            // succeeds. After a failed release, a later tracked Zaloz of the same value still
            // returns true from the list.
            bool bWynik = SQLBlokadaZdejmij(m_polaczenie, p_lWartosc.ToString() + "_" + p_TypBlokadySQL.ToString());
            if (bWynik)
            {
                if (m_bCzyPracaNaPulpitach)
                {
                    lock (m_listBlokadyZalozone)
                    {
                        List<long> l;
                        if (m_listBlokadyZalozone.TryGetValue(p_TypBlokadySQL, out l))
                        {
                            l.Remove(p_lWartosc);
                        }
                        return true;
                    }
                }
                else
                {
                    return bWynik;
                }
            }
            return false;
        }
        public bool Zaloz(EnumTypBlokadySQL TypBlokadySQL, long lWartosc, string strDodatkowyParametr)
        {
            // Adds an asterisk and the extra text, so 15, Artykul and "A" give "15_Artykul*A".
            // These overloads never touch the tracked list.
            return SQLBlokadaZaloz(m_polaczenie, lWartosc.ToString() + "_" + TypBlokadySQL.ToString() + "*" + strDodatkowyParametr);
        }
        public bool Zdejmij(EnumTypBlokadySQL TypBlokadySQL, long lWartosc, string strDodatkowyParametr)
        {
            return SQLBlokadaZdejmij(m_polaczenie, lWartosc.ToString() + "_" + TypBlokadySQL.ToString() + "*" + strDodatkowyParametr);
        }

        public bool Zaloz(EnumTypBlokadySQL TypBlokadySQL, string strDaneString)
        {
            // Here the enum name comes first, so Kontrahent with " abc " gives "Kontrahent_abc".
            // This keeps these names apart from the value-first names.
            return SQLBlokadaZaloz(m_polaczenie, TypBlokadySQL.ToString() + "_" + strDaneString.Trim());
        }
        public bool Zdejmij(EnumTypBlokadySQL TypBlokadySQL, string strDaneString)
        {
            return SQLBlokadaZdejmij(m_polaczenie, TypBlokadySQL.ToString() + "_" + strDaneString.Trim());
        }

        /// <summary>
        /// Odczytuje z bazy danych informacje jaki host (nazwa komputera) zaoskringowałw danej blokadzie (uzyskanie blokady przez identyfiakotr)
        /// </summary>
        /// <param name="p_sqlPolaczenie">połączenie z bazą danych</param>
        /// <param name="NazwaBlokady">nazwa blokady, dla której odczytywany jest host</param>
        /// <returns>zwraca hosta ktory uzyskał blokadę, - zwraca stringa pustego jesli nie uda sie pobrac hosta z tabeli blokad w bazie lub wyjątek przy próbie</returns>
        public string HostNameZalozeniaBlokady(SqlPolaczenie p_sqlPolaczenie, string NazwaBlokady)
        {
            string strHostNameBlokady = string.Empty;

            // Any exception from the lookup is swallowed and returned as an empty string.
            try
            {
               strHostNameBlokady = SqlKomendy.BlokadaNazwaHosta(p_sqlPolaczenie, NazwaBlokady);
            }
            catch
            {
                strHostNameBlokady = string.Empty;
            }


            return strHostNameBlokady;
        }

        /// <summary>
        /// Procedura próbuje założyć blokadę o nazwie będącej parametrem.
        /// </summary>
        /// <param name="p_strZasob">Nazwa blokady do założenia</param>
        /// <returns>true, blokada założona pomyślnie, false - przypadło błędowe założenie blokady</returns>
        private bool SQLBlokadaZaloz(SqlPolaczenie p_sqlPolaczenie, string p_strZasob)
        {
            int iWynikWykonania;
            SqlCommand aProceduraSQL = new SqlCommand("spBlokadaZaloz");
            aProceduraSQL.Parameters.Add("@p_strZasob", SqlDbType.VarChar, 50);
            aProceduraSQL.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);

            aProceduraSQL.Parameters["@p_strZasob"].Value = p_strZasob;
            aProceduraSQL.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

            try
            {
                // An exception becomes false without logging, unlike on the release path.
                iWynikWykonania = SqlExec.WykonajProcedure(p_sqlPolaczenie, aProceduraSQL, null, false);
            }
            catch (Exception )
            {                
                return false;
            }
            // A negative result from SqlExec.WykonajProcedure means the lock was not taken; zero
            // or above counts as success.
            if (iWynikWykonania < 0)
            {               
                return false;
            }
            return true;
        }

        /// <summary>
        /// Procedura przeprowadza próbę zdjęcia blokady w bazie SQL.
        /// </summary>
        /// <param name="p_strZasob">Nazwa blokady do zdjęcia.</param>
        /// <returns>true - poprawnie zdjęto blokadę, false - próba poprawnego zdjęcia blokady nie powiodła się</returns>
        private bool SQLBlokadaZdejmij(SqlPolaczenie p_sqlPolaczenie, string p_strZasob)
        {
            long lWynikWykonaniaProcedury;
            SqlCommand aProceduraSQL = new SqlCommand("spBlokadaZdejmij");
            aProceduraSQL.Parameters.Add("@p_strZasob", SqlDbType.VarChar, 50);
            aProceduraSQL.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);

            aProceduraSQL.Parameters["@p_strZasob"].Value = p_strZasob;
            aProceduraSQL.Parameters["@RETURN_VALUE"].Direction = ParameterDirection.ReturnValue;

            try
            {
                lWynikWykonaniaProcedury = SqlExec.WykonajProcedure(p_sqlPolaczenie, aProceduraSQL, null, false);
            }
            catch (Exception )
            {                
                // Both failure paths log the procedure and lock name through LogowanieSQL before
                // returning false.
                LogowanieSQL.Get().Zapisz("spBlokadaZdejmij " + p_strZasob, EnumRezultatSQL.BladWykonania);
                return false;
            }
            if (lWynikWykonaniaProcedury >= 0)
            {
                return true;
            }
            else
            {                
                LogowanieSQL.Get().Zapisz("spBlokadaZdejmij " + p_strZasob, EnumRezultatSQL.BladWykonania);
                return false;
            }
        }        
    }
}
