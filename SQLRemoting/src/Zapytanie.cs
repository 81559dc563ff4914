using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using System.Reflection;

namespace SQLRemoting
{
    public class Zapytanie : MarshalByRefObject
    {
        SQLRemotingKonfig.KonfigSQLRemoting Konfig = new SQLRemotingKonfig.KonfigSQLRemoting();
        Narzedzia.KonwersjeDataSet K = new Narzedzia.KonwersjeDataSet();
        Narzedzia.SzyfrowanieDES m_szyfrowanieDES = new Narzedzia.SzyfrowanieDES();
        Narzedzia.Log m_log = new Narzedzia.Log("SQLRemoting");

        public Zapytanie()
        {
            m_szyfrowanieDES.UstawKLucz(Konfig.Klucz);
            K.SzyfrowanieDES = m_szyfrowanieDES;
        }

        /// <summary>
        /// Prosta komendaSQL, komenda może być tabelą, proceduą lub widokiem - Insert, Delete, Update lub Select
        /// WYnik w Dataset
        /// </summary>
        /// <param name="KomendaString">
        /// Wejście, ciąg znaków SQL w formacie XML, początek robi się wykonaniem stringu KonwComString(SqlCommand com) w klasie Narzedzia.KonwersjaSQLCommand
        /// </param>
        /// <param name="Wynik">
        /// Pusty stosowany w przypadku Select, Insert, Update, Delete
        /// </param>
        /// <returns>
        /// Jeżeli wszystko było ok zwraca pusty, w przeciwnym razie opis błędu.
        /// KomendaString msui być wyjściowym polem, takim samym jak wejściowe, bo ewentualne wyjściowe dla procedurs parametrs jak pola nie zwracane
        /// Konwersja Wyniku na Dataset DataSet NazwaDataSetu = K.KonwDataSetByteToDataSet(R.Wynik); mj.Books = NazwaDataSetu; dataGridView1.DataSource = mj; dataGridView1.DataMember = "Dane"; 
        /// żeby z połączenia można było skorzystać musi być dostęp do SQLRemotingKonfig.KonfigSQLRemoting
        /// </returns>

        public string KomendaSQL(ref string KomendaString, ref Byte[] Wynik)
        {

            SqlCommand cmd = new SqlCommand();
            DataSet AdoTable = new DataSet();

            using (Narzedzia.SqlPolaczenie con = new Narzedzia.SqlPolaczenie())
            {
                con.mSerwer = Konfig.NazwaSerwera;
                con.mUzytkownik = Konfig.Uzytkownik;
                con.mHaslo = Konfig.Haslo;
                con.mBazaDanych = Konfig.BazaDanych;
                con.mNazwaAplikacji = Assembly.GetEntryAssembly().GetName().Name;
                try
                {

                    cmd = Narzedzia.KonwersjaSQLCommand.KonwStringCom(KomendaString);
                    cmd.Connection = con.Connection;
                    con.Open();

                    AdoTable.Tables.Add("T");
                    SqlDataReader QueryReader = cmd.ExecuteReader();
                    AdoTable.Tables[0].Load(QueryReader);
                    QueryReader.Close();

                    if (K.KonwDataSetByteNew(AdoTable, ref Wynik))
                    {
                        KomendaString = Narzedzia.KonwersjaSQLCommand.KonwComString(cmd);
                        return "";
                    }
                    else
                    {
                        m_log.Blad(0, K.OpisBledu);

                        return K.OpisBledu; 
                    }
                }
                catch (Exception Blad)
                {
                    m_log.BladKrytyczny(0, Blad);
                    m_log.Debuggowanie(0, Blad);
                    return Blad.Message;
                }
            }

        }

