/*
 * Runs SQL Server commands through SqlClient for the rest of the program: text queries, scalar
 * queries, non-query statements and stored procedures, with results loaded into DataSets or
 * returned as counts and values. Each execution method opens the given SqlPolaczenie when it is
 * not open and, in most cases, closes it again only if the method itself opened it. Outcomes and
 * slow runs go to LogowanieSQL, and SqlException failures go to ObsluzWyjatek, which shows a
 * dialog, queues the error or throws SQLDostepException. Static state shared across calls includes
 * cached connections per form hash and per report ID, a queue of registered commands per
 * connection ID that ZerwijPolaczenie cancels, and a one-slot Semaphore per connection ID that
 * serializes PobierzDataSet calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Threading;
using Narzedzia;
using System.Windows.Forms;

namespace SQLDostep
{
    /// <summary>
    /// Klasa zawiera wszystkie metody komunikacji z bazą danych SqlServer
    /// są wykorzystane w najniższych warstwach zarówno w serwisie i formatkach
    /// opisują metody do komunikacji uruchamia komendy oraz zajmuje się
    /// przetwarzaniem wyników
    /// </summary>
    public static class SqlExec
    {
        #region Stats
        // za długie czasowo zapytania
        private static double m_dSQLLongTime = 0.0d;
        /// <summary>
        /// Threshold in seconds above which a finished command also gets a LongTimeQuery log entry.
        /// A non-zero value is cached in m_dSQLLongTime, so the Semafory setting is read again only
        /// while the cached value is still zero.
        /// </summary>
        private static double _SQLLongTime
        {
            get
            {
                // Zero means "not loaded yet", so a configured value of zero cannot be kept and
                // always falls through to the default below.
                if (m_dSQLLongTime != 0.0d)
                    return m_dSQLLongTime;
                // The returned string is used through Length without a null check, so this relies
                // on _WartoscSemafora returning a string, possibly empty, for a missing setting.
                string strTmp = Narzedzia.Semafory._WartoscSemafora("SQLLongTime");
                if (strTmp.Length > 0)
                {
                    double tempValue = 0.0d;
                    // Both '.' and ',' are replaced by DaneStale.KROPKA before double.TryParse
                    // runs, so the stored text is parsed with a single decimal separator whichever
                    // one it was written with. A failed parse leaves the cached value at zero.
                    if (double.TryParse(strTmp.Replace(".", Narzedzia.DaneStale.KROPKA).Replace(",", Narzedzia.DaneStale.KROPKA), out tempValue))
                        m_dSQLLongTime = tempValue;
                }
                // The default applies when the setting is empty, unparseable or zero: 3 * 60 = 180
                // seconds, so only commands running longer than three minutes are flagged.
                if (m_dSQLLongTime == 0.0d)
                    m_dSQLLongTime = 3.0d * 60;
                return m_dSQLLongTime;
            }
        }
        #endregion

        #region Fields Outer

            #region Send Idle

            /// <summary>
            /// Holds the commands registered per connection ID, in arrival order. RejestrujKomende
            /// fills it and ZerwijPolaczenie drains it, and both lock this list object itself
            /// before touching it.
            /// </summary>
            private static SortedList<double, Queue<SqlCommand>> m_listaKomend = new SortedList<double, Queue<SqlCommand>>();
            /// <summary>
            /// Caches connections keyed by a form's hash. PodajPolaczenieFormatki creates entries
            /// on demand, and ZerwijPolaczenie removes them so that the next request for the same
            /// hash gets a new SqlPolaczenie.
            /// </summary>
            private static SortedList<int, Narzedzia.SqlPolaczenie> m_listaPolaczenFormatki = new SortedList<int, Narzedzia.SqlPolaczenie>();
            /// <summary>
            /// Caches connections keyed by report ID and is filled on demand by
            /// PodajPolaczenieZestawienia. PobierzDataSetZestawienia always runs on the connection
            /// found here, not on the object its caller passes in.
            /// </summary>
            private static SortedList<double, Narzedzia.SqlPolaczenie> m_listaPolaczenZestawienia = new SortedList<double, Narzedzia.SqlPolaczenie>();
            public static SortedList<int, DataSet> WynikiAsynchroniczne = new SortedList<int, DataSet>();

            /// <summary>
            /// SqlCommand.CommandTimeout is measured in seconds, so 90000 allows a command 25
            /// hours. This value is assigned unconditionally by PobierzDataSet,
            /// PobierzDataSetDowolny, the transaction methods, Wykonaj, WykonajFunkcjeSkalarna and
            /// both procedure methods.
            /// </summary>
            private static int CzasWykonaniaKomendy = 90000;
            /// <summary>
            /// Used by PobierzDataSetNiezaleznie and PobierzDataSetZestawienia, and only when
            /// positive. With zero or a negative value the SqlCommand keeps its own default
            /// timeout.
            /// </summary>
            private static int CzasWykonaniaKomendyZestawienia = 90000;
            #endregion

            #region OpisKlienta

            public static string[] OpisKlienta = null;
            #endregion

            #region Events

            /// <summary>
            /// Subscriber list behind ZakonczonoWykonywanieKomendy. The accessors below replace it
            /// as a whole with a new combined delegate and never modify it in place.
            /// </summary>
            static EventHandler _ZakonczonoWykonywanieKomendy;
            public static event EventHandler ZakonczonoWykonywanieKomendy
            {
                // This is a lock-free compare-and-swap loop. It reads the current delegate and
                // builds a combined one, and CompareExchange installs it only if the field still
                // holds the value that was read. If another thread changed the field in between,
                // hndOld differs from hndNew and the loop retries with the fresh value, so
                // concurrent subscriptions are not lost.
                add
                {
                    EventHandler hndNew;
                    EventHandler hndOld;
                    do
                    {
                        hndNew = _ZakonczonoWykonywanieKomendy;

                        hndOld = (EventHandler)
                            System.Threading.Interlocked.CompareExchange<EventHandler>(
                            ref _ZakonczonoWykonywanieKomendy,
                            (EventHandler)Delegate.Combine(hndNew, value), hndNew);
                    } while (hndNew != hndOld);
                }
                // The same compare-and-swap loop as add, but built with Delegate.Remove. Removing
                // a handler that is not subscribed leaves the list unchanged, and the loop ends on
                // the first pass that is not contended.
                remove
                {
                    EventHandler hndNew;
                    EventHandler hndOld;
                    do
                    {
                        hndNew = _ZakonczonoWykonywanieKomendy;
                        hndOld = (EventHandler)
                            System.Threading.Interlocked.CompareExchange<EventHandler>(
                            ref _ZakonczonoWykonywanieKomendy,
                            (EventHandler)Delegate.Remove(hndNew, value), hndNew);
                    } while (hndNew != hndOld);
                }
            }
            #endregion

            /// <summary>
            /// Funkcja służy do pobierania połączenia związanego z konkretną formatką
            /// lub tworzy nowe połączenie
            /// </summary>
            /// <param name="p_iHash">Hash formatki</param>
            /// <returns>SQLServerConnection</returns>
            public static Narzedzia.SqlPolaczenie PodajPolaczenieFormatki(int p_iHash)
            {
                Narzedzia.SqlPolaczenie sqlConn = null;
                // The lock makes check-then-add a single step. Two threads asking for the same
                // hash get the same SqlPolaczenie instead of one Add throwing on a duplicate key.
                lock (m_listaPolaczenFormatki)
                {
                    if (!m_listaPolaczenFormatki.ContainsKey(p_iHash))
                        m_listaPolaczenFormatki.Add(p_iHash, new SqlPolaczenie());
                    sqlConn = m_listaPolaczenFormatki[p_iHash];
                }
                return sqlConn;
            }
            /// <summary>
            /// Funkcja służy do pobierania połączenia związanego z konkretnym zestawieniem
            /// lub tworzy nowe połączenie
            /// </summary>
            /// <param name="p_dID">ID zestawienia</param>
            /// <returns>SQLServerConnection</returns>
            public static Narzedzia.SqlPolaczenie PodajPolaczenieZestawienia(double p_dID)
            {
                Narzedzia.SqlPolaczenie sqlConn = null;
                // Same pattern as the form cache but keyed by a double report ID. The first
                // request for an ID creates a new, unopened SqlPolaczenie, and later requests
                // return that same instance.
                lock (m_listaPolaczenZestawienia)
                {
                    if (!m_listaPolaczenZestawienia.ContainsKey(p_dID))
                        m_listaPolaczenZestawienia.Add(p_dID, new SqlPolaczenie());
                    sqlConn = m_listaPolaczenZestawienia[p_dID];
                }
                return sqlConn;
            }

            /// <summary>
            /// Rejestruje nową komendę. Służy to potem wołanej funkcji
            /// ZerwijPolaczenie która może zrywać połączenie
            /// </summary>
            /// <param name="p_dID">ID połączenia</param>
            /// <param name="p_komenda">Obiekt SqlCommand</param>
            public static void RejestrujKomende(double p_dID, SqlCommand p_komenda)
            {
                // The queue for an ID is created on the first registration. Registering the same
                // command object twice queues it twice, and the command then gets two Cancel
                // attempts.
                lock (m_listaKomend)
                {
                    if (!m_listaKomend.ContainsKey(p_dID))
                        m_listaKomend.Add(p_dID, new Queue<SqlCommand>());
                    m_listaKomend[p_dID].Enqueue(p_komenda);
                }
            }

            /// <summary>
            /// Zrywa połączenie po czym, zrywa wszystkie komendy wykonywane na nim
            /// </summary>
            /// <param name="p_iHash">Hash</param>
            public static void ZerwijPolaczenie(int p_iHash)
            {
                Narzedzia.SqlPolaczenie sqlPol = null;
                double dID = 0;
                // The form's connection is removed from the cache under its lock, so the next
                // PodajPolaczenieFormatki with this hash builds a new one. The removed
                // SqlPolaczenie itself is not closed here.
                lock (m_listaPolaczenFormatki)
                {
                    if (m_listaPolaczenFormatki.ContainsKey(p_iHash))
                    {
                        sqlPol = m_listaPolaczenFormatki[p_iHash];
                        m_listaPolaczenFormatki.Remove(p_iHash);
                        dID = sqlPol.ID;
                    }
                }
                // dID stays 0 when the hash was not cached, and an ID of zero or below skips
                // cancellation entirely. Commands are matched only by ID value, so only those
                // registered under the same ID as this form's connection are cancelled.
                if (dID > 0)
                {
                    // Starting with an empty queue means the while loop simply does nothing when
                    // no commands were registered under this ID.
                    Queue<SqlCommand> listaKomend = new Queue<SqlCommand>();
                    // The whole queue is taken out of the shared list under the lock, and Cancel
                    // is then called outside the lock, so slow cancellations do not block
                    // RejestrujKomende on other threads.
                    lock (m_listaKomend)
                    {
                        if (m_listaKomend.ContainsKey(dID))
                        {
                            listaKomend = m_listaKomend[dID];
                            m_listaKomend.Remove(dID);
                        }
                    }
                    while (listaKomend.Count > 0)
                    {
                        SqlCommand komenda = listaKomend.Dequeue();
                        // Only commands whose connection reports Open or Executing are cancelled.
                        // Any exception from Cancel is swallowed, so one failing command does not
                        // stop the rest of the queue from being processed.
                        if (komenda.Connection.State == ConnectionState.Executing || komenda.Connection.State == ConnectionState.Open)
                        {
                            try
                            {
                                komenda.Cancel();
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }

            #region Funkcje wykonujące komendy SQL
            /// <summary>
            /// Pobiera wynik zapytania bez pytania o semafor, bez pytania o status, bez nadpisywania servera
            /// </summary>
            /// <param name="p_strKomenda"></param>
            /// <returns></returns>
            public static DataSet PobierzDataSetNiezaleznie(SqlPolaczenie p_sqlPolaczenie ,string p_strKomenda, bool p_bCzyObsluzycWyjatek)
            {
                // Single-table variant: the last argument false makes the full overload load only
                // the first result set into a table named "T".
                return PobierzDataSetNiezaleznie(p_sqlPolaczenie, p_strKomenda, p_bCzyObsluzycWyjatek, false);
            }

            public static DataSet PobierzDataSetNiezaleznie(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool p_bCzyObsluzycWyjatek, bool p_bCzyWieleTabel)
            {
                DataSet resultDataSet = new DataSet();
                // Text that begins with SELECT, compared case-insensitively and only at index 0,
                // is prefixed with a READ UNCOMMITTED statement. For example, " select ..." with a
                // leading space or a WITH clause is sent unchanged.
                if (p_strKomenda.ToUpper().IndexOf("SELECT") == 0)
                    p_strKomenda = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED \r\n" + p_strKomenda;
                // Records whether this call opened the connection. The finally block closes only a
                // connection opened here and leaves one that the caller had already opened open.
                bool bCzyZamknac = false;
                #region Test połączenia
                if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                {
                    try
                    {
                        // If Open reports failure, the method returns null without writing a log
                        // entry and without running a command.
                        if (false == p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek))
                            return null;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    bCzyZamknac = true;
                }
                #endregion

                SqlCommand komenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection);
                komenda.CommandType = CommandType.Text;
                // The timeout is overridden only when positive; otherwise the SqlCommand keeps its
                // default timeout.
                if (CzasWykonaniaKomendyZestawienia > 0)
                    komenda.CommandTimeout = CzasWykonaniaKomendyZestawienia;

                SqlDataReader reader = null;

                DateTime dataStart = DateTime.Now;
                TimeSpan ts;
                try
                {
                    dataStart = DateTime.Now;
                    // In multi-table mode SqlDataAdapter.Fill adds one DataTable per result set,
                    // using the adapter's default table names. Otherwise only the first result set
                    // is read, through CommandBehavior.SingleResult, into table "T".
                    if (p_bCzyWieleTabel)
                    {
                        SqlDataAdapter da = new SqlDataAdapter(komenda);
                        da.Fill(resultDataSet);
                    }
                    else
                    {
                        reader = komenda.ExecuteReader(CommandBehavior.SingleResult);
                        resultDataSet.Tables.Add("T");
                        resultDataSet.Tables["T"].Load(reader);
                    }
                    ts = DateTime.Now.Subtract(dataStart);
                    // Time is measured from just before execution to after loading, so it includes
                    // fetching all rows. For example, 200 seconds against the default 180 adds a
                    // LongTimeQuery entry before the Sukces entry.
                    if (ts.TotalSeconds > _SQLLongTime)
                        LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.LongTimeQuery, ts.TotalSeconds.ToString());
                }
                catch (SqlException ex)
                {
                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.BladWykonania, ex.Message);
                    ObsluzWyjatek(ex, Napisy.Napis("Pobranie danych z bazy"), p_strKomenda, p_bCzyObsluzycWyjatek);
                    return null;
                }
                finally
                {
                    // The connection is closed only when this call opened it and it is not already
                    // closed. A reader that is still open is then closed as well.
                    if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bCzyZamknac)
                        p_sqlPolaczenie.Close();
                    if (reader != null && reader.IsClosed == false)
                        reader.Close();
                }
                // The success entry is written only after loading finished without an exception.
                LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.Sukces);
                return resultDataSet;
            }

            public static DataSet PobierzDataSetZestawienia(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda)
            {
                // The passed object only supplies its ID. The command runs on the cached report
                // connection for that ID, so two callers passing different objects with ID 7 share
                // one SqlConnection.
                double dID = p_sqlPolaczenie.ID;
                p_sqlPolaczenie = PodajPolaczenieZestawienia(dID);
                DataSet resultDataSet = new DataSet();
                if (p_strKomenda.ToUpper().IndexOf("SELECT") == 0)
                    p_strKomenda = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED \r\n" + p_strKomenda;
                bool bCzyZamknac = false;
                #region Test połączenia
                if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                {
                    // This uses the parameterless Open overload. On failure it returns null
                    // without logging and without registering a command.
                    if (false == p_sqlPolaczenie.Open())
                        return null;
                    bCzyZamknac = true;
                }
                #endregion

                SqlCommand komenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection);
                komenda.CommandType = CommandType.Text;
                if (CzasWykonaniaKomendyZestawienia > 0)
                    komenda.CommandTimeout = CzasWykonaniaKomendyZestawienia;
                // The command is registered under the report ID before it executes, so
                // ZerwijPolaczenie can cancel it while it runs if it drops a form connection whose
                // ID has the same value.
                RejestrujKomende(dID, komenda);

                SqlDataReader reader = null;

                DateTime dataStart = DateTime.Now;
                TimeSpan ts;
                try
                {
                    dataStart = DateTime.Now;
                    reader = komenda.ExecuteReader(CommandBehavior.SingleResult);
                    resultDataSet.Tables.Add("T");
                    resultDataSet.Tables["T"].Load(reader);
                    ts = DateTime.Now.Subtract(dataStart);
                    if (ts.TotalSeconds > _SQLLongTime)
                        LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.LongTimeQuery, ts.TotalSeconds.ToString());
                }
                catch (SqlException ex)
                {
                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.BladWykonania, ex.Message);
                    // Passing false makes ObsluzWyjatek throw SQLDostepException with the parsed
                    // message, so callers of this method get SQL errors as that exception and
                    // never see a dialog.
                    ObsluzWyjatek(ex, Napisy.Napis("Pobranie danych z bazy"), p_strKomenda, false);
                    return null;
                }
                finally
                {
                    if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bCzyZamknac)
                        p_sqlPolaczenie.Close();
                    if (reader != null && reader.IsClosed == false)
                        reader.Close();
                }
                LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.Sukces);
                return resultDataSet;
            }

            public static DataSet PobierzNiezmiennyDataSet(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda)
            {
                // The cache is keyed by the exact command text, so texts that differ only in
                // spacing or case are fetched and cached separately. A hit returns a Copy, so
                // callers can change the result without altering the cached DataSet.
                if (Bufor.m_listDaneNiezmienne.ContainsKey(p_strKomenda))
                    return Bufor.m_listDaneNiezmienne[p_strKomenda].Copy();
                // Goes through PobierzDataSet in single-table mode with exception handling on, so
                // the call also waits for this connection ID's semaphore.
                DataSet zwrotDane = PobierzDataSet(p_sqlPolaczenie, p_strKomenda, false);
                // Only non-null results with at least one table are cached. Single-table mode
                // always adds "T", so any successful fetch is kept, even one with zero rows, while
                // failures return null and are fetched again on the next call.
                if (zwrotDane != null && zwrotDane.Tables.Count > 0)
                    Bufor.m_listDaneNiezmienne.Add(p_strKomenda, zwrotDane);
                return zwrotDane != null ? zwrotDane.Copy() : null;
            }


            #region SEMAFORY
                /// <summary>
                /// Holds one Semaphore with a single slot per connection ID. PobierzDataSet calls
                /// on the same ID therefore run one at a time, while calls on different IDs do not
                /// wait for each other.
                /// </summary>
                static System.Collections.Generic.Dictionary<double, Semaphore> m_dictSemafory = new Dictionary<double, Semaphore>();
                /// <summary>
                /// Pobiera semafor i oczekuje na niego
                /// </summary>
                /// <param name="p">ID połączenia</param>
                /// <returns>true jeśli pobrano semafor</returns>
                private static bool CzekajNaSemafor(SqlPolaczenie p, string p_strKomenda)
                {
                    System.Double iID = p.ID;
                    // The first use of an ID creates its semaphore with the slot free. An
                    // exception from Add, such as a duplicate key when the entry appeared after
                    // the check, is swallowed, and the existing entry is used.
                    if (false == m_dictSemafory.ContainsKey(iID))
                    {
                        try
                        {
                            m_dictSemafory.Add(iID, new Semaphore(1, 1));
                        }
                        catch (Exception) { };
                    }
                    // The wait budget is 2 minutes = 120000 ms, spent in 2000 ms WaitOne slices,
                    // with a log entry after each slice that times out. After 60 consecutive
                    // misses iCzas reaches 0 and the method gives up.
                    Int32 iCzas = (1000 * 60 * 2);
                    while (iCzas > 0)
                    {
                        if (m_dictSemafory[iID].WaitOne(1000 * 2, true))
                            break;
                        LogowanieSQL.Get().Zapisz("Przekroczony czas oczekiwania 2 sekundy. Komenda: \r\n" + p_strKomenda, EnumRezultatSQL.NiePolaczono);
                        iCzas = iCzas - (1000 * 2);
                    }
                    // iCzas can only reach zero or below after every slice in the budget has timed
                    // out. A successful WaitOne breaks out of the loop with some budget still
                    // left.
                    if (iCzas <= 0)
                    {
                        LogowanieSQL.Get().Zapisz("Przekroczony czas oczekiwania 2 minuty. Komenda: \r\n" + p_strKomenda, EnumRezultatSQL.NiePolaczono);
                        return false;
                    }
                    return true;
                }
                /// <summary>
                /// Zwalnia semafor
                /// </summary>
                /// <param name="p"></param>
                private static void ZwolnijSemafor(SqlPolaczenie p)
                {
                    double iID = p.ID;
                    // An ID with no semaphore is ignored. Release on a semaphore whose single slot
                    // is already free throws SemaphoreFullException, which is logged as
                    // NiePolaczono instead of being rethrown.
                    if (m_dictSemafory.ContainsKey(iID))
                    {
                        try
                        {
                            m_dictSemafory[iID].Release();
                        }
                        catch (Exception ex)
                        {
                            LogowanieSQL.Get().Zapisz("Przekroczony semafor." + ex.Message, EnumRezultatSQL.NiePolaczono);
                        }
                    }
                }

                #endregion

                /// <summary>
                /// Wykonuje procedurę pobierającą dane w postaci tabeli
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static DataSet PobierzDataSet(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda)
                {
                    // Defaults to single-table mode with exception handling on, which means a
                    // dialog or a queued error instead of a thrown SQLDostepException.
                    return PobierzDataSet(p_sqlPolaczenie, p_strKomenda, false, true);
                }

                /// <summary>
                /// Wykonuje procedurę pobierającą dane w postaci tabeli
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static DataSet PobierzDataSet(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool CzyWieleTabel)
                {
                    // Same as the full overload with exception handling on.
                    return PobierzDataSet(p_sqlPolaczenie, p_strKomenda, CzyWieleTabel, true);
                }

                /// <summary>
                /// Wykonuje procedurę pobierającą dane w postaci tabeli
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static DataSet PobierzDataSet(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool CzyWieleTabel, bool p_bCzyObsluzycWyjatek)
                {
                    // A null connection returns null before the semaphore is touched, so no
                    // release is needed on this path.
                    if (p_sqlPolaczenie == null)
                        return null;

                    // Waits for this connection ID's slot. Each exit path below calls
                    // ZwolnijSemafor exactly once: before returning null, before rethrowing, or
                    // after the loop on success.
                    CzekajNaSemafor(p_sqlPolaczenie, p_strKomenda);

                    // This flag allows at most one retry, so the loop body runs at most twice.
                    bool bPonowicGdyBlad = false;
                    DataSet dane;
                    while (true)
                    {
                        // The prefix is added inside the loop, but on a retry the text already
                        // starts with SET, not SELECT, so it is not added twice.
                        if (p_strKomenda.ToUpper().IndexOf("SELECT") == 0)
                            p_strKomenda = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED \r\n" + p_strKomenda;
                        // A retry starts after the first attempt's finally has run. If that
                        // attempt opened the connection, it has been closed again, so this state
                        // check reopens it.
                        bool bCzyZamknac = false;
                        #region Test połączenia
                        if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                        {
                            try
                            {
                                if (false == p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek))
                                {
                                    ZwolnijSemafor(p_sqlPolaczenie);
                                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.NiePolaczono);
                                    return null;
                                }
                            }
                            catch (Exception ex)
                            {
                                ZwolnijSemafor(p_sqlPolaczenie);
                                throw ex;
                            }
                            bCzyZamknac = true;
                        }
                        #endregion
                        SqlCommand komenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection);
                        komenda.CommandType = CommandType.Text;
                        // Unlike PobierzDataSetNiezaleznie, the timeout is assigned here whatever
                        // its value.
                        komenda.CommandTimeout = CzasWykonaniaKomendy;

                        SqlDataReader reader = null;

                        System.String nazwaTabeli = "T";
                        // A fresh DataSet is created for each attempt, so a failed first attempt
                        // leaves no partial tables in the result returned after a retry.
                        dane = new DataSet();
                        DateTime dataStart = DateTime.Now;
                        TimeSpan ts;
                        try
                        {
                            dataStart = DateTime.Now;
                            if (CzyWieleTabel)
                            {
                                SqlDataAdapter da = new SqlDataAdapter(komenda);
                                da.Fill(dane);
                            }
                            else
                            {
                                reader = komenda.ExecuteReader(CommandBehavior.SingleResult);
                                dane.Tables.Add(nazwaTabeli);
                                dane.Tables[nazwaTabeli].Load(reader);
                            }
                            ts = DateTime.Now.Subtract(dataStart);
                            if (ts.TotalSeconds > _SQLLongTime)
                                LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.LongTimeQuery, ts.TotalSeconds.ToString());
                        }
                        catch (SqlException ex)
                        {
                            // SqlException numbers 10054 and 1205 get one retry after a 500 ms
                            // pause. The finally block still runs before the continue takes
                            // effect. A second occurrence, or any other error number, falls
                            // through to the error path.
                            if (ex.Number == 10054 || ex.Number == 1205)
                            {
                                if (bPonowicGdyBlad == false)
                                {
                                    bPonowicGdyBlad = true;
                                    Thread.Sleep(500);
                                    // Ponowienie bo brak połączenia
                                    continue;
                                }
                            }
                            // The semaphore is released before logging and before ObsluzWyjatek,
                            // because that call can open a modal dialog or throw, and either would
                            // otherwise keep other callers on this ID waiting.
                            ZwolnijSemafor(p_sqlPolaczenie);
                            LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.BladWykonania, ex.Message);
                            ObsluzWyjatek(ex, Napisy.Napis("Pobranie danych z bazy"), p_strKomenda, p_bCzyObsluzycWyjatek);
                            return null;
                        }
                        catch (Exception)
                        {
                            // Exceptions other than SqlException release the slot and are rethrown
                            // unchanged with their original stack.
                            ZwolnijSemafor(p_sqlPolaczenie);
                            throw;
                        }
                        finally
                        {
                            if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bCzyZamknac)
                                p_sqlPolaczenie.Close();
                            // The reader is closed if needed and then disposed on every attempt,
                            // including one that is about to be retried.
                            if (reader != null)
                            {
                                if (reader.IsClosed == false)
                                    reader.Close();
                                reader.Dispose();
                            }
                        }
                        break;
                    }
                    // This is the success path: the slot is released once, and the Sukces entry is
                    // written after the release.
                    ZwolnijSemafor(p_sqlPolaczenie);
                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.Sukces);
                    return dane;
                }


                /// <summary>
                /// Używana do pobrania wyniku zapytania select. W odróżnieniu od klasycznej pobierz dataset nie odpala 
                /// we własnej sesji tylko korzysta z domyślnej tak jak normalne UPDATE'y.
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static DataSet PobierzDataSetDowolny(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda)
                {
                    // Runs without a semaphore wait and without a retry. Any failure is only
                    // logged, and null is returned without calling ObsluzWyjatek.
                    if (p_strKomenda.ToUpper().IndexOf("SELECT") == 0)
                        p_strKomenda = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED \r\n" + p_strKomenda;
                    bool bCzyZamknac = false;
                    #region Test połączenia
                    if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                    {
                        // Failure to open is logged as NiePolaczono and returns null.
                        if (false == p_sqlPolaczenie.Open())
                        {
                            LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.NiePolaczono);
                            return null;
                        }
                        bCzyZamknac = true;
                    }
                    #endregion
                    SqlCommand komenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection);
                    komenda.CommandType = CommandType.Text;
                    komenda.CommandTimeout = CzasWykonaniaKomendy;

                    SqlDataReader reader = null;

                    System.String nazwaTabeli = "T";
                    DataSet dane = new DataSet();
                    DateTime dataStart = DateTime.Now;
                    TimeSpan ts;
                    try
                    {
                        dataStart = DateTime.Now;
                        reader = komenda.ExecuteReader(CommandBehavior.SingleResult);
                        dane.Tables.Add(nazwaTabeli);
                        DataColumn d;
                        Type t = null;
                        // Columns are created from the reader's field names and types before Load,
                        // each with AllowDBNull set, so null values are accepted in every column
                        // of the result.
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            t = reader.GetFieldType(i);
                            d = new DataColumn(reader.GetName(i), t);
                            d.AllowDBNull = true;
                            dane.Tables[0].Columns.Add(d);
                        }
                        // With LoadOption.Upsert, rows are loaded into the pre-built columns.
                        // Clearing Constraints afterwards leaves the returned table without any
                        // constraints that Load had set up.
                        dane.Tables[0].Load(reader, LoadOption.Upsert);
                        dane.Tables[0].Constraints.Clear();
                        ts = DateTime.Now.Subtract(dataStart);
                        if (ts.TotalSeconds > _SQLLongTime)
                            LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.LongTimeQuery, ts.TotalSeconds.ToString());
                    }
                    catch (Exception ex)
                    {
                        LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.BladWykonania, ex.Message);
                        return null;
                    }
                    finally
                    {
                        if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bCzyZamknac)
                            p_sqlPolaczenie.Close();
                        if (reader != null && reader.IsClosed == false)
                            reader.Close();
                    }
                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.Sukces);
                    return dane;
                }



                /// <summary>
                /// Wykonuje procedurę pobierającą dane w postaci tabeli
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static DataSet PobierzDataSetWTransakcji(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, SqlTransaction p_sqltn)
                {
                    // The caller owns both the open connection and the transaction. This method
                    // never opens or closes the connection, and it throws if the connection is not
                    // already open.
                    if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                    {
                        LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.PolacznieTransakcjiZamkniete);
                        throw new Exception(Napisy.Napis("Połączenie nie jest otwarte"));
                    }
                    // The transaction is attached to the command, and SqlClient requires this when
                    // the connection has a pending local transaction.
                    SqlCommand komenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection, p_sqltn);
                    komenda.CommandType = CommandType.Text;
                    komenda.CommandTimeout = CzasWykonaniaKomendy;

                    SqlDataReader reader;
                    DataSet dane = new DataSet();
                    dane.Tables.Add("T");
                    try
                    {
                        DateTime time = DateTime.Now;
                        reader = komenda.ExecuteReader();
                        dane.Tables[0].Load(reader);
                        // The reader is closed before the elapsed time is measured, so the
                        // measured time covers execution, loading and closing.
                        reader.Close();
                        double TotalSeconds = DateTime.Now.Subtract(time).TotalSeconds;
                        if (TotalSeconds > _SQLLongTime)
                            LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.LongTimeQuery, TotalSeconds.ToString());
                    }
                    catch (Exception ex)
                    {
                        LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.BladWykonania, ex.Message);
                        throw new Exception(Napisy.Napis("Nie udało się wykonać polecenia SQL"), ex);
                    }

                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.Sukces);
                    return dane;
                }
                /// <summary>
                /// Wykonuje komendę SQL
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static int Wykonaj(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda)
                {
                    // Exception handling is on, so SQL errors show a dialog or are queued, and the
                    // call returns -1.
                    return Wykonaj(p_sqlPolaczenie, p_strKomenda, true);
                }

                /// <summary>
                /// Wykonuje komendę SQL
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static int Wykonaj(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool p_bCzyObsluzycWyjatek)
                {
                    bool bPonowicGdyBlad = false;
                    int iRezultat;
                    while (true)
                    {
                        bool bCzyZamknac = false;
                        #region Test połączenia
                        if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                        {
                            try
                            {
                                if (false == p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek))
                                {
                                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.NiePolaczono);
                                    return -100;
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            bCzyZamknac = true;
                        }
                        #endregion
                        SqlCommand komenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection);
                        komenda.CommandType = CommandType.Text;
                        komenda.CommandTimeout = CzasWykonaniaKomendy;

                        iRezultat = 0;
                        try
                        {
                            DateTime dataStart = DateTime.Now;
                            iRezultat = komenda.ExecuteNonQuery();
                            double TotalSeconds = DateTime.Now.Subtract(dataStart).TotalSeconds;
                            if (TotalSeconds > _SQLLongTime)
                                LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.LongTimeQuery, TotalSeconds.ToString());
                        }
                        catch (SqlException ex)
                        {
                            // Same single retry as PobierzDataSet: one more attempt 500 ms after
                            // error number 10054 or 1205, on a connection that the finally block
                            // has closed again if this call opened it.
                            if (ex.Number == 10054 || ex.Number == 1205)
                            {
                                if (bPonowicGdyBlad == false)
                                {
                                    bPonowicGdyBlad = true;
                                    Thread.Sleep(500);
                                    // Ponowienie bo brak połączenia
                                    continue;
                                }
                            }
                            LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.BladWykonania, ex.Message);
                            // When p_bCzyObsluzycWyjatek is false, ObsluzWyjatek throws
                            // SQLDostepException, so the -1 return is reached only when the flag
                            // is true.
                            ObsluzWyjatek(ex, Napisy.Napis("Komunikacja z bazą danych"), p_strKomenda, p_bCzyObsluzycWyjatek);
                            return -1;
                        }
                        finally
                        {
                            if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bCzyZamknac)
                                p_sqlPolaczenie.Close();
                        }
                        break;
                    }
                    // The rows-affected count is written to the success log entry.
                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.Sukces, iRezultat.ToString());
                    return iRezultat;
                }

                /// <summary>
                /// Wykonuje komendę SQL
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static object WykonajFunkcjeSkalarna(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda)
                {
                    // Exception handling is on.
                    return WykonajFunkcjeSkalarna(p_sqlPolaczenie, p_strKomenda, true);
                }

                /// <summary>
                /// Wykonuje komendę SQL
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static object WykonajFunkcjeSkalarna(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, bool p_bCzyObsluzycWyjatek)
                {
                    bool bPonowicGdyBlad = false;
                    object iRezultat;
                    while (true)
                    {
                        bool bCzyZamknac = false;
                        #region Test połączenia
                        if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                        {
                            try
                            {
                                if (false == p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek))
                                {
                                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.NiePolaczono);
                                    return -100;
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            bCzyZamknac = true;
                        }
                        #endregion

                        SqlCommand komenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection);
                        komenda.CommandType = CommandType.Text;
                        komenda.CommandTimeout = CzasWykonaniaKomendy;

                        // Reset to a boxed 0 on each attempt, before the command executes.
                        iRezultat = (Int32)0;
                        try
                        {
                            DateTime dataStart = DateTime.Now;
                            iRezultat = komenda.ExecuteScalar();
                            double TotalSeconds = DateTime.Now.Subtract(dataStart).TotalSeconds;
                            if (TotalSeconds > _SQLLongTime)
                                LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.LongTimeQuery, TotalSeconds.ToString());
                        }
                        catch (SqlException ex)
                        {
                            if (ex.Number == 10054 || ex.Number == 1205)
                            {
                                if (bPonowicGdyBlad == false)
                                {
                                    bPonowicGdyBlad = true;
                                    Thread.Sleep(500);
                                    // Ponowienie bo brak połączenia
                                    continue;
                                }
                            }
                            LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.BladWykonania, ex.Message);
                            // As in Wykonaj, the -1 below is reached only when exception handling
                            // is on, because otherwise ObsluzWyjatek throws.
                            ObsluzWyjatek(ex, Napisy.Napis("Pobranie wartości z bazy"), p_strKomenda, p_bCzyObsluzycWyjatek);
                            iRezultat = -1;
                            return iRezultat;
                        }
                        finally
                        {
                            if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bCzyZamknac)
                                p_sqlPolaczenie.Close();
                        }
                        break;
                    }
                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.Sukces);
                    return iRezultat;
                }

                /// <summary>
                /// Wykonuje komendę SQL w trakcie otwartej transakcji
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie SqlConnection</param>
                /// <param name="p_strKomenda">Komenda w SQL </param>
                /// <returns></returns>
                public static int WykonajWTransakcji(SqlPolaczenie p_sqlPolaczenie, string p_strKomenda, SqlTransaction p_sqltn)
                {
                    // Like PobierzDataSetWTransakcji, this requires a connection that is already
                    // open and never opens or closes it.
                    if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                    {
                        LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.PolacznieTransakcjiZamkniete);
                        throw new Exception(Napisy.Napis("Połączenie nie jest otwarte"));
                    }
                    SqlCommand komenda = new SqlCommand(p_strKomenda, p_sqlPolaczenie.Connection, p_sqltn);
                    komenda.CommandType = CommandType.Text;
                    komenda.CommandTimeout = CzasWykonaniaKomendy;

                    int iRezultat = 0;
                    try
                    {
                        DateTime time = DateTime.Now;
                        iRezultat = komenda.ExecuteNonQuery();
                        double TotalSeconds = DateTime.Now.Subtract(time).TotalSeconds;
                        if (TotalSeconds > _SQLLongTime)
                            LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.LongTimeQuery, TotalSeconds.ToString());
                    }
                    catch (SqlException ex)
                    {
                        LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.BladWykonania, ex.Message);
                        throw ex;
                    }

                    LogowanieSQL.Get().Zapisz(p_strKomenda, EnumRezultatSQL.Sukces, iRezultat.ToString());
                    return iRezultat;
                }

                /// <summary>
                /// Wykonuje procedurę bez wartości zwracanych (ADO)
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie</param>
                /// <param name="p_sqlKomenda">Komenda SQL</param>
                /// <returns>Powrotny kod procedury</returns>
                public static int WykonajProcedure(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda)
                {
                    // Runs without a transaction and with exception handling on.
                    return WykonajProcedure(p_sqlPolaczenie, p_sqlKomenda, (SqlTransaction)null, true);
                }

                /// <summary>
                /// Wykonuje procedurę bez wartości zwracanych (ADO)
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie</param>
                /// <param name="p_sqlKomenda">Komenda SQL</param>
                /// <returns>Powrotny kod procedury</returns>
                public static int WykonajProcedure(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, SqlTransaction p_sqlTran)
                {
                    // Exception handling is on. The given transaction, or null, is assigned to the
                    // command.
                    return WykonajProcedure(p_sqlPolaczenie, p_sqlKomenda, p_sqlTran, true);
                }

                /// <summary>
                /// Wykonuje procedurę bez wartości zwracanych (ADO)
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie</param>
                /// <param name="p_sqlKomenda">Komenda SQL</param>
                /// <returns>Powrotny kod procedury</returns>
                public static int WykonajProcedure(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, SqlTransaction p_sqlTran, bool p_bCzyObsluzycWyjatek)
                {
                    // Returns -100 when opening fails, -1 after a handled SQL error, and otherwise
                    // the procedure's return code read from the "@RETURN_VALUE" parameter.
                    bool bPonowicGdyBlad = false;
                    int iRetVal;
                    while (true)
                    {
                        iRetVal = 0;

                        #region Test połączenia
                        bool bCzyZamknac = false;
                        if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                        {
                            try
                            {
                                if (false == p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek))
                                {
                                    LogowanieSQL.Get().Zapisz(p_sqlKomenda.CommandText, EnumRezultatSQL.NiePolaczono);
                                    return -100;
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                            // The connection is closed afterwards only when this call opened it
                            // and a transaction was supplied. Without a transaction, a connection
                            // opened here is left open after the call.
                            bCzyZamknac = (p_sqlTran != null);
                        }
                        #endregion
                        // The caller's command object is changed: its connection, command type,
                        // timeout and transaction are overwritten on every attempt. CommandText
                        // must be the procedure name.
                        p_sqlKomenda.Connection = p_sqlPolaczenie.Connection;
                        p_sqlKomenda.CommandType = CommandType.StoredProcedure;
                        p_sqlKomenda.CommandTimeout = CzasWykonaniaKomendy;
                        p_sqlKomenda.Transaction = p_sqlTran;

                        try
                        {
                            DateTime dataStart = DateTime.Now;
                            p_sqlKomenda.ExecuteNonQuery();
                            // The caller must have added a parameter named "@RETURN_VALUE".
                            // SqlParameterCollection's name indexer throws
                            // IndexOutOfRangeException when it is missing, and that is not a
                            // SqlException, so it propagates after finally runs.
                            iRetVal = WalkaZNullami.Int2Int(p_sqlKomenda.Parameters["@RETURN_VALUE"].Value);
                            double TotalSeconds = DateTime.Now.Subtract(dataStart).TotalSeconds;
                            if (TotalSeconds > _SQLLongTime)
                                LogowanieSQL.Get().Zapisz(p_sqlKomenda.CommandText, EnumRezultatSQL.LongTimeQuery, TotalSeconds.ToString());
                        }
                        catch (SqlException ex)
                        {
                            // On a retry, the same command object runs again with the same
                            // parameter values.
                            if (ex.Number == 10054 || ex.Number == 1205)
                            {
                                if (bPonowicGdyBlad == false)
                                {
                                    bPonowicGdyBlad = true;
                                    Thread.Sleep(500);
                                    // Ponowienie bo brak połączenia
                                    continue;
                                }
                            }
                            LogowanieSQL.Get().Zapisz(p_sqlKomenda.CommandText, EnumRezultatSQL.BladWykonania, ex.Message);
                            // When p_bCzyObsluzycWyjatek is false, ObsluzWyjatek throws
                            // SQLDostepException, so -1 comes back only when the flag is true.
                            ObsluzWyjatek(ex, Napisy.Napis("Zapis danych do bazy"), p_sqlKomenda.CommandText, p_bCzyObsluzycWyjatek);
                            return -1;
                        }
                        finally
                        {
                            if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bCzyZamknac)
                                p_sqlPolaczenie.Close();
                        }
                        break;
                    }
                    LogowanieSQL.Get().Zapisz(p_sqlKomenda.CommandText, EnumRezultatSQL.Sukces, iRetVal.ToString());
                    return iRetVal;
                }

                /// <summary>
                /// Wykonuje procedurę
                /// </summary>
                /// <param name="p_sqlPolaczenie">Połączenie</param>
                /// <param name="p_sqlKomenda">Komenda SQL procedury</param>
                /// <returns>Wynik procedury</returns>
                public static DataSet WykonajProcedureQuery(SqlPolaczenie p_sqlPolaczenie, SqlCommand p_sqlKomenda, bool p_bCzyObsluzycWyjatek)
                {
                    // Runs without a retry and without a semaphore, and the command's Transaction
                    // property is left as the caller set it.
                    DataSet ret = new DataSet();
                    int iRetVal = 0;
                    #region Test połączenia
                    bool bCzyZamknac = false;
                    if (p_sqlPolaczenie.Connection.State != ConnectionState.Open)
                    {
                        try
                        {
                            if (false == p_sqlPolaczenie.Open(p_bCzyObsluzycWyjatek))
                            {
                                LogowanieSQL.Get().Zapisz(p_sqlKomenda.CommandText, EnumRezultatSQL.NiePolaczono);
                                return null;
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        bCzyZamknac = true;
                    }
                    #endregion

                    p_sqlKomenda.Connection = p_sqlPolaczenie.Connection;
                    p_sqlKomenda.CommandType = CommandType.StoredProcedure;
                    p_sqlKomenda.CommandTimeout = CzasWykonaniaKomendy;
                    try
                    {
                        DateTime dataStart = DateTime.Now;
                        // Only the first result set is read into table "T", and later result sets
                        // are not returned.
                        SqlDataReader reader = p_sqlKomenda.ExecuteReader(CommandBehavior.SingleResult);
                        ret.Tables.Add("T");
                        ret.Tables["T"].Load(reader);
                        // The procedure's return code is read into iRetVal only for the log entry.
                        // The caller receives just the table, and it needs the "@RETURN_VALUE"
                        // parameter here as well.
                        iRetVal = WalkaZNullami.Int2Int(p_sqlKomenda.Parameters["@RETURN_VALUE"].Value);
                        double TotalSeconds = DateTime.Now.Subtract(dataStart).TotalSeconds;
                        if (TotalSeconds > _SQLLongTime)
                            LogowanieSQL.Get().Zapisz(p_sqlKomenda.CommandText, EnumRezultatSQL.LongTimeQuery, TotalSeconds.ToString());
                    }
                    catch (SqlException ex)
                    {
                        LogowanieSQL.Get().Zapisz(p_sqlKomenda.CommandText, EnumRezultatSQL.BladWykonania, ex.Message);
                        // When p_bCzyObsluzycWyjatek is false, ObsluzWyjatek throws
                        // SQLDostepException instead of letting null be returned.
                        ObsluzWyjatek(ex, Napisy.Napis("Zapis danych do bazy"), p_sqlKomenda.CommandText, p_bCzyObsluzycWyjatek);
                        return null;
                    }
                    finally
                    {
                        if (p_sqlPolaczenie.Connection.State != ConnectionState.Closed && bCzyZamknac)
                            p_sqlPolaczenie.Close();
                    }
                    LogowanieSQL.Get().Zapisz(p_sqlKomenda.CommandText, EnumRezultatSQL.Sukces, iRetVal.ToString());
                    return ret;
                }

            #endregion

        #endregion

        #region Exceptions
            /// <summary>
            /// Obsługa wyjątków SQL'owych
            /// </summary>
            /// <param name="ex">Błąd</param>
            /// <param name="Komentarz">Komentarz do błędu</param>
            public static void ObsluzWyjatek(Exception ex, string Komentarz)
            {
                // Shows a modal FrmInfo with the exception message and empty details, from
                // whatever thread calls it. No log entry is written and nothing is queued.
                FrmInfo frm = new FrmInfo();
                frm.Caption = Komentarz;
                frm.Opis = ex.Message;
                frm.Szczegoly = "";
                frm.ShowDialog();
            }

            /// <summary>
            /// Obsługa wyjątków SQL'owych
            /// </summary>
            /// <param name="p_ex">Błąd</param>
            /// <param name="p_strKomentarz">Komentarz do błędu</param>
            /// <param name="p_strZapytanie">Zapytanie SQL'owe</param>
            public static void ObsluzWyjatek(SqlException p_ex, string p_strKomentarz, string p_strZapytanie, bool p_bPokazOkno)
            {
                // The message is split on CRLF with empty entries dropped, and each remaining line
                // is then examined on its own.
                string[] newlines = new string[1];
                newlines[0] = "\r\n";
                string strTrescInfo = "";
                string[] lines = p_ex.Message.Split(newlines, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < lines.Length; i++)
                {
                    // A line containing the noexpand hint text replaces everything collected so
                    // far with a single Napisy.Napis text and stops scanning the outer message.
                    // Inner exception messages are still appended afterwards.
                    if (lines[i].Contains("Hint 'noexpand' on object"))
                    {
                        strTrescInfo = Napisy.Napis("Brak indeksów");
                        break;
                    }
                    switch (lines[i])
                    {
                        // These three lines are dropped from the output entirely.
                        case "The transaction ended in the trigger. The batch has been aborted.":
                        case "The statement has been terminated.":
                        case "Warning: Null value is eliminated by an aggregate or other SET operation.":
                            break;
                        default:
                            // Test czy Constraint
                            if (lines[i].IndexOf("CHECK") != -1 &&
                                lines[i].IndexOf("column '") != -1 &&
                                lines[i].IndexOf("dbo.") != -1)
                            {
                                // Example line: ...CHECK constraint "CK_Ilosc_dodatnia"... table
                                // "dbo.Pozycje", column 'Ilosc'. Text after "dbo." cut at the next
                                // quote gives Pozycje, text after "column '" cut at the next
                                // apostrophe gives Ilosc, and text after "CK_" cut at the quote,
                                // with underscores turned into spaces, gives "Ilosc dodatnia".
                                string strTabela = lines[i].Substring(lines[i].IndexOf("dbo.") + 4);
                                if (strTabela.IndexOf("\"") != -1)
                                    strTabela = strTabela.Substring(0, strTabela.IndexOf("\""));
                                string strPole = lines[i].Substring(lines[i].IndexOf("column '") + 8);
                                if (strPole.IndexOf("'") != -1)
                                    strPole = strPole.Substring(0, strPole.IndexOf("'"));
                                string strConstraint = lines[i].Substring(lines[i].IndexOf("CK_") + 3);
                                if (strConstraint.IndexOf("\"") != -1)
                                    strConstraint = strConstraint.Substring(0, strConstraint.IndexOf("\"")).Replace('_', ' ');
                                // The constraint sentence is appended without the leading CRLF
                                // that other lines get. Each extracted piece and each label goes
                                // through Napisy.Napis before concatenation.
                                strTrescInfo = strTrescInfo + Napisy.Napis("Naruszono ograniczenie") + ": " + Napisy.Napis(strConstraint) +
                                                                " " + Napisy.Napis("dla pola") + ": " + Napisy.Napis(strPole) +
                                                                " " + Napisy.Napis("w tabeli") + ": " + Napisy.Napis(strTabela);
                            }
                            else
                                strTrescInfo = strTrescInfo + "\r\n" + Napisy.Napis(lines[i]);
                            break;
                    }
                }
                // Inner exceptions are followed to the end of the chain. Their lines skip the same
                // three texts but get no constraint parsing and no noexpand check.
                Exception inEx = p_ex.InnerException;
                while (inEx != null)
                {
                    lines = inEx.Message.Split(newlines, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        switch (lines[i])
                        {
                            case "The transaction ended in the trigger. The batch has been aborted.":
                            case "The statement has been terminated.":
                            case "Warning: Null value is eliminated by an aggregate or other SET operation.":
                                break;
                            default:
                                strTrescInfo = strTrescInfo + "\r\n" + Napisy.Napis(lines[i]);
                                break;
                        }
                    }
                    inEx = inEx.InnerException;
                }
                // Następna część - szczegóły lub procedura skąd idzie wyjątek
                string strSzczegoly = String.Empty;
                // The details list one line per SqlError that names a procedure, such as
                // "Procedura: name (12)", where the label goes through Napisy.Napis and the number
                // is the error's LineNumber.
                foreach (SqlError er in p_ex.Errors)
                    if (er.Procedure != null && er.Procedure.Length > 0)
                        strSzczegoly += Napisy.Napis("Procedura") + ": " + er.Procedure + " (" + er.LineNumber + ") \r\n";
                // With the flag false, nothing is shown or queued; the collected texts are thrown
                // as SQLDostepException instead, which callers receive in place of a null or -1
                // return.
                if (p_bPokazOkno)
                {
                    bool bPokaz = true;
                    // By default a window appears only on the thread whose ManagedThreadId is 1,
                    // and it is suppressed for error number 53.
                    if (System.Threading.Thread.CurrentThread.ManagedThreadId != 1)
                        bPokaz = false;
                    else if (p_ex != null && p_ex.Number == 53)
                        bPokaz = false;
                    // The "SQL.Errors.Msg" setting overrides the thread and error checks: "1"
                    // always shows the window, "0" never does, and any other value keeps the
                    // computed choice.
                    String strSQLErrorMsg = Narzedzia.Semafory._WartoscSemafora("SQL.Errors.Msg");
                    if (strSQLErrorMsg == "1")
                        bPokaz = true;
                    else if (strSQLErrorMsg == "0")
                        bPokaz = false;
                    if (bPokaz)
                    {
                        FrmInfo frm = new FrmInfo();
                        frm.Caption = p_strKomentarz;
                        frm.Opis = strTrescInfo;
                        // The details shown are the procedure lines, then DaneStale.ENTER and
                        // DaneStale.LF, then the full query text.
                        frm.Szczegoly = strSzczegoly + DaneStale.ENTER + DaneStale.LF + p_strZapytanie;
                        frm.MyShowDialog();
                    }
                    else
                    {
                        // When no window is shown, the same four texts are stored as an
                        // SQLErrorOpis through SQLErrorLista for later display, and the method
                        // returns normally.
                        SQLErrorOpis error = new SQLErrorOpis(p_strKomentarz, strTrescInfo, strSzczegoly, p_strZapytanie);
                        SQLErrorLista.Get().DodajKomunikat(error);
                    }
                }
                else
                {
                    throw new SQLDostepException(p_strKomentarz, strTrescInfo, strSzczegoly, p_strZapytanie);
                }
            }

        #endregion

        #region Helpers
            
            public static Narzedzia.SqlPolaczenie Polacz(Narzedzia.SqlPolaczenie p_SqlConnection)
            {
                // Exception handling is on for each Open call made while connecting.
                return SqlExec.Polacz(p_SqlConnection, true);
            }
            public static Narzedzia.SqlPolaczenie Polacz(Narzedzia.SqlPolaczenie p_SqlConnection, bool p_bObsluzWyjatek)
            {
                // A null argument gets a new SqlPolaczenie, so the method always returns a
                // non-null object.
                if (p_SqlConnection == null)
                    p_SqlConnection = new SqlPolaczenie();

                // Up to three passes, with a 1 second sleep after each pass that does not end with
                // the connection Open. A connection that keeps failing therefore returns after
                // about 3 seconds of sleeping.
                for (int ip = 3; ip > 0; ip--)
                {
                    switch (p_SqlConnection.Connection.State)
                    {
                        case ConnectionState.Closed:
                            p_SqlConnection.Open(p_bObsluzWyjatek);
                            break;
                        // Executing or Fetching sets the counter to 10, which the loop's decrement
                        // turns into 9 more passes. Waiting therefore goes on, 1 second per check,
                        // for as long as either state is reported.
                        case ConnectionState.Executing:
                            ip = 10;
                            break;
                        case ConnectionState.Fetching:
                            ip = 10;
                            break;
                        // ConnectionState is a flags enum. These single states and combinations
                        // are left alone, and the loop just sleeps and checks again.
                        case ConnectionState.Open:
                        case ConnectionState.Connecting:
                        case ConnectionState.Open | ConnectionState.Connecting:
                        case ConnectionState.Open | ConnectionState.Executing:
                        case ConnectionState.Connecting | ConnectionState.Executing:
                        case ConnectionState.Open | ConnectionState.Connecting | ConnectionState.Executing:
                            break;
                        // A broken connection is closed before it is reopened, because Open is
                        // used here only from the Closed state.
                        case ConnectionState.Broken:
                            p_SqlConnection.Close();
                            p_SqlConnection.Open(p_bObsluzWyjatek);
                            break;
                        default:
                            break;
                    }
                    // The loop ends only on exactly ConnectionState.Open. A combined state such as
                    // Open | Executing does not match, so that pass sleeps and continues.
                    if (p_SqlConnection.Connection.State == ConnectionState.Open)
                        break;
                    System.Threading.Thread.Sleep(1000);
                }
                // The connection is returned whatever state it ended in, so callers need to check
                // State before using it.
                return p_SqlConnection;
            }
            
        #endregion
    }
}
