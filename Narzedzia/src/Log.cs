/*
 * Wraps a System.Diagnostics TraceSource named by the constructor argument and offers one public
 * method per kind of event: critical error, error, warning, information, debug, start and stop.
 * Each public method forwards to a private counterpart that picks the TraceEventType. Every one of
 * them ends in mTrace, which writes the event and flushes at once. Which listeners receive events,
 * and which levels pass, is set by the trace configuration for that source name, not by this
 * class. The finalizer flushes and closes the source.
 */
using System;
using System.Diagnostics;

namespace Narzedzia
{
    public class Log
    {

        private string m_strNazwaZrodla;

        /// <summary>
        /// Created once in the constructor and used by every logging call; it is closed only from
        /// the finalizer.
        /// </summary>
        private TraceSource m_tsZrodlo;

        public Log(string p_strNazwaZrodla)
        {
            m_strNazwaZrodla = p_strNazwaZrodla;

            m_tsZrodlo = new TraceSource(m_strNazwaZrodla);

        }

        ~Log()
        {
            // Runs during finalization; mZamknij drops any exception from flushing or closing
            // instead of raising it there.
            mZamknij();
        }

        private void mZamknij()
        {
            try
            {
                m_tsZrodlo.Flush();
                m_tsZrodlo.Close();

            }
            catch
            { }
        }

        /// <summary>
        /// Writes the event (formatted when arguments are given) to the source's listeners and
        /// flushes them, so every line reaches the log file at once.
        /// </summary>
        private void mTrace(TraceEventType p_tetTyp, int p_iID, string p_strKomunikat, params object[] p_aoArgumenty)
        {
            // With no arguments the message goes through the plain overload, so braces in it are
            // written literally instead of being read as format items.
            if (p_aoArgumenty == null || p_aoArgumenty.Length == 0)
                m_tsZrodlo.TraceEvent(p_tetTyp, p_iID, p_strKomunikat);
            else
                m_tsZrodlo.TraceEvent(p_tetTyp, p_iID, p_strKomunikat, p_aoArgumenty);
            m_tsZrodlo.Flush();
        }



        public void BladKrytyczny(int p_iID, string p_strKomunikat)
        {
            mBladKrytyczny(p_iID, p_strKomunikat);
        }
        public void BladKrytyczny(int p_iID, System.Exception ex)
        {
            // Only the exception's Message is logged here, while the Debuggowanie exception
            // overload logs the full ToString, stack trace included.
            mBladKrytyczny(p_iID, "Niespodziewany wyjątek: {0}", ex.Message);
        }


        private void mBladKrytyczny(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Critical, p_iID, p_strKomunikat);
        }

        private void mBladKrytyczny(int p_iID, string p_strFormat, params object[] p_aoArgumenty)
        {
            mTrace(TraceEventType.Critical, p_iID, p_strFormat, p_aoArgumenty);
        }

        public void Blad(int p_iID, string p_strKomunikat)
        {
            mBlad(p_iID, p_strKomunikat);
        }

        private void mBlad(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Error, p_iID, p_strKomunikat);
        }

        public void Ostrzezenie(int p_iID, string p_strKomunikat)
        {
            mOstrzezenie(p_iID, p_strKomunikat);
        }

        private void mOstrzezenie(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Warning, p_iID, p_strKomunikat);
        }

        public void Informacja(string p_strKomunikat)
        {
            mInformacja(0, p_strKomunikat);
        }

        public void Informacja(int p_iID, string p_strKomunikat)
        {
            mInformacja(p_iID, p_strKomunikat);
        }

        private void mInformacja(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Information, p_iID, p_strKomunikat);
        }

        public void Debuggowanie(string p_strKomunikat)
        {
            // Debug messages without an ID get 1000, unlike Informacja, Start and Stop, which use
            // 0.
            Debuggowanie(1000, p_strKomunikat);
        }

        public void Debuggowanie(int p_iID, string p_strKomunikat)
        {
            mDebuggowanie(p_iID, p_strKomunikat);
        }
        public void Debuggowanie(int p_iID, System.Exception ex)
        {
            mDebuggowanie(p_iID, "Niespodziewany wyjątek: {0}", ex.ToString());
        }

        private void mDebuggowanie(int p_iID, string p_strKomunikat)
        {
            // Debug messages use the Information level, so a level filter cannot separate them
            // from Informacja; only the ID tells them apart.
            mTrace(TraceEventType.Information, p_iID, p_strKomunikat);
        }

        private void mDebuggowanie(int p_iID, string p_strFormat, params object[] p_aoArgumenty)
        {
            mTrace(TraceEventType.Information, p_iID, p_strFormat, p_aoArgumenty);
        }

        public void Start(string p_strKomunikat)
        {
            mStart(0, p_strKomunikat);
        }

        private void mStart(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Start, p_iID, p_strKomunikat);
        }

        public void Stop(string p_strKomunikat)
        {
            mStop(0, p_strKomunikat);
        }

        private void mStop(int p_iID, string p_strKomunikat)
        {
            mTrace(TraceEventType.Stop, p_iID, p_strKomunikat);
        }
    }
}
