/*
 * Runs one synchronisation between a local and a remote database connection. Uruchom opens both
 * connections and reads both schemas, then transfers the dictionary tables and after them the
 * transactional tables. When the remote configuration asks for it, each group is preceded by a
 * schema compatibility check that aborts the run. Four virtual methods, which a subclass
 * overrides, decide which connection is the source and which the target for each group. For each
 * table, mPrzeslijTabele first settles rows with a deferred status, then sends pending rows in two
 * passes. The scheduling state (an immediate-run flag and the next due time) is read by
 * CzyUruchomic and reset after every run, whether it failed or not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Narzedzia;
using TorroVex;

namespace BelleLor
{
  public class ZadanieWysylkaDanych
  {
    private global::Narzedzia.Log m_log = new global::Narzedzia.Log(Stale.NAZWALOGU);

    /// <summary>
    /// These connections are created anew by mPrzedUruchom on each run and stay null until then,
    /// which is why the schedule setter and the error handlers check m_serwerLokalny for null.
    /// </summary>
    protected IPolaczenieDoBazy m_serwerLokalny;
    protected IPolaczenieDoBazy m_serwerZdalny;
    private KonfiguracjaSerwera m_konfiguracjaSerwerLokalny;
    private KonfiguracjaSerwera m_konfiguracjaSerwerZdalny;

    private bool m_uruchomNatychmiast;
    /// <summary>
    /// Starts at MaxValue, so CzyUruchomic stays false until a time is assigned or
    /// UruchomNatychmiast is raised.
    /// </summary>
    private DateTime m_czasNastepnegoUruchomienia = DateTime.MaxValue;
    /// <summary>
    /// When false, only the table set chosen in mSynchronizujTabeleTransakcyjna is sent among the
    /// transactional tables.
    /// </summary>
    private bool m_bCzySiecLokali;

    public KonfiguracjaSerwera SerwerLokalny
    {
      get { return m_konfiguracjaSerwerLokalny; }
      set { m_konfiguracjaSerwerLokalny = value; }
    }

    public KonfiguracjaSerwera SerwerZdalny
    {
      get { return m_konfiguracjaSerwerZdalny; }
      set { m_konfiguracjaSerwerZdalny = value; }
    }

    public bool UruchomNatychmiast
    {
      get { return m_uruchomNatychmiast; }
      set { m_uruchomNatychmiast = value; }
    }

    public bool CzySiecLokali
    {
      get { return m_bCzySiecLokali; }
      set { m_bCzySiecLokali = value; }
    }

    public DateTime CzasNastepnegoUruchomienia
    {
      get { return m_czasNastepnegoUruchomienia; }
      set
      {
        // Besides storing the time, the setter writes it to the debug and info logs and, once a
        // local connection exists, to the local database log; the field initializer bypasses all
        // of this.
        m_czasNastepnegoUruchomienia = value;
        String sInfo =
          String.Format(Napisy.Napis("Termin następnej komunikacji ustalono na {0} {1}"), m_czasNastepnegoUruchomienia.ToShortDateString(),
                        m_czasNastepnegoUruchomienia.ToShortTimeString());

        m_log.Debuggowanie(sInfo);
        m_log.Informacja(sInfo);

        if (m_serwerLokalny != null)
        {
          m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaUstawienieHarmonogramu, null, null, null, sInfo);
        }
      }
    }


    public ZadanieWysylkaDanych(KonfiguracjaSerwera p_konfiguracjaSerwerLokalny, KonfiguracjaSerwera p_konfiguracjaSerwerZdalny)
    {
      m_konfiguracjaSerwerLokalny = p_konfiguracjaSerwerLokalny;
      m_konfiguracjaSerwerZdalny = p_konfiguracjaSerwerZdalny;
    }

    public bool CzyUruchomic()
    {
      // The task is due when forced, or when the clock has reached the scheduled time; for
      // example, a task scheduled for 14:00 with the clock at 14:00 gives true.
      return m_uruchomNatychmiast || m_czasNastepnegoUruchomienia <= Zegar.PodajAktualnyCzas();
    }

    public void Uruchom()
    {
      // Exceptions from preparation and from the run are caught and logged rather than propagated.
      // Schema mismatches get log code 100, and anything else gets code 1.
      try
      {
        mPrzedUruchom();
        mUruchom();
      }
      catch (BladStrukturyException ex)
      {
        m_log.BladKrytyczny(100, ex);
        m_log.Debuggowanie(100, ex);


        // m_serwerLokalny is still null when no local connection has ever been created, and the
        // database log entry is skipped then.
        if (m_serwerLokalny != null)
        {
          m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaBlad, null, null, null, ex.Message);
        }
      }
      catch (Exception ex)
      {
        m_log.BladKrytyczny(1, ex);
        m_log.Debuggowanie(1, ex);

        if (m_serwerLokalny != null)
        {
          m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaBlad, null, null, null, ex.Message);
        }
      }
      finally
      {
        // This runs after a failure too, so a failed run still clears the immediate flag and is
        // rescheduled rather than retried at once.
        mPoUruchom();
      }
    }

    protected virtual void mPrzedUruchom()
    {
      // The local connection is created first, so it is available for error logging even if
      // creating the remote one fails.
      m_serwerLokalny = FactoryPolaczenie.UtworzPolaczenie(m_konfiguracjaSerwerLokalny);
      m_serwerZdalny = FactoryPolaczenie.UtworzPolaczenie(m_konfiguracjaSerwerZdalny);
    }

    protected virtual void mUruchom()
    {

      Dictionary<string, Tabela> strukturaBazaLokalna = null;
      Dictionary<string, Tabela> strukturaBazaZdalna = null;
      string sInfo = String.Format(Napisy.Napis("Rozpoczynam komunikację pomiędzy serwerami {0} i {1}"), m_serwerLokalny, m_serwerZdalny);

      m_log.Start(sInfo);

      m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaRozpoczecie, m_serwerZdalny, null, null, sInfo);

      mOdczytajStruktureBaz(out strukturaBazaLokalna, out strukturaBazaZdalna);



      Dictionary<string, TabelaDoSynchronizacji> tabeleSlownikowe = mPodajTabeleSlownikowe();

      // This check covers only the dictionary tables. A mismatch throws BladStrukturyException,
      // which Uruchom logs with code 100, and nothing has been transferred yet at that point.
      if (m_konfiguracjaSerwerZdalny.SprawdzajZgodnoscBaz)
      {
        List<string> listaOstrzezenZgodnosciBaz = mSprawdzZgodnoscBaz(tabeleSlownikowe, strukturaBazaLokalna, strukturaBazaZdalna);

        if (listaOstrzezenZgodnosciBaz != null && listaOstrzezenZgodnosciBaz.Count > 0)
        {
          m_log.Debuggowanie("Wykryto różnice w strukturach baz");
          for (int i = 0; i < listaOstrzezenZgodnosciBaz.Count; i++)
          {
            m_log.Debuggowanie(listaOstrzezenZgodnosciBaz[i]);
          }
          throw new BladStrukturyException(Napisy.Napis("Wykryto niezgodności w strukturach baz. Synchronizacja tabel słownikowych nie jest możliwa."));
        }
      }

      // The local connection sets the order from its own schema, and the tables are then
      // synchronised one at a time in that order.
      List<TabelaDoSynchronizacji> tabeleSlownikoweSortowane = mPodajKolejnoscTabel(tabeleSlownikowe);

      List<string> kolejnoscTabeli = new List<string>();

      foreach (TabelaDoSynchronizacji tabela in tabeleSlownikoweSortowane)
      {
        kolejnoscTabeli.Add(tabela.TAM_TabelaNazwa);
      }

      int iKolejnoscTabeli = 0;

      foreach (TabelaDoSynchronizacji tabela in tabeleSlownikoweSortowane)
      {
        mSynchronizujTabeleSlownikowa(tabela);


        iKolejnoscTabeli++;
      }

      Dictionary<string, TabelaDoSynchronizacji> tabeleTransakcyjne = mPodajTabeleTransakcyjne();

      // A mismatch found here stops the run after all dictionary tables have already been
      // transferred.
      if (m_konfiguracjaSerwerZdalny.SprawdzajZgodnoscBaz)
      {
        List<string> listaOstrzezenZgodnosciBaz = mSprawdzZgodnoscBaz(tabeleTransakcyjne, strukturaBazaLokalna, strukturaBazaZdalna);

        if (listaOstrzezenZgodnosciBaz != null && listaOstrzezenZgodnosciBaz.Count > 0)
        {
          m_log.Debuggowanie("Wykryto różnice w strukturach baz");
          for (int i = 0; i < listaOstrzezenZgodnosciBaz.Count; i++)
          {
            m_log.Debuggowanie(listaOstrzezenZgodnosciBaz[i]);
          }
          throw new BladStrukturyException(Napisy.Napis("Wykryto niezgodności w strukturach baz. Synchronizacja tabel transakcyjnych nie jest możliwa."));
        }
      }

      List<TabelaDoSynchronizacji> tabeleTransakcyjneSortowane = mPodajKolejnoscTabel(tabeleTransakcyjne);

      foreach (TabelaDoSynchronizacji tabela in tabeleTransakcyjneSortowane)
      {
        mSynchronizujTabeleTransakcyjna(tabela);
      }

      // Reached only when every table succeeded. On an exception the completion event is not
      // written, and Uruchom logs WysylkaBlad instead.
      sInfo = String.Format(Napisy.Napis("Komunikacja pomiędzy serwerami {0} i {1} zakończona"), m_serwerLokalny, m_serwerZdalny);

      m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaZakonczona, m_serwerZdalny, null, null, sInfo);
      m_log.Stop(sInfo);
    }

    protected virtual void mPoUruchom()
    {
      UruchomNatychmiast = false;
      // The next time comes from the remote configuration's hour and frequency; assigning it
      // through the property also logs it.
      CzasNastepnegoUruchomienia = Zegar.PodajCzasNastepnejKomunikacji(m_konfiguracjaSerwerZdalny.GodzinaKomunikacji, m_konfiguracjaSerwerZdalny.CzestotliwoscKomunikacji);
    }

    /// <summary>
    /// Pobieranie struktur baz danych
    /// </summary>
    private void mOdczytajStruktureBaz(out Dictionary<string, Tabela> strukturaBazaLokalna, out Dictionary<string, Tabela> strukturaBazaZdalna)
    {

      m_log.Debuggowanie(Napisy.Napis("Pobieranie struktur baz rozpoczęte"));
      m_log.Informacja(Napisy.Napis("Pobieranie struktur baz rozpoczęte"));

      strukturaBazaLokalna = m_serwerLokalny.OdczytajStruktureBazy();
      strukturaBazaZdalna = m_serwerZdalny.OdczytajStruktureBazy();

      m_log.Debuggowanie(Napisy.Napis("Pobrano struktury baz"));

    }

    /// <summary>
    /// Sprawdzanie zgodności struktur baz danych pomiędzy obiema serwerami
    /// </summary>
    /// <param name="strukturaBazaLokalna">struktura bazy ZALTARENServer</param>
    /// <param name="strukturaBazaZdalna">struktura bazy ZALTARENServer</param>
    private List<String> mSprawdzZgodnoscBaz(Dictionary<string, TabelaDoSynchronizacji> tabele, Dictionary<string, Tabela> strukturaBazaLokalna, Dictionary<string, Tabela> strukturaBazaZdalna)
    {

      List<String> listaOstrzezenZgodnosciBaz = null;

      m_log.Debuggowanie(Napisy.Napis("Sprawdzanie zgodności struktur obu baz"));
      // The remote connection does the comparison, given the table list and the local schema. The
      // caller treats a null result and an empty list alike, as "no differences".
      listaOstrzezenZgodnosciBaz = m_serwerZdalny.SprawdzZgodnoscBaz(tabele, strukturaBazaLokalna);

      if (listaOstrzezenZgodnosciBaz != null && listaOstrzezenZgodnosciBaz.Count > 0)
      {
        m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaZnalezionoNiezgodneStrukturyBaz, null, null, null, null);
      }

      return listaOstrzezenZgodnosciBaz;
    }

    private Dictionary<string, TabelaDoSynchronizacji> mPodajTabeleSlownikowe()
    {
      Dictionary<string, TabelaDoSynchronizacji> tabeleDoSynchronizacjiSlownikowe = null;

      m_log.Debuggowanie(Napisy.Napis("Pobieranie listy tabel słownikowych do synchronizacji"));
      // Both table lists come from the local connection only; the remote one is not asked.
      tabeleDoSynchronizacjiSlownikowe = m_serwerLokalny.PodajTabeleDoSynchronizacji(EnumRodzajTabeli.Slownikowa);
      m_log.Debuggowanie(Napisy.Napis("Listę tabel słownikowych pobrano"));

      return tabeleDoSynchronizacjiSlownikowe;
    }

    private Dictionary<string, TabelaDoSynchronizacji> mPodajTabeleTransakcyjne()
    {
      Dictionary<string, TabelaDoSynchronizacji> tabeleDoSynchronizacjiTransakcyjne = null;

      m_log.Debuggowanie(Napisy.Napis("Pobieranie listy tabel transakcyjnych do synchronizacji"));
      tabeleDoSynchronizacjiTransakcyjne = m_serwerLokalny.PodajTabeleDoSynchronizacji(EnumRodzajTabeli.Transakcyjna);
      m_log.Debuggowanie(Napisy.Napis("Listę tabel transakcyjnych pobrano"));

      return tabeleDoSynchronizacjiTransakcyjne;

    }

    private List<TabelaDoSynchronizacji> mPodajKolejnoscTabel(Dictionary<string, TabelaDoSynchronizacji> tabeleDoSynchronizacji)
    {
      List<TabelaDoSynchronizacji> tabeleDoSynchronizacjiSortowane = null;
      m_log.Debuggowanie(Napisy.Napis("Porządkowanie listy tabel do synchronizacji"));
      tabeleDoSynchronizacjiSortowane = m_serwerLokalny.PodajKolejnoscTabel(tabeleDoSynchronizacji, m_serwerLokalny.StrukturaBazy);
      m_log.Debuggowanie(Napisy.Napis("Listę tabel uporządkowano"));

      return tabeleDoSynchronizacjiSortowane;
    }

    private void mSynchronizujTabeleSlownikowa(TabelaDoSynchronizacji tabela)
    {
      IPolaczenieDoBazy serwerZrodlowy = mPodajSerwerZrodlowyTabeleSlownikowe();
      IPolaczenieDoBazy serwerDocelowy = mPodajSerwerDocelowyTabeleSlownikowe();

      // Both connections get the same direction. It is Wysylaj when the local station type is
      // numerically lower than the remote one, otherwise Pobieraj; for example, local 1 and remote
      // 2 gives Wysylaj, and equal types give Pobieraj.
      serwerZrodlowy.KierunekPrzesylania = m_serwerLokalny.Konfiguracja.TypStanowiska < m_serwerZdalny.Konfiguracja.TypStanowiska ? EnumKierunekPrzesylania.Wysylaj : EnumKierunekPrzesylania.Pobieraj;
      serwerDocelowy.KierunekPrzesylania = m_serwerLokalny.Konfiguracja.TypStanowiska < m_serwerZdalny.Konfiguracja.TypStanowiska ? EnumKierunekPrzesylania.Wysylaj : EnumKierunekPrzesylania.Pobieraj;


      try
      {
        m_log.Debuggowanie(String.Format(Napisy.Napis("Rozpoczynam synchronizację tabeli słownikowej {0}"), tabela.TAM_TabelaNazwa));
        m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.TabelaRozpoczecieWysylki, null, tabela, null, null);

        // The finally block makes the matching end calls on both sides even when the transfer
        // throws, and the exception then propagates and aborts the whole run.
        serwerZrodlowy.RozpoczetoPrzesylanieTabeli(tabela);
        serwerDocelowy.RozpoczetoPrzesylanieTabeli(tabela);

        mPrzeslijTabele(serwerZrodlowy, serwerDocelowy, tabela, Napisy.Napis("Słownikowe"));
        m_log.Debuggowanie(String.Format(Napisy.Napis("Synchronizacja tabeli słownikowej {0} zakończona"), tabela.TAM_TabelaNazwa));
        m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.TabelaWysylkaZakonczona, null, tabela, null, null);

        if (tabela.TAM_CzyWysylkaDwukierunkowa) //czy wysy³aæ te¿ z drugiej strony
        {
          m_log.Debuggowanie(String.Format(Napisy.Napis("Rozpoczynam zwrotną synchronizację tabeli słownikowej {0}"), tabela.TAM_TabelaNazwa));
          m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.TabelaRozpoczecieWysylki, null, tabela, null, Napisy.Napis("Zwrotnie"));
          // The reverse pass swaps source and target but keeps the directions that were set above.
          mPrzeslijTabele(serwerDocelowy, serwerZrodlowy, tabela, Napisy.Napis("Słownikowe - zwrotnie"));
          m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.TabelaWysylkaZakonczona, null, tabela, null, Napisy.Napis("Zwrotnie"));
        }
      }
      finally
      {
        serwerZrodlowy.ZakonczonoPrzesylanieTabeli(tabela);
        serwerDocelowy.ZakonczonoPrzesylanieTabeli(tabela);
        m_log.Debuggowanie(String.Format(Napisy.Napis("Zwrotna synchronizacja tabeli słownikowej {0} zakończona"), tabela.TAM_TabelaNazwa));
      }
    }

    private void mSynchronizujTabeleTransakcyjna(TabelaDoSynchronizacji tabela)
    {
      // Outside a venue network, only tables whose names start with DS or FV, or that are listed
      // by name, are sent. Every other table returns here before any start or end hook is called.
      if (!m_bCzySiecLokali)
      {
        //wysyłka nowo wygenerownych dokumentów z serwera lokalego do serwera zdalnego,
        //gdy zdalne oddzia³y wysy³aj¹ dokumenty do partnera
        const int iPrzedrostek = 2;
        if (tabela.TAM_TabelaNazwa.Substring(0, iPrzedrostek) != "DS"
              && tabela.TAM_TabelaNazwa.Substring(0, iPrzedrostek) != "FV"
              && tabela.TAM_TabelaNazwa != "CZP_CzasPracy"
              && tabela.TAM_TabelaNazwa != "DKB_DokumentyKasowoBankowe"
              && tabela.TAM_TabelaNazwa != "KDD_KontrahenciDoDokumentow"
              && tabela.TAM_TabelaNazwa != "LOG_Log"
              && tabela.TAM_TabelaNazwa != "OUT_OperatorzyUtargi"
              && tabela.TAM_TabelaNazwa != "POR_PodzialyRachunkow")
        {
          return;
        }
      }

      IPolaczenieDoBazy serwerZrodlowy = mPodajSerwerZrodlowyTabeleTransakcyjne();
      IPolaczenieDoBazy serwerDocelowy = mPodajSerwerDocelowyTabeleTransakcyjne();

      // This is the opposite comparison to the dictionary tables: Wysylaj when the local station
      // type is greater, for example local 2 and remote 1; equal types give Pobieraj.
      serwerZrodlowy.KierunekPrzesylania = m_serwerLokalny.Konfiguracja.TypStanowiska > m_serwerZdalny.Konfiguracja.TypStanowiska ? EnumKierunekPrzesylania.Wysylaj : EnumKierunekPrzesylania.Pobieraj;
      serwerDocelowy.KierunekPrzesylania = m_serwerLokalny.Konfiguracja.TypStanowiska > m_serwerZdalny.Konfiguracja.TypStanowiska ? EnumKierunekPrzesylania.Wysylaj : EnumKierunekPrzesylania.Pobieraj;

      try
      {
        m_log.Debuggowanie(String.Format(Napisy.Napis("Rozpoczynam synchronizację tabeli transakcyjnej {0}"), tabela.TAM_TabelaNazwa));
        m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.TabelaRozpoczecieWysylki, null, tabela, null, null);


        serwerZrodlowy.RozpoczetoPrzesylanieTabeli(tabela);
        serwerDocelowy.RozpoczetoPrzesylanieTabeli(tabela);

        mPrzeslijTabele(serwerZrodlowy, serwerDocelowy, tabela, Napisy.Napis("Transakcyjne"));


        m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.TabelaWysylkaZakonczona, null, tabela, null, null);

      }
      finally
      {
        serwerZrodlowy.ZakonczonoPrzesylanieTabeli(tabela);
        serwerDocelowy.ZakonczonoPrzesylanieTabeli(tabela);
        m_log.Debuggowanie(String.Format(Napisy.Napis("Transakcyjne - zakończono przesyłanie tabeli {0}"), tabela.TAM_TabelaNazwa));


      }
    }

    /// <summary>
    /// Transfers one table in two stages. First, rows that the target reports as having a deferred
    /// status for the source station get that status recorded on the source. Then pending rows from
    /// the source are written to the target, and each outcome is recorded back on the source. Log
    /// messages are prefixed with etykieta.
    /// </summary>
    private void mPrzeslijTabele(IPolaczenieDoBazy serwerZrodlowy, IPolaczenieDoBazy serwerDocelowy, TabelaDoSynchronizacji tabela, String etykieta)
    {
      List<DataRow> listaRekordow = null;
      m_log.Debuggowanie(String.Format(Napisy.Napis(etykieta + " - pobieranie liczby rekordów z odroczonym statusem do przetworzenia dla tabeli {0}"), tabela.TAM_TabelaNazwa));

      m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaPobieranieRekordowOdroczonyStatus, serwerZrodlowy, tabela, null, null);
      // The target is asked for these rows by the source's station type and number.
      listaRekordow = serwerDocelowy.PodajRekordyDoSynchronizacjiOdroczonyStatus(tabela, serwerZrodlowy.Konfiguracja.TypStanowiska, serwerZrodlowy.Konfiguracja.NrStanowiska);
      m_log.Debuggowanie(String.Format(Napisy.Napis(etykieta + " - dla tabeli {0} znaleziono {1} rekordów do zaktualizowania statusu"), tabela.TAM_TabelaNazwa, (listaRekordow != null) ? listaRekordow.Count : 0));
      if (listaRekordow != null && listaRekordow.Count > 0)
      {
        m_log.Informacja(String.Format(Napisy.Napis(etykieta + " - dla tabeli {0} znaleziono {1} rekordów do zaktualizowania statusu"), tabela.TAM_TabelaNazwa, (listaRekordow != null) ? listaRekordow.Count : 0));
      }
      m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaPobranoRekordyOdroczonyStatus, serwerZrodlowy, tabela, null, (listaRekordow != null) ? listaRekordow.Count.ToString() : "0");

      int count = 0;
      EnumStatusWysylki status = EnumStatusWysylki.Brak;
      if (listaRekordow != null)
      {
        foreach (DataRow rekord in listaRekordow)
        {
          string komunikat = "";
          // Each deferred row carries its stored status and error text in the communication
          // columns, and these are passed on to the source.
          status = serwerZrodlowy.UstawStatus(tabela, rekord, serwerDocelowy, (EnumStatusWysylki)Convert.ToInt32(rekord[Stale.KOMUNIKACJASTATUS]),
                                              Convert.ToString(rekord[Stale.KOMUNIKACJABLAD]), ref komunikat);

          // Brak means nothing was changed, so no event is logged.
          if (status != EnumStatusWysylki.Brak)
          {
            m_serwerLokalny.ZapiszDoLogu(
              status == EnumStatusWysylki.Zapisano ? EnumKomunikacjaTypyZdarzen.RekordZaktualizowanoStatus : EnumKomunikacjaTypyZdarzen.RekordBladAktualizacjiStatusu,
              serwerDocelowy, tabela, rekord, komunikat);
          }
        }
      }

      m_log.Debuggowanie(String.Format(Napisy.Napis(etykieta + " - pobieranie liczby rekordów do przetworzenia dla tabeli {0}"), tabela.TAM_TabelaNazwa));

      m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaPobieranieRekordow, serwerZrodlowy, tabela, null, null);

      bool bCzyBlob = false;
      Tabela struktura;
      // An exchange folder knows a table only once a file of it lies there; the local one is used then.
      if (!m_serwerZdalny.StrukturaBazy.TryGetValue(tabela.TAM_TabelaNazwa, out struktura))
      {
        struktura = m_serwerLokalny.StrukturaBazy[tabela.TAM_TabelaNazwa];
      }
      // Any column of type image switches the fetch below to one row at a time.
      foreach (KeyValuePair<string, KolumnaTabeli> kolumna in struktura.Kolumny)
      {
        KolumnaTabeli k = kolumna.Value;
        if (k.Typ == "image")
        {
          bCzyBlob = true;
          break;
        }
      }

      int petlaBlob = 1;
      if (bCzyBlob)
      {
        // For a BLOB table, the pending count decides how many fetches run, each with 1 as the
        // last argument; for example, 3 pending rows give 3 iterations of one row each, and 0
        // pending rows give no fetch at all. Without a BLOB there is a single fetch with 0.
        int iRozmiarBloba = serwerZrodlowy.PodajIloscRekordowDoSynchronizacji(tabela, serwerDocelowy.Konfiguracja.TypStanowiska, serwerDocelowy.Konfiguracja.NrStanowiska);
        m_log.Debuggowanie(String.Format(Napisy.Napis("Tabela {0} zawiera obiekt BLOB. Ilość rekorów do odczytania = {1}"), tabela.TAM_TabelaNazwa, iRozmiarBloba.ToString()));
        petlaBlob = iRozmiarBloba;
      }

      for (int i = 0; i < petlaBlob; i++)
      {
        listaRekordow = serwerZrodlowy.PodajRekordyDoSynchronizacji(tabela, serwerDocelowy.Konfiguracja.TypStanowiska, serwerDocelowy.Konfiguracja.NrStanowiska, bCzyBlob ? 1 : 0);
        // A null result becomes an empty list, so the logging and the passes below need no null
        // checks.
        if (listaRekordow == null)
        {
          listaRekordow = new List<DataRow>();
        }
        m_log.Debuggowanie(String.Format(Napisy.Napis(etykieta + " - dla tabeli {0} znaleziono {1} rekordów do przesłania"), tabela.TAM_TabelaNazwa, listaRekordow.Count));
        if (listaRekordow.Count > 0)
        {
          m_log.Informacja(String.Format(Napisy.Napis(etykieta + " - dla tabeli {0} znaleziono {1} rekordów do przesłania"), tabela.TAM_TabelaNazwa, listaRekordow.Count));
        }
        m_serwerLokalny.ZapiszDoLogu(EnumKomunikacjaTypyZdarzen.WysylkaPobranoRekordy, serwerZrodlowy, tabela, null, listaRekordow.Count.ToString());


        // The added columns start as DBNull on every row, and the check below treats DBNull the
        // same as Brak, that is, not yet sent.
        mDodajKolumnyStatusu(listaRekordow);
        count = 0;

        bool przeslijZalezneOdroczone = false;
        // Two passes over the same rows. The first sends only deleted rows (STATUS 2), the second
        // sends all other rows.
        for (int a = 0; a < 2; a++)
        {
          przeslijZalezneOdroczone = a == 0;
          // Each pass repeats while at least one row was handled in it. It ends once a pass finds
          // no row that is still unsent, matches the current phase and does not fail with
          // BladKluczaRekurencyjnego.
          do
          {
            count = 0;

            foreach (DataRow rekord in listaRekordow)
            {
              if (Convert.IsDBNull(rekord[Stale.KOMUNIKACJASTATUS]) || Convert.ToInt32(rekord[Stale.KOMUNIKACJASTATUS]) == (int)EnumStatusWysylki.Brak)
              {
                // Phase 0 takes only rows whose STATUS is Usuniety, and phase 1 takes only the
                // others.
                if (przeslijZalezneOdroczone == (Convert.ToInt32(rekord[Stale.STATUS]) == (int)EnumStatusWiersza.Usuniety))
                {
                  string komunikat = "";
                  string komunikatStatus = "";

                  status = serwerDocelowy.Zapisz(tabela, rekord, serwerZrodlowy.Konfiguracja.TypStanowiska, serwerZrodlowy.Konfiguracja.NrStanowiska, ref komunikat);
                  // This is a reference comparison, so per-row write results are logged only when
                  // the rows come from the connection that is not the local one.
                  if (m_serwerLokalny != serwerZrodlowy)
                  {
                    m_serwerLokalny.ZapiszDoLogu(status == EnumStatusWysylki.Zapisano ? EnumKomunikacjaTypyZdarzen.RekordZapisanoPoprawnie : EnumKomunikacjaTypyZdarzen.RekordBladZapisu,
                                           serwerDocelowy, tabela, rekord, komunikat);
                  }

                  // A recursive key error leaves the row uncounted and without a status. The row
                  // is then tried again on the next repetition of the pass, which only happens if
                  // some other row was handled in the same pass.
                  if (status != EnumStatusWysylki.BladKluczaRekurencyjnego)
                  {
                    // The source records the write's outcome; in the event log a deferred save
                    // counts as success, just like Zapisano.
                    status = serwerZrodlowy.UstawStatus(tabela, rekord, serwerDocelowy, status, komunikat, ref komunikatStatus);


                    if (status != EnumStatusWysylki.Brak)
                    {
                      m_serwerLokalny.ZapiszDoLogu(
                        status == EnumStatusWysylki.Zapisano || status == EnumStatusWysylki.ZapisanoStatusOdroczony ? EnumKomunikacjaTypyZdarzen.RekordZaktualizowanoStatus : EnumKomunikacjaTypyZdarzen.RekordBladAktualizacjiStatusu,
                        serwerDocelowy, tabela, rekord, komunikatStatus);
                    }
                    count++;
                  }
                }
              }
            }
          } while (count != 0);
        }
      }
    }

    /// <summary>
    /// The four source and target methods must be overridden. On this base class the first table to
    /// synchronise throws NotSupportedException, which Uruchom catches and logs with code 1.
    /// </summary>
    protected virtual IPolaczenieDoBazy mPodajSerwerZrodlowyTabeleSlownikowe()
    {
      throw new NotSupportedException();
    }
    protected virtual IPolaczenieDoBazy mPodajSerwerDocelowyTabeleSlownikowe()
    {
      throw new NotSupportedException();
    }

    protected virtual IPolaczenieDoBazy mPodajSerwerZrodlowyTabeleTransakcyjne()
    {
      throw new NotSupportedException();
    }

    protected virtual IPolaczenieDoBazy mPodajSerwerDocelowyTabeleTransakcyjne()
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Adds each communication column to the first row's DataTable only if it is absent, so
    /// repeated calls on the same table add nothing; all rows are expected to belong to that table.
    /// A null or empty list is returned unchanged.
    /// </summary>
    private List<DataRow> mDodajKolumnyStatusu(List<DataRow> listaRekordow)
    {
      if (listaRekordow == null || listaRekordow.Count == 0)
      {
        return listaRekordow;
      }

      DataTable dataTable = listaRekordow[0].Table;
      if (!dataTable.Columns.Contains(Stale.KOMUNIKACJASTATUS))
      {
        dataTable.Columns.Add(new DataColumn(Stale.KOMUNIKACJASTATUS, typeof(int)));
      }
      if (!dataTable.Columns.Contains(Stale.KOMUNIKACJABLAD))
      {
        dataTable.Columns.Add(new DataColumn(Stale.KOMUNIKACJABLAD, typeof(string)));
      }
      if (!dataTable.Columns.Contains(Stale.KOMUNIKACJACZYSTATUSODROCZONY))
      {
        dataTable.Columns.Add(new DataColumn(Stale.KOMUNIKACJACZYSTATUSODROCZONY, typeof(bool)));
      }
      if (!dataTable.Columns.Contains(Stale.KOMUNIKACJAZRODLOWYTYPSTANOWISKA))
      {
        dataTable.Columns.Add(new DataColumn(Stale.KOMUNIKACJAZRODLOWYTYPSTANOWISKA, typeof(int)));
      }
      if (!dataTable.Columns.Contains(Stale.KOMUNIKACJAZRODLOWYNRSTANOWISKA))
      {
        dataTable.Columns.Add(new DataColumn(Stale.KOMUNIKACJAZRODLOWYNRSTANOWISKA, typeof(int)));
      }
      if (!dataTable.Columns.Contains(Stale.KOMUNIKACJADOCELOWYTYPSTANOWISKA))
      {
        dataTable.Columns.Add(new DataColumn(Stale.KOMUNIKACJADOCELOWYTYPSTANOWISKA, typeof(int)));
      }
      if (!dataTable.Columns.Contains(Stale.KOMUNIKACJADOCELOWYNRSTANOWISKA))
      {
        dataTable.Columns.Add(new DataColumn(Stale.KOMUNIKACJADOCELOWYNRSTANOWISKA, typeof(int)));
      }

      return listaRekordow;
    }
  }
}
