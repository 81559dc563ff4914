/*
 * Runs queries on the SqlConnection held in the server configuration, which this class uses but
 * never opens or closes. When that connection is not open, both reads return null and the
 * non-query command returns silently, unlike the remoting variant, which throws. Reads fill a new
 * DataSet with a table named "T" through SqlDataAdapter.
 */
using System.Data;
using System.Data.SqlClient;

using TorroVex;

namespace BelleLor
{
    public class PolaczenieSQL : PolaczenieSerwer
    {
        #region Konstruktor 

        public PolaczenieSQL(TorroVex.KonfiguracjaSerwera konfiguracja)
            : base(konfiguracja)
        {
        }

        #endregion

        #region Metody klasy PolaczenieSQL

        protected override DataSet mPobierzDataSet(string zapytanie)
        {
            var connection = m_konfiguracja._SqlConnection;
            if (connection.State != ConnectionState.Open)
            {
                // Returning null rather than throwing means callers must test the result before
                // use.
                return null;
            }

            var command = new SqlCommand(zapytanie, connection);
            command.CommandType = CommandType.Text;
            // 600 seconds allows a read up to ten minutes.
            command.CommandTimeout = 600;
            var adapter = new SqlDataAdapter(command);
            var data = new DataSet();
            adapter.Fill(data, "T");

            return data;
        }

        /// <summary>
        /// The same as above for a query with parameters.
        /// </summary>
        protected override DataSet mPobierzDataSet(SqlCommand zapytanie)
        {
            var connection = m_konfiguracja._SqlConnection;
            if (connection.State != ConnectionState.Open)
            {
                return null;
            }

            // The caller's command is bound to this connection and keeps it after the call.
            zapytanie.Connection = connection;
            zapytanie.CommandTimeout = 600;
            var data = new DataSet();
            new SqlDataAdapter(zapytanie).Fill(data, "T");
            return data;
        }

        protected override void mWykonajZapytanie(SqlCommand zapytanie)
        {
            var connection = m_konfiguracja._SqlConnection;
            if (connection.State != ConnectionState.Open)
            {
                return;
            }

            zapytanie.Connection = connection;
            // Non-query commands get 300 seconds, half the read timeout. The affected-row count
            // returned by ExecuteNonQuery is ignored.
            zapytanie.CommandTimeout = 300;
            zapytanie.ExecuteNonQuery();
        }
        
        public override string ToString()
        {
            // With Nazwa "A", BazaDanych "Baza" and Serwer "srv" this gives "SQL A: Baza@srv".
            return string.Format("SQL{0}: {1}@{2}",
                string.IsNullOrEmpty(m_konfiguracja.Nazwa) ? "" : " " + m_konfiguracja.Nazwa,
                m_konfiguracja.BazaDanych, m_konfiguracja.Serwer);
        }
        #endregion
    }
} 
