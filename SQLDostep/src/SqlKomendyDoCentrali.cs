/*
 * Routes the program's calls to the central database through one shared static connection, with a
 * reachability check in front of every query. Each public method except PolaczZCentrala first
 * calls PolaczZCentrala. PolaczZCentrala returns false when the central link is switched off in
 * Parametry, when a recent failure is still inside the back-off window, when an optional ping
 * fails, or when a probe open fails with SQL error 53 or a non-SQL exception. On false the caller
 * returns a fixed value without querying: null for data sets, false for flags, and -1 or 0 for
 * numbers. On true the shared connection goes to SqlKomendy or SqlExec, which run the command. The
 * failure time and the connection object are static fields, so all callers share them.
 */
using System;
using System.Data;
using Narzedzia;

namespace SQLDostep
{
	public static class SqlKomendyDoCentrali
	{
        /// <summary>
        /// Time of the last failed reachability attempt; DateTime.MinValue means no failure has
        /// happened yet and makes PolaczZCentrala skip the back-off check. It is set on a ping
        /// failure, a PingException or SQL error 53, and nothing here puts it back to MinValue.
        /// After a success the old time stays, and only a new failure starts a new window.
        /// </summary>
        private static DateTime m_dtOstatniaNieudanaProbaPolaczenia = DateTime.MinValue;
        /// <summary>
        /// Created by the first PolaczZCentrala call that gets past the enabled and back-off
        /// checks, then reused. Server, login, password and database are copied from Parametry only
        /// when it is created, so later changes to those parameters do not reach this object.
        /// </summary>
        private static Narzedzia.SqlPolaczenie m_sqlPolaczenieZCentrala = null;

