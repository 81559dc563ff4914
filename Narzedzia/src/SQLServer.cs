/*
 * Holds SQL Server login settings, fills public lists of visible servers and of user databases,
 * and reads a list of sales stations from a chosen database. UstawParametrySerwera must be called
 * before ZaladujListeBaz or PodajListeStanowisk, because both build their connection strings from
 * the stored server, user and password using SQL authentication. Failures are passed to
 * Wyjatki.Obsluz and come back to the caller as null or false rather than as exceptions. The
 * loading methods fill the public lists in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;

namespace Narzedzia
{
    /// <summary>
    /// Klasa pobiera dane niezbędne do bazy jak na furę
    /// </summary>
    public class SQLServer
    {
        private string m_strDataSource = string.Empty;
        /// <summary>
        /// Stays sa until UstawParametrySerwera replaces it; the server name and password start
        /// empty.
        /// </summary>
        private string m_strUserName = "sa";
        private string m_strPassword = string.Empty;

        public List<string> _SerwerySQL = new List<string>();
        public List<string> _PelneSerwerySQL = new List<string>();
        public List<string> _BazySQL = new List<string>();


        public SQLServer()
        {

        }

        //Ładuje listę dostępnych serwerów SQL
        public void ZaladujListeSerwerow()
        {
            _SerwerySQL.Clear();
            _PelneSerwerySQL.Clear();
            // Reloading servers also empties the database list, which is refilled only by
            // ZaladujListeBaz.
            _BazySQL.Clear();

            //Pobranie listy serwerów SQL
            //Tworzę enumerator naszych źródeł
            SqlDataSourceEnumerator eSourceEnum = SqlDataSourceEnumerator.Instance;

            //Pobieramy naszą tabelkę źródeł, którą będę dalej przetwarzał
            DataTable dtTabelaSerwerow = eSourceEnum.GetDataSources();

            string strNazwaInstancji = string.Empty;
            foreach (DataRow drWiersz in dtTabelaSerwerow.Rows)
            {
                // Column 0 is the server name and column 1 the instance name; for example (SRV1,
                // SQLEXPRESS) gives SRV1\SQLEXPRESS, while (SRV2, empty) gives just SRV2.
                strNazwaInstancji = drWiersz[0].ToString();
                if (drWiersz[1].ToString().Trim().Length > 0)//Gdy nie ma Instancji MsSQL nie dodaje podserwera
                    strNazwaInstancji += @"\" + drWiersz[1].ToString().Trim();

                _PelneSerwerySQL.Add(strNazwaInstancji);
                // This list gets only the instance name, so a default instance adds an empty
                // string, and both lists keep the same length and matching indexes.
                _SerwerySQL.Add(drWiersz[1].ToString().Trim());
                
            }
        }

        //Pobiera listę stanowisk ze wskazanej bazy
        public DataSet PodajListeStanowisk(string p_strNazwaBazy, bool p_bCzyWszystkieStanowiska)
        {
            SqlConnection conn = new SqlConnection();
            SqlDataReader dr = null;
            DataSet dsDane = new DataSet();

            //Skompilowanie stringa z danymi połączenia do SQLa
            string strConnectionString;
            try
            {
                SqlConnectionStringBuilder objBuilder = new SqlConnectionStringBuilder();
                // Trim throws on a null server name or password; the catch reports that and the
                // method returns null.
                objBuilder.DataSource = this.m_strDataSource.Trim();
                objBuilder.InitialCatalog = p_strNazwaBazy ?? string.Empty;
                objBuilder.PersistSecurityInfo = true;
                objBuilder.UserID = this.m_strUserName ?? string.Empty;
                objBuilder.Password = this.m_strPassword.Trim();
                objBuilder.ConnectTimeout = 15;
                strConnectionString = objBuilder.ConnectionString;

                conn = new SqlConnection(strConnectionString);
            }
            catch (Exception ex)
            {
                Wyjatki.Obsluz(ex);
                return null;
            }
            string strSqlKonta = @"
SELECT DISTINCT 
    STA_Nr as Numer,
    [STA_Nazwa] + ' -> ' + [SSP_Nazwa] + ' -> ' + [SSG_Nazwa] + ' -> '  + [LOK_Nazwa] as Nazwa 
FROM STA_Stanowiska 
    JOIN dbo.SSP_StanowiskaSprzedazy ON SSP_ID = STA_SSPID 
    JOIN dbo.SSG_StanowiskaSprzedazyGrupy ON SSG_ID = SSP_SSGID 
    JOIN dbo.LOK_Lokale ON LOK_ID = SSG_LOKID";

        // Without this filter every station is listed. With it, only stations whose locale has
        // LOG_LOG rows with LOG_LOTID 12, LOG_STAID other than 1, a non-null LOG_OPRID and a
        // DATEDIFF in days from 0 to 29 are listed.
        if( !p_bCzyWszystkieStanowiska )
            strSqlKonta += @"
WHERE LOK_ID IN ( 
    SELECT DISTINCT LOK_ID
    FROM LOG_LOG 
        JOIN dbo.STA_Stanowiska ON STA_ID = LOG_STAID
        JOIN dbo.SSP_StanowiskaSprzedazy ON SSP_ID = STA_SSPID
        JOIN dbo.SSG_StanowiskaSprzedazyGrupy ON SSG_ID = SSP_SSGID
        JOIN dbo.LOK_Lokale ON LOK_ID = SSG_LOKID
    WHERE LOG_LOTID = 12
        AND LOG_STAID <> 1
        AND LOG_OPRID IS NOT NULL 
        AND DATEDIFF(DAY, LOG_Czas, GETDATE()) < 30)";
        // ORDER BY is appended after the optional WHERE, so the statement is valid in both cases.
        strSqlKonta += @"
ORDER BY STA_Nr";

            //Pobranie listy stanowisk
            SqlCommand cmdSQLCommand = new SqlCommand(strSqlKonta, conn);
            cmdSQLCommand.CommandType = System.Data.CommandType.Text;

            try
            {
                conn.Open();
            }
            catch (Exception ex)
            {
                Wyjatki.Obsluz(ex);
                return null;
            }
            try
            {
                dr = cmdSQLCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                conn.Close();
                Wyjatki.Obsluz(ex);
                return null;
            }

            dsDane = new DataSet();
            // The result is a single table named T, holding the Numer and Nazwa columns of the
            // query.
            dsDane.Tables.Add(new DataTable("T"));

            try
            {
                dsDane.Tables[0].Load(dr, LoadOption.OverwriteChanges);
            }
            catch (Exception ex)
            {
                conn.Close();
                Wyjatki.Obsluz(ex);
                return null;
            }
            conn.Close();
            dsDane.AcceptChanges();

            return dsDane;
        }


        //Tutaj wczytuję listę baz
        public bool ZaladujListeBaz()
        {
            DataTable dtBazy = new DataTable();

            SqlConnection conn = new SqlConnection();


            //Skompilowanie stringa z danymi połączenia do SQLa
            string strConnectionString;
            try
            {
                SqlConnectionStringBuilder objBuilder = new SqlConnectionStringBuilder();
                objBuilder.DataSource = this.m_strDataSource.Trim();
                objBuilder.InitialCatalog = "master";
                objBuilder.PersistSecurityInfo = true;
                objBuilder.UserID = this.m_strUserName ?? string.Empty;
                objBuilder.Password = this.m_strPassword.Trim();
                objBuilder.ConnectTimeout = 15;
                strConnectionString = objBuilder.ConnectionString;

                conn = new SqlConnection(strConnectionString);
                conn.Open();
            }
            catch (Exception ex)
            {
                Wyjatki.Obsluz(ex);
                return false;
            }

            SqlCommand objSqlCommand = new SqlCommand("sp_databases", conn);
            objSqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
            // CommandTimeout is counted in seconds, so 60 * 1000 allows 60000 seconds.
            objSqlCommand.CommandTimeout = 60 * 1000;
            try
            {
                using (SqlDataReader objSQLReader = objSqlCommand.ExecuteReader())
                {
                    dtBazy.Load(objSQLReader);
                }
            }
            catch (Exception ex)
            {
                Wyjatki.Obsluz(ex);
                return false;
            }
            finally
            {
                conn.Close();
            }

            // The list is cleared only after a successful read, so after a failure it keeps its
            // previous contents.
            _BazySQL.Clear();
            List<string> NieBrane = new List<string>();
            NieBrane.Add("master");
            NieBrane.Add("tempdb");
            NieBrane.Add("model");
            NieBrane.Add("msdb");
            
            foreach (DataRow drIterator in dtBazy.Rows)
            {
                string strIterator = drIterator.ItemArray[0].ToString().Trim();
                // Contains compares case-sensitively, so only the exact names master, tempdb,
                // model and msdb are left out.
                if (!NieBrane.Contains(strIterator))
                    _BazySQL.Add(strIterator);
            }

            return true;
        }

        //Metoda ustawiania naszych danych zalogowania do SQLSerwera
        public bool UstawParametrySerwera(string p_strServerName, string p_strUserName, string p_strPassword)
        {
            m_strDataSource = p_strServerName;
            m_strUserName = p_strUserName;
            m_strPassword = p_strPassword;

            // The values are stored without any check, and the method returns true in every case.
            return true;
        }
    }
}
