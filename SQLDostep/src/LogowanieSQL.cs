/*
 * One shared logger for SQL commands, writing through Logowanie into the SQL subfolder of
 * DebugLog. Get creates the instance on the first call under a lock, so all threads share it. Each
 * line holds the result name, any extra text in parentheses, and the command.
 */
using System;
using Narzedzia;

namespace SQLDostep
{
    /// <summary>
    /// Dziennik komend SQL w katalogu DebugLog/SQL. Błędy, brak połączenia i długie zapytania są
    /// zapisywane zawsze, udane komendy tylko przy semaforze "SQL.Log" równym "1".
    /// </summary>
    public class LogowanieSQL
    {
        private static LogowanieSQL m_LogowanieSQL = null;
        private static readonly object m_oBlokada = new object();
        private Logowanie m_log;

        /// <summary>
        /// Protected, so outside code obtains the instance only through Get.
        /// </summary>
        protected LogowanieSQL()
        {
            m_log = new Logowanie(System.IO.Path.Combine(Katalogi.DebugLog, "SQL"));
        }

        public static LogowanieSQL Get()
        {
            lock (m_oBlokada)
            {
                if (m_LogowanieSQL == null)
                    m_LogowanieSQL = new LogowanieSQL();
                return m_LogowanieSQL;
            }
        }

        public void Zapisz(string p_strKomenda, EnumRezultatSQL p_Rezultat)
        {
            Zapisz(p_strKomenda, p_Rezultat, string.Empty);
        }

        public void Zapisz(string p_strKomenda, EnumRezultatSQL p_Rezultat, string p_strDodatkowe)
        {
            // The semaphore is read on every call, so logging of successful commands switches on
            // or off without a restart.
            if (p_Rezultat == EnumRezultatSQL.Sukces && Semafory._WartoscSemafora("SQL.Log") != "1")
                return;
            // For example, Zapisz("SELECT 1", Sukces, "x") with the semaphore at "1" writes
            // "Sukces (x): SELECT 1".
            m_log.Zapisz(p_Rezultat.ToString() + (p_strDodatkowe.Length > 0 ? " (" + p_strDodatkowe + ")" : "") + ": " + p_strKomenda);
        }
    }
}
