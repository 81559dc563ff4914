/*
 * Reads a database's structure and moves single rows of listed tables into and out of it,
 * recording per station which rows are done and writing events to a log table. Subclasses supply
 * the three transport methods, two DataSet reads and one command run; everything else builds SQL
 * text or parameterised commands on top of them. OdczytajStruktureBazy has to run first, since the
 * row, status and comparison methods look up m_strukturaBazy by table name. Status entries are
 * keyed by table, key text, row state and station, so a newer result replaces an older one. Rows
 * handed out carry an extra Status column that Zapisz and the status writes read back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Narzedzia;
using TorroVex;

namespace BelleLor
{
    /// <summary>
    /// A database reached by SQL, directly or over remoting. Its service tables are in
    /// sql/BelleLor.sql: the table list TAM_TabeleMigracji, the per-row send status
    /// KST_KomunikacjaStatusy, the event log KZD_KomunikacjaZdarzenia and the lists
    /// KMP_KomunikacjaPodstawienia and KMN_KomunikacjaNiestandardoweZapisy.
    /// </summary>
    public abstract class PolaczenieSerwer : IPolaczenieDoBazy
    {
        /// <summary>
        /// Set at construction; ZapiszDoLogu reads its log level.
        /// </summary>
        protected KonfiguracjaSerwera m_konfiguracja;
        /// <summary>
        /// Null until OdczytajStruktureBazy fills it, and refilled each time that runs.
        /// </summary>
        private Dictionary<string, Tabela> m_strukturaBazy;
        private EnumKierunekPrzesylania m_kierunekPrzesylania;
        /// <summary>
        /// File log for errors that cannot be stored in the database, from the status and event
        /// writes.
        /// </summary>
        private global::Narzedzia.Log m_log = new global::Narzedzia.Log(Stale.NAZWALOGU);

        protected PolaczenieSerwer(KonfiguracjaSerwera konfiguracja)
        {
            m_konfiguracja = konfiguracja;
        }

        /// <summary>
        /// Plain SQL text; mWynik treats a null result, or one with no tables, as a lost
        /// connection.
        /// </summary>
        protected abstract DataSet mPobierzDataSet(string zapytanie);
        /// <summary>
        /// A query with parameters; the result comes in the first table.
        /// </summary>
        protected abstract DataSet mPobierzDataSet(SqlCommand zapytanie);
        /// <summary>
        /// Commands built in this class carry only text, parameters and command type, with no
        /// connection set.
        /// </summary>
        protected abstract void mWykonajZapytanie(SqlCommand zapytanie);

        public Dictionary<string, Tabela> StrukturaBazy
        {
            get { return m_strukturaBazy; }
        }

        public KonfiguracjaSerwera Konfiguracja
        {
            get { return m_konfiguracja; }
        }

        public EnumKierunekPrzesylania KierunekPrzesylania
        {
            set { m_kierunekPrzesylania = value; }
        }

        #region Pomocnicze
        /// <summary>
        /// Returns the first table or throws a connection error naming this server; some callers
        /// use it only for that check.
        /// </summary>
        private DataTable mWynik(DataSet dane)
        {
            if (dane == null || dane.Tables.Count == 0)
            {
                throw new Exception(string.Format(Napisy.Napis("Brak połączenia z bazą {0}"), this));
            }
            return dane.Tables[0];
        }

        private static SqlCommand mKomenda(string zapytanie, params object[] wartosci)
        {
            SqlCommand komenda = new SqlCommand(zapytanie);
            for (int i = 0; i < wartosci.Length; i++)
            {
                komenda.Parameters.AddWithValue("@p" + i, wartosci[i] ?? DBNull.Value);
            }
            return komenda;
        }

        /// <summary>
        /// Culture-independent text, so keys written and later compared match; a decimal 1.5 is
        /// always "1.5".
        /// </summary>
        private static string mKlucz(object wartosc)
        {
            return Convert.ToString(wartosc, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// One status per table, key, row state (EnumStatusWiersza) and station.
        /// </summary>
        private void mZapiszStatus(string tabela, DataRow wiersz, object klucz, EnumTypStanowiska typStanowiska, int nrStanowiska, EnumStatusWysylki status, string blad)
        {
            // The five values that identify one entry; the row must carry the Status column.
            object[] klucze = { tabela, mKlucz(klucz), Convert.ToInt32(wiersz[Stale.STATUS]), (int)typStanowiska, nrStanowiska };
            // Deleting first keeps one entry per key tuple; the delete and the insert run as two
            // separate commands.
            mWykonajZapytanie(mKomenda("DELETE FROM KST_KomunikacjaStatusy WHERE KST_TabelaNazwa = @p0 AND KST_ID = @p1 AND KST_StatusWiersza = @p2 AND KST_TypStanowiska = @p3 AND KST_NrStanowiska = @p4", klucze));
            // The five key values are reused as @p0 to @p4, then the status as @p5, the error text
            // as @p6 (null becomes DBNull) and the local time as @p7.
            mWykonajZapytanie(mKomenda("INSERT INTO KST_KomunikacjaStatusy (KST_TabelaNazwa, KST_ID, KST_StatusWiersza, KST_TypStanowiska, KST_NrStanowiska, KST_Status, KST_Blad, KST_Data) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                klucze.Concat(new object[] { (int)status, blad, DateTime.Now }).ToArray()));
        }
        #endregion

        public Dictionary<string, Tabela> OdczytajStruktureBazy()
        {
            DataSet tabele = mPobierzDataSet(Tabela.PolecenieTabele);
            // Names are matched ignoring case when looking for the optional service tables; the
            // table query must return a "nazwa" column.
            HashSet<string> nazwy = new HashSet<string>(mWynik(tabele).Rows.Cast<DataRow>().Select(w => Convert.ToString(w["nazwa"])), StringComparer.OrdinalIgnoreCase);
            // The substitution and custom-write lists are read only when their tables exist;
            // otherwise null is passed, so databases without them still load.
            m_strukturaBazy = Tabela.KonwertujDoStrukturyBazy(tabele, mPobierzDataSet(Tabela.PolecenieKolumny), mPobierzDataSet(Tabela.PolecenieKluczeObce),
                nazwy.Contains("KMP_KomunikacjaPodstawienia") ? mPobierzDataSet("SELECT KMP_TabelaNazwa, KMP_KolumnaNazwa, KMP_Wartosc FROM KMP_KomunikacjaPodstawienia") : null,
                nazwy.Contains("KMN_KomunikacjaNiestandardoweZapisy") ? mPobierzDataSet("SELECT KMN_TabelaNazwa, KMN_Procedura FROM KMN_KomunikacjaNiestandardoweZapisy") : null);
            return m_strukturaBazy;
        }

        /// <summary>
        /// A table comes after the listed tables its foreign keys point to; tables in a cycle
        /// follow the name order.
        /// </summary>
        public List<TabelaDoSynchronizacji> PodajKolejnoscTabel(Dictionary<string, TabelaDoSynchronizacji> tabele, Dictionary<string, Tabela> strukturaBazy)
        {
            List<TabelaDoSynchronizacji> kolejnosc = new List<TabelaDoSynchronizacji>();
            // Ordinal name order makes the result the same on every run.
            List<string> pozostale = tabele.Keys.OrderBy(n => n, StringComparer.Ordinal).ToList();
            while (pozostale.Count > 0)
            {
                // Takes the first remaining table whose foreign keys are all self-referencing or
                // point to a table no longer remaining, that is already placed or not listed. A
                // table missing from the structure always qualifies. When none qualifies, a cycle
                // remains and the first name is taken. Example: A references B and B references
                // nothing, so B is placed first and then A.
                string nazwa = pozostale.FirstOrDefault(n => !strukturaBazy.ContainsKey(n) ||
                    strukturaBazy[n].KluczeObce.Values.All(k => k.CzyRekurencyjny || !pozostale.Contains(k.TabelaReferencyjna))) ?? pozostale[0];
                pozostale.Remove(nazwa);
                kolejnosc.Add(tabele[nazwa]);
            }
            return kolejnosc;
        }

        public Dictionary<string, TabelaDoSynchronizacji> PodajTabeleDoSynchronizacji(EnumRodzajTabeli rodzajTabeli)
        {
            // Any kind other than Slownikowa uses the transactional flag.
            DataSet tabele = mPobierzDataSet("SELECT * FROM TAM_TabeleMigracji WHERE TAM_CzyWysylacDane = 1 AND " +
                (rodzajTabeli == EnumRodzajTabeli.Slownikowa ? "TAM_CzyTabelaSlownikowa" : "TAM_CzyTabelaTransakcyjna") + " = 1");
            // Called only for its check, so a failed read throws here before conversion.
            mWynik(tabele);
            return TabelaDoSynchronizacji.KonwertujDoSlownikaTabelDoSynchronizacji(tabele);
        }

        public int PodajIloscRekordowDoSynchronizacji(TabelaDoSynchronizacji tabela, EnumTypStanowiska typStanowiska, int nrStanowiska)
        {
            // Builds the full pending list and counts it; 0 means no limit.
            return PodajRekordyDoSynchronizacji(tabela, typStanowiska, nrStanowiska, 0).Count;
        }

        /// <summary>
        /// The rows of the table (Status 1) and the keys in its deleted-rows table (Status 2) that
        /// have no Zapisano or ZapisanoStatusOdroczony status for the given station.
        /// </summary>
        public List<DataRow> PodajRekordyDoSynchronizacji(TabelaDoSynchronizacji tabela, EnumTypStanowiska typStanowiska, int nrStanowiska, int iTop)
        {
            // Throws when the structure was not read or lacks this table.
            Tabela struktura = m_strukturaBazy[tabela.TAM_TabelaNazwa];
            // Reads the whole table; the filtering against sent statuses happens in memory below.
            DataTable dane = mWynik(mPobierzDataSet("SELECT " + struktura.ListaKolumn(false, true) + " FROM [" + tabela.TAM_TabelaNazwa + "]"));
            dane.Columns.Add(Stale.STATUS, typeof(int));
            foreach (DataRow wiersz in dane.Rows)
            {
                wiersz[Stale.STATUS] = (int)EnumStatusWiersza.Istniejacy;
            }
            // Each deleted key becomes a row holding only the key, with its other columns left at
            // their defaults.
            if (tabela.TAM_TabelaUsunieteNazwa.Length > 0)
            {
                foreach (DataRow usuniety in mWynik(mPobierzDataSet("SELECT [" + struktura.PK + "] FROM [" + tabela.TAM_TabelaUsunieteNazwa + "]")).Rows)
                {
                    DataRow wiersz = dane.NewRow();
                    wiersz[struktura.PK] = usuniety[0];
                    wiersz[Stale.STATUS] = (int)EnumStatusWiersza.Usuniety;
                    dane.Rows.Add(wiersz);
                }
            }
            HashSet<string> wyslane = new HashSet<string>();
            // Only the two statuses that count as done are read; any other status, such as an
            // error, leaves the row pending.
            foreach (DataRow status in mWynik(mPobierzDataSet(mKomenda("SELECT KST_ID, KST_StatusWiersza FROM KST_KomunikacjaStatusy WHERE KST_TabelaNazwa = @p0 AND KST_TypStanowiska = @p1 AND KST_NrStanowiska = @p2 AND KST_Status IN (1, 6)",
                tabela.TAM_TabelaNazwa, (int)typStanowiska, nrStanowiska))).Rows)
            {
                // The text is "rowstate:key", for example "1:15" for an existing row with key 15,
                // so a row and a deleted row with the same key are tracked apart.
                wyslane.Add(status[1] + ":" + status[0]);
            }
            // Keys pass through mKlucz so that they match the text mZapiszStatus stored.
            List<DataRow> rekordy = dane.Rows.Cast<DataRow>().Where(w => !wyslane.Contains(w[Stale.STATUS] + ":" + mKlucz(w[struktura.PK]))).ToList();
            // Cuts the list after filtering; a value of zero or below returns every row.
            return iTop > 0 ? rekordy.Take(iTop).ToList() : rekordy;
        }

        /// <summary>
        /// A write over SQL is confirmed at once, so no row waits for a deferred status.
        /// </summary>
        public List<DataRow> PodajRekordyDoSynchronizacjiOdroczonyStatus(TabelaDoSynchronizacji tabela, EnumTypStanowiska typStanowiska, int nrStanowiska)
        {
            return new List<DataRow>();
        }

        /// <summary>
        /// Deletes (Status 2), updates or inserts the row, through the KMN_ procedure when the table
        /// has one, with the KMP_ substitutions. The row is then marked as held by the source
        /// station, so it is not sent back there.
        /// </summary>
        public EnumStatusWysylki Zapisz(TabelaDoSynchronizacji tabela, DataRow wiersz, EnumTypStanowiska typStanowiska, int nrStanowiska, ref string bladZapisuRekordu)
        {
            // Declared outside the try because the status write after it needs them.
            Tabela struktura;
            object klucz;
            try
            {
                struktura = m_strukturaBazy[tabela.TAM_TabelaNazwa];
                klucz = wiersz[struktura.PK];
                string nazwa = "[" + tabela.TAM_TabelaNazwa + "]", pk = "[" + struktura.PK + "]";
                // A deleted row is removed only when the table allows deletion; either way the row
                // is marked Zapisano below.
                if (Convert.ToInt32(wiersz[Stale.STATUS]) == (int)EnumStatusWiersza.Usuniety)
                {
                    if (!tabela.TAM_CzyBrakUsuwaniaDanych && !tabela.TAM_CzyTabelaNieusuwalna)
                    {
                        mWykonajZapytanie(mKomenda("DELETE FROM " + nazwa + " WHERE " + pk + " = @p0", klucz));
                    }
                }
                else
                {
                    // Only columns present in the incoming row are written, so a sender with fewer
                    // columns writes just those.
                    List<KolumnaTabeli> kolumny = struktura.PosortowaneKolumny.Values.Where(k => !k.CzyWyliczana && k.Typ != "timestamp" && wiersz.Table.Columns.Contains(k.Nazwa)).ToList();
                    SqlCommand komenda = new SqlCommand();
                    for (int i = 0; i < kolumny.Count; i++)
                    {
                        // A substituted column gets its fixed value instead of the row's. The
                        // parameter numbers follow the order of kolumny, and the UPDATE and INSERT
                        // texts below rely on that order.
                        SqlParameter parametr = komenda.Parameters.AddWithValue("@p" + i, kolumny[i].CzyPodstawiacWartoscKolumny ? kolumny[i].PodstawianaWartoscKolumny : wiersz[kolumny[i].Nazwa]);
                        // AddWithValue types a DBNull as text, and SQL Server does not convert
                        // text implicitly to a binary column.
                        if (parametr.Value == DBNull.Value && (kolumny[i].Typ == "image" || kolumny[i].Typ.Contains("binary")))
                        {
                            parametr.SqlDbType = SqlDbType.VarBinary;
                        }
                    }
                    // -1 when the incoming row lacks the key column.
                    int iPK = kolumny.FindIndex(k => k.Nazwa == struktura.PK);
                    // The same parameters are renamed to "@column" and passed to the procedure,
                    // with no existence check made here.
                    if (struktura.NiestandardowyZapis.Length > 0)
                    {
                        komenda.CommandText = struktura.NiestandardowyZapis;
                        komenda.CommandType = CommandType.StoredProcedure;
                        for (int i = 0; i < kolumny.Count; i++)
                        {
                            komenda.Parameters[i].ParameterName = "@" + kolumny[i].Nazwa;
                        }
                    }
                    else if (mWynik(mPobierzDataSet(mKomenda("SELECT " + pk + " FROM " + nazwa + " WHERE " + pk + " = @p0", klucz))).Rows.Count > 0)
                    {
                        // Key, identity and IgnorujUpdate columns are left out of SET but keep
                        // their numbers. With columns Id, Nazwa and Cena this gives "[Nazwa] =
                        // @p1, [Cena] = @p2" with "WHERE [Id] = @p0".
                        string zmiany = string.Join(", ", kolumny.Select((k, i) => k.CzyKluczGlownyTabeli || k.CzyIdentity || k.IgnorujUpdate ? null : "[" + k.Nazwa + "] = @p" + i).Where(z => z != null));
                        // When every column is excluded the text stays empty, nothing runs, and
                        // the row is still marked Zapisano.
                        komenda.CommandText = zmiany.Length == 0 ? "" : "UPDATE " + nazwa + " SET " + zmiany + " WHERE " + pk + " = @p" + iPK;
                    }
                    else
                    {
                        komenda.CommandText = "INSERT INTO " + nazwa + " (" + string.Join(", ", kolumny.Select(k => "[" + k.Nazwa + "]")) + ") VALUES (" + string.Join(", ", kolumny.Select((k, i) => "@p" + i)) + ")";
                        if (struktura.CzyMaKolumneIdentity)
                        {
                            // Identity values come from the sender, so IDENTITY_INSERT is switched
                            // on around the insert within the same batch.
                            komenda.CommandText = "SET IDENTITY_INSERT " + nazwa + " ON; " + komenda.CommandText + "; SET IDENTITY_INSERT " + nazwa + " OFF";
                        }
                    }
                    if (komenda.CommandText.Length > 0)
                    {
                        mWykonajZapytanie(komenda);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed write stores no status entry.
                bladZapisuRekordu = ex.Message;
                return EnumStatusWysylki.BladZapisu;
            }
            try
            {
                // A failure here is only logged; the row still reports Zapisano because its data
                // was written.
                mZapiszStatus(tabela.TAM_TabelaNazwa, wiersz, klucz, typStanowiska, nrStanowiska, EnumStatusWysylki.Zapisano, null);
            }
            catch (Exception ex)
            {
                m_log.Blad((int)EnumBledySynchronizacjiBaz.BladZapisuStatusu, ex.Message);
            }
            return EnumStatusWysylki.Zapisano;
        }

        /// <summary>
        /// Records the result of sending the row to the given station and leaves it, never zero, in
        /// the row's KomunikacjaStatus. Returns Zapisano once the status is stored.
        /// </summary>
        public EnumStatusWysylki UstawStatus(TabelaDoSynchronizacji tabela, DataRow wiersz, IPolaczenieDoBazy serwer, EnumStatusWysylki status, string bladZapisuRekordu, ref string bladZapisuStatusu)
        {
            // Brak is stored as BladZapisu, which keeps the status from being zero.
            if (status == EnumStatusWysylki.Brak)
            {
                status = EnumStatusWysylki.BladZapisu;
            }
            // Set before storing, so the caller sees the result even if storing fails.
            wiersz[Stale.KOMUNIKACJASTATUS] = (int)status;
            wiersz[Stale.KOMUNIKACJABLAD] = bladZapisuRekordu;
            try
            {
                // Filed under the receiving server's station type and number, read from its
                // configuration.
                mZapiszStatus(tabela.TAM_TabelaNazwa, wiersz, wiersz[m_strukturaBazy[tabela.TAM_TabelaNazwa].PK], serwer.Konfiguracja.TypStanowiska, serwer.Konfiguracja.NrStanowiska, status, bladZapisuRekordu);
                return EnumStatusWysylki.Zapisano;
            }
            catch (Exception ex)
            {
                bladZapisuStatusu = ex.Message;
                // Overwrites the result set above.
                wiersz[Stale.KOMUNIKACJASTATUS] = (int)EnumStatusWysylki.BladAktualizacjiStatusu;
                return EnumStatusWysylki.BladAktualizacjiStatusu;
            }
        }

        /// <summary>
        /// Compares the listed tables of this database with the reference structure.
        /// </summary>
        public List<string> SprawdzZgodnoscBaz(Dictionary<string, TabelaDoSynchronizacji> tabele, Dictionary<string, Tabela> bazaWzorcowa)
        {
            List<string> bledy = new List<string>();
            foreach (string tabela in tabele.Keys)
            {
                // A table missing on either side gives one message, and its columns are not
                // compared.
                if (!bazaWzorcowa.ContainsKey(tabela) || !m_strukturaBazy.ContainsKey(tabela))
                {
                    bledy.Add(string.Format(Napisy.Napis("Tabeli {0} brak w jednej z baz"), tabela));
                    continue;
                }
                Dictionary<string, KolumnaTabeli> wzorcowe = bazaWzorcowa[tabela].Kolumny, kolumny = m_strukturaBazy[tabela].Kolumny;
                // The union covers columns found in either database; whether two columns differ is
                // decided by KolumnaTabeli.Equals.
                foreach (string kolumna in wzorcowe.Keys.Union(kolumny.Keys))
                {
                    if (!wzorcowe.ContainsKey(kolumna) || !kolumny.ContainsKey(kolumna))
                    {
                        bledy.Add(string.Format(Napisy.Napis("Struktura tabeli {0} w obu bazach jest różna - kolumna {1}"), tabela, kolumna));
                    }
                    else if (!wzorcowe[kolumna].Equals(kolumny[kolumna]))
                    {
                        bledy.Add(string.Format(Napisy.Napis("Struktura tabeli {0} w obu bazach jest różna - typ kolumny {1}"), tabela, kolumna));
                    }
                }
            }
            return bledy;
        }

        /// <summary>
        /// Writes the event to KZD_KomunikacjaZdarzenia as the log level allows: nothing, errors
        /// only, or everything. A failed write goes to the file log only.
        /// </summary>
        public void ZapiszDoLogu(EnumKomunikacjaTypyZdarzen typZdarzenia, IPolaczenieDoBazy serwer, TabelaDoSynchronizacji tabela, DataRow wiersz, string komunikat)
        {
            // These four types count as errors for the TylkoBledy level.
            bool bBlad = typZdarzenia == EnumKomunikacjaTypyZdarzen.WysylkaBlad || typZdarzenia == EnumKomunikacjaTypyZdarzen.RekordBladZapisu ||
                typZdarzenia == EnumKomunikacjaTypyZdarzen.RekordBladAktualizacjiStatusu || typZdarzenia == EnumKomunikacjaTypyZdarzen.WysylkaZnalezionoNiezgodneStrukturyBaz;
            if (m_konfiguracja.LogPoziomSzczegolow == EnumLogPoziomSzczegolow.BrakZapisu || (!bBlad && m_konfiguracja.LogPoziomSzczegolow == EnumLogPoziomSzczegolow.TylkoBledy))
            {
                return;
            }
            try
            {
                string klucz = null;
                // KZD_ID stays null unless the table, the row, the structure and the key column
                // are all present.
                if (tabela != null && wiersz != null && m_strukturaBazy != null && m_strukturaBazy.ContainsKey(tabela.TAM_TabelaNazwa) && wiersz.Table.Columns.Contains(m_strukturaBazy[tabela.TAM_TabelaNazwa].PK))
                {
                    klucz = mKlucz(wiersz[m_strukturaBazy[tabela.TAM_TabelaNazwa].PK]);
                }
                mWykonajZapytanie(mKomenda("INSERT INTO KZD_KomunikacjaZdarzenia (KZD_Data, KZD_TypZdarzenia, KZD_Serwer, KZD_TabelaNazwa, KZD_ID, KZD_Komunikat) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                    DateTime.Now, (int)typZdarzenia, serwer == null ? null : serwer.ToString(), tabela == null ? null : tabela.TAM_TabelaNazwa, klucz, komunikat));
            }
            catch (Exception ex)
            {
                // The caller never sees an exception from logging.
                m_log.Blad((int)EnumBledySynchronizacjiBaz.BladZapisuDoLogu, ex.Message);
            }
        }

        public void RozpoczetoPrzesylanieTabeli(TabelaDoSynchronizacji tabela)
        {
        }

        public void ZakonczonoPrzesylanieTabeli(TabelaDoSynchronizacji tabela)
        {
        }
    }
}
