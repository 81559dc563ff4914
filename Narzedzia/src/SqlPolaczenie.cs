/*
 * Holds the settings of one SQL Server connection, builds its connection string from them, and
 * opens and closes a single SqlConnection. The constructor fills the server, user, password and
 * database from KonfiguracjaPolaczenia and the workstation name from DNS before the SqlConnection
 * exists. After that, every settings setter first calls TestZmiany, which throws once the
 * connection is not Closed. Open rebuilds the connection string from the current settings and then
 * either reports a failure through Wyjatki.Obsluz or rethrows it, turning a number 0 SqlException
 * into a number 53 one. Dispose closes the connection once.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

namespace Narzedzia
{
    /// <summary>
    /// Połączenie z bazą danych.
    /// Metoda Open służy do tworzenia połączenia z bazą,
    /// Close zamyka połączenie.
    /// </summary>
    public class SqlPolaczenie : IDisposable
    {
        #region pola

        private SqlConnection m_sqlConnection;

        #endregion

        #region właściwości

        /// <summary>
        /// Exposes the wrapped connection itself. Opening or closing it through this property also
        /// changes what TestZmiany allows.
        /// </summary>
        public SqlConnection Connection
        {
            get { return m_sqlConnection; }
        }

        #region MyRegion

        private string m_strSerwer = "";
        private string m_strUzytkownik = "";
        private string m_strHaslo = "";
        private string m_strBazaDanych = "";
        private string m_strNazwaStacji = "";
        /// <summary>
        /// Sent as Application Name only when the object was built for the full connection string.
        /// </summary>
        private string m_strNazwaAplikacji = "ZALTARENGastronomia";

        #endregion

        public string mSerwer
        {
            get { return m_strSerwer; }
            set
            {
                // Throws InvalidOperationException while the connection is open, connecting or
                // broken. The new value is stored only after the check passes, and the other
                // setters follow the same rule.
                TestZmiany();
                m_strSerwer = value;
            }
        }

        public string mUzytkownik
        {
            get { return m_strUzytkownik; }
            set
            {
                TestZmiany();
                m_strUzytkownik = value;
            }
        }

        public string mHaslo
        {
            get { return m_strHaslo; }
            set
            {
                TestZmiany();
                m_strHaslo = value;
            }
        }

        public string mBazaDanych
        {
            get { return m_strBazaDanych; }
            set
            {
                TestZmiany();
                m_strBazaDanych = value;
            }
        }

        public string mNazwaStacji
        {
            get { return m_strNazwaStacji; }
            set
            {
                TestZmiany();
                m_strNazwaStacji = value;
            }
        }

        public string mNazwaAplikacji
        {
            get { return m_strNazwaAplikacji; }
            set
            {
                TestZmiany();
                m_strNazwaAplikacji = value;
            }
        }

        /// <summary>
        /// Seconds, sent as Connection Timeout. The value is 15 unless it is changed before Open.
        /// </summary>
        private int m_iCzasPolaczenia = 15;

        public int mCzasPolaczenia
        {
            get { return m_iCzasPolaczenia; }
            set
            {
                TestZmiany();
                m_iCzasPolaczenia = value;
            }
        }

        /// <summary>
        /// Set in the constructor. When false, the connection string ends after Language and leaves
        /// out application, workstation, timeout and lifetime.
        /// </summary>
        private bool m_bPelne;

        /// <summary>
        /// Sent as Connection Lifetime. With SqlClient, 0 means pooled connections are never
        /// dropped because of their age.
        /// </summary>
        private int m_iCzasZycia = 0;

        private static long m_lLicznikID;
        /// <summary>
        /// Field initializers run for every new object, so the shared static counter, incremented
        /// with Interlocked, yields 1, 2, 3 and so on, even when objects are created on several
        /// threads at once.
        /// </summary>
        private readonly double m_dID = Interlocked.Increment(ref m_lLicznikID);

        /// <summary>
        /// Positive and unique per object.
        /// </summary>
        public double ID
        {
            get { return m_dID; }
        }

        public int mCzasZycia
        {
            get { return m_iCzasZycia; }
            set
            {
                TestZmiany();
                m_iCzasZycia = value;
            }
        }

        #endregion

        #region metody

        public SqlPolaczenie()
            : this(true)
        {
        }

        /// <summary>
        /// The settings are assigned before m_sqlConnection is created, so TestZmiany sees null and
        /// lets them through.
        /// </summary>
        public SqlPolaczenie(bool p_bPelne)
        {
            try
            {
                // If the DNS lookup fails, "localhost" is used as the workstation name.
                m_strNazwaStacji = System.Net.Dns.GetHostName();
            }
            catch
            {
                m_strNazwaStacji = "localhost";
            }
            // Pobieranie pozostałych ustawień z konfiguracji
            mSerwer = KonfiguracjaPolaczenia.Serwer;
            mHaslo = KonfiguracjaPolaczenia.Haslo;
            mUzytkownik = KonfiguracjaPolaczenia.Uzytkownik;
            mBazaDanych = KonfiguracjaPolaczenia.BazaDanych;
            m_bPelne = p_bPelne;

            m_sqlConnection = new SqlConnection();
        }


        /// <summary>
        /// Runs only when Dispose was not called. It passes false, so it leaves the managed
        /// SqlConnection untouched.
        /// </summary>
        ~SqlPolaczenie()
        {
            Dispose(false);
        }

        #endregion

        #region funkcje prywatne

        // Ściśle prywatna funkcja służąca testo wania zmian w tym
        // obiekcie. Jeżeli połączenie jest już ustanowione, to nie można
        // zmieniać jego ustawień. Wyrzucany jest wyjątek.

        private void TestZmiany()
        {
            // Before the connection exists, any change is allowed. Afterwards, only a Closed
            // connection accepts changes.
            if (m_sqlConnection != null)
                if (m_sqlConnection.State != ConnectionState.Closed)
                    throw new InvalidOperationException(
                        Napisy.Napis("Zmiana zabroniona na otwartym połączeniu"));
        }

        #endregion

        #region funkcje publiczne

        /// <summary>
        /// Reads through the public properties and gives only server, user, quoted password and
        /// database, without Language or any of the optional keys.
        /// </summary>
        public string PodajConnectionStringSqlDependency()
        {
            return string.Format("Server={0}; UID={1}; PWD=\"{2}\"; Database={3};",
                                 mSerwer, mUzytkownik, ("" + mHaslo).Replace("\"", "\"\""), mBazaDanych);
        }


        public string PodajConnectionString()
        {
            // Obiekt używany do obsługi tego jest bardzo "chimeryczny" i
            // jakiś nadmiar nie wchodzi mu w skórę, dlatego też parametry
            // pełnego połączenia są w zewnętrznej warunkowej.

            string strConnectionString = "";
            strConnectionString += "Server=" + m_strSerwer + "; ";
            strConnectionString += "UID=" + m_strUzytkownik + "; ";
            // The password is always quoted, and any quote inside it is doubled, so a"b becomes
            // PWD="a""b". Prefixing "" turns a null password into an empty one.
            strConnectionString += "PWD=\"" + ("" + m_strHaslo).Replace("\"", "\"\"") + "\"; ";
            strConnectionString += "Database=" + m_strBazaDanych + "; ";
            strConnectionString += "Language=English;";

            // The optional keys are appended after the fixed ones, and only when m_bPelne is true.
            if (m_bPelne)
            {
                strConnectionString += "Application Name=" + m_strNazwaAplikacji + "; ";
                strConnectionString += "Workstation ID=" + m_strNazwaStacji + "; ";
                strConnectionString += "Connection Timeout=" + m_iCzasPolaczenia.ToString() + "; ";
                strConnectionString += "Connection Lifetime=" + m_iCzasZycia.ToString() + "; ";
            }
            return strConnectionString;
        }

        // zwraca FALSE jeżeli się nie udało połączyć
        public bool Open()
        {
            return Open(true);
        }

        /// <summary>
        /// With p_bObsluzWyjatek false a failure is thrown to the caller instead of being shown.
        /// </summary>
        public bool Open(bool p_bObsluzWyjatek)
        {
            // While an open is still in progress, polls every 10 ms until the state leaves
            // Connecting, so the connection is not opened a second time.
            while (m_sqlConnection.State == ConnectionState.Connecting)
            {
                System.Threading.Thread.Sleep(10);
            }
            // An already open connection counts as success without rebuilding the string.
            if (m_sqlConnection.State == ConnectionState.Open)
                return true;
            // Any other state, such as Broken, is closed first, because the connection string can
            // be set only on a closed connection.
            if (m_sqlConnection.State != ConnectionState.Closed)
            {
                // wszystko spróbuj zamknąć, poza zamkniętym połączeniem
                m_sqlConnection.Close();
            }
            // The string is built from the current settings before every Open, so settings changed
            // after the first Open are applied.
            m_sqlConnection.ConnectionString = PodajConnectionString();

            try
            {
                m_sqlConnection.Open();
            }
            catch (System.Exception ex)
            {
                // When the caller handles errors itself, a SqlException with number 0 is replaced
                // by one with number 53. Anything else is rethrown unchanged, keeping its stack
                // trace.
                if (!p_bObsluzWyjatek)
                {
                    SqlException sqlWyjatek = ex as SqlException;
                    if (sqlWyjatek != null && sqlWyjatek.Number == 0)
                        throw BladBrakuSerwera(sqlWyjatek);
                    throw;
                }
                // Default path: the error is shown with the message about the failed connection,
                // and false is returned.
                Wyjatki.Obsluz(ex, Napisy.Napis("Nie udało się połączyć z bazą"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mono's client reports a server it cannot reach with number 0; the callers look for 53, the
        /// number Windows gives it. The same error is built as 53, the original as its inner exception.
        /// </summary>
        private SqlException BladBrakuSerwera(SqlException p_ex)
        {
            try
            {
                // Reflection over non-public members of SqlError, SqlErrorCollection and
                // SqlException builds an exception holding one error. That error has number 53,
                // the configured server, the original message and the original exception as its
                // inner exception.
                const System.Reflection.BindingFlags flagi = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
                SqlError blad = (SqlError)Activator.CreateInstance(typeof(SqlError), flagi, null,
                    new object[] { 53, (byte)0, (byte)20, m_strSerwer, p_ex.Message, "", 0, p_ex }, null);
                SqlErrorCollection bledy = (SqlErrorCollection)Activator.CreateInstance(typeof(SqlErrorCollection), true);
                typeof(SqlErrorCollection).GetMethod("Add", flagi).Invoke(bledy, new object[] { blad });
                return (SqlException)typeof(SqlException).GetMethod("CreateException", flagi, null,
                    new[] { typeof(SqlErrorCollection), typeof(string), typeof(Guid), typeof(Exception) }, null)
                    .Invoke(null, new object[] { bledy, "", Guid.Empty, p_ex });
            }
            catch (Exception)
            {
                // If any of these members is missing or has a different signature, the original
                // exception is returned, so the caller still gets the number 0 error.
                return p_ex;
            }
        }

        /// <summary>
        /// Safe to call repeatedly or on a connection that was never opened. It closes only a
        /// connection that is not Closed.
        /// </summary>
        public void Close()
        {
            if (m_sqlConnection != null)
                if (m_sqlConnection.State != ConnectionState.Closed)
                    m_sqlConnection.Close();
        }

        #endregion

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        private bool m_diposed;

        /// <summary>
        /// Only the first call with disposing true closes the connection, and any error from Close
        /// is swallowed. Later calls change nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (m_diposed == false)
            {
                if (disposing)
                {
                    if (m_sqlConnection != null)
                        try
                        {
                            m_sqlConnection.Close();
                        }
                        catch
                        {
                        }
                }
            }
            // Set even when disposing is false, so the first call of either kind ends all further
            // cleanup.
            m_diposed = true;
        }

        #endregion
    }
}