        /// <summary>
        /// Acts as the gate before every query in this class. The checks run cheapest first: the
        /// enabled flag, then the back-off window, then an optional ICMP ping, then an open/close
        /// probe of the SQL connection. Only the ping failures and SQL error 53 record a failure
        /// time.
        /// </summary>
        public static bool PolaczZCentrala()
        {
            // With the central link switched off, nothing is created, pinged or recorded, and
            // every wrapper below returns its fixed value.
            if (!Narzedzia.Parametry._CzyPolaczenieZCentrala) { return false; }
            if (m_dtOstatniaNieudanaProbaPolaczenia != DateTime.MinValue)
            {
                // Default wait of 900 seconds between retries after a failure.
                int liRePolaczenieW8 = 900;
                // TryParse sets the out value to 0 when the semaphore text is missing or not a
                // number, so the default has to be assigned again here. Without this line, a bad
                // value would make the wait zero seconds.
                if (!Int32.TryParse(Narzedzia.Semafory._WartoscSemafora("CentralSQL.ReconnW8"), out liRePolaczenieW8)) { liRePolaczenieW8 = 900; }
                // Example: a failure at 10:00:00 and a call at 10:10:00 give 600 seconds, which is
                // under 900, so false comes back without touching the network. A call at 10:15:01
                // goes on to the checks below.
                if (DateTime.Now.Subtract(m_dtOstatniaNieudanaProbaPolaczenia).TotalSeconds < liRePolaczenieW8) { return false; }
            }
            // Lazy creation happens only after the back-off check, so a call rejected by the
            // window never builds the object.
            if (m_sqlPolaczenieZCentrala == null)
            {
                m_sqlPolaczenieZCentrala = new Narzedzia.SqlPolaczenie();
                m_sqlPolaczenieZCentrala.mSerwer = Narzedzia.Parametry.PAR_PolaczenieZCentralaSerwer;
                m_sqlPolaczenieZCentrala.mUzytkownik = Narzedzia.Parametry.PAR_PolaczenieZCentralaLogin;
                m_sqlPolaczenieZCentrala.mHaslo = Narzedzia.Parametry.PAR_PolaczenieZCentralaHaslo;
                m_sqlPolaczenieZCentrala.mBazaDanych = Narzedzia.Parametry.PAR_PolaczenieZCentralaBaza;
            }
            // Stays 0 unless the timeout semaphore parses. The ping runs only when it parses and
            // the server text contains a dot, so a server name without a dot goes straight to the
            // SQL probe.
            int PingTimeoutMS = 0;
            //pingowanie komputera z którym będziemy się łączyć
            if (Int32.TryParse(Narzedzia.Semafory._WartoscSemafora("CentralSQL.PingTimeout"), out PingTimeoutMS)
                && Narzedzia.Parametry.PAR_PolaczenieZCentralaSerwer.Contains(@"."))
            {
                // The server text may carry an instance name or a port, so splitting on comma,
                // slash, colon and backslash separates the host. Example: "srv.local\INST,1433"
                // splits into "srv.local", "INST" and "1433".
                string[] PodzielIpserwera = Narzedzia.Parametry.PAR_PolaczenieZCentralaSerwer.Split(new char[] { ',', '/', ':', '\\' });
                if (PodzielIpserwera.Length > 0)
                {
                    string strIpserwera = string.Empty;
                    for (int i = 0; i < PodzielIpserwera.Length; i++)
                    {
                        // The first piece longer than one character is taken as the host, so a
                        // lone "." piece is skipped. In the example above the host is "srv.local".
                        if (PodzielIpserwera[i].Length > 1)
                        {
                            strIpserwera = PodzielIpserwera[i];
                            break;
                        }
                    }
                    // When every piece is empty or one character long, no ping is sent and the SQL
                    // probe alone decides.
                    if (strIpserwera.Length > 0)
                    {
                        System.Net.NetworkInformation.Ping PingSerwera = new System.Net.NetworkInformation.Ping();
                        System.Net.NetworkInformation.PingOptions PingOptions = new System.Net.NetworkInformation.PingOptions();
                        PingOptions.DontFragment = true;
                        // A 32-byte payload, filled by the loop below with the values 1 through
                        // 32, is sent with DontFragment set.
                        byte[] PingBuffer = new byte[32];
                        for (int i = 0; i < PingBuffer.Length; i++)
                        {
                            PingBuffer[i] = (byte)(i + 1);
                        }
                        System.Net.NetworkInformation.PingReply PingReply = null;
                        // A PingException thrown by this Send call is treated as an unanswered
                        // ping.
                        try { PingReply = PingSerwera.Send(strIpserwera, PingTimeoutMS, PingBuffer, PingOptions); }
                        catch (System.Net.NetworkInformation.PingException) { m_dtOstatniaNieudanaProbaPolaczenia = DateTime.Now; return false; }
                        // Any reply status other than Success starts the back-off window, just
                        // like a thrown PingException.
                        if (PingReply.Status != System.Net.NetworkInformation.IPStatus.Success)
                        {
                            m_dtOstatniaNieudanaProbaPolaczenia = DateTime.Now;
                            return false;
                        }
                    }
                }
            }

            // The probe runs only when the connection is not already open. It opens the connection
            // and closes it at once, so after a successful probe the connection is closed again
            // when handed to SqlKomendy or SqlExec.
            try
            {
                if (m_sqlPolaczenieZCentrala.Connection.State != System.Data.ConnectionState.Open)
                {
                    m_sqlPolaczenieZCentrala.Open(false);
                    m_sqlPolaczenieZCentrala.Close();
                }
            }
            catch (System.Data.SqlClient.SqlException Wyjatek)
            {
                // This is the only SQL error number that records the failure time and returns
                // false.
                if (Wyjatek.Number == 53) //client - unable to establish connection
                {
                    m_dtOstatniaNieudanaProbaPolaczenia = DateTime.Now;
                    return false;
                }
            }
            catch { return false; }
            return true;
        }

#region Klient

