/*
 * Holds a set of server settings and turns it into, and back from, one text of "Key: value; "
 * pairs. The set is one unprefixed block (SerwerLokalny), one block under WDT keys and a variable
 * list under WDS keys, each held in a KonfiguracjaSerwera. mPodajKonfiguracje writes the text and
 * mOdczytaj parses it back in the same key order, so both must change together. mZmienKonfiguracje
 * edits the same values through the FrmKonfiguracja dialog. KonfiguracjaSerwera holds one server's
 * values and lazily builds, then caches, a SQL Server connection string and a SqlConnection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;

using Narzedzia;
using Kontrolki;

namespace TorroVex
{
    public class TorroVex : KonfiguracjaPolaczeniaBazowa
    {
        #region Właściwości
        #region Serwer lokalny
        /// <summary>
        /// Settings of the unprefixed block. This class reads, writes and edits only Serwer,
        /// Uzytkownik, Haslo, BazaDanych, TypStanowiska, NrStanowiska and LogPoziomSzczegolow of
        /// it.
        /// </summary>
        private KonfiguracjaSerwera m_ksSerwerLokalny = new KonfiguracjaSerwera();
        public KonfiguracjaSerwera SerwerLokalny
        {
            get { return m_ksSerwerLokalny; }
            set { m_ksSerwerLokalny = value; }
        }
        #endregion
        #region Wysyłanie danych transakcyjnych
        /// <summary>
        /// Saved under the key WDT. It is read, written and edited together with the WDT server
        /// settings, but nothing in this class acts on it.
        /// </summary>
        private bool m_bWysylajDaneTransakcyjne = false;
        public bool WysylajDaneTransakcyjne
        {
            get { return m_bWysylajDaneTransakcyjne; }
            set { m_bWysylajDaneTransakcyjne = value; }
        }

        /// <summary>
        /// Created once. mOdczytaj and mZmienKonfiguracje overwrite its properties in place rather
        /// than replacing the object, so a reference taken from the getter still sees later reads
        /// and edits.
        /// </summary>
        private KonfiguracjaSerwera m_ksSerwerWysylajDaneTransakcyjne = new KonfiguracjaSerwera();
        public KonfiguracjaSerwera SerwerWysylajDaneTransakcyjne
        {
            get { return m_ksSerwerWysylajDaneTransakcyjne; }
            set { m_ksSerwerWysylajDaneTransakcyjne = value; }
        }
        #endregion
        #region Wysyłanie danych słownikowych
        /// <summary>
        /// Saved under the key WDS, just before the number of WDS server blocks.
        /// </summary>
        private bool m_bWysylajDaneSlownikowe = false;
        public bool WysylajDaneSlownikowe
        {
            get { return m_bWysylajDaneSlownikowe; }
            set { m_bWysylajDaneSlownikowe = value; }
        }

        /// <summary>
        /// One entry per block of WDS-prefixed keys. mOdczytaj clears and refills this same list,
        /// but an accepted dialog replaces the field with the dialog's list. A reference taken from
        /// the getter before that edit may therefore no longer be the list in use.
        /// </summary>
        private List<KonfiguracjaSerwera> m_lksSerweryWysylajDaneSlownikowe = new List<KonfiguracjaSerwera>();
        public List<KonfiguracjaSerwera> SerweryWysylajDaneSlownikowe
        {
            get { return m_lksSerweryWysylajDaneSlownikowe; }
            set { m_lksSerweryWysylajDaneSlownikowe = value; }
        }
        #endregion
        #endregion

        #region Konstruktor
        public TorroVex()
        {
            // Sets the inherited m_strPlik to a file named TorroVex.dat under
            // Katalogi.DaneAplikacji.
            m_strPlik = Path.Combine(Katalogi.DaneAplikacji, "TorroVex.dat");
        }
        #endregion
        #region EMetody
        protected override bool mOdczytaj(string p_strKonfiguracja)
        {
            try
            {
                string strTmp = "";
                // Cuts off as many leading characters as m_strTest has, without checking that they
                // match it. A text shorter than m_strTest throws here, and the read returns false.
                p_strKonfiguracja = p_strKonfiguracja.Substring(m_strTest.Length, p_strKonfiguracja.Length - m_strTest.Length);
                
                // Each value is read in the same order in which mPodajKonfiguracje writes it. The
                // text is passed by ref on every call, so the helper can change it between reads.
                this.m_ksSerwerLokalny.TypStanowiska = (EnumTypStanowiska)Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "TypStanowiska: "));
                this.m_ksSerwerLokalny.NrStanowiska = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "NrStanowiska: "));
                this.m_ksSerwerLokalny.Serwer = mstrOdczytajParametr(ref p_strKonfiguracja, "Serwer: ");
                this.m_ksSerwerLokalny.Uzytkownik = mstrOdczytajParametr(ref p_strKonfiguracja, "Uzytkownik: ");
                this.m_ksSerwerLokalny.Haslo = mstrOdczytajParametr(ref p_strKonfiguracja, "Haslo: ");
                this.m_ksSerwerLokalny.BazaDanych = mstrOdczytajParametr(ref p_strKonfiguracja, "BazaDanych: ");
                // An empty value leaves LogPoziomSzczegolow as it was (TylkoBledy on a new
                // object), so a text without this value still loads.
                strTmp = mstrOdczytajParametr(ref p_strKonfiguracja, "LogPoziomSzczegolow: ");
                if (!string.IsNullOrEmpty(strTmp))
                {
                    this.m_ksSerwerLokalny.LogPoziomSzczegolow = (EnumLogPoziomSzczegolow)Convert.ToInt32(strTmp);
                }
                
                this.m_bWysylajDaneTransakcyjne = Convert.ToBoolean(mstrOdczytajParametr(ref p_strKonfiguracja, "WDT: "));
                this.m_ksSerwerWysylajDaneTransakcyjne.RodzajInterfejsu = (EnumRodzajInterfejsu)Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTRodzajPolaczenia: "));
                this.m_ksSerwerWysylajDaneTransakcyjne.Serwer = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTSerwer: ");
                this.m_ksSerwerWysylajDaneTransakcyjne.Uzytkownik = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTUzytkownik: ");
                this.m_ksSerwerWysylajDaneTransakcyjne.Haslo = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTHaslo: ");
                this.m_ksSerwerWysylajDaneTransakcyjne.BazaDanych = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTBazaDanych: ");
                this.m_ksSerwerWysylajDaneTransakcyjne.Adres = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTAdresSerwera: ");
                // Convert.ToInt16 throws OverflowException for values above 32767 and
                // FormatException for an empty value. Either one makes the whole read fail.
                this.m_ksSerwerWysylajDaneTransakcyjne.Port = Convert.ToInt16(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTPortSerwera: "));
                this.m_ksSerwerWysylajDaneTransakcyjne.Klucz = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTKlucz: ");
                this.m_ksSerwerWysylajDaneTransakcyjne.KatalogWymiany = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTKatalog: ");
                this.m_ksSerwerWysylajDaneTransakcyjne.SprawdzajZgodnoscBaz = Convert.ToBoolean(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTSprawdzajSchemat: "));
                // An empty WDTCzyZablokowany value is taken as false. Convert.ToBoolean of an
                // empty string would throw and fail the read.
                strTmp = mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzyZablokowany: ");
                if (strTmp.Length == 0)
                {
                    strTmp = "false";
                }
                this.m_ksSerwerWysylajDaneTransakcyjne.CzyZablokowany = Convert.ToBoolean(strTmp);

                // Stored as minutes since midnight. For example, 570 gives 570 / 60 = 9 hours and
                // 570 % 60 = 30 minutes, so 09:30 on the date the text is read.
                int iGodzinaMinutyOdPonocy = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTGodzina: "));
                this.m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji = DateTime.Today.AddHours(iGodzinaMinutyOdPonocy / 60).AddMinutes(iGodzinaMinutyOdPonocy % 60);
                this.m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDTCzestotliwosc: "));

                
                this.m_bWysylajDaneSlownikowe = Convert.ToBoolean(mstrOdczytajParametr(ref p_strKonfiguracja, "WDS: "));
                // Number of WDS blocks that follow. With 0 or a negative count the loop does not
                // run and the list ends up empty.
                int iLiczbaSerwerow = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSLiczbaSerwerow: "));
                // Cleared first so that reading a second time does not add to the entries left
                // from an earlier read.
                this.m_lksSerweryWysylajDaneSlownikowe.Clear();
                KonfiguracjaSerwera ksSerwer;
                for (int i = 0; i < iLiczbaSerwerow; i++)
                {
                    // A fresh object for each block, so list entries never share one set of
                    // values.
                    ksSerwer = new KonfiguracjaSerwera();
                    ksSerwer.Nazwa = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSNazwa: ");
                    ksSerwer.TypStanowiska = (EnumTypStanowiska)Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSTypStanowiska: "));
                    ksSerwer.NrStanowiska = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSNrStanowiska: "));
                    ksSerwer.RodzajInterfejsu = (EnumRodzajInterfejsu)Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSRodzajPolaczenia: "));
                    ksSerwer.Serwer = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSSerwer: ");
                    ksSerwer.Uzytkownik = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSUzytkownik: ");
                    ksSerwer.Haslo = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSHaslo: ");
                    ksSerwer.BazaDanych = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSBazaDanych: ");
                    ksSerwer.Adres = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSAdresSerwera: ");
                    ksSerwer.Port = Convert.ToInt16(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSPortSerwera: "));
                    ksSerwer.Klucz = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSKlucz: ");
                    ksSerwer.KatalogWymiany = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSKatalog: ");
                    ksSerwer.SprawdzajZgodnoscBaz = Convert.ToBoolean(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSSprawdzajSchemat: "));
                    // As with the WDT block, an empty WDSCzyZablokowany value is read as false.
                    strTmp = mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzyZablokowany: ");
                    if (strTmp.Length == 0)
                    {
                        strTmp = "false";
                    }
                    ksSerwer.CzyZablokowany = Convert.ToBoolean(strTmp);

                    // The same minutes-since-midnight decoding as for WDT, applied to each WDS
                    // block.
                    iGodzinaMinutyOdPonocy = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSGodzina: "));
                    ksSerwer.GodzinaKomunikacji = DateTime.Today.AddHours(iGodzinaMinutyOdPonocy / 60).AddMinutes(iGodzinaMinutyOdPonocy % 60);
                    ksSerwer.CzestotliwoscKomunikacji = Convert.ToInt32(mstrOdczytajParametr(ref p_strKonfiguracja, "WDSCzestotliwosc: "));


                    // Entries are added in text order, which is the list order mPodajKonfiguracje
                    // wrote them in.
                    this.m_lksSerweryWysylajDaneSlownikowe.Add(ksSerwer);
                }
            }
            catch (Exception)
            {
                // Any failed parse or conversion ends the read here. Fields and list entries
                // assigned before the failure keep their new values, so the object can hold a mix
                // of old and new settings.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the text that mOdczytaj parses: m_strTest, then the unprefixed block, the WDT
        /// block, the WDS flag and count, then one WDS block per list entry. Enums are written as
        /// their integer values. Renaming, reordering or adding a key here must be matched in
        /// mOdczytaj.
        /// </summary>
        protected override string mPodajKonfiguracje()
        {
            // The values are written between "; " separators; a semicolon inside a text value is
            // doubled (mstrZapiszParametr), so it is read back as part of the value. Booleans are
            // written as True or False, which Convert.ToBoolean reads back regardless of case.
            string strKonfiguracja = m_strTest + "TypStanowiska: " + ((int)(this.m_ksSerwerLokalny.TypStanowiska)).ToString() + "; NrStanowiska: " + this.m_ksSerwerLokalny.NrStanowiska.ToString() + "; Serwer: " + mstrZapiszParametr(this.m_ksSerwerLokalny.Serwer) + "; Uzytkownik: " + mstrZapiszParametr(this.m_ksSerwerLokalny.Uzytkownik) + "; Haslo: " + mstrZapiszParametr(this.m_ksSerwerLokalny.Haslo) + "; BazaDanych: " + mstrZapiszParametr(this.m_ksSerwerLokalny.BazaDanych) + "; LogPoziomSzczegolow: " + ((int)(this.m_ksSerwerLokalny.LogPoziomSzczegolow)).ToString() + "; WDT: " + this.m_bWysylajDaneTransakcyjne.ToString() + "; WDTRodzajPolaczenia: " + ((int)(this.m_ksSerwerWysylajDaneTransakcyjne.RodzajInterfejsu)).ToString() + "; WDTSerwer: " + mstrZapiszParametr(this.m_ksSerwerWysylajDaneTransakcyjne.Serwer) + "; WDTUzytkownik: " + mstrZapiszParametr(this.m_ksSerwerWysylajDaneTransakcyjne.Uzytkownik) + "; WDTHaslo: " + mstrZapiszParametr(this.m_ksSerwerWysylajDaneTransakcyjne.Haslo) + "; WDTBazaDanych: " + mstrZapiszParametr(this.m_ksSerwerWysylajDaneTransakcyjne.BazaDanych) + "; WDTAdresSerwera: " + mstrZapiszParametr(this.m_ksSerwerWysylajDaneTransakcyjne.Adres) + "; WDTPortSerwera: " + this.m_ksSerwerWysylajDaneTransakcyjne.Port.ToString() + "; WDTKlucz: " + mstrZapiszParametr(this.m_ksSerwerWysylajDaneTransakcyjne.Klucz) + "; WDTKatalog: " + mstrZapiszParametr(this.m_ksSerwerWysylajDaneTransakcyjne.KatalogWymiany) + "; WDTSprawdzajSchemat: " + this.m_ksSerwerWysylajDaneTransakcyjne.SprawdzajZgodnoscBaz + "; WDTCzyZablokowany: " + this.m_ksSerwerWysylajDaneTransakcyjne.CzyZablokowany + "; WDTGodzina: " + (this.m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji.Hour * 60 + this.m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji.Minute).ToString() + "; WDTCzestotliwosc: " + this.m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji.ToString()
                                                 + "; WDS: " + this.m_bWysylajDaneSlownikowe.ToString() + "; WDSLiczbaSerwerow: " + this.m_lksSerweryWysylajDaneSlownikowe.Count.ToString() + "; ";
            // The count is written just before this loop, so mOdczytaj knows how many blocks to
            // read. Each block, like the header, ends with "; ".
            foreach (KonfiguracjaSerwera ks in this.m_lksSerweryWysylajDaneSlownikowe)
            {
                // GodzinaKomunikacji is written as Hour * 60 + Minute. For example, 14:05 becomes
                // 845; its date and seconds are not kept.
                strKonfiguracja += "WDSNazwa: " + mstrZapiszParametr(ks.Nazwa) + "; WDSTypStanowiska: " + ((int)(ks.TypStanowiska)).ToString() + "; WDSNrStanowiska: " + ks.NrStanowiska.ToString() + "; WDSRodzajPolaczenia: " + ((int)(ks.RodzajInterfejsu)).ToString() + "; WDSSerwer: " + mstrZapiszParametr(ks.Serwer) + "; WDSUzytkownik: " + mstrZapiszParametr(ks.Uzytkownik) + "; WDSHaslo: " + mstrZapiszParametr(ks.Haslo) + "; WDSBazaDanych: " + mstrZapiszParametr(ks.BazaDanych) + "; WDSAdresSerwera: " + mstrZapiszParametr(ks.Adres) + "; WDSPortSerwera: " + ks.Port.ToString() + "; WDSKlucz: " + mstrZapiszParametr(ks.Klucz) + "; WDSKatalog: " + mstrZapiszParametr(ks.KatalogWymiany) + "; WDSSprawdzajSchemat: " + ks.SprawdzajZgodnoscBaz + "; WDSCzyZablokowany: " + ks.CzyZablokowany + "; WDSGodzina: " + (ks.GodzinaKomunikacji.Hour * 60 + ks.GodzinaKomunikacji.Minute).ToString() + "; WDSCzestotliwosc: " + ks.CzestotliwoscKomunikacji.ToString() + "; ";
            }
            // The result is never empty, because it always holds m_strTest and the header keys,
            // even when the list is empty.
            return strKonfiguracja;
        }

        /// <summary>
        /// Loads the current values into FrmKonfiguracja, shows it, and copies the values back only
        /// when it closes with OK. Returns true then, and false on any other result or if the form
        /// cannot be created.
        /// </summary>
        protected override bool mZmienKonfiguracje()
        {
            FrmKonfiguracja fkKonfiguracja;
            try
            {
                fkKonfiguracja = new FrmKonfiguracja();
            }
            catch (Exception exp)
            {
                // A failure to create the form is shown to the user, and the method returns false
                // without touching any setting.
                MBox.PokazKomunikatBledu(exp.Message);
                return false;
            }
            fkKonfiguracja.Serwer = this.m_ksSerwerLokalny.Serwer;
            fkKonfiguracja.Uzytkownik = this.m_ksSerwerLokalny.Uzytkownik;
            fkKonfiguracja.Haslo = this.m_ksSerwerLokalny.Haslo;
            fkKonfiguracja.BazaDanych = this.m_ksSerwerLokalny.BazaDanych;
            fkKonfiguracja.TypStanowiska = this.m_ksSerwerLokalny.TypStanowiska;
            fkKonfiguracja.NrStanowiska = this.m_ksSerwerLokalny.NrStanowiska;
            fkKonfiguracja.LogPoziomSzczegolow = this.m_ksSerwerLokalny.LogPoziomSzczegolow;

            fkKonfiguracja.WysylajDaneTransakcyjne = this.m_bWysylajDaneTransakcyjne;
            fkKonfiguracja.WDTRodzajInterfejsu = this.m_ksSerwerWysylajDaneTransakcyjne.RodzajInterfejsu;
            fkKonfiguracja.WDTSerwer = this.m_ksSerwerWysylajDaneTransakcyjne.Serwer;
            fkKonfiguracja.WDTUzytkownik = this.m_ksSerwerWysylajDaneTransakcyjne.Uzytkownik;
            fkKonfiguracja.WDTHaslo = this.m_ksSerwerWysylajDaneTransakcyjne.Haslo;
            fkKonfiguracja.WDTBazaDanych = this.m_ksSerwerWysylajDaneTransakcyjne.BazaDanych;
            fkKonfiguracja.WDTAdres = this.m_ksSerwerWysylajDaneTransakcyjne.Adres;
            fkKonfiguracja.WDTPort = this.m_ksSerwerWysylajDaneTransakcyjne.Port;
            fkKonfiguracja.WDTKlucz = this.m_ksSerwerWysylajDaneTransakcyjne.Klucz;
            fkKonfiguracja.WDTKatalogWymiany = this.m_ksSerwerWysylajDaneTransakcyjne.KatalogWymiany;
            fkKonfiguracja.WDTSprawdzajZgodnoscBaz = this.m_ksSerwerWysylajDaneTransakcyjne.SprawdzajZgodnoscBaz;
            fkKonfiguracja.WDTCzyZablokowany = this.m_ksSerwerWysylajDaneTransakcyjne.CzyZablokowany;
            fkKonfiguracja.WDTGodzinaKomunikacji = this.m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji;
            fkKonfiguracja.WDTCzestotliwoscKomunikacji = this.m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji;

            fkKonfiguracja.WysylajDaneSlownikowe = this.m_bWysylajDaneSlownikowe;
            // The list field itself is passed in; no copy is made here.
            fkKonfiguracja.WDSSerwery = this.m_lksSerweryWysylajDaneSlownikowe;

            // ShowDialog blocks until the form closes. For any result other than OK, this method
            // copies nothing back.
            if (fkKonfiguracja.ShowDialog() == DialogResult.OK)
            {
                #region Przepisanie wartości z dialogu do wartości
                // The unprefixed block is updated property by property on the existing object.
                this.m_ksSerwerLokalny.Serwer = fkKonfiguracja.Serwer;
                this.m_ksSerwerLokalny.Uzytkownik = fkKonfiguracja.Uzytkownik;
                this.m_ksSerwerLokalny.Haslo = fkKonfiguracja.Haslo;
                this.m_ksSerwerLokalny.BazaDanych = fkKonfiguracja.BazaDanych;
                this.m_ksSerwerLokalny.TypStanowiska = fkKonfiguracja.TypStanowiska;
                this.m_ksSerwerLokalny.NrStanowiska = fkKonfiguracja.NrStanowiska;
                this.m_ksSerwerLokalny.LogPoziomSzczegolow = fkKonfiguracja.LogPoziomSzczegolow;

                this.m_bWysylajDaneTransakcyjne = fkKonfiguracja.WysylajDaneTransakcyjne;
                // The WDT object is also kept and overwritten property by property, so references
                // to SerwerWysylajDaneTransakcyjne stay current.
                this.m_ksSerwerWysylajDaneTransakcyjne.RodzajInterfejsu = fkKonfiguracja.WDTRodzajInterfejsu;
                this.m_ksSerwerWysylajDaneTransakcyjne.Serwer = fkKonfiguracja.WDTSerwer;
                this.m_ksSerwerWysylajDaneTransakcyjne.Uzytkownik = fkKonfiguracja.WDTUzytkownik;
                this.m_ksSerwerWysylajDaneTransakcyjne.Haslo = fkKonfiguracja.WDTHaslo;
                this.m_ksSerwerWysylajDaneTransakcyjne.BazaDanych = fkKonfiguracja.WDTBazaDanych;
                this.m_ksSerwerWysylajDaneTransakcyjne.Adres = fkKonfiguracja.WDTAdres;
                this.m_ksSerwerWysylajDaneTransakcyjne.Port = fkKonfiguracja.WDTPort;
                this.m_ksSerwerWysylajDaneTransakcyjne.Klucz = fkKonfiguracja.WDTKlucz;
                this.m_ksSerwerWysylajDaneTransakcyjne.KatalogWymiany = fkKonfiguracja.WDTKatalogWymiany;
                this.m_ksSerwerWysylajDaneTransakcyjne.SprawdzajZgodnoscBaz = fkKonfiguracja.WDTSprawdzajZgodnoscBaz;
                this.m_ksSerwerWysylajDaneTransakcyjne.CzyZablokowany = fkKonfiguracja.WDTCzyZablokowany;
                this.m_ksSerwerWysylajDaneTransakcyjne.GodzinaKomunikacji = fkKonfiguracja.WDTGodzinaKomunikacji;
                this.m_ksSerwerWysylajDaneTransakcyjne.CzestotliwoscKomunikacji = fkKonfiguracja.WDTCzestotliwoscKomunikacji;

                this.m_bWysylajDaneSlownikowe = fkKonfiguracja.WysylajDaneSlownikowe;
                // The list field is replaced by whatever the dialog's WDSSerwery returns, not
                // refilled.
                this.m_lksSerweryWysylajDaneSlownikowe = fkKonfiguracja.WDSSerwery;

                #endregion
                
                return true;
            }
            else
            {
                return false;
            }
        }
        public void ZmienKonfiguracje()
        {
            // Public entry point that hands over to the inherited mbZmienKonfiguracje with the
            // argument true.
            mbZmienKonfiguracje(true);
        }
        public bool CzytajKonfiguracje()
        {
            // Public entry point that returns the result of the inherited mOdczytajKonfiguracje.
            return mOdczytajKonfiguracje();
        }
        #endregion
    }
    /// <summary>
    /// Holds one server's settings. Its defaults are an empty string for text values,
    /// RodzajInterfejsu SQL, Port 1, CzestotliwoscKomunikacji 60, GodzinaKomunikacji set to the
    /// date the object was created, and LogPoziomSzczegolow TylkoBledy.
    /// </summary>
    public class KonfiguracjaSerwera
    {
        #region Właściwości
        private string m_strConnectionString = string.Empty;
        public string _ConnectionString
        {
            get 
            {
                // Built only while the cache is empty. Once built, later changes to Serwer,
                // Uzytkownik, Haslo or BazaDanych do not show up in it.
                if (this.m_strConnectionString.Length == 0)
                {
                      // A null password becomes empty through "" + Haslo, and each double quote in
                      // it is doubled inside the quoted pwd value. For example, ab"c becomes
                      // pwd="ab""c". Application Name is the entry assembly's name.
                      this.m_strConnectionString = String.Format("server={0};uid={1};pwd=\"{2}\";database={3};pooling=true;Application Name={4};", this.Serwer, this.Uzytkownik, ("" + this.Haslo).Replace("\"", "\"\""), this.BazaDanych, System.Reflection.Assembly.GetEntryAssembly().GetName().Name);
                }
                return m_strConnectionString;
            }
        }

        /// <summary>
        /// A single connection per object, created on first use with the connection string that
        /// applies at that moment.
        /// </summary>
        private SqlConnection m_SqlConnection = null;
        public SqlConnection _SqlConnection
        {
            get
            {
                if (m_SqlConnection == null)
                {
                    m_SqlConnection = new SqlConnection(this._ConnectionString);
                }
                // Up to 10 passes, each ending with a one-second pause unless the connection is
                // already Open. Passes that find Executing or Fetching restart the count of 10 and
                // use up one of 600 extra tries.
                int iLicznik = 600;
                for (int i = 10; i > 0 && iLicznik > 0; i--)
                {
                    switch (m_SqlConnection.State)
                    {
                        case System.Data.ConnectionState.Closed:
                            // Open failures are not caught here, so they reach the caller of the
                            // getter.
                            m_SqlConnection.Open();
                            break;
                        case System.Data.ConnectionState.Broken:
                            // A broken connection is closed before being reopened.
                            m_SqlConnection.Close();
                            m_SqlConnection.Open();
                            break;
                        case System.Data.ConnectionState.Open:
                        case System.Data.ConnectionState.Connecting:
                        case System.Data.ConnectionState.Open | System.Data.ConnectionState.Connecting:
                        case System.Data.ConnectionState.Open | System.Data.ConnectionState.Executing:
                        case System.Data.ConnectionState.Connecting | System.Data.ConnectionState.Executing:
                        case System.Data.ConnectionState.Open | System.Data.ConnectionState.Connecting | System.Data.ConnectionState.Executing:
                            // These states need no action in this pass; the check below decides
                            // whether to stop or to wait and look again.
                            break;
                        case System.Data.ConnectionState.Executing:
                        case System.Data.ConnectionState.Fetching:
                            // Setting i to 10 means the loop's i-- makes it 9, so the countdown
                            // starts again. iLicznik caps this at 600 extra passes.
                            i = 10;
                            iLicznik--;
                            break;

                    }
                    // Leaving as soon as the state is Open. Open at the first pass means no pause
                    // at all.
                    if (m_SqlConnection.State == System.Data.ConnectionState.Open)
                    { break; }
                    System.Threading.Thread.Sleep(1000);
                }
                // Returned in whatever state the loop ended with, which may not be Open once all
                // tries are used up.
                return m_SqlConnection; 
            }
        }

        private string m_strNazwa = "";
        public string Nazwa
        {
            get { return m_strNazwa; }
            set { m_strNazwa = value; }
        }
        /// <summary>
        /// Chooses which fields Opis shows: SQL shows Serwer and BazaDanych, Remoting shows Adres
        /// and Port, Plikowy shows KatalogWymiany.
        /// </summary>
        private EnumRodzajInterfejsu m_eriRodzajInterfejsu = EnumRodzajInterfejsu.SQL;
        public EnumRodzajInterfejsu RodzajInterfejsu
        {
            get { return m_eriRodzajInterfejsu; }
            set { m_eriRodzajInterfejsu = value; }
        }
        private EnumTypStanowiska m_etsTypStanowiska;
        public EnumTypStanowiska TypStanowiska
        {
            get { return m_etsTypStanowiska; }
            set { m_etsTypStanowiska = value; }
        }
        private bool m_bSprawdzajZgodnoscBaz = false;
        public bool SprawdzajZgodnoscBaz
        {
            get { return m_bSprawdzajZgodnoscBaz; }
            set { m_bSprawdzajZgodnoscBaz = value; }
        }
        private bool m_bCzyZablokowany = false;
        public bool CzyZablokowany
        {
            get { return m_bCzyZablokowany; }
            set { m_bCzyZablokowany = value; }
        }
        private int m_iNrStanowiska = 0;
        public int NrStanowiska
        {
            get { return m_iNrStanowiska; }
            set { m_iNrStanowiska = value; }
        }
        private string m_strSerwer = "";
        public string Serwer
        {
            get { return m_strSerwer; }
            set { m_strSerwer = value; }
        }
        private string m_strUzytkownik = "";
        public string Uzytkownik
        {
            get { return m_strUzytkownik; }
            set { m_strUzytkownik = value; }
        }
        private string m_strHaslo = "";
        public string Haslo
        {
            get { return m_strHaslo; }
            set { m_strHaslo = value; }
        }
        private string m_strBazaDanych = "";
        public string BazaDanych
        {
            get { return m_strBazaDanych; }
            set { m_strBazaDanych = value; }
        }
        private string m_strAdres = "";
        public string Adres
        {
            get { return m_strAdres; }
            set { m_strAdres = value; }
        }
        private short m_sPort = 1;
        public short Port
        {
            get { return m_sPort; }
            set { m_sPort = value; }
        }
        private string m_strKlucz = "";
        public string Klucz
        {
            get { return m_strKlucz; }
            set { m_strKlucz = value; }
        }
        /// <summary>
        /// Holds the date on which the object was created. Only the hour and minute are saved by
        /// TorroVex.
        /// </summary>
        private DateTime m_dtGodzinaKomunikacji = DateTime.Today;
        public DateTime GodzinaKomunikacji
        {
            get { return m_dtGodzinaKomunikacji; }
            set { m_dtGodzinaKomunikacji = value; }
        }
        /// <summary>
        /// Shown by Opis with the unit min.
        /// </summary>
        private int m_iCzestotliwoscKomunikacji = 60;
        public int CzestotliwoscKomunikacji
        {
            get { return m_iCzestotliwoscKomunikacji; }
            set { m_iCzestotliwoscKomunikacji = value; }
        }
        private string m_strKatalogWymiany = "";
        public string KatalogWymiany
        {
            get { return m_strKatalogWymiany; }
            set { m_strKatalogWymiany = value; }
        }

        private EnumLogPoziomSzczegolow m_eLogPoziomSzczegolow = EnumLogPoziomSzczegolow.TylkoBledy;
        public EnumLogPoziomSzczegolow LogPoziomSzczegolow
        {
            get { return m_eLogPoziomSzczegolow; }
            set { m_eLogPoziomSzczegolow = value; }
        }

        public string Opis
        {
            get
            {
                string strret = "";
                // Any other interface value leaves the text empty, so only the frequency part
                // follows.
                switch (m_eriRodzajInterfejsu)
                {
                    case EnumRodzajInterfejsu.SQL:
                        {
                            strret = m_strSerwer + "/" + m_strBazaDanych;
                            break;
                        }
                    case EnumRodzajInterfejsu.Remoting:
                        {
                            strret = m_strAdres + ":" + m_sPort.ToString ();
                            break;
                        }
                    case EnumRodzajInterfejsu.Plikowy:
                        {
                            strret = m_strKatalogWymiany;
                            break;
                        }
                }
                // For example, SQL with Serwer srv, BazaDanych db1 and frequency 60 gives "srv/db1
                // @ 60 min.".
                strret += (" @ " + m_iCzestotliwoscKomunikacji.ToString() + " min.");
                return strret;
            }
        }
        #endregion
    }
}
