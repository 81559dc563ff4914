/*
 * Runs ZALTARENSerwisManager end to end against the shared SerwisSQLRemoting fixture. Two
 * databases get the BelleLor.sql schema and a DSD_Dokumenty table, and only the local one gets two
 * rows, with the table marked as transactional. The service is pointed at the other database, so
 * the query through SQLRemotingUser after the manager stops must find both rows there. The
 * service's database is switched back afterwards for the other tests in the collection.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using SolleLin;
using SQLDostep;
using SQLRemotingKonfig;
using global::TorroVex;
using Xunit;

namespace Tests.Remoting
{
    [Collection("Remoting")]
    public class MelleRaRemotingTests
    {
        private readonly SerwisSQLRemoting m_serwis;

        public MelleRaRemotingTests(SerwisSQLRemoting p_serwis)
        {
            m_serwis = p_serwis;
        }

        [Fact]
        public void MelleRa_TransakcyjneDoZdalnejBazyPrzezSerwis()
        {
            string strSchemat = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(MelleRaRemotingTests).Assembly.Location), "BelleLor.sql"));
            foreach (string baza in new[] { "MelleLOK", "MelleCEN" })
            {
                m_serwis.Wykonaj("master", "CREATE DATABASE " + baza);
                // Wykonaj runs each string as its own command on one connection, so the schema is
                // created before the extra table.
                m_serwis.Wykonaj(baza, strSchemat, "CREATE TABLE DSD_Dokumenty (DSD_ID int NOT NULL PRIMARY KEY, DSD_Kwota decimal(10,2) NULL)");
            }
            m_serwis.Wykonaj("MelleLOK", "INSERT INTO TAM_TabeleMigracji (TAM_TabelaNazwa, TAM_CzyTabelaTransakcyjna) VALUES ('DSD_Dokumenty', 1)",
                "INSERT INTO DSD_Dokumenty VALUES (1, 10.5)", "INSERT INTO DSD_Dokumenty VALUES (2, 20)");

            global::TorroVex.TorroVex konfiguracja = new global::TorroVex.TorroVex();
            konfiguracja.SerwerLokalny = new KonfiguracjaSerwera { Serwer = "127.0.0.1," + m_serwis.PortSQL, Uzytkownik = "sa", Haslo = "has;lo", BazaDanych = "MelleLOK", TypStanowiska = EnumTypStanowiska.Lokal, NrStanowiska = 1 };
            konfiguracja.WysylajDaneTransakcyjne = true;
            // The cast to short holds because the fixture picks its service port below 32768.
            konfiguracja.SerwerWysylajDaneTransakcyjne = new KonfiguracjaSerwera { RodzajInterfejsu = EnumRodzajInterfejsu.Remoting, Adres = "127.0.0.1", Port = (short)m_serwis.PortSerwisu, Klucz = SerwisSQLRemoting.KLUCZ, TypStanowiska = EnumTypStanowiska.Centrala };

            // The service's database is the remote side while MelleRa runs.
            KonfigSQLRemoting konfigSerwisu = new KonfigSQLRemoting();
            konfigSerwisu.BazaDanych = "MelleCEN";
            konfigSerwisu.Zapisz();
            try
            {
                ZALTARENSerwisManager manager = new ZALTARENSerwisManager(konfiguracja);
                manager.Start(new[] { "-I", "-O" });
                // Polls every 100 ms with no time limit, so a manager that never stops hangs the
                // test.
                while (manager.CzyPracuje())
                    Thread.Sleep(100);

                DataTable wynik = SQLRemotingUser.ZapytanieSQL("SELECT DSD_ID, DSD_Kwota FROM DSD_Dokumenty ORDER BY DSD_ID", "T").Tables["T"];
                Assert.Equal(2, wynik.Rows.Count);
                // ORDER BY puts DSD_ID 2 second, and that row was inserted with 20.
                Assert.Equal(20m, wynik.Rows[1]["DSD_Kwota"]);
            }
            finally
            {
                // RemotingTest holds the Towar table that the other Remoting tests query.
                konfigSerwisu.BazaDanych = "RemotingTest";
                konfigSerwisu.Zapisz();
            }
        }
    }
}
