using System;
using System.Collections.Generic;


#pragma warning disable 1591  // ergo eliminates warnings about summaries not being provided for public members

namespace BelleLor
{
    /// <summary>
    /// informacje o kluczu obcym tabeli
    /// </summary>
    public class KluczObcy : ICloneable
    {
        private string m_nazwa="";
        /// <summary>
        /// nazwa klucza obcego tabeli
        /// </summary>
        public string Nazwa
        {
            get { return m_nazwa; }
            set { m_nazwa = value; }
        }

        private string m_tabela="";
        /// <summary>
        /// nazwa tabeli, z której wychodzi klucz obcy
        /// </summary>
        public string Tabela
        {
            get { return m_tabela; }
            set { m_tabela = value; }
        }

        private string m_tabelaReferencyjna="";
        /// <summary>
        /// nazwa tabeli, na którą wskazuje klucz obcy
        /// </summary>
        public string TabelaReferencyjna
        {
            get { return m_tabelaReferencyjna; }
            set { m_tabelaReferencyjna = value; }
        }

        private List<string> m_kolumnyTabeli = new List<string>();
        /// <summary>
        /// The setter replaces the list object itself. Code holding the old list will not see later
        /// changes, and assigning null makes the Dodaj methods throw.
        /// </summary>
        public List<string> KolumnyTabeli
        {
            get { return m_kolumnyTabeli; }
            set { m_kolumnyTabeli = value; }
        }

        private List<string> m_kolumnyTabeliReferencyjnej = new List<string>();
        public List<string> KolumnyTabeliReferencyjnej
        {
            get { return m_kolumnyTabeliReferencyjnej; }
            set { m_kolumnyTabeliReferencyjnej = value; }
        }

        /// <summary>
        /// sprawdza, czy klucz obcy jest rekurencyjny, tzn. czy nazwa Tabela jest równa TabelaReferencyjna
        /// </summary>
        public bool CzyRekurencyjny
        {
            get
            {
                // The comparison is ordinal and case-sensitive. "Tab" and "tab" are not treated as
                // the same table.
                return (m_tabela == m_tabelaReferencyjna);
            }
        }

        #region metody
        /// <summary>
        /// dodaje kolumnę tabeli
        /// </summary>
        /// <param name="kolumna"></param>
        public void DodajKolumneTabeli(string kolumna)
        {
            // Columns are matched by position with KolumnyTabeliReferencyjnej, so both lists must
            // be filled in the same order. Duplicates are not rejected.
            m_kolumnyTabeli.Add(kolumna);
        }
        /// <summary>
        /// dodaje kolumnę tabelę referencyjnej
        /// </summary>
        /// <param name="kolumna"></param>
        public void DodajKolumneTabeliReferencyjnej(string kolumna)
        {
            m_kolumnyTabeliReferencyjnej.Add(kolumna);
        }
        #endregion
        #region ICloneable Members

        public object Clone()
        {
            // AddRange copies the names into new lists, so changing a clone's column lists leaves
            // the original untouched.
            KluczObcy ko = new KluczObcy();
            ko.KolumnyTabeli.AddRange(this.KolumnyTabeli);
            ko.KolumnyTabeliReferencyjnej.AddRange(this.KolumnyTabeliReferencyjnej);
            ko.Nazwa = this.Nazwa;
            ko.Tabela = this.Tabela;
            ko.TabelaReferencyjna = this.TabelaReferencyjna;
            return ko;
        }

        #endregion
    }
}
