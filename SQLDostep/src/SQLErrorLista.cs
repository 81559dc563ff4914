/*
 * SQLErrorOpis holds the four parts of an SQL error, and SQLErrorLista is a single process-wide
 * queue of them. Any thread can add an error with DodajKomunikat. A thread that can show windows
 * calls Pobierz to take every queued error at once. Both methods lock the same list, so adding and
 * taking never interleave.
 */
using System.Collections.Generic;

namespace SQLDostep
{
    /// <summary>
    /// Opis błędu SQL odłożonego do SQLErrorLista zamiast okna.
    /// </summary>
    public class SQLErrorOpis
    {
        public string Komentarz { get; private set; }
        public string Opis { get; private set; }
        public string Szczegoly { get; private set; }
        public string Zapytanie { get; private set; }

        public SQLErrorOpis(string p_strKomentarz, string p_strOpis, string p_strSzczegoly, string p_strZapytanie)
        {
            Komentarz = p_strKomentarz;
            Opis = p_strOpis;
            Szczegoly = p_strSzczegoly;
            Zapytanie = p_strZapytanie;
        }
    }

    /// <summary>
    /// Kolejka błędów SQL z wątków, które nie mogą pokazać okna; Pobierz oddaje je i opróżnia kolejkę.
    /// </summary>
    public class SQLErrorLista
    {
        /// <summary>
        /// Created by the static initializer, so Get needs no lock.
        /// </summary>
        private static readonly SQLErrorLista m_SQLErrorLista = new SQLErrorLista();
        private readonly List<SQLErrorOpis> m_listKomunikaty = new List<SQLErrorOpis>();

        public static SQLErrorLista Get()
        {
            return m_SQLErrorLista;
        }

        public void DodajKomunikat(SQLErrorOpis p_Opis)
        {
            lock (m_listKomunikaty)
                m_listKomunikaty.Add(p_Opis);
        }

        public List<SQLErrorOpis> Pobierz()
        {
            lock (m_listKomunikaty)
            {
                // Copying and clearing under one lock means an error added meanwhile is neither
                // lost nor returned twice. The list keeps the order in which errors were added,
                // and an empty queue gives an empty list.
                List<SQLErrorOpis> lista = new List<SQLErrorOpis>(m_listKomunikaty);
                m_listKomunikaty.Clear();
                return lista;
            }
        }
    }
}
