/*
 * Contract shared by all database connection kinds for one synchronisation cycle. It covers
 * reading the database structure, listing tables of a given kind and putting them in sequence, and
 * counting and fetching rows that await transfer for a station type and number. It also covers
 * saving each row on the other side, recording its send status and logging events. Per-row steps
 * report an EnumStatusWysylki and pass error text back through ref strings.
 */
using System.Collections.Generic;
using System.Data;
using TorroVex;

namespace BelleLor
{
    public interface IPolaczenieDoBazy
    {
        Dictionary<string, Tabela> OdczytajStruktureBazy();
        /// <summary>
        /// The result is a List rather than a keyed map, so it carries a sequence built from the
        /// given tables and the structure.
        /// </summary>
        List<TabelaDoSynchronizacji> PodajKolejnoscTabel(
            Dictionary<string, TabelaDoSynchronizacji> tabele, 
            Dictionary<string, Tabela> strukturaBazy
        );
        Dictionary<string, TabelaDoSynchronizacji> PodajTabeleDoSynchronizacji(EnumRodzajTabeli rodzajTabeli);
        int PodajIloscRekordowDoSynchronizacji(
            TabelaDoSynchronizacji tabela, 
            EnumTypStanowiska typStanowiska, 
            int nrStanowiska
        );
        List<DataRow> PodajRekordyDoSynchronizacji(
            TabelaDoSynchronizacji tabela, 
            EnumTypStanowiska typStanowiska,
            int nrStanowiska, 
            int iTop
        );
        List<DataRow> PodajRekordyDoSynchronizacjiOdroczonyStatus(
            TabelaDoSynchronizacji tabela, 
            EnumTypStanowiska typStanowiska,
            int nrStanowiska
        );
        /// <summary>
        /// The outcome comes back as a status, and any error text is written to bladZapisuRekordu
        /// for the caller to pass on.
        /// </summary>
        EnumStatusWysylki Zapisz(
            TabelaDoSynchronizacji tabela, 
            DataRow wiersz, 
            EnumTypStanowiska typStanowiska, 
            int nrStanowiska, 
            ref string bladZapisuRekordu
        );
        /// <summary>
        /// This receives the other side's connection together with the status and error text from
        /// Zapisz. Its own failure text goes out through bladZapisuStatusu.
        /// </summary>
        EnumStatusWysylki UstawStatus(
            TabelaDoSynchronizacji tabela, 
            DataRow wiersz, 
            IPolaczenieDoBazy serwer, 
            EnumStatusWysylki status,
            string bladZapisuRekordu,
            ref string bladZapisuStatusu
        );
        /// <summary>
        /// Checks the given tables against a reference structure and returns its findings as text
        /// entries.
        /// </summary>
        List<string> SprawdzZgodnoscBaz(
            Dictionary<string, TabelaDoSynchronizacji> tabele,
            Dictionary<string, Tabela> bazaWzorcowa
        );

        Dictionary<string, Tabela> StrukturaBazy { get; }
        KonfiguracjaSerwera Konfiguracja { get; }
        /// <summary>
        /// Write-only: implementations receive the direction, but the interface offers no getter.
        /// </summary>
        EnumKierunekPrzesylania KierunekPrzesylania { set; }

        void ZapiszDoLogu(
            EnumKomunikacjaTypyZdarzen typZdarzenia,
            IPolaczenieDoBazy serwer,
            TabelaDoSynchronizacji tabela,
            DataRow wiersz,
            string komunikat
        );
        void RozpoczetoPrzesylanieTabeli(TabelaDoSynchronizacji tabela);
        void ZakonczonoPrzesylanieTabeli(TabelaDoSynchronizacji tabela);
    }
} 
