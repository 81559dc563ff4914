using System;
using System.Diagnostics;
using System.IO;

namespace Narzedzia
{
    /// <summary>
    /// A text log: every line goes, with its time, into the file yyyy-MM-dd.log of the folder given
    /// (created when missing). A log that cannot be written loses the line and never throws.
    /// </summary>
    public class Logowanie
    {
        private readonly string m_strKatalog;
        private static readonly object m_oBlokada = new object();

        public Logowanie(string p_strKatalog)
        {
            m_strKatalog = p_strKatalog;
        }

        public void Zapisz(string p_strTekst)
        {
            try
            {
                lock (m_oBlokada)
                {
                    Directory.CreateDirectory(m_strKatalog);
                    File.AppendAllText(Path.Combine(m_strKatalog, DateTime.Now.ToString("yyyy-MM-dd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + p_strTekst + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The exception with each of its inner exceptions, and the stack trace of the first.
        /// </summary>
        public void ZapiszZWewnetrznymi(Exception p_ex)
        {
            string strTekst = p_ex.GetType().FullName + ": " + p_ex.Message;
            for (Exception ex = p_ex.InnerException; ex != null; ex = ex.InnerException)
                strTekst += Environment.NewLine + "  " + ex.GetType().FullName + ": " + ex.Message;
            Zapisz(strTekst + Environment.NewLine + p_ex.StackTrace);
        }

        /// <summary>
        /// Into the log file and the system event log (when the system keeps one).
        /// </summary>
        public void ZapiszEventLog(string p_strTekst)
        {
            Zapisz(p_strTekst);
            try
            {
                EventLog.WriteEntry(AppDomain.CurrentDomain.FriendlyName, p_strTekst);
            }
            catch (Exception)
            {
            }
        }
    }
}