        /// <summary>
        /// Uniwersalna komenda SQL -- umożliwia wykonania wielu zapytań w jednym konteście połączzenia, używać gdy ważna jest szybkość połączenia, iż jest podobno najwolniejszą operacją.
        /// Lub gdy z jakiś względów, zapytania muszą być wykonane w jednym konteście połączzenia
        /// </summary>
        /// <param name="TekstZapytaniaBajty">Tekst zapytań w postaci bajtów UTF8 szyfrowanych przez Narzedzia.SzyfrowanieDES.
        /// Rozdzielone znakiem | bez żadnych spacji na początku i końcy</param>
        /// <param name="NazwyTabelBajty">Nazwy tabel odpowiadające tekstom zapytań w postaci bajtów UTF8 szyfrowanych przez Narzedzia.SzyfrowanieDES.
        /// Jeżeli nazw jest mniej niż tekstów to brakujące tabele dostają nazwy TWNr0, TWNr1.. TWNr n, gdzie n to numer tekstu
        /// Rozdzielone znakiem | bez żadnych spacji na początku i końcy. Powtórzona nazwa dostaje dopisany znak _
        /// Pusty tekst zapytania nie jest traktowany jako blad i jest pomijany.
        /// </param>
        /// <param name="KomunikatBledu">Defakto tylko wyjściowy. Przy wykryciu błędu wstawia komunikat.</param>
        /// <returns>Return może zawierać wiele tabel kolenych tabel odpowiadające kolejnym nazwą tekstu rozdzielonym znakiem | tzn Query1 | Query2 -- Tabela[0] to wszystko dla part tekstu 1, Tabela[1] to wszystko dla tekstu 2.. nazwy tabel odpowiadają nazwą rozdzielonym znakiem | jeżeli jakaś nazwa nie będzie wstawiona to będzie TWNr0, TWNr1 itd...</returns>
        public Byte[] ZapytanieUniwersalneSQL(Byte[] TekstZapytaniaBajty, Byte[] NazwyTabelBajty, ref string KomunikatBledu)
        {
            DataSet AdoTable = new DataSet("Dane");
            KomunikatBledu = String.Empty;
            try
            {

                if ((TekstZapytaniaBajty = m_szyfrowanieDES.OdSzyfrujBajt(TekstZapytaniaBajty)) == null)
                {
                    m_log.Blad(0, "Błąd odszyfrowania tekstów zapytań " +  m_szyfrowanieDES.OpisBledu);
                    KomunikatBledu = "Błąd odszyfrowania tekstów zapytań " + m_szyfrowanieDES.OpisBledu;
                    return null;
                }
                string TekstZapytania = Encoding.UTF8.GetString(TekstZapytaniaBajty);


                if ((NazwyTabelBajty = m_szyfrowanieDES.OdSzyfrujBajt(NazwyTabelBajty)) == null)
                {
                    m_log.Blad(0, "Błąd odszyfrowania nazw tabel " + m_szyfrowanieDES.OpisBledu);
                    KomunikatBledu = "Błąd odszyfrowania nazw tabel " + m_szyfrowanieDES.OpisBledu;
                    return null;
                }
                string NazwyTabel = Encoding.UTF8.GetString(NazwyTabelBajty);

                byte[] WynikInternal = null;

                string[] WyrazyZapytania;
                string[] WyrazyNazw;
                string NazwaZapytania = "";
                bool flaga = false;
                using (Narzedzia.SqlPolaczenie con = new Narzedzia.SqlPolaczenie())
                {
                    con.mSerwer = Konfig.NazwaSerwera;
                    con.mUzytkownik = Konfig.Uzytkownik;
                    con.mHaslo = Konfig.Haslo;
                    con.mBazaDanych = Konfig.BazaDanych;
                    con.mNazwaAplikacji = Assembly.GetEntryAssembly().GetName().Name;
                    con.Open();
                    SqlCommand comSQL = new SqlCommand();
                    comSQL.CommandType = CommandType.Text;
                    comSQL.Connection = con.Connection;
                    comSQL.CommandTimeout = 0;

                    WyrazyZapytania = TekstZapytania.Split('|');
                    WyrazyNazw = NazwyTabel.Split('|');

                    for (int i = 0; (i < WyrazyZapytania.Length) ; i++)
                    {
                        try
                        {
                            if (WyrazyZapytania[i].Length > 0)
                            {
                                if (WyrazyNazw.Length > i && WyrazyNazw[i].Length > 0) { NazwaZapytania = WyrazyNazw[i]; }
                                else
                                {
                                    NazwaZapytania = "TWNr" + i.ToString().Trim();
                                }


                                while (AdoTable.Tables[NazwaZapytania] != null)
                                {
                                    NazwaZapytania = NazwaZapytania + "_";
                                }

                                AdoTable.Tables.Add(NazwaZapytania);

                                comSQL.CommandText = WyrazyZapytania[i].Trim();

                                SqlDataAdapter RozmiarSQLAppsAdapter = new SqlDataAdapter(comSQL);
                                RozmiarSQLAppsAdapter.Fill(AdoTable, NazwaZapytania);
                            }

                        }
                        catch (Exception Blad)
                        {
                            m_log.BladKrytyczny(0, Blad);
                            m_log.Debuggowanie(0, Blad);
                            KomunikatBledu = KomunikatBledu + Blad.Message + " ";
                            flaga = true;
                            break;
                        }
                    }
                }
                if (flaga) { return null; }

                if (K.KonwDataSetByteNew(AdoTable, ref WynikInternal))
                {
                    return WynikInternal;
                }
                else
                {
                    m_log.Blad(0, K.OpisBledu);
                    KomunikatBledu = KomunikatBledu + K.OpisBledu;
                    return null;
                }
            }
            catch (Exception Blad)
            {
                m_log.BladKrytyczny(0, Blad);
                m_log.Debuggowanie(0, Blad);
                KomunikatBledu = Blad.Message;
                return null;
            }
        }

    }
}
