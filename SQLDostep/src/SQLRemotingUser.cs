/*
 * Gives callers SQL access through a .NET Remoting server over TCP. Start must be called once
 * first: it sets the DES key, registers a client channel and the remote type, and creates the
 * proxy in Rozkaz. KomendaSQL and ZapytanieSQL then send work through that proxy and turn the
 * returned bytes into a DataSet with the shared converter K. Every failure returns null or false
 * and leaves its text in m_strOpisBledu for OpisBledu to read.
 */
using System;
using Narzedzia;
using SQLRemoting;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace SQLDostep
{
    public static class SQLRemotingUser
    {
        private static SzyfrowanieDES m_szyfrowanieDES = new SzyfrowanieDES();

        /// <summary>
        /// Static field initializers run before this body, so both K and m_szyfrowanieDES already
        /// exist here and K shares the same DES instance that Start later keys.
        /// </summary>
        static SQLRemotingUser()
        {
            K.SzyfrowanieDES = m_szyfrowanieDES;
        }

        public static bool CzyGotowa
        {
            get
            {
                return m_bCzyGotowa;
            }
        }
        /// <summary>
        /// Reading clears the stored text, so a second read right after a failure returns "" until
        /// the next error.
        /// </summary>
        public static string OpisBledu
        {
            get
            {
                string Opis = m_strOpisBledu;
                m_strOpisBledu = "";
                return Opis;
            }
        }
        /// <summary>
        /// Sends the command as a string and, on success, replaces Komenda with the command rebuilt
        /// from the string the server returns. On any failure Komenda keeps its old value and null
        /// is returned.
        /// </summary>
        public static System.Data.DataSet KomendaSQL(ref System.Data.SqlClient.SqlCommand Komenda)
        {
            if (m_bCzyGotowa == false)
            {
                m_strOpisBledu = "Usługa nie uaktywniona - wykonaj komendę Start klasy";
                return null;
            }

            byte[] Wyniki = null;
            string strWynik = "";
            System.Data.DataSet BuforDataSet = null;

            try
            {
                strWynik = KonwersjaSQLCommand.KonwComString(Komenda);

                string strBlad = Rozkaz.KomendaSQL(ref strWynik, ref Wyniki);

                // A null result means the call failed; the returned string is kept as the error
                // without logging it.
                if (Wyniki == null)
                {
                    m_strOpisBledu = strBlad;
                    return null;
                }

                if (K.KonwByteDataSetNew(Wyniki, ref BuforDataSet) == false)
                {
                    m_log.Blad(0, K.OpisBledu);
                    m_strOpisBledu = K.OpisBledu;
                    return null;
                }

                // Runs only after the DataSet converted, so the caller never gets a rebuilt
                // command alongside a null result.
                Komenda = KonwersjaSQLCommand.KonwStringCom(strWynik);
            }
            catch (Exception Kwiatek)
            {
                m_log.BladKrytyczny(0, Kwiatek);
                m_log.Debuggowanie(0, Kwiatek);
                m_strOpisBledu = Kwiatek.Message;
                return null;
            }
            return BuforDataSet;
        }
        /// <summary>
        /// Both strings are DES-encrypted with the key from Start before they go to the server; a
        /// null from SzyfrujBajt means encryption failed and its error text is copied.
        /// </summary>
        public static System.Data.DataSet ZapytanieSQL(string TrescZapytan, string NazwyTabel)
        {
            if (m_bCzyGotowa == false)
            {
                m_strOpisBledu = "Usługa nie uaktywniona - wykonaj komendę Start klasy";
                return null;
            }

            byte[] ZapytanieWskaznik = null, NazwyTabelWskaznik = null, Wyniki = null;
            string strWynik = "";
            System.Data.DataSet BuforDataSet = null;

            try
            {
                ZapytanieWskaznik = m_szyfrowanieDES.SzyfrujBajt(TrescZapytan);
                if (ZapytanieWskaznik == null)
                {
                    m_log.Blad(0, m_szyfrowanieDES.OpisBledu);
                    m_strOpisBledu = m_szyfrowanieDES.OpisBledu;
                    return null;
                }

                NazwyTabelWskaznik = m_szyfrowanieDES.SzyfrujBajt(NazwyTabel);
                if (NazwyTabelWskaznik == null)
                {
                    m_log.Blad(0, m_szyfrowanieDES.OpisBledu);
                    m_strOpisBledu = m_szyfrowanieDES.OpisBledu;
                    return null;
                }

                // strWynik is filled by the server; when no bytes come back it holds the error
                // text.
                Wyniki = Rozkaz.ZapytanieUniwersalneSQL(ZapytanieWskaznik, NazwyTabelWskaznik, ref strWynik);
                if (Wyniki == null)
                {
                    m_log.Blad(0, strWynik);
                    m_strOpisBledu = strWynik;
                    return null;
                }

                if (K.KonwByteDataSetNew(Wyniki, ref BuforDataSet) == false)
                {
                    m_log.Blad(0, K.OpisBledu);
                    m_strOpisBledu = K.OpisBledu;
                    return null;
                }
            }
            catch (Exception Kwiatek)
            {
                m_log.BladKrytyczny(0, Kwiatek);
                m_log.Debuggowanie(0, Kwiatek);
                m_strOpisBledu = Kwiatek.Message;
                return null;
            }
            return BuforDataSet;
        }
        /// <summary>
        /// Succeeds only once; a later call returns false. If an exception hits partway,
        /// m_bCzyGotowa stays false while any channel or type already registered stays registered.
        /// </summary>
        public static bool Start(string AdresSerweraZdalnego, int PortTCP, string KluczDoSzyfrowania)
        {
            if (m_bCzyGotowa == true)
            {
                m_strOpisBledu = "Usługa już skonfigurowana";
                return false;
            }

            try
            {
                m_szyfrowanieDES.UstawKLucz(KluczDoSzyfrowania);

                Kanal = new TcpClientChannel("KanalKlient", null);
                ChannelServices.RegisterChannel(Kanal, false);
                RemotingConfiguration.ApplicationName = "SQLRemoting";

                TypZdalny = new WellKnownClientTypeEntry(typeof(SQLRemoting.Zapytanie), "tcp://" + AdresSerweraZdalnego.Trim() + ":" + PortTCP.ToString().Trim() + "/" + DaneStale.NazwaSerwisuZdalnego);
                RemotingConfiguration.RegisterWellKnownClientType(TypZdalny);

                string ObjectURI;
                Komunikaty = Kanal.CreateMessageSink("tcp://" + AdresSerweraZdalnego.Trim() + ":" + PortTCP.ToString().Trim() + "/" + DaneStale.NazwaSerwisuZdalnego, null, out ObjectURI);

                // The type is registered as a well-known client type, so new returns a proxy to
                // the server object at that URL, not a local instance.
                Rozkaz = new SQLRemoting.Zapytanie();
                
                m_bCzyGotowa = true;
                return true;
            }
            catch (Exception Kwiatek)
            {
                m_log.BladKrytyczny(0, Kwiatek);
                m_log.Debuggowanie(0, Kwiatek);
                m_strOpisBledu = Kwiatek.Message;
                return false;
            }
        }

        /// <summary>
        /// One converter shared by both query methods.
        /// </summary>
        static KonwersjeDataSet K = new KonwersjeDataSet(); 

        private static Log m_log = new Log("SQLRemoting");
        private static bool m_bCzyGotowa = false;
        private static string m_strOpisBledu = "";

        private static TcpClientChannel Kanal = new TcpClientChannel();
        private static WellKnownClientTypeEntry TypZdalny;
        private static IMessageSink Komunikaty;
        private static SQLRemoting.Zapytanie Rozkaz;
    }
}
