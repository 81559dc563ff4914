/*
 * Implements a database connection that exchanges synchronization rows through XML files in a
 * per-station subdirectory of the configured exchange directory, with one input file and one
 * output file per table. A caller sets the direction and opens a table with
 * RozpoczetoPrzesylanieTabeli, which loads both files into DataSets held in fields. The caller
 * then reads rows with the PodajRekordy methods and queues rows with Zapisz and UstawStatus.
 * ZakonczonoPrzesylanieTabeli writes the DataSets back, closes the streams and deletes consumed or
 * empty files. OdczytajStruktureBazy builds a table-and-column structure from the files' schemas,
 * which Zapisz uses for primary keys and SprawdzZgodnoscBaz compares against a reference
 * structure, while the ordering, table-list and logging methods always throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using Narzedzia;
using TorroVex;

namespace BelleLor
{
    /// <summary>
    /// Połączenie plikowe - wymiana danych przez pliki XML w katalogu wymiany.
    /// </summary>
    public class PolaczeniePlikowe : IPolaczenieDoBazy
    {
        /// <summary>
        /// Supplies this connection's station type and number, which are stamped into outgoing rows
        /// and used to filter incoming ones, plus the exchange directory and the name used by
        /// ToString.
        /// </summary>
        private KonfiguracjaSerwera m_konfiguracja;
        protected EnumKierunekPrzesylania m_kierunekPrzesylania;
        /// <summary>
        /// Filled by OdczytajStruktureBazy and null until then; Zapisz looks up primary keys here
        /// and SprawdzZgodnoscBaz treats it as the local side.
        /// </summary>
        private Dictionary<string, Tabela> m_strukturaBazy;
        
        /// <summary>
        /// Full paths for the current table, set by RozpoczetoPrzesylanieTabeli and cleared by
        /// ZakonczonoPrzesylanieTabeli.
        /// </summary>
        private string m_plikWejsciowy; 
        private string m_plikWyjsciowy;

        /// <summary>
        /// Kept open from RozpoczetoPrzesylanieTabeli to ZakonczonoPrzesylanieTabeli, which writes
        /// the DataSets back through them.
        /// </summary>
        private FileStream m_filestreamWejsciowy;
        private FileStream m_filestreamWyjsciowy; 


        /// <summary>
        /// Only table 0 of each DataSet is read or written. The input one is null after a failed
        /// read of a non-empty file, and both are null outside a table transfer.
        /// </summary>
        private DataSet m_dataSetWejsciowy;
        private DataSet m_dataSetWyjsciowy;
        
        /// <summary>
        /// A file name is prefix + table name + direction code + extension, e.g.
        /// TRA_Zamowienia_out.xml for a transactional table.
        /// </summary>
        private readonly string ROZSZERZENIE = ".xml";
        private readonly string KODPLIKUWEJSCIOWEGO = "_in";
        private readonly string KODPLIKUWYJSCIOWEGO = "_out";
        private readonly string PREFIKSTABELISLOWNIKOWEJ = "SLO_";
        private readonly string PREFIKSTABELITRANSAKCYJNEJ = "TRA_";

        public PolaczeniePlikowe(KonfiguracjaSerwera konfiguracja)
        {
            m_konfiguracja = konfiguracja;
        }

        /// <summary>
        /// Określa czy połączenie włączone jest do wysyłania czy do odbierania danych.
        /// </summary>
        public BelleLor.EnumKierunekPrzesylania KierunekPrzesylania
        {
            // Must be set before RozpoczetoPrzesylanieTabeli, which reads it to choose which of
            // the table's two files is read and which is written.
            get
            {
                return m_kierunekPrzesylania;
            }
            set
            {
                m_kierunekPrzesylania = value;
            }
        }

        /// <summary>
        /// Metoda zwraca strukturę bazy danych.
        /// </summary>
        /// <returns>Metoda zwraca strukturę bazy danych.</returns>
        public Dictionary<string, Tabela> OdczytajStruktureBazy()
        {
            // The structure is rebuilt from scratch on each call, replacing what Zapisz and
            // SprawdzZgodnoscBaz see.
            m_strukturaBazy = new Dictionary<string, Tabela>();

            string[] listaPlikow = null;
            // The missing directory is created so that GetFiles below returns an empty array
            // instead of throwing DirectoryNotFoundException, which yields an empty structure.
            if (!Directory.Exists(mPodajKatalogLokalizacji()))
            {
                Directory.CreateDirectory(mPodajKatalogLokalizacji());   
            }
            listaPlikow = Directory.GetFiles(mPodajKatalogLokalizacji(), "*" + ROZSZERZENIE);
            
            DataSet ds;
            string nazwaTabeli;
            Tabela nowaTabela;
            KolumnaTabeli nowaKolumna;
            foreach (string plik in listaPlikow)
            {
                // Any failure for one file, such as unreadable XML or a DataSet with no table, is
                // swallowed and only that file is skipped.
                try
                {
                    ds = new DataSet();
                    // ReadSchema takes column types from the inline schema written with
                    // WriteSchema, so types are known even when a file holds no rows.
                    ds.ReadXml(plik, XmlReadMode.ReadSchema);
                    nazwaTabeli = mPodajNazweTabeli(plik);
                    // The _in and _out files of a table map to the same name, so whichever
                    // GetFiles lists first defines the columns and the other is skipped.
                    if (!m_strukturaBazy.ContainsKey(nazwaTabeli))
                    {
                        nowaTabela = new Tabela();
                        nowaTabela.Nazwa = nazwaTabeli;
                        // The entry is added before its columns are read, so a file whose DataSet
                        // has no table still registers the name with no columns when Tables[0]
                        // throws.
                        m_strukturaBazy.Add(nowaTabela.Nazwa, nowaTabela);
                        
                        foreach (DataColumn kolumna in ds.Tables[0].Columns)
                        {
                            nowaKolumna = new KolumnaTabeli();
                            nowaKolumna.NazwaTabeli = nowaTabela.Nazwa;
                            nowaKolumna.Nazwa = kolumna.ColumnName;
                            nowaKolumna.Typ = kolumna.DataType.Name;
                            nowaKolumna.Numer = kolumna.Ordinal;
                            nowaTabela.DodajKolumne(nowaKolumna);
                        }
                    }
                }
                catch { }
            }
            return m_strukturaBazy;
        }

        public List<TabelaDoSynchronizacji> PodajKolejnoscTabel(Dictionary<string, TabelaDoSynchronizacji> tabele, Dictionary<string, Tabela> strukturaBazy)
        {
            // Always throws; table order must come from another connection.
            throw new Exception(Napisy.Napis("Połączenie plikowe nigdy nie określa kolejności tabel"));
        }

        public Dictionary<string, TabelaDoSynchronizacji> PodajTabeleDoSynchronizacji(EnumRodzajTabeli rodzajTabeli)
        {
            // Always throws; the list of tables must come from another connection.
            throw new Exception(Napisy.Napis("Połączenie plikowe nigdy nie określa tabel do synchronizacji"));
        }

        /// <summary>
        /// Metoda zwraca liczbę tabel w pliku wejściowym.
        /// </summary>
        /// <param name="tabela"></param>
        /// <param name="typStanowiska"></param>
        /// <param name="nrStanowiska"></param>
        /// <returns>Liczba tabel w pliku wejściowym.</returns>
        public int PodajIloscRekordowDoSynchronizacji(BelleLor.TabelaDoSynchronizacji tabela, EnumTypStanowiska typStanowiska, int nrStanowiska)
        {
            // The count comes from the input DataSet set up by RozpoczetoPrzesylanieTabeli; when
            // that DataSet is null, after a failed read or outside a transfer, this line throws
            // NullReferenceException.
            return m_dataSetWejsciowy.Tables.Count;
        }

        /// <summary>
        /// Metoda pobiera rekordy do synchronizacji dla danej tabeli.
        /// </summary>
        /// <param name="tabela"></param>
        /// <param name="typStanowiska">Typ stanowiska docelowego.</param>
        /// <param name="nrStanowiska">Numer stanowiska docelowego.</param>
        /// <param name="p_iTop"></param>
        /// <returns>Rekordy do synchronizacji.</returns>
        public List<DataRow> PodajRekordyDoSynchronizacji
            (BelleLor.TabelaDoSynchronizacji tabela, EnumTypStanowiska typStanowiska, int nrStanowiska, int p_iTop)
        {
            // The list holds the live rows of the input DataSet, not copies.
            List<DataRow> dane = new List<DataRow>();
            // An empty list is returned when no input was loaded or the file held no table.
            if (m_dataSetWejsciowy != null && m_dataSetWejsciowy.Tables.Count > 0)
            {
                foreach (DataRow rekord in m_dataSetWejsciowy.Tables[0].Rows)
                {
                    
                    // Only rows with no status or status Brak (new) are returned. Each row must also be
                    // addressed to the given target station and come from this connection's own
                    // station.
                    if (Convert.IsDBNull(rekord[Stale.KOMUNIKACJASTATUS]) || Convert.ToInt32(rekord[Stale.KOMUNIKACJASTATUS]) == ((int)EnumStatusWysylki.Brak))
                    {
                        // Rows that pass the status check must hold values in the station columns,
                        // since Convert.ToInt32 of DBNull throws InvalidCastException.
                        if (Convert.ToInt32(rekord[Stale.KOMUNIKACJADOCELOWYTYPSTANOWISKA]) == (int)typStanowiska &&
                            Convert.ToInt32(rekord[Stale.KOMUNIKACJADOCELOWYNRSTANOWISKA]) == nrStanowiska &&
                            Convert.ToInt32(rekord[Stale.KOMUNIKACJAZRODLOWYTYPSTANOWISKA]) == (int)m_konfiguracja.TypStanowiska &&
                            Convert.ToInt32(rekord[Stale.KOMUNIKACJAZRODLOWYNRSTANOWISKA]) == m_konfiguracja.NrStanowiska)
                        {
                            dane.Add(rekord);
                        }
                    }
                }
            }
            return dane;
        }

        /// <summary>
        /// Metoda pobiera rekordy do synchronizacji z odroczonym statusem dla danej tabeli.
        /// </summary>
        /// <param name="tabela"></param>
        /// <param name="typStanowiska">Typ stanowiska źródłowego.</param>
        /// <param name="nrStanowiska">Numer stanowiska źródłowego.</param>
        /// <returns>Rekordy z odroczonym statusem.</returns>
        public List<DataRow> PodajRekordyDoSynchronizacjiOdroczonyStatus(TabelaDoSynchronizacji tabela, EnumTypStanowiska typStanowiska, int nrStanowiska)
        {
            // Mirrors PodajRekordyDoSynchronizacji with the roles swapped: the row must come from
            // the given station and be addressed to this connection's station, and only rows
            // flagged as deferred count, whatever their status.
            List<DataRow> dane = new List<DataRow>();
            if (m_dataSetWejsciowy != null && m_dataSetWejsciowy.Tables.Count > 0)
            {
                foreach (DataRow rekord in m_dataSetWejsciowy.Tables[0].Rows)
                {
                    // A DBNull flag counts as not deferred.
                    if (!Convert.IsDBNull(rekord[Stale.KOMUNIKACJACZYSTATUSODROCZONY]) && Convert.ToBoolean(rekord[Stale.KOMUNIKACJACZYSTATUSODROCZONY]))
                    {
                        if (Convert.ToInt32(rekord[Stale.KOMUNIKACJAZRODLOWYTYPSTANOWISKA]) == (int)typStanowiska &&
                            Convert.ToInt32(rekord[Stale.KOMUNIKACJAZRODLOWYNRSTANOWISKA]) == nrStanowiska &&
                            Convert.ToInt32(rekord[Stale.KOMUNIKACJADOCELOWYTYPSTANOWISKA]) == (int)m_konfiguracja.TypStanowiska &&
                            Convert.ToInt32(rekord[Stale.KOMUNIKACJADOCELOWYNRSTANOWISKA]) == m_konfiguracja.NrStanowiska)
                        {
                            dane.Add(rekord);
                        }
                        
                    }
                }
            }
            return dane;
        }

        
        /// <summary>
        /// Metoda zapisuje rekord.
        /// </summary>
        /// <param name="tabela">Tabela do synchronizacji.</param>
        /// <param name="wiersz">Obiekt rekordu do zapisu</param>
        /// <param name="typStanowiska">Typ stanowiska źródłowego.</param>
        /// <param name="nrStanowiska">Numer stanowiska źródłowego.</param>
        /// <param name="bladZapisuRekordu"></param>
        /// <returns>Status wysyłki.</returns>
        public EnumStatusWysylki Zapisz(TabelaDoSynchronizacji tabela, DataRow wiersz, EnumTypStanowiska typStanowiska, int nrStanowiska, ref string bladZapisuRekordu)
        {
            // The output table is created on first use as a clone of the incoming row's table, so
            // its columns follow the first row written.
            if (m_dataSetWyjsciowy.Tables.Count == 0)
            {
                m_dataSetWyjsciowy.Tables.Add(wiersz.Table.Clone());
            }
            // The stamps go into the caller's row itself before it is copied, so the caller sees
            // the changed station columns afterwards. The destination is this connection's station
            // and the source is the caller's, and a Centrala station is stored with number 0, so
            // Centrala numbered 3 is written as 0.
            wiersz[Stale.KOMUNIKACJADOCELOWYTYPSTANOWISKA] = (int)m_konfiguracja.TypStanowiska;
            wiersz[Stale.KOMUNIKACJADOCELOWYNRSTANOWISKA] = (m_konfiguracja.TypStanowiska == EnumTypStanowiska.Centrala) ?
                0 : m_konfiguracja.NrStanowiska;
            wiersz[Stale.KOMUNIKACJAZRODLOWYTYPSTANOWISKA] = (int)typStanowiska;
            wiersz[Stale.KOMUNIKACJAZRODLOWYNRSTANOWISKA] = (typStanowiska == EnumTypStanowiska.Centrala) ? 0 : nrStanowiska;

            // ImportRow adds a copy, so later edits to wiersz do not reach the output table.
            m_dataSetWyjsciowy.Tables[0].ImportRow(wiersz);


            // For two-way tables, the first output row with the same primary key that goes the
            // other way (from this connection's station back to the caller's) is removed.
            if (tabela.TAM_CzyWysylkaDwukierunkowa && m_dataSetWyjsciowy != null && m_dataSetWyjsciowy.Tables.Count > 0 &&
                m_dataSetWyjsciowy.Tables[0].Rows.Count > 0 && m_strukturaBazy.ContainsKey(tabela.TAM_TabelaNazwa))
            {
                // OdczytajStruktureBazy must have run first, because the primary key name comes
                // from m_strukturaBazy; the key column must also convert to Int64.
                string klucz = m_strukturaBazy[tabela.TAM_TabelaNazwa].PK;
                long val = Convert.ToInt64(wiersz[klucz]);
                // Only the first matching row is removed, and AcceptChanges then commits the table
                // and marks its remaining rows unchanged.
                for (int i = 0; i < m_dataSetWyjsciowy.Tables[0].Rows.Count; i++)
                {
                    DataRow wierszWyjsciowy = m_dataSetWyjsciowy.Tables[0].Rows[i];
                    if (Convert.ToInt64(wierszWyjsciowy[klucz]) == val && 
                        Convert.ToInt32(wierszWyjsciowy[Stale.KOMUNIKACJADOCELOWYTYPSTANOWISKA]) == (int)typStanowiska &&
                        Convert.ToInt32(wierszWyjsciowy[Stale.KOMUNIKACJADOCELOWYNRSTANOWISKA]) == nrStanowiska &&
                        Convert.ToInt32(wierszWyjsciowy[Stale.KOMUNIKACJAZRODLOWYTYPSTANOWISKA]) == (int)m_konfiguracja.TypStanowiska &&
                        Convert.ToInt32(wierszWyjsciowy[Stale.KOMUNIKACJAZRODLOWYNRSTANOWISKA]) == m_konfiguracja.NrStanowiska)
                    {
                        m_dataSetWyjsciowy.Tables[0].Rows.RemoveAt(i);
                        m_dataSetWyjsciowy.AcceptChanges();
                        break;
                    }
                }

            }
            // Every path returns ZapisanoStatusOdroczony; nothing here tells whether the row
            // arrives.
            return EnumStatusWysylki.ZapisanoStatusOdroczony;
        }

        /// <summary>
        /// Metoda zapisuje status wysyłki rekordu.
        /// </summary>
        /// <param name="tabela">Tabela do synchronizacji.</param>
        /// <param name="wiersz">Obiekt rekordu do modyfikacji statusu</param>
        /// <param name="serwer"></param>
        /// <param name="status">Status wysyłki.</param>
        /// <param name="bladZapisuRekordu">Opis błędu.</param>
        /// <param name="bladZapisuStatusu"></param>
        /// <returns>Status wysyłki.</returns>
        public EnumStatusWysylki UstawStatus(TabelaDoSynchronizacji tabela, DataRow wiersz, IPolaczenieDoBazy serwer, EnumStatusWysylki status, string bladZapisuRekordu, ref string bladZapisuStatusu)
        {
            // A row already flagged as deferred is reported as Zapisano and not written again, so
            // a status is queued only once per row.
            if (!Convert.IsDBNull(wiersz[Stale.KOMUNIKACJACZYSTATUSODROCZONY]) && Convert.ToBoolean(wiersz[Stale.KOMUNIKACJACZYSTATUSODROCZONY]))
            {
                return EnumStatusWysylki.Zapisano;
            }
            
            // The fields are set on the caller's row before it is copied into the output. The
            // destination is the station of serwer and the source is this connection, the reverse
            // of the stamping in Zapisz, and Centrala numbers are again stored as 0.
            wiersz[Stale.KOMUNIKACJABLAD] = bladZapisuRekordu;
            wiersz[Stale.KOMUNIKACJACZYSTATUSODROCZONY] = true;
            wiersz[Stale.KOMUNIKACJASTATUS] = (int)status;
            wiersz[Stale.KOMUNIKACJADOCELOWYTYPSTANOWISKA] = (int)serwer.Konfiguracja.TypStanowiska;
            wiersz[Stale.KOMUNIKACJADOCELOWYNRSTANOWISKA] = (serwer.Konfiguracja.TypStanowiska == EnumTypStanowiska.Centrala) ?
                0 : serwer.Konfiguracja.NrStanowiska;
            wiersz[Stale.KOMUNIKACJAZRODLOWYTYPSTANOWISKA] = (int)m_konfiguracja.TypStanowiska;
            wiersz[Stale.KOMUNIKACJAZRODLOWYNRSTANOWISKA] = (m_konfiguracja.TypStanowiska == EnumTypStanowiska.Centrala) ?
                0 : m_konfiguracja.NrStanowiska;

            // The output table is created on first use as in Zapisz, so whichever of the two
            // methods writes first fixes the output columns.
            if (m_dataSetWyjsciowy.Tables.Count == 0)
            {
                m_dataSetWyjsciowy.Tables.Add(wiersz.Table.Clone());
            }
            m_dataSetWyjsciowy.Tables[0].ImportRow(wiersz);
            // The flagged copy is the kind of row PodajRekordyDoSynchronizacjiOdroczonyStatus
            // selects when such a file is read as input, given matching station numbers.
            return EnumStatusWysylki.ZapisanoStatusOdroczony;
        }

        /// <summary>
        /// Metoda sprawdza zgodność struktur baz danych pomiędzy aktualnymi danymi a konfiguracją.
        /// </summary>
        /// <param name="tabele">Istniejąca konfiguracja.</param>
        /// <param name="strukturaWzorcowa">Struktura do wykrywania różnic.</param>
        /// <returns>Lista wykrytych niezgodności.</returns>
        public List<string> SprawdzZgodnoscBaz(Dictionary<string, TabelaDoSynchronizacji> tabele, Dictionary<string, Tabela> strukturaWzorcowa)
        {
            // An empty list means no mismatch was found. Configured tables that are in the
            // reference but missing from the local structure are skipped without an error.
            List<string> bledy = new List<string>();
            foreach (string tabela in tabele.Keys)
            {
                if (!strukturaWzorcowa.ContainsKey(tabela))
                {
                    bledy.Add(string.Format(Napisy.Napis("Baza wzorcowa nie zawiera tabeli {0}"), tabela));
                }
                else if (m_strukturaBazy.ContainsKey(tabela))
                { 
                    // Local columns are checked against the reference, skipping the communication
                    // columns and STATUS.
                    foreach (KolumnaTabeli kolumna in m_strukturaBazy[tabela].Kolumny.Values)
                    {
                        if (kolumna.Nazwa != Stale.KOMUNIKACJABLAD && kolumna.Nazwa != Stale.KOMUNIKACJACZYSTATUSODROCZONY &&
                            kolumna.Nazwa != Stale.KOMUNIKACJASTATUS && kolumna.Nazwa != Stale.KOMUNIKACJAZRODLOWYTYPSTANOWISKA &&
                            kolumna.Nazwa != Stale.KOMUNIKACJAZRODLOWYNRSTANOWISKA && kolumna.Nazwa != Stale.KOMUNIKACJADOCELOWYTYPSTANOWISKA &&
                            kolumna.Nazwa != Stale.KOMUNIKACJADOCELOWYNRSTANOWISKA && kolumna.Nazwa != Stale.STATUS)
                        {
                            // Types are compared by mCzyTypyZgodne, so a local Decimal matches a
                            // reference decimal after lowercasing, while Double against float does
                            // not.
                            if (!strukturaWzorcowa[tabela].Kolumny.ContainsKey(kolumna.Nazwa))
                            {
                                bledy.Add(string.Format(Napisy.Napis("Struktura tabeli {0} w obu bazach jest różna - kolumna {1}"), tabela, kolumna.Nazwa));
                            }
                            else if (!mCzyTypyZgodne(kolumna.Typ, strukturaWzorcowa[tabela].Kolumny[kolumna.Nazwa].Typ))
                            {
                                bledy.Add(string.Format(Napisy.Napis("Struktura tabeli {0} w obu bazach jest różna - typ kolumny {1}"), tabela, kolumna.Nazwa));
                            }
                        }
                    }

                    // The reverse pass has no exclusion list, so any reference column missing
                    // locally is reported, including a communication column.
                    foreach (KolumnaTabeli kolumna in strukturaWzorcowa[tabela].Kolumny.Values)
                    {
                        if (!m_strukturaBazy[tabela].Kolumny.ContainsKey(kolumna.Nazwa))
                        {
                            bledy.Add(string.Format(Napisy.Napis("Struktura tabeli {0} w obu bazach jest różna - kolumna {1}"), tabela, kolumna.Nazwa));
                        }
                    }
                }
            }
            return bledy;
        }

        public Dictionary<string, Tabela> StrukturaBazy
        {
            get
            {
                return m_strukturaBazy;
            }
        }

        public KonfiguracjaSerwera Konfiguracja
        {
            get
            {
                return m_konfiguracja;
            }
        }

        public void ZapiszDoLogu(EnumKomunikacjaTypyZdarzen typZdarzenia, IPolaczenieDoBazy serwer, TabelaDoSynchronizacji tabela, DataRow wiersz, string komunikat)
        {
            // Always throws; this connection offers no logging.
            throw new Exception(Napisy.Napis("Połączenie plikowe nigdy nie zapisuje do logu"));
        }
        #region Komunikacja
        public void RozpoczetoPrzesylanieTabeli(TabelaDoSynchronizacji tabela)
        {
            // Each table has two names, the _in file and the _out file in the station directory,
            // and the prefix depends on whether the table is a dictionary table.
            string plikTarget = Path.Combine(mPodajKatalogLokalizacji(), ((tabela.TAM_CzyTabelaSlownikowa) ? PREFIKSTABELISLOWNIKOWEJ : PREFIKSTABELITRANSAKCYJNEJ) +
                                             tabela.TAM_TabelaNazwa + KODPLIKUWEJSCIOWEGO + ROZSZERZENIE);
            string plikSource = Path.Combine(mPodajKatalogLokalizacji(), ((tabela.TAM_CzyTabelaSlownikowa) ? PREFIKSTABELISLOWNIKOWEJ : PREFIKSTABELITRANSAKCYJNEJ) +
                                             tabela.TAM_TabelaNazwa + KODPLIKUWYJSCIOWEGO + ROZSZERZENIE);
            // When sending, data is read from _out and written to _in; when receiving, it is read
            // from _in and written to _out. For example, sending the dictionary table Kraje reads
            // SLO_Kraje_out.xml and writes SLO_Kraje_in.xml.
            if (m_kierunekPrzesylania == EnumKierunekPrzesylania.Wysylaj)
            {
                m_plikWejsciowy = plikSource;
                m_plikWyjsciowy = plikTarget;
            }
            else
            {
                m_plikWejsciowy = plikTarget; //CHODZI O TO, ZE WYSYLAC I ODBIERAC SA 2 OSOBNE PLIKI
                m_plikWyjsciowy = plikSource;
            }

            // The output file is deleted first so that each transfer starts a new output file
            // instead of extending an old one.
            if (File.Exists(m_plikWyjsciowy))
            {
                File.Delete(m_plikWyjsciowy);
            }
            // The streams stay open until ZakonczonoPrzesylanieTabeli, which must be called to
            // write the data and release the streams.
            m_filestreamWejsciowy = Narzedzia.Plik.Otworz(m_plikWejsciowy);
            m_filestreamWyjsciowy = Narzedzia.Plik.Otworz(m_plikWyjsciowy);
            
			try
            {
                // Both files were opened before reading; an empty file leaves a fresh empty
                // DataSet with no tables, so later code must check Tables.Count rather than null.
                // A file with content that cannot be read (corrupt or partly written) is kept for
                // a later pass and the error ends this one.
                m_dataSetWejsciowy = new DataSet();
                m_dataSetWejsciowy.ReadXml(m_filestreamWejsciowy, XmlReadMode.ReadSchema);
            }
            catch
            {
                if (m_filestreamWejsciowy.Length > 0)
                {
                    m_dataSetWejsciowy = null;
                    throw;
                }
            }

            try
            {
                // Any error while reading the output is swallowed and the DataSet created just
                // before the read stays in place, so Zapisz and UstawStatus can add their table.
                m_dataSetWyjsciowy = new DataSet();
                m_dataSetWyjsciowy.ReadXml(m_filestreamWyjsciowy, XmlReadMode.ReadSchema);
            }
            catch { }
        }

        public void ZakonczonoPrzesylanieTabeli(TabelaDoSynchronizacji tabela)
        {
            // Each DataSet is written back with its schema through the stream it was read from, so
            // OdczytajStruktureBazy can later recover column types from the file.
            if (m_dataSetWejsciowy != null)
            {
                m_dataSetWejsciowy.WriteXml(m_filestreamWejsciowy, XmlWriteMode.WriteSchema);
            }
            if (m_dataSetWyjsciowy != null)
            {
                m_dataSetWyjsciowy.WriteXml(m_filestreamWyjsciowy, XmlWriteMode.WriteSchema);
            }
            // The streams are closed before the deletes below so that this connection no longer
            // holds handles on the files.
            if (m_filestreamWejsciowy != null)
            {
                m_filestreamWejsciowy.Close();
                m_filestreamWejsciowy.Dispose();
                m_filestreamWejsciowy = null;
            }
            if (m_filestreamWyjsciowy != null)
            {
                m_filestreamWyjsciowy.Close();
                m_filestreamWyjsciowy.Dispose();
                m_filestreamWyjsciowy = null;
            }
            // The input file is removed once its records have been processed, so the same packet
            // is not read twice; a file that could not be read is kept.
            if (m_dataSetWejsciowy != null && File.Exists(m_plikWejsciowy))
            {
                File.Delete(m_plikWejsciowy);
            }
            // An output with no rows is removed, so a transfer that queued nothing leaves no
            // output file.
            if (m_dataSetWyjsciowy == null || m_dataSetWyjsciowy.Tables.Count == 0 || m_dataSetWyjsciowy.Tables[0].Rows.Count == 0)
            {
                if (File.Exists(m_plikWyjsciowy))
                {
                    File.Delete(m_plikWyjsciowy);
                }
            }
            // Clearing the paths and DataSets ends the transfer, and the PodajRekordy methods then
            // return empty lists.
            m_plikWejsciowy = null;
            m_plikWyjsciowy = null;

            m_dataSetWejsciowy = null;
            m_dataSetWyjsciowy = null;
        }
        #endregion

        private string mPodajKatalogLokalizacji()
        {
            // Only Lokal and StanowiskoSprzedazy get a subdirectory; for example, Lokal 7 gives
            // LOK_0007. For any other type the name stays empty and Path.Combine returns the
            // exchange directory itself.
            string katalogSource = "";
            switch (m_konfiguracja.TypStanowiska)
            {
                case EnumTypStanowiska.Lokal:
                    katalogSource = string.Format("LOK_{0:0000}", m_konfiguracja.NrStanowiska);
                    break;

                case EnumTypStanowiska.StanowiskoSprzedazy:
                    katalogSource = string.Format("STA_{0:0000}", m_konfiguracja.NrStanowiska);
                    break;
            }
            return Path.Combine(m_konfiguracja.KatalogWymiany, katalogSource);
        }

        private string mPodajNazweTabeli(string plik)
        {
            // Strips the "_in.xml" suffix and a four-character prefix. SLO_ and TRA_ have the same
            // length, so one Substring covers both, e.g. "SLO_Kraje_in.xml" gives "Kraje"; an
            // "_out.xml" suffix is stripped the same way.
            return Path.GetFileName(plik).Replace(KODPLIKUWEJSCIOWEGO + ROZSZERZENIE, "").Replace(KODPLIKUWYJSCIOWEGO + ROZSZERZENIE, "").Substring(PREFIKSTABELISLOWNIKOWEJ.Length);
        }

        private bool mCzyTypyZgodne(string typ, string typSQL)
        {
            // The comparison ignores case. Any "char" SQL type matches string, and other pairs
            // must match exactly or be one of the listed mappings. The type names come from
            // Type.Name, e.g. "Int32" or "String"; the SQL names from type_name, e.g. "int".
            typ = typ.ToLower();
            typSQL = typSQL.ToLower();
            if (typ == "string" &&
                typSQL.Contains("char"))
                return true;
            if (typ == typSQL)
                return true;
            if (typ == "byte" && typSQL == "tinyint")
                return true;
            if (typ == "int16" && typSQL == "smallint")
                return true;
            if (typ == "int32" && typSQL == "int")
                return true;
            if (typ == "int64" && typSQL == "bigint")
                return true;
            if (typ == "boolean" && typSQL == "bit")
                return true;

            // Any other pair, such as datetime against datetime2 or decimal against numeric, is
            // reported as a mismatch.
            return false;
        }

        public override string ToString()
        {
            // This gives "PLIK <name>: <directory>", or "PLIK: <directory>" when the configuration
            // has no name.
            return string.Format("PLIK{0}: {1}", (string.IsNullOrEmpty(m_konfiguracja.Nazwa)) ? "" : " " + m_konfiguracja.Nazwa, m_konfiguracja.KatalogWymiany);
        }
    }
}