		/// <summary>
		/// Client search run on the central database with station and operator IDs. It returns null
		/// without querying when PolaczZCentrala fails, so callers must handle null before reading
		/// tables.
		/// </summary>
		public static DataSet fnKON_SzukanieKlientaDeliveryUproszczone(Int32 p_iSTA_ID, Int32 p_iOPR_ID, string p_strTelefon, string p_strNazwisko, string p_strImie, string p_strAdresSkrot, string p_strMiasto, string p_strObszar, string p_strUlica, string p_strDom, string p_strOpis, Int32 p_iStrona)
		{
            if (!PolaczZCentrala()) { return null; }
            // The trailing false is passed on every call made from here; the parameters are
            // forwarded in the same order they arrive.
            return SqlKomendy.fnKON_SzukanieKlientaDeliveryUproszczone(m_sqlPolaczenieZCentrala, p_iSTA_ID, p_iOPR_ID, p_strTelefon, p_strNazwisko, p_strImie, p_strAdresSkrot, p_strMiasto, p_strObszar, p_strUlica, p_strDom, p_strOpis, p_iStrona, false);
		}

		/// <summary>
		/// Same null-on-unreachable rule as the search above, but without station and operator IDs.
		/// </summary>
		public static DataSet fnKON_SzukanieKlientaDelivery(string p_strTelefon, string p_strNazwisko, string p_strImie, string p_strAdresSkrot, string p_strMiasto, string p_strObszar, string p_strUlica, string p_strDom, string p_strOpis, Int32 p_iStrona)
		{
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.fnKON_SzukanieKlientaDelivery(m_sqlPolaczenieZCentrala, p_strTelefon, p_strNazwisko, p_strImie, p_strAdresSkrot, p_strMiasto, p_strObszar, p_strUlica, p_strDom, p_strOpis, p_iStrona, false);
		}

#endregion Klient

#region Dokumenty

        /// <summary>
        /// Null when the central server is not reachable; otherwise the document kind and ID list
        /// go unchanged to SqlKomendy on the shared connection.
        /// </summary>
        public static DataSet ListaDokumentowStanWCentrali(byte Rodzaj, string ListaID)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.ListaDokumentowStanWCentrali(m_sqlPolaczenieZCentrala, Rodzaj, ListaID);
        }

        #region ZapytanieOfertowe

        /// <summary>
        /// The date text is forwarded as given; nothing here checks its format.
        /// </summary>
        public static DataSet PobierzListeZapytanOfertowychZCentrali(string Daty)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.PobierzListeZapytanOfertowychZCentrali(m_sqlPolaczenieZCentrala, Daty);
        }

        public static DataSet PobierzZapytanieOfertowePodgladCen(long ID)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.PobierzZapytanieOfertowePodgladCen(m_sqlPolaczenieZCentrala, ID);
        }

        #endregion ZapytanieOfertowe

        #region DSN

        /// <summary>
        /// Header, lines, vouchers and pricing of a sales document are fetched by separate calls.
        /// Each call repeats the reachability check, so one of them can return null while an
        /// earlier one succeeded.
        /// </summary>
        public static DataSet PobranieDokumentuSprzedazyNaglowek(long IDDokumentu)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.PobranieDokumentuSprzedazyNaglowek(m_sqlPolaczenieZCentrala, IDDokumentu);
            return ds;
        }

        public static DataSet PobranieDokumentuSprzedazyLinijki(long IDDokumentu, bool CzyJadlospis)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.PobranieDokumentuSprzedazyLinijki(m_sqlPolaczenieZCentrala, IDDokumentu, CzyJadlospis);
            return ds;
        }

        /// <summary>
        /// -1 means the central server was not reachable and no save was attempted.
        /// </summary>
        public static long ZapiszPobraneZamowienie(long DZN_ID, System.DateTime DZN_DataDokumentu, int DZN_NrDokumentu, string DZN_PelnyNrDokumentu, int DZN_KONID, System.DateTime? DZN_DataWyslaniaDoKontrahenta, string DZN_Opis, int DZN_OPRID, int DZN_MAGID, System.DateTime? DZN_WymaganaDataDostawy, System.DateTime? DZN_PotwierdzonaDataDostawy, int DZN_OPRIDUprawniony, string Linijki)
        {
            if (!PolaczZCentrala()) { return -1; }
            return SqlKomendy.ZapiszPobraneZamowienie(m_sqlPolaczenieZCentrala, DZN_ID, DZN_DataDokumentu, DZN_NrDokumentu, DZN_PelnyNrDokumentu, DZN_KONID, DZN_DataWyslaniaDoKontrahenta, DZN_Opis, DZN_OPRID, DZN_MAGID, DZN_WymaganaDataDostawy, DZN_PotwierdzonaDataDostawy, DZN_OPRIDUprawniony, Linijki);
        }

        public static DataSet PobranieDokumentuSprzedazyAsygnaty(long IDDokumentu)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.PobranieDokumentuSprzedazyAsygnaty(m_sqlPolaczenieZCentrala, IDDokumentu);
            return ds;
        }

        public static DataSet WycenaJadlospisuZwyklego(long DSNID)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.WycenaJadlospisuZwyklego(m_sqlPolaczenieZCentrala, DSNID);
            return ds;
        }
