using System;

#pragma warning disable 1591  // ergo eliminates warnings about summaries not being provided for public members

namespace BelleLor
{
    /// <summary>
    /// klasa używana do przechowywania informacji o wartości kolumny, używana w klasie Rekord
    /// </summary>
    public class KolumnaTabeli: ICloneable
    {
        #region fieldy
        private string m_nazwa = "";
        private string m_nazwaTabeli = "";
        private int m_numer;
        private string m_typ = "";
        private int m_dlugosc;
        private int m_precyzja;
        private int m_skala;
        private bool m_czyNullowalna;
        private bool m_czyWyliczana;
        private bool m_czyKluczGlownyTabeli;
        //specjalna opcja na potrzeby eksportu danych niedość ze starych tablic do nowych
        private bool m_czyPodstawiacWartoscKolumny;
        private object m_podstawianaWartoscKolumny;
        private bool m_bIgnorujUpdate; //dla przypadku kiedy nie chcemy abyśmy podstawili wartość tego pola podczas aktualizowania danych w bazie
        private bool m_czyIdentity;
        #endregion

        /// <summary>
        /// sprawdza czy kolumna jest tekstowa (char,ntext itp)
        /// </summary>
        /// <param name="kolumna"></param>
        /// <returns></returns>
        public static bool CzyKolumnaTekstowa(KolumnaTabeli kolumna)
        {
            // The comparison ignores case.
            return (CzyTyp(kolumna, "nchar") || CzyTyp(kolumna, "nvarchar") || CzyTyp(kolumna, "ntext") ||
                CzyTyp(kolumna, "char") || CzyTyp(kolumna, "varchar") || CzyTyp(kolumna, "text"));
        }

        private static bool CzyTyp(KolumnaTabeli kolumna, string typ)
        {
            return string.Equals(kolumna.Typ, typ, StringComparison.OrdinalIgnoreCase);
        }
        #region propki
        public string Nazwa
        {
            get { return m_nazwa; }
            set { m_nazwa = value; }
        }
        public string NazwaTabeli
        {
            get { return m_nazwaTabeli; }
            set { m_nazwaTabeli = value; }
        }
        public int Numer
        {
            get { return m_numer; }
            set { m_numer = value; }
        }
        public string Typ
        {
            get { return m_typ; }
            set { m_typ = value; }
        }
        public int Dlugosc
        {
            get { return m_dlugosc; }
            set { m_dlugosc = value; }
        }
        public int Precyzja
        {
            get { return m_precyzja; }
            set { m_precyzja = value; }
        }
        public int Skala
        {
            get { return m_skala; }
            set { m_skala = value; }
        }
        public bool CzyNullowalna
        {
            get { return m_czyNullowalna; }
            set { m_czyNullowalna = value; }
        }
        public bool CzyWyliczana
        {
            get { return m_czyWyliczana; }
            set { m_czyWyliczana = value; }
        }
        public bool CzyKluczGlownyTabeli
        {
            get { return m_czyKluczGlownyTabeli; }
            set { m_czyKluczGlownyTabeli = value; }
        }
        public bool CzyPodstawiacWartoscKolumny
        {
            get { return m_czyPodstawiacWartoscKolumny; }
            set { m_czyPodstawiacWartoscKolumny = value; }
        }
        public object PodstawianaWartoscKolumny
        {
            get { return m_podstawianaWartoscKolumny; }
            set { m_podstawianaWartoscKolumny = value; }
        }

        public bool IgnorujUpdate
        {
            get { return m_bIgnorujUpdate; }
            set { m_bIgnorujUpdate = value; }
        }

        public bool CzyIdentity
        {
            get { return m_czyIdentity; }
            set { m_czyIdentity = value; }
        }
        #endregion

        /// <summary>
        /// dwie kolumny są sobie równe, jeśli zawierają takie same wartości dla pól: czyIdentity, czyNullowalna, czyWyliczana, dlugosc,
        /// nazwa, nazwaTabeli, precyzja, skala, typ, czyIdentity
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            KolumnaTabeli kol = obj as KolumnaTabeli;
            if (kol == null)
            {
                return false;
            }

            // Equality compares the schema fields only. The column number, the primary-key flag
            // and the substitution settings are ignored.
            return (this.m_czyNullowalna == kol.m_czyNullowalna && this.m_czyWyliczana == kol.m_czyWyliczana &&
                    this.m_dlugosc == kol.m_dlugosc && this.m_nazwa == kol.m_nazwa && this.m_nazwaTabeli == kol.m_nazwaTabeli &&
                    this.m_precyzja == kol.m_precyzja && this.m_skala == kol.m_skala && this.m_typ == kol.m_typ &&
                    this.m_czyIdentity == kol.m_czyIdentity);

        }

        public override int GetHashCode()
        {
            // The hash is per instance, so two columns that are Equal usually hash differently.
            // Hash-based collections such as Dictionary or HashSet will not treat equal columns as
            // one key.
            return base.GetHashCode();
        }

        /// <summary>
        /// jeśli wartość jest równe NOUPDATE wtedy nie będzie brana pod uwagę przy budowaniu zapytań do bazy danych
        /// w pozostałych przypadkach dodaje wartość do pola PodstawianaWartoscKolumny i ustawia w polu CzyPodstawiacWartoscKolumny na true
        /// </summary>
        /// <param name="wartosc"></param>
        public void DodajPodstawienieKolumny(object wartosc)
        {
            // Any value is stored as the substitution, except the text "NOUPDATE", which only sets
            // IgnorujUpdate and leaves an earlier substitution in place.
            if (wartosc != DBNull.Value && wartosc as string == "NOUPDATE")
            {
                m_bIgnorujUpdate = true;
            }
            else
            {
                this.m_czyPodstawiacWartoscKolumny = true;
                // DBNull is stored as a real substitution, so a column can be forced to NULL.
                this.m_podstawianaWartoscKolumny = wartosc;
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            // The primary-key flag and Numer are not copied, so a clone has false and 0 there.
            // PodstawianaWartoscKolumny is copied by reference.
            KolumnaTabeli kolumna = new KolumnaTabeli();
            kolumna.CzyNullowalna = this.CzyNullowalna;
            kolumna.CzyWyliczana = this.CzyWyliczana;
            kolumna.Dlugosc = this.Dlugosc;
            kolumna.Nazwa = this.Nazwa;
            kolumna.NazwaTabeli = this.NazwaTabeli;
            kolumna.Precyzja = this.Precyzja;
            kolumna.Skala = this.Skala;
            kolumna.Typ = this.Typ;
            kolumna.CzyPodstawiacWartoscKolumny = this.CzyPodstawiacWartoscKolumny;
            kolumna.PodstawianaWartoscKolumny = this.PodstawianaWartoscKolumny;
            kolumna.IgnorujUpdate = this.IgnorujUpdate;
            kolumna.CzyIdentity = this.CzyIdentity;
            return kolumna;
        }

        #endregion
    }
}
