/*
 * Tests the data-transfer service end to end and its smaller parts. The end-to-end tests start a
 * private SQL Server under a temp folder and create databases from BelleLor.sql plus test tables.
 * They register tables in TAM_TabeleMigracji, build a TorroVex configuration, and run
 * ZALTARENSerwisManager until its worker stops. Results are read back as pipe-joined rows, both
 * from the target tables and from KST_KomunikacjaStatusy on the sending station. Other tests cover
 * exchange-folder naming, the unblocking options, the communication clock and the rejection of
 * missing or malformed settings files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using BelleLor;
using SolleLin;
using global::TorroVex;
using Xunit;
using TorroVexPlik = Tests.TorroVex.FrmKonfiguracjaTests.TorroVexPlik;

namespace Tests.MelleRa
{
    public class MelleRaTests
    {
        private static string Polaczenie(int port, string baza)
        {
            // All databases live on the one server started by the test; only the catalog name
            // differs.
            return "Data Source=127.0.0.1," + port + ";Initial Catalog=" + baza + ";User ID=sa;Password=x";
        }

        private static void Sql(int port, string baza, string sql)
        {
            using (SqlConnection c = new SqlConnection(Polaczenie(port, baza)))
            {
                c.Open();
                new SqlCommand(sql, c).ExecuteNonQuery();
            }
        }

        private static string[] Wiersze(int port, string baza, string sql)
        {
            DataTable t = new DataTable();
            new SqlDataAdapter(sql, Polaczenie(port, baza)).Fill(t);
            // Each row becomes its values joined by "|" and formatted with the invariant culture,
            // so decimals print as 10.50 and bits as True or False on any machine. Row order
            // follows the query, so assertions that expect more than one row use ORDER BY.
            return t.Rows.Cast<DataRow>().Select(w => string.Join("|", w.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)))).ToArray();
        }

        private static KonfiguracjaSerwera Serwer(int port, string baza, EnumTypStanowiska typ, int nr)
        {
            // Every station targets the same server. Nazwa and BazaDanych both take the database
            // name, and logging is at the most detailed level.
            return new KonfiguracjaSerwera { Nazwa = baza, Serwer = "127.0.0.1," + port, Uzytkownik = "sa", Haslo = "x;y", BazaDanych = baza, TypStanowiska = typ, NrStanowiska = nr, LogPoziomSzczegolow = EnumLogPoziomSzczegolow.Wszystko };
        }

        /// <summary>
        /// Starts the service as MelleRa's Main does and waits until its worker ends.
        /// </summary>
        private static void Uruchom(global::TorroVex.TorroVex konfiguracja, params string[] opcje)
        {
            // Start takes the options as Main would take command-line arguments.
            ZALTARENSerwisManager manager = new ZALTARENSerwisManager(konfiguracja);
            manager.Start(opcje);
            // Polls every 100 ms and blocks the test until the worker ends, with no time limit.
            while (manager.CzyPracuje())
            {
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void Przebieg_TransakcyjneDoZdalnejSlownikoweDoDwochCelow()
        {
            // A new data folder per run keeps databases from earlier runs out of this one.
            int port = global::SqlServer.Serwer.Start(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            try
            {
                string schemat = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(MelleRaTests).Assembly.Location), "BelleLor.sql"));
                // All four databases get the same schema and tables; only LOK holds the registry
                // and the rows to send.
                foreach (string baza in new[] { "LOK", "CEN", "SL1", "SL2" })
                {
                    Sql(port, "master", "CREATE DATABASE " + baza);
                    Sql(port, baza, schemat);
                    Sql(port, baza, "CREATE TABLE KRA_Kraje (KRA_ID int NOT NULL PRIMARY KEY, KRA_Nazwa nvarchar(50) NOT NULL); CREATE TABLE DSD_Dokumenty (DSD_ID int NOT NULL PRIMARY KEY, DSD_Kwota decimal(10,2) NULL); " +
                        "CREATE TABLE DSDU_DokumentyUsuniete (DSD_ID int NOT NULL PRIMARY KEY); CREATE TABLE ZAM_Zamowienia (ZAM_ID int NOT NULL PRIMARY KEY)");
                }
                // KRA_Kraje is registered as a dictionary table, sent to SL1 and SL2.
                // DSD_Dokumenty is transactional, with DSDU_DokumentyUsuniete as its deleted-rows
                // table. ZAM_Zamowienia is transactional.
                Sql(port, "LOK", "INSERT INTO TAM_TabeleMigracji (TAM_TabelaNazwa, TAM_CzyTabelaSlownikowa) VALUES ('KRA_Kraje', 1); " +
                    "INSERT INTO TAM_TabeleMigracji (TAM_TabelaNazwa, TAM_TabelaUsunieteNazwa, TAM_CzyTabelaTransakcyjna) VALUES ('DSD_Dokumenty', 'DSDU_DokumentyUsuniete', 1); " +
                    "INSERT INTO TAM_TabeleMigracji (TAM_TabelaNazwa, TAM_CzyTabelaTransakcyjna) VALUES ('ZAM_Zamowienia', 1); " +
                    "INSERT INTO KRA_Kraje VALUES (1, N'Polska'); INSERT INTO KRA_Kraje VALUES (2, N'Czechy'); INSERT INTO DSD_Dokumenty VALUES (1, 10.5); INSERT INTO DSD_Dokumenty VALUES (2, 20); " +
                    "INSERT INTO DSDU_DokumentyUsuniete VALUES (3); INSERT INTO ZAM_Zamowienia VALUES (7)");
                // CEN already holds row 3, which LOK lists as deleted, so a real transfer must
                // remove it.
                Sql(port, "CEN", "INSERT INTO DSD_Dokumenty VALUES (3, 30)");

                global::TorroVex.TorroVex konfiguracja = new global::TorroVex.TorroVex();
                konfiguracja.SerwerLokalny = Serwer(port, "LOK", EnumTypStanowiska.Lokal, 1);
                konfiguracja.WysylajDaneTransakcyjne = true;
                konfiguracja.SerwerWysylajDaneTransakcyjne = Serwer(port, "CEN", EnumTypStanowiska.Centrala, 0);
                konfiguracja.WysylajDaneSlownikowe = true;
                konfiguracja.SerweryWysylajDaneSlownikowe = new List<KonfiguracjaSerwera> { Serwer(port, "SL1", EnumTypStanowiska.StanowiskoSprzedazy, 1), Serwer(port, "SL2", EnumTypStanowiska.StanowiskoSprzedazy, 2) };

                // Without -I nothing is due before the next full hour.
                Uruchom(konfiguracja, "-O");
                // After the run without -I, CEN is untouched and still holds only row 3.
                Assert.Equal(new[] { "3|30.00" }, Wiersze(port, "CEN", "SELECT * FROM DSD_Dokumenty"));

                Uruchom(konfiguracja, "-I", "-O");
                // With -I, rows 1 and 2 arrive, and row 3 is gone because DSDU lists it.
                Assert.Equal(new[] { "1|10.50", "2|20.00" }, Wiersze(port, "CEN", "SELECT * FROM DSD_Dokumenty ORDER BY DSD_ID"));
                // ZAM_Zamowienia is still empty on CEN, so not every transactional table is sent
                // without -S.
                Assert.Empty(Wiersze(port, "CEN", "SELECT * FROM ZAM_Zamowienia"));
                Assert.Equal(new[] { "1|Polska", "2|Czechy" }, Wiersze(port, "SL1", "SELECT * FROM KRA_Kraje ORDER BY KRA_ID"));
                Assert.Equal(new[] { "1|Polska", "2|Czechy" }, Wiersze(port, "SL2", "SELECT * FROM KRA_Kraje ORDER BY KRA_ID"));
                // Three status rows for DSD: the sent rows 1 and 2 and the deleted id 3, which
                // carries a different KST_StatusWiersza.
                Assert.Equal(new[] { "1|1|1", "2|1|1", "3|2|1" }, Wiersze(port, "LOK", "SELECT KST_ID, KST_StatusWiersza, KST_Status FROM KST_KomunikacjaStatusy WHERE KST_TabelaNazwa = 'DSD_Dokumenty' AND KST_TypStanowiska = 0 ORDER BY KST_ID"));
                // One status row per country per sales station, so each dictionary target is
                // tracked on its own.
                Assert.Equal(new[] { "1|1", "2|1", "1|2", "2|2" }, Wiersze(port, "LOK", "SELECT KST_ID, KST_NrStanowiska FROM KST_KomunikacjaStatusy WHERE KST_TabelaNazwa = 'KRA_Kraje' AND KST_TypStanowiska = 2 ORDER BY KST_NrStanowiska, KST_ID"));

                // A row already sent is not sent again; -S sends every transactional table.
                Sql(port, "CEN", "UPDATE DSD_Dokumenty SET DSD_Kwota = 99 WHERE DSD_ID = 1");
                Uruchom(konfiguracja, "-I", "-O", "-S");
                // Row 1 keeps the 99 written on CEN, which shows it was not sent again, and ZAM
                // row 7 now arrives through -S.
                Assert.Equal(new[] { "1|99.00", "2|20.00" }, Wiersze(port, "CEN", "SELECT * FROM DSD_Dokumenty ORDER BY DSD_ID"));
                Assert.Equal(new[] { "7" }, Wiersze(port, "CEN", "SELECT * FROM ZAM_Zamowienia"));
            }
            finally
            {
                // Stops the server even when an assertion fails.
                global::SqlServer.Serwer.Stop(port);
            }
        }

        private static void UruchomZPliku(string plik)
        {
            TorroVexPlik konfiguracja = new TorroVexPlik(plik);
            // The run goes ahead only if the saved file reads back.
            Assert.True(konfiguracja.CzytajKonfiguracje());
            Uruchom(konfiguracja, "-I", "-O");
        }

        [Fact]
        public void KatalogWymiany_WierszeDoCentraliIStatusZPowrotem()
        {
            string katalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The server's data sits under the exchange folder, so the single delete in finally
            // removes both.
            int port = global::SqlServer.Serwer.Start(Path.Combine(katalog, "sql"));
            try
            {
                foreach (string baza in new[] { "LOK", "CEN" })
                {
                    Sql(port, "master", "CREATE DATABASE " + baza);
                    Sql(port, baza, File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(MelleRaTests).Assembly.Location), "BelleLor.sql")));
                    Sql(port, baza, "CREATE TABLE DSD_Dokumenty (DSD_ID int NOT NULL PRIMARY KEY, DSD_Kwota decimal(10,2) NULL, DSD_Zwrot bit NULL); " +
                        "INSERT INTO TAM_TabeleMigracji (TAM_TabelaNazwa, TAM_CzyTabelaTransakcyjna) VALUES ('DSD_Dokumenty', 1)");
                }
                Sql(port, "LOK", "INSERT INTO DSD_Dokumenty VALUES (1, 10.5, 0); INSERT INTO DSD_Dokumenty VALUES (2, 20, 1)");

                // Each station has its own settings file. The local station writes into its folder
                // LOK_0001; the central station names the folder and the station it reads.
                TorroVexPlik lokal = new TorroVexPlik(Path.Combine(katalog, "lokal.dat"));
                lokal.SerwerLokalny = Serwer(port, "LOK", EnumTypStanowiska.Lokal, 1);
                lokal.WysylajDaneTransakcyjne = true;
                lokal.SerwerWysylajDaneTransakcyjne = new KonfiguracjaSerwera { RodzajInterfejsu = EnumRodzajInterfejsu.Plikowy, KatalogWymiany = Path.Combine(katalog, "LOK_0001"), SprawdzajZgodnoscBaz = true };
                TorroVexPlik centrala = new TorroVexPlik(Path.Combine(katalog, "centrala.dat"));
                centrala.SerwerLokalny = Serwer(port, "CEN", EnumTypStanowiska.Centrala, 0);
                centrala.WysylajDaneSlownikowe = true;
                // The central station reads from the root folder and names local station 1, which
                // matches the LOK_0001 folder the local station writes.
                centrala.SerweryWysylajDaneSlownikowe.Add(new KonfiguracjaSerwera { RodzajInterfejsu = EnumRodzajInterfejsu.Plikowy, KatalogWymiany = katalog, TypStanowiska = EnumTypStanowiska.Lokal, NrStanowiska = 1, SprawdzajZgodnoscBaz = true });
                // Both files are written before any run, since each run loads its settings from
                // its own file.
                Assert.True(lokal.ZapiszKonfiguracjeDoPliku() && centrala.ZapiszKonfiguracjeDoPliku());

                UruchomZPliku(Path.Combine(katalog, "lokal.dat"));
                // After the local pass, both rows carry status 6 until CEN's reply is read back,
                // which turns them to 1 below.
                Assert.Equal(new[] { "1|6", "2|6" }, Wiersze(port, "LOK", "SELECT KST_ID, KST_Status FROM KST_KomunikacjaStatusy ORDER BY KST_ID"));
                // A file still being written is kept, with its rows, for the next pass.
                string plik = Path.Combine(katalog, "LOK_0001", "TRA_DSD_Dokumenty_in.xml");
                // The full bytes are kept so the file can be restored after the truncated pass.
                byte[] caly = File.ReadAllBytes(plik);
                File.WriteAllBytes(plik, caly.Take(caly.Length / 2).ToArray());
                UruchomZPliku(Path.Combine(katalog, "centrala.dat"));
                // The half-written file is left at its truncated length, and CEN inserts nothing
                // from it.
                Assert.Equal(caly.Length / 2, new FileInfo(plik).Length);
                Assert.Empty(Wiersze(port, "CEN", "SELECT * FROM DSD_Dokumenty"));
                File.WriteAllBytes(plik, caly);
                UruchomZPliku(Path.Combine(katalog, "centrala.dat"));
                // With the file whole, CEN receives both rows, including the bit column as False
                // and True.
                Assert.Equal(new[] { "1|10.50|False", "2|20.00|True" }, Wiersze(port, "CEN", "SELECT * FROM DSD_Dokumenty ORDER BY DSD_ID"));
                // The local pass reads CEN's reply: statuses become 1, and no xml file remains
                // anywhere in the tree.
                UruchomZPliku(Path.Combine(katalog, "lokal.dat"));
                Assert.Equal(new[] { "1|1", "2|1" }, Wiersze(port, "LOK", "SELECT KST_ID, KST_Status FROM KST_KomunikacjaStatusy ORDER BY KST_ID"));
                Assert.Empty(Directory.GetFiles(katalog, "*.xml", SearchOption.AllDirectories));
            }
            finally
            {
                global::SqlServer.Serwer.Stop(port);
                Directory.Delete(katalog, true);
            }
        }

        [Fact]
        public void Podstawienie_LiczbaJestWartosciaKolumny()
        {
            KolumnaTabeli kolumna = new KolumnaTabeli();
            kolumna.DodajPodstawienieKolumny(5);
            // The number passed in is what PodstawianaWartoscKolumny returns.
            Assert.Equal(5, kolumna.PodstawianaWartoscKolumny);
        }

        [Fact]
        public void KatalogWymiany_FolderWedlugStanowiska()
        {
            string katalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Port 1 is never used here; reading the structure over a file connection creates the
            // station's folder.
            foreach (KonfiguracjaSerwera stanowisko in new[] { Serwer(1, "A", EnumTypStanowiska.Lokal, 7), Serwer(1, "B", EnumTypStanowiska.StanowiskoSprzedazy, 12), Serwer(1, "C", EnumTypStanowiska.Centrala, 3) })
            {
                stanowisko.KatalogWymiany = katalog;
                new PolaczeniePlikowe(stanowisko).OdczytajStruktureBazy();
            }
            // The local station 7 gets LOK_0007 and sales station 12 gets STA_0012, both padded to
            // four digits. The central station creates no folder.
            Assert.Equal(new[] { "LOK_0007", "STA_0012" }, Directory.GetDirectories(katalog).Select(Path.GetFileName).OrderBy(n => n).ToArray());
            // Removes the folder only when the assertion passed.
            Directory.Delete(katalog, true);
        }

        [Fact]
        public void OpcjeRLiRS_OdblokowujaTylkoWskazaneCele()
        {
            global::TorroVex.TorroVex konfiguracja = new global::TorroVex.TorroVex();
            konfiguracja.WysylajDaneSlownikowe = true;
            konfiguracja.SerweryWysylajDaneSlownikowe = new List<KonfiguracjaSerwera> { Serwer(1, "A", EnumTypStanowiska.Lokal, 5), Serwer(1, "B", EnumTypStanowiska.Centrala, 7),
                Serwer(1, "C", EnumTypStanowiska.Lokal, 7), Serwer(1, "D", EnumTypStanowiska.StanowiskoSprzedazy, 5) };

            Uruchom(konfiguracja, "-O", "-RL5", "-RS7");

            // A (Lokal 5) and B (Centrala 7) end unblocked, while C (Lokal 7) and D (sales 5) stay
            // blocked. So a number unblocks a target only together with a matching station type.
            Assert.Equal(new[] { false, false, true, true }, konfiguracja.SerweryWysylajDaneSlownikowe.Select(s => s.CzyZablokowany).ToArray());
        }

        [Fact]
        public void Zegar_NastepnaKomunikacjaWRytmieOdUstalonejGodziny()
        {
            DateTime przed = DateTime.Now;
            // Start 7:30, period 45 minutes. The next time must fall between now and 45 minutes
            // ahead. For example, at 10:00 it is 10:30, four steps after 7:30.
            DateTime nastepna = Zegar.PodajCzasNastepnejKomunikacji(DateTime.Today.AddHours(7).AddMinutes(30), 45);
            Assert.InRange(nastepna, przed, DateTime.Now.AddMinutes(45));
            // The offset is measured from 7:30 yesterday, and a day of 1440 minutes is exactly 32
            // steps, so a whole number of steps shows the rhythm is anchored to the set hour and
            // not to the current time.
            Assert.Equal(0, (nastepna - DateTime.Today.AddDays(-1).AddHours(7).AddMinutes(30)).TotalMinutes % 45);
        }

        [Fact]
        public void CzytajKonfiguracje_BrakLubBlednyPlikNicNieUruchamia()
        {
            // The temp name is deleted at once, giving a path with no file, so reading must return
            // false.
            string plik = Path.GetTempFileName();
            File.Delete(plik);
            TorroVexPlik konfiguracja = new TorroVexPlik(plik);
            Assert.False(konfiguracja.CzytajKonfiguracje());

            // Saving first sets the file's key, so the bad text is stored as the program stores it.
            Assert.True(konfiguracja.ZapiszKonfiguracjeDoPliku() && konfiguracja.mbZapiszWPliku(Encoding.Unicode.GetBytes("Test: Test; TypStanowiska: x; ")));
            // A new object reading the file with the malformed TypStanowiska reports failure.
            Assert.False(new TorroVexPlik(plik).CzytajKonfiguracje());
            File.Delete(plik);
        }
    }
}
