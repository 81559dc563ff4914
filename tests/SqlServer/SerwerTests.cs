using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using BelleLor;
using Narzedzia;
using Xunit;

namespace Tests.SqlServer
{
    /// <summary>Inside namespace Tests, "SqlServer.Serwer" names this class: the stand-in's start and stop.</summary>
    public static class Serwer
    {
        public static int Start(string folderDanych) { return global::SqlServer.Serwer.Start(folderDanych); }
        public static int Start(string folderDanych, string hasloSa) { return global::SqlServer.Serwer.Start(folderDanych, hasloSa); }
        public static void Stop(int port) { global::SqlServer.Serwer.Stop(port); }
    }

    /// <summary>The SQL Server stand-in (stubs/SqlServer) driven by the project's own classes and SqlClient.</summary>
    public class SerwerTests : IDisposable
    {
        readonly int m_port = global::SqlServer.Serwer.Start(Path.Combine(Path.GetTempPath(), "sqlserver-testy-" + Guid.NewGuid().ToString("N")));

        public void Dispose() { global::SqlServer.Serwer.Stop(m_port); }

        SqlConnection Polacz(string baza)
        {
            var c = new SqlConnection("Data Source=127.0.0.1," + m_port + ";Initial Catalog=" + baza + ";User ID=sa;Password=x");
            c.Open();
            return c;
        }

        static DataSet Pobierz(SqlConnection c, string sql)
        {
            var ds = new DataSet();
            new SqlDataAdapter(new SqlCommand(sql, c)).Fill(ds);
            return ds;
        }

        void UtworzBaze(string baza)
        {
            using (var c = Polacz("master")) new SqlCommand("CREATE DATABASE " + baza, c).ExecuteNonQuery();
        }

        [Fact]
        public void SqlPolaczenie_OtwieraBaze_SQLServer_ListujeBazy()
        {
            Tests.Narzedzia.Srodowisko.Ustaw();
            UtworzBaze("Sklep");
            var pol = new SqlPolaczenie { mSerwer = "127.0.0.1," + m_port, mUzytkownik = "sa", mHaslo = "x", mBazaDanych = "Sklep" };
            Assert.True(pol.Open(false));
            Assert.Equal("Sklep", pol.Connection.Database);
            pol.Close();

            var serwer = new SQLServer();
            serwer.UstawParametrySerwera("127.0.0.1," + m_port, "sa", "x");
            Assert.True(serwer.ZaladujListeBaz());
            Assert.Equal(new List<string> { "Sklep" }, serwer._BazySQL);
        }

        [Fact]
        public void SqlPolaczenie_BrakBazy_Blad4060()
        {
            Tests.Narzedzia.Srodowisko.Ustaw();
            var pol = new SqlPolaczenie { mSerwer = "127.0.0.1," + m_port, mUzytkownik = "sa", mHaslo = "x", mBazaDanych = "Brak" };
            var ex = Assert.Throws<SqlException>(() => pol.Open(false));
            Assert.Equal(4060, ex.Number);
            Assert.StartsWith("Cannot open database \"Brak\" requested by the login. The login failed.", ex.Message);
        }