#endregion DSN

        #region Zamowienie Surowcow

        public static DataSet PobierzZamowienieSurowcow(long ID)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.PobierzZamowienieSurowcow(m_sqlPolaczenieZCentrala, ID);
            return ds;
        }

        /// <summary>
        /// False both when the server is unreachable and when SqlKomendy reports false, so a caller
        /// cannot tell these two apart from the result.
        /// </summary>
        public static bool UsunZamowienieSurowcow(long ID, int OPRID)
        {
            if (!PolaczZCentrala()) { return false; }
            return SqlKomendy.UsunZamowienieSurowcow(m_sqlPolaczenieZCentrala, ID, OPRID);
        }

        /// <summary>
        /// -1 means the server was unreachable and nothing was sent.
        /// </summary>
        public static long ZapiszZamowienieSurowcow(long ZCNID, int ZCNLOKID, int OPRID, DateTime Data, string Opis, string Linijki)
        {
            if (!PolaczZCentrala()) { return -1; }
            return SqlKomendy.ZapiszZamowienieSurowcow(m_sqlPolaczenieZCentrala, ZCNID, ZCNLOKID, OPRID, Data, Opis, Linijki);
        }

        #endregion Zamowienie Surowcow

        /// <summary>
        /// Null when unreachable; the user, document and receipt number are forwarded unchanged.
        /// </summary>
        public static DataSet ListaZamknietychRachunkowZeZmiany(int p_iZalogowanyUzytkownik, long p_lDSN_ID, long p_lNrRachunku)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.ListaZamknietychRachunkowZeZmiany(m_sqlPolaczenieZCentrala, p_iZalogowanyUzytkownik, p_lDSN_ID, p_lNrRachunku);
            return ds;
        }

        #region Rachunki

        public static DataSet PobierzNaglowekRachunku(long p_lDSR_ID)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.PobierzNaglowekRachunku(m_sqlPolaczenieZCentrala, p_lDSR_ID);
            return ds;
        }

        /// <summary>
        /// The position and TS arguments are forwarded unchanged to SqlKomendy; this wrapper adds
        /// only the null-on-unreachable rule.
        /// </summary>
        public static DataSet fnDSL_LinijkiRachunkuBezStornWrazZFPL(long p_lDSR_ID, Int32 p_iZalogowanyUzytkownik, long p_lOdPozycji, long p_lTS)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.fnDSL_LinijkiRachunkuBezStornWrazZFPL(m_sqlPolaczenieZCentrala, p_lDSR_ID, p_iZalogowanyUzytkownik, p_lOdPozycji, p_lTS);
            return ds;
        }

        public static DataSet fnDSL_LinijkiRachunkuWystronowane(long p_lDSR_ID, Int32 p_iZalogowanyUzytkownik, long p_lOdPozycji)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.fnDSL_LinijkiRachunkuWystronowane(m_sqlPolaczenieZCentrala, p_lDSR_ID, p_iZalogowanyUzytkownik, p_lOdPozycji);
            return ds;
        }

        public static DataSet fnDSE_ListaLinijekZwrotow(long p_lDSRID)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.fnDSE_ListaLinijekZwrotow(m_sqlPolaczenieZCentrala, p_lDSRID);
            return ds;
        }

        public static DataSet PobranieDokumentuSprzedazyRachunki(long IDDokumentu)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.PobranieDokumentuSprzedazyRachunki(m_sqlPolaczenieZCentrala, IDDokumentu);
            return ds;
        }

        public static DataSet PobranieDokumentuSprzedazyIloscLudzi(long IDDokumentu)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.PobranieDokumentuSprzedazyIloscLudzi(m_sqlPolaczenieZCentrala, IDDokumentu);
            return ds;
        }

        public static DataSet PobranieDokumentuSprzedazyRecepturyDynamiczne(long IDDokumentu)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.PobranieDokumentuSprzedazyRecepturyDynamiczne(m_sqlPolaczenieZCentrala, IDDokumentu);
            return ds;
        }

        public static DataSet PobranieKDD(int kddId)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.PobranieKDD(m_sqlPolaczenieZCentrala, kddId);
            return ds;
        }

        #endregion Rachunki

        #region Transfer Dokumentow

        /// <summary>
        /// Transfer-document calls follow the same pattern: null for lists, false for flags and -1
        /// for the saved ID when the central server is unreachable.
        /// </summary>
        public static DataSet ListaDokumentowTransferu(int STAID, int OPRID)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.ListaDokumentowTransferu(m_sqlPolaczenieZCentrala, STAID, OPRID);
        }

        public static DataSet TrescDokumentuTransferu(int PLTID)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.TrescDokumentuTransferu(m_sqlPolaczenieZCentrala, PLTID);
        }

        /// <summary>
        /// The query runs on the central connection held in this class; false is returned both when
        /// the server is unreachable and when SqlKomendy reports false.
        /// </summary>
        public static bool CzyTransferWczytany(Narzedzia.SqlPolaczenie polaczenie, int PLTID)
        {
            if (!PolaczZCentrala()) { return false; }
            return SqlKomendy.CzyTransferWczytany(m_sqlPolaczenieZCentrala, PLTID);
        }

        /// <summary>
        /// -1 means the document was not saved because the server was unreachable.
        /// </summary>
        public static int ZapiszDokumentTransferu(int PLT_ID, string PLT_Nazwa, int PLT_MAGIDWysylajacy, int PLT_MAGIDAdresat, string PLT_Tresc)
        {
            if (!PolaczZCentrala()) { return -1; }
            return SqlKomendy.ZapiszDokumentTransferu(m_sqlPolaczenieZCentrala, PLT_ID, PLT_Nazwa, PLT_MAGIDWysylajacy, PLT_MAGIDAdresat, PLT_Tresc);
        }

        public static bool ZapiszOdczytanieDokumentu(int PLT_ID)
        {
            if (!PolaczZCentrala()) { return false; }
            return SqlKomendy.ZapiszOdczytanieDokumentu(m_sqlPolaczenieZCentrala, PLT_ID);
        }

        #endregion

        public static DataSet PobranieZamowieniaProdukcyjnegoNaglowek(long ID)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.PobranieZamowieniaProdukcyjnegoNaglowek(m_sqlPolaczenieZCentrala, ID);
        }

        public static DataSet PobranieZamowieniaNaglowek(long ID)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.PobranieZamowieniaNaglowek(m_sqlPolaczenieZCentrala, ID);
        }

        public static DataSet PobranieZamowieniaLinijki(long ID)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.PobranieZamowieniaLinijki(m_sqlPolaczenieZCentrala, ID);
        }

        public static DataSet PobranieZamowieniaProdukcyjnegoLinijki(long ID)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.PobranieZamowieniaProdukcyjnegoLinijki(m_sqlPolaczenieZCentrala, ID);
        }

        public static DataSet ListaZamowienProdukcyjnych()
        {
            if (!PolaczZCentrala()) { return null; }
            // Built as inline SQL over a table-valued function. The station ID and the
            // automatic-approval flag come from Parametry, are formatted by SqlKonw.Int and
            // SqlKonw.Bol, and are joined into the argument list.
            string sqlZapytanie = "select * from fnZPN_ListaDokumentowDoPobraniaZCentrali(" + Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID) + "," + Narzedzia.SqlKonw.Bol(Narzedzia.Parametry.CzyZatwierdzanieZMPAutomatyczne) + ")";
            return SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, sqlZapytanie);
        }

        public static DataSet ListaZamowien()
        {
            if (!PolaczZCentrala()) { return null; }
            // Only the station ID is passed; the text is run through SqlExec on the shared
            // connection.
            string sqlZapytanie = "select * from fnDZN_ListaDokumentowZamowienDoPobraniaZCentrali(" + Narzedzia.SqlKonw.Int(Narzedzia.Parametry.STAID) + ")";
            return SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, sqlZapytanie);
        }

        public static DataSet ListaProduktowZJP(int LOKID, DateTime Data)
        {
            if (!PolaczZCentrala()) { return null; }
            // LOKID is inserted without quotes, while the date text from SqlKonw.Dat is wrapped in
            // single quotes so the function gets it as a string argument.
            string sqlZapytanie = "select * from fnDSL_ListaDanZJadlospisowPlanowanychWlokalu(" + Narzedzia.SqlKonw.Int(LOKID) + ",'" + Narzedzia.SqlKonw.Dat(Data) + "')";
            return SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, sqlZapytanie);
        }

        public static bool ZapisPobraniaDokumentu(long ID, int OPRID)
        {
            if (!PolaczZCentrala()) { return false; }
            // Runs the stored procedure, keeps its return code in @i, and selects it as a one-row
            // column named Wynik. A value above zero counts as success, so a zero or negative
            // return code gives false, as does an unreachable server.
            string sqlZapytanie = "declare @i int exec @i=spZPN_ZaznaczPobranieDokumentu " + Narzedzia.SqlKonw.Lon(ID) + "," + Narzedzia.SqlKonw.Int(OPRID) + " select @i as Wynik";
            return SqlKomendy.WartoscZwracana(SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, sqlZapytanie)) > 0;
        }

        public static bool ZapisPobraniaDokumentuZamowienia(long ID, int OPRID)
        {
            if (!PolaczZCentrala()) { return false; }
            // Same return-code pattern as ZapisPobraniaDokumentu, with the order procedure.
            string sqlZapytanie = "declare @i int exec @i=spDZN_ZaznaczPobranieDokumentuZamowienia " + Narzedzia.SqlKonw.Lon(ID) + "," + Narzedzia.SqlKonw.Int(OPRID) + " select @i as Wynik";
            return SqlKomendy.WartoscZwracana(SqlExec.PobierzDataSet(m_sqlPolaczenieZCentrala, sqlZapytanie)) > 0;
        }

        public static long ZapiszZamowienieProdukcji(long ZPN_ID, System.DateTime ZPN_DataZamowienia, System.DateTime ZPN_DataProdukcji, int ZPN_LOKID, int ZPN_KONID, int ZPN_LOKIDProdukcji, string ZPN_Opis, int ZPN_OPRID, string Linijki, byte NumerDostawy, bool Usuwanie, int MAGID, int ZPN_MAGIDOdbioru)
        {
            // Unlike the other numeric saves in this class, an unreachable server gives 0 here
            // rather than -1.
            if (!PolaczZCentrala()) { return 0; }
            return SqlKomendy.ZapiszZamowienieProdukcji(m_sqlPolaczenieZCentrala, ZPN_ID, ZPN_DataZamowienia, ZPN_DataProdukcji, ZPN_LOKID, ZPN_KONID, ZPN_LOKIDProdukcji, ZPN_Opis, ZPN_OPRID, Linijki, NumerDostawy, Usuwanie, MAGID, ZPN_MAGIDOdbioru);
        }

        public static DataSet ListaDokumentow(System.Collections.Generic.List<byte> rodzajeDokumentow, int MagazynuLubStanowiskaSprzedazyID, System.DateTime DataOd, System.DateTime DataDo, int kontrahentaId, long dokumentuId, bool czyFakturyAnulowane, byte RodzajFaktury, bool CzyFiltrMagazynuDocelowego, int OPRID)
        {
            if (!PolaczZCentrala()) { return null; }
            // The arguments true and false after CzyFiltrMagazynuDocelowego are fixed for every
            // call made through this wrapper.
            return SqlKomendy.ListaDokumentow(m_sqlPolaczenieZCentrala, rodzajeDokumentow, MagazynuLubStanowiskaSprzedazyID, DataOd, DataDo, kontrahentaId, dokumentuId, czyFakturyAnulowane, RodzajFaktury, CzyFiltrMagazynuDocelowego, true, false, OPRID);
        }

        public static bool UsunDokumentTransferu(string NazwaPlikuTransferu)
        {
            if (!PolaczZCentrala()) { return false; }
            // False when unreachable; the transfer file name is passed as given.
            return SqlKomendy.UsunDokumentTransferu(m_sqlPolaczenieZCentrala, NazwaPlikuTransferu);
        }

        #endregion Dokumenty

        #region Stany Magazynowe

        /// <summary>
        /// Null when unreachable; the quantity and both flags are forwarded unchanged.
        /// </summary>
        public static DataSet ListaKalkulacji(int p_iART_ID, int p_RENID, int p_MAGID, System.DateTime p_Data, decimal p_Ilosc, bool CzyNa1Porcje, bool CzyZawszeWedlugReceptury)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.ListaKalkulacji(m_sqlPolaczenieZCentrala, p_iART_ID, p_RENID, p_MAGID, p_Data, p_Ilosc, CzyNa1Porcje, CzyZawszeWedlugReceptury);
        }

        public static DataSet fnStanArtykuluWMagazynach(int p_iART_ID)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.fnStanArtykuluWMagazynach(m_sqlPolaczenieZCentrala, p_iART_ID);
            return ds;
        }

        public static byte fnDMN_CzyGotowyDoWydania(long DMNID)
        {
            // Returns 0 without querying when the central server is unreachable.
            if (!PolaczZCentrala()) { return 0; }
            return SqlKomendy.fnDMN_CzyGotowyDoWydania(m_sqlPolaczenieZCentrala, DMNID);
        }

        #endregion Stany Magazynowe

        #region Produkty

        public static DataSet fnDSL_DlaCechaP(string p_strCechaP)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.fnDSL_DlaCechaP(m_sqlPolaczenieZCentrala, p_strCechaP);
            return ds;
        }

        #endregion Produkty

        #region Bony

        /// <summary>
        /// Returns -1 without checking the voucher when the central server is unreachable.
        /// </summary>
        public static long spBON_Sprawdz(int p_iSTA_ID, int p_iOPR_ID, long p_lDSR_ID, int p_iKON_ID, int p_iFRB_ID, byte p_byFPL_ID, string p_strBON_Kod, decimal p_decWartosc)
        {
            if (!PolaczZCentrala()) { return -1; }
            return SqlKomendy.spBON_Sprawdz(m_sqlPolaczenieZCentrala, p_iSTA_ID, p_iOPR_ID, p_lDSR_ID, p_iKON_ID, p_iFRB_ID, p_byFPL_ID, p_strBON_Kod, p_decWartosc);
        }

        /// <summary>
        /// -1 when unreachable; the form, value and number text is forwarded as a single string.
        /// </summary>
        public static int spDSB_Zapisz(long p_lDSRID, string p_strFormaWartoscNumer, int p_iSTAID, int p_iOPRID)
        {
            if (!PolaczZCentrala()) { return -1; }
            return SqlKomendy.spDSB_Zapisz(m_sqlPolaczenieZCentrala, p_lDSRID, p_strFormaWartoscNumer, p_iSTAID, p_iOPRID);
        }

        /// <summary>
        /// -1 when unreachable, in which case no voucher is generated centrally.
        /// </summary>
        public static int spBON_GenerujJeden(string p_strKod, int p_iBTBID, int p_iKONID, decimal p_decWartosc, DateTime p_dtDataWaznosci, string p_strOpis, int p_iOPRID, int p_iSTAID, long p_lDSRID)
        {
            if (!PolaczZCentrala()) { return -1; }
            return SqlKomendy.spBON_GenerujJeden(m_sqlPolaczenieZCentrala, p_strKod, p_iBTBID, p_iKONID, p_decWartosc, p_dtDataWaznosci, p_strOpis, p_iOPRID, p_iSTAID, p_lDSRID ); ;
        }


        public static DataSet fnBON_DoWydruku(int p_iBONID, int p_iOPRID, int p_iSTAID)
        {
            if (!PolaczZCentrala()) { return null; }
            DataSet ds = SqlKomendy.fnBON_DoWydruku(m_sqlPolaczenieZCentrala, p_iBONID, p_iOPRID, p_iSTAID);
            return ds;
        }

        /// <summary>
        /// Voucher approve, unlock and withdraw calls each return -1 when unreachable. Each does
        /// its own reachability check, so a sequence of them can stop partway if the server drops.
        /// </summary>
        public static int spBON_Zatwierdz(string p_strKod, int p_iBONID, long p_lDSRID, int p_iSTAID, int p_iOPRID)
        {
            if (!PolaczZCentrala()) { return -1; }
            return SqlKomendy.spBON_Zatwierdz(m_sqlPolaczenieZCentrala, p_strKod, p_iBONID, p_lDSRID, p_iSTAID, p_iOPRID);
        }

        public static int spBON_OdblokujDSR(string p_strKod, long p_lDSRID, int p_iSTAID, int p_iOPRID)
        {
            if (!PolaczZCentrala()) { return -1; }
            return SqlKomendy.spBON_OdblokujDSR(m_sqlPolaczenieZCentrala, p_strKod, p_lDSRID, p_iSTAID, p_iOPRID);
        }

        public static int spBON_WycofajGenerowanie(int p_iBONID, long p_lDSRID, bool p_bCzyGenerowany, int p_iSTAID, int p_iOPRID)
        {
            if (!PolaczZCentrala()) { return -1; }
            return SqlKomendy.spBON_WycofajGenerowanie(m_sqlPolaczenieZCentrala, p_iBONID, p_lDSRID, p_bCzyGenerowany, p_iSTAID, p_iOPRID);
        }

        /// <summary>
        /// Null when unreachable; otherwise the vouchers for the given receipt as returned by
        /// SqlKomendy.
        /// </summary>
        public static DataSet fnBON_ListaBonowRachunku(long p_lDSRID)
        {
            if (!PolaczZCentrala()) { return null; }
            return SqlKomendy.fnBON_ListaBonowRachunku(m_sqlPolaczenieZCentrala, p_lDSRID);
        }

        #endregion Bony
    }
}
