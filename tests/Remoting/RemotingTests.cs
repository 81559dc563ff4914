/*
 * Starts one shared remoting stack: an in-process SQL Server with two seeded databases, settings
 * written by KonfigSQLRemoting, and the SQLRemoting service under mono-service on a free port. The
 * tests call the service through the static SQLRemotingUser client. They cover named result
 * tables, output parameters, server errors in OpisBledu, and a request encrypted with another key.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Narzedzia;
using SQLDostep;
using SQLRemotingKonfig;
using Xunit;

namespace Tests.Remoting
{
    /// <summary>
    /// The SQL Server stand-in (in-process) with database RemotingTest, the settings written through
    /// KonfigSQLRemoting and the SQLRemoting service started by mono-service, as README.md shows.
    /// SQLRemotingUser is static, so it is started once, here.
    /// </summary>
    public class SerwisSQLRemoting : IDisposable
    {
        /// <summary>
        /// The same key goes into the service settings and into SQLRemotingUser.Start, and it
        /// differs from InnyKluczKlienta used in the rejection test.
        /// </summary>
        public const string KLUCZ = "KluczTestowSerwisu";
        public readonly int PortSQL, PortSerwisu;
        /// <summary>
        /// A fresh GUID per fixture keeps the SQL data, the service's working directory and its
        /// lock file apart from earlier runs.
        /// </summary>
        public readonly string Katalog = Path.Combine(Path.GetTempPath(), "SQLRemotingTesty_" + Guid.NewGuid().ToString("N"));
        private readonly string m_strBlokada;

        public SerwisSQLRemoting()
        {
            PortSQL = global::SqlServer.Serwer.Start(Path.Combine(Katalog, "sql"), "has;lo");
            Wykonaj("master", "CREATE DATABASE RemotingTest", "CREATE DATABASE RemotingDruga");
            Wykonaj("RemotingTest", "CREATE TABLE Towar (ID int PRIMARY KEY, Nazwa nvarchar(40))", "INSERT INTO Towar VALUES (1, N'Chleb')", "INSERT INTO Towar VALUES (2, N'Mleko')");
            Wykonaj("RemotingDruga", "CREATE TABLE Towar (ID int PRIMARY KEY, Nazwa nvarchar(40))", "INSERT INTO Towar VALUES (7, N'Druga')");

            // TorroVex keeps a port as a short: a free one under 32768.
            for (PortSerwisu = 20000 + new Random().Next(10000); CzyNasluchuje(PortSerwisu); PortSerwisu++) { }
            KonfigSQLRemoting konfig = new KonfigSQLRemoting();
            konfig.NazwaSerwera = "127.0.0.1," + PortSQL;
            konfig.Uzytkownik = "sa";
            konfig.Haslo = "has;lo";
            konfig.BazaDanych = "RemotingTest";
            konfig.Klucz = KLUCZ;
            konfig.Port = PortSerwisu;
            Assert.True(konfig.Zapisz());

            m_strBlokada = Path.Combine(Katalog, "SQLRemoting.lock");
            // -l names the lock file that Dispose reads the PID from, and -d sets the working
            // directory; the assembly path is quoted.
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", "-l:" + m_strBlokada + " -d:" + Katalog + " \"" + typeof(global::SQLRemoting.Zapytanie).Assembly.Location + "\"");
            psi.UseShellExecute = false;
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // After the launcher exits the service may not be listening yet, so the loop below
            // polls the port up to 100 times at 200 ms, about 20 s, before Start is tried.
            Process.Start(psi).WaitForExit();
            for (int i = 0; i < 100 && !CzyNasluchuje(PortSerwisu); i++)
                Thread.Sleep(200);
            Assert.True(SQLRemotingUser.Start("127.0.0.1", PortSerwisu, KLUCZ), "SQLRemotingUser.Start");
        }

        /// <summary>
        /// A completed TCP connect counts as listening; only a SocketException counts as not
        /// listening, and other exceptions propagate.
        /// </summary>
        private static bool CzyNasluchuje(int p_iPort)
        {
            try { using (new TcpClient("127.0.0.1", p_iPort)) return true; }
            catch (SocketException) { return false; }
        }

        public void Wykonaj(string p_strBaza, params string[] p_tabSql)
        {
            // The password is quoted because its semicolon would otherwise end the value in the
            // connection string; the database name is appended as given.
            using (SqlConnection pol = new SqlConnection("Data Source=127.0.0.1," + PortSQL + ";User ID=sa;Password=\"has;lo\";Initial Catalog=" + p_strBaza))
            {
                pol.Open();
                foreach (string sql in p_tabSql)
                    new SqlCommand(sql, pol).ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            // Any failure here, such as a missing lock file or a process already gone, is ignored
            // so that cleanup goes on.
            try { Process.GetProcessById(int.Parse(File.ReadAllText(m_strBlokada).Trim())).Kill(); }
            catch (Exception) { }
            System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(System.Runtime.Remoting.Channels.ChannelServices.GetChannel("KanalKlient"));
            global::SqlServer.Serwer.Stop(PortSQL);
            Directory.Delete(Katalog, true);
        }
    }

    /// <summary>
    /// xUnit creates one SerwisSQLRemoting for all classes in the Remoting collection and runs
    /// those classes one at a time, so the static client and shared databases are never used
    /// concurrently.
    /// </summary>
    [CollectionDefinition("Remoting", DisableParallelization = true)]
    public class KolekcjaRemoting : ICollectionFixture<SerwisSQLRemoting> { }

    [Collection("Remoting")]
    public class RemotingTests
    {
        private readonly SerwisSQLRemoting m_serwis;

        public RemotingTests(SerwisSQLRemoting p_serwis)
        {
            m_serwis = p_serwis;
        }

        [Fact]
        public void ZapytanieSQL_ZwracaWierszeWTabelachONazwachZListy()
        {
            // The '|' splits the text into two queries, and the name list has one entry, so the
            // second table gets the default name TWNr1 from its index 1.
            DataSet ds = SQLRemotingUser.ZapytanieSQL("SELECT ID, Nazwa FROM Towar WHERE ID < 3 ORDER BY ID|SELECT COUNT(*) AS Ile FROM Towar WHERE ID < 3", "Towary");

            Assert.NotNull(ds);
            Assert.Equal("Mleko", ds.Tables["Towary"].Rows[1]["Nazwa"]);
            // WHERE ID < 3 keeps the count at 2 even after the other test adds ID 10.
            Assert.Equal(2, Convert.ToInt32(ds.Tables["TWNr1"].Rows[0]["Ile"]));

            // An empty name takes the default one, as a missing name does.
            ds = SQLRemotingUser.ZapytanieSQL("SELECT ID FROM Towar WHERE ID = 1|SELECT ID FROM Towar WHERE ID = 2", "|Drugi");
            Assert.NotNull(ds);
            // The first name in "|Drugi" is empty, so table 0 is named TWNr0.
            Assert.Equal(1, Convert.ToInt32(ds.Tables["TWNr0"].Rows[0]["ID"]));
            Assert.Equal(2, Convert.ToInt32(ds.Tables["Drugi"].Rows[0]["ID"]));
        }

        [Fact]
        public void KomendaSQL_ZParametramiZwracaParametrWyjsciowy()
        {
            SqlCommand komenda = new SqlCommand("INSERT INTO Towar (ID, Nazwa) VALUES (@id, @nazwa); SET @ile = (SELECT COUNT(*) FROM Towar WHERE Nazwa = @nazwa)");
            komenda.Parameters.Add("@id", SqlDbType.Int).Value = 10;
            komenda.Parameters.Add("@nazwa", SqlDbType.NVarChar, 40).Value = "Masło";
            komenda.Parameters.Add("@ile", SqlDbType.Int).Direction = ParameterDirection.Output;

            // The command is passed by ref, and @ile is read from the variable afterwards, so the
            // output value must come back through it.
            Assert.NotNull(SQLRemotingUser.KomendaSQL(ref komenda));
            // Only the row just inserted is named Masło, so @ile is 1.
            Assert.Equal(1, komenda.Parameters["@ile"].Value);
            Assert.Equal("Masło", SQLRemotingUser.ZapytanieSQL("SELECT Nazwa FROM Towar WHERE ID = 10", "T").Tables["T"].Rows[0][0]);
        }

        [Fact]
        public void KomendaSQL_BladSerweraWracaWOpisieBledu()
        {
            SqlCommand komenda = new SqlCommand("SELECT * FROM BrakTakiejTabeli WHERE ID = @id");
            komenda.Parameters.Add("@id", SqlDbType.Int).Value = 1;

            // On a server error the call returns null and the message goes to the static
            // OpisBledu.
            Assert.Null(SQLRemotingUser.KomendaSQL(ref komenda));
            Assert.Contains("BrakTakiejTabeli", SQLRemotingUser.OpisBledu);
        }

        [Fact]
        public void Zapytanie_InnyKluczJestOdrzucony()
        {
            // Start registered Zapytanie as the service's type: new gives the remote object.
            global::SQLRemoting.Zapytanie zdalne = new global::SQLRemoting.Zapytanie();
            SzyfrowanieDES innyKlucz = new SzyfrowanieDES();
            innyKlucz.UstawKLucz("InnyKluczKlienta");
            string strBlad = "";
            Assert.True(System.Runtime.Remoting.RemotingServices.IsTransparentProxy(zdalne));

            // Both the query and the table name are encrypted with the wrong key; the service
            // answers null and reports the problem through the ref string.
            Assert.Null(zdalne.ZapytanieUniwersalneSQL(innyKlucz.SzyfrujBajt("SELECT ID FROM Towar"), innyKlucz.SzyfrujBajt("T"), ref strBlad));
            Assert.StartsWith("Błąd odszyfrowania", strBlad);
        }
    }
}
