/*
 * Runs queries through the remote SQL session SQLDostep.SQLRemotingUser instead of a direct
 * connection. Each of the three overrides first starts that session with the configured address,
 * port and key when it reports not ready. It then sends the query or command and turns a null
 * reply into an Exception carrying the session's OpisBledu text. Callers therefore see failures as
 * exceptions rather than null results.
 */
using System;
using System.Data;

using System.Data.SqlClient;
using TorroVex;

namespace BelleLor
{
    public class PolaczenieRemoting : PolaczenieSerwer
    {
        #region Konstruktor 

        public PolaczenieRemoting(TorroVex.KonfiguracjaSerwera konfiguracja)
            : base(konfiguracja)
        {
        }

        #endregion

        #region Metody klasy PolaczenieRemoting

        protected override System.Data.DataSet mPobierzDataSet(string zapytanie)
        {
            // Start runs only while CzyGotowa is false, so an already started session is reused by
            // later calls. The port is cast to int here.
            if (!SQLDostep.SQLRemotingUser.CzyGotowa)
            {
                SQLDostep.SQLRemotingUser.Start(m_konfiguracja.Adres, (int)m_konfiguracja.Port, m_konfiguracja.Klucz);
            }
            // The result table is requested under the name "T", the same name the direct SQL
            // connection uses when filling its DataSet.
            System.Data.DataSet dane = SQLDostep.SQLRemotingUser.ZapytanieSQL(zapytanie, "T");
            if (dane == null)
            {
                throw new Exception(SQLDostep.SQLRemotingUser.OpisBledu);
            }
            return dane;
        }

        /// <summary>
        /// A query with parameters goes as a command; its rows come back in the DataSet.
        /// </summary>
        protected override DataSet mPobierzDataSet(SqlCommand zapytanie)
        {
            if (!SQLDostep.SQLRemotingUser.CzyGotowa)
            {
                SQLDostep.SQLRemotingUser.Start(m_konfiguracja.Adres, (int)m_konfiguracja.Port, m_konfiguracja.Klucz);
            }
            // The command is passed by ref, so the callee can replace the object held in the
            // caller's variable.
            DataSet dane = SQLDostep.SQLRemotingUser.KomendaSQL(ref zapytanie);
            if (dane == null)
            {
                throw new Exception(SQLDostep.SQLRemotingUser.OpisBledu);
            }
            return dane;
        }

        protected override void mWykonajZapytanie(SqlCommand zapytanie)
        {
            if (!SQLDostep.SQLRemotingUser.CzyGotowa)
            {
                SQLDostep.SQLRemotingUser.Start(m_konfiguracja.Adres, (int)m_konfiguracja.Port, m_konfiguracja.Klucz);
            }
            // Only the null check matters here; the returned DataSet is discarded.
            DataSet dane = SQLDostep.SQLRemotingUser.KomendaSQL(ref zapytanie);
            if (dane == null)
            {
                throw new Exception(SQLDostep.SQLRemotingUser.OpisBledu);
            }
        }
        
        public override string ToString()
        {
            // With Nazwa "A", Adres "srv" and Port 5000 this gives "SQLRemoting A: srv 5000". An
            // empty Nazwa gives "SQLRemoting: srv 5000".
            return string.Format("SQLRemoting{0}: {1} {2}",
                string.IsNullOrEmpty(m_konfiguracja.Nazwa) ? "" : " " + m_konfiguracja.Nazwa,
                m_konfiguracja.Adres, m_konfiguracja.Port.ToString());
        }
        #endregion
        
    }
} 
