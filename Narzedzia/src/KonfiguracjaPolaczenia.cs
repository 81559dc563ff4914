/*
 * Keeps the database connection settings in one DES-encrypted file, and shows a settings dialog
 * when they are missing or a connection cannot be opened. The base class owns the file path, the
 * cipher key and IV, the encrypt and decrypt steps and the parameter-escaping helpers. Three
 * virtual hooks let a subclass parse the decrypted text, edit its values and serialise them back.
 * KonfiguracjaPolaczenia is that subclass: one private static instance holds every setting and is
 * reached only through static properties and methods. Reading runs file, decryption, UTF-16 text,
 * marker check, parsing; changing runs optional re-read, dialog, serialisation, encryption, file.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Narzedzia
{
    /// <summary>
    /// Base for encrypted "Name: value; " configuration files. Subclasses must set m_strPlik before
    /// any read or write and override mOdczytaj, mZmienKonfiguracje and mPodajKonfiguracje, whose
    /// defaults accept any text and serialise to an empty string.
    /// </summary>
    public class KonfiguracjaPolaczeniaBazowa
    {
        /// <summary>
        /// Ścieżka do pliku z konfiguracją połączenia
        /// </summary>
        protected string m_strPlik = "";

        /// <summary>
        /// Klucz
        /// </summary>
        protected string m_strKlucz = "";

        /// <summary>
        /// Stringowy element testowy
        /// </summary>
        protected string m_strTest = "Test: Test; ";

        /// <summary>
        /// DES key and IV used for both encryption and decryption; their contents are assigned in
        /// mUstawKlucz, so each read or write path calls that method before creating a cipher.
        /// </summary>
        private byte[] m_tab_byKlucz = new byte[8];
        private byte[] m_tab_byIV = new byte[8];

        /// <summary>
        /// Set once mUstawKlucz has filled the arrays, so later calls return at once.
        /// </summary>
        private bool m_bKluczUstawiony;

        /// <summary>
        /// Fills the key and IV on the first call only; reading and writing must use the same
        /// arrays or a saved file will not decrypt.
        /// </summary>
        private void mUstawKlucz()
        {
            if (m_bKluczUstawiony == true)
                return;

            if (m_tab_byKlucz == null)
                m_tab_byKlucz = new byte[8];

            // Ustawiam klucz:
            m_tab_byKlucz = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };

            if (m_tab_byIV == null)
                m_tab_byIV = new byte[8];

            // Ustawiam IV:
            m_tab_byIV = new byte[8] { 1, 2, 3, 4, 5, 6, 7, 8 };

            m_bKluczUstawiony = true;
        }

        /// <summary>
        /// Odczytuje konfigurację z pliku
        /// </summary>
        protected bool mOdczytajKonfiguracje()
        {
            // Returns false without touching any field when the file is missing, cannot be opened,
            // fails to decrypt or lacks the m_strTest marker; only when all of these pass does
            // mOdczytaj parse the text and decide the result.
            String strKonfiguracja;

                //przygotowanie zmiennych

                        if (File.Exists(m_strPlik) == false)
                            return false;


                        // Key and IV must be ready before the decryptor is created below.
                        mUstawKlucz();
            
                        FileStream fsKonfiguracjaPlik = null;

                        try
                        {
                            fsKonfiguracjaPlik = new FileStream(m_strPlik, FileMode.Open, FileAccess.Read);
                        }
                        catch (Exception ex)
                        {
                            Wyjatki.Obsluz(ex, Napisy.Napis("Nie udało się odczytać pliku konfiguracji połączenia"));
                            return false;
                        }

                        strKonfiguracja = "";

                        //odszyfrowanie danych z pliku
                        DESCryptoServiceProvider objDESCryptoServiceProvider = null;
                        ICryptoTransform objICryptoTransform;
                        CryptoStream objCryptoStream;
                        StreamReader objStreamReader;


                        try
                        {
                            // The provider's default mode and padding must match those used by
                            // mbZapiszWPliku; a wrong key or a damaged file can raise a
                            // CryptographicException during ReadToEnd, which the catch below
                            // reports.
                            objDESCryptoServiceProvider = new DESCryptoServiceProvider();
                            objDESCryptoServiceProvider.IV = m_tab_byIV;
                            objDESCryptoServiceProvider.Key = m_tab_byKlucz;

                            objICryptoTransform = objDESCryptoServiceProvider.CreateDecryptor();

                            fsKonfiguracjaPlik.Position = 0;

                            objCryptoStream = new CryptoStream(fsKonfiguracjaPlik, objICryptoTransform,
                                CryptoStreamMode.Read);

                            // UnicodeEncoding is UTF-16 little-endian, the same encoding
                            // ZapiszKonfiguracjeDoPliku uses to produce the bytes, so the two must
                            // change together.
                            objStreamReader = new StreamReader(objCryptoStream, new UnicodeEncoding());

                            strKonfiguracja = objStreamReader.ReadToEnd();

                            // Closing the reader also closes the CryptoStream and, through it, the
                            // file stream, which releases the file handle on the success path.
                            objStreamReader.Close();
                            objCryptoStream.Close();
                        }
                        catch (System.Exception ex)
                        {
                            // The reader may not exist yet when an exception is thrown, so the
                            // file stream is closed directly to release the handle.
                            fsKonfiguracjaPlik.Close();
                            Wyjatki.Obsluz(ex, Napisy.Napis("Nie udało się odszyfrować konfiguracji połączenia"));
                            return false;
                        }

                        string str1 = m_strTest;
                        // Text that decrypted without an exception can still be unrelated data;
                        // finding the marker that mPodajKonfiguracje always writes first is the
                        // check that the content is a saved configuration.
                        int iPosition1 = strKonfiguracja.IndexOf(str1);
                        if( iPosition1 == -1 )
                        {
                            Wyjatki.Obsluz(Napisy.Napis("Nie udało się odczytać konfiguracji połączenia"));
                            return false;
                        }

                        return mOdczytaj(strKonfiguracja);
        }


        /// <summary>
        /// Zmienia konfigurację połączenia
        /// </summary>
        protected bool mbZmienKonfiguracje( bool p_bOdczytaj )
        {
            mUstawKlucz();
            
            // The result of the re-read is ignored, so a missing or unreadable file still opens
            // the dialog, prefilled with whatever values are in memory.
            if( p_bOdczytaj )            
                mOdczytajKonfiguracje();
            // The && short-circuits: a cancelled dialog writes nothing and returns false;
            // otherwise the result is that of the save.
            return mZmienKonfiguracje() && ZapiszKonfiguracjeDoPliku();
        }

        /// <summary>
        /// Zapisuje konfigurację do pliku
        /// </summary>
        public bool ZapiszKonfiguracjeDoPliku()
        {
            //Obliczam ile to będzie zajmować bajtów
            //Zapisuję tablicę konfiguracji w pliku
            try
            {
                // Serialises the current values through the subclass hook and encodes them as
                // UTF-16 for mbZapiszWPliku; any exception here, including one from the hook,
                // gives false without a message.
                string strKonfiguracja = mPodajKonfiguracje();
                mUstawKlucz();

                UnicodeEncoding objUnicodeEncoding = new UnicodeEncoding();
                byte[] byKonfiguracja = objUnicodeEncoding.GetBytes(strKonfiguracja);

                return mbZapiszWPliku(byKonfiguracja);

            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Zapiszuje konfigurację w pliku
        /// </summary>
        public bool mbZapiszWPliku(byte[] p_byKonfiguracja)
        {
            // FileMode.Create truncates an existing file, so the old configuration is gone as soon
            // as the stream opens, before encryption starts.
            FileStream fsKonfiguracjaPlik = null;

            try
            {
                fsKonfiguracjaPlik = new FileStream(m_strPlik, FileMode.Create, FileAccess.Write);
            }
            catch (Exception ex)
            {
                Wyjatki.Obsluz(ex, "Nie udało się zapisać konfiguracji połączenia");
                return true;
            }

            //Zaszyfrowanie danych z pliku
            DESCryptoServiceProvider objDESCryptoServiceProvider = null;
            ICryptoTransform objICryptoTransform;
            CryptoStream objCryptoStream;
            int i;

            try
            {
                objDESCryptoServiceProvider = new DESCryptoServiceProvider();
                objDESCryptoServiceProvider.IV = m_tab_byIV;
                objDESCryptoServiceProvider.Key = m_tab_byKlucz;

                objICryptoTransform = objDESCryptoServiceProvider.CreateEncryptor();

                objCryptoStream = new CryptoStream(fsKonfiguracjaPlik, objICryptoTransform, CryptoStreamMode.Write);

                objCryptoStream.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
                // Closing the CryptoStream writes the final padded block and closes the file
                // stream; without it the last block would be missing and the file would not
                // decrypt.
                objCryptoStream.Close();
            }
            catch (CryptographicException)
            {
                // When encryption throws a CryptographicException, the plain bytes are XORed in
                // place with the key bytes, cycling every 8 (byte 9 uses key byte 9 % 8 = 1), and
                // written to the file directly; the caller's array is changed by this.
                for (i=0;i < p_byKonfiguracja.Length ; i++)
                    p_byKonfiguracja[i] ^= m_tab_byKlucz[i % 8];


                fsKonfiguracjaPlik.Write(p_byKonfiguracja, 0, p_byKonfiguracja.Length);
            }
            fsKonfiguracjaPlik.Close();
            // Reached after either the encrypted write or the XOR write.
            return true;
        }

        /// <summary>
        /// Usuwa plik z konfiguracją połączenia
        /// </summary>
        protected void mUsunPlik()
        {
            try
            {
                // Any exception from deleting is swallowed; File.Delete does nothing when the file
                // is absent.
                File.Delete(m_strPlik);
            }
            catch
            { }
        }

        /// <summary>
        /// Pobiera Z pod wskazanej zmiennej, pojedynczy parametr z konfiguracji
        /// </summary>
        protected string mstrOdczytajParametr(ref string r_strKonfiguracja, string p_strParametr)
        {
            //Brak parametru
            if (r_strKonfiguracja.IndexOf(p_strParametr) == -1)
                return "";

            // Expects the text to begin with p_strParametr: the value runs from just after the
            // name to the first unpaired semicolon, and the text passed by ref is cut past that
            // semicolon so the next call sees the following parameter.
            int iPosition = miKoniecParametru(r_strKonfiguracja);

            string strParametr = "";
            // No terminating semicolon: the value runs to the end and the whole input is consumed,
            // leaving an empty string.
            if (iPosition == -1)
            {
                iPosition = r_strKonfiguracja.Length;
                strParametr = r_strKonfiguracja.Substring(p_strParametr.Length, iPosition - p_strParametr.Length);
                r_strKonfiguracja = "";
            }
            else
            {
                strParametr = r_strKonfiguracja.Substring(p_strParametr.Length, iPosition - p_strParametr.Length);

                // Skips only the semicolon; the space that follows stays at the front of the
                // remaining text.
                iPosition++;
                r_strKonfiguracja = r_strKonfiguracja.Substring(iPosition, r_strKonfiguracja.Length - iPosition);
            }
            // Leading spaces are dropped from the value, and doubled semicolons become single
            // ones, undoing mstrZapiszParametr.
            return strParametr.TrimStart(' ').Replace(";;", ";");
        }

        /// <summary>
        /// Zapisuje wartość parametru tak, by średnik w niej nie kończył parametru (podwojony)
        /// </summary>
        protected static string mstrZapiszParametr(string p_strWartosc)
        {
            // Concatenating with "" turns null into an empty string. Each ';' is doubled, so "a;b"
            // is stored as "a;;b", which miKoniecParametru treats as part of the value.
            return ("" + p_strWartosc).Replace(";", ";;");
        }

        /// <summary>
        /// Zwraca pozycję średnika kończącego parametr (podwojone średniki należą do wartości) lub -1
        /// </summary>
        protected static int miKoniecParametru(string p_strKonfiguracja)
        {
            // Example: in "Serwer: a;;b; ..." the ';' at 9 is followed by ';', so the search
            // resumes at 11 and returns 12. In "Serwer: a;;; " (value "a;") the pair at 9 and 10
            // is skipped and 11 is returned, so a value ending in a semicolon still parses.
            // Returns -1 when no ';' is left.
            int iPosition = p_strKonfiguracja.IndexOf(';');
            while (iPosition != -1 && iPosition + 1 < p_strKonfiguracja.Length && p_strKonfiguracja[iPosition + 1] == ';')
                iPosition = p_strKonfiguracja.IndexOf(';', iPosition + 2);
            return iPosition;
        }

        /// <summary>
        /// Odczytuje konfigurację z pliku
        /// </summary>
        protected virtual bool mOdczytaj(string p_strKonfiguracja)
        {
            // Default parse accepts any text and stores nothing.
            return true;
        }
        /// <summary>
        /// Zmienia aktualną konfigurację
        /// </summary>
        protected virtual bool mZmienKonfiguracje()
        {
            // Default edit step reports success, so mbZmienKonfiguracje goes straight to saving.
            return true;
        }
        /// <summary>
        /// Konwertuje konfigurację do stringa
        /// </summary>
        protected virtual string mPodajKonfiguracje()
        {
            // Default serialisation is empty, which would save a file without the marker that
            // mOdczytajKonfiguracje requires.
            return "";
        }

    }

    /// <summary>
    /// Klasa służąca do obsługi konfiguracji SQLServer
    /// </summary>
    public class KonfiguracjaPolaczenia : KonfiguracjaPolaczeniaBazowa
    {
        /// <summary>
        /// Created on first use of the class; its constructor sets the file path, and every static
        /// member below works on its fields, so all callers share one set of settings.
        /// </summary>
        private static KonfiguracjaPolaczenia konfiguracja = new KonfiguracjaPolaczenia();

        // Numer stanowiska
        private int m_iNrStanowiska = 1;
        // Rodzaj połączenia
        private int m_iRodzajPolaczenia;
        // Nazwa komputera z zainstalowanym serwerem
        private string m_strSerwer = "";
        // Użytkownik bazy danych
        private string m_strUzytkownik = "";
        // Hasło dostępu
        private string m_strHaslo = "";

        // Nazwa bazy danych
        private string m_strBazaDanych = "";

        // Adres serwera (TCP/IP)
        private string m_strAdresSerwera = "";
        // Port serwera (TCP/IP)
        private short m_shoPortSerwera = 9001;

        #region Zabezpieczenie podstawowe

        /// <summary>
        /// Rodzaj połączenia
        /// </summary>
        public static int RodzajPolaczenia
        {
            get
            {
                return konfiguracja.m_iRodzajPolaczenia;
            }
            set
            {
                // mZmienKonfiguracje resets this to 0 whenever the dialog is confirmed.
                konfiguracja.m_iRodzajPolaczenia = value;
            }
        }

        /// <summary>
        /// Numer stanowiska
        /// </summary>
        public static int NrStanowiska
        {
            get
            {
                return konfiguracja.m_iNrStanowiska;
            }
            set
            {
                konfiguracja.m_iNrStanowiska = value;
            }
        }

        /// <summary>
        /// Nazwa serwera
        /// </summary>
        public static string Serwer
        {
            get
            {
                // Serwer is the only getter that loads lazily: while the name is empty, each read
                // retries the file, and a successful load fills the other fields as well. The
                // other getters return whatever is in memory.
                if (konfiguracja.m_strSerwer.Length < 1)
                    konfiguracja.mOdczytajKonfiguracje();

                return konfiguracja.m_strSerwer;
            }
            set
            {
                konfiguracja.m_strSerwer = value;
            }
        }

        /// <summary>
        /// Użytkownik bazy danych
        /// </summary>
        public static string Uzytkownik
        {
            get
            {
                return konfiguracja.m_strUzytkownik;
            }
            set
            {
                konfiguracja.m_strUzytkownik = value;
            }
        }


        /// <summary>
        /// Hasło użytkownika
        /// </summary>
        public static string Haslo
        {
            get
            {
                return konfiguracja.m_strHaslo;
            }
            set
            {
                konfiguracja.m_strHaslo = value;
            }
        }


        /// <summary>
        /// Baza danych
        /// </summary>
        public static string BazaDanych
        {
            get
            {
                return konfiguracja.m_strBazaDanych;
            }
            set
            {
                konfiguracja.m_strBazaDanych = value;
            }
        }

        /// <summary>
        /// Adres serwera (Remoting TCP)
        /// </summary>
        public static string AdresSerwera
        {
            get
            {
                return konfiguracja.m_strAdresSerwera;
            }
            set
            {
                konfiguracja.m_strAdresSerwera = value;
            }
        }
        /// <summary>
        /// Port serwera (Remoting TCP)
        /// </summary>
        public static short PortSerwera
        {
            get
            {
                // Holds 9001 until a file or the dialog sets another value.
                return konfiguracja.m_shoPortSerwera;
            }
            set
            {
                konfiguracja.m_shoPortSerwera = value;
            }
        }

        /// <summary>
        /// Klucz
        /// </summary>
        public static string Klucz
        {
            get
            {
                // Stored and edited like any other setting; the file cipher uses the arrays from
                // mUstawKlucz, not this value.
                return konfiguracja.m_strKlucz;
            }
            set
            {
                konfiguracja.m_strKlucz = value;
            }
        }


        #endregion //Zabezpieczenie podstawowe



        #region Statyczne obsługa konfiguracji

        /// <summary>
        /// Konstruktor klasy chroni domyślny konstruktor oraz tworzy domyślną ścieżkę do pliku konfiguracji
        /// </summary>
        private KonfiguracjaPolaczenia()
        {
            // The file lives in Katalogi.DaneAplikacji under a fixed name.
            m_strPlik = Path.Combine(Katalogi.DaneAplikacji, "configZALTAREN.dat");
        }

        /// <summary>
        /// Odczytuje konfigurację i sprawdza połączenie, w razie potrzeby pozwala ją zmienić
        /// </summary>
        public static bool CzytajKonfiguracje()
        {
            // Example: with no file, bOdczytano is false, the || skips the probe and the dialog
            // opens. After a confirmed save bOdczytano is true, so later passes only re-probe. A
            // cancelled dialog returns false; otherwise the loop repeats until a connection opens.
            bool bOdczytano = konfiguracja.mOdczytajKonfiguracje();
            while (bOdczytano == false
                 || WykonajProbePolaczenia() == false)
            {
                if (konfiguracja.mbZmienKonfiguracje(true) == false)
                    return false;
                // The dialog has already put the new values in memory, so no re-read is needed
                // before the next probe.
                bOdczytano = true;
            }
            return true;
        }

        private static bool WykonajProbePolaczenia()
        {
            SqlPolaczenie _polaczenie = new SqlPolaczenie();
            // Success depends only on the result of SqlPolaczenie.Open; the object is local to
            // this call.
            return _polaczenie.Open();
        }

        /// <summary>
        /// Zmienia konfigurację połączenia
        /// </summary>
        public static bool ZmienKonfiguracje(bool p_bOdczytaj)
        {
            return konfiguracja.mbZmienKonfiguracje( p_bOdczytaj );
        }

        #endregion //Statyczne obsługa konfiguracji

        protected override bool mZmienKonfiguracje()
        {

            // The dialog receives every stored value, including the password, so the user edits
            // them rather than retyping them.
            FrmOpcjeSerwera frmOpcjeSerwera = new FrmOpcjeSerwera();
            frmOpcjeSerwera.NrStanowiska = m_iNrStanowiska;
            frmOpcjeSerwera.Serwer = m_strSerwer;
            frmOpcjeSerwera.Uzytkownik = m_strUzytkownik;
            frmOpcjeSerwera.Haslo = m_strHaslo;

            frmOpcjeSerwera.BazaDanych = m_strBazaDanych;

            frmOpcjeSerwera.Adres = m_strAdresSerwera;
            frmOpcjeSerwera.Port = m_shoPortSerwera;
            frmOpcjeSerwera.Klucz = m_strKlucz;
            
            // On OK the fields are overwritten from the dialog and RodzajPolaczenia is set to 0;
            // any other result leaves them unchanged and returns false, which stops the save.
            if (frmOpcjeSerwera.ShowDialog() == DialogResult.OK)
            {
                m_iNrStanowiska = frmOpcjeSerwera.NrStanowiska;
                m_iRodzajPolaczenia = 0;
                m_strSerwer = frmOpcjeSerwera.Serwer;
                m_strUzytkownik = frmOpcjeSerwera.Uzytkownik;
                m_strHaslo = frmOpcjeSerwera.Haslo;

                m_strBazaDanych = frmOpcjeSerwera.BazaDanych;

                m_strAdresSerwera = frmOpcjeSerwera.Adres;
                m_shoPortSerwera = frmOpcjeSerwera.Port;
                m_strKlucz = frmOpcjeSerwera.Klucz;

                return true;
            }

            return false;
        }

        protected override string mPodajKonfiguracje()
        {
            // Order and "; " separators must match mOdczytaj exactly. Numbers are written as is,
            // text fields go through mstrZapiszParametr. Example: NrStanowiska 1 and Serwer "a;b"
            // give "Test: Test; NrStanowiska: 1; RodzajPolaczenia: 0; Serwer: a;;b; ...", ending
            // with "; ".
            return
                  m_strTest
                + "NrStanowiska: " + m_iNrStanowiska
                + "; RodzajPolaczenia: " + m_iRodzajPolaczenia
                + "; Serwer: " + mstrZapiszParametr(m_strSerwer)
                + "; Uzytkownik: " + mstrZapiszParametr(m_strUzytkownik)
                + "; Haslo: " + mstrZapiszParametr(m_strHaslo)
                + "; BazaDanych: " + mstrZapiszParametr(m_strBazaDanych)
                + "; AdresSerwera: " + mstrZapiszParametr(m_strAdresSerwera)
                + "; PortSerwera: " + m_shoPortSerwera
                + "; Klucz: " + mstrZapiszParametr(m_strKlucz)
                + "; ";
        }

        protected override bool mOdczytaj (string p_strKonfiguracja)
        {
            try
            {
                string str1 = m_strTest;
                int iPosition1 = p_strKonfiguracja.IndexOf(str1);
                // Removes the marker by its length from the front; the position found above is not
                // used, so the text must begin with the marker.
                p_strKonfiguracja = p_strKonfiguracja.Substring( str1.Length, p_strKonfiguracja.Length - str1.Length );

                string str2 = "NrStanowiska: ";
                // Numeric values contain no ';', so plain IndexOf finds their end, and += 2 skips
                // the semicolon and the space. Example: in "NrStanowiska: 12; RodzajPolaczenia..."
                // the ';' is at 16, the value is Substring(14, 2) = "12" and the rest starts at
                // 18.
                int iPosition2 = p_strKonfiguracja.IndexOf(';');
                m_iNrStanowiska = Convert.ToInt32(p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length));
                iPosition2 += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iPosition2, p_strKonfiguracja.Length - iPosition2);

                str2 = "RodzajPolaczenia: ";
                iPosition2 = p_strKonfiguracja.IndexOf(';');
                m_iRodzajPolaczenia = Convert.ToInt32(p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length));
                iPosition2 += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iPosition2, p_strKonfiguracja.Length - iPosition2);

                str2 = "Serwer: ";
                // Text fields use miKoniecParametru so doubled semicolons stay inside the value
                // until Replace collapses them.
                iPosition2 = miKoniecParametru(p_strKonfiguracja);
                m_strSerwer = p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length).Replace(";;", ";");
                iPosition2 += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iPosition2, p_strKonfiguracja.Length - iPosition2);

                str2 = "Uzytkownik: ";
                iPosition2 = miKoniecParametru(p_strKonfiguracja);
                m_strUzytkownik = p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length).Replace(";;", ";");
                iPosition2 += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iPosition2, p_strKonfiguracja.Length - iPosition2);

                str2 = "Haslo: ";
                iPosition2 = miKoniecParametru(p_strKonfiguracja);
                m_strHaslo = p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length).Replace(";;", ";");
                iPosition2 += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iPosition2, p_strKonfiguracja.Length - iPosition2);

                str2 = "BazaDanych: ";
                iPosition2 = miKoniecParametru(p_strKonfiguracja);
                m_strBazaDanych = p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length).Replace(";;", ";");
                iPosition2 += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iPosition2, p_strKonfiguracja.Length - iPosition2);

                str2 = "AdresSerwera: ";
                iPosition2 = miKoniecParametru(p_strKonfiguracja);
                m_strAdresSerwera = p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length).Replace(";;", ";");
                iPosition2 += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iPosition2, p_strKonfiguracja.Length - iPosition2);

                str2 = "PortSerwera: ";
                iPosition2 = p_strKonfiguracja.IndexOf(';');
                m_shoPortSerwera = Convert.ToInt16(p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length));
                iPosition2 += 2;
                p_strKonfiguracja = p_strKonfiguracja.Substring(iPosition2, p_strKonfiguracja.Length - iPosition2);

                str2 = "Klucz: ";
                // Klucz is last; mPodajKonfiguracje writes a trailing "; ", but text that ends
                // without one still yields the value, running to the end.
                iPosition2 = miKoniecParametru(p_strKonfiguracja);
                if (iPosition2 == -1)
                {
                    iPosition2 = p_strKonfiguracja.Length;
                    m_strKlucz = p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length).Replace(";;", ";");
                    p_strKonfiguracja = "";
                }
                else
                {
                    m_strKlucz = p_strKonfiguracja.Substring(str2.Length, iPosition2 - str2.Length).Replace(";;", ";");
                    iPosition2++;
                    p_strKonfiguracja = p_strKonfiguracja.Substring(iPosition2, p_strKonfiguracja.Length - iPosition2);
                }

            }
            catch ( Exception ex )
            {
                // Any parse error lands here: a missing separator gives Substring a negative
                // length, and non-numeric text makes Convert throw. Fields parsed before the error
                // keep their new values.
                Wyjatki.Obsluz(ex, Napisy.Napis("Nie udało się odczytać konfiguracji połączenia"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Usuwa plik z konfiguracją połączenia
        /// </summary>
        public static void UsunPlik()
        {
            // Deletion errors are swallowed by mUsunPlik.
            konfiguracja.mUsunPlik();
        }

        /// <summary>
        /// Zapiszuje bezpośrednio plik z konfiguracją
        /// </summary>
        public static void ZapiszPlik()
        {
            // Saves the in-memory values without showing the dialog; the boolean result is
            // discarded.
            konfiguracja.ZapiszKonfiguracjeDoPliku();
        }



    }
}