        [Fact]
        public void Tabela_StrukturaOdczytanaZapytaniamiBelleLor()
        {
            UtworzBaze("Centrala");
            using (var c = Polacz("Centrala"))
            {
                new SqlCommand(@"CREATE TABLE [dbo].[KLI_Klienci] ([KLI_ID] [int] IDENTITY(1,1) NOT NULL, [KLI_Nazwa] [nvarchar](50) NOT NULL,
                    [KLI_Rabat] [decimal](5, 2) NULL, CONSTRAINT [PK_KLI_Klienci] PRIMARY KEY CLUSTERED ([KLI_ID] ASC)) ON [PRIMARY]", c).ExecuteNonQuery();
                new SqlCommand(@"CREATE TABLE ZAM_Zamowienia (ZAM_KLIID int NOT NULL, ZAM_Nr smallint NOT NULL, ZAM_Data datetime DEFAULT GETDATE(),
                    ZAM_Uwagi ntext, ZAM_Wersja timestamp, ZAM_CzyWyslane bit NOT NULL DEFAULT 0, PRIMARY KEY (ZAM_KLIID, ZAM_Nr),
                    CONSTRAINT FK_ZAM_KLI FOREIGN KEY (ZAM_KLIID) REFERENCES dbo.KLI_Klienci (KLI_ID))", c).ExecuteNonQuery();
                var s = Tabela.KonwertujDoStrukturyBazy(Pobierz(c, Tabela.PolecenieTabele), Pobierz(c, Tabela.PolecenieKolumny),
                    Pobierz(c, Tabela.PolecenieKluczeObce), null, null);

                Assert.Equal(new[] { "KLI_Klienci", "ZAM_Zamowienia" }, new List<string>(s.Keys).ToArray());
                var kli = s["KLI_Klienci"];
                Assert.Equal("KLI_ID", kli.PK);
                Assert.True(kli.CzyMaKolumneIdentity);
                Assert.Equal("KLI_ID, KLI_Nazwa, KLI_Rabat", kli.ListaKolumn());
                Assert.Equal(new object[] { "nvarchar", 50, false }, new object[] { kli.Kolumny["KLI_Nazwa"].Typ, kli.Kolumny["KLI_Nazwa"].Precyzja, kli.Kolumny["KLI_Nazwa"].CzyNullowalna });
                Assert.Equal(new object[] { "decimal", 5, 2, true }, new object[] { kli.Kolumny["KLI_Rabat"].Typ, kli.Kolumny["KLI_Rabat"].Precyzja, kli.Kolumny["KLI_Rabat"].Skala, kli.Kolumny["KLI_Rabat"].CzyNullowalna });

                var zam = s["ZAM_Zamowienia"];
                Assert.Equal(new[] { "int", "smallint", "datetime", "ntext", "timestamp", "bit" },
                    new List<KolumnaTabeli>(zam.PosortowaneKolumny.Values).ConvertAll(k => k.Typ).ToArray());
                Assert.True(zam.Kolumny["ZAM_KLIID"].CzyKluczGlownyTabeli && zam.Kolumny["ZAM_Nr"].CzyKluczGlownyTabeli);
                Assert.False(zam.Kolumny["ZAM_Data"].CzyKluczGlownyTabeli || zam.CzyMaKolumneIdentity);
                var fk = zam.KluczeObce["FK_ZAM_KLI"];
                Assert.Same(fk, kli.ReferencyjneKluczeObce["FK_ZAM_KLI"]);
                Assert.Equal(new object[] { "ZAM_Zamowienia", "KLI_Klienci", "ZAM_KLIID", "KLI_ID" },
                    new object[] { fk.Tabela, fk.TabelaReferencyjna, fk.KolumnyTabeli[0], fk.KolumnyTabeliReferencyjnej[0] });
            }
        }

        [Fact]
        public void Parametry_TypyKolumnIIdentity()
        {
            UtworzBaze("Dane");
            using (var c = Polacz("Dane"))
            {
                new SqlCommand("CREATE TABLE T (Id bigint IDENTITY(10,5) PRIMARY KEY, Nazwa varchar(20), Kwota decimal(19,4), Czas datetime, Flaga bit, Obraz image, Kod nchar(4))", c).ExecuteNonQuery();
                var ins = new SqlCommand("INSERT INTO T (Nazwa, Kwota, Czas, Flaga, Obraz, Kod) VALUES (@n, @k, @c, @f, @o, @kod); SELECT SCOPE_IDENTITY()", c);
                ins.Parameters.AddWithValue("@n", "Łódź");
                ins.Parameters.AddWithValue("@k", 12.3456m);
                ins.Parameters.AddWithValue("@c", new DateTime(2024, 2, 29, 23, 59, 58, 990));
                ins.Parameters.AddWithValue("@f", true);
                ins.Parameters.AddWithValue("@o", new byte[] { 1, 2, 3 });
                ins.Parameters.AddWithValue("@kod", DBNull.Value);
                Assert.Equal(10L, Convert.ToInt64(ins.ExecuteScalar()));
                Assert.Equal(15L, Convert.ToInt64(ins.ExecuteScalar()));

                var sel = new SqlCommand("SELECT TOP 1 * FROM [dbo].[T] WITH (NOLOCK) WHERE Nazwa = @n ORDER BY Id DESC", c);
                sel.Parameters.AddWithValue("@n", "ŁÓDŹ");
                var t = new DataTable();
                using (var r = sel.ExecuteReader()) t.Load(r);
                Assert.Equal(new[] { typeof(long), typeof(string), typeof(decimal), typeof(DateTime), typeof(bool), typeof(byte[]), typeof(string) },
                    new List<DataColumn>(new[] { t.Columns[0], t.Columns[1], t.Columns[2], t.Columns[3], t.Columns[4], t.Columns[5], t.Columns[6] }).ConvertAll(k => k.DataType).ToArray());
                Assert.Equal(new object[] { 15L, "Łódź", 12.3456m, new DateTime(2024, 2, 29, 23, 59, 58, 990), true, new byte[] { 1, 2, 3 }, DBNull.Value }, t.Rows[0].ItemArray);
                Assert.Equal(1, t.Rows.Count);

                // PolaczenieSerwer writes an identity value through SET IDENTITY_INSERT; without it SQL Server refuses
                Assert.Equal(544, Assert.Throws<SqlException>(() => new SqlCommand("INSERT INTO T (Id, Nazwa) VALUES (40, 'x')", c).ExecuteNonQuery()).Number);
                new SqlCommand("SET IDENTITY_INSERT T ON; INSERT INTO T (Id, Nazwa) VALUES (40, 'x'); SET IDENTITY_INSERT T OFF", c).ExecuteNonQuery();
                Assert.Equal(45L, Convert.ToInt64(ins.ExecuteScalar()));
            }
        }

        [Fact]
        public void Procedura_ParametrWyjsciowyIWartoscZwracana()
        {
            UtworzBaze("Proc");
            using (var c = Polacz("Proc"))
            {
                new SqlCommand("CREATE TABLE BLO_Blokady (BLO_Zasob varchar(50) PRIMARY KEY, BLO_Host nvarchar(50))", c).ExecuteNonQuery();
                new SqlCommand(@"CREATE PROCEDURE dbo.spBlokadaZaloz @p_strZasob varchar(50), @p_iIle int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    IF EXISTS (SELECT 1 FROM BLO_Blokady WHERE BLO_Zasob = @p_strZasob)
        RETURN -1
    INSERT INTO BLO_Blokady (BLO_Zasob, BLO_Host) VALUES (@p_strZasob, HOST_NAME())
    SELECT @p_iIle = COUNT(*) FROM BLO_Blokady
    RETURN 0
END", c).ExecuteNonQuery();
                Func<string, int[]> zaloz = zasob =>
                {
                    var k = new SqlCommand("spBlokadaZaloz", c) { CommandType = CommandType.StoredProcedure };
                    k.Parameters.Add("@p_strZasob", SqlDbType.VarChar, 50).Value = zasob;
                    k.Parameters.Add("@p_iIle", SqlDbType.Int).Direction = ParameterDirection.Output;
                    k.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
                    k.ExecuteNonQuery();
                    return new[] { (int)k.Parameters["@RETURN_VALUE"].Value, k.Parameters["@p_iIle"].Value is int ? (int)k.Parameters["@p_iIle"].Value : -9 };
                };
                Assert.Equal(new[] { 0, 1 }, zaloz("A"));
                Assert.Equal(new[] { 0, 2 }, zaloz("B"));
                Assert.Equal(new[] { -1, -9 }, zaloz("a"));

                var ex = Assert.Throws<SqlException>(() => new SqlCommand("EXEC spBlokadaZaloz", c).ExecuteNonQuery());
                Assert.Equal(201, ex.Number);
                Assert.Equal(2812, Assert.Throws<SqlException>(() => new SqlCommand("EXEC spBrak 1", c).ExecuteNonQuery()).Number);
            }
        }

        [Fact]
        public void Nieobslugiwane_BladSqlZamiastWyniku()
        {
            using (var c = Polacz("master"))
            {
                Assert.Equal(195, Assert.Throws<SqlException>(() => new SqlCommand("SELECT CONVERT(int, '1')", c).ExecuteScalar()).Number);
                Assert.Equal(137, Assert.Throws<SqlException>(() => new SqlCommand("SELECT @x", c).ExecuteScalar()).Number);
                Assert.Equal(208, Assert.Throws<SqlException>(() => new SqlCommand("SELECT * FROM sys.tables", c).ExecuteScalar()).Number);
                Assert.Equal(2715, Assert.Throws<SqlException>(() => new SqlCommand("CREATE TABLE X (A xml)", c).ExecuteNonQuery()).Number);
                Assert.Equal(102, Assert.Throws<SqlException>(() => new SqlCommand("SET ANSI_WARNINGS OFF", c).ExecuteNonQuery()).Number);
                Assert.Equal(3, Convert.ToInt32(new SqlCommand("SELECT 1 + 2", c).ExecuteScalar()));
            }
        }
    }
}
